/*
 * Loads the MarkSix config record for the site and shows a notice when none exists; apart from
 * reading num, it leaves the ball and per fields at their defaults.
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

namespace BralaRia.WebSite.Games.marksix
{
    public class NumberInfo : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";

        public string per = "未配置";

        public string second = "";
        public string ball1 = "";
        public string ball2 = "";
        public string ball3 = "";
        public string ball4 = "";
        public string ball5 = "";
        public string ball6 = "";
        public string ballTM = "";

        public string num = "";
        /// <summary>
        /// GetModel replaces this instance on every request and may set it to null.
        /// </summary>
        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {

            num = GetRequestValue("num");

            #region 配置
            // The game name is matched as 'MarkSix'. No record is created here when it is missing.
            configVo = (new wap2_games_config_BLL(InstanceName)).GetModel("gameen='MarkSix' and siteid=" + siteid);
            if (configVo == null)
            {
                ShowTipInfo("还没有配置参数！", "");
            }
            #endregion

        }
    }
}
