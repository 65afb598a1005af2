/*
 * Lists the current user's ball-game pay rows that have winnings and are not yet cashed, and
 * cashes them all when action is "add". The cash-out reads the matching rows, marks each one with
 * p_case=1 and adds up their p_getMoney. It then credits the rounded total to the user's balance
 * and saves a bank log and a message. The list is then reloaded with the same filter, so after a
 * cash-out it holds only rows that are still unpaid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager;
using System.Text;


namespace BralaRia.WebSite.Games.ball
{
    public partial class userWin_list : PageWap
    {
        private String InstanceName = PubConstant.GetAppString("InstanceName");

        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        
        public string action = "";

        public string linkURL = "";

        public String condition = "";
        public String ERROR = "";
        public string INFO = "";
        public string lpage = "";

        public List<wap2_games_TBaPay_Model> listVo = null;

        public StringBuilder strhtml = new StringBuilder();

        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;

        public string ptype = "";
        public string p_title = "";

        public string id = "";
        public string searchtype = "";

        public string p_active = "";
        public string toid = "";
        public string towin = "";
        public string touserid = "";

        public decimal allmoney = 0;
        public decimal allmoney2 = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckFunction("bal", 0);

            action = GetRequestValue("action");

            p_title = GetRequestValue("p_title");
            ptype = GetRequestValue("ptype");
            p_active = GetRequestValue("p_active");
            touserid = GetRequestValue("touserid");
            searchtype = GetRequestValue("searchtype");

            if (!WapTool.IsNumeric(ptype))
                ptype = "0";

            if (!WapTool.IsNumeric(id))
                id = "0";

            if (!WapTool.IsNumeric(searchtype))
                searchtype = "0";

            if (!WapTool.IsNumeric(p_active))
                p_active = "0";

            if (!WapTool.IsNumeric(touserid))
                touserid = "0";

            // The filter selects rows with p_active above 0, p_case 0 and p_getmoney above 0 for
            // this user and site.
            condition = " siteid=" + siteid + " and payusid = " + userid
            + " and p_active > 0 and p_case=0 and p_getmoney >0 ";      
            if (ptype != "0")
            {
                condition = condition + " and ptype =" + ptype;
            }
            wap2_games_TBaPay_BLL pay = new wap2_games_TBaPay_BLL(InstanceName);
            if (action == "add")
            {
                LockSite();
                listVo = pay.GetListVo(condition);
                for (int ii = 0; listVo != null && ii < listVo.Count; ii++)
                {
                    allmoney2 = allmoney2 + listVo[ii].p_getMoney;
                    // Setting p_case=1 takes the row out of the filter above, so the same win
                    // cannot be credited twice.
                    MainBll.UpdateSQL("update wap2_games_TBaPay set p_case=1 where id=" + listVo[ii].ID);
                }

                if (allmoney2 > 0)
                {
                    // "f0" formats the sum with no decimals. For example, 1250.00 becomes "1250",
                    // which goes into both the SQL update and the log.
                    string mymoney = allmoney2.ToString("f0");
                    MainBll.UpdateSQL("update [user] set money=money+" + mymoney + " where siteid=" + siteid + " and userid=" + userid);
                    // listVo.Count is the number of bets cashed in this request.
                    SaveBankLog(userid, "球彩兑奖", mymoney, userid, nickname, "共兑" + listVo.Count + "注");

                    SaveMessage(siteid, "系统消息", "球彩兑奖成功", "本次共兑" + listVo.Count + "注，总奖金:" + mymoney, userid, "", 1);
                    INFO = "OK";
                }
                else
                {
                    // "NO" means no uncashed winnings matched.
                    INFO = "NO";
                }
            }

            try
            {
                // Only this reload is inside the try block; errors from the cash-out path above
                // are not caught here.
                listVo = pay.GetListVo(condition);
            }
            catch (Exception err)
            {
                ERROR = err.ToString();
            }


        }
    }
}
