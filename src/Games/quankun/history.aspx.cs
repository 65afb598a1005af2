/*
 * Shows the latest quankun rounds for the site and trims the stored history on every request.
 * Page_Load first deletes all rounds except the 10 newest by id. It then deletes bet rows whose
 * period is not among the rounds left, and always calls showclass, which loads up to 10 rounds
 * into listVo. Exceptions from the load end up as text in ERROR.
 */
using System;
using System.Text;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.PubStruct;
using BralaRia.ClassManager.DBUtility;
using GamesClassManager;
namespace BralaRia.WebSite.Games.quankun
{
    public partial class history : PageWap
    {

        #region ===================== 参数定义 =====================
        private string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";

        public string ERROR = "";
        public string INFO = "";
        public System.Collections.Generic.List<wap2_games_quankun_Model> listVo = null;

        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;

        public long total = 0;
        public int pageSize = 10; //条数
        public int CurrentPage = 1;//当前分页页码

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            // Keeps only the site's 10 rounds with the highest id.
            this.MainBll.UpdateSQL("delete  from wap2_games_quankun where siteid=" + this.siteid + " and id not in(select top 10 id from wap2_games_quankun where siteid=" + this.siteid + " order by id desc) ");
            // This must run after the delete above: its top 10 has no ORDER BY and covers every
            // remaining round only because at most 10 are left.
            this.MainBll.UpdateSQL("delete from wap2_games_quankunUser where siteid=" + this.siteid + " and periodID not in(select top 10 periodID from wap2_games_quankun where siteid=" + this.siteid + ") ");
            switch (action)
            {
                // Every action value, "class" or anything else, ends in showclass.
                case "class": //兼容模式首页
                    showclass();
                    break;
                default:
                    showclass();
                    break;
            }
        }
        public void showclass()
        {

            condition = " siteid=" + this.siteid;
            try
            {
                wap2_games_quankun_BLL listBll = new wap2_games_quankun_BLL(this.InstanceName);//实例化列表连接类
                // Asks for the first page of 10 rounds with "id" as the key column, passing 10 as
                // the total.
                listVo = listBll.GetListVo(10, 1, condition, "*", "id", 10, 1);
            }
            catch (Exception ex)
            {
                // Stores the full exception text; listVo stays null when the load did not
                // complete.
                this.ERROR = ex.ToString();
            }
        }
    }
}
