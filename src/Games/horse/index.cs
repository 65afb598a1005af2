/*
 * Runs one horse race round per site on each page load. It loads the site's horse config, or adds
 * a default one, then reads the newest round. If that round's end time has passed, it draws a
 * random horse from 1 to 6, pays the winning bets from the config fields and opens a new round. A
 * round already drawn, or no round at all, also opens a new one. The page's public fields are set
 * along the way: current and last drawn round, seconds left, recent chat rows and config fields. A
 * visit is counted only once, guarded by a flag string in the fcount row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DbUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.ExUtility;
using System.Text;
using GamesClassManager;

namespace BralaRia.WebSite.Games.horse
{
    /// <summary>
    /// 赛马场
    /// </summary>
    public class index : PageWap
    {

        /// <summary>
        /// App setting passed to every BLL constructor on this page.
        /// </summary>
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";

        public List<wap2_games_horse_Model> listVo = new List<wap2_games_horse_Model>();
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        /// <summary>
        /// Stays null unless showRe is above zero.
        /// </summary>
        public List<wap2_games_chat_Model> relistVo = null;

        /// <summary>
        /// The open round; replaced by a newly added round whenever the newest one is drawn here or
        /// was drawn before.
        /// </summary>
        public wap2_games_horse_Model bookVo = new wap2_games_horse_Model();
        /// <summary>
        /// Newest round with a non-empty result, loaded after any draw, so it can be the round just
        /// drawn on this load.
        /// </summary>
        public wap2_games_horse_Model lastVo = new wap2_games_horse_Model();
        /// <summary>
        /// Whole seconds until the open round ends, recomputed whenever a round is read or added.
        /// </summary>
        public long leftTime = 0;

        /// <summary>
        /// type0 is the payout percentage used at the draw; type1 to type6 hold config fields 1 to
        /// 6, the same per-horse multipliers that GetPer reads straight from the config for horses
        /// 1 to 6.
        /// </summary>
        public string type0 = "";
        public string type1 = "";
        public string type2 = "";
        public string type3 = "";
        public string type4 = "";
        public string type5 = "";
        public string type6 = "";

        /// <summary>
        /// Holds config field 10, the same field that sets showRe.
        /// </summary>
        public string hasTotal = "";
        /// <summary>
        /// Number of chat rows to load; 5 unless config field 10 is set, and 0 skips the load.
        /// </summary>
        public long showRe = 5;
        public string GOTime = "";
        /// <summary>
        /// periodID of the newest round when a new one must open; 0 means the site has no round
        /// yet.
        /// </summary>
        public long start = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // del removes every horse round and bet for the site. The page then goes on, finds no round,
            // and opens a new one.
            if (GetRequestValue("action") == "del")
            {
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());
                // Both deletes are limited to this site, so other sites' rounds and bets stay.
                MainBll.UpdateSQL("delete from wap2_games_horse where siteid=" + siteid);
                MainBll.UpdateSQL("delete from wap2_games_horseUser where siteid=" + siteid);
            }


            sys_ad_show_BLL adBll = new sys_ad_show_BLL(InstanceName);
            adVo = adBll.GetModelBySQL(" and systype='games' and siteid=" + siteid);
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            // Loaded by game name and site. When missing, a row with the default string is added
            // so the parsing below has values. With that string, field 0 is 95, fields 1 to 7 are
            // 5 and field 10 is 5.
            configVo = configBll.GetModel("gameen='horse' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "horse";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("horse");
                configVo.config = "95|5|5|5|5|5|5|5|100|20000|5|5|0";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;

                configBll.Add(configVo);
            }
            type0 = WapTool.getArryString(configVo.config, '|', 0);
            type1 = WapTool.getArryString(configVo.config, '|', 1);
            type2 = WapTool.getArryString(configVo.config, '|', 2);
            type3 = WapTool.getArryString(configVo.config, '|', 3);
            type4 = WapTool.getArryString(configVo.config, '|', 4);
            type5 = WapTool.getArryString(configVo.config, '|', 5);
            type6 = WapTool.getArryString(configVo.config, '|', 6);

            // Round length in minutes, used for each new round's end time; 5 with the default
            // config.
            GOTime = WapTool.getArryString(configVo.config, '|', 7);
            hasTotal = WapTool.getArryString(configVo.config, '|', 10);


            bool hasNew = false;

            wap2_games_horse_BLL bookBll = new wap2_games_horse_BLL(InstanceName);

            // This is the newest round by id. A non-empty Result means it is already drawn, so a
            // new round opens with the following number.
            LockSite();
            bookVo = bookBll.GetModel(" siteid=" + siteid + " order by id desc");
            if (bookVo != null)
            {
                if (bookVo.Result != "")
                {
                    start = bookVo.periodID;
                    hasNew = true;
                }
                else
                {
                    TimeSpan ts = bookVo.endTime - DateTime.Now;
                    // Keeps whole seconds by cutting the number's text at the decimal point, so
                    // 90.7 gives 90 and -3.2 gives -3.
                    leftTime = long.Parse(ts.TotalSeconds.ToString().Split('.')[0]);
                    // Zero or negative means betting time is over, so the round is drawn on this
                    // request.
                    if (leftTime <= 0)
                    {
                        start = bookVo.periodID;
                        // Four random bytes form a 32-bit unsigned number, and modulo 6 plus 1
                        // gives a horse from 1 to 6. For example, 4000000000 % 6 = 4, so horse 5
                        // wins.
                        byte[] rb = new byte[4];
                        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                        {
                            rng.GetBytes(rb);
                        }
                        bookVo.num = BitConverter.ToUInt32(rb, 0) % 6 + 1;
                        // The end time is moved to the moment of the draw.
                        bookVo.endTime = DateTime.Now;

                        // A non-empty Result marks the round drawn, so later loads do not draw it
                        // again. It is saved before payouts and saved again below with the total
                        // paid.
                        bookVo.Result = bookVo.num + "号马";
                        bookBll.Update(bookVo);


                        //抽奖开始

                        wap2_games_horseUser_BLL bookUserBll = new wap2_games_horseUser_BLL(InstanceName);
                        // All bets of this round are read in a single page whose size equals their
                        // count.
                        long mainCount = bookUserBll.GetListCount(" siteid=" + siteid + " and periodID=" + bookVo.periodID);

                        List<wap2_games_horseUser_Model> list = bookUserBll.GetListVo(mainCount, 1, " siteid=" + siteid + " and periodID=" + bookVo.periodID, "*", "id", mainCount, 0);

                        long allmoney = 0;
                        for (int m = 0; list != null && m < list.Count; m++)
                        {
                            // A bet wins only when its chosen horse equals the drawn number.
                            if (bookVo.num == list[m].types)
                            {

                                list[m].state = 1;
                                // Payout is stake times the horse's multiplier times the field 0
                                // percentage, divided by 100 in whole numbers. With the defaults,
                                // a stake of 100 on horse 3 gives 100 * 5 * 95 / 100 = 475.
                                list[m].getMoney = list[m].myMoney * GetPer(int.Parse(list[m].types.ToString())) * long.Parse(type0) / 100;

                                allmoney += list[m].getMoney;
                                bookUserBll.Update(list[m]);
                                // Winnings are added to the user's balance directly in the user
                                // table, then logged.
                                MainBll.UpdateSQL("update [user] set money=money+" + list[m].getMoney + " where siteid=" + siteid + " and userid=" + list[m].userid);
                                SaveBankLog(list[m].userid.ToString(), "游戏赢币", list[m].getMoney.ToString(), siteid, "系统", "赛马场[" + list[m].types + "]中了");

                                // A win message is sent only when field 46 of the site's Version
                                // string is 1.
                                if (WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                                {
                                    SaveMessage(siteid, "系统消息", "第" + bookVo.periodID + "期赛马赢了", "赛马" + bookVo.periodID + "期投注[" + list[m].types + "]赢:" + list[m].getMoney.ToString() + "个" + siteVo.sitemoneyname, list[m].userid.ToString(), "", 1);
                                }
                                // Rank rows get flag 1 with the winnings for a win, and flag 0
                                // with the stake for a loss.
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, list[m].userid, list[m].nickname, "horse", "1", list[m].getMoney);
                            }
                            else
                            {
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, list[m].userid, list[m].nickname, "horse", "0", list[m].myMoney);
                            }
                        }
                        // Winners were already saved with state 1, so this sets state 2 only on
                        // the losing bets still at 0.
                        MainBll.UpdateSQL("update wap2_games_horseuser set state=2 where siteid=" + siteid + " and periodID=" + bookVo.periodID + " and state=0");

                        // Total paid out in this round, stored on the round itself.
                        bookVo.winAllMoney = allmoney;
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
                if (bookVo != null)
                {
                    bookVo = null;
                }
                // start is the newest round's periodID. With no round at all the new round gets
                // periodID 1001.
                if (start == 0)
                {
                    start = 1000;
                }
                //开启新一期的事情
                bookVo = new wap2_games_horse_Model();
                bookVo.siteid = siteVo.siteid;
                bookVo.startTime = DateTime.Now;
                // GOTime must parse as a number; the round closes that many minutes from now.
                bookVo.endTime = DateTime.Now.AddMinutes(double.Parse(GOTime));
                bookVo.Result = "";
                bookVo.periodID = start + 1;
                // Add returns the new row's id, which is kept on the model.
                bookVo.id = bookBll.Add(bookVo);
                TimeSpan ts = bookVo.endTime - DateTime.Now;
                leftTime = long.Parse(ts.TotalSeconds.ToString().Split('.')[0]);
            }
            lastVo = bookBll.GetModel(" siteid=" + siteid + " and result<>'' order by id desc");


            if (WapTool.getArryString(configVo.config, '|', 10) != "")
            {
                // Field 10, when not empty, replaces the default of 5.
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 10));
            }
            if (showRe > 0)
            {
                wap2_games_chat_BLL chatBll = new wap2_games_chat_BLL(InstanceName);
                // Newest showRe chat rows of the site, taken as the first page.
                relistVo = chatBll.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
            }

            string FcountSubMoneyFlag = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
            // The flag string lists game names, each followed by a comma. The visit is counted and
            // "horse," appended only when horse is not yet in it, so repeat loads count once.
            if (FcountSubMoneyFlag.IndexOf("horse") < 0)
            {
                VisiteCount("在玩<a href=\"" + http_start + "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">赛马场</a>");

                // Writes the old flag back with "horse," appended, for this IP, site and user.
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + SqlText(FcountSubMoneyFlag) + "horse,' where fip='" + SqlText(IP) + "' and fuserid=" + siteid + " and userid=" + userid);
            }
        }
        /// <summary>
        /// Returns an empty string for null and doubles each single quote, so the value fits inside
        /// a quoted SQL literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Reads the config field at index types, so horses 1 to 6 use fields 1 to 6. A value that
        /// fails to parse gives 1.
        /// </summary>
        public long GetPer(int types)
        {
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
