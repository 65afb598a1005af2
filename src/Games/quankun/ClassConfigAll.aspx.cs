/*
 * Admin page for the quankun game's settings on the current site, which are stored as one
 * '|'-separated string in the config row. It checks the manager level, then loads the row for
 * gameen 'quankun' or inserts a default one, and splits fields 0–14 into par0…par14 for the form.
 * On action "gomod" it replaces those fields with the posted values, turns any non-numeric value
 * into "0", joins them back in the same order and updates the row. The game page reads some of
 * these fields: 0 as the payout percentage, 1–6 as multipliers for the numbers, 7 as the round
 * length in minutes, 10 as the pool total, 11 as the number of chat rows and 12 as the value it
 * calls drawControl.
 */
using System;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.PubStruct;
using BralaRia.ClassManager.DBUtility;
using GamesClassManager;
namespace BralaRia.WebSite.Games.quankun
{
    public partial class ClassConfigAll : PageWap
    {
        #region ============ Model ============
        private string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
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
        public string par9 = "";
        public string par10 = "";
        public string par11 = "";
        public string par12 = "";
        public string par13 = "";
        public string par14 = "";
        public string backtype = "";

        /// <summary>
        /// The config row being edited; GetModel replaces it, and so does a new default row when
        /// none exists.
        /// </summary>
        public wap2_games_config_Model configVo = new wap2_games_config_Model();//模型类
        #endregion
        
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");


            // Manager levels 00 and 01 are checked before any config is loaded; the third argument
            // is the game's index link.
            this.IsCheckManagerLvl("|00|01|", "", "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);


            //实例化
            wap2_games_config_BLL Bll = new wap2_games_config_BLL(this.InstanceName);
            // One config row per game name and site.
            configVo = Bll.GetModel("gameen='quankun' and siteid=" + this.siteid + "");
            // On the first visit a default row is built and saved, so that a later "gomod" has a
            // row to update.
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = this.siteVo.siteid;
                configVo.gameEn = "quankun";
                configVo.gameCn = Tool.GetGameCN("quankun");
                // The default holds 15 fields, matching par0–par14.
                configVo.config = "95|5|5|5|5|5|5|5|100|20000|1000000|5|2|5|0";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                Bll.Add(configVo);
            }
            // The field positions are fixed, and the par number equals the field index.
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
            // Only "gomod" writes; any other action just shows the loaded values.
            if (action == "gomod")
            {
                try
                {
                    // Posted values replace the loaded ones for all 15 fields.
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
                    // Any value that WapTool.IsNumeric rejects is saved as 0, so each field stays
                    // numeric for the game page.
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
                    // Rejoins the fields in index order. For example, a posted par0 of "90" and
                    // par1 of "abc" give "90|0|…".
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "|" + par5 + "|" + par6 + "|" + par7 + "|" + par8 + "|" + par9 + "|" + par10 + "|" + par11 + "|" + par12 + "|" + par13 + "" + "|" + par14 + "";
                    // INFO becomes "OK" only if Update returns without throwing.
                    Bll.Update(configVo); INFO = "OK";
                }
                catch (Exception ex)
                {
                    // On failure, INFO stays empty and the formatted error text goes to ERROR.
                    this.ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }
    }
}
