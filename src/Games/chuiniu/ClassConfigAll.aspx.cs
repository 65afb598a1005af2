/*
 * Manager page for the chuiniu game's per-site settings, which are stored as one pipe-separated
 * string in a wap2_games_config row. Page_Load checks the manager level, then loads the row for
 * gameen 'chuiniu' and this site. If there is none, it builds and stores a default row. It then
 * splits the string into par0 to par4 for display. When action is "gomod", the five request values
 * replace them, non-numeric ones become 0, par4 is capped at 10, and the rejoined string is saved;
 * INFO or ERROR reports the outcome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;


namespace BralaRia.WebSite.Games.chuiniu
{
    public partial class ClassConfigAll : PageWap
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

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            IsCheckManagerLvl("|00|01|", "", "games/chuiniu/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "");
            //本房间游戏基础信息配置信息暂用wap2_games_config

            //初始化配置信息
            wap2_games_config_BLL wap2_games_config_BLL = new wap2_games_config_BLL(InstanceName);
            // A null result means this site has no chuiniu row yet, and the branch below creates
            // one so later visits find it.
            configVo = wap2_games_config_BLL.GetModel("gameen='chuiniu' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "chuiniu";
                configVo.gameCn = "吹牛";
                // The five default values map by position to par0 through par4, which are read
                // back just below.
                configVo.config = "100|20000|95|10|5";
                //配置参数 最小下注值|每日抽奖上限|赔率%|下庄概率%|
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                wap2_games_config_BLL.Add(configVo);
            }
            // getArryString picks a field by zero-based position; with the default
            // "100|20000|95|10|5", par0 is "100" and par4 is "5".
            par0 = WapTool.getArryString(configVo.config, '|', 0);
            par1 = WapTool.getArryString(configVo.config, '|', 1);
            par2 = WapTool.getArryString(configVo.config, '|', 2);
            par3 = WapTool.getArryString(configVo.config, '|', 3);
            par4 = WapTool.getArryString(configVo.config, '|', 4);

            if (action == "gomod")
            {
                try
                {
                    // Submitted values replace the loaded ones before validation, so the page
                    // redisplays what was sent.
                    par0 = GetRequestValue("par0");
                    par1 = GetRequestValue("par1");
                    par2 = GetRequestValue("par2");
                    par3 = GetRequestValue("par3");
                    par4 = GetRequestValue("par4");
                    // Each blank or non-numeric input falls back to "0", so the long.Parse below
                    // gets digits and the stored string keeps five numeric fields.
                    if (!WapTool.IsNumeric(par0))
                        par0 = "0";
                    if (!WapTool.IsNumeric(par1))
                        par1 = "0";
                    if (!WapTool.IsNumeric(par2))
                        par2 = "0";
                    if (!WapTool.IsNumeric(par3))
                        par3 = "0";
                    if (!WapTool.IsNumeric(par4))
                        par4 = "0";
                    // Only par4 has an upper cap: a submitted 25 is stored as 10, while any value
                    // of 10 or less is kept.
                    if (long.Parse(par4) > 10)
                        par4 = "10";
                    // The field order must match the positions read on load, or the next visit
                    // would shift every value into the wrong parameter.
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4;
                    wap2_games_config_BLL.Update(configVo);
                    INFO = "OK";
                }
                catch (Exception er)
                {
                    // The exception is formatted by ErrorToString and shown in ERROR; INFO stays
                    // empty in that case.
                    ERROR = WapTool.ErrorToString(er.ToString());
                }
            }
        }
    }
}
