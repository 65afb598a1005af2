/*
 * Lets a site manager at level 00 or 01 view and change the waBao game settings for the current
 * site. Page_Load loads the site's waBao row from the games config table and creates one from a
 * default string if none exists. It then splits the row's pipe-separated config into par0 through
 * par21 for display. On action gomod, the 22 values are read back from the request, joined in the
 * same order and saved. The result is INFO set to OK, or ERROR set to the formatted exception.
 */
using System;
using System.Net.Sockets;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassCollection;
using WapNetSite;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using GamesClassManager;
namespace BralaRia.WebSite.Games.waBao
{
    public class ClassConfigAll : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string INFO = "";
        public string ERROR = "";
        /// <summary>
        /// par0 to par21 hold config fields 0 to 21 as text. Other pages read the fields by
        /// position, not by name; the betting page, for example, takes its minimum and maximum
        /// stake from fields 8 and 9.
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
        public string par20 = ""; //不赔中毒玩法
        public string par21 = ""; //赔率兑换
        public string backtype = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        //----------------
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            //--------------

            IsCheckManagerLvl("|00|01|", "", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);

            //--------------
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName); 
            // The row is found by game code and siteid; a null result means this site has never
            // saved settings for the game.
            configVo = configBll.GetModel("gameen='waBao' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "waBao";
                configVo.gameCn = Tool.GetGameCN("waBao");
                // Default config with 22 pipe-separated fields, numbered 0 to 21 to match par0 to
                // par21; for example, field 8 is 100 and field 9 is 20000.
                configVo.config = "95|1.95|5|7|10|15|25|5|100|20000|1000000|5|2|50|8|100|25|1.95|3|0|0|40";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                // The new row is stored at once, so a later gomod has a row to update.
                configBll.Add(configVo);
            }
            //-------------提取配置信息-------------   
            par0 = WapTool.getArryString(configVo.config, '|', 0); //设置赔率
            par1 = WapTool.getArryString(configVo.config, '|', 1); //设置赔率
            //---------2个中奖概率
            par2 = WapTool.getArryString(configVo.config, '|', 2); //最大中奖概率
            par3 = WapTool.getArryString(configVo.config, '|', 3); //最小中奖概率
            //---------4个组合
            par4 = WapTool.getArryString(configVo.config, '|', 4); //每组多少注
            par5 = WapTool.getArryString(configVo.config, '|', 5); //赔率1
            par6 = WapTool.getArryString(configVo.config, '|', 6); //赔率2
            par7 = WapTool.getArryString(configVo.config, '|', 7); //赔率3 
            //--------5个下注金额        
            par8 = WapTool.getArryString(configVo.config, '|', 8); //最小金额
            par9 = WapTool.getArryString(configVo.config, '|', 9); //最大金额
            par10 = WapTool.getArryString(configVo.config, '|', 10); //增加天数
            par11 = WapTool.getArryString(configVo.config, '|', 11); //开奖时间间隔  
            //--

            par12 = WapTool.getArryString(configVo.config, '|', 12); //最大中奖概率
            par13 = WapTool.getArryString(configVo.config, '|', 13); //最小中奖概率
            par14 = WapTool.getArryString(configVo.config, '|', 14); //赔1
            par15 = WapTool.getArryString(configVo.config, '|', 15); //赔2
            par16 = WapTool.getArryString(configVo.config, '|', 16); //赔3  
            par17 = WapTool.getArryString(configVo.config, '|', 17); //2链
            par18 = WapTool.getArryString(configVo.config, '|', 18); //spd                    
            //---
            par19 = WapTool.getArryString(configVo.config, '|', 19); // 向上取整
            //---
            par20 = WapTool.getArryString(configVo.config, '|', 20); //不赔中毒玩法
            par21 = WapTool.getArryString(configVo.config, '|', 21); //赔率兑换
            if (action == "gomod") //修改
            {
                try
                {
                    // Each field is replaced by the request value of the same name, so the form
                    // must post all 22 names for the values to be kept.
                    par0 = GetRequestValue("par0");
                    par1 = GetRequestValue("par1");
                    //---------
                    par2 = GetRequestValue("par2");
                    par3 = GetRequestValue("par3");
                    //---------
                    par4 = GetRequestValue("par4");
                    par5 = GetRequestValue("par5");
                    par6 = GetRequestValue("par6");
                    par7 = GetRequestValue("par7");
                    //---------                   
                    par8 = GetRequestValue("par8");
                    par9 = GetRequestValue("par9");
                    par10 = GetRequestValue("par10");
                    par11 = GetRequestValue("par11");
                    //-----
                    par12 = GetRequestValue("par12");
                    par13 = GetRequestValue("par13");
                    //-----
                    par14 = GetRequestValue("par14");
                    par15 = GetRequestValue("par15");
                    par16 = GetRequestValue("par16");
                    //-----1比2
                    par17 = GetRequestValue("par17");
                    par18 = GetRequestValue("par18");
                    //-----
                    par19 = GetRequestValue("par19");
                    par20 = GetRequestValue("par20");
                    par21 = GetRequestValue("par21");
                    //---------   

                    //-------------保存---------------
                    configVo.config = par0 + "|" + par1 + "|" + par2 + "|" + par3 + "|" + par4 + "|" + par5 + "|" + par6 + "|" + par7 + "|" + par8 + "|" + par9 + "|" + par10 + "|" + par11 + "|" + par12 + "|" + par13 + "|" + par14 + "|" + par15 + "|" + par16 + "|" + par17 + "|" + par18 + "|" + par19 + "|" + par20 + "|" + par21;
                    // The same configVo is saved, so its siteid, game names and daily counters are
                    // written back as they were loaded.
                    configBll.Update(configVo);          
                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    // A failed save leaves INFO empty and puts the formatted exception in ERROR.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
            //-----------           
        }
    }
}
