/*
 * Trims the stored lucky28 rounds and bets for the current site, then loads the newest rounds for
 * display. Page_Load deletes every round except the 50 with the highest ids, then deletes bets
 * whose periodID matches none of the remaining rounds. showclass then fetches the first 20 rows
 * ordered by id into listVo and records any exception text in ERROR.
 */
namespace BralaRia.WebSite.Games.lucky28
{
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;

    public class history : PageWap
    {
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public List<wap2_games_lucky28_Model> listVo = null;
        public int kk = 1;
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public long total = 0;
        public int index = 0;
        public string ERROR = "";
        public string INFO = "";
        public int pageSize = 10;
        public StringBuilder strhtml = new StringBuilder();
        public int CurrentPage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
            base.MainBll.UpdateSQL("delete  from wap2_games_lucky28 where siteid=" + this.siteid + " and id not in(select top 50 id from wap2_games_lucky28 where siteid=" + this.siteid + " order by id desc) ");
            // This runs after the round trim, so the site has at most 50 rounds left and the
            // unordered top 50 subquery covers all of them.
            base.MainBll.UpdateSQL("delete from wap2_games_lucky28User where siteid=" + this.siteid + " and periodID not in(select top 50 periodID from wap2_games_lucky28 where siteid=" + this.siteid + ") ");
            this.showclass();
        }

        public void showclass()
        {
            this.condition = " siteid=" + this.siteid;
            try
            {
                wap2_games_lucky28_BLL bll = new wap2_games_lucky28_BLL(this.InstanceName);
                // Page size, page and total are fixed at 20, 1 and 20, so only the first page is
                // ever requested.
                this.listVo = bll.GetListVo(20L, 1L, this.condition, "*", "id", 20L, 1);
            }
            catch (Exception ex)
            {
                this.ERROR = ex.ToString();
            }
        }
    }
}
