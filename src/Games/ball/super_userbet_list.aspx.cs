/*
 * Lists published slips (is_open=1) of the current site one page at a time, narrowed by
 * query-string filters for member, p_active, ptype and market group. Page_Load reads and
 * normalises the filters, then showclass turns them into a SQL condition, works out page size and
 * total, builds the pager link and loads one page into listVo. The total is counted on the first
 * visit and then carried in the getTotal parameter of the pager link.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;

using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.IDAL;
using BralaRia.ClassManager.DALFactory;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.WinForm;


namespace BralaRia.WebSite.Games.ball
{
    public class super_userbet_list : PageWap
    {
        string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";

        public string lpage = "";
        public string toid = "";
        public string towin = "";
        /// <summary>
        /// One page of slips, filled by showclass; stays null if an exception occurs before the
        /// query.
        /// </summary>
        public List<wap2_games_TBaPay_super_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        public string ptype = "";
        public string p_title = "";
        public string id = "";
        public string searchtype = "";
        public string p_active = "";
        public string touserid = "";
        public long allmoney = 0;

        //基本参数初始化结束


        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");

            p_title = GetRequestValue("p_title");

            ptype = GetRequestValue("ptype");
            p_active = GetRequestValue("p_active");
            touserid = GetRequestValue("touserid");
            searchtype = GetRequestValue("searchtype");

            // Non-numeric filters fall back to 0, which for touserid, ptype and searchtype adds no
            // filter and for p_active keeps only slips whose p_active is 0.
            if (!WapTool.IsNumeric(ptype)) ptype = "0";
            if (!WapTool.IsNumeric(id)) id = "0";
            if (!WapTool.IsNumeric(searchtype)) searchtype = "0";
            if (!WapTool.IsNumeric(p_active)) p_active = "0";
            if (!WapTool.IsNumeric(touserid)) touserid = "0";

            // Both branches call showclass.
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

            // Only published slips are listed; each filter below is appended with and.
            condition = " siteid=" + siteid +" and is_open=1 ";
            //只看指定会员的超级号
            if (touserid != "0")
            {
                condition += " and payusid = " + touserid;
            }
           
            // p_active 0 keeps slips with p_active 0, 1 keeps any above 0, 2 also needs p_getmoney
            // above 0; other numbers add no filter.
            if (p_active=="0")
            {
                condition += " and p_active = 0 ";
            }
            else if (p_active=="1")
            {
                condition += " and p_active > 0 ";
            }
            else if (p_active == "2")
            {
                condition += " and p_active > 0  and p_getmoney >0 ";
            }

            if (ptype != "0")
            {
                condition += " and ptype =" + ptype + "";
            }
            // searchtype 1, 2 and 3 restrict paytype to the same groups the bet page uses: 1-2,
            // 3-4 and 5-7; other values add nothing.
            if (searchtype == "1")
            {
                condition += " and paytype in(1,2) ";
            }
            else if (searchtype == "2")
            {
                condition += " and paytype in(3,4) ";
            }
            else if (searchtype == "3")
            {
                condition += " and paytype in(5,6,7) ";
            }
      
            
            



            try
            {
                
                //分页
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }

                wap2_games_TBaPay_super_BLL bll = new wap2_games_TBaPay_super_BLL(InstanceName);




                // A nonzero getTotal from the pager link skips the count query; without it the
                // count runs with the full condition.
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

                // The requested page is passed through CheckCurrpage with the total and page size
                // before the offset is computed.
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);

                // Row offset of the page, e.g. page 3 with size 10 gives 20.
                index = pageSize * (CurrentPage - 1);

                // The link repeats every filter and the total, so following pages keep the same
                // condition without recounting.
                linkURL = http_start + "games/ball/super_userbet_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;touserid=" + HttpUtility.UrlEncode(touserid) + "&amp;p_active=" + p_active + "&amp;ptype=" + ptype + "&amp;searchtype=" + searchtype + "&amp;getTotal=" + total;
                this.linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);

                // Loads the current page with the same condition that produced total.
                listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);

                //游戏数据读取结束             

            }
            catch (Exception ex)
            {

                //出错信息调试
                ERROR = ex.ToString();


            }
        }
    }



}
