/*
 * Builds the main stone game page for the current site. Page_Load first handles an admin "del"
 * request that removes one stone row. It then loads the site's games ad and the "stone" config
 * row, creating a default row when none exists. Next it loads up to 100 stone rows with state 0
 * and, when the config's field at index 4 is above zero, that many chat rows. Last, it counts the
 * visit only while a "stone" marker is absent from the fcount row's SubMoneyFlag.
 */
using System;
using BralaRia.Lang.Web;
using BralaRia.Lang.Collections;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Config;
using BralaRia.ClassManager.Enum;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using System.Text;
using System.Collections.Generic;

namespace BralaRia.WebSite.Games.stone
{
    public class main : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        public long showRe = 5;
        public List<wap2_games_stone_Model> listVo = new List<wap2_games_stone_Model>();
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public List<wap2_games_chat_Model> relistVo=null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (GetRequestValue("action") == "del")
            {
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());
                string id = GetRequestValue("id");
                // long.Parse makes a non-numeric id throw here rather than reach the SQL text.
                MainBll.UpdateSQL("delete from wap2_games_stone where siteid=" + siteid + " and id=" + long.Parse(id) );
            }
            ////获取广告
            sys_ad_show_BLL adbll = new sys_ad_show_BLL(InstanceName);
            adVo = adbll.GetModelBySQL(" and systype='games' and siteid=" + siteid + "");

            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='stone' and siteid=" + siteid + "");
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "stone";
                configVo.gameCn = "石头";
                // Five '|'-separated fields, of which this page reads only the one at index 4, as
                // showRe.
                configVo.config = "100|20000|95|10|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                // The defaults are saved at once, so later requests find the row instead of
                // recreating it.
                configBll.Add(configVo);
            }
            wap2_games_stone_BLL stonebll = new wap2_games_stone_BLL(InstanceName);
            // This loads page 1 with 100 as both page size and total, filtered to state 0 and
            // ordered by id.
            listVo = stonebll.GetListVo(100, 1, " state=0 and siteid=" + siteid + " ", "*", "id", 100, 1);

            if (WapTool.getArryString(configVo.config, '|', 4) != "")
            {
                // With the default config this field is "5", the same value showRe starts with; a
                // 0 stored there skips the chat query and leaves relistVo null.
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 4));
            }
			if(showRe>0)
			{
				wap2_games_chat_BLL chatbll = new wap2_games_chat_BLL(InstanceName);
				relistVo = chatbll.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
			}

            string fcountSubMoneyFlag = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
            // IndexOf does a substring test on SubMoneyFlag. When "stone" is absent, the visit is
            // counted and "stone," is appended, so later loads for the same IP and user skip both
            // steps.
            if (fcountSubMoneyFlag.IndexOf("stone") < 0)
            {
                //Visite　客户类型
                VisiteCount("在玩<a href=\"" + http_start + "games/stone/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">石头</a>");
                // The existing flag and the IP are written as SQL string literals, hence the
                // doubled quotes.
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + fcountSubMoneyFlag.Replace("'", "''") + "stone,' where fip='" + IP.Replace("'", "''") + "' and fuserid=" + siteid + " and userid=" + userid + "");
            }
        }
    }
}
