/*
 * Drives the quankun dice-face game of site 1000 through its HTTP pages and checks the outcome
 * directly in the database. Most tests bet through doit.aspx with Bet and then force a draw with
 * Settle. Settle back-dates the open round's end time, then has a fresh player load the index
 * page, which draws the round, pays it and opens the next one. The config row holds pipe-separated
 * settings, and tests that change it restore the saved string in finally. All tests run against
 * one shared site, so bets from other tests may sit in the same round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class QuankunTests
    {
        readonly SiteFixture site;
        /// <summary>
        /// Each test instance first loads the index page as the owner; the helpers below then read
        /// the config row and an open round, which the tests expect to exist after this visit.
        /// </summary>
        public QuankunTests(SiteFixture site) { this.site = site; site.Page("games/quankun/index.aspx", "owner"); }

        /// <summary>
        /// Fields are pipe-separated. Judging by the tests, 1..6 are face multipliers, 8 and 9 are
        /// the stake bounds and 10 is the pool.
        /// </summary>
        string Config() { return (string)site.Scalar("select config from wap2_games_config where siteid=1000 and gameen='quankun'"); }

        void SetConfig(string config) { site.Exec("update wap2_games_config set config=@p0 where siteid=1000 and gameen='quankun'", config); }

        /// <summary>
        /// Field 10 of the config is the prize pool; it throws if the config has fewer than 11
        /// fields.
        /// </summary>
        long Pool() { return long.Parse(Config().Split('|')[10]); }

        /// <summary>
        /// The open round is the newest row with an empty Result; a Convert of a missing row's null
        /// gives 0.
        /// </summary>
        long OpenRound() { return Convert.ToInt64(site.Scalar("select periodID from wap2_games_quankun where siteid=1000 and Result='' order by id desc limit 1")); }

        /// <summary>
        /// num is the drawn face, stored as a number, while Result holds it as text such as "3点".
        /// </summary>
        long Num(long period) { return Convert.ToInt64(site.Scalar("select num from wap2_games_quankun where siteid=1000 and periodID=@p0", period)); }

        /// <summary>Ends the open round now and lets the index page draw and settle it; gives back its number.</summary>
        long Settle()
        {
            long period = OpenRound();
            // Every open round of site 1000 is moved into the past, so the next page load treats
            // it as due to be drawn.
            site.Exec("update wap2_games_quankun set endTime='2020-01-01 00:00:00' where siteid=1000 and Result=''");
            // A new zero-coin player makes the visit, so the draw does not depend on an existing
            // session.
            site.Page("games/quankun/index.aspx", site.AddUser(0));
            return period;
        }

        string Bet(string sid, long period, string face, string money)
        {
            // face and money are passed raw, so the page's own parsing decides how bad input such
            // as "abc" or 9 is handled.
            return site.Page("games/quankun/doit.aspx?action=gomod&id=" + period + "&myquankun=" + face + "&mymoney=" + money, sid);
        }

        [Fact]
        public void ARoundTakesTheBetsIntoThePoolDrawsAFacePaysItAndOpensTheNext()
        {
            string sid = site.AddUser(5000);
            long uid = site.UserId(sid), period = OpenRound(), pool = Pool();
            Assert.Contains("奖池：" + pool, site.Page("games/quankun/index.aspx", sid));
            // Stakes are 100, 200, 300, 400 and 500 on faces 1..5, which is 1500 in all, each
            // answered with its own success line.
            for (int f = 1; f <= 5; f++) Assert.Contains("投注成功：" + f + "点 " + f * 100, Bet(sid, period, f.ToString(), (f * 100).ToString()));
            Assert.Equal(5000 - 1500, site.Money(sid));
            Assert.Equal(pool + 1500, Pool());

            Settle();
            // with the default six rule (2) a drawn 6 is rolled again as 1..4, so one of faces 1..5 wins
            long num = Num(period);
            Assert.InRange(num, 1, 5);
            Assert.Equal(num + "点", site.Scalar("select Result from wap2_games_quankun where siteid=1000 and periodID=@p0", period));
            // Only the stake on the drawn face pays, at the default multiplier 5 and 95%. For
            // example, with num 3: 300×5 = 1500, and 1500×95/100 = 1425.
            long pay = num * 100 * 5 * 95 / 100;
            Assert.Equal(5000 - 1500 + pay, site.Money(sid));
            // the pool gives what the round paid out (bets of other players included)
            long paid = Convert.ToInt64(site.Scalar("select winAllMoney from wap2_games_quankun where siteid=1000 and periodID=@p0", period));
            // Other tests' players may have bet on the same round, so the round's total payout can
            // be larger than this player's.
            Assert.True(paid >= pay);
            Assert.Equal(pool + 1500 - paid, Pool());
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_quankunUser where userid=@p0 and state=1 and types=@p1 and getMoney=@p2", uid, num, pay));
            Assert.Equal(4L, site.Scalar("select count(*) from wap2_games_quankunUser where userid=@p0 and state=2", uid));
            Assert.Equal(5L, site.Scalar("select rankTimes from wap2_games_rank where gameen='quankun' and userid=@p0", uid));
            // The rank counts the payout less the stakes lost. With num 3: 1425 − 1500 + 300 =
            // 225.
            Assert.Equal(pay - 1500 + num * 100, site.Scalar("select rankMoney from wap2_games_rank where gameen='quankun' and userid=@p0", uid));

            string page = site.Page("games/quankun/index.aspx", sid);
            Assert.Contains("第" + (period + 1) + "期", page);
            Assert.Contains("上期(第" + period + "期)开出：" + num + "点", page);
            // A bet on a round that has already been drawn is refused by its period id.
            Assert.Contains("此期已结束", Bet(sid, period, "1", "100"));
        }

        [Fact]
        public void BetsAndDrawsSentAtOnceCountEachOnce()
        {
            long period = OpenRound();
            string poor = site.AddUser(150);
            // The player can afford only one of the eight 100-coin bets sent at once, so exactly
            // one may be charged.
            Parallel.For(0, 8, i => Bet(poor, period, "1", "100"));
            Assert.Equal(50, site.Money(poor));
            // The six face columns together are the round's total stake, so each accepted bet must
            // show up here exactly once.
            string sum = "select type1Money+type2Money+type3Money+type4Money+type5Money+type6Money from wap2_games_quankun where siteid=1000 and periodID=@p0";
            long before = Convert.ToInt64(site.Scalar(sum, period)), pool = Pool();
            string[] many = Enumerable.Range(0, 6).Select(i => site.AddUser(100)).ToArray();
            Parallel.For(0, 6, i => Bet(many[i], period, (i + 1).ToString(), "100"));
            Assert.Equal(before + 600, site.Scalar(sum, period));
            Assert.Equal(pool + 600, Pool());
            site.Exec("update wap2_games_quankun set endTime='2020-01-01 00:00:00' where siteid=1000 and Result=''");
            // Eight concurrent loads of an overdue round must still draw it once and open exactly
            // one next round.
            Parallel.For(0, 8, i => site.Page("games/quankun/index.aspx", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_quankun where siteid=1000 and periodID=@p0", period + 1));
            // one of the six faces won: each player holds the coins left plus what the bet won, paid once
            foreach (string s in many.Concat(new[] { poor }))
                Assert.Equal((s == poor ? 50 : 0) + Convert.ToInt64(site.Scalar("select sum(getMoney) from wap2_games_quankunUser where userid=@p0", site.UserId(s))), site.Money(s));
        }

        [Fact]
        public void ADrawnNewestRoundIsFollowedByTheNextNumber()
        {
            long period = OpenRound();
            // Marking the newest round as drawn without the normal flow leaves no open round, so
            // the index must open the number after it.
            site.Exec("update wap2_games_quankun set Result='1点' where siteid=1000 and periodID=@p0", period);
            site.Page("games/quankun/index.aspx", "owner");
            Assert.Equal(period + 1, OpenRound());
        }

        [Fact]
        public void BetRecordsFilterByPlayerRoundAndOutcome()
        {
            string a = site.AddUser(1000), b = site.AddUser(1000);
            long period = OpenRound();
            Bet(a, period, "1", "100");
            Bet(a, period, "2", "100");
            Bet(b, period, "3", "200");
            string mine = site.Page("games/quankun/book_list.aspx?touserid=" + site.UserId(a), a);
            // Splitting on the row marker and subtracting one counts the bet rows on the page;
            // player a placed two.
            Assert.Equal(2, mine.Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("第" + period + "期 1点 投100 未开奖", mine);
            Assert.DoesNotContain("3点", mine);
            // toid filters by round, so the other player's bet shows up here though not in a's own
            // list.
            Assert.Contains("3点 投200", site.Page("games/quankun/book_list.aspx?toid=" + period, a));

            Settle();
            long num = Num(period);
            string lost = site.Page("games/quankun/book_list.aspx?touserid=" + site.UserId(a) + "&towin=2", a);
            // towin=2 lists lost bets. Player a bet on faces 1 and 2, so one of them lost if num
            // is 1 or 2, otherwise both did.
            Assert.Equal(num <= 2 ? 1 : 2, lost.Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            // A won 100 at multiplier 5 and 95% gives 475.
            if (num <= 2) Assert.Contains(num + "点 投100 赢475", site.Page("games/quankun/book_list.aspx?touserid=" + site.UserId(a) + "&towin=1", a));
        }

        [Fact]
        public void RecentResultsShowTheDrawnFacesAndLeaveOtherSitesRoundsAlone()
        {
            // A second site owner with userid and siteid 2000 is created once and reused by later
            // runs against the same database.
            if (Convert.ToInt64(site.Scalar("select count(*) from [user] where userid=2000")) == 0)
                site.Exec("insert into [user](userid,siteid,sid,nickname,managerlvl) values(2000,2000,'owner2000','站长2','00')");
            // This opens a round for site 2000. The check below shows that settling site 1000
            // leaves it undrawn.
            site.Page("games/quankun/index.aspx?siteid=2000", "owner2000");
            long period = Settle();
            string page = site.Page("games/quankun/history.aspx", site.AddUser(0));
            Assert.Contains("第" + period + "期：" + Num(period) + "点", page);
            Assert.Contains("第" + (period + 1) + "期：未开奖", page);
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_quankun where siteid=2000 and Result=''"));
        }

        [Fact]
        public void TheRulesShowThePayoutPercentAndRoundLength()
        {
            string page = site.Page("games/quankun/info.aspx", site.AddUser(0));
            Assert.Contains("每 5 分钟开一期", page);
            Assert.Contains("投注额×赔率×95%", page);
        }

        [Fact]
        public void AnAdminSavesTheConfigAndPlayersSeeIt()
        {
            string before = Config();
            // par11 "x" is not a number and is stored as 0, as the expected config string shows.
            var form = new Dictionary<string, string> { { "action", "gomod" }, { "par0", "90" }, { "par1", "7" }, { "par2", "5" }, { "par3", "5" }, { "par4", "5" },
                { "par5", "5" }, { "par6", "5" }, { "par7", "3" }, { "par8", "200" }, { "par9", "1000" }, { "par10", "5000" }, { "par11", "x" }, { "par12", "2" }, { "par13", "5" }, { "par14", "0" } };
            try
            {
                Assert.Contains("保存成功", site.Post("games/quankun/ClassConfigAll.aspx", "owner", form));
                Assert.Equal("90|7|5|5|5|5|5|3|200|1000|5000|0|2|5|0", Config());
                string page = site.Page("games/quankun/index.aspx", site.AddUser(0));
                Assert.Contains("1点</a> 赔率7倍", page);
                Assert.Contains("奖池：5000", page);
                // 100 is below the new minimum of 200 set by par8.
                Assert.Contains("投注金额须在 200 至 1000", Bet(site.AddUser(5000), OpenRound(), "1", "100"));

                // A player of default level 02 is refused with the same form.
                Assert.Contains("没有权限", site.Post("games/quankun/ClassConfigAll.aspx", site.AddUser(0), form));
            }
            finally { SetConfig(before); }
        }

        [Fact]
        public void AnAdminWipesTheRoundsAndANewFirstRoundOpens()
        {
            Settle();
            // A player's del request is refused and leaves the drawn rounds in place.
            Assert.Contains("没有权限", site.Page("games/quankun/index.aspx?action=del", site.AddUser(0)));
            Assert.NotEqual(0L, site.Scalar("select count(*) from wap2_games_quankun where siteid=1000 and Result<>''"));

            // The owner's del removes every round of the site and opens period 1001 as the only
            // row.
            Assert.Contains("第1001期", site.Page("games/quankun/index.aspx?action=del", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_quankun where siteid=1000"));
        }

        [Fact]
        public void AWinIsPaidByTheFacesMultiplierAndThePoolNeverFallsBelow1000()
        {
            string before = Config();
            try
            {
                // multipliers 2..6 for faces 1..5, an empty pool
                SetConfig("95|2|3|4|5|6|7|5|100|20000|0|5|2|5");
                string sid = site.AddUser(1000);
                long period = OpenRound();
                for (int f = 1; f <= 5; f++) Bet(sid, period, f.ToString(), "100");
                Assert.Equal(500, Pool());
                Settle();
                long num = Num(period);
                // Face n pays at multiplier n+1. For example, face 4 gives 100×5×95/100 = 475.
                long pay = 100 * (num + 1) * 95 / 100;
                Assert.Equal(pay, site.Scalar("select getMoney from wap2_games_quankunUser where userid=@p0 and state=1", site.UserId(sid)));
                Assert.Equal(1000 - 500 + pay, site.Money(sid));
                Assert.Equal(1000, Pool());
            }
            finally { SetConfig(before); }
        }

        [Fact]
        public void AStakeOutOfRangeTooFewCoinsOrAFaceOutside1To6()
        {
            string sid = site.AddUser(150);
            long period = OpenRound();
            // 200 is within the stake bounds but more than the 150 the player holds.
            Assert.Contains("你的金币不够 200", Bet(sid, period, "2", "200"));
            Assert.Contains("投注金额须在 100 至 20000", Bet(sid, period, "2", "50"));
            // A stake that is not a number gets the range message.
            Assert.Contains("投注金额须在", Bet(sid, period, "2", "abc"));
            Assert.Equal(150, site.Money(sid));
            // None of the refused bets was charged or recorded.
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_quankunUser where userid=@p0", site.UserId(sid)));

            // Face 9 is recorded as face 1, and the stake is charged as usual.
            string ok = Bet(sid, period, "9", "100");
            Assert.Contains("投注成功：1点 100", ok);
            Assert.Equal(50, site.Money(sid));
            Assert.Contains("你有 50 金币", ok);
        }
    }
}
