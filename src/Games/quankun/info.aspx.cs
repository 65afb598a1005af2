/*
 * Shows rule details for the quankun game on the current site. It reads the pipe-separated config
 * stored for that game key and site. Field 0 fills per and field 7 fills second.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Enums;
using BralaRia.ClassManager.Tool;
using System.Text;

namespace BralaRia.WebSite.Games.quankun
{
    public partial class info : PageWap
    {
        #region 变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public String ERROR = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public string per = "未配置";
        public string second = "";
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='quankun' and siteid=" + siteid);
            // A missing config row leaves per as "未配置" and second empty; this page never writes a
            // config row.
            if (configVo != null)
            {
                per = WapTool.getArryString(configVo.config, '|', 0);
                second = WapTool.getArryString(configVo.config, '|', 7);
            }
        }
    }
}
