/*
 * Lists the horse game's user entries for the site a page at a time, with optional filters by
 * user, period and win state. Page_Load reads touserid, toid and towin, sets non-numeric ids to
 * "0" and always calls showclass. showclass builds the WHERE fragment and gets or reuses the row
 * count. It then works out the page and offset, builds the paging link and loads the rows into
 * listVo, or stores the exception text in ERROR.
 */
using System;
using System.Web.UI;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.horse
{
    public partial class Book_List : PageWap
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
       
        public string towin = "";
        public System.Collections.Generic.List<BralaRia.ClassManager.Model.wap2_games_horseUser_Model> listVo = null;
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        #endregion

        #region Load Page
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
           
            touserid = GetRequestValue("touserid");
            towin = GetRequestValue("towin");
            toid = GetRequestValue("toid");
           
            // "0" means that filter is skipped, so forcing non-numeric ids to "0" keeps the
            // long.Parse calls in showclass from seeing text.
            if (!WapTool.IsNumeric(touserid)) touserid = "0";
            if (!WapTool.IsNumeric(toid)) toid = "0";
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

        #region 显示全部单子记录
        public void showclass()
        {
            condition = " siteid=" + siteid;
            if (touserid != "0")
            {
                condition += " and userid=" + long.Parse(touserid);
            }
            if (toid != "0")
            {
                condition += " and periodID=" + long.Parse(toid);
            }
            // Any towin other than empty or "1" means state 2, e.g. towin=0 and towin=x both add "
            // and state = 2".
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
                // A class-level ismodel of 1 or more sets the page size; otherwise the site's
                // default is used.
                if (classVo.ismodel >= 1)
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                else
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                BralaRia.ClassManager.BLL.wap2_games_horseUser_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_horseUser_BLL(InstanceName);
                // A nonzero getTotal from the paging links reuses the earlier count instead of
                // querying again.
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
                    // A non-numeric page value throws here and is reported through ERROR.
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);

                // index is the offset of the page's first row: pageSize 15 and page 4 give 45.
                index = pageSize * (CurrentPage - 1);

               
               
                // The link repeats all three filters and the total; towin is added as it came in,
                // without encoding.
                linkURL = http_start + "games/horse/book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;touserid=" + touserid + "&amp;toid=" + toid + "&amp;towin=" + towin + "&amp;getTotal=" + total;

                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // Rows are ordered by id, and the total found above is passed along.
                listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
            }
            catch (Exception ex)
            {
                // Any failure leaves listVo null and the full exception text in ERROR.
                ERROR = ex.ToString();
            }
        }
        #endregion
    }
}
