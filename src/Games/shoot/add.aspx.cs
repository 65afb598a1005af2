/*
 * Places a bet in the shoot game for the logged-in user. The site's 'shoot' config row supplies
 * the minimum and maximum stake and the daily bet limit, and it is created with defaults when
 * missing. With action gomod, the stake and the shot choice are checked in a fixed order. A bet
 * that passes is stored as a shoot record, added to the config row's daily counters, and deducted
 * from the user's balance with a bank log entry. INFO reports NULL, WAITING, NUMBER, NOMONEY or
 * OK, and ERROR holds the text of any exception.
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

namespace BralaRia.WebSite.Games.shoot
{
    public partial class add : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");

        public List<class_Model> classList = new List<class_Model>();
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public string mymoney = "";
        public string myshoot = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public long min = 0;
        public long max = 0;
        public long per = 0;

        public long cou = 0;


        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            page = GetRequestValue("page");

            IsLogin(userid, GetUrlQueryString());
            LockSite();
            // The login, site lock and admin password checks all run before any config is read.
            needPassWordToAdmin();

            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='shoot' and siteid=" + siteid);
            // A site without a shoot row gets one saved on the first visit, so the parsing below
            // finds values.
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "shoot";
                configVo.gameCn = "射门";
                // Traced through the parsing below, this default gives min 100, max 20000, per 95
                // and a limit of 10 bets a day. Position 4 is not read on this page.
                configVo.config = "100|20000|95|10|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                configBll.Add(configVo);
            }
            try
            {
                // A config with fewer than four numeric positions throws here and shows the
                // unconfigured-game tip.
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 1));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 2));
                cou = long.Parse(WapTool.getArryString(configVo.config, '|', 3));
            }
            catch (Exception ex)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/gamesindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            if (action == "gomod")
            {
                try
                {
                    long timesCount = 0;
                    wap2_games_shoot_Model model = new wap2_games_shoot_Model();
                    wap2_games_shoot_BLL bll = new wap2_games_shoot_BLL(InstanceName);
                    mymoney = GetRequestValue("mymoney");
                    if (!WapTool.IsNumeric(mymoney)) mymoney = "0";
                    myshoot = GetRequestValue("myshoot");
                    // Any shot other than 1, 2 or 3 becomes 1.
                    if (myshoot != "1" && myshoot != "2" && myshoot != "3") myshoot = "1";
                    //获取用户当天次数
                    timesCount = bll.GetListCount("siteid=" + siteid + " and userid=" + userid + " and  DATEDIFF(dd, addtime, GETDATE()) <1");
                    // The count covers this user's bets on the database server's current date,
                    // because DATEDIFF in days is 0 only within the same calendar day. The checks
                    // run in order and the first that fails sets INFO, so a zero or non-numeric
                    // stake gives NULL before the daily limit is looked at.
                    if (mymoney == "0")
                    {
                        INFO = "NULL";
                    }
                    else if (timesCount >= cou)
                    {
                        // With the default limit of 10, the eleventh bet of the day is refused.
                        INFO = "WAITING";
                    }
                    else if (mymoney == "0")
                    {
                        INFO = "NUMBER";
                    }
                    else if (long.Parse(mymoney) < min)
                    {
                        // With the default bounds, a stake of 50 or of 25000 gives NUMBER.
                        INFO = "NUMBER";
                    }
                    else if (long.Parse(mymoney) > max)
                    {
                        INFO = "NUMBER";
                    }
                    else if (userVo.money < long.Parse(mymoney))
                    {
                        // The balance must cover the stake: a stake of 500 against a balance of
                        // 300 gives NOMONEY, and nothing is written.
                        INFO = "NOMONEY";

                    }
                    else
                    {
                        model.siteid = siteVo.siteid;
                        model.userid = userVo.userid;
                        model.nickName = userVo.nickname;
                        model.myMoney = long.Parse(mymoney);
                        model.myShoot = long.Parse(myshoot);
                        // The bet is stored with state 0, no winner, and a winner shot of 0.
                        // winTime gets the current time, the same as addtime.
                        model.state = 0;
                        model.winUserid = 0;
                        model.winNickname = "";
                        model.winShoot = 0;
                        model.winTime = DateTime.Now;
                        model.addtime = DateTime.Now;
                        // The bet row is written before the counters and the balance, so a failure
                        // after this line leaves the bet stored.
                        bll.Add(model);
                        // The counters follow the same daily rule as the egg game: they add to
                        // today's totals, or reset when updateTime is from an earlier day.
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
                        configBll.Update(configVo);
                        // By this point the stake is numeric and within the bounds, so it is
                        // subtracted as given.
                        MainBll.UpdateSQL("update [user] set money=money-" + mymoney + " where siteid=" + siteid + " and userid=" + userid);

                        SaveBankLog(userid, "游戏下注", "-" + mymoney, userid, nickname, "疯狂射门下注");
                        INFO = "OK";
                        Action_user_doit(24);
                    }
                }
                catch (Exception ex)
                {
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }

            }

        }

    }
}
