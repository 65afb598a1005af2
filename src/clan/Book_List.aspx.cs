/*
 * Lists the clans of the current site one page at a time, with the sort column picked by type.
 * type "0" orders by id, "1" by member count and "2" by clan mark, and a non-numeric type falls
 * back to "2". Any other numeric type leaves listVo null. The row count is carried in the pager
 * link so later pages reuse it. Exceptions are kept as text in ERROR.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using System.Collections.Generic;
using BralaRia.ClassManager.Enums;
using BralaRia.ClassManager.Tool;
using System.Text;

namespace BralaRia.WebSite.clan
{
    public partial class Book_List : PageWap
    {
        #region 变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        #endregion

        #region 变量
        public string action = "";
        public String linkURL = "";        
        public string condition = "";
        public String ERROR = "";
        public String INFO = "";        
        public long kk = 1, index = 0, total = 0, pageSize = 10, CurrentPage = 1;
        public List<wap_clan_list_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public string id = "0",type="0";
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            type = GetRequestValue("type");
            if (!WapTool.IsNumeric(type)) type = "2";
            // The only filter is the site, so every sort order pages over the same set of clans.
            condition = " siteid=" + siteid;            
            try
            {
                // Page size is the class ismodel value when it is 1 or more; otherwise the site
                // default is used.
                if (classVo.ismodel < 1) { pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default); } else { pageSize = Convert.ToInt32(classVo.ismodel); }
                BLL.wap_clan_list_BLL bookBll = new BralaRia.ClassManager.BLL.wap_clan_list_BLL(InstanceName);
                // An empty or "0" getTotal triggers a count query; any other value is trusted as
                // the total and reused.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bookBll.GetListCount(condition);
                }
                if (GetRequestValue("page") != "")
                {
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // index is the zero-based offset of the page's first row; for example, pageSize 10
                // on page 2 gives 10.
                index = (pageSize) * (CurrentPage - 1);
                // The link keeps nid, type and the total, so following pages keep the same order
                // and skip the count.
                linkURL = http_start + "clan/book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;nid=" + HttpUtility.UrlEncode(id) + "&amp;type=" + type + "&amp;getTotal=" + total + "";
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                // Only 0, 1 and 2 load rows; another numeric type such as 5 builds the pager but
                // leaves listVo null.
                if (type == "0")
                {
                    listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
                }
                else if (type == "1")
                {
                    listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "clan_memberCount", total, 1);
                }
                else if (type == "2")
                {
                    listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "clan_mark", total, 1);
                }
            }
            catch (Exception exp)
            {
                // A non-numeric page or getTotal value also ends here, since both parses sit
                // inside the try.
                ERROR = exp.ToString();
            }
        }
        #endregion
    }
}
