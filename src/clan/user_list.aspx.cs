/*
 * Pages through the members of one clan, keeps the clan's record in clanVo, and picks the sort by
 * type. The paging steps match the other list pages: page size from the class or the site, total
 * from getTotal or a count, then the page is settled and the offset derived. On page 1 it also
 * writes the current member count back to the clan row. Exceptions in the paging steps go into
 * ERROR.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.LTP.Net;
using BralaRia.Common.Encrypt;
using BralaRia.ClassManager.LTP.Net.Common;
using BralaRia.Common;

namespace BralaRia.WebSite.clan
{
    public partial class user_List : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        /// <summary>The clan listed, whose createid marks the creator (a hand-over changes it, not the members' ismaster).</summary>
        public wap_clan_list_Model clanVo;
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");

        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string type = "0";
        public List<wap_clan_user_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;


        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            type = GetRequestValue("type");
            if (!WapTool.IsNumeric(type)) type = "0";
            // A non-numeric id becomes 0, so the condition matches clan_id 0 and the long.Parse
            // below never sees text.
            if (!WapTool.IsNumeric(id)) id = "0";
            condition = " siteid=" + siteid + " and clan_id=" + id;
            // clanVo is loaded outside the try block, so its errors do not go into ERROR.
            clanVo = new wap_clan_list_BLL(InstanceName).GetModel(siteVo.siteid, long.Parse(id));

            try
            {
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }

                wap_clan_user_BLL bll = new wap_clan_user_BLL(InstanceName);

                //获取的记录总数
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bll.GetListCount(condition);
                }
                //获取当前页数
                if (GetRequestValue("page") != "")
                {
                    // A non-numeric page value throws here, and the request ends in ERROR.
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                index = pageSize * (CurrentPage - 1);

                // The count is run again instead of reusing total, because total may come from
                // getTotal in the link and be older than the table. Viewing page 1 therefore
                // refreshes clan_memberCount; for example, 12 member rows set the clan's count to
                // 12.
                if (CurrentPage == 1)
                {
                    //更新成员数量
                    MainBll.UpdateSQL("update wap_clan_list set clan_memberCount=" + bll.GetListCount(condition) + " where siteid=" + siteid + " and id=" + id);
                }
                // The link carries type and the total, so later pages keep the same sort and skip
                // the count.
                linkURL = http_start + "clan/user_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id + "&amp;type=" + type + "&amp;getTotal=" + total;


                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // Types 0 and 2 sort by id and type 1 sorts by mark. Any other numeric type leaves
                // listVo null.
                if (type == "0")
                {
                    listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
                }
                else if (type == "1")
                {
                    listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "mark", total, 1);
                }
                else if (type == "2")
                {
                    listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
                }
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
        }
    }
}
