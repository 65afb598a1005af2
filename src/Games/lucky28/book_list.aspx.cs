/*
 * Lists lucky28 player records for the site one page at a time, optionally narrowed by user,
 * period and win state from the query string. Every action value leads to showclass. showclass
 * builds the SQL condition, picks the page size, takes the total from the getTotal parameter or
 * from a count, and settles the current page. It then fetches that page and builds the pager link,
 * and any failure in these steps puts the exception text in ERROR.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.BLL.call;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.LTP.Net;
using BralaRia.Common.Encrypt;
using BralaRia.ClassManager.LTP.Net.Common;
using BralaRia.Common;
using BralaRia.Games;

namespace BralaRia.WebSite.Games.lucky28
{
    public partial class Book_List : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");

        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string lpage = "";
        public string touserid = "";
        public string toid = "";
        public string towin = "";
        public List<wap2_games_lucky28User_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;


        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            touserid = GetRequestValue("touserid");
            towin = GetRequestValue("towin");
            toid = GetRequestValue("toid");
            // Non-numeric ids become '0', which means no filter in showclass; this also keeps the
            // long.Parse calls there from failing on text.
            if (!WapTool.IsNumeric(touserid)) touserid = "0";
            if (!WapTool.IsNumeric(toid)) toid = "0";

            switch (action)
            {
                case "class": showclass(); break;
                default: showclass(); break;
            }

        }

        public void showclass()
        {

            condition = " siteid=" + siteid;
            if (touserid != "0")
            {
                condition = condition + " and userid=" + long.Parse(touserid);
            }
            if (toid != "0")
            {
                condition = condition + " and periodID=" + long.Parse(toid);
            }
            if (towin != "")
            {
                // A towin of '1' selects state 1, any other non-empty value selects state 2, and
                // an empty value adds no state filter.
                if (towin == "1")
                {
                    condition = condition + " and state=1";
                }
                else
                {
                    condition = condition + " and state = 2";
                }
            }

            try
            {
                // A class ismodel of 1 or more sets the rows per page; otherwise the site default
                // is used.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }

                wap2_games_lucky28User_BLL bll = new wap2_games_lucky28User_BLL(InstanceName);

                //获取的记录总数
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bll.GetListCount(condition);
                }
                //获取当前页数
                if (GetRequestValue("page") != "")
                {
                    // A non-numeric page value throws here, so the request ends in ERROR and
                    // nothing is listed.
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                // The result of CheckCurrpage replaces the page before the offset is derived. For
                // example, page 3 with 10 rows per page gives an index of 20.
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                index = pageSize * (CurrentPage - 1);


                // The link keeps every filter, so each pager link reproduces the same condition.
                linkURL = http_start + "games/lucky28/book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;touserid=" + touserid + "&amp;toid=" + toid + "&amp;towin=" + towin + "&amp;getTotal=" + total;


                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // The page is fetched with the same condition and total used for paging, and the
                // id column is passed as the sort column.
                listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);

            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }

        }
    }
}
