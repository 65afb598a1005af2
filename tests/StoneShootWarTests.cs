/*
 * Checks the challenge games stone, shoot and war of site 1000 through their add, doit, lobby,
 * record and config pages, and reads the results straight from each game's table. A poster's stake
 * leaves their balance when the challenge is posted. Taking it settles the round: the taker wins
 * 95% of the stake, the poster wins their stake back plus 475, or a draw refunds the poster. Post
 * creates a 500-coin challenge and returns its id by reading the poster's newest row, so a
 * poster's challenges must be created one at a time. Several tests loop over all three games with
 * the same steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Site.Tests
{
    /// <summary>The challenge games stone, shoot and war: a poster stakes coins on a hidden pick, a taker answers it.</summary>
    [Collection("site")]
    public class StoneShootWarTests
    {
        readonly SiteFixture site;
        public StoneShootWarTests(SiteFixture site) { this.site = site; }

        static Dictionary<string, string> Form(params string[] kv)
        {
            // Every form carries action=gomod. The pairs that follow are added key then value, and
            // a later key replaces an earlier one.
            var d = new Dictionary<string, string> { { "action", "gomod" } };
            // An odd number of arguments throws on the missing value.
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        string Add(string game, string sid, params string[] kv) { return site.Post("games/" + game + "/add.aspx", sid, Form(kv)); }

        string Take(string game, string sid, long id, params string[] kv) { return site.Post("games/" + game + "/doit.aspx?id=" + id, sid, Form(kv)); }

        long LastId(string game, string sid)
        {
            // The newest id of this user's rows is taken as the challenge just posted; the row's
            // existence is not checked.
            return Convert.ToInt64(site.Scalar("select max(id) from wap2_games_" + game + " where userid=@p0", site.UserId(sid)));
        }

        /// <summary>Posts a challenge of 500 with the given pick and gives back its id.</summary>
        long Post(string game, string sid, params string[] pick)
        {
            // With no pick pairs, the game's default pick is used: rock, left or 123, as later
            // tests rely on.
            Assert.Contains("挑战已发起", Add(game, sid, new[] { "mymoney", "500" }.Concat(pick).ToArray()));
            return LastId(game, sid);
        }

        /// <summary>
        /// State 0 is open, 1 means the taker won, 2 means the poster won and 3 is a draw, as the
        /// asserts below read it.
        /// </summary>
        long State(string game, long id) { return Convert.ToInt64(site.Scalar("select state from wap2_games_" + game + " where id=@p0", id)); }

        long Messages(string sid) { return Convert.ToInt64(site.Scalar("select count(*) from wap_message where touserid=@p0", site.UserId(sid))); }

        /// <summary>
        /// Forty-six empty fields and then "1" give a pipe-separated string whose only non-empty
        /// field is at index 46.
        /// </summary>
        static readonly string Flag46 = string.Join("|", Enumerable.Repeat("", 46)) + "|1";

        [Fact]
        public void StonePostedAndTakenByAWinnerWhoIsPaidThePercent()
        {
            string poster = site.AddUser(1000), taker = site.AddUser(1000);
            // Stone picks are 1 rock, 2 scissors and 3 paper, so the poster plays scissors here.
            long id = Post("stone", poster, "mystone", "2");
            // The 500 stake is taken as soon as the challenge is posted.
            Assert.Equal(500, site.Money(poster));
            // The lobby links the open challenge for another player.
            Assert.Contains("doit.aspx?siteid=1000&amp;classid=0&amp;sid=" + taker + "&amp;id=" + id + "\"", site.Page("games/stone/main.aspx", taker));

            string page = Take("stone", taker, id, "mystone", "1");
            Assert.Contains("你出石头，对方出剪刀", page);
            // Taker wins 500×95/100 = 475, and the poster's stake is not returned.
            Assert.Contains("你赢了，得 475", page);
            Assert.Equal(1475, site.Money(taker));
            Assert.Equal(500, site.Money(poster));
            // the message tells the amount credited, not the stake
            Assert.Equal("赢了:475个金币", site.Scalar("select content from wap_message where touserid=@p0", site.UserId(taker)));
            Assert.Equal(475L, site.Scalar("select rankMoney from wap2_games_rank where gameen='stone' and userid=@p0", site.UserId(taker)));
            // Once taken, the challenge is no longer linked from the lobby.
            Assert.DoesNotContain("&amp;id=" + id + "\"", site.Page("games/stone/main.aspx", taker));

            // type=0 lists the challenges a player posted, and type=1 lists the ones they took.
            Assert.Contains("[" + id + "]", site.Page("games/stone/book_list.aspx?type=0&touserid=" + site.UserId(poster), poster));
            Assert.Contains("应战者赢", site.Page("games/stone/book_list.aspx?type=1&touserid=" + site.UserId(taker), taker));
            Assert.DoesNotContain("[" + id + "]", site.Page("games/stone/book_list.aspx?type=1&touserid=" + site.UserId(poster), poster));
            string view = site.Page("games/stone/Book_View.aspx?id=" + id, poster);
            Assert.Contains("发起者出：剪刀", view);
            Assert.Contains("结果：应战者赢", view);
        }

        [Fact]
        public void StoneOutcomesFollowRockScissorsPaperAndMoveMoneyBothWays()
        {
            // rows: poster's pick, columns: taker's pick (1 rock, 2 scissors, 3 paper); 1 taker won, 2 poster won, 3 draw
            long[,] expected = { { 3, 2, 1 }, { 1, 3, 2 }, { 2, 1, 3 } };
            string poster = site.AddUser(100000), taker = site.AddUser(100000);
            for (int p = 1; p <= 3; p++)
                for (int t = 1; t <= 3; t++)
                {
                    // The stake is deducted at post time, before the balances are read, so the
                    // deltas below are settlement only.
                    long id = Post("stone", poster, "mystone", p.ToString());
                    long posterBefore = site.Money(poster), takerBefore = site.Money(taker);
                    Take("stone", taker, id, "mystone", t.ToString());
                    long state = State("stone", id);
                    Assert.True(expected[p - 1, t - 1] == state, "poster " + p + " taker " + t + " gave state " + state);
                    long posterGot = site.Money(poster) - posterBefore, takerGot = site.Money(taker) - takerBefore;
                    if (state == 1) { Assert.Equal(0, posterGot); Assert.Equal(475, takerGot); }
                    // A poster win returns the 500 stake plus 475, and the taker loses the stake.
                    if (state == 2) { Assert.Equal(975, posterGot); Assert.Equal(-500, takerGot); }
                    // A draw refunds the poster's stake and leaves the taker's balance unchanged.
                    if (state == 3) { Assert.Equal(500, posterGot); Assert.Equal(0, takerGot); }
                }
            // draws leave the rank alone; wins and losses are counted and netted
            Assert.Equal(6L, site.Scalar("select rankTimes from wap2_games_rank where gameen='stone' and userid=@p0", site.UserId(taker)));
            // Over the nine rounds the taker won 3 and lost 3, so 1425 − 1500 = −75.
            Assert.Equal(3 * 475L - 3 * 500L, site.Scalar("select rankMoney from wap2_games_rank where gameen='stone' and userid=@p0", site.UserId(taker)));
            Assert.Equal(3L, Messages(poster));
        }

        [Fact]
        public void ShootTakerWinsOnlyByGuessingTheDirection()
        {
            string poster = site.AddUser(100000), taker = site.AddUser(100000);
            long id = Post("shoot", poster, "myshoot", "3");
            // Shoot picks are directions 1, 2 and 3.
            Assert.Equal(99500, site.Money(poster));
            Assert.Contains("扑中了，你赢了，得 475", Take("shoot", taker, id, "myshoot", "3"));
            Assert.Equal(100475, site.Money(taker));
            Assert.Equal(99500, site.Money(poster));
            // Without the site flag set, the winning taker gets no message.
            Assert.Equal(0L, Messages(taker));
            foreach (string miss in new[] { "1", "2" })
            {
                id = Post("shoot", poster, "myshoot", "3");
                Assert.Contains("没扑中，你输了 500", Take("shoot", taker, id, "myshoot", miss));
                Assert.Equal(2L, State("shoot", id));
            }
            Assert.Equal(100475 - 1000, site.Money(taker));
            // The poster paid three stakes and got 975 back on each of the two misses: 100000 −
            // 1500 + 1950 = 99500 + 950.
            Assert.Equal(99500 + 2 * 475, site.Money(poster));
            Assert.Equal(2L, Messages(poster));
            Assert.Equal(3L, site.Scalar("select rankTimes from wap2_games_rank where gameen='shoot' and userid=@p0", site.UserId(taker)));
            // Direction 3 is shown as 扑向右边.
            Assert.Contains("扑向右边：应战者赢", site.Page("games/shoot/book_list.aspx?type=1&touserid=" + site.UserId(taker), taker));
            Assert.Contains("发起者赢", site.Page("games/shoot/book_list.aspx?type=0&touserid=" + site.UserId(poster), poster));
        }

        [Fact]
        public void WarWinLoseAndDrawWithTheStakeRefundedOnADraw()
        {
            string poster = site.AddUser(100000), taker = site.AddUser(100000);
            // against 123: 412 wins every slot, 234 loses every slot, 123 meets itself
            long win = Post("war", poster, "mywar1", "1", "mywar2", "2", "mywar3", "3");
            // The three slots are stored as one number.
            Assert.Equal(123L, site.Scalar("select myWar from wap2_games_war where id=@p0", win));
            Assert.Contains("你赢了，得 475", Take("war", taker, win, "mywar1", "4", "mywar2", "1", "mywar3", "2"));
            Assert.Equal(1L, State("war", win));
            Assert.Equal(100475, site.Money(taker));

            long lose = Post("war", poster, "mywar1", "1", "mywar2", "2", "mywar3", "3");
            Assert.Contains("你输了 500", Take("war", taker, lose, "mywar1", "2", "mywar2", "3", "mywar3", "4"));
            Assert.Equal(2L, State("war", lose));
            // After winning 475 and then losing 500, the taker holds 100475 − 500.
            Assert.Equal(99975, site.Money(taker));
            // The poster paid two stakes and got 975 back from the loss.
            Assert.Equal(100000 - 1000 + 975, site.Money(poster));

            long draw = Post("war", poster, "mywar1", "1", "mywar2", "2", "mywar3", "3");
            Assert.Contains("平局", Take("war", taker, draw, "mywar1", "1", "mywar2", "2", "mywar3", "3"));
            Assert.Equal(3L, State("war", draw));
            Assert.Equal(99975, site.Money(taker));
            // The draw's stake is both paid and refunded, so it cancels out.
            Assert.Equal(100000 - 1000 + 975 + 500 - 500, site.Money(poster));
            // The draw's refund is written to the bank log as a single 500 entry.
            Assert.Equal(1L, site.Scalar("select count(*) from wap_bankLog where userid=@p0 and money=500 and remark='军团打平'", site.UserId(poster)));

            Assert.Contains("结果：平局", site.Page("games/war/Book_View.aspx?id=" + draw, poster));
            // The taker's 412 formation is shown with the result.
            Assert.Contains("阵形412：应战者赢", site.Page("games/war/book_list.aspx?type=1&touserid=" + site.UserId(taker), taker));
            Assert.Contains("得押金的 95%", site.Page("games/war/info.aspx", taker));
        }

        [Fact]
        public void WinMessagesFollowTheSiteFlag()
        {
            string poster = site.AddUser(100000), taker = site.AddUser(100000);
            // The site owner's Version gets the flag string; finally clears it back to empty for
            // the other tests.
            site.Exec("update [user] set Version=@p0 where userid=@p1", Flag46, SiteFixture.SiteId);
            try
            {
                Take("shoot", taker, Post("shoot", poster, "myshoot", "1"), "myshoot", "1");
                Take("war", taker, Post("war", poster, "mywar1", "1", "mywar2", "2", "mywar3", "3"), "mywar1", "4", "mywar2", "1", "mywar3", "2");
                // With the flag set, both wins (shoot and war) now send the taker a message,
                // unlike the shoot win above.
                Assert.Equal(2L, Messages(taker));
                Take("war", taker, Post("war", poster, "mywar1", "1", "mywar2", "2", "mywar3", "3"), "mywar1", "1", "mywar2", "2", "mywar3", "3");
                Take("stone", taker, Post("stone", poster, "mystone", "1"), "mystone", "1");
                // The war draw refund is messaged to the poster as returned coins.
                Assert.Equal("退币:500个金币", site.Scalar("select content from wap_message where touserid=@p0 and title='军团打平'", site.UserId(poster)));
                // Four challenges settled here: two taker wins and then a war draw and a stone
                // draw, leaving the poster with two messages.
                Assert.Equal(2L, Messages(poster));
            }
            finally { site.Exec("update [user] set Version='' where userid=@p0", SiteFixture.SiteId); }
        }

        [Fact]
        public void BadStakesAndPoorPlayersPostNothing()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                string sid = site.AddUser(1000);
                // A stake that is not a number is refused before any range check.
                Assert.Contains("请输入押金数额", Add(game, sid, "mymoney", "abc"));
                Assert.Contains("押金须在 100 到 20000 之间", Add(game, sid, "mymoney", "50"));
                // The range is 100 to 20000, so 999999 is refused like 50.
                Assert.Contains("押金须在 100 到 20000 之间", Add(game, sid, "mymoney", "999999"));
                // 2000 is within range but more than the 1000 the player holds.
                Assert.Contains("不够 2000", Add(game, sid, "mymoney", "2000"));
                Assert.Equal(1000, site.Money(sid));
                Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_" + game + " where userid=@p0", site.UserId(sid)));
            }
        }

        [Fact]
        public void TheDailyPostLimitStopsFurtherPosts()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                string sid = site.AddUser(10000);
                // Eleven challenges dated now are inserted directly, which is enough to hit the
                // day's limit.
                for (int i = 0; i < 11; i++)
                    site.Exec("insert into wap2_games_" + game + "(siteid,userid,nickName,myMoney,state,winTime,addtime) values(@p0,@p1,'x',100,1,getdate(),getdate())", SiteFixture.SiteId, site.UserId(sid));
                // The war units are sent so that the war post is refused for the limit and not for
                // its units; other games ignore them.
                Assert.Contains("今天发起的挑战已够多了", Add(game, sid, "mymoney", "500", "mywar1", "1", "mywar2", "2", "mywar3", "3"));
                Assert.Equal(10000, site.Money(sid));
            }
        }

        [Fact]
        public void TakingOnesOwnATakenOrAMissingChallengeIsRefused()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                string poster = site.AddUser(1000), taker = site.AddUser(1000), late = site.AddUser(1000);
                long id = Post(game, poster);
                // A poster cannot take their own challenge, and nothing moves: it stays open and
                // the stake stays out.
                Assert.Contains("自己挑战的只能由其它友友应战", Take(game, poster, id));
                Assert.Equal(500, site.Money(poster));
                Assert.Equal(0L, State(game, id));
                // A taker with the default pick settles the challenge, so the next taker finds it
                // taken.
                Take(game, taker, id);
                Assert.Contains("此挑战已被", Take(game, late, id));
                // The refused late taker keeps their whole balance.
                Assert.Equal(1000, site.Money(late));
                Assert.Contains("不存在此挑战", Take(game, late, 99999999));
            }
        }

        [Fact]
        public void ATakerWithTooFewCoinsCannotTake()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                string poster = site.AddUser(1000), taker = site.AddUser(499);
                long id = Post(game, poster);
                // 499 is one coin short of the 500 stake, and the challenge stays open.
                Assert.Contains("不够 500，不能应战", Take(game, taker, id));
                Assert.Equal(0L, State(game, id));
                Assert.Equal(499, site.Money(taker));
            }
        }

        [Fact]
        public void PostsSentAtOnceTakeNoMoreThanTheBalance()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                string sid = site.AddUser(1000);
                // Eight 500-coin posts are sent at once from 1000 coins, so exactly two may go
                // through.
                System.Threading.Tasks.Parallel.For(0, 8, i => Add(game, sid, "mymoney", "500"));
                Assert.Equal(0, site.Money(sid));
                Assert.Equal(2L, site.Scalar("select count(*) from wap2_games_" + game + " where userid=@p0", site.UserId(sid)));
            }
        }

        [Fact]
        public void AChallengeTakenAtOnceIsSettledOnce()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                string poster = site.AddUser(1000);
                string[] takers = Enumerable.Range(0, 8).Select(i => site.AddUser(1000)).ToArray();
                long id = Post(game, poster);
                // each game's losing answer to the default pick (rock, left, 123)
                System.Threading.Tasks.Parallel.For(0, 8, i => Take(game, takers[i], id, "mystone", "2", "myshoot", "2", "mywar1", "2", "mywar2", "3", "mywar3", "4"));
                // Only one taker may settle: the poster gets back 1000 − 500 + 975 once.
                Assert.Equal(1475, site.Money(poster));
                // Exactly one taker lost the 500 stake; the other seven keep their coins.
                Assert.Equal(8 * 1000 - 500, takers.Sum(t => site.Money(t)));
            }
        }

        [Fact]
        public void RepeatedWarUnitsAreRefusedOnPostAndTake()
        {
            string poster = site.AddUser(1000), taker = site.AddUser(1000);
            // Two slots on unit 1 are refused before the stake is taken.
            Assert.Contains("三阵的兵种不能重复", Add("war", poster, "mymoney", "500", "mywar1", "1", "mywar2", "1", "mywar3", "3"));
            // an unknown unit in the first slot falls back to 1
            Assert.Contains("三阵的兵种不能重复", Add("war", poster, "mymoney", "500", "mywar1", "9", "mywar2", "1", "mywar3", "3"));
            Assert.Equal(1000, site.Money(poster));
            long id = Post("war", poster, "mywar1", "1", "mywar2", "2", "mywar3", "3");
            // The taker's units are checked the same way, and the challenge stays open.
            Assert.Contains("三阵的兵种不能重复", Take("war", taker, id, "mywar1", "4", "mywar2", "4", "mywar3", "2"));
            Assert.Equal(0L, State("war", id));
            Assert.Equal(1000, site.Money(taker));
        }

        [Fact]
        public void AnAdminDeletesAnOpenChallengeAndAPlayerCannot()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                // Stone's lobby is main.aspx, and the other games use index.aspx.
                string lobby = "games/" + game + "/" + (game == "stone" ? "main" : "index") + ".aspx";
                string poster = site.AddUser(1000);
                long id = Post(game, poster);
                // A player of level 02 may not delete even their own challenge.
                Assert.Contains("没有权限", site.Page(lobby + "?action=del&id=" + id, poster));
                Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_" + game + " where id=@p0", id));
                string page = site.Page(lobby + "?action=del&id=" + id, "owner");
                // The page returned after deleting no longer links the challenge.
                Assert.DoesNotContain("&amp;id=" + id + "\"", page);
                Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_" + game + " where id=@p0", id));
            }
        }

        [Fact]
        public void AnAdminSavesTheConfigAndAPlayerCannot()
        {
            foreach (string game in new[] { "stone", "shoot", "war" })
            {
                string path = "games/" + game + "/ClassConfigAll.aspx";
                Assert.Contains("没有权限", site.Post(path, site.AddUser(0), Form("par0", "1")));
                try
                {
                    // par1 "abc" is stored as 0 and par4 25 is stored as 10, as the expected
                    // config string shows.
                    Assert.Contains("保存成功", site.Post(path, "owner", Form("par0", "200", "par1", "abc", "par2", "90", "par3", "10", "par4", "25")));
                    Assert.Equal("200|0|90|10|10", site.Scalar("select config from wap2_games_config where gameen=@p0", game));
                    // The add page shows the stake bounds straight from the saved config, even a
                    // maximum of 0.
                    Assert.Contains("押金 200 到 0", site.Page("games/" + game + "/add.aspx", site.AddUser(0)));
                }
                finally { site.Post(path, "owner", Form("par0", "100", "par1", "20000", "par2", "95", "par3", "10", "par4", "5")); }
            }
        }

        [Fact]
        public void TheStoneIndexSendsToTheLobby()
        {
            // Get adds siteid and an empty sid; redirects are not followed, so the 302 itself can
            // be read.
            var res = site.Get("games/stone/index.aspx?classid=0");
            Assert.Equal(302, (int)res.StatusCode);
            Assert.EndsWith("games/stone/main.aspx?siteid=1000&classid=0", res.Headers.Location.ToString());
        }

        [Fact]
        public void WarUnitsRepeatWhenAnyTwoAreTheSame()
        {
            // Any pair of equal digits counts, whether adjacent or first and last, as in 121.
            foreach (string w in new[] { "112", "121", "211", "111", "344" }) Assert.True(GamesClassManager.Tool.isWarTypeRepeat(w), w);
            foreach (string w in new[] { "123", "314", "432" }) Assert.False(GamesClassManager.Tool.isWarTypeRepeat(w), w);
        }

        [Fact]
        public void WarBattlesAreWonSlotBySlotInARing()
        {
            // taker first: 1 beats 2, 2 beats 3, 3 beats 4, 4 beats 1; 1-3 and 2-4 are even
            Assert.Equal("获胜", GamesClassManager.Tool.GetWarResult("412", "123", 1));
            Assert.Equal("失败", GamesClassManager.Tool.GetWarResult("123", "412", 1));
            Assert.Equal("平局", GamesClassManager.Tool.GetWarResult("123", "123", 1));
            Assert.Equal("平局", GamesClassManager.Tool.GetWarResult("134", "312", 1));
            // One slot win with two even slots (1-3 and 2-4) is still a win.
            Assert.Equal("获胜", GamesClassManager.Tool.GetWarResult("412", "134", 1));
            // 1 beats 2 in slot one, but 2 loses to 1 and 4 loses to 3, so two losses against one
            // win is a loss.
            Assert.Equal("失败", GamesClassManager.Tool.GetWarResult("124", "213", 1));
            // One win, one even slot and one loss balance out to a draw.
            Assert.Equal("平局", GamesClassManager.Tool.GetWarResult("132", "231", 1));
        }
    }
}
