/*
 * Settles one ball match chosen by id for the current site, then pays out any parlay bets that
 * this settlement completes. On action add it reads two score values and a mode. Mode 2 refunds
 * every bet, mode 3 stores a new cutoff time and settles against it, and any other mode settles
 * against the cutoff already stored on the match. Single bets are rewritten one by one with
 * payout, status and scores before the parlay pass runs, because the parlay pass reads those
 * stored statuses and scores. Success sets INFO to OK, and any exception's text goes to ERROR.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections.Generic;
using System.Text;

using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.RuleDAT;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DAL;

namespace BralaRia.WebSite.Games.ball
{
    public partial class admin_open : PageWap
    {
        //***********************************************************************
        //开奖结算页面
        //***********************************************************************

            private string InstanceName = PubConstant.GetAppString("InstanceName");
            public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
            public string action = "";
            public string linkURL = "";
            public string condition = "";//搜索语句
            public string ERROR = "";
            public string INFO = "";
            public string lpage = "";
            public string touserid = "";//搜索用户
            public string id = "";//搜索ID
            public string towin = "";
            public StringBuilder strhtml = new StringBuilder();//content
            //分页时
            public int kk = 1;
            public int index = 0;
            //分页用变量
            public long total = 0;
            public int pageSize = 10;
            public int CurrentPage = 1;

            //投注类型
            public string ptype = "";
            public string resultone = "";
            public string resulttwo = "";
            public string iType = "";
            public string onceTime = "";

            /// <summary>
            /// The match row is loaded by site and id. Its ID scopes every update below, and its
            /// p_oncetime is the cutoff in the default settle mode.
            /// </summary>
            public wap2_games_TBaList_Model bookVo = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            //***********************************************************************
            //取值
            action = GetRequestValue("action");
            ptype = GetRequestValue("ptype");
            id = GetRequestValue("id");

            // A non-numeric ptype falls back to 1 and a non-numeric id to 0, so the long.Parse of
            // id further down always gets digits.
            if (!WapTool.IsNumeric(ptype)) ptype = "1";
            if (!WapTool.IsNumeric(id)) id = "0";

            //检查管理权限
            CheckManagerLvl("|00|01|", "", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            //***********************************************************************

            wap2_games_TBaList_BLL bllBOOK = new wap2_games_TBaList_BLL(InstanceName);
            //***********************************************************************
            //查询信息
            bookVo = bllBOOK.GetModel(siteVo.siteid, long.Parse(id));
            //***********************************************************************

            if (bookVo == null)
            {
                // The return link points to the match list and keeps the current ptype.
                ShowTipInfo("不存在此记录", "games/ball/admin_book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype);
            }

            //***********************************************************************
            //开始添加
            if (action == "add")
            {
                try
                {
                    resultone = GetRequestValue("resultone");
                    resulttwo = GetRequestValue("resulttwo");
                    iType = GetRequestValue("iType");
                    onceTime = GetRequestValue("onceTime");

                    // Refund mode gives the match row status 2 and the scores. A single statement
                    // then gives every bet on the match status 2 and sets p_getMoney to its own
                    // payCent, so no rate is computed.
                    if (iType == "2")
                    {
                        //设置正常，结算，并且开奖返回为本金
                        MainBll.UpdateSQL("update wap2_games_TBaList set p_active=2,p_result_one=" + long.Parse(resultone) + ",p_result_two=" + long.Parse(resulttwo) + " where siteid=" + siteid + " and id=" + bookVo.ID);
                        MainBll.UpdateSQL("update wap2_games_TBaPay set p_active=2,p_case=0,p_result_one=" + long.Parse(resultone) + ",p_result_two=" + long.Parse(resulttwo) + ",p_getMoney=payCent where siteid=" + siteid + " and bcid=" + bookVo.ID);
                    }
                    else
                    {
                        // Mode 3 parses onceTime before any write, so an unparseable time reaches
                        // the catch with nothing changed.
                        if (iType == "3")
                        {
                            //准备结算
                            DateTime p_oncetime = DateTime.Parse(onceTime);
                            //设置正常，准备结算
                            MainBll.UpdateSQL("update wap2_games_TBaList set p_active=3,p_oncetime='" + p_oncetime.ToString("yyyy-MM-dd HH:mm:ss") + "',p_result_one=" + long.Parse(resultone) + ",p_result_two=" + long.Parse(resulttwo) + " where siteid=" + siteid + " and id=" + bookVo.ID);

                            //准备结算
                            wap2_games_TBaPay_BLL bllBet = new wap2_games_TBaPay_BLL(InstanceName);
                            // Fetches all bets on this match for the site. Each is updated
                            // separately so each can get its own outcome.
                            List<wap2_games_TBaPay_Model> listVo = bllBet.GetListVo("siteid=" + siteid + " and bcid=" + bookVo.ID);
                            for (int i = 0; listVo != null && i < listVo.Count; i++)
                            {
                                TimeSpan mm = p_oncetime - listVo[i].paytimes;
                                {
                                    // Only bets placed strictly before the cutoff are paid by
                                    // result. For example, with a cutoff of 20:00, a bet at 19:59
                                    // gets payCent times the rate for its bet type, lines and the
                                    // two scores, with status 1. A bet at 20:00 or later gets its
                                    // stake back with status 2.
                                    if (mm.TotalSeconds > 0)
                                    {
                                        listVo[i].p_getMoney = listVo[i].payCent * GamesClassManager.Tool.GetBallPayRate(listVo[i].PayType, listVo[i].payonLuone, listVo[i].payonLutwo, listVo[i].payonLuthr, listVo[i].p_pk, listVo[i].p_pn, listVo[i].p_dx_pk, long.Parse(resultone), long.Parse(resulttwo));//按赛果结算
                                        listVo[i].p_active = 1;
                                    }
                                    else
                                    {
                                        listVo[i].p_getMoney = listVo[i].payCent;//退回金额
                                        listVo[i].p_active = 2;
                                    }
                                }
                                // Every bet, paid or refunded, gets p_case 0 and the two scores,
                                // which the parlay pass later reads from these rows.
                                listVo[i].p_case = 0;
                                listVo[i].p_result_one = long.Parse(resultone);
                                listVo[i].p_result_two = long.Parse(resulttwo);
                                bllBet.Update(listVo[i]);

                            }


                        }
                        else
                        {
                            //设置正常，结算
                            MainBll.UpdateSQL("update wap2_games_TBaList set p_active=1,p_result_one=" + long.Parse(resultone) + ",p_result_two=" + long.Parse(resulttwo) + " where siteid=" + siteid + " and id=" + bookVo.ID);

                            //准备结算
                            wap2_games_TBaPay_BLL bllBet = new wap2_games_TBaPay_BLL(InstanceName);
                            // In the default settle mode the match row has just been set to status
                            // 1 with the scores. The bets below are judged against the cutoff on
                            // the loaded match, not a posted one.
                            List<wap2_games_TBaPay_Model> listVo = bllBet.GetListVo("siteid=" + siteid + " and bcid=" + bookVo.ID);
                            for (int i = 0; listVo != null && i < listVo.Count; i++)
                            {
                                {
                                    // Uses the same cutoff rule as the mode 3 loop, but measured
                                    // from bookVo.p_oncetime as read at the start of this request.
                                    TimeSpan mm = bookVo.p_oncetime - listVo[i].paytimes;
                                    if (mm.TotalSeconds > 0)
                                    {
                                        listVo[i].p_getMoney = listVo[i].payCent * GamesClassManager.Tool.GetBallPayRate(listVo[i].PayType, listVo[i].payonLuone, listVo[i].payonLutwo, listVo[i].payonLuthr, listVo[i].p_pk, listVo[i].p_pn, listVo[i].p_dx_pk, long.Parse(resultone), long.Parse(resulttwo));//按赛果结算
                                        listVo[i].p_active = 1;
                                    }
                                    else
                                    {
                                        listVo[i].p_getMoney = listVo[i].payCent;//退回金额
                                        listVo[i].p_active = 2;
                                    }
                                    
                                }
                                listVo[i].p_case = 0;
                                listVo[i].p_result_one = long.Parse(resultone);
                                listVo[i].p_result_two = long.Parse(resulttwo);
                                bllBet.Update(listVo[i]);

                            }


                        }
                    }

                    //串串：所有场次都已结算的注单，按各场每注返还的倍数连乘派奖（退回的场次算1倍）
                    wap2_games_TBaPay_super_BLL bllSuper = new wap2_games_TBaPay_super_BLL(InstanceName);
                    wap2_games_TBaPay_BLL bllLeg = new wap2_games_TBaPay_BLL(InstanceName);
                    // Selects open parlay bets (is_open 1, status 0) on this site that have at
                    // least one leg on this match. Parlays without a leg here are not touched.
                    foreach (wap2_games_TBaPay_super_Model sVo in bllSuper.GetListVo("siteid=" + siteid + " and is_open=1 and p_active=0 and id in (select types from wap2_games_TBaPay where siteid=" + siteid + " and bcid=" + bookVo.ID + ")"))
                    {
                        List<wap2_games_TBaPay_Model> legs = bllLeg.GetListVo("siteid=" + siteid + " and types=" + sVo.ID);
                        // A parlay with any leg still at status 0 waits. It is paid only when the
                        // last of its matches is settled, whichever match that is.
                        if (legs.Exists(x => x.p_active == 0)) continue;
                        decimal rate = 1;
                        foreach (wap2_games_TBaPay_Model x in legs)
                            rate *= x.p_active == 2 ? 1 : GamesClassManager.Tool.GetBallPayRate(x.PayType, x.payonLuone, x.payonLutwo, x.payonLuthr, x.p_pk, x.p_pn, x.p_dx_pk, x.p_result_one, x.p_result_two);
                        sVo.p_getMoney = sVo.payCent * rate;
                        sVo.p_active = 1;
                        // Status 1 takes the parlay out of the status 0 filter above, so settling
                        // another of its matches later does not pay it again.
                        bllSuper.Update(sVo);
                    }

                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    ERROR = ex.ToString();
                }
            }
        }

    }
}
