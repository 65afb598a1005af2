/*
 * Admin page that reads and edits the horse game's settings for the site, kept as one
 * '|'-separated string of 13 values in a config record. After the manager-level check it loads the
 * record by game name and site. If none exists, it saves a default record at once. The string is
 * split into par0 to par12 for the form. On action "gomod" the values come from the request
 * instead, non-numeric ones become "0", par10 is capped at 10, and the string is rebuilt and
 * saved.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.ExUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.horse
{
    public class ClassConfigAll : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
 
        public string action = "";
        public string INFO = "";
        public string ERROR = "";

        //所有配置项目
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

        public string backtype = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");

            IsCheckManagerLvl("|00|01|", "", "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);

            #region ---------------添加系统参数
 
            // Lookup key is gameen 'horse' plus the site id; the default record created below uses
            // the same game name.
            configVo = (new wap2_games_config_BLL(InstanceName)).GetModel("gameen='horse' and siteid="+siteid);
           
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "horse";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("horse");
                // Default config: the 13 fields par0 to par12 that are written back on save.
                configVo.config = "95|5|5|5|5|5|5|5|100|20000|5|5|0";
                // A new record starts with zero daily counters and both timestamps set to now.
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                (new wap2_games_config_BLL(InstanceName)).Add(configVo);
            }

            // Each getArryString call takes one field by index; with the default string, par0 is
            // "95", par9 is "20000" and par12 is "0".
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


            if (action == "gomod")
            {
                try
                {
                    // Inside gomod the request values replace the loaded ones, so every field must
                    // be posted or it will go through the numeric test below.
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

                    // Any field that fails the numeric test, such as "abc", is stored as "0".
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
                    // The cap runs after par10 has passed the numeric test, so long.Parse gets a
                    // numeric string; for example "25" becomes "10" and "7" stays.
                    if (long.Parse(par10) > 10) par10 = "10";
                    
                    if (!WapTool.IsNumeric(par12)) par12 = "0";

                   
                    // The join order must match the indexes used when reading, so position 10 in
                    // the string stays par10.
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "|" + par5 + "|" + par6 + "|" + par7 + "|" + par8 + "|" + par9 + "|" + par10 + "|" + par11 + "|" + par12;
                    (new wap2_games_config_BLL(InstanceName)).Update(configVo);
                    // INFO is set only after the update returns; an exception leaves INFO empty
                    // and fills ERROR.
                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    // The exception text is passed through WapTool.ErrorToString before the page
                    // shows it.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
            #endregion

        }
        /// <summary>
        /// This initial empty model is replaced by the lookup result on every request.
        /// </summary>
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
    }
}
