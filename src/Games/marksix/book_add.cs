/*
 * Lets a manager add a new MarkSix period for the site, but only while no period with state 0
 * exists. A direct query for one such row runs first; if it finds one, INFO becomes EXIST and
 * nothing else happens. On action add, years and period must be numeric, else INFO is NULL. The
 * open time is then parsed, the row is added with state 0 and INFO becomes OK. A failure while
 * parsing or adding also gives NULL, with the exception text in ERROR.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DbUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.ExUtility;
using System.Text;

namespace BralaRia.WebSite.Games.marksix
{
    /// <summary>
    /// 添加一期
    /// </summary>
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
        public List<wap2_games_MarkSix_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;
        public string period = "";
        /// <summary>
        /// Defaults to the current year and an open time two days ahead, kept unless action add
        /// replaces them.
        /// </summary>
        public string years = DateTime.Now.Year.ToString();
        public string opentime = DateTime.Now.AddDays(2).ToString();

        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|01|", "", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");
            wap2_games_MarkSix_BLL nbll = new wap2_games_MarkSix_BLL(InstanceName);
            StringBuilder cond = new StringBuilder();
            // top 1 is enough, since only whether an open period exists matters.
            cond.Append( "select top 1 id from  wap2_games_marksix where siteid=" + siteid + " and state=0");
           
            DataSet ds = DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, cond.ToString());
     
            // Returns on the first row, so any state 0 period blocks the add, including a plain
            // page view.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                INFO = "EXIST";
                return;
            }
            if (action == "add")
            {
                years = GetRequestValue("years");
                period = GetRequestValue("period");
                opentime = GetRequestValue("opentime");

                if (!(WapTool.IsNumeric(years) && WapTool.IsNumeric(period)))
                {
                    INFO = "NULL";

                }
                else
                {

                    try
                    {
                        wap2_games_MarkSix_Model nvo = new wap2_games_MarkSix_Model();
                        nvo.siteid = siteVo.siteid;
                        nvo.years = years;
                        nvo.period = long.Parse(period);
                        // opentime is not checked beforehand; DateTime.Parse throws on bad text
                        // and the catch below reports it.
                        nvo.OpenTime = DateTime.Parse(opentime);
                        // New periods start in state 0, which the check above treats as blocking
                        // further adds.
                        nvo.state = 0;
                        nbll.Add(nvo);
                        INFO = "OK";
                    }
                    catch (Exception ex)
                    {
                        INFO = "NULL";
                        ERROR = ex.ToString();
                    }
                }
            }
        }
    }
}
