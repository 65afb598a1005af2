/*
 * Lists happyTen bets of the current site page by page, filtered by optional period, year, user
 * and state values from the query string. Page_Load reads those values and always calls showclass.
 * showclass builds the SQL condition, works out page size, total and current page, builds the
 * paging link and loads one page of bets. Unless site setting 33 is "1", it also loads the betting
 * users so ShowNickName_color can color their names. GetLastInfo totals one period's bets and
 * winnings into the last_ fields and is not called from Page_Load, so those fields stay "0" until
 * something calls it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Com;
using BralaRia.ClassManager.LIB;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.happyTen
{
    public class book_list_bet : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string lpage = "";

        public List<wap2_games_happyTen_bet_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        public string content = "";
        public string tostate = "";
        public string touserid = "";
        public string toyear = DateTime.Now.Year.ToString();

        /// <summary>
        /// These are totals for one period, set by GetLastInfo; they are kept as strings and never
        /// left empty.
        /// </summary>
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";
        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";

        /// <summary>
        /// Holds the users whose bets are on the current page; it is null when the lookup is
        /// skipped.
        /// </summary>
        public List<user_Model> userListVo_IDName = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");
            content = GetRequestValue("content");
            tostate = GetRequestValue("tostate");
            touserid = GetRequestValue("touserid");
            toyear = GetRequestValue("toyear");
            // Both branches call showclass, so any action value lists bets.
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

        public void showclass()
        {
            condition = " siteid=" + siteid;
            // Each filter is added only when its value passes IsNumeric; the year is compared as a
            // quoted string and the others as numbers.
            if (WapTool.IsNumeric(content) == true)
            {
                condition = condition + " and peroid=" + content;
            }
            if (WapTool.IsNumeric(toyear) == true)
            {
                condition = condition + " and years='" + toyear + "'";
            }
            if (WapTool.IsNumeric(touserid) == true)
            {
                condition = condition + " and userid=" + touserid;
            }
            // tostate 0 and 1 match that state, 2 is state 1 with getmoney 0, 3 is state 1 with
            // getmoney above 0, and 4 and 5 narrow 3 to attribute 0 or 1; other numbers add
            // nothing.
            if (WapTool.IsNumeric(tostate) == true)
            {
                if (tostate == "0") { condition += " and state = 0"; }
                else if (tostate == "1") { condition += " and state = 1"; }
                else if (tostate == "2") { condition += " and state = 1 and getmoney = 0"; }
                else if (tostate == "3") { condition += " and state = 1 and getmoney > 0"; }
                else if (tostate == "4") { condition += " and state = 1 and getmoney > 0 and attribute=0"; }
                else if (tostate == "5") { condition += " and state = 1 and getmoney > 0 and attribute=1"; }


            }
            try
            {
                // classVo.ismodel sets the rows per page when it is 1 or more; otherwise the
                // site's MaxPerPage_Default does.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                wap2_games_happyTen_bet_BLL betBll = new wap2_games_happyTen_bet_BLL(InstanceName);

                // A non-zero getTotal carried in the paging link is reused, so later pages skip
                // the count query; a non-numeric value makes Convert throw and ends in the catch.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = betBll.GetListCount(condition);//获取总记录数
                }

                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                // CheckCurrpage is given total and pageSize so it can adjust the requested page
                // against the page count.
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);//判断页码

                // This is the zero-based offset of the first row: with pageSize 10 and CurrentPage
                // 3, index is 20.
                index = pageSize * (CurrentPage - 1);
                // The link repeats every filter plus getTotal so that paging keeps the same result
                // set. Separators are &amp; because the link is written into markup.
                linkURL = http_start + "games/happyTen/book_list_bet.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;content=" + HttpUtility.UrlEncode(content) + "&amp;toyear=" + HttpUtility.UrlEncode(toyear) + "&amp;touserid=" + HttpUtility.UrlEncode(touserid) + "&amp;tostate=" + HttpUtility.UrlEncode(tostate) + "&amp;lpage=" + HttpUtility.UrlEncode(lpage) + "&amp;getTotal=" + total;//设置URL链接前半部分
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);

                listVo = betBll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
                string sdefault33 = WapTool.GetSiteDefault(siteVo.Version, 33);
                // When setting 33 equals "1", the user lookup is skipped and ShowNickName_color
                // returns names unchanged.
                if (!sdefault33.Equals("1") && listVo != null)
                {
                    StringBuilder strUserid = new StringBuilder();
                    // The trailing 0 closes the list after the last comma, so users 5 and 7 give
                    // userid in(5,7,0).
                    strUserid.Append("siteid=" + siteid + " and userid in(");
                    for (int p = 0; listVo != null && p < listVo.Count; p++)
                    {
                        strUserid.Append(listVo[p].userid);
                        strUserid.Append(",");
                    }
                    strUserid.Append("0)");
                    // Up to 50 users are fetched, which is enough for any page of 50 bets or
                    // fewer.
                    userListVo_IDName = MainBll.GetUserListVo(50, 1, strUserid.ToString(), "*", "userid", 50, 1);
                }

            }
            catch (Exception ex)
            {
                // Any failure in the query or the paging leaves its text in ERROR.
                ERROR = ex.ToString();
            }
        }

        /// <summary>
        /// Reads aggregate figures for one year and period into the last_ fields with a single
        /// query.
        /// </summary>
        public void GetLastInfo(string years, string period)
        {
            // A non-numeric period becomes 0, and quotes in years are doubled before both go into
            // the SQL text.
            if (!WapTool.IsNumeric(period)) period = "0";
            if (years != null) years = years.Replace("'", "''");
            StringBuilder strSql = new StringBuilder();
            // Four one-row derived tables are cross-joined into one row. y counts distinct
            // bettors, b sums num and betmoney times num, z counts distinct winners, and d sums
            // num and getmoney for winning bets, where winning means state 1 and getmoney above 0.
            strSql.Append("select * from ");
            strSql.Append("(select count(userid)as last_people from  (select userid  from wap2_games_happyTen_bet  where siteid=" + siteid + " and years='" + years + "' and peroid=" + period + "  group  by userid ) a)y,");
            strSql.Append("(select sum(num) as last_doit,sum(betmoney*num) as last_money  from wap2_games_happyTen_bet  where siteid=" + siteid + " and years='" + years + "' and peroid=" + period + "  )b,");
            strSql.Append("(select count(userid)as last_people_win from (select userid  from wap2_games_happyTen_bet  where siteid=" + siteid + " and years='" + years + "' and peroid=" + period + " and state=1 and getmoney >0 group  by userid ) c)z,");
            strSql.Append("(select sum(num) as last_doit_win,sum(getmoney) as last_money_win from wap2_games_happyTen_bet  where siteid=" + siteid + "  and years='" + years + "' and peroid=" + period + " and state=1 and getmoney >0 )d");
          
            DataSet ds = BralaRia.ClassManager.ExUtility.DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, strSql.ToString());


            // SUM over no rows yields NULL, whose ToString is empty, so each empty value is
            // replaced with "0".
            foreach (DataRow Row in ds.Tables[0].Rows)
            {
                last_people = Row["last_people"].ToString();
                if (last_people == "") last_people = "0";
                last_doit = Row["last_doit"].ToString();
                if (last_doit == "") last_doit = "0";
                last_money = Row["last_money"].ToString();
                if (last_money == "") last_money = "0";
                last_people_win = Row["last_people_win"].ToString();
                if (last_people_win == "") last_people_win = "0";
                last_doit_win = Row["last_doit_win"].ToString();
                if (last_doit_win == "") last_doit_win = "0";
                last_money_win = Row["last_money_win"].ToString();
                if (last_money_win == "") last_money_win = "0";
            }

        }

        /// <summary>
        /// Returns the nickname colored with the matching user's idname, or unchanged when the list
        /// is null or has no such userid; the first match wins.
        /// </summary>
        public string ShowNickName_color(long userid, string nickname)
        {
            if (userListVo_IDName == null)
            {
                return nickname;
            }

            for (int i = 0; userListVo_IDName != null && i < userListVo_IDName.Count; i++)
            {
                if (userListVo_IDName[i].userid == userid)
                {
                    nickname = WapTool.GetColorNickName(userListVo_IDName[i].idname, nickname, lang, ver);
                    break;
                }
            }
            return nickname;
        }
    }
}
