/*
 * Shows and saves the shoot game's settings for a site manager. The config row is loaded by game
 * name and site, or added with a five-field default, and its pipe-separated fields are split into
 * par0 to par4. On action gomod, the five request values replace them: each non-numeric value
 * becomes 0, par4 is capped at 10, and the rejoined string is saved, setting INFO to OK. An
 * exception before the update leaves the row unsaved, and its text goes to ERROR through
 * WapTool.ErrorToString.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DbUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.ExUtility;

namespace BralaRia.WebSite.Games.shoot 
{
    /// <summary>
    /// 射门后台
    /// </summary>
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

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            IsCheckManagerLvl("|00|01|", "", "games/shoot/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            wap2_games_config_BLL fbll = new wap2_games_config_BLL(InstanceName);

            configVo = fbll.GetModel("gameen='shoot' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();

                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "shoot";
                configVo.gameCn = "射门";

                // Default fields 0 to 4 are 100, 20000, 95, 10 and 5.
                configVo.config = "100|20000|95|10|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;

                fbll.Add(configVo);
            }
            // The stored values stand unless gomod replaces them with the request values.
            par0 = WapTool.getArryString(configVo.config, '|', 0);
            par1 = WapTool.getArryString(configVo.config, '|', 1);
            par2 = WapTool.getArryString(configVo.config, '|', 2);
            par3 = WapTool.getArryString(configVo.config, '|', 3);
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
                    // Missing or non-numeric values are saved as 0.
                    if (!WapTool.IsNumeric(par0)) par0 = "0";
                    if (!WapTool.IsNumeric(par1)) par1 = "0";
                    if (!WapTool.IsNumeric(par2)) par2 = "0";
                    if (!WapTool.IsNumeric(par3)) par3 = "0";
                    if (!WapTool.IsNumeric(par4)) par4 = "0";
                    // par4 above 10 is saved as 10, so 25 becomes 10. A value that long.Parse
                    // rejects throws here and skips the save.
                    if (long.Parse(par4) > 10) par4 = "10";
                    // Fields are rejoined in the order they were split, so each position keeps its
                    // meaning.
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4;
                    fbll.Update(configVo);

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
