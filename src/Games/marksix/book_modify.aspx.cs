/*
 * Lets a site manager edit one MarkSix draw record: its year, period, open time, six balls,
 * special ball and state. The draw is loaded by id for this site. Only a draw in state 0 or 1 can
 * be changed; any other state sets INFO to EXIST. An add action reads the posted values and pads
 * single-digit balls with a leading zero. It then saves the draw and rewrites the year and period
 * on every bet tied to it, so the bets match the edited draw.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.marksix
{
    public partial class book_modify : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "", linkURL = "", condition = "";

        public string ERROR = "", INFO = "";
        public string id = "0";
        public string lpage = "";
        public List<wap2_games_MarkSix_Model> listVo = null;
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;
        public string period = "", ball1 = "", ball2 = "", ball3 = "", ball4 = "", ball5 = "", ball6 = "", ballTM = "";
        public string state = "";
        /// <summary>
        /// These are form defaults, the current year and an open time two days from now, and they
        /// are replaced by the posted values on add.
        /// </summary>
        public string years = DateTime.Now.Year.ToString();
        public string opentime = DateTime.Now.AddDays(2).ToString();
        public wap2_games_MarkSix_Model bookVo = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|01|", "", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            if (!WapTool.IsNumeric(id)) id = "0";
            lpage = GetRequestValue("lpage");
            wap2_games_MarkSix_BLL bll = new wap2_games_MarkSix_BLL(InstanceName);
            // An empty or non-numeric id is taken as 0, which no draw has, so it gets the tip.
            bookVo = bll.GetModel(siteVo.siteid, long.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("不存在此记录!", "");
            }
            // The state check comes before the action check, so a draw outside states 0 and 1 is
            // never rewritten, whatever was posted.
            if (bookVo.state != 0 && bookVo.state != 1)
            {
                INFO = "EXIST";
            }
            else
            {
                if (action == "add")
                {
                    years = GetRequestValue("years");
                    period = GetRequestValue("period");
                    opentime = GetRequestValue("opentime");
                    ball1 = GetRequestValue("ball1");
                    // Single digits are padded to two characters, so 7 is stored as 07; an empty
                    // value stays empty and longer values are kept as posted.
                    if (ball1.Length == 1) ball1 = "0" + ball1;
                    ball2 = GetRequestValue("ball2");
                    if (ball2.Length == 1) ball2 = "0" + ball2;
                    ball3 = GetRequestValue("ball3");
                    if (ball3.Length == 1) ball3 = "0" + ball3;
                    ball4 = GetRequestValue("ball4");
                    if (ball4.Length == 1) ball4 = "0" + ball4;
                    ball5 = GetRequestValue("ball5");
                    if (ball5.Length == 1) ball5 = "0" + ball5;
                    ball6 = GetRequestValue("ball6");
                    if (ball6.Length == 1) ball6 = "0" + ball6;
                    ballTM = GetRequestValue("ballTM");
                    if (ballTM.Length == 1) ballTM = "0" + ballTM;
                    state = GetRequestValue("state");

                    // Only years and period are checked for digits; a bad opentime or state fails
                    // in the parse below and ends up in the catch.
                    if (!WapTool.IsNumeric(years) || !WapTool.IsNumeric(period))
                    {
                        INFO = "NULL";
                    }
                    else
                    {
                        try
                        {
                            // Values are copied onto the loaded bookVo, so its id and any fields
                            // not set here survive the Update.
                            bookVo.siteid = siteVo.siteid;
                            bookVo.years = years;
                            bookVo.period = long.Parse(period);
                            bookVo.ball1 = ball1;
                            bookVo.ball2 = ball2;
                            bookVo.ball3 = ball3;
                            bookVo.ball4 = ball4;
                            bookVo.ball5 = ball5;
                            bookVo.ball6 = ball6;
                            bookVo.ballTeMa = ballTM;
                            bookVo.OpenTime = DateTime.Parse(opentime);
                            bookVo.state = long.Parse(state);
                            //保存游戏数据
                            bll.Update(bookVo);

                            //处理已下注的单子
                            MainBll.UpdateSQL("update wap2_games_MarkSix_bet set years='" + years + "',peroid=" + long.Parse(period) + " where siteid=" + siteid + " and bookid=" + bookVo.id);

                            INFO = "OK";
                        }
                        catch (Exception ex)
                        {
                            // Any parse or database failure is reported as NULL, with the
                            // exception text in ERROR.
                            INFO = "NULL";
                            ERROR = ex.ToString();
                        }
                    }
                }
            }
        }
    }
}
