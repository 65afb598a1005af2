/*
 * Lets a site manager view and change the settings of the touzi game. They live in one
 * '|'-separated config string in the game config row for gameen 'touzi' and the current site.
 * Page_Load checks the manager level and loads that row, first creating it with defaults if it is
 * missing, then splits the string into par0 to par12 for display. On action gomod it rebuilds the
 * string from the posted values and updates the row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.WebSite.Games;
using BralaRia.ClassManager.IBLL;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;


namespace BralaRia.WebSite.Games.touzi { 
public class ClassConfigAll : PageWap
{ 
	private string InstanceName = PubConstant.GetAppString("InstanceName");
	public string action = "";
	public string INFO = "";
	public string ERROR = "";
	public string par0 = "";
	public string par1 = "";
	public string par2 = "";
	public string par3 = "";
	public string par4 = "";
	public string par5 = "";
	public string par6 = "";
	public string par7 = "";
	public string par8 = "";
	public string par9 = "";
	public string par10 = "";
	public string par11 = "";
	public string par12 = "";
	public string backtype = "";
	public wap2_games_config_Model configVo = new wap2_games_config_Model();

	//加载页面
	protected void Page_Load(object sender, EventArgs e)
	{
	    action = GetRequestValue("action");				//操作方式
		backtype= GetRequestValue("backtype");//支付返回后的页面

	    //检查权限

	      IsCheckManagerLvl("|00|01|", "", "games/touzi/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
		wap2_games_config_BLL bll = new wap2_games_config_BLL(InstanceName);
		// A null result means this site has no config row yet, which the block below handles.
		configVo =bll.GetModel("gameen='touzi' and siteid=" + siteid);
		if (configVo==null){
			configVo=new wap2_games_config_Model();
			configVo.siteid=siteVo.siteid;
			configVo.gameEn="touzi";
			configVo.gameCn=GamesClassManager.Tool.GetGameCN("touzi");
			// Default string with 13 fields, one for each of par0 to par12.
			configVo.config="95|2|2|2|2|10|5|100|20000|5|2|5|0";
			configVo.todayTimes=0;
			configVo.todayMoney=0;
			configVo.updateTime=DateTime.Now;
			configVo.addtime=DateTime.Now;
			// The new row is stored at once, so later loads find it instead of creating another.
			bll.Add(configVo);
		}
		// Each parN takes field N of the stored string, so the form shows the current values even
		// when nothing is posted.
		par0=WapTool.getArryString(configVo.config,'|',0);
		par1=WapTool.getArryString(configVo.config,'|',1);
		par2=WapTool.getArryString(configVo.config,'|',2);
		par3=WapTool.getArryString(configVo.config,'|',3);
		par4=WapTool.getArryString(configVo.config,'|',4);
		par5=WapTool.getArryString(configVo.config,'|',5);
		par6=WapTool.getArryString(configVo.config,'|',6);
		par7=WapTool.getArryString(configVo.config,'|',7);
		par8=WapTool.getArryString(configVo.config,'|',8);
		par9=WapTool.getArryString(configVo.config,'|',9);
		par10=WapTool.getArryString(configVo.config,'|',10);
		par11=WapTool.getArryString(configVo.config,'|',11);
		par12=WapTool.getArryString(configVo.config,'|',12);
		if (action== "gomod"){
			try
			{
				// On gomod the posted values replace all thirteen fields, and any value that is
				// not numeric is saved as 0 by the checks below.
				par0 =GetRequestValue("par0");
				par1 =GetRequestValue("par1");
				par2 =GetRequestValue("par2");
				par3 =GetRequestValue("par3");
				par4 =GetRequestValue("par4");
				par5 =GetRequestValue("par5");
				par6 =GetRequestValue("par6");
				par7 =GetRequestValue("par7");
				par8 =GetRequestValue("par8");
				par9 =GetRequestValue("par9");
				par10 =GetRequestValue("par10");
				par11 =GetRequestValue("par11");	
				par12 =GetRequestValue("par12");			
				if (!(WapTool.IsNumeric(par0))) par0="0";
				if (!(WapTool.IsNumeric(par1))) par1="0";
				if (!(WapTool.IsNumeric(par2))) par2="0";
				if (!(WapTool.IsNumeric(par3))) par3="0";
				if (!(WapTool.IsNumeric(par4))) par4="0";
				if (!(WapTool.IsNumeric(par5))) par5="0";
				if (!(WapTool.IsNumeric(par6))) par6="0";
				if (!(WapTool.IsNumeric(par7))) par7="0";
				if (!(WapTool.IsNumeric(par8))) par8="0";
				if (!(WapTool.IsNumeric(par9))) par9="0";
				if (!(WapTool.IsNumeric(par10))) par10="0";
				if (!(WapTool.IsNumeric(par11))) par11="0";
				// The numeric fallback above runs first, so long.Parse sees the replaced value for
				// non-numeric input. par9 and par10 are then capped at 10; for example, a posted
				// 25 is saved as 10.
				if (long.Parse(par9)>10) par9="10";
				if (long.Parse(par10)>10) par10="10";
				if (!(WapTool.IsNumeric(par12))) par12="0";
				// Joining in index order keeps each value at the position that the split above
				// reads it from.
				configVo.config=par0+"|"+par1+"|"+par2+"|"+par3+"|"+par4+"|"+par5+"|"+par6+"|"+par7+"|"+par8+"|"+par9+"|"+par10+"|"+par11+"|"+par12;
				bll.Update(configVo);
				INFO = "OK";
			}
			catch(Exception e2)
			{
				// A failed parse or update leaves INFO empty and puts the formatted error text in
				// ERROR.
				ERROR =WapTool.ErrorToString(e2.ToString());
			}
		}
    }
	}
}
