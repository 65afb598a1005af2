/*
 * Loads and edits the happyTen game settings for the current site, stored as 21 pipe-separated
 * numbers in one config string. Page_Load first requires manager level 00 or 01. It then reads the
 * site's config row, and if none exists it creates and saves one with default values. The string
 * is split into par0 to par20 for the form to show. When action is gomod, those fields are
 * replaced with posted values, any non-numeric one becomes 0, and the values are joined back in
 * the same order and saved; INFO or ERROR reports the outcome to the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
namespace BralaRia.WebSite.Games.happyTen
{
    /// <summary>
    /// 欢乐十分参数设置
    /// </summary>
    public partial class ClassConfigAll : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string INFO = "", ERROR = "";
        public string par0 = "", par1 = "", par2 = "", par3 = "", par4 = "", par5 = "", par6 = "", par7 = "", par8 = "", par9 = "", par10 = "";
        public string par11 = "", par12 = "", par13 = "", par14 = "", par15 = "", par16 = "", par17 = "", par18 = "", par19 = "", par20 = "";
        public string backtype = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            // The level check runs before any config is read or written; the third argument is the
            // game's index link.
            IsCheckManagerLvl("|00|01|", "", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            wap2_games_config_BLL bll = new wap2_games_config_BLL(InstanceName);
            // Config rows are keyed by game name and site, so each site keeps its own settings.
            configVo = bll.GetModel("gameen='happyTen' and siteid=" + siteid);
            // A first visit seeds the row so the split below and a later Update both have a stored
            // record to work on.
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();

                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "happyTen";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("happyTen");
                // The defaults hold exactly 21 values, matching par0 to par20; only the position
                // of a value ties it to its form field.
                configVo.config = "95|10|2|4|15|30|12|10|100|20000|1000000|5|2|600|4000|40|160|3|10000|0|0";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                bll.Add(configVo);
            }
            //参数拆分
            par0 = WapTool.getArryString(configVo.config, '|', 0);
            par1 = WapTool.getArryString(configVo.config, '|', 1);
            par2 = WapTool.getArryString(configVo.config, '|', 2);
            par3 = WapTool.getArryString(configVo.config, '|', 3);
            par4 = WapTool.getArryString(configVo.config, '|', 4);
            par5 = WapTool.getArryString(configVo.config, '|', 5);
            par6 = WapTool.getArryString(configVo.config, '|', 6);
            par7 = WapTool.getArryString(configVo.config, '|', 7);
            par8 = WapTool.getArryString(configVo.config, '|', 8);
            par9 = WapTool.getArryString(configVo.config, '|', 9);
            par10 = WapTool.getArryString(configVo.config, '|', 10);
            par11 = WapTool.getArryString(configVo.config, '|', 11);
            par12 = WapTool.getArryString(configVo.config, '|', 12);
            par13 = WapTool.getArryString(configVo.config, '|', 13);
            par14 = WapTool.getArryString(configVo.config, '|', 14);
            par15 = WapTool.getArryString(configVo.config, '|', 15);
            par16 = WapTool.getArryString(configVo.config, '|', 16);
            par17 = WapTool.getArryString(configVo.config, '|', 17);
            par18 = WapTool.getArryString(configVo.config, '|', 18);
            par19 = WapTool.getArryString(configVo.config, '|', 19);
            par20 = WapTool.getArryString(configVo.config, '|', 20);

            // Saving happens only when action is gomod; any other request just shows the stored
            // values.
            if (action == "gomod")
            {
                try
                {
                    par0 = GetRequestValue("par0");
                    par1 = GetRequestValue("par1");
                    par2 = GetRequestValue("par2");
                    par3 = GetRequestValue("par3");
                    par4 = GetRequestValue("par4");
                    par5 = GetRequestValue("par5");
                    par6 = GetRequestValue("par6");
                    par7 = GetRequestValue("par7");
                    par8 = GetRequestValue("par8");
                    par9 = GetRequestValue("par9");
                    par10 = GetRequestValue("par10");
                    par11 = GetRequestValue("par11");
                    par12 = GetRequestValue("par12");
                    par13 = GetRequestValue("par13");
                    par14 = GetRequestValue("par14");
                    par15 = GetRequestValue("par15");
                    par16 = GetRequestValue("par16");
                    par17 = GetRequestValue("par17");
                    par18 = GetRequestValue("par18");
                    par19 = GetRequestValue("par19");
                    par20 = GetRequestValue("par20");
                    // Non-numeric input, including an empty field, is stored as 0 rather than
                    // rejected, so the saved string always keeps 21 slots.
                    if (!WapTool.IsNumeric(par0)) par0 = "0";
                    if (!WapTool.IsNumeric(par1)) par1 = "0";
                    if (!WapTool.IsNumeric(par2)) par2 = "0";
                    if (!WapTool.IsNumeric(par3)) par3 = "0";
                    if (!WapTool.IsNumeric(par4)) par4 = "0";
                    if (!WapTool.IsNumeric(par5)) par5 = "0";
                    if (!WapTool.IsNumeric(par6)) par6 = "0";
                    if (!WapTool.IsNumeric(par7)) par7 = "0";
                    if (!WapTool.IsNumeric(par8)) par8 = "0";
                    if (!WapTool.IsNumeric(par9)) par9 = "0";
                    if (!WapTool.IsNumeric(par10)) par10 = "0";
                    if (!WapTool.IsNumeric(par11)) par11 = "0";
                    if (!WapTool.IsNumeric(par12)) par12 = "0";
                    if (!WapTool.IsNumeric(par13)) par13 = "0";
                    if (!WapTool.IsNumeric(par14)) par14 = "0";
                    if (!WapTool.IsNumeric(par15)) par15 = "0";
                    if (!WapTool.IsNumeric(par16)) par16 = "0";
                    if (!WapTool.IsNumeric(par17)) par17 = "0";
                    if (!WapTool.IsNumeric(par19)) par19 = "0";
                    if (!WapTool.IsNumeric(par18)) par18 = "0";
                    if (!WapTool.IsNumeric(par20)) par20 = "0";

                    // Values are joined in index order with no trailing separator, the same shape
                    // as the default string, so the split above reads each one back into the same
                    // field.
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "|" + par5 + "|" + par6 + "|" + par7 + "|" + par8 + "|" + par9 + "|" + par10 + "|" + par11 + "|" + par12 + "|" + par13 + "|" + par14 + "|" + par15 + "|" + par16 + "|" + par17 + "|" + par18 + "|" + par19 + "|" + par20;
                    // The loaded configVo keeps its id and other fields; only config is changed
                    // here before Update.
                    bll.Update(configVo);

                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    // The exception text goes through ErrorToString into ERROR, and INFO stays
                    // empty in that case, so the markup can tell a failure from success.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }
    }
}
