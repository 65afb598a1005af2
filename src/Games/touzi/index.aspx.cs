/*
 * Runs the dice game's round cycle on each page view. It loads or creates the site's config,
 * settles the latest round once its end time has passed, and opens the next round. Settling rolls
 * three dice with a cryptographic generator, stores the result text and pays each bet whose type
 * name appears in that text. Pay is the stake times the config multiplier for the bet type, times
 * the percentage in field 0. Winning bets are credited, and the remaining bets of the round are
 * marked lost. The page also loads an ad, the last settled round and recent chat entries, and
 * counts one visit per user.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.ExUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using GamesClassManager;

namespace BralaRia.WebSite.Games.touzi
{
    public class index : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";


        public List<wap2_games_touzi_Model> listVo=new List<wap2_games_touzi_Model>();
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public List<wap2_games_chat_Model> relistVo = null;

 
        public wap2_games_touzi_Model bookVo = new wap2_games_touzi_Model();
        public wap2_games_touzi_Model lastVo = new wap2_games_touzi_Model();
        public long leftTime = 0;

        public string type0 = "";
        public string type1 = "";
        public string type2 = "";
        public string type3 = "";
        public string type4 = "";
        public string type5 = "";

        public string GOTime = "";

        public long start = 0;


        public long showRe = 5;

        protected void Page_Load(object sender, EventArgs e)
        {


            // Wipes every round of this site and its bets; only the manager levels passed to IsCheckManagerLvl
            // may reach the delete.
            if (GetRequestValue("action") == "del")
            {
                // The check receives the class admin name and the current query string before the
                // two deletes run.
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());
                MainBll.UpdateSQL("delete from wap2_games_touzi where siteid=" + siteid);
                MainBll.UpdateSQL("delete from wap2_games_touziUser where siteid=" + siteid);
            }


            adVo=(new sys_ad_show_BLL(InstanceName)).GetModelBySQL(" and systype='games' and siteid=" + siteid);
            configVo = (new wap2_games_config_BLL(InstanceName)).GetModel("gameen='touzi' and siteid="+siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "touzi";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("touzi");
                // The default string has 13 fields. Field 0 is the payout percentage, fields 1 to
                // 5 are the multipliers read by GetPer, field 6 is the round length in minutes,
                // field 9 is the chat count and field 10 is the draw control.
                configVo.config = "95|2|2|2|2|10|5|100|20000|5|2|5|0";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                (new wap2_games_config_BLL(InstanceName)).Add(configVo);
            }
            // type0 is used as a percentage in the payout formula below.
            type0 = WapTool.getArryString(configVo.config, '|', 0);
            type1 = WapTool.getArryString(configVo.config, '|', 1);
            type2 = WapTool.getArryString(configVo.config, '|', 2);
            type3 = WapTool.getArryString(configVo.config, '|', 3);
            type4 = WapTool.getArryString(configVo.config, '|', 4);
            type5 = WapTool.getArryString(configVo.config, '|', 5);
            GOTime = WapTool.getArryString(configVo.config, '|', 6);

            #region 开奖

            bool hasNew = false;
            LockSite();
            // Only the newest round, ordered by id descending, is considered for settling.
            bookVo = (new wap2_games_touzi_BLL(InstanceName)).GetModel(" siteid=" + siteid + " order by id desc");
            if (bookVo != null)
            {
                // A non-empty Result means the round is already settled, so its number becomes the
                // base for the next round.
                if (bookVo.Result != "")
                {
                    start = bookVo.touziID;
                    hasNew = true;
                }
                else
                {
                    TimeSpan value = bookVo.endTime - DateTime.Now;
                    // Whole seconds left; the split drops the fraction, so 12.7 becomes 12 and
                    // -3.4 becomes -3.
                    leftTime = long.Parse(value.TotalSeconds.ToString().Split('.')[0]);

                    #region 取时间

                    // Settling happens only on a page view after endTime, so a round stays open
                    // until someone loads the page.
                    if (leftTime <= 0)
                    {
                        start = bookVo.touziID;

                        // NextRandom(1, 7) returns 1 to 6.
                        bookVo.num1 = NextRandom(1, 7);
                        bookVo.num2 = NextRandom(1, 7);
                        bookVo.num3 = NextRandom(1, 7);

                        #region ---------参数10控制开奖

                        string drawControl = WapTool.getArryString(configVo.config, '|', 10);
                        // A non-numeric field 10 counts as "2".
                        if (!WapTool.IsNumeric(drawControl))
                            drawControl = "2";

                        #region 第三个数
                        // A triple is only rerolled here. At 5 or more, num3 is 1 or 2 and num2 is
                        // 4 to 6, so the triple is always broken. Below 5, num3 is rerolled
                        // drawControl times and the triple can still survive.
                        if (bookVo.num1 == bookVo.num2 && bookVo.num2 == bookVo.num3)
                        {
                            if (int.Parse(drawControl) >= 5)
                            {
                                bookVo.num3 = NextRandom(1, 3);
                                bookVo.num2 = NextRandom(4, 7);
                            }
                            else
                            {
                                for (int i = 0; i < int.Parse(drawControl); i++)
                                {
                                    bookVo.num3 = NextRandom(1, 7);
                                }
                            }
                        }
                        #endregion

                        #endregion

                        // endTime is moved to the actual settle moment before the result is saved.
                        bookVo.endTime = DateTime.Now;
                        // The result text from GetTouZiType is what each bet's type name is
                        // matched against below.
                        bookVo.Result = GamesClassManager.Tool.GetTouZiType(bookVo.num1, bookVo.num2, bookVo.num3);
                        (new wap2_games_touzi_BLL(InstanceName)).Update(bookVo);

                        #region 赢家处理

                        wap2_games_touziUser_BLL userBLL = new wap2_games_touziUser_BLL(InstanceName);
                        long count = userBLL.GetListCount(" siteid=" + siteid + " and touziID=" + bookVo.touziID);
                        // All bets of the round are fetched as one page whose size is their count.
                        List<wap2_games_touziUser_Model> userList =userBLL.GetListVo(count,1, " siteid=" + siteid + " and touziID=" + bookVo.touziID, "*", "id", count, 0); 
                  
                        decimal winMoney = 0;

                        for (int i = 0; (userList != null && i < userList.Count); i++)
                        {
                            // A bet wins when its typesName occurs anywhere in Result, as a
                            // substring test.
                            if (bookVo.Result.IndexOf(userList[i].typesName) >= 0)
                            {
                                userList[i].state = 1;
                                // Example with a stake of 100, multiplier 2 and type0 95: 100 * 2
                                // * 95 / 100 = 190.
                                userList[i].getMoney = userList[i].myMoney * GetPer(int.Parse(userList[i].types.ToString())) * (long.Parse(type0)) / 100;
                                winMoney += userList[i].getMoney;

                                (userBLL).Update(userList[i]);
                                // The payout is added straight to the user's money column and then
                                // recorded in the bank log.
                                MainBll.UpdateSQL("update [user] set money=money+" + userList[i].getMoney + " where siteid=" + siteid + " and userid=" + userList[i].userid);
                                this.SaveBankLog(userList[i].userid.ToString(), "游戏赢币", userList[i].getMoney.ToString(), siteid, "系统", "掷骰[" + userList[i].typesName + "]中了");

                              
                                // A message is sent only when field 46 of the site's Version
                                // string is "1".
                                if (WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                                {
                                    this.SaveMessage(siteid, "系统消息", "第" + bookVo.touziID + "期掷骰赢了", "掷骰第" + bookVo.touziID + "期投注[" + userList[i].typesName + "]赢:" + userList[i].getMoney.ToString() + "个" + siteVo.sitemoneyname, userList[i].userid.ToString());
                                }

                                // Rankings get the payout for a win and the stake for a loss.
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, userList[i].userid, userList[i].nickname, "touzi", "1", userList[i].getMoney);
                            }
                            else
                            {
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, userList[i].userid, userList[i].nickname, "touzi", "0", userList[i].myMoney);
                            }
                        }

                        // This runs after the loop, so bets already saved with state 1 stay
                        // winners, and every other bet of the round still at state 0 becomes 2.
                        MainBll.UpdateSQL("update wap2_games_touziuser set state=2 where siteid=" + siteid + " and touziID=" + bookVo.touziID + " and state=0");
                        // The total paid out is stored with a second update of the round.
                        bookVo.winAllMoney = winMoney;
                        (new wap2_games_touzi_BLL(InstanceName)).Update(bookVo);
                        #endregion

                        hasNew = true;

                    }
                    #endregion
                }
            }
            else
            {
                // With no round at all, one is opened at once.
                hasNew = true;
            }
            #endregion


            if (hasNew)
            {
                if (bookVo != null) { bookVo = null; }
                // With no round at all, numbering starts at 1000, so the new round gets 1001.
                if (start == 0) start = 1000;
                bookVo = new wap2_games_touzi_Model();
                bookVo.siteid = siteVo.siteid;
                bookVo.startTime = DateTime.Now;
                // GOTime is read as minutes, so "5" gives a five-minute round.
                bookVo.endTime = DateTime.Now.AddMinutes(double.Parse(GOTime));
                bookVo.Result = "";

                // The next round number is one past the base; for example, 1005 gives 1006.
                bookVo.touziID = start + 1;
                // Add returns the new row's id, which is stored back on the model.
                bookVo.id = (new wap2_games_touzi_BLL(InstanceName)).Add(bookVo);
                TimeSpan value = bookVo.endTime - DateTime.Now;
                leftTime = long.Parse(value.TotalSeconds.ToString().Split('.')[0]);
            }


            // The last settled round may be the one settled in this request.
            lastVo = (new wap2_games_touzi_BLL(InstanceName)).GetModel(" siteid=" + siteid + " and result<>'' order by id desc");

            #region 最新回复
            // Field 9 overrides the default of 5; a value of 0 skips the chat query.
            if (WapTool.getArryString(configVo.config, '|', 9) != "")
            {
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 9));
            }

            if (showRe > 0)
            {
                relistVo = (new wap2_games_chat_BLL(InstanceName)).GetListVo(showRe, 1, " siteid="+siteid+" ", "*", "id", 100, 1); 
            }
            #endregion


            //记录统计
            string fSubMoneyFlag = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
            // The flag string collects game names, each followed by a comma. A visit is counted
            // while "touzi" is absent, and then "touzi," is appended so later views skip this
            // block.
            if (fSubMoneyFlag.IndexOf("touzi") < 0)
            {
                VisiteCount("在玩<a href=\"" + http_start + "games/touzi/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">骰子</a>");
                // A null IP becomes empty, and single quotes are doubled so the value fits inside
                // the quoted SQL literal.
                string safeIP = (IP ?? "").Replace("'", "''");
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + fSubMoneyFlag + "touzi,' where fip='" + safeIP + "' and fuserid=" + siteid + " and userid=" + userid);
            }

        }


        /// <summary>
        /// 获取倍率
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public long GetPer(int types)
        {
            // Reads the config field whose index is the bet type; for type 5 with the default
            // string it returns 10.
            long per = 0;
            try
            {
                per = long.Parse(WapTool.getArryString(configVo.config, '|', types));
            }
            catch (Exception)
            {
                // Any parse failure gives a multiplier of 1.
                per = 1;
            }
            return per;

        }

        /// <summary>
        /// Returns a value from minValue up to maxValue - 1 using rejection sampling. For range 6,
        /// uint.MaxValue % 6 is 3, so limit is 4294967292. That is 6 * 715827882, so every
        /// remainder is equally likely, and draws at or above limit are taken again.
        /// </summary>
        private static int NextRandom(int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                uint value;
                do
                {
                    rng.GetBytes(buffer);
                    value = BitConverter.ToUInt32(buffer, 0);
                } while (value >= limit);
                return minValue + (int)(value % range);
            }
        }

    }
}
