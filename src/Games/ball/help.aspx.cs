/*
 * Loads the ball game's config row for the current site and copies two pipe-separated fields of
 * its config string into public fields: per from position 0 and second from position 7. When no
 * row is found, per keeps its default text and second stays empty.
 */
namespace BralaRia.WebSite.Games.ball
{
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System;
    using System.Text;

    public class help : PageWap
    {
        public string ERROR = "";
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public string per = "未配置";
        public string second = "";
        public StringBuilder strhtml = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            wap2_games_config_BLL wap2_games_config_bll = new wap2_games_config_BLL(this.InstanceName);
            // The filter matches both gameen and siteid, so each site reads only its own row.
            this.configVo = wap2_games_config_bll.GetModel("gameen='ball' and siteid=" + this.siteid);
            if (this.configVo != null)
            {
                this.per = WapTool.getArryString(this.configVo.config, '|', 0);
                this.second = WapTool.getArryString(this.configVo.config, '|', 7);
            }
        }
    }
}
