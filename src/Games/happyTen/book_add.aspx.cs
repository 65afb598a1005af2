/*
 * Admin page that adds a new happyTen period for the site, but only while the site has no record
 * with state 0. The manager level is checked first, and then the open-record query runs on every
 * request. If it finds a row, INFO becomes "EXIST" and nothing else runs, even when action is
 * "add". Otherwise the add action validates the posted years and period and stores a record with
 * state 0. The outcome goes to INFO, and to ERROR on failure, for the markup.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.ExUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.happyTen
{
    public class book_add : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");

        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";

        public string id = "0";

        public string lpage = "";

        public List<wap2_games_happyTen_Model> listVo = null;

        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;


        public string period = "";
        /// <summary>
        /// The form defaults are the current year and, on the next line, the moment two days from
        /// now as text.
        /// </summary>
        public string years = DateTime.Now.Year.ToString();
        public string opentime = DateTime.Now.AddDays(2).ToString();

        public string typeid = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|01|", "", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            action = GetRequestValue("action");
            // The id comes from the "nid" request value, not "id".
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");

            wap2_games_happyTen_BLL bookBll = new wap2_games_happyTen_BLL(InstanceName);

            StringBuilder sql = new StringBuilder();
            // "top 1" is enough because only the presence of a row matters.
            sql.Append("select top 1 id from  wap2_games_happyTen where siteid=" + siteid + " and state=0");
            DataSet ds0 = DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, sql.ToString());
            // The loop returns on the first row, so it works as an "any open record" test.
            foreach (DataRow r in ds0.Tables[0].Rows)
            {
                INFO = "EXIST";
                return;
            }

            #region 添加
            if (action == "add")
            {
                years = GetRequestValue("years");
                period = GetRequestValue("period");
                opentime = GetRequestValue("opentime");

                // Only years and period are checked; an unparsable opentime throws in
                // DateTime.Parse and ends in the catch with INFO "NULL".
                if (!WapTool.IsNumeric(years) || !WapTool.IsNumeric(period))
                {
                    INFO = "NULL";
                    return;
                }


                try
                {
                   wap2_games_happyTen_Model vo = new wap2_games_happyTen_Model();

                    vo.siteid = siteVo.siteid;
                    vo.years = years;
                    vo.period = long.Parse(period);
                    vo.OpenTime = DateTime.Parse(opentime);
                    // The new record starts at state 0, so once it is saved the check above blocks
                    // further adds until that record's state changes.
                    vo.state = 0;

                    bookBll.Add(vo);

                    // The log entry records the period number that was added.
                    this.savelog("添加彩种:" +  period);
                    INFO = "OK";

                }
                catch (Exception ex)
                {
                    INFO = "NULL";
                    // The full exception text goes to ERROR while INFO reports "NULL".
                    ERROR = ex.ToString();
                }
            }
            #endregion



        }
    }
}
