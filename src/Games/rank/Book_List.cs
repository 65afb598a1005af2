/*
 * Lists game ranking rows for the current site one page at a time, optionally limited to one game
 * via "nid". Page_Load builds the where-clause, picks the page size, takes the total from the
 * request or by counting, clamps the page and builds pager links that carry the total forward. It
 * then loads the page ordered by rankTimes or rankMoney, and any exception text lands in ERROR.
 */
using System;
using BralaRia.Lang.Web;
using BralaRia.Lang.Collections;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Config;
using BralaRia.ClassManager.Enum;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using System.Collections.Generic;
using System.Text;

namespace BralaRia.WebSite.Games.rank
{
    public class Book_List : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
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
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;

        protected void Page_Load(object sender,EventArgs e)
        {
            //处理
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            type = GetRequestValue("type");
            condition = " siteid=" + siteid;
            if (id != "")
            {
                // nid is compared with gameen as a quoted SQL string, so single quotes are doubled
                // before it goes into the clause.
                condition = condition + " and gameen='" + id.Replace("'", "''") + "' ";
            }
            try
            {
                //Set Var
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    // A class ismodel of 1 or more is used directly as rows per page; below 1, the
                    // site's MaxPerPage_Default applies.
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }

                wap2_games_rank_BLL rankBll = new wap2_games_rank_BLL(InstanceName);


                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    // A total passed back through the pager links spares a count query on later
                    // pages, while an empty or "0" value forces a fresh count.
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = rankBll.GetListCount(condition);
                }

                if (GetRequestValue("page") != "")
                { 
                    CurrentPage =long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // index is the zero-based offset of the page's first row: with pageSize 10 and
                // CurrentPage 3 it is 10 × 2 = 20.
                index = pageSize * (CurrentPage - 1);
                //Create Link
                linkURL = http_start + "games/rank/book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;nid=" + id + "&amp;type=" + type + "&amp;getTotal=" + total + "";
                linkURL = WapTool.GetPageLink(ver, lang, total, pageSize, CurrentPage, linkURL);
                //Load Data
                if (type=="0")
                {
                    listVo = rankBll.GetListVo(pageSize, CurrentPage, condition, "*", "rankTimes", total, 1);
                    
                }
                else
                {
                    // Any type other than "0", including an empty one, sorts by rankMoney.
                    listVo = rankBll.GetListVo(pageSize, CurrentPage, condition, "*", "rankMoney", total, 1);
                }
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
        }
    }
}
