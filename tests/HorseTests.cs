/*
 * Exercises the horse-race game pages end to end through the shared site fixture: betting on
 * doit.aspx, letting index.aspx draw a due round, pay its backers and open the next, and reading
 * history, bet records, rules and the admin config page. A round is ended by pushing its endTime
 * into the past with SQL and then loading the index, so the draw happens on a page load. The tests
 * share one database for site 1000, so they find the open round by query instead of assuming a
 * number. Any test that changes the config writes Default back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// Classes in the "site" collection share one SiteFixture instance, and xUnit runs them one
    /// after another, so rounds, balances and config left by one test are seen by the next.
    /// </summary>
    [Collection("site")]
    public class HorseTests
    {
        /// <summary>
        /// Config fields by position, as the tests read them: 0 is the payout percent (95), 1 the
        /// odds of horse 1, 8 and 9 the lowest and highest stake, and 12 the per-round coin cap
        /// that one test sets to 300.
        /// </summary>
        const string Default = "95|5|5|5|5|5|5|5|100|20000|5|5|0";
        readonly SiteFixture site;
        /// <summary>
        /// Each test starts after an owner visit to the index, and the tests then look up an
        /// undrawn round through OpenRound.
        /// </summary>
        public HorseTests(SiteFixture site) { this.site = site; site.Page("games/horse/index.aspx", "owner"); }

        /// <summary>
        /// Undrawn rounds keep an empty Result, so ordering by id descending picks the latest
        /// undrawn round of site 1000.
        /// </summary>
        long OpenRound() { return Convert.ToInt64(site.Scalar("select periodID from wap2_games_horse where siteid=1000 and Result='' order by id desc limit 1")); }

        /// <summary>Ends the open round now and lets the index page draw and settle it; gives back its number.</summary>
        long Settle()
        {
            // This is read before the update because, once the draw has opened a successor,
            // OpenRound would return the next round instead.
            long period = OpenRound();
            // Every undrawn round of site 1000 gets a past endTime, so the next index load treats
            // it as due.
            site.Exec("update wap2_games_horse set endTime='2020-01-01 00:00:00' where siteid=1000 and Result=''");
            // A fresh user with no coins loads the page, so the visit adds no bets and leaves the
            // balances under test as they are.
            site.Page("games/horse/index.aspx", site.AddUser(0));
            return period;
        }

        string Bet(string sid, long period, int horse, string money)
        {
            // The stake goes in as text so tests can send non-numeric or out-of-range amounts; the
            // page's reply text is returned for the assertions.
            return site.Page("games/horse/doit.aspx?action=gomod&id=" + period + "&myhorse=" + horse + "&mymoney=" + money, sid);
        }

        [Fact]
        public void ARoundTakesTheBetsDrawsAHorsePaysItsBackersAndOpensTheNext()
        {
            string sid = site.AddUser(5000);
            long uid = site.UserId(sid), period = OpenRound();
            long type3 = Convert.ToInt64(site.Scalar("select type3Money from wap2_games_horse where siteid=1000 and periodID=@p0", period));
            // Bets h×100 on horse h for h = 1 to 5, which is 100+200+300+400+500 = 1500 coins in
            // total; each reply echoes the horse and the stake.
            for (int h = 1; h <= 5; h++) Assert.Contains("投注成功：" + h + "号马 " + h * 100, Bet(sid, period, h, (h * 100).ToString()));
            Assert.Equal(5000 - 1500, site.Money(sid));
            // Stakes are totalled per horse in typeNMoney columns, so the 300 on horse 3 lands in
            // type3Money.
            Assert.Equal(type3 + 300, site.Scalar("select type3Money from wap2_games_horse where siteid=1000 and periodID=@p0", period));

            Settle();
            long num = Convert.ToInt64(site.Scalar("select num from wap2_games_horse where siteid=1000 and periodID=@p0", period));
            // The drawn number can be 6, a horse this player did not back, so each check below has
            // a no-win branch.
            Assert.InRange(num, 1, 6);
            Assert.Equal(num + "号马", site.Scalar("select Result from wap2_games_horse where siteid=1000 and periodID=@p0", period));
            // Pay is stake × odds × payout percent, with the Default odds of 5 and 95%: for horse
            // 3 it is 300 × 5 × 95 / 100 = 1425, and horse 6 pays nothing.
            long pay = num <= 5 ? num * 100 * 5 * 95 / 100 : 0;
            Assert.Equal(5000 - 1500 + pay, site.Money(sid));
            // The winning bet row is marked state 1 with getMoney equal to the pay, and the others
            // are state 2 with getMoney 0. That gives four losing rows if a backed horse won and
            // five otherwise.
            Assert.Equal(num <= 5 ? 1L : 0L, site.Scalar("select count(*) from wap2_games_horseUser where userid=@p0 and state=1 and getMoney=@p1", uid, pay));
            Assert.Equal(num <= 5 ? 4L : 5L, site.Scalar("select count(*) from wap2_games_horseUser where userid=@p0 and state=2 and getMoney=0", uid));
            Assert.Equal(5L, site.Scalar("select rankTimes from wap2_games_rank where gameen='horse' and userid=@p0", uid));
            // rankMoney is the pay minus the stakes of lost bets: for horse 3 it is 1425 − 1500 +
            // 300 = 225, because the winning stake is added back.
            Assert.Equal(pay - 1500 + (num <= 5 ? num * 100 : 0), site.Scalar("select rankMoney from wap2_games_rank where gameen='horse' and userid=@p0", uid));
            // There is one bank log entry per bet, plus one for the payout when there is one.
            Assert.Equal(num <= 5 ? 6L : 5L, site.Scalar("select count(*) from wap_bankLog where userid=@p0", uid));

            string page = site.Page("games/horse/index.aspx", sid);
            // The index now shows the next period and the previous result, and the drawn round
            // takes no more bets.
            Assert.Contains("第" + (period + 1) + "期", page);
            Assert.Contains("上期(第" + period + "期)结果：" + num + "号马", page);
            Assert.Contains("此期已结束", Bet(sid, period, 1, "100"));
        }

        [Fact]
        public void BetsAndDrawsSentAtOnceCountEachOnce()
        {
            long period = OpenRound();
            string poor = site.AddUser(150);
            // Eight 100-coin bets run in parallel against a 150-coin balance. Only one can be paid
            // for, so exactly 50 coins must remain.
            Parallel.For(0, 8, i => Bet(poor, period, 1, "100"));
            Assert.Equal(50, site.Money(poor));
            string sum = "select type1Money+type2Money+type3Money+type4Money+type5Money+type6Money from wap2_games_horse where siteid=1000 and periodID=@p0";
            // Other tests may already have stakes in this round, so the per-horse totals are
            // compared as a difference.
            long before = Convert.ToInt64(site.Scalar(sum, period));
            string[] many = Enumerable.Range(0, 6).Select(i => site.AddUser(100)).ToArray();
            // Six players back horses 1 to 6 at once, and the totals must grow by the full 600,
            // with no update lost between the concurrent bets.
            Parallel.For(0, 6, i => Bet(many[i], period, i + 1, "100"));
            Assert.Equal(before + 600, site.Scalar(sum, period));
            site.Exec("update wap2_games_horse set endTime='2020-01-01 00:00:00' where siteid=1000 and Result=''");
            // Eight index loads race on the due round. Exactly one row for the next period means
            // the round was drawn, and a successor opened, just once.
            Parallel.For(0, 8, i => site.Page("games/horse/index.aspx", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_horse where siteid=1000 and periodID=@p0", period + 1));
            // one of the six horses won: each player holds the coins left plus what the bet won, paid once
            foreach (string s in many.Concat(new[] { poor }))
                Assert.Equal((s == poor ? 50 : 0) + Convert.ToInt64(site.Scalar("select sum(getMoney) from wap2_games_horseUser where userid=@p0", site.UserId(s))), site.Money(s));
        }

        [Fact]
        public void ADrawnNewestRoundIsFollowedByTheNextNumber()
        {
            long period = OpenRound();
            // Result is set directly, with no draw or payout, which shows that any round with a
            // non-empty Result counts as drawn when the index picks the next period.
            site.Exec("update wap2_games_horse set Result='1号马' where siteid=1000 and periodID=@p0", period);
            site.Page("games/horse/index.aspx", "owner");
            Assert.Equal(period + 1, OpenRound());
        }

        [Fact]
        public void PastRoundsShowTheDrawnHorse()
        {
            long period = Settle();
            string result = (string)site.Scalar("select Result from wap2_games_horse where siteid=1000 and periodID=@p0", period);
            string page = site.Page("games/horse/history.aspx", site.AddUser(0));
            // The settled round shows its Result text, and the round opened by the settle is
            // listed as not yet drawn.
            Assert.Contains("第" + period + "期：" + result, page);
            Assert.Contains("第" + (period + 1) + "期：未开奖", page);
        }

        [Fact]
        public void BetRecordsFilterByPlayerRoundAndOutcome()
        {
            string a = site.AddUser(1000), b = site.AddUser(1000);
            long period = OpenRound();
            Bet(a, period, 1, "100");
            Bet(a, period, 2, "100");
            Bet(b, period, 3, "200");
            string mine = site.Page("games/horse/book_list.aspx?touserid=" + site.UserId(a), a);
            // Counts bet entries by splitting on their class attribute: n matches give n + 1
            // pieces, hence the − 1.
            Assert.Equal(2, mine.Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("1号马 投100 未开奖", mine);
            // touserid limits the list to player a, so b's bet on horse 3 is left out, while toid
            // lists every bet of the period.
            Assert.DoesNotContain("3号马", mine);
            Assert.Contains("3号马 投200", site.Page("games/horse/book_list.aspx?toid=" + period, a));

            Settle();
            long num = Convert.ToInt64(site.Scalar("select num from wap2_games_horse where siteid=1000 and periodID=@p0", period));
            string lost = site.Page("games/horse/book_list.aspx?touserid=" + site.UserId(a) + "&towin=2", a);
            // towin=2 lists lost bets. If horse 1 or 2 won, one of a's two bets won and one was
            // lost; otherwise both were lost.
            Assert.Equal(num == 1 || num == 2 ? 1 : 2, lost.Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            // Under Default, a win on horse 1 pays 100 × 5 × 95 / 100 = 475.
            if (num == 1) Assert.Contains("1号马 投100 赢475", site.Page("games/horse/book_list.aspx?touserid=" + site.UserId(a) + "&towin=1", a));
        }

        [Fact]
        public void TheRulesShowThePayoutPercentAndRoundLength()
        {
            Assert.Contains("每 5 分钟开一期", site.Page("games/horse/info.aspx", site.AddUser(0)));
            // The 95% printed here matches field 0 of the Default config.
            Assert.Contains("投注额×赔率×95%", site.Page("games/horse/info.aspx", site.AddUser(0)));
        }

        [Fact]
        public void AnAdminSavesTheConfigAndPlayersSeeIt()
        {
            // The posted fields par0 to par12 map in order to config fields 0 to 12, as the saved
            // string below shows.
            var form = new Dictionary<string, string> { { "action", "gomod" }, { "par0", "90" }, { "par1", "7" }, { "par2", "5" }, { "par3", "5" },
                { "par4", "5" }, { "par5", "5" }, { "par6", "5" }, { "par7", "3" }, { "par8", "200" }, { "par9", "1000" }, { "par10", "25" }, { "par11", "x" }, { "par12", "0" } };
            try
            {
                Assert.Contains("保存成功", site.Post("games/horse/ClassConfigAll.aspx", "owner", form));
                // chat lines capped at 10, a non-number saved as 0
                Assert.Equal("90|7|5|5|5|5|5|3|200|1000|10|0|0", site.Scalar("select config from wap2_games_config where siteid=1000 and gameen='horse'"));
                // Field 1 is horse 1's odds and fields 8 and 9 are the stake range, so the index
                // shows 7× and a 100 stake now falls below the 200 minimum.
                Assert.Contains("1号马</a> 赔率7倍", site.Page("games/horse/index.aspx", site.AddUser(0)));
                Assert.Contains("投注金额须在 200 至 1000", Bet(site.AddUser(5000), OpenRound(), 1, "100"));

                // A player without rights who posts the form is refused, and the saved config
                // keeps its 90 payout.
                string refused = site.Post("games/horse/ClassConfigAll.aspx", site.AddUser(0), new Dictionary<string, string> { { "action", "gomod" }, { "par0", "1" } });
                Assert.Contains("没有权限", refused);
                Assert.StartsWith("90|", (string)site.Scalar("select config from wap2_games_config where siteid=1000 and gameen='horse'"));
            }
            finally { site.Exec("update wap2_games_config set config=@p0 where siteid=1000 and gameen='horse'", Default); }
        }

        [Fact]
        public void AnAdminWipesTheRoundsAndANewFirstRoundOpens()
        {
            Settle();
            string player = site.AddUser(0);
            // A player who asks for the wipe is refused, and the drawn rounds are still there.
            Assert.Contains("没有权限", site.Page("games/horse/index.aspx?action=del", player));
            Assert.NotEqual(0L, site.Scalar("select count(*) from wap2_games_horse where siteid=1000 and Result<>''"));

            // The owner's wipe deletes every round of site 1000, and the index opens a single new
            // one numbered 1001.
            Assert.Contains("第1001期", site.Page("games/horse/index.aspx?action=del", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_horse where siteid=1000"));
        }

        [Fact]
        public void TheDefaultConfigTakesAMinimumStakeAndTheRoundCapAndStakeRangeHold()
        {
            // a fresh default config lets a bet of the minimum stake in
            site.Exec("delete from wap2_games_config where siteid=1000 and gameen='horse'");
            // With its config row gone, a page load writes Default back.
            site.Page("games/horse/index.aspx", site.AddUser(0));
            Assert.Equal(Default, site.Scalar("select config from wap2_games_config where siteid=1000 and gameen='horse'"));
            string sid = site.AddUser(50000);
            long period = OpenRound();
            // The reply shows the balance after the 100 stake: 50000 − 100 = 49900.
            Assert.Contains("你有 49900 金币", Bet(sid, period, 2, "100"));

            // Stakes below field 8, above field 9, non-numeric or zero are all refused without
            // charge, as the balance check after them shows.
            Assert.Contains("投注金额须在 100 至 20000", Bet(sid, period, 2, "99"));
            Assert.Contains("投注金额须在 100 至 20000", Bet(sid, period, 2, "20001"));
            Assert.Contains("投注金额须在", Bet(sid, period, 2, "abc"));
            Assert.Contains("投注金额须在", Bet(sid, period, 2, "0"));
            Assert.Equal(50000 - 100, site.Money(sid));
            try
            {
                // Setting field 12 to 300 caps the coins one player stakes per round. The 100
                // already on horse 2 plus this 200 reaches the cap, so the next 100 is refused.
                site.Exec("update wap2_games_config set config=@p0 where siteid=1000 and gameen='horse'", "95|5|5|5|5|5|5|5|100|20000|5|5|300");
                Assert.Contains("投注成功", Bet(sid, period, 3, "200"));
                Assert.Contains("每期最多投300币！您已投300币了", Bet(sid, period, 4, "100"));
                Assert.Equal(50000 - 300, site.Money(sid));
            }
            finally { site.Exec("update wap2_games_config set config=@p0 where siteid=1000 and gameen='horse'", Default); }
            // Horse 7 is outside the six horses, and the bet is recorded as horse 1.
            Assert.Contains("投注成功：1号马", Bet(sid, period, 7, "100"));
            Assert.Contains("投注成功", Bet(sid, period, 5, "100"));
            Assert.Contains("投注成功", Bet(sid, period, 6, "100"));
            // That makes five bets this round (horses 2, 3, 1, 5 and 6), the per-round limit under
            // Default, so the sixth is refused.
            Assert.Contains("每期最多下5注！您已下5注了！", Bet(sid, period, 1, "100"));
        }

        [Fact]
        public void TooFewCoinsOrAGuestPlaceNoBet()
        {
            string sid = site.AddUser(150);
            long period = OpenRound();
            // A 200 stake against a 150 balance is refused before any charge or bet row.
            Assert.Contains("你的金币不够 200", Bet(sid, period, 1, "200"));
            Assert.Equal(150, site.Money(sid));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_horseUser where userid=@p0", site.UserId(sid)));

            // Without a session the request gets a 302 redirect to the login page, with the bet
            // page passed as an encoded backurl.
            var res = site.Get("games/horse/doit.aspx?action=gomod&myhorse=1&mymoney=100&id=" + period);
            Assert.Equal(302, (int)res.StatusCode);
            Assert.Contains("waplogin.aspx?siteid=1000&backurl=games%2fhorse%2fdoit.aspx", res.Headers.Location.ToString());
        }
    }
}
