/*
 * Reads the id and touserid query values for the clan app page and turns any non-numeric value
 * into '0'.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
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
    public partial class app : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public string ERROR = "";
        public StringBuilder strhtml = new StringBuilder();
        public string id = "";
        public string touserid = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            id = GetRequestValue("id");
            touserid = GetRequestValue("touserid");
            // Both values are normalized here, so later use of them always sees a numeric string.
            if (!WapTool.IsNumeric(id)) id = "0";
            if (!WapTool.IsNumeric(touserid)) touserid = "0";
        }

    }
}
