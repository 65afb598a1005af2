/*
 * Lobby page of the happyTen draw game, and also where draws are settled. Each visit loads or
 * creates the site's config, calls LockSite and reads the newest period. An open period gets its
 * seconds left; once its OpenTime has passed, eight distinct numbers from 1 to 20 are drawn and
 * stored and the period's open bets are settled, or with the auto flag at 1 the period is only
 * marked with placeholder balls. A drawn or missing period leads to a new one opening GOTime
 * minutes ahead. The page then gathers the last drawn period, current bet totals, hall chat and
 * the five latest state-2 draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Text;
using System.Data;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Dal;

namespace BralaRia.WebSite.Games.happyTen
{
    public partial class index : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        //Model
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        public List<wap2_games_happyTen_Model> listVo = new List<wap2_games_happyTen_Model>();
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public List<wap2_games_chat_Model> relistVo = null;
        public wap2_games_happyTen_Model bookVo = new wap2_games_happyTen_Model();
        public wap2_games_happyTen_Model lastVo = new wap2_games_happyTen_Model();

        //常用变量
        public long leftTime = 0;
        //PAR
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
        /// <summary>
        /// Default number of chat rows; a non-empty config field 11 overrides it, and 0 skips the
        /// chat query.
        /// </summary>
        public long showRe = 5;
        public string hasTotal = "";
        public string GOTime = "";
        /// <summary>
        /// Holds the number of the period drawn in this request; when no draw happens it stays 0
        /// and the new period is numbered 1001.
        /// </summary>
        public long start = 0;
        public long prePeriod = 0;
        //页面参数
        public string title = "";
        public string content = "";

        //最后一次开奖本地情况
        public string last_money = "0";
        public string last_doit = "0";
        public string last_people = "0";
        public string last_money_win = "0";
        public string last_doit_win = "0";
        public string last_people_win = "0";

        //本地情况
        public string local_money = "0";
        public string local_doit = "0";
        public string local_people = "0";

        //随机
        public int Num = 8;
        public int MaxValue = 20;
        public int MinValue = 1;
        /// <summary>
        /// Config field 19; "1" marks due periods as drawn without numbers or payouts, and any
        /// non-numeric value is treated as "0".
        /// </summary>
        public string auto = "0";
        public wap2_games_happyTen_Model currentPeriodVo = null;
        public wap2_games_happyTen_Model nextPeriodVo = null;

        protected void Page_Load(object sender, EventArgs e)
        {

            adVo = new sys_ad_show_BLL(InstanceName).GetModelBySQL(" and systype='games' and siteid=" + siteid);

            //获取配置信息
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='happyTen' and siteid=" + siteid);
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "happyTen";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("happyTen");
                // Default config has 21 fields; field 7 (10) is the minutes a period stays open,
                // field 11 (5) the chat rows, field 19 (0) the auto flag, and par[0] (95) is
                // applied as a percentage in every payout.
                configVo.config = "95|10|2|4|15|30|12|10|100|20000|1000000|5|2|600|4000|40|160|3|10000|0|0";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                configBll.Add(configVo);
            }

            // par is split once for the payout arithmetic, where a bet's type number doubles as
            // the index of its multiplier field.
            string[] par = configVo.config.Split('|');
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
            GOTime = WapTool.getArryString(configVo.config, '|', 7);
            hasTotal = WapTool.getArryString(configVo.config, '|', 10);
            auto = WapTool.getArryString(configVo.config, '|', 19);

            if (!WapTool.IsNumeric(auto))
                auto = "0";

            bool isnext = false;
            //PAGE 初始化判定
            wap2_games_happyTen_BLL bookBll = new wap2_games_happyTen_BLL(InstanceName);
            //最新一期
            LockSite();
            // Newest period by id; state 0 means it is open for bets, and any other state means it
            // has already been drawn.
            bookVo = bookBll.GetModel(" siteid=" + siteid + " order by id desc");
            if (bookVo != null)
            {
                if (bookVo.state != 0)
                {
                    //初始化当前期数
                    isnext = true;
                }
                else
                {
                    TimeSpan ts = bookVo.OpenTime - DateTime.Now;
                    // The seconds left are truncated by cutting the decimal part from the text:
                    // 12.7 gives 12, and -0.4 gives "-0", which parses to 0, so the period counts
                    // as due.
                    leftTime = long.Parse(ts.TotalSeconds.ToString().Split('.')[0]);//相差秒数
                    //时间到了开奖 并生成下一期
                    if (leftTime <= 0)
                    {
                        start = bookVo.period;

                        //开奖
                        string[] tmpBall = check();
                        // Only the first eight entries are used; the ninth is the empty string
                        // left after the trailing comma of the drawn string.
                        bookVo.ball1 = tmpBall[0];
                        bookVo.ball2 = tmpBall[1];
                        bookVo.ball3 = tmpBall[2];
                        bookVo.ball4 = tmpBall[3];
                        bookVo.ball5 = tmpBall[4];
                        bookVo.ball6 = tmpBall[5];
                        bookVo.ball7 = tmpBall[6];
                        bookVo.ball8 = tmpBall[7];

                        // In auto mode the period gets placeholder balls and state 1, so it can
                        // appear as lastVo but not in the state=2 results list, and this code
                        // leaves its bets at state 0.
                        if (auto == "1")
                        {
                            bookVo.ball1 = "开";
                            bookVo.ball2 = "开";
                            bookVo.ball3 = "开";
                            bookVo.ball4 = "开";
                            bookVo.ball5 = "开";
                            bookVo.ball6 = "开";
                            bookVo.ball7 = "开";
                            bookVo.ball8 = "开";
                            bookVo.state = 1;
                            bookBll.Update(bookVo);
                            isnext = true;
                        }
                        else
                        {
                            // State 2 is saved before payout. The results list selects on state=2;
                            // the bets themselves end in state 1.
                            bookVo.state = 2;
                            bookBll.Update(bookVo);

                            //派彩
                            string balllist = bookVo.ball1 + "," + bookVo.ball2 + "," + bookVo.ball3 + "," + bookVo.ball4 + "," +
                                bookVo.ball5 + "," + bookVo.ball6 + "," + bookVo.ball7 + "," + bookVo.ball8;

                            //获取本期投注的所有单子
                            wap2_games_happyTen_bet_BLL betBll = new wap2_games_happyTen_bet_BLL(InstanceName);
                            // Only unsettled bets (state 0) of this period are fetched; each is
                            // set to state 1 below, so a later visit does not fetch it again.
                            List<wap2_games_happyTen_bet_Model> betList = betBll.GetListVo_ALL(" siteid=" + siteid + " and bookid=" + bookVo.id + " and state=0");
                            for (int i = 0; betList != null && i < betList.Count; i++)
                            {
                                //判定此单是否中奖
                                if (betList[i].num > 1)
                                {
                                    // A bet with more than one pick holds them comma-separated in
                                    // types_content; each non-empty pick is judged separately, and
                                    // winnings add up in GetMoney.
                                    string[] array = betList[i].types_content.Split(',');
                                    for (int j = 0; j < array.Length; j++)
                                    {
                                        if (array[j] != "")
                                        {
                                            //判定各种情况
                                            if (GamesClassManager.Tool.happyTen_isWin(betList[i].types.ToString(), array[j], balllist))
                                            {
                                                //胜利 + --> 中奖
                                                betList[i].attribute = 0;
                                                betList[i].state = 1;
                                                //按照认购数量结算
                                                long getMoney = Convert.ToInt64(double.Parse(betList[i].betMoney + "") *//倍率
                                                                      double.Parse(par[betList[i].types]) * //金额
                                                                      double.Parse(par[0]) / //赔率
                                                                      100);

                                                betList[i].GetMoney = betList[i].GetMoney + getMoney;
                                                //存入中奖排行榜
                                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betList[i].userid, betList[i].nickname, "happyTen", "1", getMoney);
                                            }
                                            else
                                            {
                                                // A losing pick records the bet's stake with flag
                                                // "0", while a winning pick records its payout with
                                                // flag "1".
                                                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betList[i].userid, betList[i].nickname, "happyTen", "0", betList[i].betMoney);
                                            }
                                        }
                                    }
                                    //中奖or失败 同一结算
                                    betList[i].state = 1;
                                    betList[i].attribute = 0;
                                    betBll.Update(betList[i]);
                                }
                                else
                                {
                                    string betContent = betList[i].types_content;
                                    if (betContent.StartsWith(","))
                                    {
                                        // A single-pick entry may begin with a comma; keeping the
                                        // rightmost Length-1 characters drops it, so ",07" becomes
                                        // "07".
                                        betContent = WapTool.right(betContent, betContent.Length - 1);
                                    }
                                    if (GamesClassManager.Tool.happyTen_isWin(betList[i].types.ToString(), betContent, balllist))
                                    {
                                        //胜利--> 中奖
                                        betList[i].attribute = 0;
                                        betList[i].state = 1;
                                        //按照认购数量结算
                                        long getMoney = Convert.ToInt64(double.Parse(betList[i].betMoney + "") *//倍率
                                                                       double.Parse(par[betList[i].types]) * //金额
                                                                       double.Parse(par[0]) / //赔率
                                                                        100);

                                        // GetMoney is assigned rather than added, since a
                                        // single-pick bet can win only once.
                                        betList[i].GetMoney = getMoney;
                                        //存入中奖排行榜
                                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betList[i].userid, betList[i].nickname, "happyTen", "1", getMoney);
                                    }
                                    else
                                    {
                                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betList[i].userid, betList[i].nickname, "happyTen", "0", betList[i].betMoney);
                                    }
                                    //中奖or失败 同一结算
                                    betList[i].state = 1;
                                    betList[i].attribute = 0;
                                    betBll.Update(betList[i]);
                                }
                            }
                            // Settling is followed at once by opening the next period in the same
                            // request.
                            isnext = true;
                        }
                    }
                }
            }
            else
            {
                isnext = true;
            }

            if (isnext)
            {
                //初始化下一期
                if (bookVo != null)
                    bookVo = null;

                // start is still 0 when the newest period was already drawn or none exists, so
                // numbering restarts at 1000 + 1.
                if (start == 0)
                    start = 1000;

                bookVo = new wap2_games_happyTen_Model();
                bookVo.siteid = siteVo.siteid;
                // GOTime is config field 7; with the default 10, the new period opens for draw ten
                // minutes from now.
                bookVo.OpenTime = DateTime.Now.AddMinutes(double.Parse(GOTime));
                bookVo.state = 0;
                bookVo.period = start + 1;
                bookVo.years = DateTime.Now.Year + "";
                // The id returned by Add is stored so that GetlocalInfo below sums the bets of
                // this new period.
                bookVo.id = bookBll.Add(bookVo);
                TimeSpan ts = bookVo.OpenTime - DateTime.Now;
                leftTime = long.Parse(ts.TotalSeconds.ToString().Split('.')[0]);//相差秒数
            }

            //上期开奖
            lastVo = bookBll.GetModel(" siteid=" + siteid + " and state<>0 order by id desc");
            if (lastVo == null)
            {
                lastVo = new wap2_games_happyTen_Model();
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

            //初始化信息
            if (bookVo == null)
            {
                bookVo = new wap2_games_happyTen_Model();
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
                // Totals shown here belong to the period currently open for bets.
                GetlocalInfo(bookVo.id);
            }

            //显示条数
            if (WapTool.getArryString(configVo.config, '|', 11) != "")
            {
                // Field 11 (5 by default) sets how many chat rows appear; an empty field keeps
                // showRe at 5.
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 11));
            }
            //大厅聊天
            if (showRe > 0)
            {
                wap2_games_chat_BLL chatBll = new wap2_games_chat_BLL(InstanceName);
                // Loads the first page of showRe hall chat rows for this site.
                relistVo = chatBll.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
            }

            //获取开奖记录
            listVo = bookBll.GetListVo(5, 1, "siteid=" + siteid + " and state=2", "*", "id", 5, 1);

            VisiteCount("在玩<a href=\"" + http_start + "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">快乐十分</a>");
        }

        /// <summary>
        /// Reads config field types as a long; any exception, such as an empty or non-numeric
        /// field, yields 1.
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

        /// <summary>
        /// This fills the totals for a given period: distinct bettors, pick count, and amount
        /// staked (betmoney × num). It also fills the same three for the winning bets (settled,
        /// state 1, with getmoney &gt; 0). An empty SQL
        /// sum becomes "0".
        /// </summary>
        public void GetLastInfo(long id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from ");
            // Distinct bettors are counted by grouping on userid and counting the groups, so a
            // period with no bets gives 0 rather than NULL.
            strSql.Append("(select count(userid)as last_people from  (select userid  from wap2_games_happyTen_bet  where siteid=" + siteid + " and bookid=" + id + "  group  by userid ) a)y,");
            strSql.Append("(select sum(num) as last_doit,sum(betmoney*num) as last_money  from wap2_games_happyTen_bet  where siteid=" + siteid + " and bookid=" + id + "  )b,");
            strSql.Append("(select count(userid)as last_people_win from (select userid  from wap2_games_happyTen_bet  where siteid=" + siteid + " and bookid=" + id + " and state=1 and getmoney >0 group  by userid ) c)z,");
            strSql.Append("(select sum(num) as last_doit_win,sum(betmoney*num) as last_money_win from wap2_games_happyTen_bet  where siteid=" + siteid + "  and bookid=" + id + " and state=1 and getmoney >0 )d");
            // Each derived table returns one row and they are cross-joined, so the loop body runs
            // once and fills all six fields.
            DataSet ds = BralaRia.ClassManager.ExUtility.DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, strSql.ToString());
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                last_people = dr["last_people"].ToString();
                if (last_people == "")
                    last_people = "0";

                last_doit = dr["last_doit"].ToString();
                if (last_doit == "")
                    last_doit = "0";

                last_money = dr["last_money"].ToString();
                if (last_money == "")
                    last_money = "0";

                last_people_win = dr["last_people_win"].ToString();
                if (last_people_win == "")
                    last_people_win = "0";

                last_doit_win = dr["last_doit_win"].ToString();
                if (last_doit_win == "")
                    last_doit_win = "0";

                last_money_win = dr["last_money_win"].ToString();
                if (last_money_win == "")
                    last_money_win = "0";
            }
        }

        /// <summary>
        /// Same cross-join of one-row subqueries as GetLastInfo, but over all bets of the given
        /// period without the winner columns; NULL sums from a period without bets become "0".
        /// </summary>
        public void GetlocalInfo(long id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from ");
            strSql.Append("(select count(userid)as local_people from (select userid from wap2_games_happyTen_bet  where siteid=" + siteid + " and bookid=" + id + "  group  by userid ) a)y,");
            strSql.Append("(select sum(num) as local_doit,sum(betmoney * num) as local_money  from wap2_games_happyTen_bet  where siteid=" + siteid + " and bookid=" + id + "  )b ");
            DataSet ds = BralaRia.ClassManager.ExUtility.DbHelperSQL.ExecuteDataset(WapTool._ConnStr, CommandType.Text, strSql.ToString());
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                local_people = dr["local_people"].ToString();
                if (local_people == "")
                    local_people = "0";

                local_doit = dr["local_doit"].ToString();
                if (local_doit == "")
                    local_doit = "0";

                local_money = dr["local_money"].ToString();
                if (local_money == "")
                    local_money = "0";

            }
        }

        //排序算法
        public int[] sort(int[] num)
        {
            int count = num.Length;
            //比较轮数，外循环来控制
            for (int i = 0; i < count - 1; i++)
            {
                //需要比较的次数
                for (int j = i + 1; j < count; j++)
                {
                    if (num[i] > num[j])
                    {
                        int tmp;
                        tmp = num[i];
                        num[i] = num[j];
                        num[j] = tmp;
                    }
                }
            }
            return num;
        }

        //开奖算法
        public int getNum(int[] arrNum, int tmp, int minValue, int maxValue, Random ra)
        {
            for (int i = 0; i <= arrNum.Length - 1; i++)
            {
                if (arrNum[i] == tmp)
                {
                    tmp = ra.Next(minValue, maxValue + 1);
                    getNum(arrNum, tmp, minValue, maxValue, ra);
                }
            }
            return tmp;
        }

        /// <summary>
        /// Random is seeded from four cryptographic random bytes rather than the clock; each value
        /// is zero-padded to two digits and followed by a comma, so 3 and 17 give "03,17,".
        /// </summary>
        public string getRandomNum(int num, int minValue, int maxValue)
        {
            byte[] seed = new byte[4];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(seed);
            }
            Random ra = new Random(BitConverter.ToInt32(seed, 0));
            string returnValueString = "";
            int[] arry = new int[num];

            int tmp = 0,
             c = 0;

            //生成不同数字
            for (c = 0; c <= num - 1; c++)
            {
                // Random.Next excludes the upper bound, so maxValue + 1 lets 20 be drawn too (01-20).
                tmp = ra.Next(minValue, maxValue + 1);
                // Each new value is checked against the values already placed and redrawn on a
                // match before it is stored.
                arry[c] = getNum(arry, tmp, minValue, maxValue, ra);
            }
            for (c = 0; c < arry.Length; c++)
            {
                string number = Convert.ToString(arry[c]);
                if (number.Length == 1)
                    number = "0" + number;
                returnValueString = returnValueString + number + ",";
            }
            return returnValueString;
        }

        public string[] check()
        {
            // The trailing comma yields a ninth, empty element; it occurs once, so it never counts
            // as a repeat.
            string[] tmp = getRandomNum(Num, MinValue, MaxValue).Trim().Split(',');
            for (int i = 0; i < tmp.Length; i++)
            {
                int num = 0;
                for (int j = 0; j < tmp.Length; j++)
                {
                    if (tmp[i] == tmp[j])
                    {
                        num++;
                    }
                }
                // A value found more than once discards the whole draw and recurses until all
                // eight numbers differ.
                if (num > 1)
                {
                    //重来同一号码出现两次一下
                    return check();
                }
                else
                {
                    num = 0;
                }
            }
            return tmp;
        }
    }
}
