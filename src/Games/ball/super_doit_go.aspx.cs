/*
 * Places a combined "super" ball bet for the logged-in user. The site's ball config is read into
 * limits. On action "go" the page finds the user's still-open super record and collects the single
 * bets tied to it. It checks the match count, the stake range and the user's balance. It then
 * writes a combined view of the picks into the record, marks the record opened with its stake,
 * debits the user and logs the charge. The record is only changed after every check has been
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Jk;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.ball
{
    public class super_doit_go : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");

        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");

        public String action = "";

        public string linkURL = "";

        public string condition = "";

        public string ERROR = "";

        public string INFO = "";

        public string lpage = "";

        public string touserid = "";

        public string id = "";

        public string towin = "";

        public StringBuilder strhtml = new StringBuilder();

        public int kk = 1;

        public int index = 0;

        public long total = 0;

        public int pageSize = 10;

        public int CurrentPage = 1;

        public string ptype = "";

        public List<wap2_games_TBaPay_Model> listVo = null;

        public wap2_games_TBaList_Model bookVo = null;

        public long paytype1 = 0;

        public long paytype2 = 0;

        public long paytype3 = 0;

        public long paytype4 = 0;

        public long paytype5 = 0;

        public long paytype6 = 0;

        public long paytype7 = 0;

        public long payCount = 0;

        public decimal payCountMoney = 0;

        public string p_del = "";

        public string p_isluckthr = "";

        public string p_islucktwo = "";

        public string p_isluckone = "";

        public string page = "";

        public string paytype = "";

        public string mymoney = "";

        /// <summary>
        /// min and max bound the stake, and min_ball and max_ball bound how many matches one
        /// combined bet may hold; all come from the site's config string.
        /// </summary>
        public long min = 0;

        public long max = 0;

        public long min_ball = 0;

        public long max_ball = 0;

        public long cou = 0;

        public long endTimes = 5;

        public long per = 0;

        public string MaxMoney = "0";

        public long leftTime2 = 0;

        public wap2_games_TBaPay_Temp_Model tVo = null;

        public wap2_games_TBaPay_super_Model sVo = null;

        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        public StringBuilder sb = new StringBuilder();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            ptype = GetRequestValue("ptype");
            paytype = GetRequestValue("paytype");
            id = GetRequestValue("id");
            page = GetRequestValue("page");

            if(!WapTool.IsNumeric(ptype))
                ptype = "1";

            if(!WapTool.IsNumeric(id))
                id = "0";

            // The return URL points back to super_book_View with the current ptype, id and page,
            // so after login the user lands on the same view.
            IsLogin(userid, "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + id + "&amp;page=" + page);
            LockSite();

            wap2_games_config_BLL cbll = new wap2_games_config_BLL(InstanceName);
            configVo = cbll.GetModel("gameen='ball' and siteid=" + siteid);

            #region 游戏控制
            try
            {
                // Config fields 8, 9, 10, 11, 0 and 3 are parsed into min, max, min_ball,
                // max_ball, per and cou; a missing or non-numeric field throws inside the try.
                min = Int64.Parse(WapTool.getArryString(configVo.config, '|', 8));
                max = Int64.Parse(WapTool.getArryString(configVo.config, '|', 9));
                min_ball = Int64.Parse(WapTool.getArryString(configVo.config, '|', 10));
                max_ball = Int64.Parse(WapTool.getArryString(configVo.config, '|', 11));
                per = Int64.Parse(WapTool.getArryString(configVo.config, '|', 0));
                cou = Int64.Parse(WapTool.getArryString(configVo.config, '|', 3));
                MaxMoney = WapTool.getArryString(configVo.config, '|', 4);
                // Only MaxMoney gets a soft fallback; the other fields go to the catch instead.
                if(!WapTool.IsNumeric(MaxMoney))
                    MaxMoney = "0";

                endTimes = 5;
            }
            catch(Exception)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "");
            }
            #endregion
            
            if(action == "go")
            {
                // A missing or non-numeric stake becomes "0", which then fails the range check
                // unless min is 0.
                mymoney = GetRequestValue("mymoney");
                if(!WapTool.IsNumeric(mymoney))
                    mymoney = "0";

                wap2_games_TBaPay_super_BLL sBll = new wap2_games_TBaPay_super_BLL(InstanceName);
                // Only a record with is_open=0 is taken, so a combined bet that was already placed
                // is not found again.
                sVo = sBll.GetModel(" siteid=" + siteid + " and payusid=" + userid + " and is_open=0");
                if(sVo == null)
                    ShowTipInfo("查无记录，请重新选择赛事！", "games/ball/super_index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;page=" + page + "");

                sb = new StringBuilder();
                wap2_games_TBaPay_BLL payBll = new wap2_games_TBaPay_BLL(InstanceName);
                // The single picks linked to the open record (types equals its ID) make up the
                // combined bet; kk holds how many there are.
                List<wap2_games_TBaPay_Model> payList = payBll.GetListVo("siteid=" + siteid + " and payusid=" + userid + " and types=" + sVo.ID);
                kk = payList.Count;
                // Example: with min_ball 2 and max_ball 8, three picks pass, while one pick or
                // nine picks show the tip.
                if(!(kk >= min_ball && kk <= max_ball))
                    ShowTipInfo("请最少选择" + min_ball + "场比赛，最多" + max_ball + "场比赛！", "games/ball/super_doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + id + "&amp;page=" + page);

                if(!(long.Parse(mymoney) >= min && long.Parse(mymoney) <= max))
                    ShowTipInfo("下注串串最小" + min + siteVo.sitemoneyname + "，最多" + max + siteVo.sitemoneyname + "！", "games/ball/super_doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + id + "&amp;page=" + page);

                // The stake is compared against the balance loaded for this request before any
                // debit is made.
                if(long.Parse(mymoney) > userVo.money)
                    ShowTipInfo("我的随身只有" + userVo.money + siteVo.sitemoneyname + "，不够支付！", "games/ball/super_doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + id + "&amp;page=" + page);

                // Each pick is written as "场次" plus its position, a colon and its payview,
                // followed by the "[br]----------[br]" separator, so pick 1 and pick 2 make two
                // numbered blocks.
                for(int i = 0; payList != null && i < payList.Count; i++)
                {
                    sb.Append("场次" + (i + 1));
                    sb.Append(":");
                    sb.Append(payList[i].payview);
                    sb.Append("[br]----------[br]");
                }

                // Setting is_open to 1 closes the record, so the lookup above will not pick up the
                // same combined bet again.
                sVo.payview = sb.ToString();
                sVo.is_open = 1;
                sVo.payCent = long.Parse(mymoney);
                sBll.Update(sVo);

                // The balance is lowered in SQL with money=money-stake rather than by writing back
                // a computed value, and the bank log records the same amount as a negative.
                MainBll.UpdateSQL("update [user] set money=money- " + mymoney + " where siteid=" + siteid + " and userid=" + userVo.userid + "");
                SaveBankLog(userid, "游戏下注", "-" + mymoney, userid, nickname, "球彩串串");

                INFO = "OK";
            }
        }
    }
}
