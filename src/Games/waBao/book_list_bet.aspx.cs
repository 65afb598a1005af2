/*
 * Lists a site's waBao bets a page at a time, optionally narrowed by period, year, user and
 * outcome state taken from the request. Page_Load reads those parameters into fields and sends
 * every action to showclass. showclass builds the SQL condition, works out the page and loads
 * listVo. Unless site setting 33 is "1", it also loads the bettors' user rows so that
 * ShowNickName_color can colour their names. GetLastInfo separately fills the last_* totals for
 * one year and period; Page_Load does not call it.
 */
using System;
using System.Data;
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

namespace BralaRia.WebSite.Games.waBao { 
public class book_list_bet : PageWap
{ 
	private string InstanceName = PubConstant.GetAppString("InstanceName");
	public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
	public string action = "";
	public string linkURL = "";
	public string condition = "";
	public string ERROR = "";
	public string INFO = "";
	public string id = "0";
	public string lpage = "";
	public List<wap2_games_waBao_bet_Model> listVo = null;
	public StringBuilder strhtml = new StringBuilder();
	public long kk = 1;
	public long index = 0;
	public long total = 0;
	public long pageSize = 10;
	public long CurrentPage = 1;
	public string content = "";
	public string tostate = "";
	public string touserid = "";
	/// <summary>
	/// Page_Load overwrites this with the toyear request value, so the current-year default does
	/// not survive into a request.
	/// </summary>
	public string toyear = DateTime.Now.Year.ToString();
	public string last_money = "0";
	public string last_doit = "0";
	public string last_people = "0";
	public string last_money_win = "0";
	public string last_doit_win = "0";
	public string last_people_win = "0";
	public List<user_Model> userListVo_IDName = null;

