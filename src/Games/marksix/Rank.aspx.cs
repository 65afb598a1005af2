/*
 * Declares a page class whose Page_Load does nothing. configVo therefore stays an empty model, per
 * keeps its default text, second is empty and arry stays null.
 */
namespace BralaRia.WebSite.Games.marksix
{
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System;
    using System.Text;
    using System.Web;

    public class Rank : PageWap
    {
        public string[] arry;
        public string ERROR = "";
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public string per = "未配置";
        public string second = "";
        public StringBuilder strhtml = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
