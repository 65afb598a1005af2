/*
 * Paged list of happyTen bets for the current site, optionally narrowed to one bet type. Page_Load
 * routes every action to showclass. showclass builds the SQL condition, picks the page size,
 * obtains the total count (reusing a getTotal carried in the pager link when present) and adjusts
 * the page number. It then builds the pager link and loads one page of rows through the bet BLL's
 * _Win methods. Any exception leaves listVo null and puts the exception text in ERROR.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Text;
using System.Collections.Generic;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;


namespace BralaRia.WebSite.Games.happyTen
{
    public partial class book_list_win : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        //Model
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string lpage = "";
        public List<wap2_games_happyTen_bet_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        //常用变量
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        //页面参数
        public string content = "";
        public string tostate = "";
        public string touserid = "";
        public string toyear = DateTime.Now.Year + "";

        //最后一次开奖本地情况
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";
        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";
        public string typeid = "";
        public List<user_Model> userListVo_IDName = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            typeid = GetRequestValue("typeid");
            lpage = GetRequestValue("lpage");

            // Both branches call showclass, so every action value shows the same list.
            switch (action)
            {
                case "class":
                    showclass();
                    break;
                default:
                    showclass();
                    break;
            }
        }

        public void showclass()
        {
            condition = " siteid=" + siteid;
            // The type filter is added only when typeid is numeric; typeid=3 appends " and
            // types=3", while an empty or non-numeric value lists all types.
            if (WapTool.IsNumeric(typeid))
            {
                condition += " and types=" + typeid;
            }
            try
            {
                // A positive classVo.ismodel sets the page size; zero or a negative value falls
                // back to the site's MaxPerPage_Default.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }

                wap2_games_happyTen_bet_BLL betBll = new wap2_games_happyTen_bet_BLL(InstanceName);
                //获取数据总页数
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    // A non-empty, non-zero getTotal from the pager link skips the count query;
                    // the total is written back into linkURL, so every later page reuses the first
                    // count.
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = betBll.GetListCount_Win(condition);
                }

                // Without a page parameter CurrentPage stays at 1; a non-numeric one makes
                // long.Parse throw into the catch.
                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                // CheckCurrpage adjusts the requested page against total and pageSize, and index
                // is then the row offset: page 3 with pageSize 10 gives 20.
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                index = pageSize * (CurrentPage - 1);

                // typeid and lpage are URL-encoded and separators are written as &amp; because the
                // link is placed into page markup.
                linkURL = http_start + "games/happyTen/book_list_win.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;typeid=" + HttpUtility.UrlEncode(typeid) + "&amp;lpage=" + HttpUtility.UrlEncode(lpage) + "&amp;getTotal=" + total + "";
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // The same condition and total used for counting are passed here, so the rows and
                // the pager describe the same set.
                listVo = betBll.GetListVo_Win(pageSize, CurrentPage, condition, "*", "attribute", total, 1);
            }
            catch (Exception er)
            {
                ERROR = er.ToString();
            }
        }
    }
}
