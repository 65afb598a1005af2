/*
 * Lists one page of shoot game records for the current site, optionally limited to one user.
 * Page_Load copies touserid, lpage and type from the request. showclass builds the where clause,
 * sets the page size, takes the total from getTotal or a count query, clamps the page and loads
 * the rows into listVo. It stores any exception text from that block in ERROR.
 */
namespace BralaRia.WebSite.Games.shoot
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
        public List<wap2_games_shoot_Model> listVo = null;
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
        public long CurrentPage = 1;
        public string type = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
            this.touserid = base.GetRequestValue("touserid");
            this.lpage = base.GetRequestValue("lpage");
            this.type = base.GetRequestValue("type");
            this.showclass();
        }

        public void showclass()
        {
            this.condition = " siteid=" + this.siteid;
            // A non-empty touserid is matched against userid when type is "0", and against
            // winuserid for any other type, including an empty one. It must be numeric for
            // long.Parse.
            if (this.touserid != "")
            {
                if (this.type == "0")
                {
                    this.condition += " and userid=" + long.Parse(this.touserid);
                }
                else
                {
                    this.condition += " and winuserid=" + long.Parse(this.touserid);
                }
            }
            try
            {
                // An ismodel value below 1 means the site's default page size is used.
                if (this.classVo.ismodel < 1L)
                {
                    this.pageSize = Convert.ToInt32(this.siteVo.MaxPerPage_Default);
                }
                else
                {
                    this.pageSize = Convert.ToInt32(this.classVo.ismodel);
                }
                wap2_games_shoot_BLL wap2_games_shoot_bll = new wap2_games_shoot_BLL(this.InstanceName);
                // Passing the total back in getTotal lets later pages skip GetListCount.
                if ((base.GetRequestValue("getTotal") != "") && (base.GetRequestValue("getTotal") != "0"))
                {
                    this.total = Convert.ToInt32(base.GetRequestValue("getTotal"));
                }
                else
                {
                    this.total = wap2_games_shoot_bll.GetListCount(this.condition);
                }
                if (base.GetRequestValue("page") != "")
                {
                    this.CurrentPage = long.Parse(base.GetRequestValue("page"));
                }
                this.CurrentPage = WapTool.CheckCurrpage(this.total, this.pageSize, this.CurrentPage);
                // index = pageSize * (CurrentPage - 1). For example, page 3 with size 10 gives 20.
                this.index = this.pageSize * (this.CurrentPage - 1L);
                // type, touserid, lpage and the total are repeated in the link so each pager click
                // rebuilds the same filter. lpage is not used in the query here, only passed
                // along.
                this.linkURL = this.http_start + "games/shoot/book_list.aspx?type=" + this.type + "&amp;siteid=" + this.siteid + "&amp;classid=" + this.classid + "&amp;touserid=" + this.touserid + "&amp;lpage=" + this.lpage + "&amp;getTotal=" + this.total;
                this.linkURL = WapTool.GetPageLink(this.ver, this.lang, this.total, this.pageSize, this.CurrentPage, this.linkURL);
                this.listVo = wap2_games_shoot_bll.GetListVo(this.pageSize, this.CurrentPage, this.condition, "*", "id", this.total, 1);
            }
            catch (Exception ex)
            {
                this.ERROR = ex.ToString();
            }
        }
    }
}
