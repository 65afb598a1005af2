/*
 * Reads the lucky28 config record for the site and exposes its first '|'-separated field as per.
 * When no record exists, per keeps its "未配置" default.
 */
using System;
using System.Text;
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

namespace BralaRia.WebSite.Games.lucky28
{
    public class info : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        public string per = "未配置";
        protected void Page_Load(object sender, EventArgs e)
        {


            #region 配置
            configVo = (new wap2_games_config_BLL(InstanceName)).GetModel("gameen='lucky28' and siteid=" + siteid);
            if (configVo != null)
            {
                per = WapTool.getArryString(configVo.config, '|', 0);
            }
            #endregion

        }
        /// <summary>
        /// GetModel replaces this instance on every request and may leave it null, in which case
        /// per is not read.
        /// </summary>
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
    }
}
