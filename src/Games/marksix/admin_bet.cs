/*
 * Lists a site's MarkSix rows to managers page by page, filtered by period and year, and can first
 * clear one kind of game data. Page_Load reads the query values and, for action godel, runs the
 * delete chosen by typeid. It then always calls showclass, since both switch branches do the same.
 * showclass builds the SQL filter, page size and total, normalises the page number, builds the
 * paging links and loads one page into listVo. A getTotal value carried in the links spares the
 * count query on later pages.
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
    /// 列出用户投注
    /// </summary>
    public class admin_bet : PageWap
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
        /// <summary>
        /// Row count for the filter, either counted or taken from the getTotal query value.
        /// </summary>
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;

        public string content = "";
        public string toyears = "";
        public string typeid = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|01|", "", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");
            content = GetRequestValue("content");
            toyears = GetRequestValue("toyears");
            typeid = GetRequestValue("typeid");
            if (action == "godel")
            {
                // typeid 0 deletes every period row, 1 every bet row and 2 the site's MarkSix rank
                // rows. Any other value deletes nothing, yet INFO is still set to OK.
                if (typeid == "0")
                {
                    MainBll.UpdateSQL("delete from wap2_games_marksix where siteid=" + siteid);
                }
                else if (typeid == "1")
                {
                    MainBll.UpdateSQL("delete from wap2_games_marksix_bet where siteid=" + siteid);
                }
                else if (typeid == "2")
                {
                    MainBll.UpdateSQL("delete from wap2_games_rank where siteid=" + siteid + " and gameen='MarkSix' ");
                }
                INFO = "OK";
            }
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
            // Filters are added only for numeric values; anything else is ignored, not rejected.
            if (WapTool.IsNumeric(content))
            {
                condition += " and period=" + content + "";
            }
            if (WapTool.IsNumeric(toyears))
            {
                // years is compared as text, so the value is quoted.
                condition += " and years='" + toyears + "'";
            }
            try
            {
                // A class setting below 1 falls back to the site's default page size.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                wap2_games_MarkSix_BLL bookBll = new wap2_games_MarkSix_BLL(InstanceName);
                // A non-zero getTotal is reused so later pages skip the count. For example, 45
                // rows found on the first load put getTotal=45 into every page link.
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
                // The requested page is passed through CheckCurrpage with total and pageSize
                // before use.
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // Offset of the page's first row: page 3 with 10 per page gives 20.
                index = pageSize * (CurrentPage - 1);
                // Filter values are URL-encoded and joined with &amp; so the link can sit in
                // markup. GetPageLink then builds the paging links from it.
                linkURL = http_start + "games/marksix/admin_bet.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;content=" + HttpUtility.UrlEncode(content) + "&amp;lpage=" + HttpUtility.UrlEncode(lpage) + "&amp;toyears=" + HttpUtility.UrlEncode(toyears) + "&amp;getTotal=" + total + "";
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric page value, stores the full exception text
                // and leaves listVo null.
                ERROR = ex.ToString();
            }
        }
    }
}
