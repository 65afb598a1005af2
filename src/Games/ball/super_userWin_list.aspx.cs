/*
 * Lists and claims the current user's unclaimed winning ball-game super tickets. The condition
 * matches this site's rows paid by the user that are active, not yet claimed (p_case=0) and have a
 * positive p_getmoney. With action=add, each matching row is marked claimed, the winnings are
 * summed and credited in one update to the user's money, and a bank log entry and a system message
 * are written. INFO is then OK, or NO when nothing matched. The list is reloaded afterwards with
 * the same condition, so claimed rows no longer show.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;

using System.Collections.Generic;
using System.Text;

namespace BralaRia.WebSite.Games.ball
{
    public partial class super_userWin_list : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");

        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string lpage = "";

        public string toid = "";
        public string towin = "";
        

        public List<wap2_games_TBaPay_super_Model> listVo = null;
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

            // Each value that is not numeric is replaced with "0". The claim condition below uses
            // none of them.
            if (!WapTool.IsNumeric(ptype)) ptype = "0";
            if (!WapTool.IsNumeric(id)) id = "0";
            if (!WapTool.IsNumeric(searchtype)) searchtype = "0";

            if (!WapTool.IsNumeric(p_active)) p_active = "0";
            if (!WapTool.IsNumeric(touserid)) touserid = "0";

            //-------------
            condition = " siteid=" + siteid + " and payusid = "+ userid+" and p_active > 0 and p_case=0 and p_getmoney >0 ";
            wap2_games_TBaPay_super_BLL BLL = new wap2_games_TBaPay_super_BLL(InstanceName);


            if (action == "add")
            {
                LockSite();
                listVo = BLL.GetListVo(condition);

                // Each row's p_getMoney adds to allmoney2, and the row is set to p_case=1 right
                // away. That takes it out of the condition, so a later claim cannot count it
                // again.
                for (int i = 0; i < listVo.Count; i++)
                {
 
                    allmoney2 = allmoney2 + listVo[i].p_getMoney;

                    MainBll.UpdateSQL("update wap2_games_TBaPay_super set p_case=1 where id=" + listVo[i].ID);

                }

                if (allmoney2 > 0)
                {
                    // The "f0" format drops the decimals with rounding, so 150.75 is credited as
                    // "151". The same string goes into the balance update, the log and the
                    // message.
                    string mymoney = allmoney2.ToString("f0");

                    MainBll.UpdateSQL("update [user] set money=money+" + mymoney + " where siteid=" + siteid + " and userid=" + userid);

                    // listVo.Count is the number of rows just claimed, and it appears in both the
                    // log text and the message.
                    SaveBankLog(userid, "球彩串串兑奖", mymoney, userid, nickname, "共兑" + listVo.Count + "注");

                    SaveMessage(siteid, "系统消息", "球彩串串兑奖成功", "本次共兑" + listVo.Count + "注，总奖金:" + mymoney, userid, "", 1);

                    INFO = "OK";
                }
                else
                {
                    // The condition only matches rows with a positive p_getmoney, so a zero total
                    // means no row matched and nothing was credited.
                    INFO = "NO";
                }
            }
            //-------------
            try
            {
                // This reload uses the same condition, so after a claim only rows still at
                // p_case=0 come back. If it throws, listVo keeps the claimed list on add and stays
                // null otherwise.
                listVo = BLL.GetListVo(condition);

                
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }

        }
    }
}
