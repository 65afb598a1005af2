/*
 * Shows the logged-in user's winning mark-six bets that still have attribute 0 and, on action
 * "add", pays out their combined winnings. Each bet is first switched to attribute 1 through
 * MarkBetClaimed, and only bets that this call actually switched are added to the sum, so a bet
 * already switched by another request is not paid again. The sum is added to the user's money with
 * a bank log entry and a system message, and INFO is set to "OK" or "NO". The list is then
 * reloaded with the same condition and, when site default 33 is "1", the bettors' user records are
 * fetched for ShowNickName_color.
 */
using System;
using System.Data;
using System.Text;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.PubStruct;
using BralaRia.ClassManager.DBUtility;
namespace BralaRia.WebSite.Games.marksix
{
    public partial class book_user_win : PageWap
    {
        #region ===================== 参数定义 =====================
        private string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string lpage = "";
        /// <summary>
        /// Running total of the winnings claimed in this request, in whole units.
        /// </summary>
        public long allmoney = 0;
        public System.Collections.Generic.List<wap2_games_MarkSix_bet_Model> listVo = null;

        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;

        public long total = 0;
        public int pageSize = 10; //条数
        public int CurrentPage = 1;//当前分页页码

        public string content = "";
        public string tostate = "";
        public string touserid = "";
        public string toyear = System.DateTime.Now.Year.ToString();
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";
        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";

        public System.Collections.Generic.List<user_Model> userListVo_IDName = null;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");
            content = base.GetRequestValue("content");
            tostate = base.GetRequestValue("tostate");
            touserid = base.GetRequestValue("touserid");
            toyear = base.GetRequestValue("toyear");
            // The login check comes before userid is used to build the condition.
            this.IsLogin(userid, "");
            condition = " siteid=" + this.siteid;
            condition = condition + " and userid=" + this.userid;
            // Limits the list to this user's bets with state 1, getmoney above 0 and attribute 0,
            // which is the same set that tostate 4 selects on the bet list page.
            condition = condition + " and state = 1 and getmoney > 0 and attribute=0";
            wap2_games_MarkSix_bet_BLL listBll = new wap2_games_MarkSix_bet_BLL(this.InstanceName);
            //业务执行
            if (action == "add")
            {
                allmoney = 0;
                long claimedCount = 0;
                // Loads all matching bets in one list, without paging.
                listVo = listBll.GetListVo_ALL(condition);
                for (int i = 0; listVo != null && i < listVo.Count; i++)
                {
                    // A bet counts only if this call switched it from attribute 0 to 1; false
                    // means another request switched it first.
                    if (MarkBetClaimed(listVo[i].id))
                    {
                        // For example, two bets with GetMoney 120 and 80 that are both switched
                        // give allmoney 200 and claimedCount 2.
                        allmoney = allmoney + listVo[i].GetMoney;
                        claimedCount++;
                    }
                }
                // The sum is 0 when the list was empty or no bet was switched here; then nothing
                // is credited and INFO is "NO".
                if (allmoney > 0)
                {
                    // The addition is done in SQL with money=money+…, so the current balance is
                    // not read first; "f0" writes the long as plain digits.
                    this.MainBll.UpdateSQL("update [user] set money=money+" + allmoney.ToString("f0") + " where siteid=" + this.siteid + " and userid=" + this.userid + "");
                    this.SaveBankLog(userid, "博彩兑奖", allmoney.ToString("f0"), userid, nickname, "共兑" + claimedCount + "注");
                    this.SaveMessage(this.siteid, "系统消息", "博彩兑奖成功", "本次共兑" + claimedCount + "注，总奖金:" + allmoney.ToString("f0"), this.userid, "", 1);

                    INFO = "OK";
                }
                else
                {
                    INFO = "NO";
                }

            }
            //基本信息
            try
            {
                // Reloaded after any claim, so bets just switched to attribute 1 no longer match
                // the condition and drop out of the list.
                listVo = listBll.GetListVo_ALL(condition);
                //显示归属
                string sdefault33 = WapTool.GetSiteDefault(siteVo.Version, 33);
                if (sdefault33 == "1")
                {
                    if (listVo != null)
                    {
                        StringBuilder sbuilder = new StringBuilder();
                        //处理连接问题
                        sbuilder.Append("siteid=" + this.siteid + " and userid in(");
                        for (int i = 0; listVo != null && i < listVo.Count; i++)
                        {
                            sbuilder.Append(listVo[i].userid);
                            sbuilder.Append(",");
                        }
                        // The closing 0 ends the id list after the last comma, e.g. "in(5,5,0)"
                        // when both bets belong to user 5.
                        sbuilder.Append("0)");
                        //获取
                        userListVo_IDName = MainBll.GetUserListVo(50, 1, sbuilder.ToString(), "*", "userid", 50, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ERROR = ex.ToString();
            }
        }

        /// <summary>
        /// 将未兑奖的注单标记为已兑奖，返回本次是否由当前请求完成标记
        /// </summary>
        private bool MarkBetClaimed(long betId)
        {
            // The update changes the row only while attribute is still 0, and the same batch
            // returns @@ROWCOUNT: 1 when this call switched the bet, 0 when it was already 1.
            DataSet ds = BralaRia.ClassManager.ExUtility.DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text,
                "update wap2_games_MarkSix_bet set attribute=1 where id=" + betId + " and attribute=0; select @@ROWCOUNT");
            // Returns false when no table or row comes back, so the bet is not added to the sum.
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0
                && Convert.ToInt64(ds.Tables[0].Rows[0][0]) > 0;
        }

        /// <summary>
        /// 显示带样式的昵称
        /// </summary>
        public string ShowNickName_color(long userid, string nickname)
        {
            // Without a user list the name is returned as given; otherwise the first matching
            // userid's idname styles it, and with no match the input is returned.
            if (userListVo_IDName == null)
            {
                return nickname;
            }
            for (int i = 0; i < userListVo_IDName.Count; i++)
            {
                if (userListVo_IDName[i].userid == userid)
                {
                    nickname = WapTool.GetColorNickName(userListVo_IDName[i].idname, nickname, lang, ver);
                    break;
                }
            }
            return nickname;

        }
    }
}
