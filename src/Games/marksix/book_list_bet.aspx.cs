/*
 * Lists mark-six bet records for the current site one page at a time, filtered by period, user and
 * a state code taken from the request. Page_Load reads those filters into fields and always calls
 * showclass. showclass builds a SQL WHERE string, works out the page size, the total and the
 * current page, and fetches that page. When WapTool.GetSiteDefault returns "1" at position 33, it
 * also loads the bettors' user records so ShowNickName_color can style their names. GetLastInfo
 * separately fills the six last_* fields with totals for one year and period. Exceptions in
 * showclass end up as text in ERROR instead of escaping the page.
 */
using System;
using System.Data;
using System.Text;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.PubStruct;
using BralaRia.ClassManager.DBUtility;
namespace BralaRia.WebSite.Games.marksix
{
    public partial class book_list_bet : PageWap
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
        /// <summary>
        /// The page of bets that showclass fills; it stays null until then, or when the fetch
        /// throws.
        /// </summary>
        public System.Collections.Generic.List<wap2_games_MarkSix_bet_Model> listVo = null;

        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        /// <summary>
        /// Zero-based offset of the first row on the current page, set by showclass after the page
        /// number is checked.
        /// </summary>
        public long index = 0;

        public long total = 0;
        public long pageSize = 10; //条数
        public long CurrentPage = 1;//当前分页页码

        public string content = "";
        public string tostate = "";
        public string touserid = "";
        /// <summary>
        /// Starts as the current year but is replaced by the request value in Page_Load.
        /// </summary>
        public string toyear = System.DateTime.Now.Year.ToString();
        /// <summary>
        /// The last_* totals are kept as strings so that an empty database sum can be shown as "0";
        /// they change only when GetLastInfo runs.
        /// </summary>
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";
        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";

        /// <summary>
        /// User records for the bettors on the current page. This stays null unless site default 33
        /// is "1" and a page was fetched; ShowNickName_color then falls back to the plain name.
        /// </summary>
        public System.Collections.Generic.List<user_Model> userListVo_IDName = null;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // All filters are read before the switch so that showclass sees them in the fields.
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");
            content = base.GetRequestValue("content");
            tostate = base.GetRequestValue("tostate");
            touserid = base.GetRequestValue("touserid");
            toyear = base.GetRequestValue("toyear");
            // Every action value, "class" or anything else, ends in showclass.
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

            // condition is raw SQL WHERE text, and each filter below is appended to it with " and
            // ".
            condition = " siteid=" + this.siteid;
            // The period column peroid is filtered only when content is numeric; any other value
            // adds no period filter.
            if (WapTool.IsNumeric(content))
            {
                condition = condition + " and peroid=" + content;
            }
            if (WapTool.IsNumeric(touserid))
            {
                condition = condition + " and userid=" + touserid;
            }
            // Codes 0 and 1 match state directly. Code 2 is state 1 with getmoney 0, code 3 is
            // state 1 with getmoney above 0, and codes 4 and 5 narrow code 3 to attribute 0 or 1.
            // Any other numeric value adds no state filter.
            if (WapTool.IsNumeric(tostate))
            {
                if (tostate == "0")
                {
                    condition = condition + " and state = 0";
                }
                else if (tostate == "1")
                {
                    condition = condition + " and state = 1";
                }
                else if (tostate == "2")
                {
                    condition = condition + " and state = 1 and getmoney = 0";
                }
                else if (tostate == "3")
                {
                    condition = condition + " and state = 1 and getmoney > 0";
                }
                else if (tostate == "4")
                {
                    condition = condition + " and state = 1 and getmoney > 0 and attribute=0";
                }
                else if (tostate == "5")
                {
                    condition = condition + " and state = 1 and getmoney > 0 and attribute=1";
                }
            }
            try
            {
                // The page size comes from the category's ismodel when it is at least 1; otherwise
                // the site's default page size is used.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                wap2_games_MarkSix_bet_BLL listBll = new wap2_games_MarkSix_bet_BLL(this.InstanceName);//实例化列表连接类
                // A nonzero getTotal, which linkURL below appends, reuses the count from an
                // earlier request instead of calling GetListCount again. For example, getTotal=57
                // sets total to 57 directly.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));//分页所得总数
                }
                else
                {
                    total = listBll.GetListCount(this.condition);//条数
                }
                if (GetRequestValue("page") != "")//指定到具体的页码
                {
                    // long.Parse throws on a non-numeric page value; the catch below then records
                    // it in ERROR and listVo stays null.
                    this.CurrentPage = long.Parse(GetRequestValue("page"));//把页码赋值给分页当前页
                }
                // CheckCurrpage adjusts the requested page against total and pageSize before the
                // offset is computed from it.
                CurrentPage = WapTool.CheckCurrpage(this.total, this.pageSize, this.CurrentPage);
                // With pageSize 10 and CurrentPage 3, the offset is 10 × 2 = 20.
                index = pageSize * (CurrentPage - 1);
                // The link carries every filter plus the computed total, so the following pages
                // keep the same filter and skip the recount. The &amp; separators are written for
                // HTML output.
                linkURL = http_start + "games/marksix/book_list_bet.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + this.classid + "&amp;content=" + this.content + "&amp;toyear=" + this.toyear + "&amp;touserid=" + this.touserid + "&amp;tostate=" + this.tostate + "&amp;lpage=" + this.lpage + "&amp;getTotal=" + total;
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // Fetches the current page with the same condition, passing "id" as the key column
                // and the known total.
                listVo = listBll.GetListVo(this.pageSize, this.CurrentPage, this.condition, "*", "id", this.total, 1);

