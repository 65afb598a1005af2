/*
 * Shows the clan memberships of one user on the current site. Page_Load requires login and sets id
 * and touserid to "0" when they are not numeric. It then loads the wap_clan_user rows matching
 * this site and touserid into bookVo for the page to render.
 */
using System;
using BralaRia.Lang.Web;
using BralaRia.Lang.Collections;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Config;
using BralaRia.ClassManager.Enum;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using System.Collections.Generic;
using System.Text;



namespace BralaRia.WebSite.clan
{
    public class myinfo : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        /// <summary>The clans, whose createid marks the creator (a hand-over changes it, not the members' ismaster).</summary>
        public wap_clan_list_BLL clanBll = new wap_clan_list_BLL(PubConstant.GetAppString("InstanceName"));
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public string ERROR = "";
        public StringBuilder strhtml = new StringBuilder();
        public List<wap_clan_user_Model> bookVo = null;
        public string id = "";
        public string touserid = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // ***** 验证是否登陆 ******//
            IsLogin(userid, GetUrlQueryString());
            id = GetRequestValue("id");
            touserid = GetRequestValue("touserid");
            if (!WapTool.IsNumeric(id))
            {
                id = "0";
            }
            if (!WapTool.IsNumeric(touserid))
            {
                // touserid goes into the condition unquoted, so only a numeric value or 0 is
                // placed there.
                touserid = "0";
            }

            wap_clan_user_BLL clanUserBll = new wap_clan_user_BLL(InstanceName);
            // The filter uses site and user only, not id, so rows from several clans of the same
            // user can come back together.
            bookVo = clanUserBll.GetListVo("siteid=" + siteid + " and  userid=" + touserid + "");
        }
    }
}
