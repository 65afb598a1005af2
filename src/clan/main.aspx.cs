/*
 * Builds the clan home page for a logged-in user. It loads the site's clan settings, the games ad,
 * five clans fetched by clan_membercount, and the user's own clan memberships. A site without a
 * settings row gets a tip linking to the clan configuration page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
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
    public partial class main : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        /// <summary>The clans, whose createid marks the creator (a hand-over changes it, not the members' ismaster).</summary>
        public wap_clan_list_BLL clanBll = new wap_clan_list_BLL(PubConstant.GetAppString("InstanceName"));
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public string ERROR = "";
        public List<wap_clan_list_Model> hotClanListVo = null;
        public List<wap_clan_user_Model> myListVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public wap_clan_setting_Model setVo = null;
        /// <summary>
        /// These hold the settings limits as text and keep 'X' when the site has no settings row.
        /// </summary>
        public string maxclan = "X";
        public string maxclanadd = "X";
        public string power = "X";

        protected void Page_Load(object sender, EventArgs e)
        {
            IsLogin(userid, GetUrlQueryString());
            wap_clan_setting_BLL clanSetBll = new wap_clan_setting_BLL(InstanceName);
            setVo = clanSetBll.GetModel("siteid=" + siteid);
            if (setVo == null)
            {
                ShowTipInfo("此网站还没有配置家族参数。<a href=\"" + http_start + "clan/classconfigALL.aspx?siteid=" + siteid + "&amp;classid=" + classid + "\">点击此配置</a>！", "");
            }
            else
            {
                maxclan = setVo.maxclan.ToString();
                maxclanadd = setVo.maxclanadd.ToString();
                power = setVo.power.ToString();
            }
            // At classid 0, the class introduction and the down tip are blanked for this page.
            if (classid == "0")
            {
                classVo.introduce = "";
                classVo.sitedowntip = "";
            }

            sys_ad_show_BLL adbll = new sys_ad_show_BLL(InstanceName);
            adVo = adbll.GetModelBySQL(" and systype='games' and siteid=" + siteid);

            classVo.classname = "家族首页";

            wap_clan_list_BLL bll = new wap_clan_list_BLL(InstanceName);
            // The arguments follow the paged-list order used on the list pages: five rows, page 1,
            // ordered by clan_membercount, with 100 in the total slot instead of a counted total.
            hotClanListVo = bll.GetListVo(5, 1, " siteid=" + siteid, "*", "clan_membercount", 100, 1);


            wap_clan_user_BLL infobll = new wap_clan_user_BLL(InstanceName);
            // The order clause is appended to the condition, so memberships come back in ascending
            // id order.
            myListVo = infobll.GetListVo("siteid=" + siteid + " and userid=" + userid + " order by id asc ");

        }
    }
}
