using System;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.marksix
{
    /// <summary>
    /// 六合彩首页: the open period to bet on (if any) and the last drawn result, with the links to
    /// the game's pages.
    /// </summary>
    public class index : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string ERROR = "";
        /// <summary>The open period (state 0), or null when none is open.</summary>
        public wap2_games_MarkSix_Model bookVo = null;
        /// <summary>The latest period with a result (state 1 or 2), or null.</summary>
        public wap2_games_MarkSix_Model lastVo = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            wap2_games_MarkSix_BLL bll = new wap2_games_MarkSix_BLL(InstanceName);
            bookVo = bll.GetModel("siteid=" + siteid + " and state=0 order by id desc");
            lastVo = bll.GetModel("siteid=" + siteid + " and state<>0 order by id desc");
        }
    }
}
