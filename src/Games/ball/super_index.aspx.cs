/*
 * Builds one page of ball-game fixture rows for the current site and marks which of them the
 * viewer has already picked. Page_Load reads filter values from the request, turns them into a SQL
 * where-clause, counts the matching rows or reuses a count passed back through the paging link,
 * adjusts the requested page and loads that page. When ptype is 3, the filter is cut down to the
 * site alone and the Big_Class count and list calls are used, ordered by p_title. It then finds or
 * creates the user's super record with is_open=0 and loads the user's pay rows tied to its ID,
 * which isSelect scans for the markup. Failures inside the try block are stored as text in ERROR
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager;
using System.Text;

namespace BralaRia.WebSite.Games.ball
{
    public partial class super_index : PageWap
    {
        private String InstanceName = PubConstant.GetAppString("InstanceName");

        public StringBuilder strhtml = new StringBuilder();
        public String ERROR = "";

        public string per = "未配置";
        public string second = "";

        public string p_ison = "";

        public List<wap2_games_TBaList_Model> listVo = null;
        public List<wap2_games_TBaPay_Model> selectlistVo = null;

        public long kk = 1;

        public long indexs = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;

        public String ptype = "";

        public string linkURL = "";

        public string isclose ="0";

        public long showRe = 5;

        public string title = "";
        public string p_one = "";

        public string min = "";
        public string max = "";

        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckFunction("bal", 0);

            ptype = GetRequestValue("ptype");
            p_ison = GetRequestValue("p_ison");

            title = GetRequestValue("title");
            p_one = GetRequestValue("p_one");

            isclose = GetRequestValue("isclose");

            // A non-numeric ptype becomes "0", which means no p_type clause is added below.
            if (!WapTool.IsNumeric(ptype))
                ptype = "0";


            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='ball' and siteid=" + siteid);
            if (configVo == null)
            {
                ShowTipInfo("些游戏配制参数还没有设置！", "");
            }

            // Fields 10 and 11 of the '|'-separated config string give the min and max values. A
            // non-numeric field falls back to 3 or 7.
            min = WapTool.getArryString(configVo.config, '|', 10);
            max = WapTool.getArryString(configVo.config, '|', 11);

            if (!WapTool.IsNumeric(min)) min = "3";

            if (!WapTool.IsNumeric(max)) max = "7";


            // The base filter keeps only this site's rows whose p_del, p_active and p_ison are all
            // 0.
            String condition = " siteid=" + siteid + " and p_del=0 and p_active=0 and p_ison=0 ";
            if (ptype != "0")
            {
                condition = condition + " and p_type=" + ptype;
            }

            if(p_ison=="1")
            {
                condition += " and p_ison= 1 ";
            }
            
            if (title != "")
            {
                // Single quotes are doubled so the typed title stays inside the SQL string
                // literal.
                condition = condition + " and  p_title = '" + title.Replace("'", "''") + "'";
            }

            if (p_one != "")
            {
                // The same escaped text is matched as a substring of either the p_one or the p_two
                // column.
                condition = condition + " and  (p_one  like '%" + p_one.Replace("'", "''") + "%' or p_two like '%" + p_one.Replace("'", "''") + "%')";
            }

            // For ptype 3, every clause built above is discarded and only the site filter is kept.
            if (ptype == "3")
            {
                condition = "   siteid = " + siteid + "";
            }

            try
            {
                // An ismodel below 1 falls back to the site's default page size; otherwise ismodel
                // itself is used as the page size.
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
            
                wap2_games_TBaList_BLL bookBll = new wap2_games_TBaList_BLL(InstanceName);
                // A nonzero getTotal from the request skips the count query. For example,
                // getTotal=37 makes total 37 without hitting the database. The paging link built
                // below passes this value back.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    if (ptype == "3")
                    {
                        total = bookBll.GetListCount_Big_Class(condition);
                    }
                    else { 
                        total = bookBll.GetListCount(condition);
                    }     
                }

                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                // The requested page is checked against total and pageSize before any offset is
                // derived from it.
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // This is the row offset of the page's first row. For example, pageSize 10 and
                // page 3 give 20.
                indexs = pageSize * (CurrentPage - 1);

                // The link carries the filters and the computed total, so later pages run the same
                // filter without recounting. Title and p_one are URL-encoded because they are free
                // text.
                linkURL = http_start + "games/ball/super_index.aspx?siteid=" + siteid 
                    + "&amp;classid=" + classid + "&amp;ptype=" + ptype 
                    + "&amp;p_ison=" + p_ison
                    + "&amp;getTotal=" + total
                    + "&amp;title=" + HttpUtility.UrlEncode(title)
                    + "&amp;p_one=" + HttpUtility.UrlEncode(p_one);
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);

                if (ptype == "3")
                {
                    listVo = bookBll.GetListVo_Big_Class(pageSize, CurrentPage, condition, "*", "p_title", total,1);
                }
                else 
                {
                    listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "p_TPRtime", total, 1);                        
                }

                wap2_games_TBaPay_super_BLL guan = new wap2_games_TBaPay_super_BLL(InstanceName);
                // Only a record with is_open=0 for this user counts. If none exists, one is
                // created with empty strings and zeros and inserted.
                wap2_games_TBaPay_super_Model guanVo = guan.GetModel(" siteid=" + siteid + " and payusid=" + userid + " and is_open=0");
                if (guanVo == null)
                {

                    guanVo = new wap2_games_TBaPay_super_Model();

                    guanVo.siteid = siteVo.siteid;
                    guanVo.payusid = userVo.userid;
                    guanVo.payusname = userVo.nickname;
                    guanVo.is_open = 0;
                    guanVo.payview = "";
                    guanVo.payViewTime = "";
                    guanVo.bcid = "";
                    guanVo.pType = "";
                    guanVo.PayType = "";
                    guanVo.payCent = 0;
                    guanVo.payvieInfo = "";
                    guanVo.payonLuone = "";
                    guanVo.payonLutwo = "";
                    guanVo.payonLuthr = "";
                    guanVo.p_pk = "";
                    guanVo.p_dx_pk = "";
                    guanVo.p_pn = "";
                    guanVo.p_result = "";
                    guanVo.p_active = 0;
                    guanVo.p_case = 0;
                    guanVo.p_getMoney = 0;
                    guanVo.paytimes = DateTime.Now;

                    guanVo.itypes = 0;
                    guanVo.state = 0;

                    // The ID returned by Add is kept, because the pay query below filters on it.
                    guanVo.ID = guan.Add(guanVo);

                }

                wap2_games_TBaPay_BLL pay = new wap2_games_TBaPay_BLL(InstanceName);
                // The user's pay rows are linked to the super record through their types column,
                // which holds the record's ID.
                selectlistVo = pay.GetListVo("siteid=" + siteid + " and payusid=" + userid + " and types=" + guanVo.ID);
            }
            catch (Exception err)
            {
                ERROR = err.ToString();
            }
        }

        /// <summary>
        /// Linear scan for a pay row whose bcid equals the given id. It returns false when
        /// selectlistVo is null, for example after an exception in Page_Load.
        /// </summary>
        public Boolean isSelect(long id)
        {
            int i = 0;
            while (selectlistVo != null && i < selectlistVo.Count)
            {
                if (selectlistVo[i].bcid == id)
                {
                    return true;
                }
                i = i + 1;
            }
            return false;
        }
    }
}
