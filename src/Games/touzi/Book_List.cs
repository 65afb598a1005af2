/*
 * Shows one page of touzi user records for the current site. Query-string values can narrow the
 * list by user id, touzi id and win state. Page_Load normalizes these parameters. showclass then
 * builds the SQL condition, works out paging and fetches the rows into listVo.
 */
namespace BralaRia.WebSite.Games.touzi
{
	using System;
	using System.Text;
	using BralaRia.ClassManager;
	using BralaRia.ClassManager.BLL;
	using BralaRia.ClassManager.Model;
	using BralaRia.ClassManager.Tool;
	public class Book_List:PageWap
	{
		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
		public string action="";
		public string linkURL="";
		public string condition="";
		public string ERROR="";
		public string INFO="";
		public string lpage="";
        
		public string touserid="";
		public string toid="";
		public string towin="";
	
		public System.Collections.Generic.List<wap2_games_touziUser_Model> listVo=null;
		public StringBuilder strhtml=new StringBuilder();
		public long kk=1;

		public long index=0;
	    public long total=0;
	    public long pageSize=10;
	    public long CurrentPage=1;
		#region 页面初始化加载
		protected void Page_Load(object sender, EventArgs e)
		{

			action=GetRequestValue("action");
			
			touserid=GetRequestValue("touserid");
			towin=GetRequestValue("towin");
			toid=GetRequestValue("toid");
			
			// A non-numeric id is replaced with "0", which showclass treats as no filter.
			if (!WapTool.IsNumeric(touserid))  touserid= "0";
			if (!WapTool.IsNumeric(toid))  toid= "0";

			        
			switch(action)
			{
				default:
					showclass();
					break;
			}
		}
	
		#region 显示类别
		public void showclass()
		{
		
			BralaRia.ClassManager.BLL.wap2_games_touziUser_BLL bll=new BralaRia.ClassManager.BLL.wap2_games_touziUser_BLL(InstanceName);
			///分页开始
			condition=" siteid="+siteid;

			if(touserid!="0")
			{
				condition+=" and userid="+ long.Parse(touserid);
			}
			if(toid!="0")
			{
				condition+=" and touziID="+ long.Parse(toid);
			}
			// An empty towin means no state filter. A towin of "1" selects state 1, and any other
			// value selects state 2.
			if(towin!="")
			{
				if(towin=="1")
				{
					condition+=" and state=1";
				}else{
					condition+=" and state = 2";
				}
			}

            try
			{
				// The page size comes from the class's ismodel when that is at least 1, otherwise
				// from the site default.
				if(classVo.ismodel >=1)
					pageSize=Convert.ToInt32(classVo.ismodel);
				else
					pageSize=Convert.ToInt32(siteVo.MaxPerPage_Default);
                
				// A nonzero getTotal passed back in a page link is reused, so the rows are not
				// counted again.
				if(GetRequestValue("getTotal")!="" && GetRequestValue("getTotal")!="0")
					total=Convert.ToInt32(GetRequestValue ("getTotal"));
				else
					total=bll.GetListCount(condition);
				if(this.GetRequestValue("page")!="")
					CurrentPage=long.Parse(this.GetRequestValue("page"));
				// The requested page is clamped against the total. index is then the row offset;
				// for example, page 3 with size 10 starts at 20.
				CurrentPage=WapTool.CheckCurrpage(total,pageSize,CurrentPage);
				index=pageSize*(CurrentPage-1);
				// The link carries the filters and the total so that later pages run the same
				// query.
				linkURL=http_start +"games/touzi/book_list.aspx?siteid="+ siteid +"&amp;classid="+ classid +"&amp;touserid="+ touserid +"&amp;toid="+ toid +"&amp;towin="+ towin +"&amp;getTotal="+ total ;

				linkURL=BralaRia.ClassManager.Tool.WapTool.GetPageLink(ver,lang,Convert.ToInt32(total),pageSize,CurrentPage,linkURL);
				
				listVo=bll.GetListVo(pageSize,CurrentPage,condition,"*","id",total,1);
			}
			catch(Exception ex)
			{
				// On failure listVo stays null and ERROR holds the exception text.
				ERROR=ex.ToString();
			}
		
		}
		#endregion
	
		#endregion
	}
}
