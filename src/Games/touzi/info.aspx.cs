/*
 * Looks up this site's "touzi" config row and exposes the first pipe-separated field of its config
 * string as per; when there is no row, per keeps its default text "未配置" and no row is created.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.WebSite;

namespace BralaRia.WebSite.Games.touzi
{
    public class info : PageWap
    {
		private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        /// <summary>
        /// Default shown by the page when the site has no touzi config row.
        /// </summary>
        public string per = "未配置";
        public BralaRia.ClassManager.Model.wap2_games_config_Model configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();



        protected void Page_Load(object sender, EventArgs e)
        {
            BralaRia.ClassManager.BLL.wap2_games_config_BLL bll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);

            configVo = bll.GetModel("gameen='touzi' and siteid=" + siteid);

            if (configVo != null)
            {
                per = ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 0);
            }
        }
    }
}
