/*
 * Shows managers a paged list of payment records for one ball item, filtered by site and by the
 * item id in bcid. It can also filter by payment type. Page_Load reads and defaults the query
 * values and checks the manager level. Every action value then ends in showclass, which builds the
 * filter, works out the total, page size and offset, and fills listVo and linkURL for the page.
 */
namespace BralaRia.WebSite.Games.ball
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System.Collections.Generic;
    using System.Web;

    public class admin_userbet_list : PageWap
    {
        public string action = "";
        public List<wap2_games_TBaPay_Model> listVo = null;
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string lpage = "";
        public string touserid = "";
        public string toid = "";
        public string towin = "";
		public string ptype="";
		public string p_title="";
		public string id="";
		public string searchtype="";
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public long index = 0L;
        public long total = 0L;
        public long pageSize = 10L;
        public long CurrentPage = 1L;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
			this.p_title = base.GetRequestValue("p_title");
            this.ptype = base.GetRequestValue("ptype");
            this.id = base.GetRequestValue("id");
			this.searchtype = base.GetRequestValue("searchtype");
			// Each filter value defaults to "0" when not numeric. A searchtype of "0" means no
			// payment-type filter.
			if (!WapTool.IsNumeric(this.ptype)) this.ptype = "0";
			if (!WapTool.IsNumeric(this.id)) this.id = "0";
			if (!WapTool.IsNumeric(this.searchtype)) this.searchtype = "0";
			
            base.CheckManagerLvl("|00|01|", "", "games/ball/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
            string action=this.action;
			if (action!=null)
			{
			// The "class" case and the fall-through both call showclass, so the result is the same
			// for any action.
			switch (action) {
				case "class":
				this.showclass();
				return;
			}}
			this.showclass();
        }
        public void showclass()
        {
            // The values are put into the condition only after the numeric checks above.
            this.condition = " siteid=" + this.siteid + " and bcid="+this.id;
			if (this.searchtype!="0")
			{
				this.condition =this.condition+" and paytype ="+this.searchtype;
			}
            try
            {
                // A class ismodel of 1 or more sets the page size; otherwise the site's default
                // per-page value is used.
                if (this.classVo.ismodel < 1L)
                {
                    this.pageSize = Convert.ToInt32(this.siteVo.MaxPerPage_Default);
                }
                else
                {
                    this.pageSize = Convert.ToInt32(this.classVo.ismodel);
                }
                wap2_games_TBaPay_BLL _bll = new wap2_games_TBaPay_BLL(this.InstanceName);
				// A non-empty, non-zero getTotal reuses the total passed from an earlier page and
				// skips the count query. linkURL below carries getTotal for that reason.
				if ((base.GetRequestValue("getTotal") != "") &&(base.GetRequestValue("getTotal") != "0"))
                {
                    this.total = Convert.ToInt32(base.GetRequestValue("getTotal"));
                }
                else
                {
                    this.total = _bll.GetListCount(this.condition);
                }
                if (base.GetRequestValue("page") != "")
                {
                    this.CurrentPage = long.Parse(base.GetRequestValue("page"));
                }
                // The requested page goes through CheckCurrpage before the offset is computed. The
                // offset is pageSize times (page - 1): 10 rows on page 3 gives index 20.
                this.CurrentPage = WapTool.CheckCurrpage(this.total, this.pageSize, this.CurrentPage);
                this.index = this.pageSize * (this.CurrentPage - 1L);
                // The link repeats every filter, with p_title URL-encoded, so paging keeps the
                // same list.
                this.linkURL = this.http_start+"games/ball/admin_userbet_list.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid+ "&amp;p_title=" +HttpUtility.UrlEncode(this.p_title)+ "&amp;ptype=" + this.ptype+ "&amp;searchtype=" + this.searchtype+ "&amp;id=" + this.id+ "&amp;getTotal=" + this.total;
				this.linkURL = WapTool.GetPageLink(this.ver,this.lang,Convert.ToInt32(this.total), this.pageSize, this.CurrentPage, this.linkURL);
                this.listVo = _bll.GetListVo(this.pageSize, this.CurrentPage, this.condition,"*", "id", this.total,1);
            }
            catch (Exception ex)
            {
                // The full exception text goes to ERROR, including non-numeric page or getTotal
                // values that fail to parse.
                this.ERROR = ex.ToString();
            }
        }
    }
}
