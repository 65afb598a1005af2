/*
 * Lists the waBao ranking for the current site one page at a time. type selects the list: 0 shows
 * rows with rankTimes above zero, 2 shows rows with negative rankMoney, and any other value
 * becomes 1, which shows positive rankMoney. type 2 first goes through IsCheckManagerLvl. The page
 * size comes from the class or the site default, the total is reused from getTotal or counted, and
 * the page number is clamped before linkURL and listVo are built.
 */
namespace BralaRia.WebSite.Games.waBao
{
	using System;
	using System.Web;
	using System.Text;
	using System.Collections.Generic;
	using BralaRia.ClassManager;
	using BralaRia.ClassManager.BLL;
	using BralaRia.ClassManager.Model;
	using BralaRia.ClassManager.Tool;
	public class Rank_List : PageWap
	{

		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime =  PubConstant.GetAppString("KL_CheckIPTime");
		public string action = "";
		public string linkURL ="";
		public string condition ="";
		public string ERROR ="";
		public string INFO ="";
		public string id = "0";
        public string type = "0";
		public List<wap2_games_rank_Model> listVo = null;
		public StringBuilder strhtml = new StringBuilder();
		public long kk=1;
		public long index =0;
		public long total =0;
		public long pageSize =10;
		public long CurrentPage =1;
		
		protected void Page_Load(object sender, EventArgs e)
		{
            //action类别
            action = GetRequestValue("action");
            // The game key is fixed to "waBao", so any request value is ignored. It also goes into
            // the paging link as nid.
            id = "waBao";
            type = GetRequestValue("type");
            if (type != "0" && type != "2") type = "1";
            if (type == "2")
            {
                IsCheckManagerLvl("|00|01|", "", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            condition = " siteid=" + siteid; 
			condition +=" and gameen='"+id+"' ";
            if (type == "0")
            {
                condition += " and rankTimes >0 ";
            }
            else if (type == "1")
            {
                condition += " and rankMoney >0 ";
            }
            else if (type == "2")
            {
                condition += " and rankMoney < 0 ";
            }
			try
			{
				
                // An ismodel below 1 means the class sets no page size, so the site default is
                // used.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }


                wap2_games_rank_BLL bll = new wap2_games_rank_BLL(InstanceName);

                 // getTotal is carried in the paging links so that later pages skip the count
                 // query. An empty or "0" value forces a recount.
                 if ( GetRequestValue("getTotal") != "" &&  GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(  GetRequestValue("getTotal") );
                }
                else
                {
                    total = bll.GetListCount(condition);
                }

                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }

                CurrentPage = WapTool.CheckCurrpage( total, pageSize, CurrentPage );
                // index is the row offset of the page, e.g. pageSize 10 on page 3 gives 20.
                this.index = pageSize * (CurrentPage - 1);



				linkURL = http_start + "games/waBao/Rank_list.aspx?siteid="+siteid+"&amp;classid="+classid+"&amp;nid="+id+"&amp;type="+type+"&amp;getTotal="+total;


				linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
				if (type == "0")
                {
                    listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "rankTimes", total, 1);
                }
                else
                {
                    // The money lists sort by rankMoney, with the last flag 0 for type 2 and 1 for
                    // type 1.
                    listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "rankMoney", total, type == "2" ? 0 : 1);
                }
			
		
			
			}
			catch (Exception E)
			{
				//显示错误信息
				ERROR = E.ToString();
				

			}	
		}	
	}
}
