/*
 * Lets a site manager pay a percentage rebate to players in the happyTen games rank. With action
 * gomod, it builds a filter on the site's happyTen rank rows by type and fetches them, passing num
 * along. For each row it credits |rankMoney| × per / 100, writes a bank log entry that names the
 * current manager and sends a templated system message. INFO becomes OK after the loop, and any
 * exception sets ERROR.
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
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.BLL.call;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.LTP.Net;
using BralaRia.Common.Encrypt;
using BralaRia.ClassManager.LTP.Net.Common;
using BralaRia.Common;
using BralaRia.Games;

namespace BralaRia.WebSite.Games.happyTen
{
    public partial class Rank_list_back : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");

        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public string type = "";
        public string num = "";
        public string per = "";
        public string message = "";
        public List<wap2_games_rank_Model> listVo = null;


        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            type = GetRequestValue("type");
            num = GetRequestValue("num");
            per = GetRequestValue("per");
            message = GetRequestValue("message");
            // The manager-level check runs before any parameter is used, and its target is the
            // happyTen index page.
            IsCheckManagerLvl("|00|01|", "", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);

            if (action == "gomod")
            {
                try
                {
                    // Non-numeric num or per become '0'. A per of 0 is refused because every
                    // payout would then be 0.
                    if (!WapTool.IsNumeric(num)) num = "0";
                    if (!WapTool.IsNumeric(per)) per = "0";
                    if (per == "0")
                    {
                        ShowTipInfo("返奖比率不能为0！", "games/happyTen/rank_list_back.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                    }
                    wap2_games_rank_BLL bll = new wap2_games_rank_BLL(InstanceName);
                    string wheresql = " siteid=" + siteid + " and gameen='happyTen' ";
                    // Type 0 keeps rows with rankTimes above zero, type 1 keeps positive rankMoney
                    // and type 2 keeps negative rankMoney. Any other value adds no filter beyond
                    // site and game.
                    if (type == "0")
                    {
                        wheresql += " and rankTimes >0 ";
                    }
                    else if (type == "1")
                    {
                        wheresql += " and rankMoney >0 ";
                    }
                    else if (type == "2")
                    {
                        wheresql += " and rankMoney < 0 ";
                    }
                    listVo = bll.GetListVo(wheresql, int.Parse(num));
                    for (int i = 0; listVo != null && i < listVo.Count; i++)
                    {
                        //发奖
                        long getMoney = Math.Abs(listVo[i].rankMoney) * long.Parse(per) / 100;
                        // Because of Math.Abs, losing rows also earn a positive rebate: rankMoney
                        // -3000 at per 10 credits 300. The division truncates, so rankMoney 15 at
                        // per 10 credits 1.
                        MainBll.UpdateSQL("update [user] set money=money+" + getMoney + " where siteid=" + siteid + " and userid=" + listVo[i].userid);
                        // The log names the manager who is paying as the counterparty, and per
                        // appears in the note.
                        SaveBankLog(listVo[i].userid.ToString(), "游戏返利", getMoney.ToString(), userid, nickname, "快乐十分返" + per + "%");
                        // The message template may contain [per] and [money], which are replaced
                        // with the percentage and this player's amount.
                        SaveMessage(siteid, "系统消息", "快乐十分返利", message.Replace("[per]", per).Replace("[money]", getMoney.ToString()), listVo[i].userid.ToString(), "", 1);
                    }
                    // Each row is credited, logged and messaged in turn. An exception partway
                    // through leaves earlier players already paid and INFO unset.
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