                //显示归属
                string sdefault33 = WapTool.GetSiteDefault(siteVo.Version, 33);
                if (sdefault33 == "1")
                {
                    if (listVo != null)
                    {
                        StringBuilder sbuilder = new StringBuilder();
                        //处理连接问题
                        sbuilder.Append("siteid=" + this.siteid + " and userid in(");
                        for (int i = 0; listVo != null && i < listVo.Count; i++)
                        {
                            sbuilder.Append(listVo[i].userid);
                            sbuilder.Append(",");
                        }
                        // The closing 0 ends the list after the last comma. For example, bets by
                        // users 7 and 9 give "userid in(7,9,0)", and an empty page gives "in(0)".
                        sbuilder.Append("0)");
                        //获取
                        userListVo_IDName = MainBll.GetUserListVo(50, 1, sbuilder.ToString(), "*", "userid", 50, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Stores the full exception text, including the stack trace, for the page to show.
                this.ERROR = ex.ToString();
            }
        }
        public void GetLastInfo(string years, string period)
        {
            // years is placed inside quotes in the SQL, so its single quotes are doubled; null
            // becomes an empty string.
            years = (years ?? "").Replace("'", "''");
            long periodValue;
            // period is placed unquoted in the SQL, so anything that is not a long is replaced by
            // 0.
            if (!long.TryParse(period, out periodValue)) period = "0";

            // The query is four single-row derived tables, y, b, z and d, joined by commas (a
            // cross join), so it returns exactly one row with all six columns.
            StringBuilder Sql = new StringBuilder("select * from ");
            // y counts distinct bettors: it groups the period's rows by userid, then counts the
            // groups.
            StringBuilder Sql_total = new StringBuilder("(select count(userid)as last_people from "
            + " (select userid  from wap2_games_MarkSix_bet  where siteid=" + this.siteid + " and years='" + years + "' and peroid=" + period + "  "
            + " group  by userid ) a)y,");
            Sql.Append(Sql_total);
            // b sums the number of bets (num) and the stake (betmoney × num) for the period.
            Sql_total = new StringBuilder("(select sum(num) as last_doit,sum(betmoney*num) as last_money  from wap2_games_MarkSix_bet  where siteid=" + this.siteid + " and years='" + years + "' and peroid=" + period + "  )b,");
            Sql.Append(Sql_total);
            // z counts distinct winners, meaning users with a row where state is 1 and getmoney is
            // above 0.
            Sql_total = new StringBuilder("(select count(userid)as last_people_win from "
            + " (select userid  from wap2_games_MarkSix_bet  where siteid=" + this.siteid + " and years='" + years + "' and peroid=" + period + " and state=1 and getmoney >0 "
            + " group  by userid ) c)z,");
            Sql.Append(Sql_total);
            // d sums the winning bet count and the payout. It is the last table, so it has no
            // trailing comma.
            Sql_total = new StringBuilder("(select sum(num) as last_doit_win,sum(getmoney) as last_money_win from wap2_games_MarkSix_bet  where siteid=" + this.siteid + "  and years='" + years + "' and peroid=" + period + " and state=1 and getmoney >0 )d");
            Sql.Append(Sql_total);
            DataSet sql_value = BralaRia.ClassManager.ExUtility.DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, Sql.ToString());
            // The query yields a single row; if no row came back, the fields would keep their
            // earlier values.
            foreach (DataRow row in sql_value.Tables[0].Rows)
            {
                last_people = row["last_people"].ToString();
                // SUM over no matching rows returns NULL, and DBNull.ToString gives "", which is
                // turned into "0" here and for each total below.
                if (last_people == "") last_people = "0";
                last_doit = row["last_doit"].ToString();
                if (last_doit == "") last_doit = "0";
                last_money = row["last_money"].ToString();
                if (last_money == "") last_money = "0";
                last_people_win = row["last_people_win"].ToString();
                if (last_people_win == "") last_people_win = "0";
                last_doit_win = row["last_doit_win"].ToString();
                if (last_doit_win == "") last_doit_win = "0";
                last_money_win = row["last_money_win"].ToString();
                if (last_money_win == "") last_money_win = "0";
            }
        }
        /// <summary>
        /// 显示带样式的昵称
        /// </summary>
        public string ShowNickName_color(long userid, string nickname)
        {
            // Without a user list, the name is returned as given. Otherwise the first user with a
            // matching userid supplies the idname passed to GetColorNickName; if no user matches,
            // the input name is returned unchanged.
            if (userListVo_IDName == null)
            {
                return nickname;
            }
            for (int i = 0; i < userListVo_IDName.Count; i++)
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
