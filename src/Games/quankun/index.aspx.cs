/*
 * Runs the quankun round game for the current site on each page request. It loads or creates the
 * game's '|'-separated config, then looks at the newest round. If that round is still open, it
 * computes the seconds left. If the round's end time has passed, it draws a number from 1 to 6,
 * pays every bet on that number, sets the site's remaining state-0 bets for that period to state 2
 * and stores the total paid on the round. When the newest round is already drawn, has just been
 * drawn, or no round exists, a new round is opened with the next period number. The page also
 * loads the last drawn round and recent chat rows, and records the visit once per flag entry in
 * fcount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Security.Cryptography;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using GamesClassManager;
using BralaRia.ClassManager;

namespace BralaRia.WebSite.Games.quankun
{
    public partial class index : PageWap 
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        public List<wap2_games_quankun_Model> listVo = new List<wap2_games_quankun_Model>();
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public List<wap2_games_chat_Model> relistVo = null;
        /// <summary>
        /// The newest round; it is replaced by a fresh model when a new round is opened.
        /// </summary>
        public wap2_games_quankun_Model bookVo = new wap2_games_quankun_Model();
        /// <summary>
        /// The newest round that already has a result, for display.
        /// </summary>
        public wap2_games_quankun_Model lastVo = new wap2_games_quankun_Model();
        /// <summary>
        /// Whole seconds until the shown round ends.
        /// </summary>
        public long leftTime = 0;
        public string type0 = "";
        public string type1 = "";
        public string type2 = "";
        public string type3 = "";
        public string type4 = "";
        public string type5 = "";
        public string type6 = "";
        /// <summary>
        /// Number of chat rows to show; field 11 of the config overrides the default of 5.
        /// </summary>
        public long showRe = 5;
        /// <summary>
        /// Pool total taken from config field 10, lowered by each payout during a draw.
        /// </summary>
        public string hasTotal = "";
        public string GOTime = "";
        /// <summary>
        /// Period number that the next round continues from; 0 means no round was found.
        /// </summary>
        public long start = 0;
        protected void Page_Load(object sender, EventArgs e)
        {

            // Action "del" runs the manager check, then deletes every round and bet for the site;
            // with no round left, the code below opens a fresh one.
            if (GetRequestValue("action") == "del")
            {
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());
                MainBll.UpdateSQL("delete from wap2_games_quankun where siteid=" + siteid);
                MainBll.UpdateSQL("delete from wap2_games_quankunUser where siteid=" + siteid);
            }

            sys_ad_show_BLL adBll = new sys_ad_show_BLL(InstanceName);
            adVo = adBll.GetModelBySQL(" and systype='games' and siteid=" + siteid);

            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            LockSite();
            configVo = configBll.GetModel("gameen='quankun' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "quankun";
                configVo.gameCn = Tool.GetGameCN("quankun");
                // This default has 14 fields; field 12, the drawControl value, is the thirteenth.
                configVo.config = "95|5|5|5|5|5|5|5|100|20000|1000000|5|2|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                configBll.Add(configVo);
            }

            // type0 is the payout percentage used at settlement; the fields at indexes 1–6 are the
            // multipliers GetPer reads for the numbers 1–6.
            type0 = WapTool.getArryString(configVo.config, '|', 0);
            type1 = WapTool.getArryString(configVo.config, '|', 1);
            type2 = WapTool.getArryString(configVo.config, '|', 2);
            type3 = WapTool.getArryString(configVo.config, '|', 3);
            type4 = WapTool.getArryString(configVo.config, '|', 4);
            type5 = WapTool.getArryString(configVo.config, '|', 5);
            type6 = WapTool.getArryString(configVo.config, '|', 6);
            // Round length in minutes, used when a new round is opened.
            GOTime = WapTool.getArryString(configVo.config, '|', 7);
            
            hasTotal = WapTool.getArryString(configVo.config, '|', 10);

            // Becomes true whenever a new round must be opened below.
            bool hasNew = false;
            wap2_games_quankun_BLL bookBll = new wap2_games_quankun_BLL(InstanceName);
            // The site's newest round by id.
            bookVo = bookBll.GetModel(" siteid=" + siteid+" order by id desc");
            if(bookVo != null)
            {
                // A non-empty Result means this round is drawn, so the next period continues from
                // it.
                if (bookVo.Result != "")
                {
                    start = bookVo.periodID;
                    hasNew = true;
                }
                else
                {
                    TimeSpan ts = bookVo.endTime - DateTime.Now;
                    // Keeps whole seconds by cutting the text at '.'. For example, 125.8 gives
                    // 125, and 0.6 gives 0, which already counts as ended below.
                    leftTime = long.Parse((ts.TotalSeconds.ToString().Split('.'))[0]);
                    if (leftTime <= 0)
                    {
                        start = bookVo.periodID ;

                        // RollNumber excludes its upper bound, so this gives 1 to 6.
                        bookVo.num = RollNumber(1, 7);

                        // Field 12 controls what happens when a 6 is drawn; a non-numeric value is
                        // treated as 2.
                        string drawControl = WapTool.getArryString(configVo.config, '|', 12);
                        if (!WapTool.IsNumeric(drawControl))
                            drawControl = "2";

                        // When the draw is 6: a control value of 4 or less redraws once from 1–4,
                        // since RollNumber(1,5) stops at 4. A larger value redraws that many times
                        // from 1–6 and keeps the last draw, which can still be 6.
                        if (bookVo.num == 6)
                        {
                            if (int.Parse(drawControl) <= 4)
                            {
                                bookVo.num = RollNumber(1, 5);
                            }
                            else
                            {
                                for (int i = 0; i < int.Parse(drawControl); i++)
                                {
                                    bookVo.num = RollNumber(1, 7);
                                }
                            }
                        }


                        // The round is saved with its result before bets are paid, so a later
                        // request sees a non-empty Result and does not draw this round again.
                        bookVo.endTime = DateTime.Now;
                        bookVo.Result = bookVo.num.ToString() + "点";
                        bookBll.Update(bookVo);
                        wap2_games_quankunUser_BLL bookUserBll = new wap2_games_quankunUser_BLL(InstanceName);
                        // Counts the period's bets, then fetches all of them as one page of that
                        // size.
                        long count = bookUserBll.GetListCount(" siteid=" + siteid + " and periodID=" + bookVo.periodID);
                        List<wap2_games_quankunUser_Model> List_Uservo = bookUserBll.GetListVo(count, 1, " siteid=" + siteid + " and periodID=" + bookVo.periodID, "*", "id", count);
                        
                        long winAllMoney = 0;

                        for (int i = 0; i < List_Uservo.Count; i++)
                        {
                            // A bet wins when its types equals the drawn number.
                            if (bookVo.num == List_Uservo[i].types)
                            {
                                List_Uservo[i].state = 1;
                                // Payout is stake × multiplier × type0 / 100 in long arithmetic.
                                // For example, 100 × 5 × 95 / 100 = 475.
                                List_Uservo[i].getMoney = List_Uservo[i].myMoney * GetPer((int)List_Uservo[i].types) * long.Parse(type0) / 100;
                                winAllMoney += List_Uservo[i].getMoney;
                                bookUserBll.Update(List_Uservo[i]);

                                // Adds the payout in SQL rather than reading the balance first.
                                MainBll.UpdateSQL("update [user] set money=money+" + List_Uservo[i].getMoney + " where siteid=" + siteid + " and userid=" + List_Uservo[i].userid);
                                SaveBankLog(List_Uservo[i].userid.ToString(), "游戏赢币", List_Uservo[i].getMoney.ToString(), siteid, "系统", "乾坤宝[" + List_Uservo[i].types + "]中了");
                                // A system message is sent only when the site's version field 46
                                // is "1".
                                if (WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                                {
                                    SaveMessage(siteid, "系统消息", "第" + bookVo.periodID + "期乾坤宝赢了", "乾坤宝第" + bookVo.periodID + "期投注[" + List_Uservo[i].types + "]赢:" + List_Uservo[i].getMoney.ToString() + "个" + siteVo.sitemoneyname, List_Uservo[i].userid.ToString());
                                }

                                // Winners are ranked with "1" and their payout; losers with "0"
                                // and their stake.
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, List_Uservo[i].userid, List_Uservo[i].nickname, "quankun", "1", List_Uservo[i].getMoney);

                                // The pool drops by each payout but never below 1000. For example,
                                // 2000 − 1500 = 500 is raised to 1000, written back into field 10
                                // and saved after each winner.
                                long settotal = long.Parse(hasTotal) - List_Uservo[i].getMoney;
                                if (settotal < 1000) settotal = 1000;
                                hasTotal = settotal.ToString();
                                configVo.config = GamesClassManager.Tool.UpdateData(configVo.config, '|', 10, settotal.ToString());
                                configBll.Update(configVo);
                            }
                            else
                            {
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, List_Uservo[i].userid, List_Uservo[i].nickname, "quankun", "0", List_Uservo[i].myMoney);
                            }
                        }
                        
                        // Bets still at state 0 after the loop are the non-winning ones and become
                        // state 2; winners were already set to 1.
                        MainBll.UpdateSQL("update wap2_games_quankunuser set state=2 where siteid=" + siteid + " and periodID=" + bookVo.periodID + " and state=0");



                        // Stores the total paid for this period on the round.
                        bookVo.winAllMoney = winAllMoney;
                        bookBll.Update(bookVo);
                        hasNew = true;
                    }
                }
            }
            else
            {
                hasNew = true;
            }
            if (hasNew)
            {
                // The drawn or older round is dropped so a new model is built for the next period.
                if (bookVo != null)
                    bookVo = null;

                // A value of 1000 is used when there is no round at all, so the new period is
                // numbered 1001.
                if (start == 0)
                    start = 1000;

                bookVo = new wap2_games_quankun_Model();
                bookVo.siteid = siteVo.siteid;
                bookVo.startTime = DateTime.Now;
                // The round ends GOTime minutes from now; double.Parse throws if field 7 is not
                // numeric.
                bookVo.endTime = DateTime.Now.AddMinutes(double.Parse(GOTime));
                bookVo.Result = "";
                bookVo.periodID = start + 1;
                // Add returns the new row's id, which is kept on the model.
                bookVo.id = bookBll.Add(bookVo);
                TimeSpan ts = bookVo.endTime - DateTime.Now;
                // Same whole-seconds cut as above, for the round just opened.
                leftTime = long.Parse((ts.TotalSeconds.ToString().Split('.'))[0]);
            }

            lastVo = bookBll.GetModel(" siteid=" + siteid + " and result<>'' order by id desc");

            // A non-empty field 11 replaces showRe; a value of 0 or less skips loading the chat.
            if (WapTool.getArryString(configVo.config, '|', 11) != "")
            {
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 11));
            }
            if (showRe > 0)
            {
                wap2_games_chat_BLL chatBll = new wap2_games_chat_BLL(InstanceName);
                // Loads the newest showRe chat rows for the site.
                relistVo = chatBll.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id",100,1);
            }

            // The flag string lists games already counted for this site, user and IP. When
            // "quankun" is missing, the visit is recorded and "quankun," is appended so later
            // loads skip this step.
            string flag = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
            if (flag.IndexOf("quankun") < 0)
            {
                VisiteCount("在玩<a href=\"" + http_start + "games/quankun/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">乾坤宝</a>");
                // Single quotes in the flag and IP are doubled because both are written inside
                // quoted SQL strings.
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + (flag ?? "").Replace("'", "''") + "quankun,' where fip='" + (IP ?? "").Replace("'", "''") + "' and fuserid=" + siteid + " and userid=" + userid);
            }
        }


        /// <summary>
        /// Returns a uniformly distributed integer from minValue up to but not including maxValue,
        /// using the cryptographic generator.
        /// </summary>
        private static int RollNumber(int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            // limit is the largest multiple of range that fits in a uint; draws at or above it are
            // retried so every remainder is equally likely. For example, range 6 drops the last 4
            // possible values.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                do
                {
                    rng.GetBytes(buffer);
                    value = BitConverter.ToUInt32(buffer, 0);
                } while (value >= limit);
            }
            // For example, value 13 with range 6 and minValue 1 gives 1 + 1 = 2.
            return (int)(minValue + (value % range));
        }

        /// <summary>
        /// 取得系数
        /// </summary>
        public long GetPer(int types)
        {
            // Reads the config field at index types as the multiplier, so a bet on 3 whose field 3
            // is "5" gets 5. Any parse failure gives 1.
            long per = 0;
            try
            {
                per = long.Parse(WapTool.getArryString(configVo.config, '|', types));
            }
            catch (Exception)
            {
                per = 1;
            }
            return per;
        }

    }


}
