/*
 * Shows one page of ball game bets for the current site, filtered by query-string options.
 * Page_Load reads the filters and sets any non-numeric one to "0". showclass then turns them into
 * a SQL where clause, works out the page size and current page, builds the pager link and loads
 * the rows into listVo. Any exception in the paging and loading block is kept as text in ERROR
 * instead of being thrown.
 */
namespace BralaRia.WebSite.Games.ball
{
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;

    public class userbet_list : PageWap
    {
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public List<wap2_games_TBaPay_Model> listVo = null;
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
        public string ptype = "";
        public string p_title = "";
        public string id = "";
        public string toid = "";
        public string towin = "";
        public string searchtype = "";
        public string p_active = "";
        public string touserid = "";
        public long allmoney = 0;
        public long CurrentPage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
            this.p_title = base.GetRequestValue("p_title");
            this.ptype = base.GetRequestValue("ptype");
            this.p_active = base.GetRequestValue("p_active");
            this.touserid = base.GetRequestValue("touserid");
            this.searchtype = base.GetRequestValue("searchtype");
            // showclass relies on this step: "0" means no filter for touserid and ptype, and it is
            // the first case for p_active.
            if (!WapTool.IsNumeric(this.ptype))
            {
                this.ptype = "0";
            }
            if (!WapTool.IsNumeric(this.id))
            {
                this.id = "0";
            }
            if (!WapTool.IsNumeric(this.searchtype))
            {
                this.searchtype = "0";
            }
            if (!WapTool.IsNumeric(this.p_active))
            {
                this.p_active = "0";
            }
            if (!WapTool.IsNumeric(this.touserid))
            {
                this.touserid = "0";
            }
            this.showclass();
        }

        public void showclass()
        {
            // Every query is limited to this site and to types=0, and the other filters are
            // appended with "and". A p_active or searchtype value outside the listed cases adds
            // nothing, so p_active=5 lists bets in any state.
            this.condition = " siteid=" + this.siteid + " and types=0 ";
            if (this.touserid != "0")
            {
                this.condition = this.condition + " and payusid = " + this.touserid;
            }
            if (this.p_active == "0")
            {
                this.condition = this.condition + " and p_active = 0 ";
            }
            else if (this.p_active == "1")
            {
                this.condition = this.condition + " and p_active > 0 ";
            }
            else if (this.p_active == "2")
            {
                // Value 2 narrows value 1 further, to rows that also have a positive p_getmoney.
                this.condition = this.condition + " and p_active > 0  and p_getmoney >0 ";
            }
            if (this.ptype != "0")
            {
                this.condition = this.condition + " and ptype =" + this.ptype;
            }
            // searchtype selects a group of paytype codes, and "0" keeps all of them.
            if (this.searchtype == "1")
            {
                this.condition = this.condition + " and paytype in(1,2) ";
            }
            else if (this.searchtype == "2")
            {
                this.condition = this.condition + " and paytype in(3,4) ";
            }
            else if (this.searchtype == "3")
            {
                this.condition = this.condition + " and paytype in(5,6,7) ";
            }
            try
            {
                // A class setting below 1 falls back to the site's default page size.
                if (this.classVo.ismodel < 1L)
                {
                    this.pageSize = Convert.ToInt32(this.siteVo.MaxPerPage_Default);
                }
                else
                {
                    this.pageSize = Convert.ToInt32(this.classVo.ismodel);
                }
                wap2_games_TBaPay_BLL wap2_games_tbapay_bll = new wap2_games_TBaPay_BLL(this.InstanceName);
                // A nonzero getTotal carried in the pager link reuses the earlier count, so later
                // pages skip the count query.
                if ((base.GetRequestValue("getTotal") != "") && (base.GetRequestValue("getTotal") != "0"))
                {
                    this.total = Convert.ToInt32(base.GetRequestValue("getTotal"));
                }
                else
                {
                    this.total = wap2_games_tbapay_bll.GetListCount(this.condition);
                }
                if (base.GetRequestValue("page") != "")
                {
                    this.CurrentPage = long.Parse(base.GetRequestValue("page"));
                }
                // CheckCurrpage adjusts the requested page against total and pageSize before the
                // offset is computed.
                this.CurrentPage = WapTool.CheckCurrpage(this.total, this.pageSize, this.CurrentPage);
                // index is the number of rows before this page. For example, pageSize 10 and page
                // 3 give 20.
                this.index = this.pageSize * (this.CurrentPage - 1L);
                // The link repeats every filter plus the total. Following a pager link therefore
                // rebuilds the same condition and reuses the count.
                this.linkURL = this.http_start + "games/ball/userbet_list.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid + "&amp;touserid=" + HttpUtility.UrlEncode(this.touserid) + "&amp;p_active=" + this.p_active + "&amp;ptype=" + this.ptype + "&amp;searchtype=" + this.searchtype + "&amp;getTotal=" + this.total;
                this.linkURL = WapTool.GetPageLink(this.ver, this.lang, Convert.ToInt32(this.total), this.pageSize, this.CurrentPage, this.linkURL);
                this.listVo = wap2_games_tbapay_bll.GetListVo(this.pageSize, this.CurrentPage, this.condition, "*", "id", this.total, 1);
            }
            catch (Exception exception1)
            {
                this.ERROR = exception1.ToString();
            }
        }
    }
}
