/*
 * Loads the war game's settings for the current site and exposes field 2 of its pipe-separated
 * config string as per for the page to show; when the site has no war config row, per keeps its
 * default text 未配置.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WapNetSite;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using GamesClassManager;
namespace BralaRia.WebSite.Games.war
{
    public class info : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        //---------------------
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public string per = "未配置";
        public string second = "";
        //-----------------
        protected void Page_Load(object sender, EventArgs e)
        {
            //----------------配置----------------------
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName); 
            // A null result means this site has not saved war settings, so no field is read.
            configVo = configBll.GetModel("gameen='war' and siteid=" + siteid); 
            if (configVo != null)
            {
                per = WapTool.getArryString(configVo.config, '|', 2); 
            }

        }
    }
}
