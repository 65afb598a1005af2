/*
 * Shows this site's open war challenges and recent game chat lines, with the site's games ad. A
 * manager request with action "del" first passes a manager level check and then deletes the
 * challenge whose id is given. If the site has no war config row, a default with five fields is
 * inserted. The listing takes up to 100 rows with state 0. Field 4 of the config sets how many
 * chat lines to show, with 5 as the fallback. The visit is counted only when the visitor's fcount
 * flag string does not yet contain "war", and the flag is then extended so later loads skip the
 * count.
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
    public class index : PageWap
    {
		private string InstanceName = PubConstant.GetAppString("InstanceName");
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public string ERROR = "";
        /// <summary>
        /// Replaced by config field 4 when that field is not empty; a value of 0 or less skips the
        /// chat lookup and leaves relistVo null.
        /// </summary>
        public long showRe = 5;
        public System.Collections.Generic.List<BralaRia.ClassManager.Model.wap2_games_war_Model> listVo = new System.Collections.Generic.List<BralaRia.ClassManager.Model.wap2_games_war_Model>();
        public BralaRia.ClassManager.Model.wap2_games_config_Model configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();
        public BralaRia.ClassManager.Model.sys_ad_show_Model adVo = new BralaRia.ClassManager.Model.sys_ad_show_Model();
        public System.Collections.Generic.List<BralaRia.ClassManager.Model.wap2_games_chat_Model> relistVo = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (GetRequestValue("action") == "del")
            {
                // The manager check is made only on the delete path; a plain listing needs no
                // manager level.
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());

                string id = GetRequestValue("id");
                // A missing or non-numeric id makes long.Parse throw, and nothing in this method
                // catches it; the delete is also limited to this site.
                MainBll.UpdateSQL("delete from wap2_games_war where siteid=" + siteid + " and id=" + long.Parse(id));

            }


            BralaRia.ClassManager.BLL.sys_ad_show_BLL abll = new BralaRia.ClassManager.BLL.sys_ad_show_BLL(InstanceName);
            // Fetches the games ad for this site; the filter string starts with " and", so it is
            // appended to a condition built inside the BLL.
            adVo = abll.GetModelBySQL(" and systype='games' and siteid=" + siteid);

            BralaRia.ClassManager.BLL.wap2_games_config_BLL configBll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);

            configVo = configBll.GetModel("gameen='war' and siteid=" + siteid);

            if (configVo == null)
            {
                configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "war";
                configVo.gameCn = "军团";
                // Five fields, where the fifth is the chat-line count read below; this gives
                // showRe 5 with the default.
                configVo.config = "100|20000|95|10|5";

                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;

                configBll.Add(configVo);
            }

            BralaRia.ClassManager.BLL.wap2_games_war_BLL bll = new BralaRia.ClassManager.BLL.wap2_games_war_BLL(InstanceName);

            // Only open challenges, meaning state 0 as add.aspx sets on insert, for this site.
            listVo = bll.GetListVo(100, 1, " state=0 and siteid=" + siteid + " ", "*", "id", 100, 1);

            if (ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 4) != "")
            {
                showRe = long.Parse(ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 4));
            }

            if (showRe > 0)
            {
                BralaRia.ClassManager.BLL.wap2_games_chat_BLL chatBll = new BralaRia.ClassManager.BLL.wap2_games_chat_BLL(InstanceName);
                // showRe is the number of chat rows requested.
                relistVo = chatBll.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
            }


            // The flag is a comma-separated list of game names already counted for this site, user
            // and IP.
            string fcountSubMoneyFlag = ClassManager.Tool.WapTool.getFcountSubMoneyFlag(siteid, userid, IP);

            // For example, the flag "apple," has no "war", so the visit is counted and the flag
            // becomes "apple,war,"; on the next load the check finds "war" and skips this block.
            if (fcountSubMoneyFlag.IndexOf("war") < 0)
            {
                VisiteCount("在玩<a href=\"" + http_start + "games/war/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">军团</a>");

                // Single quotes in the flag and IP are doubled so that each sits inside its SQL
                // string literal.
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + fcountSubMoneyFlag.Replace("'", "''") + "war,' where fip='" + (IP ?? "").Replace("'", "''") + "' and fuserid=" + siteid + " and userid=" + userid);
            }

        }
    }
}
