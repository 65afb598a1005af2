/*
 * Lists the MarkSix rankings of the current site one page at a time, filtered and ordered by the
 * numeric type parameter. Page_Load builds an SQL condition, settles the page size, and takes the
 * total from the getTotal parameter or counts it. It then corrects the page number, builds the
 * pager link and loads listVo. Any exception is kept as text in ERROR for the page to show.
 */
using System;
using System.Web;
using System.Text;


using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.WebSite.Games;
using BralaRia.ClassManager.IBLL;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.ExUtility;
using System.Collections.Generic;

namespace BralaRia.WebSite.Games.MarkSix { 
public class Rank_List : PageWap
{ 
	private string InstanceName = PubConstant.GetAppString("InstanceName");
	public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
	public string action = "";
	public string linkURL = "";
	public string condition = "";
	public string ERROR = "";
	public string INFO = "";
	public string id = "0";
	public string type = "0";
	public List<wap2_games_rank_Model> listVo = null;
	public StringBuilder strhtml = new StringBuilder();
	public long kk = 1;
	public long index = 0;
	public long total = 0;
	public long pageSize = 10;
	public long CurrentPage = 1;

	//加载页面
	protected void Page_Load(object sender, EventArgs e)
	{
		action=GetRequestValue("action");
		id="MarkSix";
		type = GetRequestValue("type");
		// A missing or non-numeric type falls back to 1, the rankMoney > 0 listing. A numeric type
		// other than 0, 1 or 2 adds no rank filter and takes the rankMoney branch below.
		if (!(WapTool.IsNumeric(type))) type="1";
		// Only type 2, the rankMoney < 0 listing, is gated by the manager level check; the other
		// types are open to any visitor.
		if (type== "2"){
	    //检查权限
	      IsCheckManagerLvl("|00|01|", "", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
		}
		
		condition= " siteid="+siteid;//默认搜索条件
			condition=condition+" and gameen='"+id+"' ";
		
		if (type== "0"){
			condition+=" and rankTimes >0 ";
		}else if (type== "1"){
			condition+=" and rankMoney >0 ";
		}else if (type== "2"){
			condition+=" and rankMoney < 0 ";
		}	
				
		try
		{
			//检测是否设置分页
			if (classVo.ismodel<1){
				//一级栏目的分页方式
				pageSize =Convert.ToInt32(siteVo.MaxPerPage_Default);		//每页显示条数
			}
			else{
				//自定义分页方式
				pageSize =Convert.ToInt32(classVo.ismodel);		//每页显示条数
			}
			wap2_games_rank_BLL _bll=new wap2_games_rank_BLL(InstanceName);
			if (GetRequestValue("getTotal")!=""&&GetRequestValue("getTotal")!="0"){
				//从url获取
				total= Convert.ToInt32(GetRequestValue("getTotal"));
			}
			else{
				//从数据库计算出来
				total=_bll.GetListCount(condition);			//取得总记录数
			}
			//从URL获取当前页码
			if(GetRequestValue("page")!="")
			{
				CurrentPage = long.Parse(GetRequestValue("page"));
			}
	        CurrentPage = WapTool.CheckCurrpage(total,pageSize,CurrentPage); //进行当前页数的纠正
			// Zero-based offset of the first row on the page: with pageSize 10 and CurrentPage 3
			// it is 10 * 2 = 20.
			index = pageSize * (CurrentPage-1);                             //查询开始记录数
			// getTotal is carried in the link so later pages reuse this total instead of counting
			// again.
			linkURL=http_start+"games/"+id+"/Rank_list.aspx?siteid="+siteid+"&amp;classid="+classid+"&amp;nid="+id+"&amp;type="+type+"&amp;getTotal="+total;//基本URL,URL里不包含页数('x.aspx?a=a&b=b')
			linkURL=WapTool.GetPageLink(ver, lang,Convert.ToInt32(total),pageSize,CurrentPage,linkURL);	//得到带分页的链接
			// Type 0 sorts by rankTimes; types 1 and 2 both sort by rankMoney, type 2 upwards so the
			// biggest losses come first.
			if (type=="0"){
			listVo = _bll.GetListVo(pageSize, CurrentPage, condition,"*",
				"rankTimes",total,1);//取得记录对象集合
			}else{
			listVo = _bll.GetListVo(pageSize, CurrentPage, condition,"*",
				"rankMoney",total,type=="2" ? 0 : 1);//取得记录对象集合
			}
		}
		catch(Exception ex)
		{
			ERROR = ex.ToString();
		}
    }
	}
}
