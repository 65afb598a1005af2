/*
 * Lets a clan's managers edit its settings. Page_Load loads the clan by site and id and checks
 * that the user is a site manager or is listed as the clan's creator or administrator. It then
 * calls needPassWordToAdmin and refuses while join requests for the clan are pending. For action
 * "gomod", it copies the form values into bookVo and saves them. The outcome is left in INFO
 * ("NUMBER" or "OK") or ERROR.
 */
using System;
using System.Web.UI;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.clan
{
    public partial class setClan : PageWap
    {
         #region 全局变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string INFO = "";
        public string par0 = "";
        public string par1 = "";
        public string par2 = "";
        public string par3 = "";
        public string par4 = "";
        public string par5 = "";
        public string par6 = "";
        public string par7 = "";
        public string par8 = "";
        public string backtype = "";
        public string ERROR = "";
        public string clan_name = "";
        public string joinmoney = "";
        public long mymaxclan = 0;
        public string id = "";
        public BralaRia.ClassManager.Model.wap_clan_list_Model bookVo = new BralaRia.ClassManager.Model.wap_clan_list_Model();
        #endregion

        #region Load Page
        protected void Page_Load(object sender, System.EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            id = GetRequestValue("id");
            // A non-numeric id becomes "0" so the value put into the lookup condition is a number.
            if (!WapTool.IsNumeric(id)) id = "0";
            BralaRia.ClassManager.BLL.wap_clan_list_BLL bookBll = new BralaRia.ClassManager.BLL.wap_clan_list_BLL(InstanceName);
            bookVo = bookBll.GetModel(" siteid=" + siteid + " and id=" + id);
            if (bookVo == null)
            {
                ShowTipInfo("无此家族记录","");
            }
            string backurl="clan/my.aspx?id=" + id + "&amp;siteid=" + siteid + "&amp;classid=" + classid;
            if (!IsCheckManagerLvl("|00|01|",""))
            {
                // Non-managers must appear in the bar-separated list of createid and adminstrator;
                // wrapping both sides in bars makes the match exact, e.g. user 12 matches
                // "|12|34|" but not "|123|".
                if (("|" + bookVo.createid + "|" + bookVo.adminstrator + "|").IndexOf("|" + userid + "|") < 0)
                {
                    ShowTipInfo("抱歉，你没有权限管理！", backurl);
                }
            }
            needPassWordToAdmin();
            BralaRia.ClassManager.BLL.wap_clan_request_BLL requestBll = new BralaRia.ClassManager.BLL.wap_clan_request_BLL(InstanceName);
            // Any request row for this clan counts as pending, since the count filters only by
            // site and clan_id.
            long requestCount = requestBll.GetListCount(" siteid=" + siteid+ " and clan_id="+id);
            if (requestCount > 0)
            {
                ShowTipInfo("提示：还有未审核的成员，请先审核完才可以操作！", backurl);
            }
            if (action == "gomod")
            {
                try
                {

                    bookVo.clan_name = GetRequestValue("clan_name");
                    // long.Parse throws on a missing or non-numeric clan_joinmoney, and the catch
                    // turns that into ERROR before anything is saved.
                    bookVo.clan_joinmoney = long.Parse(GetRequestValue("clan_joinmoney"));
                    bookVo.clan_img = GetRequestValue("clan_img");
                    bookVo.clan_notice = GetRequestValue("clan_notice");
                    // Any [sid2] marker in the submitted notice is stored as [sid].
                    bookVo.clan_notice = bookVo.clan_notice.Replace("[sid2]", "[sid]");
                    // Only the exact text "True" turns joining on; anything else, including
                    // "true", turns it off.
                    if (GetRequestValue("clan_join") == "True")
                    {
                        bookVo.clan_join = true;
                    }
                    else
                    {
                        bookVo.clan_join = false;
                    }
                    bookVo.adminstrator = GetRequestValue("adminstrator");
                    // A missing or non-numeric clan_bbs is stored as 0.
                    if (WapTool.IsNumeric(GetRequestValue("clan_bbs")))
                    {
                        bookVo.clan_bbs = long.Parse(GetRequestValue("clan_bbs"));
                    }
                    else
                    {
                        bookVo.clan_bbs = 0;
                    }
                    // A blank or all-space clan name gives NUMBER, and nothing is saved.
                    if (bookVo.clan_name.Trim() == "" || !WapTool.IsNumeric(bookVo.clan_joinmoney.ToString()))
                    {
                        INFO = "NUMBER";
                    }
                    else
                    {
                        bookBll.Update(bookVo);
                        INFO = "OK";
                    }
                
                }
                catch (Exception ex)
                {
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }
        #endregion
    }
}
