/*
 * Loads this site's happyTen config row and exposes two fields of its '|'-separated config string
 * for the page: per from index 0 and second from index 7. With no config row, per keeps its
 * default text and second stays empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;

namespace BralaRia.WebSite.Games.happyTen
{
    public partial class info : PageWap
    {

        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR="";

        public string per="未配置";
        public string second = "";


        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            //-------------
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='happyTen' and siteid=" + siteid);
            if (configVo != null)
            {
                // Indices are zero-based positions in the split string, so index 7 is the eighth
                // field.
                per = WapTool.getArryString(configVo.config, '|', 0);
                second = WapTool.getArryString(configVo.config, '|', 7);
            }
        }
    }
}
