/*
 * Lists wap2_games_war rows of the current site page by page. The list can be narrowed to one user
 * id, matched either against the userid column or the winuserid column. Page_Load reads the
 * request values and always calls showclass. showclass builds the filter, picks the page size,
 * reuses or counts the total, works out the current page and offset, builds the paging link, and
 * loads the page into listVo. Errors from the page size step onward are caught and their text put
 * in ERROR.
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


namespace BralaRia.WebSite.Games.war
{
    public partial class Book_List : PageWap
    {
        //***********************************************************************
        //竟猜排行管理页面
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
            public string type = "";
            public List<wap2_games_war_Model> listVo = null;//显示信息
            public StringBuilder strhtml = new StringBuilder();//content
            //分页时
            public long kk = 1;
            public long index = 0;
            //分页用变量
            public long total = 0;
            public long pageSize = 10;
            public long CurrentPage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            //***********************************************************************
            //取值
            action = GetRequestValue("action");
            touserid = GetRequestValue("touserid");
            lpage = GetRequestValue("lpage");
            type = GetRequestValue("type");
            //***********************************************************************
            //栏目操作
            switch (action)
            {
                // Every action, class or any other, ends in showclass.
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
            condition = " siteid=" + siteid;

            // With touserid given, type 0 filters on the userid column, and any other type, empty
            // included, filters on winuserid. For example, touserid 35 with type 1 adds
            // winuserid=35.
            if (touserid != "")
            {
                if (type == "0")
                {
                    condition = condition + " and userid=" + long.Parse(touserid);
                }
                else
                {
                    condition = condition + " and winuserid=" + long.Parse(touserid);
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

                wap2_games_war_BLL bll = new wap2_games_war_BLL(InstanceName);

                // A nonzero getTotal from the paging link reuses the earlier count and skips
                // GetListCount.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bll.GetListCount(condition);
                }
                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }

                //页数计算
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // This is the row offset of the first entry, so page size 15 and page 2 give 15.
                // The link built next carries type, touserid, lpage and the total, so later pages
                // keep the filter and skip the count.
                this.index = pageSize * (CurrentPage - 1);
                //***********************************************************************

                linkURL = http_start + "games/war/book_list.aspx?type=" + type + "&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;touserid=" + touserid + "&amp;lpage=" + lpage + "&amp;getTotal=" + total + "";

                //***********************************************************************
                linkURL = WapTool.GetPageLink(ver, lang, total, pageSize, CurrentPage, linkURL);
                //***********************************************************************


                listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
        }
    }
}
