/*
 * Builds the shoot game lobby for one site. Page_Load may first delete one shoot record for a
 * manager. It then loads the games ad and the site's shoot config, inserting a default row when
 * none exists. Next it lists open shoot records and recent chat, with config field 4 setting how
 * many chat lines to show. Last, it logs a visit only if the fcount SubMoneyFlag text lacks
 * "shoot", then appends that marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using System.Text;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using System.Data.SqlClient;
using BralaRia.ClassManager.ExUtility;
using GamesClassManager;


namespace BralaRia.WebSite.Games.shoot
{
    public class index : PageWap
    {

        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";

        /// <summary>
        /// Chat line count: 5 unless config field 4 gives another number, and 0 or less skips the
        /// chat query.
        /// </summary>
        public long showRe = 5;

        public List<Model.wap2_games_shoot_Model> listVo = new List<Model.wap2_games_shoot_Model>();
        public Model.wap2_games_config_Model configVo = new Model.wap2_games_config_Model();
        public Model.sys_ad_show_Model adVo = new Model.sys_ad_show_Model();
        public List<Model.wap2_games_chat_Model> relistVo = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Deletion runs before the lists are read, so a removed record is already absent from
            // listVo on this same request.
            if (GetRequestValue("action") == "del")
            {//检查有无管理权限
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());
                string id = GetRequestValue("id");
                // long.Parse throws on a missing or non-numeric id, which stops the page before
                // any delete.
                MainBll.UpdateSQL("delete from wap2_games_shoot where siteid=" + siteid + " and id=" + long.Parse(id));
            }

            BLL.sys_ad_show_BLL adBLL = new BLL.sys_ad_show_BLL(InstanceName);
            adVo = adBLL.GetModelBySQL(" and systype='games' and siteid=" + siteid);

            BLL.wap2_games_config_BLL configBll = new BLL.wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='shoot' and siteid=" + siteid);

            if (configVo == null)
            {
                configVo = new Model.wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "shoot";
                configVo.gameCn = "射门";
                // Pipe-separated settings; this page reads only field 4 (here 5), as the chat
                // count.
                configVo.config = "100|20000|95|10|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                configBll.Add(configVo);

            }
            BLL.wap2_games_shoot_BLL shootBll = new BLL.wap2_games_shoot_BLL(InstanceName);
            listVo = shootBll.GetListVo(100, 1, " state=0 and siteid=" + siteid + " ", "*", "id", 100, 1);



            if (WapTool.getArryString(configVo.config, '|', 4) != "")
            {
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 4));
            }
            if (showRe > 0)
            {
                //最近聊天
                BLL.wap2_games_chat_BLL chatBll = new BLL.wap2_games_chat_BLL(InstanceName);
                relistVo = chatBll.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
            }



            // The flag holds the game names already counted for this site, user and IP. If "shoot"
            // is absent, this visit has not been logged yet.
            string SubMoneyFlag = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
            if (SubMoneyFlag.IndexOf("shoot") < 0)
            {
                VisiteCount("在玩<a href=\"" + http_start + "games/shoot/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">射门</a>");

                // Appends "shoot," to the stored flag so the check above fails on later loads.
                // Single quotes are doubled to keep the values inside their SQL string literals.
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + SubMoneyFlag.Replace("'", "''") + "shoot,' where fip='" + (IP ?? "").Replace("'", "''") + "' and fuserid=" + siteid + " and userid=" + userid);

            }





        }
    }
}
