/*
 * Lets a site manager view and edit the egg game's settings, which are stored as one
 * pipe-separated string of nine values in this site's game config row. Page_Load loads that row,
 * creating it with defaults if it is absent, then splits it into par0 to par8 for the form. On
 * action=gomod the posted par values replace them, are coerced to numbers, capped where needed,
 * joined back in the same order and saved. INFO or ERROR reports the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Com;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.LIB;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.egg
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
        public string par5 = "";
        public string par6 = "";
        public string par7 = "";
        public string par8 = "";
        public string backtype = "";

        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            IsCheckManagerLvl("|00|01|", "", "games/egg/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);

            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            // The row is keyed by gameen 'egg' plus siteid, so each site has its own settings.
            configVo = configBll.GetModel("gameen='egg' and siteid=" + siteid);//游戏设置
            // The first visit creates the row with the same nine defaults as the game page.
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "egg";
                configVo.gameCn = "砸金蛋";
                configVo.config = "100|6|1000|8|10000|10|95|5|2";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                configBll.Add(configVo);
            }
            // Index i of the split string becomes pari; with the defaults, par0 is "100" and par8
            // is "2".
            par0 = WapTool.getArryString(configVo.config, '|', 0);
            par1 = WapTool.getArryString(configVo.config, '|', 1);
            par2 = WapTool.getArryString(configVo.config, '|', 2);
            par3 = WapTool.getArryString(configVo.config, '|', 3);
            par4 = WapTool.getArryString(configVo.config, '|', 4);
            par5 = WapTool.getArryString(configVo.config, '|', 5);
            par6 = WapTool.getArryString(configVo.config, '|', 6);
            par7 = WapTool.getArryString(configVo.config, '|', 7);
            par8 = WapTool.getArryString(configVo.config, '|', 8);

            if (action == "gomod")
            {
                try
                {
                    // Posted values overwrite the stored ones field by field, and anything that
                    // fails the numeric test below gets a default.
                    par0 = GetRequestValue("par0");
                    par1 = GetRequestValue("par1");
                    par2 = GetRequestValue("par2");
                    par3 = GetRequestValue("par3");
                    par4 = GetRequestValue("par4");
                    par5 = GetRequestValue("par5");
                    par6 = GetRequestValue("par6");
                    par7 = GetRequestValue("par7");
                    par8 = GetRequestValue("par8");
                    
                    // Non-numeric input becomes "0" for par0 to par7 and "2" for par8, so every
                    // saved field passes IsNumeric.
                    if (WapTool.IsNumeric(par0) == false) par0 = "0";
                    if (WapTool.IsNumeric(par1) == false) par1 = "0";
                    if (WapTool.IsNumeric(par2) == false) par2 = "0";
                    if (WapTool.IsNumeric(par3) == false) par3 = "0";
                    if (WapTool.IsNumeric(par4) == false) par4 = "0";
                    if (WapTool.IsNumeric(par5) == false) par5 = "0";
                    if (WapTool.IsNumeric(par6) == false) par6 = "0";
                    if (WapTool.IsNumeric(par7) == false) par7 = "0";
                    // par7 and par8 are capped at 10, so a posted 25 is saved as 10; if long.Parse
                    // throws, the catch sets ERROR and no update happens.
                    if (long.Parse(par7) > 10) par7 = "10";
                    if (WapTool.IsNumeric(par8) == false) par8 = "2";
                    if (long.Parse(par8) > 10) par8 = "10";

                    // The order must match the getArryString indices above, or the next load would
                    // put values in the wrong fields.
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "|" + par5 + "|" + par6 + "|" + par7 + "|" + par8;

                    configBll.Update(configVo);
                    INFO = "OK";

                }
                catch (Exception ex)
                {
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }
    }
}
