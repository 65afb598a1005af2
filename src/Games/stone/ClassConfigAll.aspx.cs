/*
 * Lets a manager view and edit the stone game's settings, which are stored as one five-field
 * '|'-separated config string per site. When the site has no config row yet, a default row is
 * created and saved first. The five fields are then copied into par0 to par4 for the form. Action
 * "gomod" replaces them with posted values and writes the string back.
 */
namespace BralaRia.WebSite.Games.stone
{
    using System;
    using System.Runtime.CompilerServices;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;

    public class ClassConfigAll : PageWap
    {
        public string action = "";
        public string INFO = "";
        public string ERROR = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string par0 = "";
        public string par1 = "";
        public string par2 = "";
        public string par3 = "";
        public string par4 = "";
		public string backtype = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
			this.backtype = base.GetRequestValue("backtype");
            base.IsCheckManagerLvl("|00|01|", "", "games/stone/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
			
			wap2_games_config_BLL configBll = new wap2_games_config_BLL(this.InstanceName);
			this.configVo = configBll.GetModel("gameen='stone' and siteid=" + this.siteid);
			// Creating the default row here means the field reads and the later Update always have
			// a stored row to work on.
			if (this.configVo == null)
			{
				//自动初始化
				this.configVo = new wap2_games_config_Model();
				this.configVo.siteid = this.siteVo.siteid;
				this.configVo.gameEn = "stone";
				this.configVo.gameCn = "石头";
				// The default string has exactly five fields, matching the par0 to par4 positions
				// read below.
				this.configVo.config = "100|20000|95|10|5";
				this.configVo.todayTimes = 0;
				this.configVo.todayMoney = 0;
				this.configVo.updateTime = DateTime.Now;
				this.configVo.addtime = DateTime.Now;
				configBll.Add(this.configVo);
			}
			this.par0 = WapTool.getArryString(this.configVo.config, '|', 0);
			this.par1 = WapTool.getArryString(this.configVo.config, '|', 1);
			this.par2 = WapTool.getArryString(this.configVo.config, '|', 2);
			this.par3 = WapTool.getArryString(this.configVo.config, '|', 3);
			this.par4 = WapTool.getArryString(this.configVo.config, '|', 4);
			// The form is first filled from the stored config; posted values replace it only for
			// "gomod".
			if (this.action == "gomod")
            {
                try
                {
                    this.par0 = base.GetRequestValue("par0");
					this.par1 = base.GetRequestValue("par1");
					this.par2 = base.GetRequestValue("par2");
					this.par3 = base.GetRequestValue("par3");
					this.par4 = base.GetRequestValue("par4");
					// Each non-numeric posted value is stored as "0".
					if (!WapTool.IsNumeric(this.par0)) this.par0 = "0";
					if (!WapTool.IsNumeric(this.par1)) this.par1 = "0";
					if (!WapTool.IsNumeric(this.par2)) this.par2 = "0";
					if (!WapTool.IsNumeric(this.par3)) this.par3 = "0";
					if (!WapTool.IsNumeric(this.par4)) this.par4 = "0";
					// par4 is capped at 10: a posted 15 is saved as "10". Smaller values,
					// including negatives that pass the numeric check, are kept.
					if (long.Parse(this.par4) > 10) this.par4 = "10";
					// The string is rebuilt in the same field order it is read in, so position i
					// always maps to par i.
					this.configVo.config = this.par0+ "|" + this.par1+ "|" + this.par2+ "|" + this.par3+ "|" +this.par4;
                    configBll.Update(this.configVo);
                    this.INFO = "OK";
                }
                catch (Exception exception)
                {
                    this.ERROR = WapTool.ErrorToString(exception.ToString());
                }
            }
        }
    }
}
