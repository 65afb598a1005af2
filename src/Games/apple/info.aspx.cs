/*
 * Loads the site's apple game configuration row and copies five '|'-separated fields of its config
 * string into public string fields for the page to show. When no row exists for the site, every
 * field keeps its default of "0".
 */
namespace BralaRia.WebSite.Games.apple
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;

    public class info : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
		/// <summary>
		/// These fields stay "0" unless a config row is found; they hold the raw text of the field,
		/// not a parsed number.
		/// </summary>
		public string per="0";
		public string min="0";
		public string max="0";
		public string every="0";
		public string second="0";
		public wap2_games_config_Model configVo =new wap2_games_config_Model();
        protected void Page_Load(object sender, EventArgs e)
        {
			BralaRia.ClassManager.BLL.wap2_games_config_BLL configBll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(this.InstanceName);
			this.configVo = configBll.GetModel("gameen='apple' and siteid=" + this.siteid);
			if (this.configVo!=null)
			{
				// Fields are taken by position, not in order: 0, 17, 18, 16, then 15.
				this.per=WapTool.getArryString(this.configVo.config,'|',0);
				this.min=WapTool.getArryString(this.configVo.config,'|',17);
				this.max=WapTool.getArryString(this.configVo.config,'|',18);
				this.every=WapTool.getArryString(this.configVo.config,'|',16);
				this.second=WapTool.getArryString(this.configVo.config,'|',15);
			}
        }
    }
}
