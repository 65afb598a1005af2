/*
 * Exercises the lucky-28 game, where players stake on sums from 0 to 27 and the winners of a drawn
 * round split a shared pool by stake. The config is a pipe-separated string: field 4 holds the
 * pool, and fields 5 and 7 hold the per-period bet and coin caps. SetCaps rewrites only those two
 * fields, so the pool carries across tests. OpenPeriod and Draw drive each round: loading the
 * index opens a round when none is undrawn, and pushing endTime into the past makes the next load
 * draw and pay it.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class Lucky28Tests
    {
        readonly SiteFixture site;
        public Lucky28Tests(SiteFixture site) { this.site = site; site.Page("games/lucky28/index.aspx", "owner"); }

        /// <summary>
        /// The config for site 1000 is read fresh on each call, so it reflects the last write.
        /// </summary>
        string Config() { return (string)site.Scalar("select config from wap2_games_config where gameen='lucky28' and siteid=1000"); }

        /// <summary>Sets config fields 5 (bets per period) and 7 (coins per period), keeping the pool.</summary>
        void SetCaps(string cou, string maxMoney)
        {
            // Field 5 is replaced first, and that result feeds the second UpdateData for field 7,
            // leaving the pool and every other field as stored. Passing "0" for both lifts the
            // caps, as the 30-bet test below shows.
            string c = GamesClassManager.Tool.UpdateData(Config(), '|', 5, cou);
            site.Exec("update wap2_games_config set config=@p0 where gameen='lucky28' and siteid=1000", GamesClassManager.Tool.UpdateData(c, '|', 7, maxMoney));
        }

        /// <summary>
        /// Field 4 of the config is the pool that the winners share.
        /// </summary>
        long Pool() { return long.Parse(Config().Split('|')[4]); }

        /// <summary>The open round's period (the index opens one when there is none).</summary>
        long OpenPeriod()
        {
            // Loading the index first makes sure an undrawn round exists before it is queried.
            site.Page("games/lucky28/index.aspx", "owner");
            return Convert.ToInt64(site.Scalar("select top 1 periodID from wap2_games_lucky28 where siteid=1000 and Result='' order by id desc"));
        }

        /// <summary>Ends the round now and loads the index, which draws it; gives back the result.</summary>
        string Draw(long period)
        {
            // Only this period's undrawn row is ended, so other rounds keep their times.
            site.Exec("update wap2_games_lucky28 set endTime='2000-01-01 00:00:00' where siteid=1000 and periodID=@p0 and Result=''", period);
            site.Page("games/lucky28/index.aspx", site.AddUser(0));
            // Result holds the drawn sum as text, which the tests parse as an int.
            return (string)site.Scalar("select top 1 Result from wap2_games_lucky28 where siteid=1000 and periodID=@p0 order by id desc", period);
        }

        [Fact]
        public void ARoundOnSeveralSumsIsDrawnTheWinnersShareThePoolByStakeAndTheNextRoundOpens()
        {
            SetCaps("0", "0");
            long p = OpenPeriod();
            string a = site.AddUser(5000), b = site.AddUser(20000);
            // a picks 3 and 17 with the picker, then every sum by a range; b bets three times a's stake on every sum
            Assert.Contains("已选 2 个号码", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=sel&selurl=,3&selcontent=17", a));
            Assert.Contains("投注成功！共 2 注", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,3,17&mymoney=100", a));
            // types=1 reads content2 as an inclusive range: 0-27 is 28 bets of mymoney2 each.
            // Player a then has 30 bets and 3000 coins out.
            Assert.Contains("投注成功！共 28 注", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&types=1&content2=0-27&mymoney2=100", a));
            // b posts the same range at 300 a sum: 28 × 300 = 8400, leaving 11600.
            site.Post("games/lucky28/doit.aspx?id=" + p, b, new Dictionary<string, string> { { "action", "gomod" }, { "types", "1" }, { "content2", "0-27" }, { "mymoney2", "300" } });
            Assert.Equal(5000 - 3000, site.Money(a));
            Assert.Equal(20000 - 8400, site.Money(b));
            Assert.Equal(30L, site.Scalar("select count(*) from wap2_games_lucky28User where userid=@p0 and periodID=@p1", site.UserId(a), p));
            // People is 3 with only two players: a's two submissions and b's one each count.
            Assert.Equal(3L, site.Scalar("select People from wap2_games_lucky28 where siteid=1000 and periodID=@p0", p));

            long pool = Pool();
            string r = Draw(p);
            int sum = int.Parse(r);
            Assert.InRange(sum, 0, 27);
            // This is the total staked on the drawn sum: b's 300 plus a's 100, or 200 when the sum
            // is 3 or 17, where a has two rows.
            long stakes = Convert.ToInt64(site.Scalar("select sum(myMoney) from wap2_games_lucky28User where siteid=1000 and periodID=@p0 and typesName=@p1", p, r));
            long aRows = sum == 3 || sum == 17 ? 2 : 1;
            // per coin staked on the winning sum: pool / stakes; each winner gets stake × that × 95%
            long perCoin = pool / stakes;
            Assert.Equal(2000 + aRows * 100 * perCoin * 95 / 100, site.Money(a));
            Assert.Equal(11600 + 300 * perCoin * 95 / 100, site.Money(b));
            // Because winners are paid 95% of their share, b's win cannot exceed 95% of the pool.
            Assert.True(site.Money(b) - 11600 <= pool * 95 / 100);
            long paid = Convert.ToInt64(site.Scalar("select sum(getMoney) from wap2_games_lucky28User where siteid=1000 and periodID=@p0 and typesName=@p1", p, r));
            // The pool is debited by exactly what was paid and stays above zero, and the paid
            // total is stored on the round as winAllMoney.
            Assert.Equal(pool - paid, Pool());
            Assert.True(Pool() > 0);
            Assert.Equal(paid, site.Scalar("select top 1 winAllMoney from wap2_games_lucky28 where siteid=1000 and periodID=@p0 order by id desc", p));
            // the others lost; each bet counts on the leaderboard
            Assert.Equal(30L - aRows, site.Scalar("select count(*) from wap2_games_lucky28User where userid=@p0 and periodID=@p1 and state=2", site.UserId(a), p));
            // rankTimes counts bets, not submissions: all 30 of a's.
            Assert.Equal(30L, site.Scalar("select rankTimes from wap2_games_rank where gameen='lucky28' and userid=@p0", site.UserId(a)));
            // the next round is open
            Assert.Contains("第" + (p + 1) + "期，还有", site.Page("games/lucky28/index.aspx", a));
            Assert.Contains("上期第" + p + "期", site.Page("games/lucky28/index.aspx", a));
        }

        [Fact]
        public void CountNumCountsTheNumericPartsAsTheBetLoopDoes()
        {
            // Only comma-separated parts that are numbers count: an empty string gives 0,
            // duplicates count twice, and in "a,,7,x1" only 7 counts.
            Assert.Equal(0, GamesClassManager.Tool.CountNum(""));
            Assert.Equal(2, GamesClassManager.Tool.CountNum(",3,17"));
            Assert.Equal(4, GamesClassManager.Tool.CountNum(",12,13,14,15"));
            Assert.Equal(2, GamesClassManager.Tool.CountNum(",5,5"));
            Assert.Equal(1, GamesClassManager.Tool.CountNum("a,,7,x1"));
        }

        [Fact]
        public void TooFewCoinsABadStakeAndTheCapsPlaceNoBet()
        {
            // Caps of 5 bets and 10000 coins a period apply to every check in this test.
            SetCaps("5", "10000");
            long p = OpenPeriod();
            string sid = site.AddUser(150);
            // Two sums at 100 need 200 coins, against a balance of 150.
            Assert.Contains("不够", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,3,17&mymoney=100", sid));
            // Stakes below 100, or non-numeric ones, fail the per-bet range check.
            Assert.Contains("每注投注额须在 100 到 20000", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,3&mymoney=50", sid));
            Assert.Contains("每注投注额须在", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,3&mymoney=abc", sid));
            string rich = site.AddUser(100000);
            // The range 1-6 is six bets, one over the cap of 5.
            Assert.Contains("每期最多下5注！您已选择6注了", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&types=1&content2=1-6&mymoney=100&mymoney2=100", rich));
            // Three bets at 4000 make 12000, above the 10000 coin cap.
            Assert.Contains("每期最多投10000币", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,1,2,3&mymoney=4000", rich));
            // A non-numeric id matches no period.
            Assert.Contains("不存在此期", site.Page("games/lucky28/doit.aspx?id=abc&action=gomod&content=,3&mymoney=100", rich));
            // None of the refusals charged coins or wrote a bet row.
            Assert.Equal(150, site.Money(sid));
            Assert.Equal(100000, site.Money(rich));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_lucky28User where userid in (@p0,@p1)", site.UserId(sid), site.UserId(rich)));
        }

        [Fact]
        public void ASumOutsideZeroToTwentySevenIsTakenAndNeverWins()
        {
            SetCaps("0", "0");
            long p = OpenPeriod();
            string sid = site.AddUser(1000);
            // Sum 30 lies outside 0 to 27, yet it is accepted and charged, and the reply shows the
            // balance of 900.
            string ok = site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,30&mymoney=100", sid);
            Assert.Contains("投注成功！共 1 注", ok);
            Assert.Equal(900, site.Money(sid));
            Assert.Contains("：900</div>", ok);
            Draw(p);
            // The draw lands in 0 to 27, as the first test checks, so the bet on 30 is settled as
            // lost (state 2) and nothing comes back.
            Assert.Equal(2L, site.Scalar("select state from wap2_games_lucky28User where userid=@p0", site.UserId(sid)));
            Assert.Equal(900, site.Money(sid));
        }

        [Fact]
        public void ARangeBetStopsAtTwentySeven()
        {
            SetCaps("0", "0");
            long p = OpenPeriod();
            string sid = site.AddUser(1000);
            // The upper bound 99999 is clipped to 27, so only 25, 26 and 27 are bet, for 300
            // coins.
            Assert.Contains("投注成功！共 3 注：,25,26,27", site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&types=1&content2=25-99999&mymoney2=100", sid));
            Assert.Equal(700, site.Money(sid));
            Draw(p);
        }

        [Fact]
        public void BetsSentAtOnceSpendTheBalanceOnce()
        {
            SetCaps("0", "0");
            long p = OpenPeriod();
            string sid = site.AddUser(1000);
            // The balance covers a single 1000-coin bet, so of the copies sent through AtOnce only
            // one may be charged and recorded.
            SiteFixture.AtOnce(() => site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,5&mymoney=1000", sid));
            Assert.Equal(0, site.Money(sid));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_lucky28User where userid=@p0", site.UserId(sid)));
            Draw(p);
        }

        [Fact]
        public void LoadsAtOnceDrawADueRoundOnceAndOpenOneNext()
        {
            SetCaps("0", "0");
            long p = OpenPeriod();
            string sid = site.AddUser(2800);
            // Staking 100 on every sum from 0 to 27 costs the whole 2800, so whatever sum is
            // drawn, the player wins exactly one bet.
            site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&types=1&content2=0-27&mymoney2=100", sid);
            site.Exec("update wap2_games_lucky28 set endTime='2000-01-01 00:00:00' where siteid=1000 and Result=''");
            // Concurrent index loads on the due round must draw it once and open one round after
            // it. A single 游戏赢币 bank entry shows the payout ran once.
            SiteFixture.AtOnce(() => site.Page("games/lucky28/index.aspx", sid));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_lucky28 where siteid=1000 and Result=''"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_lucky28 where siteid=1000 and periodID=@p0", p + 1));
            Assert.Equal(1L, site.Scalar("select count(*) from wap_bankLog where userid=@p0 and actionName='游戏赢币'", site.UserId(sid)));
        }

        [Fact]
        public void BetRecordsListAPlayersBetsAndTheWinnersOfAPeriod()
        {
            SetCaps("0", "0");
            long p = OpenPeriod();
            string sid = site.AddUser(1000);
            site.Page("games/lucky28/doit.aspx?id=" + p + "&action=gomod&content=,8,9&mymoney=100", sid);
            string page = site.Page("games/lucky28/book_list.aspx?touserid=" + site.UserId(sid), sid);
            Assert.Contains("第" + p + "期 押8 100 未开奖", page);
            Assert.Contains("第" + p + "期 押9 100 未开奖", page);
            // towin=1 lists winning bets only, and undrawn bets are not among them.
            Assert.DoesNotContain("押8 100 未开奖", site.Page("games/lucky28/book_list.aspx?towin=1&touserid=" + site.UserId(sid), sid));
        }

        [Fact]
        public void RecentResultsShowTheDrawAndKeepOtherSitesRounds()
        {
            // A drawn round for site 2000, with the same period number, sits beside site 1000's
            // rounds during the draw.
            site.Exec("insert into wap2_games_lucky28(siteid,periodID,startTime,endTime,Result,num1,num2,num3) values(2000,1001,getdate(),getdate(),'6',1,2,3)");
            long p = OpenPeriod();
            Draw(p);
            // Builds num1+num2+num3=Result with SQL string concatenation, the form that the
            // history page prints.
            var row = site.Scalar("select top 1 num1||'+'||num2||'+'||num3||'='||Result from wap2_games_lucky28 where siteid=1000 and periodID=@p0 order by id desc", p);
            Assert.Contains("第" + p + "期：" + row, site.Page("games/lucky28/history.aspx", site.AddUser(0)));
            // Drawing and opening site 1000's rounds leaves site 2000's row in place; the test
            // then removes it.
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_lucky28 where siteid=2000"));
            site.Exec("delete from wap2_games_lucky28 where siteid=2000");
        }

        [Fact]
        public void TheRulesShowThePayoutPercent()
        {
            Assert.Contains("赔付比例 95%", site.Page("games/lucky28/info.aspx", site.AddUser(0)));
        }

        [Fact]
        public void OnlyAnAdminWipesTheRoundsAndPeriodsStartAgain()
        {
            OpenPeriod();
            // A non-admin is refused, and site 1000 keeps its rounds.
            Assert.Contains("没有权限", site.Page("games/lucky28/index.aspx?action=del", site.AddUser(0)));
            Assert.NotEqual(0L, site.Scalar("select count(*) from wap2_games_lucky28 where siteid=1000"));
            // The owner's wipe leaves a single new round, numbered 1001.
            Assert.Contains("第1001期，还有", site.Page("games/lucky28/index.aspx?action=del", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_lucky28 where siteid=1000"));
        }
    }
}
