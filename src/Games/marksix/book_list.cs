/*
 * Lists a site's MarkSix periods page by page, with optional period and year filters; unlike the
 * manager pages it makes no level check. Page_Load reads the query values and calls showclass for
 * every action. showclass builds the SQL filter from numeric values only and picks the page size
 * from the class or the site. It takes the total from getTotal or a count query, normalises the
 * page number and loads that page into listVo, leaving paging links in linkURL.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DbUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.ExUtility;
using System.Text;

namespace BralaRia.WebSite.Games.marksix
{
    /// <summary>
    /// 列出期数
    /// </summary>
    public class book_list : PageWap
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
        public List<wap2_games_MarkSix_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;

        public string content = "";
        public string toyears = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");
            content = GetRequestValue("content");
            toyears = GetRequestValue("toyears");
            switch (action)
            {
                case "class": showclass();
                    break;
                default: showclass();
                    break;
            }
        }
        public void showclass()
        {
            condition = " siteid=" + siteid;
            // Non-numeric filter values are dropped, so the list falls back to every period of the
            // site.
            if (WapTool.IsNumeric(content))
            {
                condition += " and period=" + content + "";
            }
            if (WapTool.IsNumeric(toyears))
            {
                condition += " and years='" + toyears + "'";
            }
            try
            {
                // ismodel below 1 means the class sets no size and the site default applies;
                // ismodel 20 gives 20 rows per page.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                wap2_games_MarkSix_BLL bookBll = new wap2_games_MarkSix_BLL(InstanceName);
                // An empty or 0 getTotal forces a fresh count; any other value is used as the
                // total.
                if ((GetRequestValue("getTotal") != "") && (GetRequestValue("getTotal") != "0"))
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bookBll.GetListCount(condition);
                }
                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // Row offset of the shown page: page 2 with 15 per page gives 15.
                index = pageSize * (CurrentPage - 1);
                // The total travels in the link as getTotal, so the following pages skip the
                // count.
                linkURL = http_start + "games/marksix/book_list.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;content=" + HttpUtility.UrlEncode(content) + "&amp;lpage=" + HttpUtility.UrlEncode(lpage) + "&amp;toyears=" + HttpUtility.UrlEncode(toyears) + "&amp;getTotal=" + total + "";
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
            }
            catch (Exception ex)
            {
                // Any failure leaves listVo null and puts the exception text in ERROR.
                ERROR = ex.ToString();
            }
        }
    }
}
