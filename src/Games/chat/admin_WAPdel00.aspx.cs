/*
 * Admin page that deletes one hall chat message. It first calls IsCheckManagerLvl with "|00|",
 * then reads action, id, page and tositeid from the request. Only when action is "godel" does it
 * delete the wap2_games_chat row with that id, and it reports the result in INFO.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Dal;

namespace BralaRia.WebSite.games.chat
{
    public partial class admin_WAPdel00 : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string id = "";
        public string page = "";
        public string INFO = "";
        public string tositeid = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|", "", GetUrlQueryString());
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            page = GetRequestValue("page");
            tositeid = GetRequestValue("tositeid");
            if (action == "godel")
            {
                try
                {
                    // long.Parse turns a missing or non-numeric id into an exception, which the
                    // catch handles, so the statement is only built with a whole number; for
                    // example, id=42 yields "delete from wap2_games_chat where id=42".
                    MainBll.UpdateSQL("delete from wap2_games_chat where id=" + long.Parse(id));
                    INFO = "OK";
                }
                catch (Exception er)
                {
                    // On failure INFO holds the full exception text instead of "OK".
                    INFO = er.ToString();
                }
            }
        }
    }
}
