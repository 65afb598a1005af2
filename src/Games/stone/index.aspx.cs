/*
 * Redirects every request to the stone game's main page, keeping siteid and classid.
 */
namespace BralaRia.WebSite.Games.stone
{
    using System;
    using System.Runtime.CompilerServices;

    public class index : PageWap
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            base.Response.Redirect(this.http_start+"games/stone/main.aspx?siteid=" + this.siteid + "&classid=" + this.classid);
        }
    }
}
