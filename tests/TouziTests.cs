/*
 * Drives the dice game's pages through the shared site fixture and checks the rows they leave:
 * rounds in wap2_games_touzi, bets in wap2_games_touziUser, coins, the bank log and the ranking.
 * Each test gets the open round through Round and places bets through Bet. A round is drawn by
 * pushing every open round's endTime into the past and then visiting the index, which settles the
 * round and opens the next number. The tests share one site, so they read the newest open round
 * instead of assuming a number. Parallel requests check that bets, draws and payouts each happen
 * once.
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
    public class TouziTests
    {
        /// <summary>
        /// Thirteen pipe-separated slots, read by these tests as follows: slot 0 is the payout
        /// percent shown on the rules page, slots 7 and 8 are the minimum and maximum stake, slot
        /// 11 is the number of bets allowed per round and slot 12 is the per-round coin cap; a 0 in
        /// slot 11 or 12 leaves that limit off.
        /// </summary>
        const string DefaultConfig = "95|2|2|2|2|10|5|100|20000|5|2|5|0";
        readonly SiteFixture site;

        /// <summary>
        /// The config reset matters because TheCoinCapPerRoundStopsTheBet and
        /// AnAdminSavesTheConfigAndAPlayerCannot change the config row and do not put it back.
        /// </summary>
        public TouziTests(SiteFixture site)
        {
            this.site = site;
            site.Page("games/touzi/index.aspx", "owner");
            site.Exec("update wap2_games_config set config=@p0 where gameen='touzi' and siteid=1000", DefaultConfig);
        }

        /// <summary>
        /// Visiting the index opens a round when none is open, so the query for the newest row with
        /// an empty Result returns that round's number.
        /// </summary>
        long Round()
        {
            site.Page("games/touzi/index.aspx", "owner");
            return Convert.ToInt64(site.Scalar("select top 1 touziID from wap2_games_touzi where siteid=1000 and Result='' order by id desc"));
        }

        /// <summary>
        /// Ages every open round of site 1000, not just one, then visits the index as sid. That
        /// visit draws and pays the round and opens the next one, and its HTML is returned so
        /// callers can read the last-result line.
        /// </summary>
        string EndRound(string sid = "owner")
        {
            site.Exec("update wap2_games_touzi set endTime='2000-01-01 00:00:00' where siteid=1000 and Result=''");
            return site.Page("games/touzi/index.aspx", sid);
        }

        /// <summary>
        /// Values go into the query string as they are, so tests can send a non-numeric id, type or
        /// amount.
        /// </summary>
        string Bet(string sid, object round, object type, object money)
        {
            return site.Page("games/touzi/doit.aspx?id=" + round + "&action=gomod&mytouzi=" + type + "&mymoney=" + money, sid);
        }

        /// <summary>
        /// Counts elements carrying exactly this class attribute: splitting on the marker gives one
        /// more piece than there are matches, so two matches give three pieces and a result of 2.
        /// </summary>
        static int Rows(string page, string cls) { return page.Split(new[] { "class=\"" + cls + "\"" }, StringSplitOptions.None).Length - 1; }

        [Fact]
        public void ARoundIsBetDrawnPaidRankedAndTheNextOneOpens()
        {
            EndRound();
            long round = Round();
            string sid = site.AddUser(1000);
            // Types 1 to 4 are big, small, odd and even, as
            // TheResultNamesEveryWinningTypeAndNoOther checks.
            for (int t = 1; t <= 4; t++) Assert.Contains("下注成功：" + Tool.GetTouziTypeCN(t) + " 100", Bet(sid, round, t, 100));
            Assert.Equal(600, site.Money(sid));
            // Stakes add up per type on the round row, so the type 3 total is this player's single
            // 100.
            Assert.Equal(100L, site.Scalar("select type3Money from wap2_games_touzi where touziID=@p0 and siteid=1000", round));

            // The draw is done with the player's session so that the returned page is what the
            // player sees after the draw.
            string page = EndRound(sid);
            long n1 = Convert.ToInt64(site.Scalar("select num1 from wap2_games_touzi where touziID=@p0 and siteid=1000", round));
            long n2 = Convert.ToInt64(site.Scalar("select num2 from wap2_games_touzi where touziID=@p0 and siteid=1000", round));
            long n3 = Convert.ToInt64(site.Scalar("select num3 from wap2_games_touzi where touziID=@p0 and siteid=1000", round));
            string result = (string)site.Scalar("select Result from wap2_games_touzi where touziID=@p0 and siteid=1000", round);
            Assert.Equal(Tool.GetTouZiType(n1, n2, n3), result);
            Assert.Contains("上期第 " + round + " 期开出：" + n1 + " " + n2 + " " + n3 + "（" + result + "）", page);
            Assert.Contains("第 " + (round + 1) + " 期", page);
            // two of big/small/odd/even win unless three equal dice came up
            long wins = n1 == n2 && n2 == n3 ? 0 : 2;
            // Each winning bet gets state 1 and 190 coins for its 100 stake, and each losing bet
            // gets state 2; with a triple all four bets lose and the balance stays at 600.
            Assert.Equal(wins, site.Scalar("select count(*) from wap2_games_touziUser where touziID=@p0 and siteid=1000 and state=1 and getMoney=190", round));
            Assert.Equal(4 - wins, site.Scalar("select count(*) from wap2_games_touziUser where touziID=@p0 and siteid=1000 and state=2", round));
            Assert.Equal(600 + 190 * wins, site.Money(sid));
            Assert.Equal(190 * wins, Convert.ToInt64(site.Scalar("select winAllMoney from wap2_games_touzi where touziID=@p0 and siteid=1000", round)));
            // The bank log gets one 190 entry per winning bet.
            Assert.Equal(wins, site.Scalar("select count(*) from wap_bankLog where actionName='游戏赢币' and money=190 and userid=@p0", site.UserId(sid)));
            // rankTimes counts bets, and rankMoney nets winnings against lost stakes: 380 - 200 =
            // 180 without a triple, and -400 with one.
            Assert.Equal(4L, site.Scalar("select rankTimes from wap2_games_rank where gameen='touzi' and userid=@p0", site.UserId(sid)));
            Assert.Equal(190 * wins - 100 * (4 - wins), site.Scalar("select rankMoney from wap2_games_rank where gameen='touzi' and userid=@p0", site.UserId(sid)));
            Assert.Contains("此期已结束", Bet(site.AddUser(1000), round, 1, 100));
        }

        [Fact]
        public void BetsAndDrawsSentAtOnceCountEachOnce()
        {
            long round = Round();
            string poor = site.AddUser(150);
            // A player holding 150 coins sends eight simultaneous 100-coin bets; only one may go
            // through, which leaves 50.
            Parallel.For(0, 8, i => Bet(poor, round, 1, 100));
            Assert.Equal(50, site.Money(poor));
            string sum = "select type1Money+type2Money+type3Money+type4Money+type5Money from wap2_games_touzi where siteid=1000 and touziID=@p0";
            long before = Convert.ToInt64(site.Scalar(sum, round));
            string[] many = Enumerable.Range(0, 5).Select(i => site.AddUser(100)).ToArray();
            // Five players, one per type, bet at the same time; the type totals must rise by
            // exactly 500, so no concurrent update is lost.
            Parallel.For(0, 5, i => Bet(many[i], round, i + 1, 100));
            Assert.Equal(before + 500, site.Scalar(sum, round));
            site.Exec("update wap2_games_touzi set endTime='2000-01-01 00:00:00' where siteid=1000 and Result=''");
            // Eight concurrent index visits after the end time must open round+1 exactly once.
            Parallel.For(0, 8, i => site.Page("games/touzi/index.aspx", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_touzi where siteid=1000 and touziID=@p0", round + 1));
            // each player holds the coins left plus what the bet won, paid once
            foreach (string s in many.Concat(new[] { poor }))
                Assert.Equal((s == poor ? 50 : 0) + Convert.ToInt64(site.Scalar("select sum(getMoney) from wap2_games_touziUser where userid=@p0", site.UserId(s))), site.Money(s));
        }

        [Fact]
        public void ADrawnNewestRoundIsFollowedByTheNextNumber()
        {
            long round = Round();
            // Marking the newest round as drawn by hand, with its endTime untouched, is enough for
            // the next index visit to open the following number.
            site.Exec("update wap2_games_touzi set Result='大,单' where siteid=1000 and touziID=@p0", round);
            Assert.Equal(round + 1, Round());
        }

        [Fact]
        public void TheResultNamesEveryWinningTypeAndNoOther()
        {
            // The five type names must be distinct, or Contains could not tell them apart in a
            // result string.
            var names = Enumerable.Range(1, 5).Select(Tool.GetTouziTypeCN).ToList();
            Assert.Equal(5, names.Distinct().Count());
            // The sum 1+2+3 is 6, small and even; 6,5,6 sums to 17, big and odd; 5,5,1 sums to 11,
            // the lowest big sum; 1,4,5 sums to 10, the highest small sum; a triple gets only 豹子.
            Assert.Equal("小,双", Tool.GetTouZiType(1, 2, 3));
            Assert.Equal("大,单", Tool.GetTouZiType(6, 5, 6));
            Assert.Equal("大,单", Tool.GetTouZiType(5, 5, 1));
            Assert.Equal("小,双", Tool.GetTouZiType(1, 4, 5));
            Assert.Equal("豹子", Tool.GetTouZiType(4, 4, 4));
            // All 216 outcomes are checked. Big is a sum of at least 11, small is at most 10, and
            // odd and even follow the sum. A triple wins type 5 and no other type.
            for (int a = 1; a <= 6; a++)
                for (int b = 1; b <= 6; b++)
                    for (int c = 1; c <= 6; c++)
                    {
                        string r = Tool.GetTouZiType(a, b, c);
                        bool triple = a == b && b == c;
                        int sum = a + b + c;
                        bool[] wins = { !triple && sum >= 11, !triple && sum <= 10, !triple && sum % 2 == 1, !triple && sum % 2 == 0, triple };
                        for (int t = 1; t <= 5; t++) Assert.True(wins[t - 1] == r.Contains(names[t - 1]), a + "," + b + "," + c + " type " + t);
                    }
        }

        [Fact]
        public void RefusedBetsTakeNoCoins()
        {
            long round = Round();
            string sid = site.AddUser(30000);
            // A round id that is not a number is reported as a missing round.
            Assert.Contains("不存在此期", Bet(sid, "abc", 1, 100));
            // Amounts that are not numbers, zero, or outside 100 to 20000 get the range message
            // from a player who could afford them.
            foreach (string money in new[] { "abc", "0", "50", "20001" }) Assert.Contains("投币须在 100 到 20000 之间", Bet(sid, round, 1, money));
            // A player holding exactly 20000 gets the shortfall message for 20001 instead, so the
            // balance check runs before the range check.
            Assert.Contains("不够 20001", Bet(site.AddUser(20000), round, 1, 20001));
            Assert.Contains("不够 100", Bet(site.AddUser(99), round, 1, 100));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_touziUser where userid=@p0", site.UserId(sid)));
            Assert.Equal(30000, site.Money(sid));
            // an unknown type counts as type 1; the sixth bet of a round is refused
            Assert.Contains("下注成功：" + Tool.GetTouziTypeCN(1) + " 100", Bet(sid, round, 9, 100));
            // The type-9 bet plus four more makes five, the slot-11 limit; the sixth bet is
            // refused, and 500 coins are gone in all.
            for (int i = 0; i < 4; i++) Bet(sid, round, 5, 100);
            Assert.Contains("每期最多下5注！您已下5注了", Bet(sid, round, 5, 100));
            Assert.Equal(29500, site.Money(sid));
            // A request with no session is redirected to the login page and places no bet.
            var guest = site.Get("games/touzi/doit.aspx?id=" + round + "&action=gomod&mytouzi=1&mymoney=100");
            Assert.Equal(302, (int)guest.StatusCode);
            Assert.Contains("waplogin.aspx", guest.Headers.Location.ToString());
            // An end time five seconds ahead falls inside the final ten seconds, when bets are
            // refused.
            site.Exec("update wap2_games_touzi set endTime=@p0 where siteid=1000 and touziID=@p1", DateTime.Now.AddSeconds(5), round);
            Assert.Contains("最后10秒不能投注了", Bet(site.AddUser(1000), round, 1, 100));
            EndRound();
            Assert.Contains("此期已结束", Bet(site.AddUser(1000), round, 1, 100));
        }

        [Fact]
        public void TheCoinCapPerRoundStopsTheBet()
        {
            // Slot 11 at 0 lifts the bet-count limit, and slot 12 caps one player's stakes per
            // round at 300.
            site.Exec("update wap2_games_config set config=@p0 where gameen='touzi' and siteid=1000", "95|2|2|2|2|10|5|100|20000|5|2|0|300");
            long round = Round();
            string sid = site.AddUser(1000);
            Assert.Contains("下注成功", Bet(sid, round, 1, 200));
            // 200 + 101 = 301 is over the cap and is refused, while 200 + 100 lands exactly on 300
            // and is accepted, leaving 700 of the 1000.
            Assert.Contains("每期最多投300币！您已投200币了", Bet(sid, round, 2, 101));
            Assert.Contains("你有 700 金币", Bet(sid, round, 2, 100));
            Assert.Equal(700, site.Money(sid));
        }

        [Fact]
        public void PastRoundsAndBetRecords()
        {
            long first = Round();
            string sid = site.AddUser(1000), other = site.AddUser(1000);
            Bet(sid, first, 1, 100);
            Bet(sid, first, 2, 100);
            Bet(other, first, 5, 100);
            // Filtering by player shows sid's two bets; filtering by round shows all three bets.
            Assert.Equal(2, Rows(site.Page("games/touzi/book_list.aspx?touserid=" + site.UserId(sid), sid), "bet"));
            Assert.Equal(3, Rows(site.Page("games/touzi/book_list.aspx?toid=" + first, sid), "bet"));
            EndRound();
            long won = Convert.ToInt64(site.Scalar("select count(*) from wap2_games_touziUser where touziID=@p0 and siteid=1000 and userid=@p1 and state=1", first, site.UserId(sid)));
            // towin=1 lists sid's bets with state 1, and towin=2 lists the rest of the two.
            Assert.Equal(won, Rows(site.Page("games/touzi/book_list.aspx?touserid=" + site.UserId(sid) + "&towin=1", sid), "bet"));
            Assert.Equal(2 - won, Rows(site.Page("games/touzi/book_list.aspx?touserid=" + site.UserId(sid) + "&towin=2", sid), "bet"));
            // A non-numeric page number makes the list page show a FormatException.
            Assert.Contains("FormatException", site.Page("games/touzi/book_list.aspx?page=abc", sid));

            string page = site.Page("games/touzi/history.aspx", sid);
            // History lines read 第 n 期： followed by the dice, so the drawn round's num1 must
            // follow its number.
            Assert.Contains("第 " + first + " 期：" + site.Scalar("select num1 from wap2_games_touzi where touziID=@p0 and siteid=1000", first), page);
            // After ten more draws, history lists ten rounds, newest first with the open round
            // marked 未开奖. The first round no longer appears, and its bet rows have been deleted.
            for (int i = 0; i < 10; i++) EndRound();
            page = site.Page("games/touzi/history.aspx", sid);
            // The page was read before this call, but the last EndRound had already opened the
            // newest round, so Round returns that same number.
            long newest = Round();
            Assert.Equal(10, Rows(page, "round"));
            Assert.True(page.IndexOf("第 " + newest + " 期：未开奖") < page.IndexOf("第 " + (newest - 1) + " 期："));
            Assert.DoesNotContain("第 " + first + " 期", page);
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_touziUser where touziID=@p0 and siteid=1000", first));
        }

        [Fact]
        public void TheRulesShowThePayoutPercent()
        {
            // The default config's slot 0 is shown here as the payout percent.
            Assert.Contains("<span id=\"per\">95</span>", site.Page("games/touzi/info.aspx", site.AddUser(0)));
        }

        [Fact]
        public void AnAdminSavesTheConfigAndAPlayerCannot()
        {
            var form = new Dictionary<string, string> { { "action", "gomod" } };
            string[] parts = DefaultConfig.Split('|');
            // The form posts all thirteen slots as par0 to par12, starting from the default
            // config.
            for (int i = 0; i < 13; i++) form["par" + i] = parts[i];
            // The form sets the payout to 90, puts a non-number in slot 5, puts 25 in slot 9 and
            // raises the slot-7 minimum stake to 200.
            form["par0"] = "90"; form["par5"] = "abc"; form["par9"] = "25"; form["par7"] = "200";
            Assert.Contains("您没有权限", site.Post("games/touzi/ClassConfigAll.aspx", site.AddUser(0), form));
            Assert.Equal(DefaultConfig, site.Scalar("select config from wap2_games_config where gameen='touzi' and siteid=1000"));
            Assert.Contains("保存成功", site.Post("games/touzi/ClassConfigAll.aspx", "owner", form));
            // The saved row keeps the changes but stores the non-number in slot 5 as 0 and the 25
            // in slot 9 as 10.
            Assert.Equal("90|2|2|2|2|0|5|200|20000|10|2|5|0", site.Scalar("select config from wap2_games_config where gameen='touzi' and siteid=1000"));
            Assert.Contains("<span id=\"per\">90</span>", site.Page("games/touzi/info.aspx", site.AddUser(0)));
            // A 100-coin bet now falls below the new 200 minimum.
            Assert.Contains("投币须在 200 到 20000 之间", Bet(site.AddUser(1000), Round(), 1, 100));
        }

        [Fact]
        public void AnAdminWipesTheRoundsAndTheirBets()
        {
            long round = Round();
            Assert.Contains("您没有权限", site.Page("games/touzi/index.aspx?action=del", site.AddUser(0)));
            // A refused wipe leaves the open round in place.
            Assert.Equal(round, Round());
            site.Page("games/touzi/index.aspx?action=del", "owner");
            // After the owner's wipe, the index opens round 1001.
            Assert.Equal(1001, Round());
            string sid = site.AddUser(1000);
            for (int t = 1; t <= 5; t++) Bet(sid, 1001, t, 100);
            // A second wipe leaves a single round row, again numbered 1001.
            Assert.Contains("第 1001 期", site.Page("games/touzi/index.aspx?action=del", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_touzi where siteid=1000"));
            // This bet goes through even though five bets were placed on 1001 before the wipe, so
            // the wipe removed those bets and the per-round count starts again.
            Assert.Contains("下注成功", Bet(sid, 1001, 1, 100));
            EndRound();
            // The five wiped stakes are not returned, so the balance is 1000 - 500 - 100 = 400
            // before a possible 190 for type 1.
            string r = (string)site.Scalar("select Result from wap2_games_touzi where siteid=1000 and touziID=1001");
            Assert.Equal(400 + (r.Contains(Tool.GetTouziTypeCN(1)) ? 190 : 0), site.Money(sid)); // only the new bet is settled
        }
    }
}
