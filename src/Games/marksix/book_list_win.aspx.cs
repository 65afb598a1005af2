/*
 * Lists mark-six bets for the current site one page at a time, optionally filtered by the types
 * column through typeid. Page_Load reads action, typeid and lpage, then always calls showclass.
 * showclass builds the WHERE string, picks the page size, reuses or counts the total, fixes the
 * page number and fetches the page through the BLL's _Win count and list methods. Any exception is
 * stored as text in ERROR.
 */
using System;
using System.Text;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.PubStruct;
using BralaRia.ClassManager.DBUtility;
namespace BralaRia.WebSite.Games.marksix
{
    public partial class book_list_win : PageWap
    {
        #region ===================== 参数定义 =====================
        private string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string lpage = "";
        public System.Collections.Generic.List<wap2_games_MarkSix_bet_Model> listVo = null;

        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public long index = 0;

        public long total = 0;
        public long pageSize = 10; //条数
        public long CurrentPage = 1;//当前分页页码

        public string content = "";
        public string tostate = "";
        public string touserid = "";
        public string toyear = System.DateTime.Now.Year.ToString();
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";
        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";

        /// <summary>
        /// Filter on the types column, applied only when it is numeric.
        /// </summary>
        public string typeid = "";

        public System.Collections.Generic.List<user_Model> userListVo_IDName = null;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            // Only action, typeid and lpage come from the request here; the other filter fields
            // keep their defaults.
            typeid = GetRequestValue("typeid");
            lpage = GetRequestValue("lpage");
            switch (action)
            {
                case "class": //兼容模式首页
                    showclass();
                    break;
                default:
                    showclass();
                    break;
            }
        }
        public void showclass()
        {

            // Raw SQL WHERE text, always limited to the current site.
            condition = " siteid=" + this.siteid;
            if (WapTool.IsNumeric(typeid))
            {
                condition = condition + " and types=" + typeid;
            }
            try
            {
                // The page size is the category's ismodel when it is at least 1; otherwise the
                // site's default is used.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                wap2_games_MarkSix_bet_BLL listBll = new wap2_games_MarkSix_bet_BLL(this.InstanceName);//实例化列表连接类
                // A nonzero getTotal, carried by linkURL, skips the count query on later pages.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));//分页所得总数
                }
                else
                {
                    // Counts with GetListCount_Win, the same family as GetListVo_Win below, so the
                    // total and the page come from matching queries.
                    total = listBll.GetListCount_Win(this.condition);//条数
                }
                if (GetRequestValue("page") != "")//指定到具体的页码
                {
                    this.CurrentPage = long.Parse(GetRequestValue("page"));//把页码赋值给分页当前页
                }
                CurrentPage = WapTool.CheckCurrpage(this.total, this.pageSize, this.CurrentPage);
                // For example, pageSize 10 and page 2 give offset 10.
                index = pageSize * (CurrentPage - 1);
                // The link keeps typeid and the total, so paging stays on the same filter and
                // reuses the count.
                linkURL = http_start + "games/marksix/book_list_win.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + this.classid + "&amp;typeid=" + this.typeid + "&amp;lpage=" + this.lpage + "&amp;getTotal=" + total;
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // Passes "attribute" as the key column for this list, instead of the "id" used by
                // the bet list page.
                listVo = listBll.GetListVo_Win(this.pageSize, this.CurrentPage, this.condition, "*", "attribute", this.total, 1);

            }
            catch (Exception ex)
            {
                // Stores the full exception text; listVo stays null when the fetch did not
                // complete.
                this.ERROR = ex.ToString();
            }
        }
    }
}
