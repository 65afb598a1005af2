/*
 * Loads one stone-game challenge by id for display. The action, type and touserid query values are
 * only stored in public fields for the markup.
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
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
namespace BralaRia.WebSite.Games.stone
{
    public partial class Book_View : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "", page = "";
        public string INFO = "", ERROR = "";
        /// <summary>
        /// This new model is replaced by the result of GetModel on every load.
        /// </summary>
        public wap2_games_stone_Model bookVo = new wap2_games_stone_Model();
        public string id = "";
        public string type = "";
        public string touserid = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            type = GetRequestValue("type");
            touserid = GetRequestValue("touserid");
            wap2_games_stone_BLL bll = new wap2_games_stone_BLL(InstanceName);
            // A non-numeric or empty id becomes 0 so long.Parse cannot throw on it.
            if (!WapTool.IsNumeric(id)) id = "0";
            bookVo = bll.GetModel(long.Parse(id));
            // A missing (or non-numeric) challenge shows a tip that links back to the stone index page.
            if (bookVo == null)
            {
                ShowTipInfo("不存在此挑战！", "games/stone/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
        }
    }
}
