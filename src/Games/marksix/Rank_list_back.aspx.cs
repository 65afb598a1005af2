/*
 * Pays a rebate to players taken from this site's MarkSix rank list. After a manager-level check,
 * a gomod request gets ranked users filtered by type, with num passed as the list size. Each user
 * is credited per percent of the absolute value of their rankMoney. A bank log entry and a system
 * message built from the message template are written for each user. INFO becomes OK when the loop
 * finishes, and ERROR holds the exception text otherwise.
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

namespace BralaRia.WebSite.Games.MarkSix
{
    public partial class Rank_list_back : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "", page = "";
        public string INFO = "", ERROR = "";
        public string type = "", num = "", per = "", message = "";
        public List<wap2_games_rank_Model> listVo = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            type = GetRequestValue("type");
            num = GetRequestValue("num");
            per = GetRequestValue("per");
            message = GetRequestValue("message");
            IsCheckManagerLvl("|00|01|", "", "games/MarkSix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);

            if (action == "gomod")
            {
                try
                {
                    if (!WapTool.IsNumeric(num)) num = "0";
                    if (!WapTool.IsNumeric(per)) per = "0";
                    // A zero rate is reported through ShowTipInfo before any payout is computed.
                    if (per == "0")
                    {
                        ShowTipInfo("返奖比率不能为0！", "games/MarkSix/rank_list_back.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                    }
                    wap2_games_rank_BLL bll = new wap2_games_rank_BLL(InstanceName);
                    string strWhere = " siteid=" + siteid + " and gameen='MarkSix' ";
                    // Type 0 keeps rows with rankTimes above 0, type 1 rows with positive
                    // rankMoney and type 2 rows with negative rankMoney; any other value adds no
                    // condition.
                    if (type == "0")
                    {
                        strWhere += " and rankTimes >0 ";
                    }
                    else if (type == "1")
                    {
                        strWhere += " and rankMoney >0 ";
                    }
                    else if (type == "2")
                    {
                        strWhere += " and rankMoney < 0 ";
                    }
                    listVo = bll.GetListVo(strWhere, int.Parse(num));
                    int index = 0;
                    while (listVo != null && index < listVo.Count)
                    {
                        // Math.Abs gives a positive credit whatever the sign of rankMoney, and
                        // integer division truncates: -250 at per 10 gives 250*10/100 = 25, while
                        // 15 at per 10 gives 150/100 = 1.
                        long Money = Math.Abs(listVo[index].rankMoney) * long.Parse(per) / 100;
                        //更新用户游戏币
                        MainBll.UpdateSQL("update [user] set money=money+" + Money + " where siteid=" + siteid + " and userid=" + listVo[index].userid);

                        // The log records the current manager's userid and nickname as the
                        // operator, with the rate in the note.
                        SaveBankLog(listVo[index].userid.ToString(), "游戏返利", Money.ToString(), userid, nickname, "博彩返" + per + "%");
                        // [per] and [money] in the posted template are replaced with the rate and
                        // this user's amount, so [money] becomes 25 in the example above.
                        SaveMessage(siteid, "系统消息", "博彩返利", message.Replace("[per]", per).Replace("[money]", Money.ToString()), listVo[index].userid.ToString(), "", 1);

                        index++;
                    }
                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }
    }
}
