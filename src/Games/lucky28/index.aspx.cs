/*
 * Runs a timed three-digit number game for each site on every page load. It loads the site's
 * config, creating it with defaults if absent, and takes the latest round. If that round's time is
 * up and it has no result, three digits from 0 to 9 are drawn, and every bet on their sum is paid
 * from the prize pool stored in the config. A new round lasting GOTime minutes is opened whenever
 * the latest round is missing, already drawn, or drawn on this request. The page then loads the
 * last drawn round, recent results and chat lines, and records the visit once per visitor flag.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;

using GamesClassManager;

namespace BralaRia.WebSite.Games.lucky28
{
    public partial class index : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR="";

        public long showRe=5;
        public List<wap2_games_lucky28_Model> listVo = new List<wap2_games_lucky28_Model>();


        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public sys_ad_show_Model adVo = new sys_ad_show_Model();


        public List<wap2_games_chat_Model> relistVo = null;


        public wap2_games_lucky28_Model bookVo = new wap2_games_lucky28_Model();

        public wap2_games_lucky28_Model lastVo = new wap2_games_lucky28_Model();
        public long leftTime = 0;

        public string type0 = "";//赔率(1-100)
        public string totalMoney = "0";
        //------------
        public string GOTime = "";
        public long start = 0;
        //------------
        public string startMoney = "0";

        protected void Page_Load(object sender, EventArgs e)
        {
            //--检查是否进行清除操作---------------------------
            if (GetRequestValue("action") == "del")
            {
                // Clearing every round and bet for this site first goes through the manager-level check
                // for levels 00 and 01.
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());
                // After this wipe the load goes on and finds no round, so the same request opens a
                // fresh round with periodID 1001.
                MainBll.UpdateSQL("delete from wap2_games_lucky28 where siteid=" + siteid);
                MainBll.UpdateSQL("delete from wap2_games_lucky28User where siteid=" + siteid);
            }


            //------------
            sys_ad_show_BLL ad = new sys_ad_show_BLL(InstanceName);
            adVo = ad.GetModelBySQL(" and systype='games' and siteid=" + siteid);
            //-------------
            LockSite();
            wap2_games_config_BLL game = new wap2_games_config_BLL(InstanceName);
            configVo = game.GetModel("gameen='lucky28' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "lucky28";
                configVo.gameCn = Tool.GetGameCN("lucky28");
                // Fields by zero-based index: 0 is the payout percent, 1 the round length in
                // minutes, 4 the prize pool and 6 the number of chat lines. The string has eight
                // fields, indices 0 to 7, so index 8 read below depends on what
                // WapTool.getArryString returns for a missing field.
                configVo.config = "95|5|100|20000|1000000|5|5|10000";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                game.Add(configVo);
            }

            type0 = WapTool.getArryString(configVo.config, '|', 0);
            GOTime = WapTool.getArryString(configVo.config, '|', 1);
            totalMoney = WapTool.getArryString(configVo.config, '|', 4);
            startMoney = WapTool.getArryString(configVo.config, '|', 8);
            // A startMoney that is not numeric becomes 1000. It refills the pool whenever the pool
            // drops below 1, here or during payouts.
            if (!WapTool.IsNumeric(startMoney)) startMoney = "1000";
            if (long.Parse(totalMoney) < 1) totalMoney = startMoney;
            //-------------
            bool ischange = false;
            wap2_games_lucky28_BLL lucky = new wap2_games_lucky28_BLL(InstanceName);
            bookVo = lucky.GetModel(" siteid=" + siteid + " order by id desc");
            if (bookVo != null)
            {
                if (bookVo.Result != "")
                {
                    ischange = true;
                    
                }
                else
                {
                    TimeSpan timespan = bookVo.endTime - DateTime.Now;
                    // Splitting at the decimal point truncates toward zero, so 125.8 seconds gives
                    // 125 and -3.2 gives -3. Any round whose end time has passed therefore has
                    // leftTime of 0 or less.
                    leftTime = long.Parse(timespan.TotalSeconds.ToString().Split('.')[0]);
                    if (leftTime <= 0)
                    {
                        // start carries this round's periodID so that the round opened below gets
                        // the next number.
                        start = bookVo.periodID;

                        // rand1 is seeded from the clock, and rand2 and rand3 are seeded from
                        // values drawn by the generator before them. Each digit is 0 to 9, so
                        // Result is a sum from 0 to 27 stored as text.
                        Random rand1 = new Random();
                        Random rand2 = new Random(rand1.Next(0, 9999));
                        Random rand3 = new Random(rand2.Next(9999, 9999999));

                        //更新状态
                        bookVo.num1 = rand1.Next(0, 10);
                        bookVo.num2 = rand2.Next(0, 10);
                        bookVo.num3 = rand3.Next(0, 10);
                        bookVo.endTime = DateTime.Now;
                        bookVo.Result = (bookVo.num1+ bookVo.num2+ bookVo.num3).ToString();
                        // Saving Result here marks the round as drawn, so later loads take the
                        // branch above that only opens a new round.
                        lucky.Update(bookVo);





                        //开奖

                        wap2_games_lucky28User_BLL luckyUser = new wap2_games_lucky28User_BLL(InstanceName);
                        long counts = luckyUser.GetListCount(" siteid=" + siteid + " and periodID=" + bookVo.periodID);
                        // The count is fetched first so that a single page sized to it returns
                        // every bet placed in this period.
                        List<wap2_games_lucky28User_Model> listUser = luckyUser.GetListVo(counts, 1, " siteid=" + siteid + " and periodID=" + bookVo.periodID, "*", "id", counts, 0);

                        long getMoney=0;

                        //计算中奖号码的总投注额
                        long totalNum = luckyUser.GetTotalMoneyCount(" siteid=" + siteid + " and periodID=" + bookVo.periodID + " and typesName='" + bookVo.Result + "'");
                        long outmoney = 0;

                        if(totalNum>0){
                            // The pool is split by the coins staked on the winning sum. For example, a
                            // pool of 1000000 with 400 coins on it gives 2500 per coin staked. With no
                            // winners, or a quotient below 1, outmoney becomes 2.
                            outmoney=long.Parse(totalMoney)/totalNum;
                        }
                        if (outmoney < 1) outmoney = 2;
                        

                        // outmoney is fixed before the loop, so every winner in the round is paid
                        // at the same rate per coin, even while the pool shrinks with each payout.
                        for (int i = 0; i < listUser.Count; i++)
                        {

                            if (bookVo.Result == listUser[i].typesName)
                            {
                                listUser[i].state = 1;
                                // Payout is stake × outmoney × percent / 100, with integer
                                // division last. For example, 100 × 2500 × 95 / 100 = 237500.
                                listUser[i].getMoney = listUser[i].myMoney * outmoney * long.Parse(type0) / 100;
                                getMoney += listUser[i].getMoney;
                                luckyUser.Update(listUser[i]);

                                MainBll.UpdateSQL("update [user] set money=money+" + listUser[i].getMoney + " where siteid=" + siteid + " and userid=" + listUser[i].userid);
                                SaveBankLog(listUser[i].userid.ToString(), "游戏赢币", listUser[i].getMoney.ToString(), siteid, "系统", "幸运28[" + listUser[i].typesName + "]中了");

                                // A message is sent to each winner only when field 46 of the
                                // site's Version string is "1".
                                if (WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                                {
                                    SaveMessage(siteid, "系统消息", "第" + bookVo.periodID + "期幸运28赢了", "幸运28第" + bookVo.periodID + "期投注[" + listUser[i].typesName + "]赢:" + listUser[i].getMoney.ToString() + "个" + siteVo.sitemoneyname, listUser[i].userid.ToString(), "", 1);
                                }
                                Tool.SaveGamesRank(siteVo.siteid, listUser[i].userid, listUser[i].nickname, "lucky28", "1", listUser[i].getMoney);


                                // Each payout is taken from the pool and saved at once. For
                                // example, a pool of 1000 and a payout of 1500 give -500, so the
                                // pool is reset to startMoney.
                                long newLeftMoney = long.Parse(totalMoney) - listUser[i].getMoney;
                                if (newLeftMoney < 0) newLeftMoney = long.Parse(startMoney);
                                totalMoney = newLeftMoney.ToString();
                                configVo.config = Tool.UpdateData(configVo.config, '|', 4, newLeftMoney.ToString());
                                game.Update(configVo);

                            }
                            else
                            {
                                Tool.SaveGamesRank(siteVo.siteid, listUser[i].userid, listUser[i].nickname, "lucky28", "0", listUser[i].myMoney);

                            }
                        }

                        // Winners were set to state 1 in the loop, so the bets still at state 0
                        // are this period's losing bets, and they become state 2.
                        MainBll.UpdateSQL("update wap2_games_lucky28user set state=2 where siteid=" + siteid + " and periodID=" + bookVo.periodID + " and state=0");

                        bookVo.winAllMoney = getMoney;
                        // The second save stores the total paid out in this round, after the first
                        // save recorded the drawn result.
                        lucky.Update(bookVo);
                        ischange = true;
                    }
                }
            }
            else
            {
                ischange = true;
            }

            //-----------------
            if (ischange)
            {
                if (bookVo != null) bookVo = null;
                // start is set only when a round is drawn on this request. When the latest round
                // was already drawn or no round exists, it is 0 here, so the new round gets
                // periodID 1001.
                if (start == 0) start = 1000;
                bookVo = new wap2_games_lucky28_Model();
                bookVo.siteid = siteVo.siteid;
                bookVo.startTime = DateTime.Now;
                // GOTime must parse as a number of minutes. With the default config it is 5, so
                // the round ends five minutes after opening.
                bookVo.endTime = DateTime.Now.AddMinutes(double.Parse(GOTime));
                bookVo.Result = "";
                bookVo.periodID = start + 1;
                bookVo.id = lucky.Add(bookVo);
                TimeSpan timespan = bookVo.endTime - DateTime.Now;
                leftTime = long.Parse(timespan.TotalSeconds.ToString().Split('.')[0]);

            }



            //-------------
            lastVo = lucky.GetModel(" siteid=" + siteid + " and result<>'' order by id desc");
            //-------------

            
            listVo = lucky.GetListVo(5, 1, " siteid=" + siteid + " and result<>''", "*", "id", 20, 1);




            // Config field 6 sets how many chat lines to load, and an empty field keeps the
            // default of 5. A value of 0 or less skips the chat load and leaves relistVo null.
            if (WapTool.getArryString(configVo.config, '|', 6)!="") {
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 6));
            }
            if (showRe > 0)
            {
                wap2_games_chat_BLL chat = new wap2_games_chat_BLL(InstanceName);
                relistVo = chat.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
            }



            //-------统计来访-------------

            string row = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
            // The flag string lists game names each followed by a comma, and "lucky28," is
            // appended once counted. Later loads by the same visitor and IP therefore skip both
            // the visit count and this update.
            if (row.IndexOf("lucky28") < 0)
            {
                VisiteCount("在玩<a href=\"" + http_start + "games/lucky28/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">幸运28</a>");
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + row + "lucky28,' where fip='" + (IP ?? "").Replace("'", "''") + "' and fuserid=" + siteid + " and userid=" + userid + "");
            }

        }
    }
}
