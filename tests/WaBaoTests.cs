/*
 * Exercises the 挖宝 dice game through the shared site fixture: periods in wap2_games_waBao, bets in
 * wap2_games_waBao_bet, the game ranking, and a pipe-separated config in which Pay reads the odds
 * of bet type n at slot n. Visiting the index opens a period. doit.aspx takes bets on it. The
 * first index visit after its OpenTime has passed draws and settles it. Winnings are stored on
 * each bet row and reach the player's coins only through the claim page. Tests that change the
 * config restore the saved copy in finally, and the parallel tests check that bets, draws,
 * settlements and claims each happen once.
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
    public class WaBaoTests
    {
        const string G = "games/waBao/";
        readonly SiteFixture site;

        /// <summary>
        /// The owner's index visit before each test opens a period when none is open.
        /// </summary>
        public WaBaoTests(SiteFixture site) { this.site = site; site.Page(G + "index.aspx", "owner"); }

        /// <summary>
        /// This query has no site filter, unlike the period queries, which are limited to site
        /// 1000.
        /// </summary>
        string Config() { return (string)site.Scalar("select config from wap2_games_config where gameen='waBao'"); }

        /// <summary>The open period's id (the index opens one when none is open).</summary>
        long OpenId()
        {
            site.Page(G + "index.aspx", "owner");
            return (long)site.Scalar("select max(id) from wap2_games_waBao where siteid=1000 and state=0");
        }

        string Bet(string sid, long id, string type, string content, string money)
        {
            // content is a comma list of choices, each choice a separate note charged the stake,
            // so type 1 with 1,2 costs 200 for a 100 stake.
            return site.Page(G + "doit.aspx?id=" + id + "&mywaBao=" + type + "&action=gomod&content=" + content + "&mymoney=" + money, sid);
        }

        /// <summary>Makes the period's open time pass and visits the index, which draws it.</summary>
        string DrawNow(long id, string sid)
        {
            site.Exec("update wap2_games_waBao set OpenTime='2020-01-01 00:00:00' where id=@p0", id);
            return site.Page(G + "index.aspx", sid);
        }

        /// <summary>
        /// A null column reads as an empty string. Balls 1 to 3 are the dice, 4 is the sum, 5 is
        /// big or small, 6 is odd or even, 7 is the pair mark and 8 is the triple mark, as the
        /// first test asserts.
        /// </summary>
        string Ball(long id, int i) { return site.Scalar("select ball" + i + " from wap2_games_waBao where id=@p0", id) as string ?? ""; }

        /// <summary>
        /// Expected payout for one winning 100-coin note: the odds in the slot numbered by the
        /// type, times 95 percent. For example, odds of 2 give 100 × 2 × 95 / 100 = 190;
        /// Convert.ToInt64 rounds a fraction to the nearest integer, and a half to the even one.
        /// </summary>
        long Pay(string type, string cfg) { return Convert.ToInt64(100 * double.Parse(cfg.Split('|')[int.Parse(type)]) * 95 / 100); }

        long GetMoney(long uid, string type)
        {
            // The type is spliced into the SQL, and the cast expects a single row with a non-null
            // GetMoney for that user and type.
            return (long)site.Scalar("select GetMoney from wap2_games_waBao_bet where userid=@p0 and types=" + type, uid);
        }

        [Fact]
        public void APeriodIsBetDrawnOnTheNextVisitSettledAndItsWinsClaimedOnce()
        {
            string sid = site.AddUser(5000);
            long uid = site.UserId(sid);
            long id = OpenId();
            long period = (long)site.Scalar("select period from wap2_games_waBao where id=@p0", id);
            Assert.Contains("下注成功", Bet(sid, id, "1", "1,2", "100"));   // big and small
            Assert.Contains("下注成功", Bet(sid, id, "17", "1,2", "100"));  // odd and even
            // Five notes cost 500: two for each pair bet and one for any triple.
            Assert.Contains("你有 4500 金币", Bet(sid, id, "16", "1", "100"));    // any triple
            Assert.Equal(4500, site.Money(sid));

            string index = DrawNow(id, sid);
            string cfg = Config();
            int d1 = int.Parse(Ball(id, 1)), d2 = int.Parse(Ball(id, 2)), d3 = int.Parse(Ball(id, 3)), sum = d1 + d2 + d3;
            bool triple = d1 == d2 && d2 == d3;
            // On a triple, balls 5 to 7 stay empty and only ball 8 is set; a pair that is not a
            // triple sets ball 7.
            Assert.Equal(sum.ToString(), Ball(id, 4));
            Assert.Equal(triple ? "" : sum >= 11 ? "大" : "小", Ball(id, 5));
            Assert.Equal(triple ? "" : sum % 2 == 1 ? "单" : "双", Ball(id, 6));
            Assert.Equal(!triple && (d1 == d2 || d1 == d3 || d2 == d3) ? "对" : "", Ball(id, 7));
            Assert.Equal(triple ? "豹" : "", Ball(id, 8));
            Assert.Contains("上期(第" + period + "期)开宝：" + d1 + "," + d2 + "," + d3 + " 和" + sum, index);
            Assert.Contains("第" + (period + 1) + "期", index);
            // The summary counts one player with five notes for 500, and the winning notes as 4
            // without a triple and 1 with one.
            Assert.Contains("上期 1 人下注 5 注共 500；中奖 1 人 " + (triple ? 1 : 4) + " 注", index);

            // Without a triple, one choice of each pair wins, so the big/small row and the
            // odd/even row each pay one note; with a triple, only any-triple pays.
            long won = triple ? Pay("16", cfg) : Pay("1", cfg) + Pay("17", cfg);
            Assert.Equal(triple ? 0 : Pay("1", cfg), GetMoney(uid, "1"));
            Assert.Equal(triple ? 0 : Pay("17", cfg), GetMoney(uid, "17"));
            Assert.Equal(triple ? Pay("16", cfg) : 0, GetMoney(uid, "16"));
            // After settlement every row has state 1 and attribute 0, which is the state the
            // parallel test gives rows to make them claimable.
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_waBao_bet where userid=@p0 and (state<>1 or attribute<>0)", uid));
            Assert.Equal(5L, site.Scalar("select rankTimes from wap2_games_rank where gameen='waBao' and userid=@p0", uid));
            // Five notes were played. The net subtracts the lost stakes: three notes, 300, without
            // a triple, and the four pair notes, 400, with one.
            Assert.Equal(won - (triple ? 400 : 300), site.Scalar("select rankMoney from wap2_games_rank where gameen='waBao' and userid=@p0", uid));

            // The first claim pays the sum of the rows' GetMoney; a second claim finds nothing and
            // leaves the balance unchanged.
            Assert.Contains("兑奖成功！共 " + won, site.Page(G + "book_user_win.aspx?action=add", sid));
            Assert.Equal(4500 + won, site.Money(sid));
            Assert.Contains("没有可以兑奖", site.Page(G + "book_user_win.aspx?action=add", sid));
            Assert.Equal(4500 + won, site.Money(sid));
        }

        [Fact]
        public void ATripleIsForcedAfterTheConfiguredGapAndThenNotAgainAtOnce()
        {
            string before = Config();
            try
            {
                // Slot 21 holds the gap before a triple is forced. A 0 forces a triple on this
                // draw, and the draw then stores a new gap between 50 and 99.
                site.Exec("update wap2_games_config set config=@p0 where gameen='waBao'", Tool.UpdateData(before, '|', 21, "0"));
                string sid = site.AddUser(5000);
                long uid = site.UserId(sid);
                long id = OpenId();
                Bet(sid, id, "1", "1,2", "100");
                // Listing all six faces under type 15 makes six notes, one per face.
                Bet(sid, id, "15", "1,2,3,4,5,6", "100");
                Bet(sid, id, "16", "1", "100");
                DrawNow(id, sid);
                Assert.Equal("豹", Ball(id, 8));
                Assert.Equal("", Ball(id, 5) + Ball(id, 6) + Ball(id, 7));
                int gap = int.Parse(Config().Split('|')[21]);
                Assert.InRange(gap, 50, 99);
                Assert.Equal(0L, GetMoney(uid, "1"));                        // a triple is neither big nor small
                Assert.Equal(Pay("15", before), GetMoney(uid, "15"));         // one face of six
                Assert.Equal(Pay("16", before), GetMoney(uid, "16"));

                // Twelve more draws of whichever period is open follow. The new gap is at least
                // 50, so none of them is forced to a triple, and more than six must lack the
                // triple mark.
                for (int i = 0; i < 12; i++) DrawNow((long)site.Scalar("select max(id) from wap2_games_waBao where siteid=1000 and state=0"), "owner");
                Assert.True((long)site.Scalar("select count(*) from wap2_games_waBao where id>@p0 and state=2 and ball8=''", id) > 6);
            }
            finally
            {
                // The saved config goes back even when an assertion fails, since the other tests
                // compute payouts from the real odds.
                site.Exec("update wap2_games_config set config=@p0 where gameen='waBao'", before);
            }
        }

        [Fact]
        public void BadBetsAreRefusedAndCostNothing()
        {
            string sid = site.AddUser(150);
            long id = OpenId();
            // A non-numeric type renders the error block.
            Assert.Contains("class=\"error\"", Bet(sid, id, "abc", "1", "100"));
            string rich = site.AddUser(100000);
            // Stakes under 100, over 20000 or not numeric get the range message; the rich player
            // makes sure the balance plays no part.
            foreach (string money in new[] { "50", "30000", "abc" })
                Assert.Contains("请选择下注内容，并输入 100-20000", Bet(rich, id, "1", "1", money));
            Assert.Equal(100000, site.Money(rich));
            Assert.Contains("请选择下注内容", Bet(sid, id, "16", "", "100"));
            // Type 3 with 8,13 is two notes, 200, which is more than the 150 held.
            Assert.Contains("不够", Bet(sid, id, "3", "8,13", "100"));
            Assert.Contains("不存在此期", Bet(sid, 999999, "1", "1", "100"));
            Assert.Equal(150, site.Money(sid));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_waBao_bet where userid=@p0", site.UserId(sid)));

            // The limit counts bets, not notes: the first test placed three bets carrying five
            // notes, and here a fourth one-note bet is refused.
            for (int i = 0; i < 3; i++) Assert.Contains("下注成功", Bet(rich, id, "1", "1", "100"));
            Assert.Contains("每期最多下3注", Bet(rich, id, "1", "1", "100"));
            Assert.Equal(99700, site.Money(rich));
            DrawNow(id, rich);
            // Once a period is drawn, it takes no further bets.
            Assert.Contains("此期已结束下注", Bet(rich, id, "1", "1", "100"));
        }

        [Fact]
        public void TheListsShowDrawsBetsAndWins()
        {
            string sid = site.AddUser(5000);
            long id = OpenId();
            long period = (long)site.Scalar("select period from wap2_games_waBao where id=@p0", id);
            string years = (string)site.Scalar("select years from wap2_games_waBao where id=@p0", id);
            Bet(sid, id, "15", "1,2,3,4,5,6", "100");
            Bet(sid, id, "3", "8,13", "100");
            DrawNow(id, sid);
            // A settled row with the same period number but the year 2001, type 2 and content 11,
            // inserted directly so the per-year filter can be checked.
            site.Exec("insert into wap2_games_waBao_bet(siteid,years,peroid,userid,nickname,types,types_content,betTime,betMoney,state,num) values(1000,'2001',@p0,@p1,'x',2,'11',getdate(),100,1,1)", period, site.UserId(sid));
            foreach (string list in new[] { "book_list.aspx?content=", "book_list_win.aspx?typeid=" })
                Assert.DoesNotContain("<b>", site.Page(G + list + "%3Cb%3E%22&lpage=%3Cb%3E&getTotal=1000", sid));
            string draws = site.Page(G + "book_list.aspx?content=" + period, sid);
            Assert.Contains("第" + period + "期", draws);
            Assert.Contains(Ball(id, 1) + "," + Ball(id, 2) + "," + Ball(id, 3) + " 和" + Ball(id, 4), draws);
            string bets = site.Page(G + "book_list_bet.aspx?content=" + period + "&toyear=" + years, sid);
            // Each bet line shows the type label, the choices and the stake times the number of
            // notes: two for 8,13 and six for all faces.
            Assert.Contains("和值8/13：8,13 每注100×2", bets);
            Assert.DoesNotContain("和值9-12：", bets);   // the same period of another year
            Assert.Contains("豹子：1,2,3,4,5,6 每注100×6", bets);
            Assert.Matches("第" + period + "期：[1-9][0-9]* 人下注 [1-9]", bets);
            bool triple = Ball(id, 8) == "豹";
            string wins = site.Page(G + "book_list_win.aspx?typeid=15", sid);
            // The type-15 win list shows this period only if it was drawn as a triple, and the
            // type-3 bet never appears there.
            Assert.Equal(triple, wins.Contains("第" + period + "期"));
            Assert.DoesNotContain("和值8/13：", wins);
            // The pager's total must equal the count that AddSettledBets returns for type 15.
            Assert.Contains("页 共" + site.AddSettledBets("wap2_games_waBao_bet", 15) + "条", site.Page(G + "book_list_win.aspx?typeid=15", sid));
        }

        [Fact]
        public void TheAdminSavesTheConfigAndAPlayerCannot()
        {
            string before = Config();
            try
            {
                var form = new Dictionary<string, string> { { "action", "gomod" } };
                string[] cfg = before.Split('|');
                // Every current slot is copied, so only par1 and par18 change.
                for (int i = 0; i < cfg.Length; i++) form["par" + i] = cfg[i];
                form["par1"] = "1.9";
                form["par18"] = "5";
                Assert.Contains("没有权限", site.Post(G + "ClassConfigAll.aspx", site.AddUser(0), form));
                Assert.Equal(before, Config());
                string page = site.Post(G + "ClassConfigAll.aspx", "owner", form);
                Assert.Contains("保存成功", page);
                // The page returned after saving shows the stored values in its form fields.
                Assert.Contains("name=\"par1\" value=\"1.9\"", page);
                Assert.Equal(Tool.UpdateData(Tool.UpdateData(before, '|', 1, "1.9"), '|', 18, "5"), Config());
                // Slot 1 is the big/small odds that the index prints.
                Assert.Contains("大小</a> 1赔1.9", site.Page(G + "index.aspx", site.AddUser(0)));
            }
            finally
            {
                site.Exec("update wap2_games_config set config=@p0 where gameen='waBao'", before);
            }
        }

        [Fact]
        public void TheRankingListsPlayersAndTheAdminPaysARebate()
        {
            string sid = site.AddUser(0);
            long uid = site.UserId(sid);
            // A row far ahead of any real player, so it ranks first on the winners list.
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'waBao',@p0,'挖宝王',999999,800000000)", uid);
            Assert.Contains("Rank_list.aspx?siteid=1000&amp;classid=0&amp;sid=" + sid + "&amp;type=1", site.Page(G + "Rank.aspx", sid));
            Assert.Contains("1. 挖宝王(" + uid + ") 玩了 999999 次，净赢 800000000", site.Page(G + "Rank_list.aspx?type=0", sid));
            // Ranking type 2 and the rebate page are for managers only.
            Assert.Contains("没有权限", site.Page(G + "Rank_list.aspx?type=2", sid));
            Assert.Contains("没有权限", site.Page(G + "rank_list_back.aspx?action=gomod&type=1&num=1&per=10", sid));
            Assert.Contains("返奖比率不能为0", site.Page(G + "rank_list_back.aspx?action=gomod&type=1&num=1&per=0", "owner"));
            Assert.Equal(0, site.Money(sid));
            // A 5 percent rebate on a net win of 800000000 pays 40000000, and [money] in the
            // message is replaced by that amount.
            Assert.Contains("返利完成，共 1 人", site.Page(G + "rank_list_back.aspx?action=gomod&type=1&num=1&per=5&message=" + Uri.EscapeDataString("返[money]"), "owner"));
            Assert.Equal(40000000, site.Money(sid));
            Assert.Equal("返40000000", site.Scalar("select content from wap_message where touserid=@p0", uid));
            site.Exec("update wap2_games_rank set rankMoney=-900000000 where userid=@p0", uid);
            Assert.DoesNotContain("挖宝王", site.Page(G + "Rank_list.aspx?type=3&page=99999", sid)); // losses are for managers
            // A second losing row of -1 lets the loss order be checked: -900000000 must come
            // first.
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'waBao',0,'小输',1,-1)");
            Assert.Contains("1. 挖宝王(", site.Page(G + "Rank_list.aspx?type=2", "owner"));   // the biggest loss first
            // Both rows are removed so they do not show up in other tests' rankings.
            site.Exec("delete from wap2_games_rank where userid in (0,@p0)", uid);
        }

        [Fact]
        public void SimultaneousRequestsBetDrawSettleAndClaimOnce()
        {
            string sid = site.AddUser(200);
            long uid = site.UserId(sid);
            long id = OpenId(), periods = (long)site.Scalar("select count(*) from wap2_games_waBao");
            Parallel.For(0, 8, i => site.Page(G + "info.aspx", sid));   // the server has its threads up before the races
            Bet(sid, id, "1", "1", "100");
            site.Exec("update wap2_games_waBao set OpenTime='2020-01-01 00:00:00' where id=@p0", id);
            // Eight concurrent visits after the open time add one period and settle the single bet
            // once, so rankTimes is 1.
            Parallel.For(0, 8, i => site.Page(G + "index.aspx", sid));
            Assert.Equal(periods + 1, site.Scalar("select count(*) from wap2_games_waBao"));
            Assert.Equal(1L, site.Scalar("select sum(rankTimes) from wap2_games_rank where gameen='waBao' and userid=@p0", uid));
            long open = OpenId();
            // With 100 coins left, only one of eight concurrent 100-coin bets may go through,
            // which leaves 0 coins and two bet rows in all.
            Parallel.For(0, 8, i => Bet(sid, open, "1", "1", "100"));
            Assert.Equal(0, site.Money(sid));
            Assert.Equal(2L, site.Scalar("select count(*) from wap2_games_waBao_bet where userid=@p0", uid));
            // The nineteen raw rows plus the settled first bet give twenty state-1 rows of 10
            // coins each. Eight concurrent claims must pay that 200 once.
            for (int i = 0; i < 19; i++) site.Exec("insert into wap2_games_waBao_bet(siteid,userid,state,num) values(1000,@p0,1,1)", uid);
            site.Exec("update wap2_games_waBao_bet set GetMoney=10,attribute=0 where userid=@p0 and state=1", uid);
            Parallel.For(0, 8, i => site.Page(G + "book_user_win.aspx?action=add", sid));
            Assert.Equal(200, site.Money(sid));
        }

        [Fact]
        public void TheRulesPageShowsTheOddsAndThePeriodLength()
        {
            string page = site.Page(G + "info.aspx", site.AddUser(0));
            // The rules page prints the period length, the payout percent and the any-triple odds.
            Assert.Contains("每 5 分钟开一次宝", page);
            Assert.Contains("返奖比例 95%", page);
            Assert.Contains("任意豹子(1赔25)", page);
        }

        [Fact]
        public void TheAdminWipesPeriodsBetsOrTheRanking()
        {
            string sid = site.AddUser(1000);
            long id = OpenId();
            Bet(sid, id, "1", "1", "100");
            DrawNow(id, sid);
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'egg',@p0,'x',1,1)", site.UserId(sid));
            Assert.Contains("没有权限", site.Page(G + "admin_bet.aspx?action=godel&typeid=1", sid));
            long bets = (long)site.Scalar("select count(*) from wap2_games_waBao_bet");
            // An unknown typeid reports completion but deletes nothing.
            Assert.Contains("操作完成", site.Page(G + "admin_bet.aspx?action=godel&typeid=9", "owner"));
            Assert.Equal(bets, site.Scalar("select count(*) from wap2_games_waBao_bet"));
            // typeid 2 clears this game's ranking only; the row for the other game stays.
            Assert.Contains("操作完成", site.Page(G + "admin_bet.aspx?action=godel&typeid=2", "owner"));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_rank where gameen='waBao'"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_rank where gameen='egg' and userid=@p0", site.UserId(sid)));
            // typeid 1 empties the bet table and typeid 0 the period table, both counted across
            // all sites; the index then restarts at period 1001.
            site.Page(G + "admin_bet.aspx?action=godel&typeid=1", "owner");
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_waBao_bet"));
            site.Page(G + "admin_bet.aspx?action=godel&typeid=0", "owner");
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_waBao"));
            Assert.Contains("第1001期", site.Page(G + "index.aspx", sid));
            site.Exec("delete from wap2_games_rank where userid=@p0", site.UserId(sid));
        }

        [Fact]
        public void EachBetTypeWinsByItsRule()
        {
            // The big/small cut is at 11, and odd or even follows the number.
            Assert.Equal("大", Tool.waBao_big_small("11"));
            Assert.Equal("小", Tool.waBao_big_small("10"));
            Assert.Equal("单", Tool.waBao_single_double("7"));
            Assert.Equal("双", Tool.waBao_single_double("12"));
            // waBao_isWin takes the type, the chosen value and the draw as die1,die2,die3,sum. For
            // type 1, 1 is big and 2 is small, and a triple loses either way; type 17 works the
            // same way for odd (1) and even (2).
            Assert.True(Tool.waBao_isWin("1", "1", "6,5,1,12"));
            Assert.False(Tool.waBao_isWin("1", "2", "6,5,1,12"));
            Assert.True(Tool.waBao_isWin("1", "2", "1,2,3,6"));
            Assert.False(Tool.waBao_isWin("1", "1", "6,6,6,18"));
            Assert.True(Tool.waBao_isWin("17", "1", "1,2,4,7"));
            Assert.True(Tool.waBao_isWin("17", "2", "1,2,5,8"));
            Assert.False(Tool.waBao_isWin("17", "1", "3,3,3,9"));
            // A sum of 8 wins under type 3 but not type 2, in line with the 9-12 and 8/13 labels
            // on the bet list. Types 4 and 5 win on the chosen sum, and type 6 wins on 16 but not
            // on 15.
            Assert.True(Tool.waBao_isWin("2", "10", "4,4,2,10"));
            Assert.False(Tool.waBao_isWin("2", "8", "4,2,2,8"));
            Assert.True(Tool.waBao_isWin("3", "8", "4,2,2,8"));
            Assert.True(Tool.waBao_isWin("4", "14", "6,6,2,14"));
            Assert.True(Tool.waBao_isWin("5", "6", "2,2,2,6"));
            Assert.True(Tool.waBao_isWin("6", "16", "6,6,4,16"));
            Assert.False(Tool.waBao_isWin("6", "15", "6,6,3,15"));
            // Type 13 wins with 4 on 1,1,2. Type 14 wins with a face shown twice (6 in 6,3,6) but
            // not with a face shown once (3).
            Assert.True(Tool.waBao_isWin("13", "4", "1,1,2,4"));
            Assert.True(Tool.waBao_isWin("14", "6", "6,3,6,15"));
            Assert.False(Tool.waBao_isWin("14", "3", "6,3,6,15"));
            // Type 15 needs all three dice on the chosen face, type 16 wins on any triple with
            // empty content, and an unknown type never wins.
            Assert.True(Tool.waBao_isWin("15", "5", "5,5,5,15"));
            Assert.False(Tool.waBao_isWin("15", "5", "5,5,4,14"));
            Assert.True(Tool.waBao_isWin("16", "", "2,2,2,6"));
            Assert.False(Tool.waBao_isWin("16", "", "2,2,3,7"));
            Assert.False(Tool.waBao_isWin("99", "1", "2,2,2,6"));
        }
    }
}
