/*
 * Handles an admin request that deletes one chat record of the current site: after the
 * manager-level check, action=godel with a numeric id runs a delete limited to that id and siteid,
 * and INFO carries the outcome for the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Com;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.LIB;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.games.chat
{
    public class admin_WAPdel : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string id = "";
        public string page = "";
        public string INFO = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            page = GetRequestValue("page");
            IsCheckManagerLvl("|00|01|03|", classVo.adminusername, GetUrlQueryString());

            if (action == "godel")
            {
                try
                {
                    // A non-numeric id skips the delete yet still leaves INFO as OK, so OK does
                    // not prove a row was removed.
                    if (WapTool.IsNumeric(id))
                    {
                        MainBll.UpdateSQL("delete from [wap2_games_chat] where id=" + id + " and siteid=" + siteid);
                    }
                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    // On failure INFO holds the full exception text instead of OK.
                    INFO = ex.ToString();
                }
            }
        }
    }
}
