/*
 * Admin page for editing one happyTen draw record, chosen by id, after a manager-level check for
 * levels 00 and 01. It loads the record for the current site. Only while the record's state is 0
 * or 1 does action=add overwrite the year, period, open time, eight balls and state. It then
 * copies the new year and period onto every bet whose bookid is this record. INFO reports the
 * outcome: EXIST for any other state, NULL for a non-numeric year or period or a failed save, and
 * OK on success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using System.Text;

namespace BralaRia.WebSite.Games.happyTen
{
    public partial class book_modify : PageWap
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
        public string ball1 = "";
        public string ball2 = "";
        public string ball3 = "";
        public string ball4 = "";
        public string ball5 = "";
        public string ball6 = "";
        public string ball7 = "";
        public string ball8 = "";
        public string state = "";

        /// <summary>
        /// These defaults, the current year and a time two days ahead, fill the form before
        /// anything is posted. opentime is formatted with the server culture and read back later
        /// with DateTime.Parse.
        /// </summary>
        public string years = DateTime.Now.Year.ToString();
        public string opentime = DateTime.Now.AddDays(2).ToString();

        public wap2_games_happyTen_Model bookVo = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|01|", "", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            lpage = GetRequestValue("lpage");

            //-------------
            wap2_games_happyTen_BLL  bookBll = new wap2_games_happyTen_BLL(InstanceName);
            // long.Parse throws when id is empty or not numeric, because id is not checked before
            // this call.
            bookVo = bookBll.GetModel(siteVo.siteid, long.Parse(id));
            //-------------
            if (bookVo == null)
            {
                ShowTipInfo("不存在此记录!", "");
            }

            // Edits are allowed only in states 0 and 1. For example, a record in state 2 sets INFO
            // to EXIST and ignores the posted fields.
            if (!(bookVo.state == 0 || bookVo.state == 1))
            {
                INFO = "EXIST";
            }
            else
            {
                if (action == "add")
                {
                    years = GetRequestValue("years");
                    period = GetRequestValue("period");
                    opentime=GetRequestValue("opentime");
                    ball1 = GetRequestValue("ball1");
                    ball2 = GetRequestValue("ball2");
                    ball3 = GetRequestValue("ball3");
                    ball4 = GetRequestValue("ball4");
                    ball5 = GetRequestValue("ball5");
                    ball6 = GetRequestValue("ball6");
                    ball7 = GetRequestValue("ball7");
                    ball8 = GetRequestValue("ball8");
                    state = GetRequestValue("state");

                   
                    // Single-digit balls get a leading zero so that every ball is stored as two
                    // characters. For example, "7" becomes "07", while "12" and an empty value
                    // stay unchanged. The same rule is repeated for balls 2 to 8.
                    if (ball1.Length == 1)
                        ball1 = "0" + ball1;
                    

                    
                    if (ball2.Length == 1)
                        ball2 = "0" + ball2;
                    

                    
                    if (ball3.Length == 1)
                        ball3 = "0" + ball3;
                    

                    
                    if (ball4.Length == 1)
                        ball4 = "0" + ball4;
                    

                    
                    if (ball5.Length == 1)
                        ball5 = "0" + ball5;
                    

                    
                    if (ball6.Length == 1)
                        ball6 = "0" + ball6;
                    

                    
                    if (ball7.Length == 1)
                        ball7 = "0" + ball7;
                    

                    
                    if (ball8.Length == 1)
                        ball8 = "0" + ball8;
                   
                   

                    // Only years and period are checked here. A malformed opentime or state
                    // instead throws inside the try below, which sets INFO to NULL and ERROR to
                    // the exception text.
                    if (!WapTool.IsNumeric(years) || !WapTool.IsNumeric(period))
                    {
                        INFO = "NULL";
                    }
                    else
                    {
                        try
                        {
                            bookVo.siteid = siteVo.siteid;
                            bookVo.years = years;
                            bookVo.period = long.Parse(period);
                            bookVo.ball1 = ball1;
                            bookVo.ball2 = ball2;
                            bookVo.ball3 = ball3;
                            bookVo.ball4 = ball4;
                            bookVo.ball5 = ball5;
                            bookVo.ball6 = ball6;
                            bookVo.ball7 = ball7;
                            bookVo.ball8 = ball8;
                            bookVo.OpenTime =DateTime.Parse(opentime); 
                            bookVo.state = long.Parse(state);
                            // The record is saved before the bets are changed. If the bet update
                            // throws, the record keeps its new values while INFO still reports
                            // NULL.
                            bookBll.Update(bookVo);

                            // Bets are matched by siteid and bookid, and the year and period are
                            // written into the years and peroid columns so they agree with the
                            // edited record.
                            MainBll.UpdateSQL("update wap2_games_happyTen_bet set years='" + years + "',peroid=" + long.Parse(period) + " where siteid=" + siteid + " and bookid=" + bookVo.id);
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
}
