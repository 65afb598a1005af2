/*
 * Plays one round of the egg-smashing game for the logged-in user. The site's 'egg' config row
 * supplies the stake, the multiplier and the payout percentage for the chosen area. A system egg
 * from 1 to 8 is drawn, may be re-drawn according to a config setting, and is then compared with
 * the player's pick. A win credits stake × multiplier × percentage / 100 and does not take the
 * stake, while a loss deducts the stake. Either way the result goes to the bank log and the games
 * rank, the user is reloaded, and the config row's daily counters are updated and saved; INFO
 * carries NOMONEY or OK, and ERROR carries the text of any exception in the round.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.BLL.call;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.LTP.Net;
using BralaRia.Common.Encrypt;
using BralaRia.ClassManager.LTP.Net.Common;
using BralaRia.Common;

namespace BralaRia.WebSite.Games.egg
{
    public partial class doit : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
       
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public string mymoney = "";
        public string myegg = "";
        public string type = "1";
        public string typename = "";//砸蛋类型：title
        public long per = 0;//投入
        public long needmoney = 0;//需要资金
        public string sysegg = "";//系统蛋
        public long sysper = 0;//系统比例
        public long getmoney = 0;//赢得资金
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public string id = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");

            IsLogin(userid, GetUrlQueryString());
            LockSite();


            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            // The config is a '|'-separated string, and this page reads positions 0 to 6 and
            // position 8. If no row is found, configVo is null, so the reads below throw and the
            // tip is shown.
            configVo = configBll.GetModel("gameen='egg' and siteid=" + siteid);


            try
            {
                type = GetRequestValue("type");
                if (type == "") type = "1";
                // Each area reads its own pair of positions: type 1 reads 0 and 1, type 2 reads 2
                // and 3, and type 3 reads 4 and 5. Any other type keeps needmoney and per at 0, so
                // the round costs nothing and a win pays 0.
                if (type == "1")
                {
                    typename = "贫民区";
                    needmoney = long.Parse(WapTool.getArryString(configVo.config, '|', 0));//需要资金
                    per = long.Parse(WapTool.getArryString(configVo.config, '|', 1));
                }
                else if (type == "2")
                {
                    typename = "居民区";
                    needmoney = long.Parse(WapTool.getArryString(configVo.config, '|', 2));//需要资金
                    per = long.Parse(WapTool.getArryString(configVo.config, '|', 3));
                }
                else if (type == "3")
                {
                    typename = "贵族区";
                    needmoney = long.Parse(WapTool.getArryString(configVo.config, '|', 4));//需要资金
                    per = long.Parse(WapTool.getArryString(configVo.config, '|', 5));
                }
                // sysper is the payout percentage, and it is read whatever the type.
                sysper = long.Parse(WapTool.getArryString(configVo.config, '|', 6));//系统比例

            }
            catch (Exception ex)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/gamesindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            try
            {
                myegg = GetRequestValue("myegg");
                // A non-numeric pick falls back to egg 1. The match further down is an ordinal
                // string compare, so a pick such as '01' never equals a drawn '1'.
                if (!WapTool.IsNumeric(myegg)) myegg = "1";
                Random ro = new Random();
                // The upper bound of Random.Next is exclusive, so the system egg is 1 to 8.
                // Without rigging, a pick in that range wins one time in eight.
                sysegg = ro.Next(1, 9).ToString();

                string iisLucky = WapTool.getArryString(configVo.config, '|', 8);//是否稳定输赢
                // Position 8 only acts when the eggs match. A value of 0 keeps the match, above 4
                // forces a loss, and 1 to 4 re-draws that many times; a non-numeric value is
                // treated as 2.
                if (!WapTool.IsNumeric(iisLucky)) iisLucky = "2";
                if (sysegg == myegg && iisLucky != "0")
                {
                    // A forced loss sets the system egg one below the pick, and a result of 0
                    // becomes 2, so it can never equal a numeric pick. For example, pick 5 gives 4
                    // and pick 1 gives 2.
                    if (int.Parse(iisLucky) > 4)//输
                    {
                        sysegg = (int.Parse(myegg) - 1).ToString();
                        if (sysegg == "0") sysegg = "2";
                    }
                    else
                    {
                        // Only the last of these draws is kept, so a match survives with chance
                        // 1/8. For a pick from 1 to 8 this gives an overall win rate of 1/8 × 1/8
                        // = 1/64.
                        for (int i = 0; i < (int.Parse(iisLucky)); i++)
                        {
                            sysegg = ro.Next(1, 9).ToString();//系统蛋
                        }
                    }

                }

                // The balance is checked against the area's fixed stake before anything is
                // written. On NOMONEY, no balance, log, rank or counter changes.
                if (userVo.money < needmoney)//如果自己的钱不够
                {
                    INFO = "NOMONEY";
                }
                else
                {
                    //先计算得失
                    if (myegg == sysegg)//赢
                    {
                        // This is integer math and the division truncates. Stake 100, multiplier 5
                        // and percentage 90 give 100 × 5 × 90 / 100 = 450 added, and the stake
                        // stays in the balance.
                        getmoney = needmoney * per * sysper / 100;
                        MainBll.UpdateSQL("update [user] set money=money+" + getmoney + " where siteid=" + siteid + " and userid=" + userVo.userid);
                        SaveBankLog(userVo.userid.ToString(), "游戏赢币", getmoney.ToString(), siteid, "系统", "砸中金蛋");

                        //发送提示消息
                        if (WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                        {
                            // The win message is sent only when that site version field equals
                            // '1'.
                            SaveMessage(siteid, "系统消息", "砸金蛋赢了", "砸金蛋赢:" + getmoney.ToString() + "个" + siteVo.sitemoneyname, userid, "", 1);
                        }
                        // The rank entry is saved with '1' and the winnings; a loss saves '0' and
                        // the stake.
                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, userVo.userid, userVo.nickname, "egg", "1", getmoney);
                    }
                    else
                    {
                        // On a loss, getmoney holds the stake, so the amount shown is what was
                        // lost.
                        getmoney = needmoney;
                        MainBll.UpdateSQL("update [user] set money=money-" + needmoney + " where siteid=" + siteid + " and userid=" + userVo.userid);
                        SaveBankLog(userVo.userid.ToString(), "游戏输币", "-" + getmoney.ToString(), siteid, "系统", "没砸中金蛋");
                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, userVo.userid, userVo.nickname, "egg", "0", needmoney);
                    }
                    userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the smash
                    // The counters add up while updateTime falls on today. The first round of a
                    // new day resets them to this round and moves updateTime, which otherwise
                    // keeps the time of that day's first round. todayMoney sums stakes, not
                    // payouts.
                    if (configVo.updateTime.Date == DateTime.Now.Date)
                    {
                        configVo.todayTimes = configVo.todayTimes + 1;
                        configVo.todayMoney = configVo.todayMoney + needmoney;
                    }
                    else
                    {
                        configVo.todayTimes = 1;
                        configVo.todayMoney = needmoney;
                        configVo.updateTime = DateTime.Now;
                    }
                    configBll.Update(configVo);
                    INFO = "OK";
                    Action_user_doit(26);
                }
            }
            catch (Exception ex)
            {
                // Errors from parsing the pick or from the writes end up here. Any writes done
                // before the failure stay in place.
                ERROR = WapTool.ErrorToString(ex.ToString());
            }
        }
    }
}
