/*
 * Loads the site's waBao config row and exposes two pipe-separated fields for display. per is
 * field 0, the percentage the waBao index page applies to payouts. second is field 7, which that
 * page uses as the round length in minutes. With no config row, per stays "未配置" and second stays
 * empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using System.Text;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using System.Data.SqlClient;
using BralaRia.ClassManager.ExUtility;
using GamesClassManager;


namespace BralaRia.WebSite.Games.waBao
{
    public class info : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");

        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";


        public string per = "未配置";
        public string second = "";

        public Model.wap2_games_config_Model configVo = new Model.wap2_games_config_Model();


        protected void Page_Load(object sender, EventArgs e)
        {

            BLL.wap2_games_config_BLL configBll = new BLL.wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='waBao' and siteid=" + siteid);

            if (configVo != null)
            {
                per = WapTool.getArryString(configVo.config, '|', 0);
                second = WapTool.getArryString(configVo.config, '|', 7);
            }




        }
    }
}
