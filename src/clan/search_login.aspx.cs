/*
 * Redirects a clan entry request according to its action query value. Both PC admin actions go to
 * info.aspx relative to the current path, with only classid. Both WAP admin actions go to
 * clan/info.aspx on the requesting host, with siteid, classid and sid. Anything else, including no
 * action, goes to clan/main.aspx with the same three values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassCollection;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;

namespace BralaRia.WebSite.clan
{
    public class index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string siteid = Request.QueryString.Get("siteid"); //站点ID
            string classid = Request.QueryString.Get("classid"); //分类编号
            string sid = Request.QueryString.Get("sid"); //身份标识
            //-----------------------------
            string action = Request.QueryString.Get("action");
            //-----------------------------

            string web_url = "http://" + Request.ServerVariables["HTTP_HOST"] + "/";
            if (action == "webAdmin") //pc后台
            {
                // The URL is relative, so it resolves against this page's folder, and siteid and
                // sid are not passed on.
                Response.Redirect("info.aspx?classid=" + classid);
            }
            else if (action == "webAdmin00") //pc总后台
            {
                Response.Redirect("info.aspx?classid=" + classid);
            }
            else if (action == "wapAdmin") //wap后台
            {
                Response.Redirect(web_url + "clan/info.aspx?siteid=" + siteid + "&classid=" + classid + "&sid=" + sid);
            }
            else if (action == "wapAdmin00") //wap总后台
            {
                Response.Redirect(web_url + "clan/info.aspx?siteid=" + siteid + "&classid=" + classid + "&sid=" + sid);
            }
            else //默认
            {
                // A query value that is missing is null, so it adds nothing after its name in the
                // URL.
                Response.Redirect(web_url + "clan/main.aspx?siteid=" + siteid + "&classid=" + classid + "&sid=" + sid);
            }
        }
    }
}
