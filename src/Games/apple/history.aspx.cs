/*
 * On each load, trims this site's apple-game rows to the ten with the highest id and removes the
 * user rows whose appleID is not among the rows that remain. It then loads the remaining rows into
 * listVo for the page to render. Every action value leads to the same showclass call. A failure
 * while loading is stored as text in ERROR instead of being thrown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;

using System.Collections.Generic;
using System.Text;

namespace BralaRia.WebSite.Games.apple
{
    public partial class history : PageWap
    {

        private string InstanceName = PubConstant.GetAppString("InstanceName");

        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";

        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";

        public List<wap2_games_apple_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;


        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            //--------
            MainBll.UpdateSQL("delete  from wap2_games_apple where siteid=" + siteid + " and id not in(select top 10 id from wap2_games_apple where siteid=" + siteid + " order by id desc) ");
            // This runs after the trim, which leaves at most ten rows for the site, so top 10 here
            // takes all of them whatever their order. Running it first would keep user rows whose
            // appleID the trim is about to delete.
            MainBll.UpdateSQL("delete from wap2_games_appleUser where siteid=" + siteid + " and appleID not in(select top 10 appleID from wap2_games_apple where siteid="+siteid+") ");
            // Both branches call showclass, so a missing or unknown action gives the same page as
            // "class".
            switch (action)
            {
                case "class":
                    showclass();
                    break;
                default:
                    showclass();
                    break;
            }
        }
        
        public void showclass()
        {
            condition = " siteid=" + siteid;

            try
            {
                wap2_games_apple_BLL BLL = new wap2_games_apple_BLL(InstanceName);
                listVo = BLL.GetListVo(10, 1, condition, "*", "id", 10, 1);
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
        }
    }
}
