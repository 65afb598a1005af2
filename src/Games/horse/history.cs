/*
 * Prunes and lists a site's horse-race rounds. Each load first deletes all of the current site's
 * rounds except the ten with the highest id. It then deletes bet rows whose periodID is not among
 * the remaining rounds. Finally showclass loads those rounds into listVo for the page, and any
 * failure is reported through ERROR.
 */
namespace BralaRia.WebSite.Games.horse
{
	using System;
	using System.Web;
	using System.Text;
	using System.Collections.Generic;
	using BralaRia.ClassManager;
	using BralaRia.ClassManager.BLL;
	using BralaRia.ClassManager.Model;
	using BralaRia.ClassManager.Tool;
	public class history : PageWap
	{

		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime =  PubConstant.GetAppString("KL_CheckIPTime");
		public string action = "";
		public string linkURL ="";
		public string condition ="";
		public string ERROR ="";
		public string INFO ="";
		
		public List<wap2_games_horse_Model> listVo = null;
		public StringBuilder strhtml = new StringBuilder();
		public int kk=1;
		public int index =0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;
		
		protected void Page_Load(object sender, EventArgs e)
		{
            //action类别
            action = GetRequestValue("action");


            // Keeps only the ten rows with the largest id for this site, so older rounds are
            // removed before the list is read.
            MainBll.UpdateSQL("delete  from wap2_games_horse where siteid=" + siteid + " and id not in(select top 10 id from wap2_games_horse where siteid="+siteid+" order by id desc) ");
             // This must run after the prune above. The site then has at most ten rounds, so the
             // unordered top 10 subquery returns every remaining periodID. Bets on removed rounds
             // are deleted with them.
             MainBll.UpdateSQL("delete from wap2_games_horseUser where siteid=" + siteid + " and periodID not in(select top 10 periodID from wap2_games_horse where siteid="+siteid+") ");


			// Both branches call showclass, so every action value produces the same list.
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



		/// <summary>
		/// 某类信息列表
		/// </summary>
		public void showclass()
		{
           


           condition = " siteid=" + siteid;





		

			try
			{    
                wap2_games_horse_BLL bll = new wap2_games_horse_BLL(InstanceName);

                // Page size, page number and total are fixed at 10, 1 and 10. This matches the ten
                // rows left by the prune, so no count query is made.
                listVo = bll.GetListVo(10, 1, condition, "*", "id", 10, 1);
			
		
			
			}
			catch (Exception E)
			{
				//显示错误信息
				ERROR = E.ToString();
				

			}	
		}	
	}
}
