/*
 * Prepares the egg game's start page. It loads the site's games ad and the per-site egg config
 * row, and creates and stores a default row if none exists. It picks a betting area from type and
 * reads that area's cost and rate from the pipe-separated config string. It then optionally loads
 * recent chat rows and counts the visit once per tagged visitor record.
 */
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using System;
using System.Text;
using System.Web;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace BralaRia.WebSite.Games.egg
{
	public class index : PageWap
	{
	   private string InstanceName = PubConstant.GetAppString("InstanceName");
	   public StringBuilder strhtml = new StringBuilder();
	   public string ERROR = "";
       public string type = "1";
       public string typename = "";
       public string per = "";
       public string needmoney = "";
       public string sysper = "";
       public Int64 showRe = 5;
       public wap2_games_config_Model configVo = new wap2_games_config_Model();
 	   public sys_ad_show_Model adVo = new sys_ad_show_Model();
	 	   
	   public List<wap2_games_chat_Model> relistVo=null;

		protected void Page_Load(object sender, EventArgs e)
		{
		    
			sys_ad_show_BLL adBll=new sys_ad_show_BLL(InstanceName);
			adVo = adBll.GetModelBySQL(" and systype='games' and siteid="+siteid);
			wap2_games_config_BLL configBll=new wap2_games_config_BLL(InstanceName);
			configVo = configBll.GetModel("gameen='egg' and siteid=" + siteid);
				
			// With no stored row, a default is built and added. The same in-memory object is then
			// used for the rest of the request.
			if (configVo == null)
			{
				configVo = new wap2_games_config_Model();
				configVo.siteid=siteVo.siteid;
				configVo.gameEn="egg";
				configVo.gameCn="砸金蛋";
				// Positions as read below: fields 0 and 1 for type 1, 2 and 3 for type 2, 4 and 5
				// for type 3, field 6 into sysper and field 7 as the number of chat rows.
				configVo.config="100|6|1000|8|10000|10|95|5|2";
				configVo.todayTimes=0;
				configVo.todayMoney=0;
				configVo.updateTime=DateTime.Now;
				configVo.addtime=DateTime.Now;
			configBll.Add(configVo);
			}
			//下注区域
            type = GetRequestValue("type");
            
            // An empty type becomes 1. Any value other than 1, 2 or 3 leaves typename, needmoney
            // and per empty.
            if (type == "") type="1";
            if (type == "1")
            {
                typename="贫民区";
                needmoney = WapTool.getArryString(configVo.config, '|', 0);
                per = WapTool.getArryString(configVo.config, '|', 1);
            }
            else
            {
                if (type == "2")
                {
                    typename="居民区";
                    needmoney = WapTool.getArryString(configVo.config, '|', 2);
                    per = WapTool.getArryString(configVo.config, '|', 3);
                }
                else
                {
                    if (type == "3")
                    {
                        typename="贵族区";
                        needmoney = WapTool.getArryString(configVo.config, '|', 4);
                        per = WapTool.getArryString(configVo.config, '|', 5);
                    }
                }
            }
            sysper = WapTool.getArryString(configVo.config, '|', 6);
            // If field 7 is empty, showRe keeps its default of 5.
            if (WapTool.getArryString(configVo.config, '|',7) != "")
            {
                showRe = Int64.Parse(WapTool.getArryString(configVo.config, '|', 7));
            }
            // Zero or a negative count skips the query and leaves relistVo null.
            if (showRe > 0)
            {
				//聊天内容
				wap2_games_chat_BLL chatBll=new wap2_games_chat_BLL(InstanceName);
				// Fetches the first page of showRe chat rows of the site, keyed by id, and passes
				// 100 in place of a counted total.
				relistVo=chatBll.GetListVo(showRe,1, " siteid="+siteid+" ", "*", "id",100 ,1 );
            }
			
			//访问计数
			string VisiteCountflag = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
			// The flag string holds comma-separated tags. Without "egg" the visit is recorded, and
			// "egg," is appended to SubMoneyFlag of the fcount row matched by IP, siteid (in the
			// fuserid column) and userid, so later loads in the same visit skip counting.
			if (VisiteCountflag.IndexOf("egg")<0)
			{
			VisiteCount("在玩<a href=\""+http_start+"games/egg/index.aspx?siteid="+siteid+"&amp;classid="+classid+"&amp;sid=[sid]\">砸金蛋</a>");
			MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + VisiteCountflag.Replace("'", "''")+"egg,' where fip='"+IP.Replace("'", "''")+"' and fuserid="+siteid+" and userid="+userid);
			}
		}
	}
}
