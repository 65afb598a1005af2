/*
 * Lists the waBao game's winning bets for the site a page at a time, optionally for one bet type.
 * Page_Load reads action, typeid and lpage and always calls showclass, whatever action is.
 * showclass counts with GetListCount_Win and loads the rows with GetListVo_Win, both with the same
 * condition. It leaves the rows in listVo, the paging link in linkURL, and any exception text in
 * ERROR.
 */
using System;
using System.Web;
using System.Web.UI;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.waBao
{
    public partial class book_list_win : PageWap
    {
         #region 全局变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string lpage = "";
        public System.Collections.Generic.List<BralaRia.ClassManager.Model.wap2_games_waBao_bet_Model> listVo = null;
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        #endregion
        public string content = "";
        public string tostate = "";
        public string touserid = "";
        public string toyear = DateTime.Now.Year.ToString();
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";
        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";
        public string typeid = "";

        public System.Collections.Generic.List<BralaRia.ClassManager.Model.user_Model> userListVo_IDName = null;

      

        #region Load Page
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            typeid = GetRequestValue("typeid");
            lpage = GetRequestValue("lpage");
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
        #endregion

        #region 显示全部留言记录
        public void showclass()
        {
            condition = " siteid=" + siteid;
            // typeid filters by types only when numeric, so a missing or text typeid lists every
            // type.
            if (WapTool.IsNumeric(typeid))
            {
                condition += " and types=" + typeid;
            }

            
            try
            {
                // A class-level ismodel of 1 or more gives the page size; otherwise the site's
                // default applies.
                if (classVo.ismodel >= 1)
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                else
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                BralaRia.ClassManager.BLL.wap2_games_waBao_bet_BLL betBll = new BralaRia.ClassManager.BLL.wap2_games_waBao_bet_BLL(InstanceName);
                // A nonzero getTotal from the paging links reuses the earlier count and skips the
                // count query.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    // The count uses the _Win method so that it matches GetListVo_Win below and
                    // total describes the same set of rows.
                    total = betBll.GetListCount_Win(condition);
                }
                if (GetRequestValue("page") != "")
                {
                    // A non-numeric page value makes long.Parse throw into the catch below.
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);

                // Zero-based offset of the page's first row, e.g. pageSize 20 and page 2 give 20.
                index = pageSize * (CurrentPage - 1);

               
               
                // typeid and lpage are URL-encoded, action=class keeps later pages in list mode,
                // and the total is carried along.
                linkURL = http_start + "games/waBao/book_list_win.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;typeid=" + HttpUtility.UrlEncode(typeid) + "&amp;lpage=" + HttpUtility.UrlEncode(lpage) + "&amp;getTotal=" + total;

                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // Rows are ordered by attribute, using the total found above.
                listVo = betBll.GetListVo_Win(pageSize, CurrentPage, condition, "*", "attribute", total, 1);
            }
            catch (Exception ex)
            {
                // On any failure listVo stays null and ERROR holds the full exception text.
                ERROR = ex.ToString();
            }
        }
        #endregion
    }
}
