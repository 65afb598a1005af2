/*
 * Admin settings page for the "war" game's five-field config string. Page_Load checks the manager
 * level, then loads the site's war config or saves a default one. It splits the '|'-separated
 * string into par0 to par4 for display. With action "gomod" it replaces these with posted values,
 * zeroing non-numeric ones and capping par4 at 10, joins them back in the same order and updates
 * the row.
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

namespace BralaRia.WebSite.Games.war
{
    public class ClassConfigAll : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string INFO = "";
        public string ERROR = "";
        public string par0 = "";
        public string par1 = "";
        public string par2 = "";
        public string par3 = "";
        public string par4 = "";
        public string backtype = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();


        protected void Page_Load(object sender,EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            //权限
            IsCheckManagerLvl("|00|01|", "", "games/war/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            wap2_games_config_BLL bll = new wap2_games_config_BLL(InstanceName);
            configVo = bll.GetModel("gameen='war' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "war";
                configVo.gameCn = "军团";
                configVo.config = "100|20000|95|10|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                // Saving the default before any edit gives the gomod branch an existing row to
                // Update.
                bll.Add(configVo);
            }
            par0 = WapTool.getArryString(configVo.config, '|', 0);
            par1 = WapTool.getArryString(configVo.config, '|', 1);
            par2 = WapTool.getArryString(configVo.config, '|', 2);
            par3 = WapTool.getArryString(configVo.config, '|', 3);
            // These parsed values are what the form shows when nothing is posted; for the default
            // string, index 4 gives "5".
            par4 = WapTool.getArryString(configVo.config, '|', 4);
            if (action == "gomod")
            {
                try
                {
					par0 = GetRequestValue("par0");
					par1 = GetRequestValue("par1");
					par2 = GetRequestValue("par2");
					par3 = GetRequestValue("par3");
					par4 = GetRequestValue("par4");

					if (!WapTool.IsNumeric(par0)) par0 = "0";
					if (!WapTool.IsNumeric(par1)) par1 = "0";
					if (!WapTool.IsNumeric(par2)) par2 = "0";
					if (!WapTool.IsNumeric(par3)) par3 = "0";
					if (!WapTool.IsNumeric(par4)) par4 = "0";
					// Only par4 has an upper bound: a posted 25 is stored as 10, while 7 stays 7.
					if (long.Parse(par4) > 10) par4 = "10";
					// The order must match the indexes used above, since fields are read back by
					// position through getArryString.
					configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "";

					bll.Update(configVo);
					INFO = "OK";
				}
                catch (Exception ex)
                {
                    // INFO stays empty when this catch runs, so the page can tell a failed save
                    // from a successful one.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }
    }
}
