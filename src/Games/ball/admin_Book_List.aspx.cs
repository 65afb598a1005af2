/*
 * Lists the ball game's guessing records for site managers, one page at a time. Page_Load reads
 * the filter values from the request and runs the CheckManagerLvl guard. It then always calls
 * showclass, whatever action holds. showclass turns p_title, ptype and title into a WHERE fragment
 * in condition, picks a page size, and gets or reuses the row count. It then loads that page into
 * listVo and leaves linkURL, index, total and ERROR in public fields instead of returning
 * anything.
 */
using System;
using System.Web.UI;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.ball
{
    public partial class admin_Book_List : PageWap
    {
         #region 全局变量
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
        public string towin="";
        public string title = "";
        public System.Collections.Generic.List<wap2_games_TBaList_Model> listVo = null;
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        public string ptype = "";
        public string p_title = "";
        #endregion

        #region Load Page
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            p_title = GetRequestValue("p_title");
            ptype = GetRequestValue("ptype");
            title = GetRequestValue("title");
            toid = GetRequestValue("toid");
            // A non-numeric ptype becomes "0", which showclass treats as no type filter, so the
            // value added as p_type to condition is always a number.
            if (!WapTool.IsNumeric(ptype)) ptype = "0";
            // The guard runs before showclass, so the list is only built after this check; the
            // third argument is a page under games/ball carrying siteid and classid.
            CheckManagerLvl("|00|01|", "", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            // Both the "class" case and the default call showclass, so every action value gives
            // the same listing.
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

        #region 显示全部竞猜记录
        public void showclass()
        {
            // condition is a WHERE fragment passed to the BLL count and list calls; each filter
            // below is appended with a leading " and".
            condition = " siteid=" + siteid;
            if (p_title != "")
            {
                // Numeric search text is taken as a record id, e.g. p_title=25 adds " and id=25";
                // other text is matched as a substring of p_one or p_two, with single quotes
                // doubled inside the SQL literal.
                if (WapTool.IsNumeric(p_title))
                {
                    condition += " and id=" + p_title;
                }
                else
                {
                    condition += " and (p_one like '%" + (p_title ?? "").Replace("'", "''") + "%' or p_two like '%" + (p_title ?? "").Replace("'", "''") + "%') ";
                }
            }
            if (ptype != "0")
            {
                condition += " and p_type=" + ptype;
            }
            if (title != "")
            {
                condition += " and p_title='" + (title ?? "").Replace("'", "''") + "'";
            }
            // ptype 3 discards every filter built above and keeps only the site; it also switches
            // the count and the list to the _Big_Class_ALL methods below.
            if (ptype == "3")
            {
                condition = "   siteid = " + siteid;
            }
            try
            {
                // A class-level ismodel of 1 or more overrides the site's default page size.
                if (classVo.ismodel >= 1)
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                else
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                BralaRia.ClassManager.BLL.wap2_games_TBaList_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_TBaList_BLL(InstanceName);
                // A nonzero getTotal, as carried by the paging links, reuses the earlier count
                // instead of counting again.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    if (ptype == "3")
                    {
                        total = bookBll.GetListCount_Big_Class_ALL(condition);
                    }
                    else
                    {
                        total = bookBll.GetListCount(condition);
                    }
                }
                if (GetRequestValue("page") != "")
                {
                    // A non-numeric page value makes long.Parse throw, which lands in the catch
                    // below.
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);

                // index is the zero-based offset of the page's first row: pageSize 10 and
                // CurrentPage 3 give 20.
                index = pageSize * (CurrentPage - 1);

               
               
                // The link repeats every filter and the total, so later pages run the same query
                // without recounting; p_title and title are URL-encoded, and ptype is already
                // numeric.
                linkURL = http_start + "games/ball/admin_book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;p_title=" + System.Web.HttpUtility.UrlEncode(p_title) + "&amp;ptype=" + ptype + "&amp;getTotal=" + total + "&amp;title=" + System.Web.HttpUtility.UrlEncode(title);

                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                if (ptype == "3")
                {
                    // ptype 3 orders by id, the other types by p_TPRtime; both pass the total
                    // found above.
                    listVo = bookBll.GetListVo_Big_Class_ALL(pageSize, CurrentPage, condition, "*", "id", total,1);
                }
                else
                {
                    listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "p_TPRtime", total,1);
                }
            }
            catch (Exception ex)
            {
                // Any failure stores the full exception text in ERROR; listVo is assigned last, so
                // it stays null then.
                ERROR = ex.ToString();
            }
        }
        #endregion
    }
}
