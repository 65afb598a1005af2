/*
 * Places one bet on a period of the quankun game for the logged-in user. The period id, chosen
 * point and stake come from the request. The page first checks the login, the game's
 * pipe-separated site config, whether the period exists and is still open, how much time is left,
 * and how many bets the user has already placed. When action is "gomod" and the stake passes its
 * checks, the code inserts a bet row, deducts the stake, logs it, and adds the stake to the
 * config's daily and running totals and to the period's pool for that point. INFO and ERROR report
 * the outcome to the page, while other stops go through ShowTipInfo.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;

namespace BralaRia.WebSite.Games.quankun
{
    public class doit : BralaRia.WebSite.PageWap
    {
        /// <summary>
        /// Read from app settings and passed to every BLL constructor below, so all three data
        /// objects work against the same instance.
        /// </summary>
        private string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");

        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        /// <summary>
        /// Per-period stake cap for one user, taken from config field 14; a non-numeric value
        /// becomes "0", which turns the cap check off.
        /// </summary>
        public string MaxMoney = "0";
        public string mymoney = "";
        public string myquankun = "";
        public BralaRia.ClassManager.Model.wap2_games_config_Model configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();
        public BralaRia.ClassManager.Model.wap2_games_quankun_Model bookVo = new BralaRia.ClassManager.Model.wap2_games_quankun_Model();
        public BralaRia.ClassManager.Model.wap2_games_quankunUser_Model addVo = new BralaRia.ClassManager.Model.wap2_games_quankunUser_Model();

        /// <summary>
        /// min and max bound a single stake (config fields 8 and 9), tol is the running total from
        /// field 10 that is written back increased by the stake, and cou limits bets per period
        /// (field 13).
        /// </summary>
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public long leftTime = 0;
        public long tol = 0;
        public string id = "";
        public long cou = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            // A non-numeric id is replaced by "0", so only a numeric value reaches the period
            // filter strings and the long.Parse(id) below.
            if (WapTool.IsNumeric(id) == false) id = "0";
            myquankun = GetRequestValue("myquankun");

            IsLogin(userid, GetUrlQueryString());
            LockSite();


            BralaRia.ClassManager.BLL.wap2_games_config_BLL configBll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);
            // Looks up the config row by game key and current site; all limits below are parsed
            // from its config string.
            configVo = configBll.GetModel("gameen='quankun' and siteid=" + siteid);

            try
            {
                MaxMoney = WapTool.getArryString(configVo.config, '|', 14);
                if (WapTool.IsNumeric(MaxMoney) == false) MaxMoney = "0";

                // If field 8, 9, 0 or 10 is not a plain integer, long.Parse throws and the catch
                // shows the not-configured message.
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 8));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 9));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                tol = long.Parse(WapTool.getArryString(configVo.config, '|', 10));
                // A missing or non-numeric field 13 falls back to a limit of five bets per period.
                if (!WapTool.IsNumeric(WapTool.getArryString(configVo.config, '|', 13)))
                {
                    cou = 5;
                }
                else
                {
                    cou = long.Parse(WapTool.getArryString(configVo.config, '|', 13));
                }
            }
            catch (Exception ee)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }



            BralaRia.ClassManager.BLL.wap2_games_quankun_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_quankun_BLL(InstanceName);
            bookVo = bookBll.GetModel("siteid=" + siteid + " and periodID=" + id);
            if (bookVo == null)
            {
                ShowTipInfo("不存在此期！", "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else
            {
                // A non-empty Result means the period has already been drawn, so no further bets
                // are accepted.
                if (bookVo.Result != "")
                {
                    ShowTipInfo("此期已结束", "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
            }
            TimeSpan leftTimeSpan = bookVo.endTime - DateTime.Now;
            // Cuts the seconds at the decimal point rather than rounding, so 9.8 seconds left
            // becomes 9 and is rejected by the check below.
            leftTime = long.Parse((leftTimeSpan.TotalSeconds.ToString()).Split('.')[0]);
            if (leftTime < 10)
            {
                ShowTipInfo("最后10秒不能投注了！", "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            BralaRia.ClassManager.BLL.wap2_games_quankunUser_BLL addBll = new BralaRia.ClassManager.BLL.wap2_games_quankunUser_BLL(InstanceName);

            // Counts this user's existing bet rows for the period; this is compared against cou.
            long count = addBll.GetListCount("siteid=" + siteid + " and userid=" + userid + " and  periodID=" + id);
            //限制投注
            if (cou != 0 && count >= cou)
            {
                ShowTipInfo("每期最多下" + cou + "注！您已下" + count + "注了！", "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }


            if (action == "gomod")
            {
                try
                {
                    long countmoney = 0;

                    mymoney = GetRequestValue("mymoney");
                    // Any point value outside "1" to "6" is silently changed to "1", so the bet
                    // always lands in one of the six pools.
                    if (myquankun != "1" && myquankun != "2" && myquankun != "3" && myquankun != "4" && myquankun != "5" && myquankun != "6") myquankun = "1";



                    // A non-numeric stake becomes "0" and is reported as NUMBER, the same code
                    // used for out-of-range stakes.
                    if (WapTool.IsNumeric(mymoney) == false) mymoney = "0";
                    if (mymoney == "0")
                    {
                        INFO = "NUMBER";
                    }
                    else
                    {
                        // The balance check runs before the min/max checks, so a stake the user
                        // cannot afford reports NOMONEY even if it is also out of range.
                        if (userVo.money < long.Parse(mymoney))
                        {
                            INFO = "NOMONEY";
                        }
                        else
                        {
                            if (long.Parse(mymoney) < min)
                            {
                                INFO = "NUMBER";
                            }
                            else
                            {
                                if (long.Parse(mymoney) > max)
                                {
                                    INFO = "NUMBER";
                                }
                                else
                                {
                                    if (MaxMoney != "0")
                                    {
                                        // Sums the stakes this user already placed in the period.
                                        // With MaxMoney 1000, 800 already staked and a new stake
                                        // of 300, the total of 1100 is over the cap and the tip is
                                        // shown.
                                        countmoney = addBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  periodID=" + id);
                                        if (countmoney + long.Parse(mymoney) > long.Parse(MaxMoney))
                                        {
                                            ShowTipInfo("每期最多投" + MaxMoney + "币！您已投" + countmoney + "币了，加上本次投注币已超过最大限额！", "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                                        }

                                    }

                                    addVo.siteid = siteVo.siteid;
                                    addVo.userid = userVo.userid;
                                    addVo.nickname = userVo.nickname;
                                    addVo.periodID = long.Parse(id);
                                    addVo.types = long.Parse(myquankun);
                                    addVo.typesName = myquankun + "点";
                                    addVo.myMoney = long.Parse(mymoney);
                                    addVo.getMoney = 0;


                                    // The bet row is written first, then the stake is subtracted
                                    // in the database, and only then is the user reloaded for
                                    // display.
                                    addBll.Add(addVo);
                                    MainBll.UpdateSQL("update [user] set money=money- " + mymoney + " where siteid=" + siteid + " and userid=" + userVo.userid);
                                    userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the bet
                                    // The log records the stake as a negative amount against the
                                    // user's own id.
                                    SaveBankLog(userid, "游戏下注", "-" + mymoney, userid, nickname, "乾坤宝下注");

                                    //更改配置信息中的今日数据
                                    if (configVo.updateTime.Date == DateTime.Now.Date)
                                    {
                                        configVo.todayTimes = configVo.todayTimes + 1;
                                        configVo.todayMoney = configVo.todayMoney + long.Parse(mymoney);
                                    }
                                    else
                                    {
                                        configVo.todayTimes = 1;
                                        configVo.todayMoney = long.Parse(mymoney);
                                        configVo.updateTime = DateTime.Now;
                                    }
                                    // Rewrites config field 10 with tol plus the stake. Since tol
                                    // was parsed at page load, a tol of 5000 and a stake of 200
                                    // store "5200".
                                    configVo.config = GamesClassManager.Tool.UpdateData(configVo.config, '|', 10, (tol + long.Parse(mymoney)).ToString());
                                    configBll.Update(configVo);

                                    // Adds the stake to the pool of the chosen point; exactly one
                                    // of the six branches matches because myquankun was normalised
                                    // above.
                                    if (myquankun == "1")
                                    {
                                        bookVo.type1Money = bookVo.type1Money + long.Parse(mymoney);
                                    }
                                    else if (myquankun == "2")
                                    {
                                        bookVo.type2Money = bookVo.type2Money + long.Parse(mymoney);
                                    }
                                    else if (myquankun == "3")
                                    {
                                        bookVo.type3Money = bookVo.type3Money + long.Parse(mymoney);
                                    }
                                    else if (myquankun == "4")
                                    {
                                        bookVo.type4Money = bookVo.type4Money + long.Parse(mymoney);
                                    }
                                    else if (myquankun == "5")
                                    {
                                        bookVo.type5Money = bookVo.type5Money + long.Parse(mymoney);
                                    }
                                    else if (myquankun == "6")
                                    {
                                        bookVo.type6Money = bookVo.type6Money + long.Parse(mymoney);
                                    }

                                    // Saves the period with its updated pool so the period's
                                    // per-point totals include this bet.
                                    bookBll.Update(bookVo);


                                    INFO = "OK";

                                    Action_user_doit(20);
                                }
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Any exception inside the bet branch, including parse failures, is turned
                    // into text in ERROR for the page instead of being rethrown.
                    ERROR = WapTool.ErrorToString(ee.ToString());

                }

            }

        }
    }
}
