/*
 * Drives the football betting game end to end through the shared SiteFixture. An owner session
 * creates matches on the admin pages, players place single bets and parlays, the owner settles
 * results, and players redeem what they won. Each test checks page text together with rows read
 * straight from the match, bet and parlay tables and the player's balance. A single bet needs a
 * prior visit to the match's view page, which stores the snapshot the bet page checks, and
 * settlement has to come before redemption. The last test calls the payout rule directly with
 * fixed odds and scores.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GamesClassManager;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class BallTests
    {
        readonly SiteFixture site;
        /// <summary>
        /// Static, so it is shared by every test instance; Interlocked keeps parallel AddMatch
        /// calls from drawing the same number.
        /// </summary>
        static int matches;

        /// <summary>
        /// xUnit builds a new instance for each test, so the owner opens the game's configuration
        /// page before every test in this class.
        /// </summary>
        public BallTests(SiteFixture site)
        {
            this.site = site;
            site.Page("games/ball/ClassConfigAll.aspx", "owner");
        }

        /// <summary>Adds a match through the admin page (kick-off in two hours) and gives back its id.</summary>
        long AddMatch(string ptype = "1", string pk = "0.5", string pn = "0", string dx = "2.5")
        {
            // Counter plus tick count makes the home team name distinct, so the lookup by p_one
            // below finds a single row.
            string home = "H" + Interlocked.Increment(ref matches) + "x" + Environment.TickCount;
            // Default odds are home 0.9, away 0.8, over 0.95, under 0.85 and 1X2 at 2.5/3/4.
            // Kick-off two hours ahead leaves betting open for the tests.
            var form = new Dictionary<string, string> { { "action", "add" }, { "id", "0" }, { "ptype", ptype }, { "p_title", "联赛" + ptype },
                { "p_TPRtime", DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm") }, { "p_one", home }, { "p_one_lu", "0.9" }, { "p_two", "客队" },
                { "p_two_lu", "0.8" }, { "p_pk", pk }, { "p_pn", pn }, { "p_big_lu", "0.95" }, { "p_small_lu", "0.85" }, { "p_dx_pk", dx },
                { "p_ison", "0" }, { "p_bzs_lu", "2.5" }, { "p_bzp_lu", "3" }, { "p_bzx_lu", "4" } };
            Assert.Contains("添加成功", site.Post("games/ball/add.aspx", "owner", form));
            // The reply text is not parsed for the id; it is read back by the distinct home name.
            return Convert.ToInt64(site.Scalar("select id from wap2_games_TBaList where p_one=@p0", home));
        }

        /// <summary>Opens the match (odds snapshot) and places a single bet of the kind.</summary>
        string Bet(string sid, long id, int kind, long money)
        {
            site.Page("games/ball/book_view.aspx?id=" + id, sid);
            // The kind goes in as paytype. The tests use 1 home handicap, 2 away handicap, 3 over,
            // 4 under, 5 home win, 6 draw and 7 away win, as the bet texts and payout checks show.
            return site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&ptype=1&paytype=" + kind + "&mymoney=" + money, sid);
        }

        /// <summary>
        /// iType 1 settles by score, 2 voids the match and returns each stake, and 3 settles bets
        /// placed before onceTime while refunding later ones, as the tests below show.
        /// </summary>
        string Settle(long id, int one, int two, int iType = 1, string onceTime = "")
        {
            return site.Post("games/ball/admin_open.aspx", "owner", new Dictionary<string, string> { { "action", "add" }, { "id", id.ToString() },
                { "resultone", one.ToString() }, { "resulttwo", two.ToString() }, { "iType", iType.ToString() }, { "onceTime", onceTime } });
        }

        /// <summary>
        /// p_getMoney holds the credited amount including the stake, e.g. 185 for 100 won at 0.85.
        /// </summary>
        decimal Prize(long betId) { return Convert.ToDecimal(site.Scalar("select p_getMoney from wap2_games_TBaPay where id=@p0", betId)); }

        /// <summary>
        /// Relies on one user's bets being placed one after another, so the highest id is the bet
        /// just made.
        /// </summary>
        long LastBet(string sid) { return Convert.ToInt64(site.Scalar("select max(id) from wap2_games_TBaPay where payusid=@p0", site.UserId(sid))); }

        [Fact]
        public void AnAdminAddsAndEditsAMatchThatPlayersThenSee()
        {
            long id = AddMatch();
            string home = (string)site.Scalar("select p_one from wap2_games_TBaList where id=@p0", id);
            // The admin list filtered by this id shows the match as home VS away.
            Assert.Contains(home + " VS 客队", site.Page("games/ball/admin_book_list.aspx?p_title=" + id, "owner"));
            // Posting the same form with the existing id edits the match. It sets pk 0.75 with pn
            // 1 and an over/under line of 2.25.
            var form = new Dictionary<string, string> { { "action", "add" }, { "id", id.ToString() }, { "ptype", "1" }, { "p_title", "改名联赛" },
                { "p_TPRtime", DateTime.Now.AddHours(3).ToString("yyyy-MM-dd HH:mm") }, { "p_one", home }, { "p_one_lu", "0.9" }, { "p_two", "客队" },
                { "p_two_lu", "0.8" }, { "p_pk", "0.75" }, { "p_pn", "1" }, { "p_big_lu", "0.9" }, { "p_small_lu", "0.9" }, { "p_dx_pk", "2.25" },
                { "p_ison", "0" }, { "p_bzs_lu", "2" }, { "p_bzp_lu", "3" }, { "p_bzx_lu", "4" } };
            Assert.Contains("修改成功", site.Post("games/ball/add.aspx", "owner", form));
            string player = site.AddUser(0);
            Assert.Contains(home, site.Page("games/ball/ball_list.aspx?title=" + Uri.EscapeDataString("改名联赛"), player));
            Assert.Contains("改名联赛", site.Page("games/ball/ball_list.aspx?ptype=3", player));
            string view = site.Page("games/ball/book_view.aspx?id=" + id, player);
            // With pn 1 the home side is shown as receiving the 0.75 line, labelled half/one, and
            // 2.25 shows as 2/2.5.
            Assert.Contains(home + "(受让.半球/一球)客队", view);
            Assert.Contains("大小球(2/2.5)", view);
            // A player without manager rights is refused on the add page.
            Assert.Contains("没有权限", site.Page("games/ball/add.aspx?id=0&ptype=1", player));

            // the manager of another site finds no such match and changes nothing
            site.Exec("insert into [user](userid,siteid,sid,nickname,money,managerlvl) values(980000,980000,'admin980000','站长',0,'01')");
            // The manager of site 980000 posts the same form with the existing id. The match
            // belongs to site 1000, so both the edit and the settle page report no such record.
            form["p_title"] = "别站联赛";
            Assert.Contains("不存在此记录", site.Post("games/ball/add.aspx?siteid=980000", "admin980000", form));
            Assert.Contains("不存在此记录", site.Page("games/ball/admin_open.aspx?siteid=980000&id=" + id, "admin980000"));
            // The row still belongs to site 1000 and keeps the edited title.
            Assert.Equal(1000L, site.Scalar("select siteid from wap2_games_TBaList where id=@p0 and p_title='改名联赛'", id));
        }

        [Fact]
        public void AClosedMarketAndInPlayMatchTakeOnlyTheBetsTheyShould()
        {
            long id = AddMatch();
            // p_islucktwo=1 closes the over/under market. The next two bets show that an over bet
            // is refused while a home handicap bet still goes through.
            site.Page("games/ball/admin_modify.aspx?id=" + id + "&p_islucktwo=1", "owner");
            string sid = site.AddUser(1000);
            Assert.Contains("大小盘封盘", Bet(sid, id, 3, 100));
            Assert.Contains("下注成功", Bet(sid, id, 1, 100));
            // The admin page for the match reports the closed market.
            Assert.Contains("已封盘", site.Page("games/ball/admin_modify.aspx?id=" + id, "owner"));

            // in-play: betting closes 5 s before the in-play time instead of kick-off
            string ison = site.Post("games/ball/admin_ison.aspx", "owner", new Dictionary<string, string> { { "action", "add" }, { "id", id.ToString() },
                { "onceTime", DateTime.Now.AddSeconds(3).ToString("yyyy-MM-dd HH:mm:ss") } });
            // The in-play time is three seconds away, inside the five-second cut-off, so the view
            // shows the in-play deadline and the next bet is refused.
            Assert.Contains("已设为滚球", ison);
            Assert.Contains("滚球截止", site.Page("games/ball/book_view.aspx?id=" + id, sid));
            Assert.Contains("比赛时间已到", Bet(sid, id, 2, 100));
            // Only the kind 1 bet took its 100 coins: 1000 - 100 = 900.
            Assert.Equal(900, site.Money(sid));
        }

        [Fact]
        public void APlayerBetsSinglesOfSeveralKindsAndRedeemsTheWinsOnce()
        {
            // pk 0.25 with pn 0 is the 0/0.5 line, so a draw splits a home handicap stake.
            long id = AddMatch(pk: "0.25");
            string sid = site.AddUser(1000);
            Assert.Contains("下注成功", Bet(sid, id, 1, 100));
            long home = LastBet(sid);
            Assert.Contains("下注成功", Bet(sid, id, 4, 100));
            long under = LastBet(sid);
            Assert.Contains("下注成功", Bet(sid, id, 6, 100));
            long draw = LastBet(sid);
            // Three stakes of 100 leave 1000 - 300 = 700, each with one bank log row.
            Assert.Equal(700, site.Money(sid));
            Assert.Equal(3L, site.Scalar("select count(*) from wap_bankLog where userid=@p0 and remark='球猜竟猜下注'", site.UserId(sid)));
            string mine = site.Page("games/ball/userbet_list.aspx?touserid=" + site.UserId(sid), sid);
            Assert.Contains("压小球(0.85),投100", mine);
            Assert.Contains("压平手(3.00),投100", mine);

            // Score 1:1 with the normal settle type.
            Assert.Contains("操作成功", Settle(id, 1, 1));
            Assert.Equal(50m, Prize(home));     // 1:1 on 0/0.5: half back, half lost
            Assert.Equal(185m, Prize(under));   // 2 goals under 2.5
            Assert.Equal(300m, Prize(draw));    // draw at 3.0
            Assert.Contains("比分1:1 得 185", site.Page("games/ball/userbet_list.aspx?p_active=1&touserid=" + site.UserId(sid), sid));

            // Redemption pays 50 + 185 + 300 = 535, so 700 + 535 = 1235. A second redemption finds
            // nothing and leaves the balance unchanged.
            Assert.Contains("共得 535", site.Page("games/ball/userWin_list.aspx?action=add", sid));
            Assert.Equal(1235, site.Money(sid));
            Assert.Contains("没有可兑奖", site.Page("games/ball/userWin_list.aspx?action=add", sid));
            Assert.Equal(1235, site.Money(sid));
        }

        [Fact]
        public void AVoidRefundsEveryStakeAndAPrepareRefundsOnlyTheLateBets()
        {
            long voided = AddMatch();
            string sid = site.AddUser(1000);
            // Two bets on the void match: 100 on a home win and 200 on over.
            Bet(sid, voided, 5, 100);
            Bet(sid, voided, 3, 200);
            // iType 2 ignores the 3:0 score.
            Assert.Contains("操作成功", Settle(voided, 3, 0, 2));
            // Both bets are marked p_active 2 with the prize equal to the stake.
            Assert.Equal(2L, site.Scalar("select count(*) from wap2_games_TBaPay where bcid=@p0 and p_active=2 and p_getMoney=payCent", voided));
            // Redeeming returns the 300 staked, bringing the balance back to 1000.
            Assert.Contains("共得 300", site.Page("games/ball/userWin_list.aspx?action=add", sid));
            Assert.Equal(1000, site.Money(sid));

            long prepared = AddMatch();
            Bet(sid, prepared, 5, 100);
            long early = LastBet(sid);
            Bet(sid, prepared, 7, 100);
            long late = LastBet(sid);
            // Moves the early bet an hour back, before the onceTime of ten minutes ago. The late
            // bet keeps its current time, which falls after that moment.
            site.Exec("update wap2_games_TBaPay set paytimes=@p0 where id=@p1", DateTime.Now.AddHours(-1), early);
            // iType 3 with score 1:0.
            Assert.Contains("操作成功", Settle(prepared, 1, 0, 3, DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm")));
            Assert.Equal(250m, Prize(early));   // placed before the moment: home win at 2.5
            Assert.Equal(100m, Prize(late));    // placed after it: stake back
            // The match itself records settle type 3.
            Assert.Equal(3L, site.Scalar("select p_active from wap2_games_TBaList where id=@p0", prepared));
        }

        [Fact]
        public void SingleBetMistakesChangeNothing()
        {
            long id = AddMatch();
            string sid = site.AddUser(500);
            site.Page("games/ball/book_view.aspx?id=" + id, sid);
            // Without paytype the bet page asks for a kind.
            Assert.Contains("请选择投注玩法", site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&mymoney=100", sid));
            // Stakes of 5 and of non-numeric text both fall outside the 10 to 10000 range.
            Assert.Contains("须在 10 至 10000 之间", site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&paytype=1&mymoney=5", sid));
            Assert.Contains("须在 10 至 10000 之间", site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&paytype=1&mymoney=abc", sid));
            // 600 exceeds the 500 balance.
            Assert.Contains("不够", site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&paytype=1&mymoney=600", sid));
            // Ages this user's snapshot to 200 seconds, beyond the 120-second window the bet page
            // allows.
            site.Exec("update wap2_games_TBaPay_Temp set addtime=@p0 where userid=@p1", DateTime.Now.AddSeconds(-200), site.UserId(sid));
            Assert.Contains("120秒内下注", site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&paytype=1&mymoney=100", sid));
            // Viewing another match replaces the snapshot, so the bet on the first match is
            // refused.
            long other = AddMatch();
            site.Page("games/ball/book_view.aspx?id=" + other, sid);
            Assert.Contains("请先选择比赛", site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&paytype=1&mymoney=100", sid));
            // A kick-off three seconds away is already refused as time up.
            site.Exec("update wap2_games_TBaList set p_TPRtime=@p0 where id=@p1", DateTime.Now.AddSeconds(3), other);
            Assert.Contains("比赛时间已到", site.Page("games/ball/doit.aspx?action=goadd&id=" + other + "&paytype=1&mymoney=100", sid));
            // A non-numeric id on the view page is reported as no such record.
            Assert.Contains("不存在此记录", site.Page("games/ball/book_view.aspx?id=abc", sid));
            // None of the refused attempts took coins or wrote a bet row.
            Assert.Equal(500, site.Money(sid));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_TBaPay where payusid=@p0", site.UserId(sid)));
        }

        [Fact]
        public void APlayerPlacesAParlayAndRedeemsItAfterItsMatchesSettle()
        {
            // Match a has a level line, b an over/under line of 2.75, and c a one-goal line with
            // pn 1.
            long a = AddMatch(pk: "0"), b = AddMatch(dx: "2.75"), c = AddMatch(pk: "1", pn: "1");
            string sid = site.AddUser(1000), other = site.AddUser(1000);
            // Each leg is a view of the match followed by adding it with a kind: home handicap on
            // a, under on b, home win on c.
            foreach (var leg in new[] { new[] { a, 1 }, new[] { b, 4 }, new[] { c, 5 } })
            {
                site.Page("games/ball/super_book_View.aspx?id=" + leg[0], sid);
                site.Page("games/ball/super_doit.aspx?id=" + leg[0] + "&paytype=" + leg[1], sid);
            }
            // another member's open slip is his own
            site.Page("games/ball/super_book_View.aspx?id=" + a, other);
            // The other member's slip shows one leg, so his open slip does not mix with the first
            // player's.
            Assert.Contains("场次1", site.Page("games/ball/super_doit.aspx?id=" + a + "&paytype=2", other));

            // Placing the three-leg slip with 100 coins takes them from the balance.
            Assert.Contains("共 3 场，投 100", site.Page("games/ball/super_doit_go.aspx?action=go&mymoney=100", sid));
            Assert.Equal(900, site.Money(sid));
            // is_open=1 marks the placed slip. The other member's unplaced slip still reads 0.
            long slip = Convert.ToInt64(site.Scalar("select id from wap2_games_TBaPay_super where payusid=@p0 and is_open=1", site.UserId(sid)));
            Assert.Equal(100L, site.Scalar("select payCent from wap2_games_TBaPay_super where id=@p0", slip));
            Assert.Equal(0L, site.Scalar("select is_open from wap2_games_TBaPay_super where payusid=@p0", site.UserId(other)));
            Assert.Contains("投 100 金币 未结算", site.Page("games/ball/super_userbet_list.aspx?touserid=" + site.UserId(sid), sid));

            Settle(a, 2, 0);   // home on level line wins: 1.9
            Settle(b, 1, 2);   // 3 goals, under 2.75: half lost: 0.5
            // With one leg unsettled the slip stays unsettled at p_active 0.
            Assert.Equal(0L, site.Scalar("select p_active from wap2_games_TBaPay_super where id=@p0", slip));
            Settle(c, 1, 1, 2); // void: 1
            // The returns multiply: 100 × 1.9 × 0.5 × 1 = 95.
            Assert.Equal(95m, Convert.ToDecimal(site.Scalar("select p_getMoney from wap2_games_TBaPay_super where id=@p0", slip)));
            Assert.Contains("共得 95", site.Page("games/ball/super_userWin_list.aspx?action=add", sid));
            Assert.Contains("没有可兑奖的串串", site.Page("games/ball/super_userWin_list.aspx?action=add", sid));
            // 900 + 95 = 995, paid once.
            Assert.Equal(995, site.Money(sid));
            // Parlay legs are not paid through the single-bet redemption.
            Assert.Contains("没有可兑奖", site.Page("games/ball/userWin_list.aspx?action=add", sid));
        }

        [Fact]
        public void SimultaneousBetsAndRedeemsTakeAndPayOnce()
        {
            long id = AddMatch();
            // 350 coins cover three stakes of 100 but not four.
            string sid = site.AddUser(350);
            site.Page("games/ball/book_view.aspx?id=" + id, sid);
            // Eight concurrent bets on the same snapshot.
            Parallel.For(0, 8, i => site.Page("games/ball/doit.aspx?action=goadd&id=" + id + "&ptype=1&paytype=5&mymoney=100", sid));
            // Exactly three were taken, leaving 50, with three bet rows.
            Assert.Equal(50, site.Money(sid));
            Assert.Equal(3L, site.Scalar("select count(*) from wap2_games_TBaPay where payusid=@p0", site.UserId(sid)));
            // A 1:0 home win at 2.5 returns 250 per bet. 50 + 3 × 250 = 800 is paid once despite
            // sixteen concurrent redemptions.
            Settle(id, 1, 0);
            Parallel.For(0, 16, i => site.Page("games/ball/userWin_list.aspx?action=add", sid));
            Assert.Equal(800, site.Money(sid));
        }

        [Fact]
        public void SimultaneousParlayRequestsAddOneLegAndPlaceAndPayOnce()
        {
            long[] ids = { AddMatch(), AddMatch(), AddMatch() };
            string sid = site.AddUser(150);
            foreach (long id in ids)
            {
                site.Page("games/ball/super_book_View.aspx?id=" + id, sid);
                // Eight concurrent adds of the same match leave one leg per match, three rows in
                // all.
                Parallel.For(0, 8, i => site.Page("games/ball/super_doit.aspx?id=" + id + "&paytype=5", sid));
            }
            Assert.Equal(3L, site.Scalar("select count(*) from wap2_games_TBaPay where payusid=@p0", site.UserId(sid)));
            // Eight concurrent placements of 100 from 150 coins take one stake.
            Parallel.For(0, 8, i => site.Page("games/ball/super_doit_go.aspx?action=go&mymoney=100", sid));
            Assert.Equal(50, site.Money(sid));
            // Voiding every leg makes each leg return 1, so the 100 stake comes back: 50 + 100 =
            // 150.
            foreach (long id in ids) Settle(id, 1, 1, 2);
            Parallel.For(0, 16, i => site.Page("games/ball/super_userWin_list.aspx?action=add", sid));
            Assert.Equal(150, site.Money(sid));
        }

        [Fact]
        public void TheParlayListKeepsTheTeamSearchOnItsPages()
        {
            string tag = "T" + Environment.TickCount;
            // Eleven matches get the same away team tag, enough for a second page of results.
            for (int i = 0; i < 11; i++) site.Exec("update wap2_games_TBaList set p_two=@p0 where id=@p1", tag, AddMatch());
            // The page-2 link must keep the p_one search term.
            Assert.Contains("p_one=" + tag + "&amp;page=2", site.Page("games/ball/super_index.aspx?p_one=" + tag, site.AddUser(0)));
        }

        [Fact]
        public void ParlayMistakesAreRefused()
        {
            long a = AddMatch(), b = AddMatch();
            string sid = site.AddUser(50);
            site.Page("games/ball/super_book_View.aspx?id=" + a, sid);
            Assert.Contains("请选择投注玩法", site.Page("games/ball/super_doit.aspx?id=" + a, sid));
            // First leg, on match a with kind 1.
            site.Page("games/ball/super_doit.aspx?id=" + a + "&paytype=1", sid);
            // Adding match a again with another kind leaves a single leg instead of a second one.
            Assert.Contains("场次1", site.Page("games/ball/super_doit.aspx?id=" + a + "&paytype=2", sid));
            Assert.DoesNotContain("场次2", site.Page("games/ball/super_doit.aspx?id=" + a + "&paytype=2", sid));
            site.Page("games/ball/super_book_View.aspx?id=" + b, sid);
            site.Page("games/ball/super_doit.aspx?id=" + b + "&paytype=3", sid);
            // Two legs are below the three-match minimum.
            Assert.Contains("请最少选择3场比赛", site.Page("games/ball/super_doit_go.aspx?action=go&mymoney=20", sid));
            long c = AddMatch();
            site.Page("games/ball/super_book_View.aspx?id=" + c, sid);
            site.Page("games/ball/super_doit.aspx?id=" + c + "&paytype=6", sid);
            // A stake of 5 is under the parlay minimum of 10, and 60 is more than the 50 coins
            // held.
            Assert.Contains("下注串串最小10", site.Page("games/ball/super_doit_go.aspx?action=go&mymoney=5", sid));
            Assert.Contains("不够支付", site.Page("games/ball/super_doit_go.aspx?action=go&mymoney=60", sid));
            // action=del removes match c's leg from the open slip.
            site.Page("games/ball/super_doit.aspx?id=" + c + "&action=del", sid);
            // Two leg rows remain, the balance is untouched and no slip was placed.
            Assert.Equal(2L, site.Scalar("select count(*) from wap2_games_TBaPay where payusid=@p0", site.UserId(sid)));
            Assert.Equal(50, site.Money(sid));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_TBaPay_super where payusid=@p0 and is_open=1", site.UserId(sid)));
        }

        [Fact]
        public void AnAdminSeesTheBetsOnAMatchAndDeletesIt()
        {
            long id = AddMatch();
            string sid = site.AddUser(1000);
            Bet(sid, id, 1, 100);
            Bet(sid, id, 1, 50);
            // The three stakes total 100 + 50 + 30 = 180.
            Bet(sid, id, 7, 30);
            string nick = (string)site.Scalar("select nickname from [user] where sid=@p0", sid);
            Assert.Contains("共 3 注，投注额 180", site.Page("games/ball/admin_modify.aspx?id=" + id, "owner"));
            // The owner finds the player's bets on the match by nickname.
            Assert.Contains(nick, site.Page("games/ball/admin_user_bet.aspx?id=" + id + "&p_title=" + Uri.EscapeDataString(nick), "owner"));
            // searchtype 7 keeps only the away win bets, so the 100 stake is absent from this view
            // but present in the unfiltered one.
            string kind7 = site.Page("games/ball/admin_userbet_list.aspx?id=" + id + "&searchtype=7", "owner");
            Assert.Contains("压客胜(4.00),投30", kind7);
            Assert.DoesNotContain("投100", kind7);
            Assert.Contains("投100", site.Page("games/ball/admin_userbet_list.aspx?id=" + id, "owner"));
            Assert.Contains("没有权限", site.Page("games/ball/admin_user_bet.aspx?id=" + id, sid));

            // godelall removes the match and every bet row on it.
            Assert.Contains("删除成功", site.Page("games/ball/admin_del.aspx?action=godelall&id=" + id, "owner"));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_TBaList where id=@p0", id));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_TBaPay where bcid=@p0", id));
        }

        [Fact]
        public void TheConfigPageSetsTheLimitsAndOnlyAnAdminMayUseIt()
        {
            // A player without manager rights cannot save the configuration.
            Assert.Contains("没有权限", site.Post("games/ball/ClassConfigAll.aspx", site.AddUser(0), new Dictionary<string, string> { { "action", "gomod" }, { "par0", "1" } }));
            var form = new Dictionary<string, string> { { "action", "gomod" } };
            // Thirteen values fill par0 to par12. par0 80 appears as per：80 on the help page, and
            // par1 20 raises the minimum stake so a bet of 15 is refused.
            string[] values = "80|20|10000|0|0|0|0|5|10|10000|3|7|0".Split('|');
            for (int i = 0; i < values.Length; i++) form["par" + i] = values[i];
            Assert.Contains("保存成功", site.Post("games/ball/ClassConfigAll.aspx", "owner", form));
            Assert.Contains("per：80", site.Page("games/ball/help.aspx", site.AddUser(0)));
            long id = AddMatch();
            string sid = site.AddUser(1000);
            Assert.Contains("须在 20 至 10000 之间", Bet(sid, id, 1, 15));
            // Sets par0 and par1 to 95 and 10 again. Tests in the same collection share the site
            // and expect a minimum stake of 10.
            form["par0"] = "95";
            form["par1"] = "10";
            Assert.Contains("保存成功", site.Post("games/ball/ClassConfigAll.aspx", "owner", form));
        }

        [Fact]
        public void TheSettleRuleGivesEachKindItsReturnPerCoin()
        {
            // handicap, home gives 0.5 (kind 1 home at 0.9, kind 2 away at 0.8)
            Assert.Equal(1.9m, Tool.GetBallPayRate(1, 0.9m, 0.8m, 0, 0.5m, 0, 0, 1, 0));
            // At 1:1 the home side fails to cover, so home returns 0 and away returns 1 + 0.8.
            Assert.Equal(0m, Tool.GetBallPayRate(1, 0.9m, 0.8m, 0, 0.5m, 0, 0, 1, 1));
            Assert.Equal(1.8m, Tool.GetBallPayRate(2, 0.9m, 0.8m, 0, 0.5m, 0, 0, 1, 1));
            // home receives 1 (pn 1): 0:1 is a push both ways, 0:2 the away side wins
            Assert.Equal(1m, Tool.GetBallPayRate(1, 0.9m, 0.8m, 0, 1m, 1, 0, 0, 1));
            Assert.Equal(1m, Tool.GetBallPayRate(2, 0.9m, 0.8m, 0, 1m, 1, 0, 0, 1));
            Assert.Equal(1.8m, Tool.GetBallPayRate(2, 0.9m, 0.8m, 0, 1m, 1, 0, 0, 2));
            // quarter lines: 0.75 won by one goal is half won, half back; 0.25 drawn is half back, half lost
            Assert.Equal(1.45m, Tool.GetBallPayRate(1, 0.9m, 0.8m, 0, 0.75m, 0, 0, 2, 1));
            // At 0:0 on 0.25, home gets (1 + 0) / 2 = 0.5 and away gets (1.8 + 1) / 2 = 1.4.
            Assert.Equal(0.5m, Tool.GetBallPayRate(1, 0.9m, 0.8m, 0, 0.25m, 0, 0, 0, 0));
            Assert.Equal(1.4m, Tool.GetBallPayRate(2, 0.9m, 0.8m, 0, 0.25m, 0, 0, 0, 0));
            // a signed numeric line (type 2): -0.5 means the home side receives half a goal
            Assert.Equal(1.9m, Tool.GetBallPayRate(1, 0.9m, 0.8m, 0, -0.5m, 0, 0, 0, 0));
            // over/under 2.5 and the quarter line 2.25
            Assert.Equal(1.95m, Tool.GetBallPayRate(3, 0.95m, 0.85m, 0, 0, 0, 2.5m, 2, 1));
            Assert.Equal(0m, Tool.GetBallPayRate(4, 0.95m, 0.85m, 0, 0, 0, 2.5m, 2, 1));
            // Two goals on 2.25: over gets (1 + 0) / 2 = 0.5, under gets (1.85 + 1) / 2 = 1.425,
            // and three goals on a line of 3 push to 1.
            Assert.Equal(0.5m, Tool.GetBallPayRate(3, 0.95m, 0.85m, 0, 0, 0, 2.25m, 1, 1));
            Assert.Equal(1.425m, Tool.GetBallPayRate(4, 0.95m, 0.85m, 0, 0, 0, 2.25m, 1, 1));
            Assert.Equal(1m, Tool.GetBallPayRate(3, 0.95m, 0.85m, 0, 0, 0, 3m, 2, 1));
            // 1X2: the odds include the stake
            Assert.Equal(2.5m, Tool.GetBallPayRate(5, 2.5m, 3m, 4m, 0, 0, 0, 2, 1));
            Assert.Equal(3m, Tool.GetBallPayRate(6, 2.5m, 3m, 4m, 0, 0, 0, 2, 2));
            Assert.Equal(4m, Tool.GetBallPayRate(7, 2.5m, 3m, 4m, 0, 0, 0, 0, 1));
            Assert.Equal(0m, Tool.GetBallPayRate(5, 2.5m, 3m, 4m, 0, 0, 0, 1, 1));
            // the names the bet texts show
            Assert.Equal("球半/两球", Tool.GetBallCNname_from_p_pk(-1.75m));
            Assert.Equal("两球半", Tool.GetBallCNname_from_p_pk(2.5m));
            Assert.Equal("2.5/3", Tool.GetBallCNname_from_p_dx_pk(2.75m));
        }
    }
}
