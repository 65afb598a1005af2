/*
 * Lists the bets placed on the apple game for the current site, one page at a time. The list can
 * be narrowed by user, by round and by win or settled-loss state. Page_Load reads the filters and
 * turns any non-numeric id into "0". It then calls showclass, which builds a SQL WHERE fragment,
 * gets the row count or reuses the one carried in the link, and works out the page offset.
 * showclass also builds the pager link that repeats every filter, then loads the page of rows. Any
 * exception is stored as text in ERROR, and listVo stays null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using System.Collections.Generic;
using BralaRia.ClassManager.Enums;
using BralaRia.ClassManager.Tool;
using System.Text;

namespace BralaRia.WebSite.Games.apple
{
    public partial class Book_List : PageWap
    {
        #region 变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        #endregion

        #region 变量
        public string action = "";
        public String linkURL = "";        
        public string condition = "";
        public String ERROR = "";
        public String INFO = "";        
        /// <summary>
        /// index is the zero-based offset of the first row on the current page; for example,
        /// pageSize 10 on page 3 gives 20.
        /// </summary>
        public long kk = 1, index = 0, total = 0, pageSize = 10, CurrentPage = 1;
        public string lpage = "";
        public List<wap2_games_appleUser_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public string touserid = "";
        public string toid = "";
        public string towin = "";
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            touserid = GetRequestValue("touserid");
            towin = GetRequestValue("towin");
            toid = GetRequestValue("toid");
            // "0" means "no filter" in showclass, so only numeric text ever reaches the long.Parse
            // calls there.
            if (!WapTool.IsNumeric(touserid)) touserid = "0";
            if (!WapTool.IsNumeric(toid)) toid = "0";
            // Both branches call showclass, so every action value produces the same list.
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

        //显示投注        
        public void showclass()
        {
            // condition is raw SQL text that is always scoped to the site; each filter that is set
            // appends another " and ..." clause.
            condition = " siteid=" + siteid;
            if (touserid != "0")
            {
                condition += " and userid=" + long.Parse(touserid);
            }
            if (toid != "0")
            {
                condition += " and appleID=" + long.Parse(toid);
            }
            // An empty towin applies no state filter. "1" selects state 1, which index.aspx sets
            // on winning bets. Any other value selects state 2, which index.aspx gives to bets
            // settled without a win.
            if (towin != "")
            {
                if (towin == "1")
                {
                    condition += " and state=1";
                }
                else
                {
                    condition += " and state = 2";
                }
            }

            try
            {
                // Page size comes from the class setting ismodel when it is 1 or more; otherwise
                // the site default is used.
                if (classVo.ismodel < 1) { pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default); } else { pageSize = Convert.ToInt32(classVo.ismodel); }
                BLL.wap2_games_appleUser_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_appleUser_BLL(InstanceName);
                // getTotal carries the count from the previous pager link so later pages skip the
                // count query; an empty or "0" value forces a fresh count.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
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
                index = (pageSize) * (CurrentPage - 1);
                // The link repeats every filter and the known total, so following pages use the
                // same condition and count; "&amp;" is used because the link is written into
                // markup.
                linkURL = http_start + "games/apple/book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;touserid=" + touserid + "&amp;toid=" + toid + "&amp;towin=" + HttpUtility.UrlEncode(towin) + "&amp;getTotal=" + total + "";
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
            }
            catch (Exception exp)
            {
                // A non-numeric page or getTotal value lands here too, since both parses sit
                // inside the try.
                ERROR = exp.ToString();
            }
        }
    }
}
