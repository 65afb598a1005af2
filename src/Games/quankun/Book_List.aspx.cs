/*
 * Lists one page of quankun user records for the current site, optionally filtered by user, period
 * and outcome. Page_Load reads the query values and turns a non-numeric touserid or toid into "0".
 * showclass builds the where clause, picks the page size, counts or reuses the total, clamps the
 * page, builds the pager link and loads the rows into listVo. Failures inside the paging block are
 * kept as text in ERROR.
 */
namespace BralaRia.WebSite.Games.quankun
{
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;

    public class Book_List : PageWap
    {
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public List<wap2_games_quankunUser_Model> listVo = null;
        public long kk = 1;
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public long index = 0;
        public string ERROR = "";
        public string INFO = "";
        public string lpage = "";
        public StringBuilder strhtml = new StringBuilder();
        public long total = 0;
        public long pageSize = 10;
        public string touserid = "";
        public string toid = "";
        public string towin = "";
        public long CurrentPage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
            this.touserid = base.GetRequestValue("touserid");
            this.towin = base.GetRequestValue("towin");
            this.toid = base.GetRequestValue("toid");
            if (!WapTool.IsNumeric(this.touserid))
            {
                this.touserid = "0";
            }
            if (!WapTool.IsNumeric(this.toid))
            {
                this.toid = "0";
            }
            this.showclass();
        }

        public void showclass()
        {
            this.condition = " siteid=" + this.siteid;
            // A "0" user or period id means no filter. Any other value has passed the numeric
            // check and is parsed with long.Parse before being appended.
            if (this.touserid != "0")
            {
                this.condition += " and userid=" + long.Parse(this.touserid);
            }
            if (this.toid != "0")
            {
                this.condition += " and periodID=" + long.Parse(this.toid);
            }
            // towin "1" selects state 1, and any other non-empty value selects state 2, so towin=0
            // lists state 2 rows. An empty towin adds no state filter.
            if (this.towin != "")
            {
                if (this.towin == "1")
                {
                    this.condition = this.condition + " and state=1";
                }
                else
                {
                    this.condition = this.condition + " and state = 2";
                }
            }
            try
            {
                // The page size comes from the class setting when it is at least 1, otherwise from
                // the site default.
                if (this.classVo.ismodel < 1L)
                {
                    this.pageSize = Convert.ToInt32(this.siteVo.MaxPerPage_Default);
                }
                else
                {
                    this.pageSize = Convert.ToInt32(this.classVo.ismodel);
                }
                wap2_games_quankunUser_BLL wap2_games_quankunuser_bll = new wap2_games_quankunUser_BLL(this.InstanceName);
                // A nonzero getTotal from the pager link replaces the count query.
                if ((base.GetRequestValue("getTotal") != "") && (base.GetRequestValue("getTotal") != "0"))
                {
                    this.total = Convert.ToInt32(base.GetRequestValue("getTotal"));
                }
                else
                {
                    this.total = wap2_games_quankunuser_bll.GetListCount(this.condition);
                }
                if (base.GetRequestValue("page") != "")
                {
                    this.CurrentPage = long.Parse(base.GetRequestValue("page"));
                }
                this.CurrentPage = WapTool.CheckCurrpage(this.total, this.pageSize, this.CurrentPage);
                // This is the offset of the first row on this page. For example, page 2 with
                // pageSize 15 gives 15.
                this.index = this.pageSize * (this.CurrentPage - 1L);
                // towin goes into the link unchanged, so the state filter carries to the next page
                // along with the other filters and the total.
                this.linkURL = this.http_start + "games/quankun/book_list.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid + "&amp;touserid=" + this.touserid + "&amp;toid=" + this.toid + "&amp;towin=" + this.towin + "&amp;getTotal=" + this.total;
                this.linkURL = WapTool.GetPageLink(this.ver, this.lang, Convert.ToInt32(this.total), this.pageSize, this.CurrentPage, this.linkURL);
                this.listVo = wap2_games_quankunuser_bll.GetListVo(this.pageSize, this.CurrentPage, this.condition, "*", "id", this.total, 1);
            }
            catch (Exception ex)
            {
                this.ERROR = ex.ToString();
            }
        }
    }
}