	//加载页面
	protected void Page_Load(object sender, EventArgs e)
	{
		action=GetRequestValue("action");
		id=GetRequestValue("nid");
		lpage = GetRequestValue("lpage");
		content=GetRequestValue("content");//当前期数
		tostate=GetRequestValue("tostate");
		touserid=GetRequestValue("touserid");
		toyear = GetRequestValue("toyear");
		// Every action value, including an empty one, reaches showclass through the default case.
		switch (action)
		{
			default:
				showclass();	//查看分类
				break;
		}
    }
#region 函数定义
	//查看分类图文
	public void showclass()
	{
		condition= " siteid="+siteid;//默认搜索条件

		// Each filter is added only when its parameter is numeric, so an absent or non-numeric
		// value widens the list instead of failing.
		if (WapTool.IsNumeric(content)){
			condition=condition+" and peroid="+content;
		}
		if (WapTool.IsNumeric(toyear)){
			condition=condition+" and years='"+toyear+"'";
		}
		if (WapTool.IsNumeric(touserid)){
			condition=condition+" and userid="+touserid;
		}
		if (WapTool.IsNumeric(tostate)){
			// tostate 0 and 1 select by state alone, while 2 to 5 narrow state 1 further by
			// getmoney and attribute; for example, 4 keeps state 1 rows with getmoney above 0 and
			// attribute 0. Numeric values outside 0 to 5 add nothing.
			if (tostate== "0"){
				condition+=" and state = 0";
			}else if (tostate== "1"){
				condition+=" and state = 1";
			}else if (tostate== "2"){
				condition+=" and state = 1 and getmoney = 0";
			}else if (tostate== "3"){
				condition+=" and state = 1 and getmoney > 0";
			}else if (tostate== "4"){
				condition+=" and state = 1 and getmoney > 0 and attribute=0";
			}else if (tostate== "5"){
				condition+=" and state = 1 and getmoney > 0 and attribute=1";
			}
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
			wap2_games_waBao_bet_BLL betBll=new wap2_games_waBao_bet_BLL(InstanceName);
			if (GetRequestValue("getTotal")!=""&&GetRequestValue("getTotal")!="0"){
				//从url获取
				total= Convert.ToInt32(GetRequestValue("getTotal"));
			}
			else{
				//从数据库计算出来
				total=betBll.GetListCount(condition);			//取得总记录数
			}
			//从URL获取当前页码
			if(GetRequestValue("page")!="")
			{
				CurrentPage = long.Parse(GetRequestValue("page"));
			}
	        CurrentPage = WapTool.CheckCurrpage(total,pageSize,CurrentPage); //进行当前页数的纠正
			index = pageSize * (CurrentPage-1);                             //查询开始记录数
			// The filters are URL-encoded into the pager link together with getTotal, so later
			// pages keep the same condition and skip the count.
			linkURL=http_start+"games/waBao/book_list_bet.aspx?action=class&amp;siteid="+siteid+"&amp;classid="+classid+"&amp;content="+HttpUtility.UrlEncode(content)+"&amp;toyear="+HttpUtility.UrlEncode(toyear)+"&amp;touserid="+HttpUtility.UrlEncode(touserid)+"&amp;tostate="+HttpUtility.UrlEncode(tostate)+"&amp;lpage="+HttpUtility.UrlEncode(lpage)+"&amp;getTotal="+total;//基本URL,URL里不包含页数('x.aspx?a=a&b=b')
			linkURL=WapTool.GetPageLink(ver, lang,Convert.ToInt32(total),pageSize,CurrentPage,linkURL);	//得到带分页的链接
			// Rows are ordered on id, with the same final argument 1 as in the other listings.
			listVo = betBll.GetListVo(pageSize, CurrentPage, condition,"*",
				"id",total,1);//取得记录对象集合
			string sdefault33=WapTool.GetSiteDefault(siteVo.Version,33);
			if (sdefault33!="1" && listVo!=null){
				//给出用户名称所有的级别信息
					StringBuilder u_sb =new StringBuilder();
					// Builds an in-list of this page's user ids that ends in 0 to close the
					// trailing comma: for users 7 and 9 it reads userid in(7,9,0).
					u_sb.Append("siteid="+siteid+" and userid in(");
					for (int j = 0; (listVo!=null && j < listVo.Count); j++)
					{
						u_sb.Append(listVo[j].userid);
						u_sb.Append(",");
					}
					u_sb.Append("0)");
					// At most 50 user rows are requested in a single page, ordered by userid;
					// ShowNickName_color searches only these rows.
					userListVo_IDName= MainBll.GetUserListVo(50, 1, u_sb.ToString(), "*", "userid", 50,1);//用户统计
			}			
		}
		catch(Exception ex)
		{
			ERROR = ex.ToString();
		}
	}

#endregion
#region 获取当期信息
public void GetLastInfo(string years,string period){
// A non-numeric period becomes 0 and single quotes in years are doubled, so the two values can be
// pasted into the SQL text as a number and a quoted string.
if (!WapTool.IsNumeric(period)) period="0";
years=(years ?? "").Replace("'","''");
StringBuilder sb = new StringBuilder();
// Each of the four derived tables reduces to one row, so the cross join returns a single row. It
// holds the distinct bettors, total num and betmoney*num, the distinct winners, and the num and
// getmoney of winning bets (state 1, getmoney above 0). For one user's bets of num 2 at 10 and num
// 1 at 5, last_people is 1, last_doit 3 and last_money 25.
sb.Append("select * from ");
sb.Append("(select count(userid)as last_people from  (select userid  from wap2_games_waBao_bet  where siteid="+siteid+" and years='"+years+"' and peroid="+period+"  group  by userid ) a)y,");
sb.Append("(select sum(num) as last_doit,sum(betmoney*num) as last_money  from wap2_games_waBao_bet  where siteid="+siteid+" and years='"+years+"' and peroid="+period+"  )b,");
sb.Append("(select count(userid)as last_people_win from (select userid  from wap2_games_waBao_bet  where siteid="+siteid+" and years='"+years+"' and peroid="+period+" and state=1 and getmoney >0 group  by userid ) c)z,");
sb.Append("(select sum(num) as last_doit_win,sum(getmoney) as last_money_win from wap2_games_waBao_bet  where siteid="+siteid+"  and years='"+years+"' and peroid="+period+" and state=1 and getmoney >0 )d");

  DataSet ds= DbHelperSQL.ExecuteDataset(WapTool._ConnStr,CommandType.Text,sb.ToString());
foreach (DataRow row in ds.Tables[0].Rows)
{
		last_people =row["last_people"].ToString();
		// SUM over no rows gives NULL, which ToString turns into an empty string, so each such
		// total is reported as 0.
		if (last_people=="") last_people="0";
		last_doit =row["last_doit"].ToString();
		if (last_doit=="") last_doit="0";
		last_money =row["last_money"].ToString();
		if (last_money=="") last_money="0";
		last_people_win =row["last_people_win"].ToString();
		if (last_people_win=="") last_people_win="0";
		last_doit_win =row["last_doit_win"].ToString();
		if (last_doit_win=="") last_doit_win="0";
		last_money_win =row["last_money_win"].ToString();
		if (last_money_win=="") last_money_win="0";
}
}
#endregion

		//检查昵称颜色啊
		public string ShowNickName_color(long userid,string nickname){
			// With no user list loaded, for example when setting 33 is 1 or showclass failed, the
			// name is returned as given.
			if (userListVo_IDName==null){return nickname;}
			for (int i = 0; (userListVo_IDName!=null && i < userListVo_IDName.Count); i++)
			{
			// Linear search: the first row with a matching userid colours the name, and a user who
			// is not in the loaded list keeps the plain nickname.
			if (userListVo_IDName[i].userid==userid){
			nickname=WapTool.GetColorNickName(userListVo_IDName[i].idname,nickname,lang,ver);
			break;
			}
			}
			return nickname;
		
		}
	}
}
