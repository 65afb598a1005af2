/*
 * Pays a rebate to players listed in the waBao rank table of the current site, for managers. On
 * action gomod it picks rank rows by type and works out each player's share as a percentage of the
 * absolute rankMoney. For each player it adds the money, writes a bank log entry with the acting
 * manager as operator, and sends a system message. INFO becomes OK after the loop. An exception's
 * text, passed through WapTool.ErrorToString, goes to ERROR.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.RuleDAT;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DAL;

namespace BralaRia.WebSite.Games.waBao
{
    public partial class Rank_list_back : PageWap
    {
        //***********************************************************************
        //发放排榜奖励
        //***********************************************************************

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

            //信息
            public List<wap2_games_rank_Model> listVo = null;//显示信息

        protected void Page_Load(object sender, EventArgs e)
        {
            //***********************************************************************
            //取值
            action = GetRequestValue("action");
            type = GetRequestValue("type");
            num = GetRequestValue("num");
            per = GetRequestValue("per");
            message = GetRequestValue("message");

            //检查管理权限
            CheckManagerLvl("|00|01|", "", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);



            //***********************************************************************
            //开始添加
            if (action == "gomod")
            {
                try
                {
                    // Non-numeric count and rate become 0, and a 0 rate then triggers the tip
                    // below.
                    if (!WapTool.IsNumeric(num)) num = "0";
                    if (!WapTool.IsNumeric(per)) per = "0";

                    //返奖比率
                    if (per == "0")
                    {
                        ShowTipInfo("返奖比率不能为0！", "games/waBao/rank_list_back.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                    }
                    //***********************************************************************
                    //发放
                    wap2_games_rank_BLL bll = new wap2_games_rank_BLL(InstanceName);
                    //***********************************************************************
                    //查询
                    string condition = " siteid=" + siteid + " and gameen='waBao' ";
                    // type 0 selects players with rankTimes above 0, type 1 those with positive
                    // rankMoney, and type 2 those with negative rankMoney. Any other value adds no
                    // extra filter.
                    if (type == "0")
                    {
                        condition += " and rankTimes >0 ";
                    }
                    else
                    {
                        if (type == "1")
                        {
                            condition += " and rankMoney >0 ";
                        }
                        else
                        {
                            if (type == "2")
                            {
                                condition += " and rankMoney < 0 ";
                            }
                        }
                    }
                    // num, 0 when the posted value was not numeric, is passed as the second
                    // argument of GetListVo alongside the filter.
                    listVo = bll.GetListVo(condition, int.Parse(num));
                    //***********************************************************************
                    //给奖
                    for (int i = 0; listVo != null && i < listVo.Count; i++)
                    {
                        // Integer arithmetic truncates. rankMoney -2500 at per 10 gives 250, and
                        // rankMoney 15 at per 10 gives 150 / 100 = 1.
                        long getMoney = Math.Abs(listVo[i].rankMoney) * long.Parse(per) / 100;

                        // The credit, bank log and message run per player, so a failure midway
                        // leaves earlier players already paid.
                        MainBll.UpdateSQL("update [user] set money=money+" + getMoney + " where siteid=" + siteid + " and userid=" + listVo[i].userid);
                        SaveBankLog(listVo[i].userid.ToString(), "游戏返利"  , getMoney.ToString(), userid, nickname, "挖宝返" + per + "%");
                        // The manager's message text may hold [per] and [money], which are
                        // replaced here by the rate and this player's amount.
                        SaveMessage(siteid, "系统消息", "挖宝竟猜返利", message.Replace("[per]", per).Replace("[money]", getMoney.ToString()), listVo[i].userid.ToString(), "", 1);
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
