/*
 * Exercises the happyTen draw game end to end: opening and drawing periods, placing and refusing
 * bets, settlement, claiming, manual results, lists, the ranking rebate, and requests sent at the
 * same moment. A period opens on a lobby visit when none is open. It is drawn on a later visit
 * once its OpenTime has passed, so the helpers move OpenTime into the past to draw on demand.
 * Expected payouts are recomputed from DefaultConfig and Tool.happyTen_isWin, then compared with
 * the stored rows. Tests that change the config restore DefaultConfig in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GamesClassManager;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class HappyTenTests
    {
        const string G = "games/happyTen/";
        /// <summary>
        /// Field 0 is the paid share of a win (95%), and field i for i from 1 is the odds of bet
        /// type i. Fields 8 and 9 bound a stake at 100 to 20000, and field 19 set to 1 switches to
        /// manual draws.
        /// </summary>
        const string DefaultConfig = "95|10|2|4|15|30|12|10|100|20000|1000000|5|2|600|4000|40|160|3|10000|0|0";
        /// <summary>
        /// Every number from 01 to 20, two digits each, joined by commas.
        /// </summary>
        static readonly string All20 = string.Join(",", Enumerable.Range(1, 20).Select(n => n.ToString("00")));
        readonly SiteFixture site;

        /// <summary>
        /// Xunit makes a new instance per test, so this visit runs before every test and a period
        /// is open from the start.
        /// </summary>
        public HappyTenTests(SiteFixture site) { this.site = site; site.Page(G + "index.aspx", "owner"); }

        /// <summary>The open period's id (the index opens one when none is open).</summary>
        long OpenId()
        {
            site.Page(G + "index.aspx", "owner");
            return (long)site.Scalar("select max(id) from wap2_games_happyTen where siteid=1000 and state=0");
        }

        string Bet(string sid, long id, int type, string content, string money)
        {
            // Sends the bet as a GET with action=gomod. Content and money go in unescaped, so
            // callers pass values that need no escaping.
            return site.Page(G + "doit.aspx?id=" + id + "&myhappyTen=" + type + "&action=gomod&content=" + content + "&mymoney=" + money, sid);
        }

        /// <summary>Makes the period's open time pass and visits the index, which draws it.</summary>
        string DrawNow(long id, string sid)
        {
            // Any past OpenTime works; the draw happens on the index visit that follows.
            site.Exec("update wap2_games_happyTen set OpenTime='2020-01-01 00:00:00' where id=@p0", id);
            return site.Page(G + "index.aspx", sid);
        }

        string Balls(long id)
        {
            // Reads ball1 to ball8 in order and joins them with commas, the same form in which the
            // lobby prints a draw.
            return string.Join(",", Enumerable.Range(1, 8).Select(i => (string)site.Scalar("select ball" + i + " from wap2_games_happyTen where id=@p0", id)));
        }

        [Fact]
        public void APeriodIsBetDrawnOnTheNextVisitSettledByTheRulesAndItsWinsClaimedOnce()
        {
            string sid = site.AddUser(5000);
            long uid = site.UserId(sid);
            long id = OpenId();
            long period = (long)site.Scalar("select period from wap2_games_happyTen where id=@p0", id);
            Assert.Contains("下注成功", Bet(sid, id, 1, All20, "100"));            // 20 stakes, one of them is b1
            Assert.Contains("下注成功", Bet(sid, id, 3, "3,7", "100"));
            Assert.Contains("下注成功", Bet(sid, id, 16, "01,02,03,04,05", "100")); // a combination: one stake
            // 2000 + 100 + 100 = 2200 is taken, and each bet request writes one bank-log row,
            // three in all.
            Assert.Equal(5000 - 2200, site.Money(sid));
            Assert.Equal(3L, site.Scalar("select count(*) from wap_bankLog where userid=@p0 and actionName='游戏下注'", uid));

            string index = DrawNow(id, sid);
            string balls = Balls(id);
            // An automatic draw leaves the period at state 2. The lobby then shows its balls and
            // the next period number.
            Assert.Equal(2L, site.Scalar("select state from wap2_games_happyTen where id=@p0", id));
            Assert.Contains("上期(第" + period + "期)开奖：" + balls, index);
            Assert.Contains("第" + (period + 1) + "期", index);

            // won sums the payouts to compare with the balance after claiming. rank sums each
            // stake's net: a win pays stake × odds × 95 / 100 and a miss costs the 100 stake.
            long won = 0, rank = 0;
            foreach (string type in new[] { "1", "3", "16" })
            {
                string content = (string)site.Scalar("select types_content from wap2_games_happyTen_bet where userid=@p0 and types=" + type, uid);
                // A type 1 bet is split into its single picks, each a separate stake; other types
                // are one stake over the whole content.
                string[] picks = type == "1" ? content.Split(',') : new[] { content };
                long odds = long.Parse(DefaultConfig.Split('|')[int.Parse(type)]), get = 0;
                foreach (string p in picks)
                {
                    bool win = Tool.happyTen_isWin(type, p, balls);
                    get += win ? 100 * odds * 95 / 100 : 0;
                    rank += win ? 100 * odds * 95 / 100 : -100;
                }
                // Exactly one of the twenty type 1 picks wins, paying 100 × 10 × 95 / 100 = 950,
                // so type 1 adds 950 - 19 × 100 = -950 to rank.
                if (type == "1") Assert.Equal(950, get);
                Assert.Equal(get, site.Scalar("select GetMoney from wap2_games_happyTen_bet where userid=@p0 and types=" + type, uid));
                won += get;
            }
            // After the draw, every bet of this player has state 1 and attribute 0, which is the
            // state that book_user_win claims from.
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_happyTen_bet where userid=@p0 and (state<>1 or attribute<>0)", uid));
            // Ranked plays count stakes, not requests: 20 + 1 + 1 = 22.
            Assert.Equal(22L, site.Scalar("select rankTimes from wap2_games_rank where gameen='happyTen' and userid=@p0", uid));
            Assert.Equal(rank, site.Scalar("select rankMoney from wap2_games_rank where gameen='happyTen' and userid=@p0", uid));

            Assert.Contains("兑奖成功", site.Page(G + "book_user_win.aspx?action=add", sid));
            Assert.Equal(5000 - 2200 + won, site.Money(sid));
            Assert.Contains("本次共兑", (string)site.Scalar("select content from wap_message where touserid=@p0", uid));
            Assert.Contains("没有可以兑奖", site.Page(G + "book_user_win.aspx?action=add", sid));
            Assert.Equal(5000 - 2200 + won, site.Money(sid));
        }

        [Fact]
        public void DrawsAreEightDifferentNumbersFrom01To20And20IsDrawnToo()
        {
            // Forty periods are drawn one after another. Each draw lets the same index visit open
            // a fresh period for the next round.
            for (int i = 0; i < 40; i++) DrawNow((long)site.Scalar("select max(id) from wap2_games_happyTen where siteid=1000 and state=0"), "owner");
            var all = new List<int>();
            long open = OpenId();
            // The forty drawn periods are taken as the forty ids below the open one, which holds
            // while periods get consecutive ids.
            for (long id = open - 40; id < open; id++)
            {
                string[] b = Balls(id).Split(',');
                Assert.All(b, x => Assert.Matches("^(0[1-9]|1[0-9]|20)$", x));
                Assert.Equal(8, b.Distinct().Count());
                all.AddRange(b.Select(int.Parse));
            }
            // Across 320 balls, 20 must show up at least once, so the top of the range is
            // reachable.
            Assert.Contains(20, all);
        }

        [Fact]
        public void BadBetsAreRefusedAndCostNothing()
        {
            string sid = site.AddUser(250);
            long id = OpenId();
            Assert.Contains("只能选2个号码", Bet(sid, id, 3, "03", "100"));
            Assert.Contains("只能选5个号码", Bet(sid, id, 16, "1,2,3,4", "100"));
            // 03 and 3 count as the same number, which triggers the duplicate refusal.
            Assert.Contains("三个数字不能相同", Bet(sid, id, 6, "03,3,04", "100"));
            string rich = site.AddUser(100000);
            // 50 is under the 100 minimum, 30000 is over the 20000 maximum, and abc is not a
            // number; each gets the same refusal.
            foreach (string money in new[] { "50", "30000", "abc" })
                Assert.Contains("请选号码，并输入 100-20000", Bet(rich, id, 1, "05", money));
            Assert.Equal(100000, site.Money(rich));
            // Three picks at 100 need 300, against 250 coins.
            Assert.Contains("不够", Bet(sid, id, 1, "01,02,03", "100"));
            Assert.Contains("不存在此期", Bet(sid, 999999, 1, "05", "100"));
            Assert.Equal(250, site.Money(sid));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_happyTen_bet where userid=@p0", site.UserId(sid)));
            // a combination costs one stake, whatever its pick count: five picks at 100 with 250 coins
            Assert.Contains("你有 150 金币", Bet(sid, id, 16, "01,02,03,04,05", "100"));
            Assert.Equal(150, site.Money(sid));
            DrawNow(id, sid);
            // Once drawn, the period takes no more bets, and a guest is redirected to login.
            Assert.Contains("此期已结束下注", Bet(sid, id, 1, "05", "100"));
            Assert.Equal(302, (int)site.Get(G + "doit.aspx?id=" + OpenId() + "&myhappyTen=1&action=gomod&content=05&mymoney=100").StatusCode);
        }

        [Fact]
        public void InManualModeTheAdminEntersTheResultSettlesItAndAddsAPeriod()
        {
            var form = new Dictionary<string, string> { { "action", "gomod" } };
            string[] def = DefaultConfig.Split('|');
            // Copies DefaultConfig but sets field 19 to 1, which makes results manual.
            for (int i = 0; i < def.Length; i++) form["par" + i] = i == 19 ? "1" : def[i];
            try
            {
                Assert.Contains("保存成功", site.Post(G + "ClassConfigAll.aspx", "owner", form));
                string sid = site.AddUser(1000);
                long id = OpenId();
                Assert.Contains("下注成功", Bet(sid, id, 14, "3,18,7", "100"));
                Assert.Contains("下注成功", Bet(sid, id, 1, "3,5", "100"));
                Assert.Contains("下注成功", Bet(sid, id, 4, "09,12", "100"));
                // In manual mode the passed OpenTime only shows 开 in all eight ball slots. The
                // period stays at state 1 and its bets stay at state 0.
                Assert.Contains("开,开,开,开,开,开,开,开", DrawNow(id, sid));
                Assert.Equal(1L, site.Scalar("select state from wap2_games_happyTen where id=@p0", id));
                Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_happyTen_bet where bookid=@p0 and state<>0", id));

                Assert.Contains("没有权限", site.Page(G + "book_win.aspx?action=doit&id=" + id, sid));
                var result = new Dictionary<string, string> { { "action", "add" }, { "years", "2024" }, { "period", "abc" }, { "opentime", "2024-05-01 12:00" }, { "state", "1" } };
                string[] balls = { "3", "18", "7", "1", "12", "9", "19", "5" };
                for (int i = 0; i < 8; i++) result["ball" + (i + 1)] = balls[i];
                // Period abc is refused before anything is saved; 7001 is then accepted.
                Assert.Contains("期号须为数字", site.Post(G + "book_modify.aspx?id=" + id, "owner", result));
                result["period"] = "7001";
                Assert.Contains("保存成功", site.Post(G + "book_modify.aspx?id=" + id, "owner", result));
                // Balls entered as 3, 18, 7 and so on are stored zero-padded.
                Assert.Equal("03,18,07,01,12,09,19,05", Balls(id));
                // Saving the result also rewrites the period and year on all three bets of this
                // period.
                Assert.Equal(3L, site.Scalar("select count(*) from wap2_games_happyTen_bet where bookid=@p0 and peroid=7001 and years='2024'", id));
                // gowin only asks for confirmation; doit pays out and moves the period to state 2.
                Assert.Contains("确定派彩", site.Page(G + "book_win.aspx?action=gowin&id=" + id, "owner"));
                Assert.Contains("派彩完成", site.Page(G + "book_win.aspx?action=doit&id=" + id, "owner"));
                Assert.Equal(2L, site.Scalar("select state from wap2_games_happyTen where id=@p0", id));
                // Type 14 matches the first three balls in order: 100 × 4000 × 95 / 100 = 380000.
                // Type 1 pays only for 3, the first ball, giving 950. Type 4 at odds 15 pays 100 ×
                // 15 × 95 / 100 = 1425.
                Assert.Equal(380000L, site.Scalar("select GetMoney from wap2_games_happyTen_bet where bookid=@p0 and types=14", id));
                Assert.Equal(950L, site.Scalar("select GetMoney from wap2_games_happyTen_bet where bookid=@p0 and types=1", id));
                Assert.Equal(1425L, site.Scalar("select GetMoney from wap2_games_happyTen_bet where bookid=@p0 and types=4", id));
                // A second payout and any further edit are refused once the period is paid.
                Assert.Contains("不在待派彩状态", site.Page(G + "book_win.aspx?action=doit&id=" + id, "owner"));
                Assert.Contains("已派彩，不能修改", site.Post(G + "book_modify.aspx?id=" + id, "owner", result));

                // a period can be added by hand only while none is open
                long open = OpenId();
                var add = new Dictionary<string, string> { { "action", "add" }, { "years", "2024" }, { "period", "7002" }, { "opentime", "2030-01-01 12:00" } };
                Assert.Contains("还有未开奖的一期", site.Post(G + "book_add.aspx", "owner", add));
                site.Exec("update wap2_games_happyTen set state=1 where id=@p0", open);
                Assert.Contains("添加成功", site.Post(G + "book_add.aspx", "owner", add));
                Assert.Equal(7002L, site.Scalar("select period from wap2_games_happyTen where id=@p0", OpenId()));
                // Each manual add is written to the site log.
                Assert.Equal(1L, site.Scalar("select count(*) from wap_log where content='添加彩种:7002'"));
            }
            finally
            {
                // Restores the default config even when an assertion fails, since other tests read
                // the same row.
                site.Exec("update wap2_games_config set config=@p0 where gameen='happyTen'", DefaultConfig);
            }
        }

        [Fact]
        public void TheListsShowDrawsBetsAndWins()
        {
            string sid = site.AddUser(5000);
            long id = OpenId();
            long period = (long)site.Scalar("select period from wap2_games_happyTen where id=@p0", id);
            string years = (string)site.Scalar("select years from wap2_games_happyTen where id=@p0", id);
            Bet(sid, id, 1, All20, "100");
            Bet(sid, id, 3, "03,07", "100");
            DrawNow(id, sid);
            // A settled bet on the same period number but in year 2001, which the bet list
            // filtered by year must leave out.
            site.Exec("insert into wap2_games_happyTen_bet(siteid,years,peroid,userid,nickname,types,types_content,betTime,betMoney,state,num) values(1000,'2001',@p0,@p1,'x',3,'11,19',getdate(),100,1,1)", period, site.UserId(sid));
            string draws = site.Page(G + "book_list.aspx?content=" + period, sid);
            Assert.Contains("第" + period + "期", draws);
            Assert.Contains(Balls(id), draws);
            // Markup-like values in content and lpage must not come back as a raw <b> tag.
            foreach (string list in new[] { "book_list.aspx?content=", "book_list_win.aspx?typeid=" })
                Assert.DoesNotContain("<b>", site.Page(G + list + "%3Cb%3E%22&lpage=%3Cb%3E&getTotal=1000", sid));
            string bets = site.Page(G + "book_list_bet.aspx?content=" + period + "&toyear=" + years + "&touserid=" + site.UserId(sid), sid);
            Assert.Contains("任选二：03,07", bets);
            Assert.DoesNotContain("任选二：11,19", bets);      // the same period of another year
            Assert.Contains("选一数投：" + All20, bets);
            Assert.Contains("中奖 950(未兑)", bets);
            string wins = site.Page(G + "book_list_win.aspx?typeid=1", sid);
            Assert.Contains("中奖 950(未兑)", wins);
            Assert.DoesNotContain("未中", wins);
            // The pager total must match the count returned by AddSettledBets.
            Assert.Contains("页 共" + site.AddSettledBets("wap2_games_happyTen_bet", 1) + "条", site.Page(G + "book_list_win.aspx?typeid=1", sid));
            Assert.Contains("中奖 950", site.Page(G + "book_user_win.aspx", sid));
            string index = site.Page(G + "index.aspx", sid);
            // After the draw, the lobby line must show two nonzero numbers.
            Assert.Matches("中奖 [1-9][0-9]* 人 [1-9]", index);
        }

        [Fact]
        public void TheAdminSavesTheConfigAndAPlayerCannot()
        {
            try
            {
                var form = new Dictionary<string, string> { { "action", "gomod" } };
                string[] def = DefaultConfig.Split('|');
                for (int i = 0; i < def.Length; i++) form["par" + i] = def[i];
                form["par1"] = "12";
                // par1 becomes 12, and par12 set to x is saved as 0.
                form["par12"] = "x";
                Assert.Contains("没有权限", site.Post(G + "ClassConfigAll.aspx", site.AddUser(0), form));
                // A refused save leaves the stored config untouched.
                Assert.Equal(DefaultConfig, site.Scalar("select config from wap2_games_config where gameen='happyTen'"));
                Assert.Contains("保存成功", site.Post(G + "ClassConfigAll.aspx", "owner", form));
                Assert.Equal("95|12|2|4|15|30|12|10|100|20000|1000000|5|0|600|4000|40|160|3|10000|0|0", site.Scalar("select config from wap2_games_config where gameen='happyTen'"));
                // The lobby odds are read from the saved field 1.
                Assert.Contains("选一数投</a> 1赔12", site.Page(G + "index.aspx", site.AddUser(0)));
            }
            finally
            {
                site.Exec("update wap2_games_config set config=@p0 where gameen='happyTen'", DefaultConfig);
            }
        }

        [Fact]
        public void TheRankingListsPlayersAndTheAdminPaysARebate()
        {
            string sid = site.AddUser(0);
            long uid = site.UserId(sid);
            // A huge winner row puts this player first on the winners list.
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'happyTen',@p0,'大赢家',999999,900000000)", uid);
            Assert.Contains("1. 大赢家(" + uid + ") 玩了 999999 次，净赢 900000000", site.Page(G + "Rank_list.aspx?type=0", sid));
            Assert.Contains("没有权限", site.Page(G + "Rank_list.aspx?type=2", sid));
            Assert.Contains("没有权限", site.Page(G + "rank_list_back.aspx?action=gomod&type=1&num=1&per=10", sid));
            // A non-numeric rate gets the zero-rate refusal and pays nothing.
            Assert.Contains("返奖比率不能为0", site.Page(G + "rank_list_back.aspx?action=gomod&type=1&num=1&per=abc", "owner"));
            Assert.Equal(0, site.Money(sid));
            // A 10% rebate on 900000000 pays 90000000, and [per] and [money] in the message are
            // filled with 10 and that amount.
            string page = site.Page(G + "rank_list_back.aspx?action=gomod&type=1&num=1&per=10&message=" + Uri.EscapeDataString("返利[per]%共[money]币"), "owner");
            Assert.Contains("返利完成，共 1 人", page);
            Assert.Equal(90000000, site.Money(sid));
            Assert.Equal("返利10%共90000000币", site.Scalar("select content from wap_message where touserid=@p0", uid));
            site.Exec("update wap2_games_rank set rankMoney=-900000000 where userid=@p0", uid);
            Assert.DoesNotContain("大赢家", site.Page(G + "Rank_list.aspx?type=3&page=99999", sid)); // losses are for managers
            // A second loser, user 0 at -1, shows that the loss list starts from the most
            // negative.
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'happyTen',0,'小输',1,-1)");
            Assert.Contains("1. 大赢家(", site.Page(G + "Rank_list.aspx?type=2", "owner"));   // the biggest loss first
            site.Exec("delete from wap2_games_rank where userid in (0,@p0)", uid);
        }

        [Fact]
        public void SimultaneousRequestsBetDrawSettleAndClaimOnce()
        {
            string sid = site.AddUser(200);
            long uid = site.UserId(sid);
            long id = OpenId(), periods = (long)site.Scalar("select count(*) from wap2_games_happyTen");
            Parallel.For(0, 8, i => site.Page(G + "info.aspx", sid));   // the server has its threads up before the races
            // One stake of 100 leaves 100 coins.
            Bet(sid, id, 1, "05", "100");
            site.Exec("update wap2_games_happyTen set OpenTime='2020-01-01 00:00:00' where id=@p0", id);
            // Eight visits race to draw the same due period: only one new period may open, and the
            // bet may be ranked only once.
            Parallel.For(0, 8, i => site.Page(G + "index.aspx", sid));
            Assert.Equal(periods + 1, site.Scalar("select count(*) from wap2_games_happyTen"));
            string ranked = "select sum(rankTimes) from wap2_games_rank where gameen='happyTen' and userid=" + uid;
            Assert.Equal(1L, site.Scalar(ranked));
            long open = OpenId();
            // With 100 coins left, eight bets of 100 race and only one may go through.
            Parallel.For(0, 8, i => Bet(sid, open, 1, "05", "100"));
            Assert.Equal(0, site.Money(sid));
            Assert.Equal(2L, site.Scalar("select count(*) from wap2_games_happyTen_bet where userid=@p0", uid));
            // Nineteen inserted rows plus the first bet, now settled, make twenty rows at 10 each.
            // Eight racing claims must pay 200 once, not 1600.
            for (int i = 0; i < 19; i++) site.Exec("insert into wap2_games_happyTen_bet(siteid,userid,state,num) values(1000,@p0,1,1)", uid);
            site.Exec("update wap2_games_happyTen_bet set GetMoney=10,attribute=0 where userid=@p0 and state=1", uid);
            Parallel.For(0, 8, i => site.Page(G + "book_user_win.aspx?action=add", sid));
            Assert.Equal(200, site.Money(sid));
            // a result entered by hand, settled by book_win
            site.Exec("update wap2_games_happyTen set state=1,ball1='03',ball2='18',ball3='07',ball4='01',ball5='12',ball6='09',ball7='19',ball8='05' where id=@p0", open);
            site.Exec("insert into wap2_games_happyTen_bet(siteid,bookid,userid,nickname,types,types_content,betMoney,state,num) values(1000,@p0,@p1,'x',1,@p2,100,0,20)", open, uid, All20);
            // Eight racing payouts must rank the open period once: the earlier 1, plus 1 for the
            // open bet, plus the inserted num of 20, makes 22.
            Parallel.For(0, 8, i => site.Page(G + "book_win.aspx?action=doit&id=" + open, "owner"));
            Assert.Equal(22L, site.Scalar(ranked));
        }

        [Fact]
        public void TheRulesPageShowsTheOddsAndThePeriodLength()
        {
            string page = site.Page(G + "info.aspx", site.AddUser(0));
            // The period length, paid share and type 14 odds all come from DefaultConfig.
            Assert.Contains("每 10 分钟一期", page);
            Assert.Contains("返奖比例 95%", page);
            Assert.Contains("选三前直(1赔4000)", page);
        }

        [Fact]
        public void EachBetTypeWinsByItsRule()
        {
            // In the cases below, type 1 wins only on the first ball, and types 3, 6, 15 and 16
            // need every pick among the eight. Types 5 and 14 depend on order, while type 13 takes
            // the first three in any order. Type 7 loses with 03, and a draw showing 开 in every
            // slot does not win.
            const string d = "03,18,07,01,12,09,19,05";
            Assert.True(Tool.happyTen_isWin("1", "3", d));
            Assert.False(Tool.happyTen_isWin("1", "18", d));
            Assert.False(Tool.happyTen_isWin("1", "21", d));
            Assert.True(Tool.happyTen_isWin("2", "19", "20,18,07,01,12,09,03,05"));
            Assert.True(Tool.happyTen_isWin("2", "20", "19,18,07,01,12,09,03,05"));
            Assert.False(Tool.happyTen_isWin("2", "05", "05,18,07,01,12,09,19,20"));
            Assert.False(Tool.happyTen_isWin("2", "19", d));
            Assert.True(Tool.happyTen_isWin("3", "05,18", d));
            Assert.False(Tool.happyTen_isWin("3", "05,20", d));
            Assert.True(Tool.happyTen_isWin("4", "12,01", d));
            Assert.True(Tool.happyTen_isWin("4", "01,12", d));
            Assert.False(Tool.happyTen_isWin("4", "03,07", d));
            Assert.True(Tool.happyTen_isWin("5", "01,12", d));
            Assert.False(Tool.happyTen_isWin("5", "12,01", d));
            Assert.True(Tool.happyTen_isWin("6", "05,19,03", d));
            Assert.False(Tool.happyTen_isWin("6", "05,19,04", d));
            Assert.True(Tool.happyTen_isWin("13", "07,03,18", d));
            Assert.False(Tool.happyTen_isWin("13", "03,18,01", d));
            Assert.True(Tool.happyTen_isWin("14", "03,18,07", d));
            Assert.False(Tool.happyTen_isWin("14", "18,03,07", d));
            Assert.True(Tool.happyTen_isWin("15", "01,09,05,07", d));
            Assert.False(Tool.happyTen_isWin("15", "01,09,05,20", d));
            Assert.True(Tool.happyTen_isWin("16", "01,09,05,07,12", d));
            Assert.False(Tool.happyTen_isWin("16", "01,09,05,07,11", d));
            Assert.False(Tool.happyTen_isWin("7", "03", d));
            Assert.False(Tool.happyTen_isWin("1", "03", "开,开,开,开,开,开,开,开"));
        }
    }
}
