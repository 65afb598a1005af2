/*
 * Loads one war challenge by the id in the query string for display, and also keeps action, type
 * and touserid from the request for the page. An id that is not numeric is turned into 0 before
 * the lookup. When no record is found, the user gets the tip that the challenge does not exist,
 * with a link back to the war index for this site and class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.WebSite;

namespace BralaRia.WebSite.Games.war
{
    public class Book_View : PageWap
    {
		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public BralaRia.ClassManager.Model.wap2_games_war_Model bookVo = new BralaRia.ClassManager.Model.wap2_games_war_Model();
        public string id = "";
        public string type = "";
        public string touserid = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");

            id = GetRequestValue("id");
            type = GetRequestValue("type");
            touserid = GetRequestValue("touserid");
            BralaRia.ClassManager.BLL.wap2_games_war_BLL bll = new BralaRia.ClassManager.BLL.wap2_games_war_BLL(InstanceName);

            // The id is made numeric so that long.Parse cannot throw; "abc" becomes "0", which the
            // lookup then uses.
            if (!ClassManager.Tool.WapTool.IsNumeric(id)) id = "0";
            bookVo = bll.GetModel(long.Parse(id));

            // A null model means no challenge has this id, including the 0 that a non-numeric id
            // turns into.
            if (bookVo == null)
            {
                ShowTipInfo("不存在此挑战！", "games/war/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }


        }

    }
}
