/*
 * Exercises the apple game's pages end to end through the shared site fixture. A round opens when
 * the index is visited, bets go through doit.aspx, and a round is drawn by moving its end time
 * into the past and visiting the index again. The helpers read the database directly to check
 * coins, bet rows, round rows and leaderboard rows. The constructor writes DefaultConfig first, so
 * every test starts from the same rules whatever an earlier test in the shared collection saved.
 * The tests cover payout, bets and draws sent at once, refusals and caps, the history and bet list
 * pages, and the admin config and wipe actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class AppleTests
    {
        /// <summary>
        /// Part 0 is the percent of a win paid back, and parts 1 to 14 are the odds of each outcome
        /// number (part 1 shows as 苹果 ×5). Parts 17 and 18 are the lowest and highest multiple, and
        /// part 20 is the big prize control. The tests below read and replace parts by these
        /// positions.
        /// </summary>
        const string DefaultConfig = "95|5|10|2|15|2|20|2|20|2|30|2|40|2|100|5|100|1|20|5|2|5|0|0";
        /// <summary>
        /// These are the eight types a player can bet on. An odd outcome number above 1 is won by
        /// the even type just below it.
        /// </summary>
        static readonly long[] BetTypes = { 1, 2, 4, 6, 8, 10, 12, 14 };
        readonly SiteFixture site;

        public AppleTests(SiteFixture site)
        {
            this.site = site;
            site.Page("games/apple/index.aspx", "owner");
            // This resets the config for each test, because other tests write their own configs.
            site.Exec("update wap2_games_config set config=@p0 where gameen='apple' and siteid=1000", DefaultConfig);
        }

        /// <summary>The number of the open round (the index opens one when none is open).</summary>
        long Round()
        {
            site.Page("games/apple/index.aspx", "owner");
            // The newest round whose Result is still empty is the open one.
            return Convert.ToInt64(site.Scalar("select top 1 appleID from wap2_games_apple where siteid=1000 and Result='' order by id desc"));
        }

        /// <summary>Moves the open round's end time into the past and visits the index, which draws it.</summary>
        string EndRound(string sid = "owner")
        {
            // Every undrawn round gets an end time long past, so the following index visit draws
            // it and opens the next round.
            site.Exec("update wap2_games_apple set endTime='2000-01-01 00:00:00' where siteid=1000 and Result=''");
            return site.Page("games/apple/index.aspx", sid);
        }

        string Bet(string sid, long round, object type, object multiple)
        {
            // The multiple is also the stake: a bet at multiple 4 takes 4 coins, as the money
            // checks below show.
            return site.Page("games/apple/doit.aspx?id=" + round + "&action=gomod&myapple=" + type + "&mymultiple=" + multiple, sid);
        }

        /// <summary>
        /// This counts the player's bet rows across all rounds, not just the current one.
        /// </summary>
        long Bets(string sid) { return Convert.ToInt64(site.Scalar("select count(*) from wap2_games_appleUser where userid=@p0", site.UserId(sid))); }

        [Fact]
        public void ARoundIsBetDrawnPaidRankedAndTheNextOneOpens()
        {
            // Drawing whatever round an earlier test left open gives this test a fresh round with
            // no other bets.
            EndRound();
            long round = Round();
            Assert.Contains("第 " + round + " 期", site.Page("games/apple/index.aspx", site.AddUser(0)));
            // every outcome belongs to one bet type: with all eight covered exactly one bet wins
            string a = site.AddUser(1000), b = site.AddUser(1000);
            foreach (long t in BetTypes.Take(5)) Assert.Contains("下注成功", Bet(a, round, t, 4));
            foreach (long t in BetTypes.Skip(5)) Assert.Contains("下注成功", Bet(b, round, t, 4));
            // Five bets of 4 coins give 1000 - 20 = 980; b stakes 12, so the two players stake 32
            // in all.
            Assert.Equal(980, site.Money(a));
            // The type2 column holds the coins staked on type 2 in this round.
            Assert.Equal(4L, site.Scalar("select type2 from wap2_games_apple where appleID=@p0 and siteid=1000", round));

            string page = EndRound(a);
            long num = Convert.ToInt64(site.Scalar("select num from wap2_games_apple where appleID=@p0 and siteid=1000", round));
            string result = (string)site.Scalar("select Result from wap2_games_apple where appleID=@p0 and siteid=1000", round);
            Assert.Equal(GamesClassManager.Tool.GetAppleCN(num), result);
            Assert.Contains("上期第 " + round + " 期开出：" + result, page);
            Assert.Contains("第 " + (round + 1) + " 期", page);

            // For example, outcome 1 pays at odds 5, so the payout is 4 × 5 × 95 / 100 = 19, with
            // integer division dropping the fraction.
            long pay = 4 * long.Parse(DefaultConfig.Split('|')[num]) * 95 / 100;
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_appleUser where appleID=@p0 and siteid=1000 and state=1", round));
            Assert.Equal(7L, site.Scalar("select count(*) from wap2_games_appleUser where appleID=@p0 and siteid=1000 and state=2", round));
            Assert.Equal(pay, site.Scalar("select getMoney from wap2_games_appleUser where appleID=@p0 and siteid=1000 and state=1", round));
            Assert.Equal(pay, site.Scalar("select winAllMoney from wap2_games_apple where appleID=@p0 and siteid=1000", round));
            Assert.Equal(2000 - 32 + pay, site.Money(a) + site.Money(b));
            string winner = site.Money(a) > 980 ? a : b;
            Assert.Equal(pay, site.Scalar("select money from wap_bankLog where actionName='游戏赢币' and userid=@p0", site.UserId(winner)));
            Assert.Equal(5L, site.Scalar("select rankTimes from wap2_games_rank where gameen='apple' and userid=@p0", site.UserId(a)));
            Assert.Equal(3L, site.Scalar("select rankTimes from wap2_games_rank where gameen='apple' and userid=@p0", site.UserId(b)));
            // The leaderboard adds the payout for the won bet and subtracts the 4-coin stake of
            // each of the seven lost bets, which gives pay - 28.
            Assert.Equal(pay - 28, Convert.ToInt64(site.Scalar("select sum(rankMoney) from wap2_games_rank where gameen='apple' and userid in (@p0,@p1)", site.UserId(a), site.UserId(b))));
            // A drawn round refuses any further bet.
            Assert.Contains("此期已结束", Bet(site.AddUser(100), round, 1, 1));
        }

        [Fact]
        public void BetsAndDrawsSentAtOnceCountEachOnce()
        {
            long round = Round();
            string poor = site.AddUser(30);
            // Eight bets of 20 coins sent at once from 30 coins: only one may pass, which leaves
            // 10 coins.
            Parallel.For(0, 8, i => Bet(poor, round, 2, 20));
            Assert.Equal(1, Bets(poor));
            string[] many = BetTypes.Select(t => site.AddUser(100)).ToArray();
            Parallel.For(0, 8, i => Bet(many[i], round, BetTypes[i], 1));
            // That is 20 coins from the poor player plus one coin from each of the eight other
            // players.
            Assert.Equal(28L, site.Scalar("select type1+type2+type4+type6+type8+type10+type12+type14 from wap2_games_apple where appleID=@p0 and siteid=1000", round));
            site.Exec("update wap2_games_apple set endTime='2000-01-01 00:00:00' where siteid=1000 and Result=''");
            // Eight visits at once to a round past its end must draw it once and open round + 1
            // once.
            Parallel.For(0, 8, i => site.Page("games/apple/index.aspx", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_apple where siteid=1000 and appleID=@p0", round + 1));
            // one of the eight types won: each player holds the coins left plus what the bet won, paid once
            foreach (string s in many.Concat(new[] { poor }))
                Assert.Equal((s == poor ? 10 : 99) + Convert.ToInt64(site.Scalar("select sum(getMoney) from wap2_games_appleUser where userid=@p0", site.UserId(s))), site.Money(s));
        }

        [Fact]
        public void ADrawnNewestRoundIsFollowedByTheNextNumber()
        {
            long round = Round();
            // A round marked drawn outside the game still counts as closed, so the index opens the
            // number after it.
            site.Exec("update wap2_games_apple set Result='苹果' where siteid=1000 and appleID=@p0", round);
            Assert.Equal(round + 1, Round());
        }

        [Fact]
        public void TheBigPrizeControlDrawsAgainAtRandom()
        {
            // above 4 a drawn big prize (10, 12, 14) is drawn again from 1..9: 4 then comes up about 1 in 10, not 4 in 14
            site.Exec("update wap2_games_config set config=@p0 where gameen='apple' and siteid=1000", DefaultConfig.Replace("|20|5|2|", "|20|5|9|"));
            long first = Round();
            for (int i = 0; i < 100; i++) EndRound();
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_apple where siteid=1000 and appleID>=@p0 and num in (10,12,14)", first));
            // Outcome 4 is expected about 10 times in 100 rounds; 18 lies well below the roughly
            // 28 that 4 chances in 14 would give.
            Assert.InRange(Convert.ToInt64(site.Scalar("select count(*) from wap2_games_apple where siteid=1000 and appleID>=@p0 and num=4", first)), 0, 18);
        }

        [Fact]
        public void EachBetTypeWinsItsOwnOutcomesAndNoOthers()
        {
            for (long n = 1; n <= 14; n++)
            {
                string outcome = GamesClassManager.Tool.GetAppleCN(n);
                Assert.NotEqual("", outcome);
                // For example, outcome 7 belongs to bet 6, while outcome 1 and every even outcome
                // belong to the bet of the same number.
                long owner = n == 1 || n % 2 == 0 ? n : n - 1; // the small ×2 outcomes go with the bet below
                foreach (long t in BetTypes)
                    Assert.True((t == owner) == GamesClassManager.Tool.GetAppleCN(t, 1).Contains(outcome), "bet " + t + " outcome " + n);
            }
        }

        [Fact]
        public void RefusedBetsTakeNoCoins()
        {
            long round = Round();
            string sid = site.AddUser(30);
            Assert.Contains("不存在此期", site.Page("games/apple/doit.aspx?id=abc&action=gomod&myapple=1&mymultiple=1", sid));
            // Both 0 and 21 fall outside the configured multiples 1 to 20.
            Assert.Contains("倍数须在 1 到 20 之间", Bet(sid, round, 2, 0));
            Assert.Contains("倍数须在 1 到 20 之间", Bet(sid, round, 2, 21));
            // A player with 19 coins is refused a 20-coin bet.
            Assert.Contains("不够 20", Bet(site.AddUser(19), round, 2, 20));
            Assert.Equal(0, Bets(sid));
            Assert.Equal(30, site.Money(sid));
            // a non-numeric multiple counts as 1, an unknown type as type 1
            string ok = Bet(sid, round, 3, "abc");
            Assert.Contains("下注成功：苹果 1 倍，共 1", ok);
            Assert.Equal(29, site.Money(sid));
            Assert.Contains("你有 29 金币", ok);
            // Four more bets make five; the sixth is refused and takes nothing, so the player
            // keeps 29 - 4 = 25.
            for (int i = 0; i < 4; i++) Bet(sid, round, 2, 1);
            Assert.Contains("每期最多下5注！您已下5注了", Bet(sid, round, 2, 1));
            Assert.Equal(25, site.Money(sid));
            var guest = site.Get("games/apple/doit.aspx?id=" + round + "&action=gomod&myapple=1&mymultiple=1");
            // Without a sid the bet page redirects to the login page.
            Assert.Equal(302, (int)guest.StatusCode);
            Assert.Contains("waplogin.aspx", guest.Headers.Location.ToString());
            // the last 10 seconds are closed
            site.Exec("update wap2_games_apple set endTime=@p0 where siteid=1000 and appleID=@p1", DateTime.Now.AddSeconds(5), round);
            Assert.Contains("最后10秒不能投注了", Bet(site.AddUser(100), round, 1, 1));
            // This draws the round left ending in five seconds, so the next Round() call opens a
            // fresh one.
            EndRound();
        }

        [Fact]
        public void TheCoinCapsPerRoundAndPerTypeStopTheBet()
        {
            // Part 22 caps each player's coins per round at 30, and part 23 caps coins per type at
            // 20.
            site.Exec("update wap2_games_config set config=@p0 where gameen='apple' and siteid=1000", "95|5|10|2|15|2|20|2|20|2|30|2|40|2|100|5|100|1|20|5|2|0|30|20");
            long round = Round();
            string sid = site.AddUser(1000);
            Assert.Contains("下注成功", Bet(sid, round, 2, 15));
            // Adding 6 to the 15 already on type 2 would make 21, which is over the cap of 20.
            Assert.Contains("每期每种玩法最多投20币！您已投15币了", Bet(sid, round, 2, 6));
            Assert.Contains("下注成功", Bet(sid, round, 4, 15));
            // The 15 coins on each of two types reach the round cap of 30, so one more coin is
            // refused; 1000 - 30 = 970.
            Assert.Contains("每期最多投30币！您已投30币了", Bet(sid, round, 6, 1));
            Assert.Equal(2, Bets(sid));
            Assert.Equal(970, site.Money(sid));
        }

        [Fact]
        public void PastRoundsShowTheNewestTenAndDropTheRest()
        {
            long first = Round();
            string sid = site.AddUser(100);
            Bet(sid, first, 1, 1);
            // Ten draws make eleven rounds; only the newest ten are kept, and the first round is
            // removed together with its bets.
            for (int i = 0; i < 10; i++) EndRound();
            string page = site.Page("games/apple/history.aspx", sid);
            long newest = Round();
            Assert.Equal(10, page.Split(new[] { "class=\"round\"" }, StringSplitOptions.None).Length - 1);
            // The open newest round is listed before the one drawn just before it.
            Assert.True(page.IndexOf("第 " + newest + " 期：未开奖") < page.IndexOf("第 " + (newest - 1) + " 期："));
            Assert.DoesNotContain("第 " + first + " 期", page);
            Assert.Equal(10L, site.Scalar("select count(*) from wap2_games_apple where siteid=1000"));
            Assert.Equal(0, Bets(sid));
        }

        [Fact]
        public void BetRecordsFilterByPlayerRoundAndOutcome()
        {
            long round = Round();
            string sid = site.AddUser(1000), other = site.AddUser(1000);
            foreach (long t in BetTypes.Take(5)) Bet(sid, round, t, 2);
            Bet(other, round, 10, 2);
            string mine = site.Page("games/apple/book_list.aspx?touserid=" + site.UserId(sid), sid);
            Assert.Equal(5, mine.Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("橙子/小橙子 2 倍 2 金币，未开奖", mine);
            // Filtering by round counts both players' bets: five plus one makes six.
            Assert.Equal(6, site.Page("games/apple/book_list.aspx?toid=" + round, sid).Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            EndRound();
            long won = Convert.ToInt64(site.Scalar("select count(*) from wap2_games_appleUser where appleID=@p0 and siteid=1000 and userid=@p1 and state=1", round, site.UserId(sid)));
            string wins = site.Page("games/apple/book_list.aspx?touserid=" + site.UserId(sid) + "&toid=" + round + "&towin=1", sid);
            // The expected count is read from the bet rows, since which outcome is drawn is
            // random.
            Assert.Equal(won, wins.Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            string lost = site.Page("games/apple/book_list.aspx?touserid=" + site.UserId(sid) + "&toid=" + round + "&towin=2", sid);
            Assert.Equal(5 - won, lost.Split(new[] { "class=\"bet\"" }, StringSplitOptions.None).Length - 1);
            // a non-numeric player means no filter; a non-numeric page is reported
            Assert.Contains((string)site.Scalar("select nickname from [user] where sid=@p0", other), site.Page("games/apple/book_list.aspx?touserid=abc", sid));
            Assert.Contains("FormatException", site.Page("games/apple/book_list.aspx?page=abc", sid));
        }

        [Fact]
        public void TheRulesShowTheConfig()
        {
            string page = site.Page("games/apple/info.aspx", site.AddUser(0));
            Assert.Contains("每 5 分钟开奖一期", page);
            Assert.Contains("再按 95% 返还", page);
            Assert.Contains("每注倍数 1 到 20 倍", page);
        }

        [Fact]
        public void AnAdminSavesTheConfigAndAPlayerCannot()
        {
            var form = new Dictionary<string, string> { { "action", "gomod" } };
            string[] parts = DefaultConfig.Split('|');
            for (int i = 0; i < 24; i++) form["par" + i] = parts[i];
            // The form sets apple odds to 7, a non-numeric part 5, part 19 to 25 and the lowest
            // multiple to 2.
            form["par1"] = "7"; form["par5"] = "abc"; form["par19"] = "25"; form["par17"] = "2";
            // A player without rights is refused, and the stored config stays unchanged.
            Assert.Contains("您没有权限", site.Post("games/apple/ClassConfigAll.aspx", site.AddUser(0), form));
            Assert.Equal(DefaultConfig, site.Scalar("select config from wap2_games_config where gameen='apple' and siteid=1000"));
            Assert.Contains("保存成功", site.Post("games/apple/ClassConfigAll.aspx", site.AddUser(0, "01"), form));
            // The stored text shows part 5 saved as 0 and part 19 saved as 10.
            Assert.Equal("95|7|10|2|15|0|20|2|20|2|30|2|40|2|100|5|100|2|20|10|2|5|0|0", site.Scalar("select config from wap2_games_config where gameen='apple' and siteid=1000"));
            Assert.Contains("苹果</a> ×7", site.Page("games/apple/index.aspx", site.AddUser(0)));
            // Multiple 1 is now below the lowest multiple of 2.
            Assert.Contains("倍数须在 2 到 20 之间", Bet(site.AddUser(100), Round(), 1, 1));
        }

        [Fact]
        public void AnAdminWipesTheRoundsAndTheirBets()
        {
            long round = Round();
            // A player's wipe request is refused and the open round stays the same.
            Assert.Contains("您没有权限", site.Page("games/apple/index.aspx?action=del", site.AddUser(0)));
            Assert.Equal(round, Round());
            // a player fills round 1001, the rounds are wiped: the new round 1001 starts empty
            site.Page("games/apple/index.aspx?action=del", "owner");
            // After a wipe, round numbering starts again at 1001.
            Assert.Equal(1001, Round());
            string sid = site.AddUser(1000);
            foreach (long t in BetTypes.Take(5)) Bet(sid, 1001, t, 1);
            // Wiping a round that holds bets leaves just one new round 1001.
            Assert.Contains("第 1001 期", site.Page("games/apple/index.aspx?action=del", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_apple where siteid=1000"));
            // The five wiped bets no longer count toward the five-bet limit.
            Assert.Contains("下注成功", Bet(sid, 1001, 1, 1));
            EndRound();
            long num = Convert.ToInt64(site.Scalar("select num from wap2_games_apple where siteid=1000 and appleID=1001"));
            // The player has 1000 - 5 - 1 = 994 left; a drawn apple (outcome 1) pays 1 × 5 × 95 /
            // 100 = 4 to the type-1 bet.
            Assert.Equal(994 + (num == 1 ? 4 : 0), site.Money(sid)); // only the new bet is settled
        }
    }
}
