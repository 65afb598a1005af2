/*
 * Page_Load first runs the base page's manager-level check for levels 00 and 01. Then, when
 * classid is "0", it replaces the class display name with a fixed hall title, so the page has a
 * heading without a real class.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using System.Text;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;


namespace BralaRia.WebSite.Games
{
    public class gamesAdmin : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public Model.sys_ad_show_Model adVo = new Model.sys_ad_show_Model();
        public StringBuilder strhtml = new StringBuilder();
        public List<Model.wap2_games_config_Model> configList = new List<Model.wap2_games_config_Model>();
        public string ERROR = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|01|", "", "");//检查有无管理权限


            // Only the in-memory classVo changes here; nothing is written back.
            if (classid == "0") { classVo.classname = "游戏大厅"; }
        }
    }
}
