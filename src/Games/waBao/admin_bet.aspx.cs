/*
 * Lets a manager clear stored waBao data for the current site. After the manager level check,
 * action "godel" chooses a delete by typeid: "0" deletes the site's wap2_games_waBao rows, "1"
 * deletes its wap2_games_waBao_bet rows, and "2" deletes its wap2_games_rank rows for gameen
 * 'waBao'. Each delete is limited to this siteid. INFO becomes "OK" after any "godel" request,
 * even when typeid matches none of the three values and nothing is deleted.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.WebSite;

namespace BralaRia.WebSite.Games.waBao
{
    public class admin_bet : PageWap
    {
		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public List<BralaRia.ClassManager.Model.wap2_games_waBao_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;

        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;
        public string INFO = "";
        public string typeid = "0";

        public string lpage = "";

        public string content = "";
        public string toyears = "";
        
        protected void Page_Load(object sender, EventArgs e)
        {



            // The check runs before the action is read, so no delete can happen ahead of it; the
            // URL points back to the waBao index for this site and class.
            IsCheckManagerLvl("|00|01|", "", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);

            action = GetRequestValue("action");


            typeid = GetRequestValue("typeid");
            lpage = GetRequestValue("lpage");
            content = GetRequestValue("content");
            toyears = GetRequestValue("toyears");

            if (action == "godel")
            {
                // typeid is compared as a string, so only the exact values "0", "1" and "2" select
                // a delete.
                if (typeid == "0")
                {
                    MainBll.UpdateSQL("delete from wap2_games_waBao where siteid=" + siteid);
                }
                else if (typeid == "1")
                {
                    MainBll.UpdateSQL("delete from wap2_games_waBao_bet where siteid=" + siteid);
                }
                else if (typeid == "2")
                {
                    // The rank table holds rows for several games, so this delete also filters on
                    // gameen and leaves other games' ranks in place.
                    MainBll.UpdateSQL("delete from wap2_games_rank where siteid=" + siteid + " and gameen='waBao' ");
                }

                // Set whatever typeid was, including a value that matched no branch.
                INFO = "OK";
            }



        }

 
    }

}
