/*
 * Shows one page of a leaderboard for the happyTen game, picked by the request's type: 0 lists
 * entries with positive rankTimes, 1 lists entries with positive rankMoney, and 2 lists entries
 * with negative rankMoney behind a manager level check. Page_Load builds a filter on site and
 * game, takes the page size from the class or the site default, and gets the row total. It turns
 * the requested page into a row offset, builds the paging link, and fetches the page ordered by
 * the column that fits the type. Any exception along the way is caught, and its text is put in
 * ERROR for the page to show.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.happyTen
{
    public partial class Rank_List : PageWap
    {
        string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";

        public string INFO = "";
        public string id = "0";
        public string type = "0";
       
        public List<wap2_games_rank_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1, index = 0;
        public long total = 0;
        public long pageSize = 10, CurrentPage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            // The game code is fixed here, whatever the request holds; it is used both as the
            // gameen filter and as nid in the paging link.
            id = "happyTen";
            type = GetRequestValue("type");
            // Any type other than 0 or 2 (missing, non-numeric or another number) falls back to 1,
            // the winnings list.
            if (type != "0" && type != "2") type = "1";
            if (type == "2")
            {
                // Only the type 2 list runs this check, with levels 00 and 01 and the game's index
                // page as the link it is given.
                IsCheckManagerLvl("|00|01|", "", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            condition = " siteid=" + siteid;
            condition = condition + " and gameen='" + id + "' ";

            if (type == "0")
            {
                condition =  condition + " and rankTimes >0 ";
            }
            else if (type == "1")
            {
                condition =  condition + " and rankMoney >0 ";
            }
            else if (type == "2")
            {
                condition =   condition + " and rankMoney < 0 ";
            }

            try
            {
                // An ismodel below 1 means the class sets no page size, so the site default is
                // used; otherwise ismodel itself is the page size, e.g. 20 gives 20 rows.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }

                wap2_games_rank_BLL rankBll = new wap2_games_rank_BLL(InstanceName);
                // The paging link carries the total from the first load, so later pages reuse it
                // instead of counting again; a non-numeric getTotal makes Convert throw, which
                // ends in ERROR.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = rankBll.GetListCount(condition);
                }
                if (GetRequestValue("page") != "")
                {
                    // A non-numeric page value makes long.Parse throw, caught below; the offset
                    // that follows is pageSize × (page − 1), e.g. 10 × (3 − 1) = 20.
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                index = pageSize * (CurrentPage - 1);
                // The link keeps type and getTotal so moving between pages stays on the same list
                // and count.
                linkURL = http_start + "games/happyTen/Rank_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;nid=" + id + "&amp;type=" + type + "&amp;getTotal=" + total;
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                if (type == "0")
                {
                    listVo = rankBll.GetListVo(pageSize, CurrentPage, condition, "*", "rankTimes", total, 1);
                }
                else
                {
                    // The type 2 list passes 0 as the last argument, while types 0 and 1 pass 1.
                    listVo = rankBll.GetListVo(pageSize, CurrentPage, condition, "*", "rankMoney", total, type == "2" ? 0 : 1);
                }

            }
            catch (Exception ex)
            {
                // On failure listVo stays null and the full exception text is kept for display.
                ERROR = ex.ToString();
            }
        }
    }
}
