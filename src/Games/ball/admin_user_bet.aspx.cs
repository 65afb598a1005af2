/*
 * Lists, page by page, the bets placed on one ball match (bcid equal to id), for managers.
 * Optional filters keep only settled bets or one bettor given by id or name. Page_Load reads and
 * defaults the request values, runs the manager check, and always ends in showclass. showclass
 * builds the filter, works out page size, total and current page, builds the paging link, and
 * loads the page into listVo. Errors inside showclass are caught and their text stored in ERROR.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections.Generic;
using System.Text;

using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.RuleDAT;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DAL;

namespace BralaRia.WebSite.Games.ball
{
    public partial class admin_user_bet : PageWap
    {
        //***********************************************************************
        //管理页面
        //***********************************************************************

            private string InstanceName = PubConstant.GetAppString("InstanceName");
            public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
            public string action = "";
            public string linkURL = "";
            public string condition = "";//搜索语句
            public string ERROR = "";
            public string INFO = "";
            public string lpage = "";
            public string touserid = "";//搜索用户
            public string toid = "";//搜索ID
            public string towin = "";
            public List<wap2_games_TBaPay_Model> listVo = null;//显示信息
            public StringBuilder strhtml = new StringBuilder();//content
            //分页时
            public long kk = 1;
            public long index = 0;
            //分页用变量
            public long total = 0;
            public long pageSize = 10;
            public long CurrentPage = 1;

            //投注类型
            public string ptype = "";
            public string p_title = "";
            public string id = "";
            public string searchtype = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            //***********************************************************************
            //取值
            action = GetRequestValue("action");
            p_title = GetRequestValue("p_title");
            ptype = GetRequestValue("ptype");
            id = GetRequestValue("id");
            searchtype = GetRequestValue("searchtype");

            // Non-numeric values fall back to 0, so id and searchtype can go straight into the
            // filter and the links as numbers.
            if (!WapTool.IsNumeric(ptype)) ptype = "0";
            if (!WapTool.IsNumeric(id)) id = "0";
            if (!WapTool.IsNumeric(searchtype)) searchtype = "0";

            //检查管理权限
            CheckManagerLvl("|00|01|", "", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            //***********************************************************************
            //栏目操作

            switch (action)
            {
                // Both the class case and every other action call showclass, so the action value
                // does not change what this page shows.
                case "class":
                    showclass();
                    break;
    				
                default:
                    showclass();
					break;
            }
        }

        //***********************************************************************
        //栏目操作

        //***********************************************************************
        //***********************************************************************
        public void showclass()
        {
            // The base filter selects bets on this site for match id. With id 0 it matches bets
            // whose bcid is 0.
            condition = " siteid=" + siteid + " and bcid=" + id;

            // searchtype 1 keeps only bets with a status above 0. Further down, that view is also
            // ordered by p_getMoney instead of id.
            if (searchtype == "1")
            {
                condition += " and p_active >0";
            }

            if (p_title != "")
            {
                // A numeric search text is taken as a bettor id, so 1234 gives payusid=1234. Any
                // other text becomes a name match with single quotes doubled, so O'Neil gives
                // payusname like '%O''Neil%'.
                if (WapTool.IsNumeric(p_title))
                {
                    condition = condition + " and payusid=" + p_title;
                }
                else
                {
                    condition = condition + " and (payusname like '%" + p_title.Replace("'", "''") + "%') ";
                }
            }
            try
            {
                // A class ismodel of 1 or more sets the page size; otherwise the site's default
                // per-page value is used.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }

                wap2_games_TBaPay_BLL bll = new wap2_games_TBaPay_BLL(InstanceName);

                // A getTotal carried in the link reuses the count from an earlier page and skips
                // the count query. An empty or 0 value runs the query.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bll.GetList_adminView_Bet_Vo_Count(condition);
                }
                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }

                //页数计算
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // This is the row offset of the first entry on the page; for example, page size 10
                // and page 3 give 20. The link built next carries the filter values and getTotal,
                // so later pages keep the same search.
                this.index = pageSize * (CurrentPage - 1);
                //***********************************************************************

                linkURL = http_start + "games/ball/admin_user_bet.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;p_title=" + HttpUtility.UrlEncode(p_title) + "&amp;ptype=" + ptype + "&amp;searchtype=" + searchtype + "&amp;id=" + id + "&amp;getTotal=" + total + "";

                //***********************************************************************
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                //***********************************************************************


                if (searchtype == "1")
                {
                    // The settled-only view is sorted by p_getMoney, and the other view by id.
                    listVo = bll.GetList_adminView_Bet_Vo(pageSize, CurrentPage, condition, "*", "p_getMoney", total, 1);
                }
                else
                {
                    listVo = bll.GetList_adminView_Bet_Vo(pageSize, CurrentPage, condition, "*", "id", total, 1);
                }
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
        }
    }
}
