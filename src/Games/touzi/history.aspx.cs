/*
 * Shows the ten newest rounds for the site after trimming older data. Each load first deletes this
 * site's rounds outside the ten highest ids, then deletes user rows tied to rounds no longer
 * present, and showclass reads up to ten rounds ordered by id.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BralaRia.ClassManager.Tool;
using System.Text;
using System.Web.Configuration;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.DAL;
using GamesClassManager;

namespace BralaRia.WebSite.Games.touzi
{
    public partial class history : PageWap
    {
        string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";



        public List<wap2_games_touzi_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        
        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;

        public int CurrentPage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {

            action = GetRequestValue("action");

            // Runs before the user cleanup so that the subquery below sees only the remaining
            // rounds.
            MainBll.UpdateSQL("delete  from wap2_games_touzi where siteid="+siteid+" and id not in(select top 10 id from wap2_games_touzi where siteid="+siteid+" order by id desc) ");
             MainBll.UpdateSQL("delete from wap2_games_touziUser where siteid="+siteid+" and touziID not in(select top 10 touziID from wap2_games_touzi where siteid="+siteid+") ");

          
            // Both branches show the list.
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
                wap2_games_touzi_BLL bll = new wap2_games_touzi_BLL(InstanceName);
                // One page of 10 rows with the total fixed at 10, ordered by id.
                listVo = bll.GetListVo(10, 1, condition, "*", "id", 10, 1);
            }
            catch (Exception ex)
            {
                // The raw exception text is stored, without WapTool.ErrorToString.
                ERROR = ex.ToString();
            }

         
        }



    }

}
