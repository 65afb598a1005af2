/*
 * Declares the display fields for the waBao rank page: a config model, a string array and text
 * fields. Page_Load does nothing, so every field keeps its initial value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Jk;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using GamesClassManager;

namespace BralaRia.WebSite.Games.waBao
{
    public class Rank : PageWap
    {
        public StringBuilder strhtml = new StringBuilder();

        private string InstanceName = PubConstant.GetAppString("InstanceName");

        public string ERROR = "";
        
        /// <summary>
        /// Stays at the default "未配置" text, because no code here assigns it.
        /// </summary>
        public string per = "未配置";

        public string second = "";

        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        public string[] arry;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
