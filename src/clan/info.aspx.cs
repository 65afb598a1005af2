/*
 * Reads siteid, classid, sid and action from the query string and builds a site root URL from the
 * Host header. All of these are locals of Page_Load, so nothing else in this class reads them.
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
using BralaRia.ClassManager.RuleDAT;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.DAL;

namespace BralaRia.WebSite.clan
{
    public partial class info : System.Web.UI.Page
    {
        //***********************************************************************
        //取值
        protected void Page_Load(object sender, EventArgs e)
        {

            string siteid = Request.QueryString.Get("siteid");
            string classid = Request.QueryString.Get("classid");
            string sid = Request.QueryString.Get("sid");
            string action = Request.QueryString.Get("action");

            string URLx = "http://" + Request.ServerVariables["HTTP_HOST"] + "/";

        }

    }
}
