/*
 * Loads this site's "apple" game config row, or inserts a default one if there is none, and splits
 * its pipe-separated config string by position into the 24 fields par0 to par23 for the page. Only
 * managers who pass the level check get past the start. When action is "gomod", every field is
 * replaced by the posted value, and a value that is not numeric becomes "0". par19 and par20 are
 * capped at 10, and the fields are joined back in the same order and saved. INFO and ERROR carry
 * the outcome of that save to the page.
 */
using System;
using BralaRia.ClassManager;
using BralaRia.WebSite;

namespace BralaRia.WebSite.Games.apple
{
    public class ClassConfigAll : PageWap
    {
		/// <summary>
		/// Connection instance name from app settings, handed to the BLL constructor.
		/// </summary>
		private string InstanceName = PubConstant.GetAppString("InstanceName");
        /// <summary>
        /// Only the value "gomod" leads to a save; any other value just shows the stored config.
        /// </summary>
        public string action = "";
        /// <summary>
        /// Set to "OK" only after bll.Update returns; it stays empty when the save throws.
        /// </summary>
        public string INFO = "";
        public string ERROR = "";
        /// <summary>
        /// par0 to par23 each hold the field at the same position in configVo.config, so the number
        /// in the name is the index in the pipe-separated string.
        /// </summary>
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
        public string par15 = "";
        public string par16 = "";
        public string par17 = "";
        public string par18 = "";
        public string par19 = "";
        public string par20 = "";
        public string par21 = "";
        public string par22 = "";
        public string par23 = "";
        public string backtype = "";
        /// <summary>
        /// Replaced by the lookup in Page_Load on every request, so this initial instance is never
        /// the one used.
        /// </summary>
        public BralaRia.ClassManager.Model.wap2_games_config_Model configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");

            // The manager check runs before any read or write, so it comes ahead of both the
            // default insert and the save; the last argument is the apple index URL for this site
            // and class.
            IsCheckManagerLvl("|00|01|", "", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);


            BralaRia.ClassManager.BLL.wap2_games_config_BLL bll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);

            // The row is found by game code plus site, which gives one config row per game per
            // site.
            configVo = bll.GetModel("gameen='apple' and siteid=" + siteid);

            // On the first visit for a site there is no row yet, so a default is built and
            // inserted, and later loads find it.
            if (configVo == null)
            {
                configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "apple";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("apple");
                // Default string with 24 pipe-separated values, one for each of par0 to par23.
                configVo.config = "95|5|10|2|15|2|20|2|20|2|30|2|40|2|100|5|100|1|20|5|2|5|0|0";

                // Daily counters start at zero, and both timestamps start at the time of
                // insertion.
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;

                bll.Add(configVo);
            }



            // The fields are filled from the stored string by position, so a plain load shows the
            // current values in the form.
            par0 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 0);
            par1 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 1);
            par2 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 2);
            par3 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 3);
            par4 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 4);
            par5 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 5);
            par6 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 6);
            par7 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 7);
            par8 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 8);
            par9 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 9);
            par10 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 10);
            par11 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 11);
            par12 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 12);
            par13 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 13);
            par14 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 14);
            par15 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 15);
            par16 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 16);
            par17 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 17);
            par18 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 18);
            par19 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 19);
            par20 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 20);
            par21 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 21);
            par22 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 22);
            par23 = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 23);

            if (action == "gomod")
            {

                try
                {

                    // Each field is overwritten by its posted value and not merged with the stored
                    // one, so the form has to send all 24.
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
                    par21 = GetRequestValue("par21");
                    par22 = GetRequestValue("par22");
                    par23 = GetRequestValue("par23");

                    // A value that is not numeric becomes "0", which keeps the stored string
                    // numeric and lets long.Parse below succeed; for example, "abc" is saved as
                    // "0".
                    if (!ClassManager.Tool.WapTool.IsNumeric(par0)) par0 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par1)) par1 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par2)) par2 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par3)) par3 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par4)) par4 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par5)) par5 = "0";

                    if (!ClassManager.Tool.WapTool.IsNumeric(par6)) par6 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par7)) par7 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par8)) par8 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par9)) par9 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par10)) par10 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par11)) par11 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par12)) par12 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par13)) par13 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par14)) par14 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par15)) par15 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par16)) par16 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par17)) par17 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par18)) par18 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par19)) par19 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par20)) par20 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par21)) par21 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par22)) par22 = "0";
                    if (!ClassManager.Tool.WapTool.IsNumeric(par23)) par23 = "0";
                    // Only these two fields have an upper bound: a posted "25" is stored as "10",
                    // while "7" stays "7". If IsNumeric accepts a value outside the long range,
                    // long.Parse throws here and the catch reports it without saving.
                    if (long.Parse(par19) > 10) par19 = "10";
                    if (long.Parse(par20) > 10) par20 = "10";


                    // The join uses the same order and separator as the reads above, so each value
                    // keeps its position on the next load.
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "|" + par5 + "|" + par6 + "|" + par7 + "|" + par8 + "|" + par9 + "|" + par10 + "|" + par11 + "|" + par12 + "|" + par13 + "|" + par14 + "|" + par15 + "|" + par16 + "|" + par17 + "|" + par18 + "|" + par19 + "|" + par20 + "|" + par21 + "|" + par22 + "|" + par23;

                    // The whole model is written back; todayTimes, todayMoney and the timestamps
                    // are left as loaded.
                    bll.Update(configVo);

                    INFO = "OK";

                }
                catch (Exception ex)
                {
                    // The exception text goes through ErrorToString for display, and INFO stays
                    // empty.
                    ERROR = ClassManager.Tool.WapTool.ErrorToString(ex.ToString());
                }


            }

        }

    }
}
