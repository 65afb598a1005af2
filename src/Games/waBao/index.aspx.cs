/*
 * Runs a round-based game page for one site and settles rounds during page loads. Page_Load reads
 * or seeds the site's waBao config, then checks the newest round. With no round, or an already
 * settled one, it opens a new round. If the open round's OpenTime has passed, it draws three
 * values from 1 to 6 with CryptoNext and marks the round state 2. It then pays or closes every
 * unsettled bet on that round and opens the next round. Last it loads the previous result, the
 * current bet totals, chat and recent history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using System.Text;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using BralaRia.ClassManager.ExUtility;
using GamesClassManager;


namespace BralaRia.WebSite.Games.waBao
{
    public class index : PageWap
    {

        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        public List<Model.wap2_games_waBao_Model> listVo = new List<Model.wap2_games_waBao_Model>();
        public Model.wap2_games_config_Model configVo = new Model.wap2_games_config_Model();
        public Model.sys_ad_show_Model adVo = new Model.sys_ad_show_Model();
        public List<Model.wap2_games_chat_Model> relistVo = null;
        public Model.wap2_games_waBao_Model bookVo = new Model.wap2_games_waBao_Model();
        public Model.wap2_games_waBao_Model lastVo = new Model.wap2_games_waBao_Model();
        /// <summary>
        /// Whole seconds until the open round's OpenTime, with the fraction dropped; at 0 or below
        /// the round is due for drawing.
        /// </summary>
        public long leftTime = 0;



        /// <summary>
        /// Raw config fields kept as text for display: typeN holds pipe-separated field N.
        /// </summary>
        public string type0 = "";
        public string type1 = "";
        public string type2 = "";
        public string type3 = "";
        public string type4 = "";
        public string type5 = "";
        public string type6 = "";
        public string type13 = "";
        public string type14 = "";
        public string type15 = "";
        public string type16 = "";
        public string type17 = "";
        public string type19 = "";
        public string type21 = "";
        public long showRe = 5;


        /// <summary>
        /// GOTime is config field 7, used below as the round length in minutes; hasTotal is field
        /// 10.
        /// </summary>
        public string hasTotal = "";
        public string GOTime = "";

        /// <summary>
        /// Period number that the next round builds on; it stays 0 unless a round is settled on
        /// this request.
        /// </summary>
        public long start = 0;
        public long prePeriod = 0;


        public string title = "";
        public string content = "";


        /// <summary>
        /// Totals filled by GetLastInfo for one round. people counts distinct users, doit sums bet
        /// num, and money sums betmoney times num. The _win set counts only settled bets with
        /// getmoney above 0. All stay "0" until that method runs.
        /// </summary>
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";


        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";




        /// <summary>
        /// The same three totals for the open round, filled by GetlocalInfo.
        /// </summary>
        public string local_money = "0";
        public string local_doit = "0";
        public string local_people = "0";


        public int Num = 8;//8个随机球开彩
        public int MaxValue = 20;//最大20
        public int MinValue = 1;//最小1

        public Model.wap2_games_waBao_Model currentPeriodVo = null;
        public Model.wap2_games_waBao_Model nextPeriodVo = null;


        protected void Page_Load(object sender, EventArgs e)
        {
            adVo = new BLL.sys_ad_show_BLL(InstanceName).GetModelBySQL(" and systype='games' and siteid=" + siteid);

            LockSite();
            BLL.wap2_games_config_BLL configBll = new BLL.wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='waBao' and siteid=" + siteid);

            if (configVo == null)
            {
                configVo = new Model.wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "waBao";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("waBao");
                // Default settings with 22 fields, 0 to 21. Field 0 (95) is the percentage applied
                // to every payout. A field indexed by a bet's type is that type's odds, e.g. 1.95
                // in field 1. Field 7 (5) is the round length in minutes, field 11 (5) is the chat
                // count and field 21 (40) is the limit used by the forced-triple rule.
                configVo.config = "95|1.95|5|7|10|15|25|5|100|20000|1000000|5|2|50|8|100|25|1.95|3|0|0|40";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                configBll.Add(configVo);
            }

            // Every field as text, indexed by bet type for the payout formula.
            string[] rates = configVo.config.Split('|');
            type0 = WapTool.getArryString(configVo.config, '|', 0);
            type1 = WapTool.getArryString(configVo.config, '|', 1);
            type2 = WapTool.getArryString(configVo.config, '|', 2);
            type3 = WapTool.getArryString(configVo.config, '|', 3);
            type4 = WapTool.getArryString(configVo.config, '|', 4);
            type5 = WapTool.getArryString(configVo.config, '|', 5);
            type6 = WapTool.getArryString(configVo.config, '|', 6);
            type13 = WapTool.getArryString(configVo.config, '|', 13);
            type14 = WapTool.getArryString(configVo.config, '|', 14);
            type15 = WapTool.getArryString(configVo.config, '|', 15);
            type16 = WapTool.getArryString(configVo.config, '|', 16);
            type17 = WapTool.getArryString(configVo.config, '|', 17);
            type19 = WapTool.getArryString(configVo.config, '|', 19);
            type21 = WapTool.getArryString(configVo.config, '|', 21);
            // A missing or non-numeric field 21 falls back to 40, so the int.Parse below gets a
            // number.
            if (!WapTool.IsNumeric(type21)) type21 = "40";
            GOTime = WapTool.getArryString(configVo.config, '|', 7);
            hasTotal = WapTool.getArryString(configVo.config, '|', 10);

            bool newPeriod = false;
            BLL.wap2_games_waBao_BLL bookBll = new BLL.wap2_games_waBao_BLL(InstanceName);
            bookVo = bookBll.GetModel(" siteid=" + siteid + " order by id desc");

            // No round yet, or the newest is already settled: skip drawing and open a new round.
            if (bookVo == null)
            {
                newPeriod = true;
            }
            else if (bookVo.state != 0)
            {
                newPeriod = true;
            }
            else
            {
                TimeSpan ts = bookVo.OpenTime - DateTime.Now;
                // Truncates through the text form: 299.87 s gives 299 and -3.2 s gives -3.
                leftTime = long.Parse(ts.TotalSeconds.ToString().Split('.')[0]);

                if (leftTime <= 0)
                {
                    //开奖
                    start = bookVo.period;
                    // CryptoNext excludes its upper bound, so each value is 1 to 6.
                    bookVo.ball1 = CryptoNext(1, 7).ToString();
                    bookVo.ball2 = CryptoNext(1, 7).ToString();
                    bookVo.ball3 = CryptoNext(1, 7).ToString();

                    // A drawn triple gets one re-roll of the second and third values; the re-roll
                    // can still produce a triple.
                    if (bookVo.ball1 == bookVo.ball2 && bookVo.ball1 == bookVo.ball3)
                    {
                        bookVo.ball2 = CryptoNext(1, 7).ToString();
                        bookVo.ball3 = CryptoNext(1, 7).ToString();
                    }

                    // If GetPassCount returns 0 or more than the limit in field 21, all three
                    // values are set to ball1, forcing a triple. Field 21 is then replaced with a
                    // new limit from 50 to 99 and saved.
                    int maxPass = int.Parse(type21);
                    long passCount = bookBll.GetPassCount(siteid);
                    if (passCount == 0 || passCount > maxPass)
                    {
                        bookVo.ball2 = bookVo.ball1;
                        bookVo.ball3 = bookVo.ball1;
                        int nextPass = CryptoNext(50, 100);
                        configVo.config = GamesClassManager.Tool.UpdateData(configVo.config, '|', 21, nextPass.ToString());
                        configBll.Update(configVo);
                    }

                    // ball4 is the sum, 3 to 18, e.g. 2, 5, 6 gives 13; ball5 and ball6 come from
                    // that sum through the shared tool.
                    bookVo.ball4 = (int.Parse(bookVo.ball1) + int.Parse(bookVo.ball2) + int.Parse(bookVo.ball3)).ToString();
                    bookVo.ball5 = GamesClassManager.Tool.waBao_big_small(bookVo.ball4);
                    bookVo.ball6 = GamesClassManager.Tool.waBao_single_double(bookVo.ball4);

                    // ball8 marks a triple and ball7 any matching pair. A triple also matches as
                    // pairs, so the block below clears the pair flag and both sum-derived fields,
                    // leaving a triple with only its flag and sum.
                    if (bookVo.ball1 == bookVo.ball2 && bookVo.ball1 == bookVo.ball3)
                    {
                        bookVo.ball8 = "豹";
                    }
                    if (bookVo.ball1 == bookVo.ball2 || bookVo.ball1 == bookVo.ball3 || bookVo.ball2 == bookVo.ball3)
                    {
                        bookVo.ball7 = "对";
                    }
                    if (bookVo.ball8 == "豹")
                    {
                        bookVo.ball5 = "";
                        bookVo.ball6 = "";
                        bookVo.ball7 = "";
                    }
                    // State 2 is saved before bets are paid, so a later load sees this round as
                    // settled and opens a new one. It also enters the history list, which filters
                    // on state=2.
                    bookVo.state = 2;
                    bookBll.Update(bookVo);

                    // Result text "b1,b2,b3,sum", e.g. "2,5,6,13", is what waBao_isWin compares
                    // each pick against.
                    string result = bookVo.ball1 + "," + bookVo.ball2 + "," + bookVo.ball3 + "," + bookVo.ball4;

                    //结算本期下注
                    BLL.wap2_games_waBao_bet_BLL betBLL = new BLL.wap2_games_waBao_bet_BLL(InstanceName);
                    // Only this round's unsettled bets (state 0) are paid.
                    List<Model.wap2_games_waBao_bet_Model> betList = betBLL.GetListVo_ALL("siteid=" + siteid + " and bookid=" + bookVo.id + " and state=0");

                    for (int i = 0; betList != null && i < betList.Count; i++)
                    {
                        Model.wap2_games_waBao_bet_Model bet = betList[i];
                        // A bet with num above 1 holds several comma-separated picks. Each pick is
                        // checked on its own and its winnings add up in GetMoney.
                        if (bet.num > 1)
                        {
                            string[] contents = bet.types_content.Split(',');
                            for (int j = 0; j < contents.Length; j++)
                            {
                                // Empty picks are skipped, except for type 16, whose picks are
                                // checked even when empty.
                                if (contents[j] != "" || bet.types == 16)
                                {
                                    if (GamesClassManager.Tool.waBao_isWin(bet.types.ToString(), contents[j], result))
                                    {
                                        bet.attribute = bet.attribute + 1;
                                        // Payout is betMoney times the bet type's odds times field
                                        // 0, divided by 100, then rounded to a whole number by
                                        // Convert.ToInt64. With the defaults, 100 on type 1 gives
                                        // 100 × 1.95 × 95 / 100 = 185.25, paid as 185.
                                        long winMoney = Convert.ToInt64(double.Parse(bet.betMoney.ToString()) * double.Parse(rates[bet.types]) * double.Parse(rates[0]) / 100);
                                        bet.GetMoney = bet.GetMoney + winMoney;
                                        // Each winning pick goes into the game ranking with its
                                        // payout, and each losing pick with the stake.
                                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, bet.userid, bet.nickname, "waBao", "1", winMoney);
                                    }
                                    else
                                    {
                                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, bet.userid, bet.nickname, "waBao", "0", bet.betMoney);
                                    }
                                }
                                bet.attribute = 0;
                                // The bet is marked settled (state 1) and saved; in this branch
                                // the save repeats after each pick.
                                bet.state = 1;
                                betBLL.Update(bet);
                            }
                        }
                        else
                        {
                            string betContent = bet.types_content;
                            // Stored content may begin with a comma, which is removed before the
                            // win check.
                            if (betContent.StartsWith(","))
                            {
                                betContent = WapTool.right(betContent, betContent.Length - 1);
                            }
                            if (GamesClassManager.Tool.waBao_isWin(bet.types.ToString(), betContent, result))
                            {
                                long winMoney = Convert.ToInt64(double.Parse(bet.betMoney.ToString()) * double.Parse(rates[bet.types]) * double.Parse(rates[0]) / 100);
                                bet.GetMoney = winMoney;
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, bet.userid, bet.nickname, "waBao", "1", winMoney);
                            }
                            else
                            {
                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, bet.userid, bet.nickname, "waBao", "0", bet.betMoney);
                            }
                            bet.attribute = 0;
                            bet.state = 1;
                            betBLL.Update(bet);
                        }
                    }
                    // A settled round is followed by a new one on this same request.
                    newPeriod = true;
                }
            }

            if (newPeriod)
            {
                //开新一期
                if (start == 0) start = 1000;
                bookVo = new Model.wap2_games_waBao_Model();
                bookVo.siteid = siteVo.siteid;
                bookVo.OpenTime = DateTime.Now.AddMinutes(double.Parse(GOTime));
                bookVo.state = 0;
                bookVo.period = start + 1;
                bookVo.years = DateTime.Now.Year.ToString();
                // Add returns the new id, which GetlocalInfo uses below for the open round's
                // totals.
                bookVo.id = bookBll.Add(bookVo);

                TimeSpan ts = bookVo.OpenTime - DateTime.Now;
                leftTime = long.Parse(ts.TotalSeconds.ToString().Split('.')[0]);
            }

            // The latest round that is not open, shown as the previous result; when none exists,
            // "无" placeholders fill its fields.
            lastVo = bookBll.GetModel(" siteid=" + siteid + " and state<>0 order by id desc");
            if (lastVo == null)
            {
                lastVo = new Model.wap2_games_waBao_Model();
                lastVo.period = 0;
                lastVo.ball1 = "无";
                lastVo.ball2 = "无";
                lastVo.ball3 = "无";
                lastVo.ball4 = "无";
                lastVo.ball5 = "无";
                lastVo.ball6 = "无";
                lastVo.ball7 = "无";
                lastVo.ball8 = "无";
            }

            if (bookVo == null)
            {
                bookVo = new Model.wap2_games_waBao_Model();
                bookVo.period = 0;
                bookVo.ball1 = "无";
                bookVo.ball2 = "无";
                bookVo.ball3 = "无";
                bookVo.ball4 = "无";
                bookVo.ball5 = "无";
                bookVo.ball6 = "无";
                lastVo.ball7 = "无";
                lastVo.ball8 = "无";
                bookVo.OpenTime = DateTime.Now;
            }
            else
            {
                GetlocalInfo(bookVo.id);
            }

            // Config field 11, when present, replaces the chat count of 5; 0 or less skips chat.
            if (WapTool.getArryString(configVo.config, '|', 11) != "")
            {
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 11));
            }
            if (showRe > 0)
            {
                //最近聊天
                BLL.wap2_games_chat_BLL chatBLL = new BLL.wap2_games_chat_BLL(InstanceName);
                relistVo = chatBLL.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
            }

            // The five most recent settled rounds, for the history list.
            listVo = bookBll.GetListVo(5, 1, "siteid=" + siteid + " and state=2", "*", "id", 5, 1);

            VisiteCount("在玩<a href=\"" + http_start + "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">挖宝游戏</a>");
        }

        /// <summary>
        /// Returns an even random integer from minValue up to, but not including, maxValue. It
        /// draws 32-bit values and rejects any at or above limit, the largest multiple of the range
        /// that fits, so the modulo favours no value. For (1, 7): range 6, uint.MaxValue % 6 = 3,
        /// limit 4294967292, and each kept value maps evenly onto 0..5, then 1..6. maxValue must
        /// exceed minValue, because a range of 0 would divide by zero.
        /// </summary>
        private static int CryptoNext(int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buf = new byte[4];
            uint value;
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                do
                {
                    rng.GetBytes(buf);
                    value = BitConverter.ToUInt32(buf, 0);
                } while (value >= limit);
            }
            return (int)(minValue + value % range);
        }

        /// <summary>
        /// Reads config field number types as a whole number; any parse failure returns 1, e.g.
        /// "1.95" in field 1 of the defaults.
        /// </summary>
        public long GetPer(int types)
        {
            long p = 0;

            try
            {
                p = long.Parse(WapTool.getArryString(configVo.config, '|', types));
            }
            catch (Exception e)
            {

                p = 1;
            }
            return p;
        }
        //查询最近几期总下注次数和涉及用户数:
        public void GetLastInfo(long id)
        {

            StringBuilder sb = new StringBuilder();

            // Four single-row subqueries are cross-joined into one row. They give distinct users,
            // the sum of num and the sum of betmoney times num for round id, then the same three
            // restricted to settled bets with getmoney above 0.
            sb.Append("select * from ");
            sb.Append("(select count(userid)as last_people from  (select userid  from wap2_games_waBao_bet  where siteid=" + siteid + " and bookid=" + id + "  group  by userid ) a)y,");
            sb.Append("(select sum(num) as last_doit,sum(betmoney*num) as last_money  from wap2_games_waBao_bet  where siteid=" + siteid + " and bookid=" + id + "  )b,");

            sb.Append("(select count(userid)as last_people_win from (select userid  from wap2_games_waBao_bet  where siteid=" + siteid + " and bookid=" + id + " and state=1 and getmoney >0 group  by userid ) c)z,");
            sb.Append("(select sum(num) as last_doit_win,sum(betmoney*num) as last_money_win from wap2_games_waBao_bet  where siteid=" + siteid + "  and bookid=" + id + " and state=1 and getmoney >0 )d");

            DataSet ds = DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, sb.ToString());

            // SUM over no rows returns DBNull, whose text is empty, so those totals are replaced
            // with "0".
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                last_people = dr["last_people"].ToString();
                if (last_people == "") last_people = "0";

                last_doit = dr["last_doit"].ToString();
                if (last_doit == "") last_doit = "0";
                last_money = dr["last_money"].ToString();
                if (last_money == "") last_money = "0";

                last_people_win = dr["last_people_win"].ToString();
                if (last_people_win == "") last_people_win = "0";

                last_doit_win = dr["last_doit_win"].ToString();
                if (last_doit_win == "") last_doit_win = "0";
                last_money_win = dr["last_money_win"].ToString();
                if (last_money_win == "") last_money_win = "0";
            }



        }
        //局部当前下注情况
        public void GetlocalInfo(long id)
        {
            StringBuilder sb = new StringBuilder();

            // The first two parts of GetLastInfo's query, run for the open round without the
            // winner totals.
            sb.Append("select * from ");
            sb.Append("(select count(userid)as local_people from (select userid from wap2_games_waBao_bet  where siteid=" + siteid + " and bookid=" + id + "  group  by userid ) a)y,");
            sb.Append("(select sum(num) as local_doit,sum(betmoney * num) as local_money  from wap2_games_waBao_bet  where siteid=" + siteid + " and bookid=" + id + "  )b ");

            DataSet ds = DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, sb.ToString());

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                local_people = dr["local_people"].ToString();
                if (local_people == "") local_people = "0";

                local_doit = dr["local_doit"].ToString();
                if (local_doit == "") local_doit = "0";
                local_money = dr["local_money"].ToString();
                if (local_money == "") local_money = "0";
            }



        }



        /// <summary>
        /// Sorts ascending in place, swapping whenever an earlier slot holds a larger value, and
        /// returns the same array: [3, 1, 2] becomes [1, 2, 3].
        /// </summary>
        public int[] sort(int[] num)
        {
            int n = num.Length;
            int i, j, t;
            for (i = 0; i < n - 1; i++)
            {
                for (j = i + 1; j < n; j++)
                {
                    if (num[i] > num[j])
                    {
                        t = num[i];
                        num[i] = num[j];
                        num[j] = t;
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Compares tmp with every slot of arrNum. For each slot it matches, it draws a replacement
        /// from ra in [minValue, maxValue), and it returns the value held when the loop ends.
        /// </summary>
        public int getNum(int[] arrNum, int tmp, int minValue, int maxValue, Random ra)
        {
            for (int i = 0; i <= arrNum.Length - 1; i++)
            {
                if (arrNum[i] == tmp)
                {
                    tmp = ra.Next(minValue, maxValue);
                    getNum(arrNum, tmp, minValue, maxValue, ra);
                }
            }
            return tmp;

        }
        /// <summary>
        /// Fills num slots with values in [minValue, maxValue) and passes each through getNum
        /// against the array. It then writes each as two-digit text followed by a comma: 3 and 7
        /// give "03,07,". Unfilled slots are still 0, so with minValue 1 they never match a draw.
        /// </summary>
        public string getRandomNum(int num, int minValue, int maxValue)
        {
            Random rd = new Random((int)DateTime.Now.Ticks);
            string result = "";
            int[] intArr = new int[num];
            int temp = 0;
            for (int i = 0; i <= num - 1; i++)
            {
                temp = rd.Next(minValue, maxValue);
                intArr[i] = getNum(intArr, temp, minValue, maxValue, rd);
            }
            for (int i = 0; i < intArr.Length; i++)
            {
                string te = Convert.ToString(intArr[i]);
                if (te.Length == 1) te = "0" + te;
                result = result + te + ",";
            }
            return result;

        }




    }
}
