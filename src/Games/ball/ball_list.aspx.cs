/*
 * Lists one page of ball-game records for the current site, with optional type and exact-title
 * filters. Page_Load builds a WHERE clause and takes the page size from the class or site
 * settings. It gets a total count, reusing one passed in the query string when present, keeps the
 * requested page within that total and fetches that page through wap2_games_TBaList_BLL. Type 3
 * uses the _Big_Class_ALL count and list methods with a site-only filter, ordering by id instead
 * of p_TPRtime. The fields are public so the markup can render listVo, linkURL and ERROR.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
namespace BralaRia.WebSite.Games.ball
{
    /// <summary>
    /// 彩球大厅
    /// </summary>
    public partial class ball_list : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public string ERROR = "";
        public string per = "未配置";
        public string second = "";
        public string p_ison = "";

        public List<wap2_games_TBaList_Model> listVo = null;

        public long kk = 1;
        public long indexs = 0;
        public long total = 0;

        public long pageSize = 10;
        public long CurrentPage = 1;

        public string ptype = "";
        public string linkURL = "";
        public string isclose = "0";

        //分页
        public long showRe = 5;
        public string title = "";
        /// <summary>
        /// 聊天内容
        /// </summary>
        public List<wap2_games_chat_Model> relistVo = null;

        /// <summary>
        /// 游戏大厅设置
        /// </summary>
        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckFunction("bal", 0);

            ptype = GetRequestValue("ptype");
            p_ison = GetRequestValue("p_ison");
            title = GetRequestValue("title");
            isclose = GetRequestValue("isclose");

            // Any non-numeric ptype, including an empty one, becomes 0, which adds no type filter.
            if (!WapTool.IsNumeric(ptype)) ptype = "0";
            string strWhere;

            strWhere = " siteid=" + siteid + " ";
            if (ptype != "0")
            {
                strWhere += " and p_type=" + ptype;
            }
            if (title != "")
            {
                // Single quotes are doubled so the title stays inside the SQL string literal; for
                // example O'Neil becomes O''Neil.
                strWhere += " and p_title='" + title.Replace("'", "''") + "'";
            }
            //各国
            if (ptype == "3")
                strWhere = "   siteid = " + siteid;

            try
            {
                //赋值当前页数
                if (classVo.ismodel >= 1)
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                else
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }

                //获得记录总数,有三种条件的SQL调用
                wap2_games_TBaList_BLL Bll = new wap2_games_TBaList_BLL(InstanceName);

                // Reusing getTotal from the page links saves a count query on each page turn; a
                // missing or 0 value forces a fresh count.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    if (ptype == "3")
                    {
                        total = Bll.GetListCount_Big_Class_ALL(strWhere);
                    }
                    else
                    {
                        total = Bll.GetListCount(strWhere);
                    }
                }
                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }

                // The requested page is checked against total and pageSize so it stays within the
                // pages that exist.
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                //根据每页大小orderByCount获取记录集
                indexs = pageSize * (CurrentPage - 1);
                // The link carries the computed total as getTotal so later pages skip the count,
                // and the title is URL-encoded; p_ison and isclose are not carried.
                linkURL = http_start + "games/ball/ball_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;getTotal=" + total + "&amp;title=" + HttpUtility.UrlEncode(title);
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                if (ptype == "3")
                {
                    listVo = Bll.GetListVo_Big_Class_ALL(pageSize, CurrentPage, strWhere, "*", "id", total, 1);
                }
                else
                {
                    listVo = Bll.GetListVo(pageSize, CurrentPage, strWhere, "*", "p_TPRtime", total, 1);

                }
               
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
        }
    }
}
