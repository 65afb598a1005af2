/*
 * Checks that the caller has manager level 00 when the games admin page loads. If classid is "0",
 * it also puts a fixed title in the shared class model's name.
 */
using System;
using System.Collections.Generic;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using System.Text;

namespace BralaRia.WebSite.Games
{
    /// <summary>
    /// gamesAdmin00 的摘要说明
    /// </summary>
    public class gamesAdmin00 : PageWap
    {

        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public StringBuilder strhtml = new StringBuilder();
        public List<wap2_games_config_Model> configList = new List<wap2_games_config_Model>();
        public string ERROR = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsCheckManagerLvl("|00|", "", "");

            // When classid is the string "0", classVo.classname is overwritten with the fixed
            // title 游戏大厅 (game hall).
            if (classid == "0")
            {
                classVo.classname = "游戏大厅";
            }
           
        }
    }
}
