/*
 * Loads one ball-game record for a site manager, applies any deletion or lucky-flag changes sent
 * in the query string, and then sums that record's bets for display. The manager-level check comes
 * first, then the flag updates, then the record is read, so the loaded record already shows any
 * change made in the same request. The bet rows come from GetListType7_countVo. They are summed
 * into an overall count and amount, and split by PayType into the paytype1–paytype7 fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Jk;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.ball
{
    public class admin_modify : PageWap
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

        /// <summary>
        /// Bet summary rows for the loaded record, filled by GetListType7_countVo; each row's ID
        /// and payCent are read as per-type totals, not as single bets.
        /// </summary>
        public List<wap2_games_TBaPay_Model> listVo = null;

        public wap2_games_TBaList_Model bookVo = null;
        
        /// <summary>
        /// Each paytypeN keeps the ID value of the row whose PayType equals N, and stays 0 when no
        /// such row comes back.
        /// </summary>
        public long paytype1 = 0;

        public long paytype2 = 0;

        public long paytype3 = 0;

        public long paytype4 = 0;

        public long paytype5 = 0;

        public long paytype6 = 0;

        public long paytype7 = 0;

        /// <summary>
        /// payCount and payCountMoney add up every returned row, including rows whose PayType is
        /// outside 1–7.
        /// </summary>
        public long payCount = 0;

        public decimal payCountMoney = 0;

        public string p_del = "";

        public string p_isluckthr = "";

        public string p_islucktwo = "";

        public string p_isluckone = "";
        
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            ptype = GetRequestValue("ptype");
            id = GetRequestValue("id");

            p_del = GetRequestValue("p_del");
            p_isluckone = GetRequestValue("p_isluckone");
            p_islucktwo = GetRequestValue("p_islucktwo");
            p_isluckthr = GetRequestValue("p_isluckthr");

            // Non-numeric input falls back to ptype "1" and id "0", so the later Int64.Parse(id)
            // gets a number.
            if(!WapTool.IsNumeric(ptype))
                ptype = "1";

            if(!WapTool.IsNumeric(id))
                id = "0";

            // The level check runs before any update, so only managers at the listed levels reach
            // the SQL below.
            CheckManagerLvl("|00|01|", "", "games/ball/admin_book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "");

            // Each flag is handled on its own: any numeric flag in the query becomes its own
            // UPDATE on the same row, so one request can set several flags at once.
            if(WapTool.IsNumeric(p_del))
            {
                MainBll.UpdateSQL("update wap2_games_TBaList set p_del=" + p_del + " where siteid=" + siteid + " and id=" + id + "");
            }
            if(WapTool.IsNumeric(p_isluckone))
            {
                MainBll.UpdateSQL("update wap2_games_TBaList set p_isluckone=" + p_isluckone + " where siteid=" + siteid + " and id=" + id + "");
            }
            if(WapTool.IsNumeric(p_islucktwo))
            {
                MainBll.UpdateSQL("update wap2_games_TBaList set p_islucktwo=" + p_islucktwo + " where siteid=" + siteid + " and id=" + id + "");
            }
            if(WapTool.IsNumeric(p_isluckthr))
            {
                MainBll.UpdateSQL("update wap2_games_TBaList set p_isluckthr=" + p_isluckthr + " where siteid=" + siteid + " and id=" + id + "");
            }
            
            // Read after the updates so the page shows the values just written.
            wap2_games_TBaList_BLL bookBll = new wap2_games_TBaList_BLL(InstanceName);
            bookVo = bookBll.GetModel(siteVo.siteid, Int64.Parse(id));
            if(bookVo == null)
                ShowTipInfo("不存在此记录", "games/ball/admin_book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "");

            #region 投注
            wap2_games_TBaPay_BLL payBll = new wap2_games_TBaPay_BLL(InstanceName);

            listVo = payBll.GetListType7_countVo(siteVo.siteid, bookVo.ID);

            // Example: rows (PayType 1, ID 3, payCent 300) and (PayType 2, ID 5, payCent 200) give
            // payCount 8, payCountMoney 500, paytype1 3 and paytype2 5.
            for(int i = 0; listVo != null && i < listVo.Count; i++)
            {
                payCount += listVo[i].ID;
                payCountMoney += listVo[i].payCent;

                // If two rows share a PayType, the later row's ID overwrites the earlier one in
                // paytypeN, while both still count toward payCount.
                if(listVo[i].PayType == 1)
                {
                    paytype1 = listVo[i].ID;
                }
                else if(listVo[i].PayType == 2)
                {
                    paytype2 = listVo[i].ID;
                }
                else if(listVo[i].PayType == 3)
                {
                    paytype3 = listVo[i].ID;
                }
                else if(listVo[i].PayType == 4)
                {
                    paytype4 = listVo[i].ID;
                }
                else if(listVo[i].PayType == 5)
                {
                    paytype5 = listVo[i].ID;
                }
                else if(listVo[i].PayType == 6)
                {
                    paytype6 = listVo[i].ID;
                }
                else if(listVo[i].PayType == 7)
                {
                    paytype7 = listVo[i].ID;
                }
            }
            #endregion
        }

    }
}
