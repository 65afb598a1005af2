using System;
using System.Web;
using System.Web.UI;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.ball
{
    /// <summary>
    /// 足球竞猜参数设置: the thirteen '|'-separated values of the gameen='ball' config row that
    /// doit, super_index, super_doit, super_doit_go and help read.
    /// </summary>
    public partial class ClassConfigAll : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string INFO = "", ERROR = "";
        public string par0 = "", par1 = "", par2 = "", par3 = "", par4 = "", par5 = "", par6 = "", par7 = "", par8 = "", par9 = "", par10 = "", par11 = "", par12 = "";
        public string backtype = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            IsCheckManagerLvl("|00|01|", "", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            wap2_games_config_BLL bll = new wap2_games_config_BLL(InstanceName);
            configVo = bll.GetModel("gameen='ball' and siteid=" + siteid);
            // The first visit creates the row with the defaults: per 95, single stake 10 to 10000,
            // no per-match limits, 5 seconds, parlay stake 10 to 10000 on 3 to 7 matches.
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "ball";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("ball");
                configVo.config = "95|10|10000|0|0|0|0|5|10|10000|3|7|0";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                bll.Add(configVo);
            }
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
                    // Every non-numeric value is stored as "0", so no position is left empty.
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

                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "|" + par5 + "|" + par6 + "|" + par7 + "|" + par8 + "|" + par9 + "|" + par10 + "|" + par11 + "|" + par12;
                    bll.Update(configVo);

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
