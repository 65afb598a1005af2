/*
 * Exercises the Mark Six lottery pages end to end through the shared SiteFixture: it fetches pages
 * and posts forms as a given session, then checks database rows, balances and page text. Helpers
 * insert periods straight into wap2_games_MarkSix, post bets to doit.aspx and count a user's bets.
 * The constructor first visits the admin config page so the config row exists before any test
 * reads it. The tests follow a period from opening through betting, result entry, settlement,
 * prize claims, listings and rankings. NumberRules checks Tool's number-to-property helpers
 * against a minimal config string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GamesClassManager;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another on the same fixture, so a test may
    /// change shared rows (the config, open periods, the rank table) as long as it leaves them as
    /// the others expect.
    /// </summary>
    [Collection("site")]
    public class MarkSixTests
    {
        /// <summary>
        /// Relative page folder under the site; every page path in these tests is built on it.
        /// </summary>
        const string Dir = "games/marksix/";
        // the draw most tests settle: regular balls and the special number
        static readonly string[] Draw = { "03", "11", "18", "25", "33", "41", "07" };
        readonly SiteFixture site;

        public MarkSixTests(SiteFixture site)
        {
            this.site = site;
            // Visiting the config page as the owner creates the game's config row when it is
            // missing, which Config and the tests that read slots rely on.
            site.Page(Dir + "ClassConfigAll.aspx", "owner");
        }

        /// <summary>
        /// Reads the pipe-separated config of site 1000; its slots are addressed by index, e.g.
        /// slot 2 is the year the sign helpers count from.
        /// </summary>
        string Config() { return (string)site.Scalar("select config from wap2_games_config where gameen='MarkSix' and siteid=1000"); }

        /// <summary>A period of the test site, opening in two days; a drawn one carries Draw.</summary>
        long Period(int state)
        {
            // An open period (state 0) gets seven empty ball strings; any other state gets the
            // seven Draw values, six regular balls then the special.
            string[] b = state == 0 ? new string[7].Select(x => "").ToArray() : Draw;
            // Period number is random between 100 and 99999, and OpenTime is two days ahead, well
            // past the five-minute betting cutoff tested below.
            site.Exec("insert into wap2_games_MarkSix(siteid,years,period,OpenTime,state,ball1,ball2,ball3,ball4,ball5,ball6,ballTeMa) values(1000,'2026',@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                new Random().Next(100, 100000), DateTime.Now.AddDays(2), state, b[0], b[1], b[2], b[3], b[4], b[5], b[6]);
            // The highest id is taken as the row just inserted.
            return Convert.ToInt64(site.Scalar("select max(id) from wap2_games_MarkSix"));
        }

        string Bet(string sid, long id, string type, string content, string money)
        {
            // Sends the bet form as session sid and returns the page text, so callers can assert
            // on the message or the new balance.
            return site.Post(Dir + "doit.aspx", sid, new Dictionary<string, string> { { "action", "gomod" }, { "id", id.ToString() }, { "myMarkSix", type }, { "content", content }, { "mymoney", money } });
        }

        /// <summary>
        /// Counts every bet row of the user across all periods; the users are fresh, so this is the
        /// count for this test.
        /// </summary>
        long Bets(string sid) { return Convert.ToInt64(site.Scalar("select count(*) from wap2_games_MarkSix_bet where userid=@p0", site.UserId(sid))); }

        [Fact]
        public void TheAdminPageCreatesTheConfigAndSavesIt_APlayerMayNot()
        {
            // Splitting on '|' yields 69 slots; the checked defaults are the stake bounds 10 and
            // 10000 (slots 4, 5), the 40 of slot 9 and 95 of slot 38 that match the special's odds
            // and percentage in the settlement tests, and the 50000 of slot 68 that matches the
            // per-type limit.
            string[] c = Config().Split('|');
            Assert.Equal(69, c.Length);
            Assert.Equal(new[] { "开启", DateTime.Now.Year.ToString(), "10", "10000", "95", "40", "100000", "50000" }, new[] { c[1], c[2], c[4], c[5], c[38], c[9], c[67], c[68] });

            // A player with zero coins posts a close request; it is refused and the next line
            // proves the config did not change.
            Assert.Contains("没有权限", site.Post(Dir + "ClassConfigAll.aspx", site.AddUser(0), new Dictionary<string, string> { { "action", "gomod" }, { "par1", "关闭" } }));
            Assert.Equal(string.Join("|", c), Config());

            var form = new Dictionary<string, string> { { "action", "gomod" } };
            // The form copies 31 of the current slots into par1…par68, so the save changes only
            // the three slots set below.
            foreach (int i in new[] { 1, 2, 3, 4, 5, 6, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 38, 51, 52, 53, 54, 55, 56, 57, 58, 59, 67, 68 }) form["par" + i] = c[i];
            form["par1"] = "关闭";
            form["par9"] = "45.5";
            form["par38"] = "95.5";
            Assert.Contains("保存成功", site.Post(Dir + "ClassConfigAll.aspx", "owner", form));
            // After the save slot 0 reads 0 and slot 1 the closed state; slot 9 keeps the decimal
            // 45.5 while slot 38 reads 0 for 95.5.
            Assert.StartsWith("0|关闭|", Config());
            Assert.Equal("45.5", Config().Split('|')[9]);
            Assert.Equal("0", Config().Split('|')[38]);
            // With the game closed the betting page shows the maintenance notice instead of a
            // form.
            Assert.Contains("维护中", site.Page(Dir + "doit.aspx?id=" + Period(0) + "&myMarkSix=9", site.AddUser(100)));

            // Putting back the original values restores the exact config string, so later tests
            // see the defaults again.
            form["par1"] = "开启";
            form["par9"] = c[9];
            form["par38"] = c[38];
            site.Post(Dir + "ClassConfigAll.aspx", "owner", form);
            Assert.Equal(string.Join("|", c), Config());
        }

        [Fact]
        public void AnAdminOpensAPeriodOnlyWhenNoneIsOpen()
        {
            // Marks every open period as state 2 first, because adding is refused while any period
            // is open.
            site.Exec("update wap2_games_MarkSix set state=2 where state=0");
            Assert.Contains("没有权限", site.Page(Dir + "book_add.aspx?action=add&years=2026&period=5&opentime=2026-12-31", site.AddUser(0)));
            // A non-numeric year is rejected with the numbers-only message before anything is
            // written.
            Assert.Contains("年份、期数须为数字", site.Page(Dir + "book_add.aspx?action=add&years=x&period=5&opentime=2026-12-31", "owner"));
            // The open time may carry a time of day; the new period is stored open (state 0).
            Assert.Contains("添加成功", site.Page(Dir + "book_add.aspx?action=add&years=2026&period=777&opentime=2030-01-02 21:30", "owner"));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_MarkSix where period=777 and state=0 and siteid=1000"));
            // While period 777 is still open a second add is refused and no row for 778 is
            // written.
            Assert.Contains("还有一期未开奖", site.Page(Dir + "book_add.aspx?action=add&years=2026&period=778&opentime=2030-01-02", "owner"));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_MarkSix where period=778"));
            // the game's home page offers the open period for betting
            long id = Convert.ToInt64(site.Scalar("select id from wap2_games_MarkSix where period=777"));
            // The anonymous home page links to doit.aspx with an empty sid and myMarkSix=9 for the
            // open period.
            Assert.Contains("doit.aspx?siteid=1000&amp;classid=0&amp;sid=&amp;id=" + id + "&amp;myMarkSix=9", site.Page(Dir + "index.aspx"));
            // Closes 777 again so other tests that add periods are not blocked by it.
            site.Exec("update wap2_games_MarkSix set state=2 where id=@p0", id);
        }

        [Fact]
        public void APlayerBetsOnSeveralTypesAndPaysStakeTimesNotes()
        {
            long id = Period(0);
            string sid = site.AddUser(1000);
            // numbers are picked one by one, then the picks are bet on together
            string sel = site.Page(Dir + "doit.aspx?id=" + id + "&myMarkSix=9&action=sel&selurl=,07&selcontent=3", sid);
            Assert.Contains("value=\",07,03\"", sel);
            Assert.Contains("（2注）", sel);
            // Two notes at 100 each cost 200, so 1000 becomes 800.
            Assert.Contains("我的金币：800", Bet(sid, id, "9", ",07,03", "100"));
            Assert.Equal(800, site.Money(sid));
            // six signs are one note: 100 coins are enough for a stake of 100
            string six = site.AddUser(100);
            // With exactly 100 coins the six-sign bet succeeds and leaves 0, proving it was
            // charged as one note.
            Assert.Contains("下注成功", Bet(six, id, "56", ",鼠,牛,虎,兔,龙,蛇", "100"));
            Assert.Equal(0, site.Money(six));
            // a colour bet keeps the colour's own type
            Assert.Contains("下注成功", Bet(sid, id, "14", "绿", "50"));
            // The picks "5,18,33" are stored padded as "05,18,33", one note, as the next query
            // shows.
            Assert.Contains("下注成功", Bet(sid, id, "20", "5,18,33", "50"));
            // 800 − 50 − 50 = 700.
            Assert.Equal(700, site.Money(sid));
            long uid = site.UserId(sid);
            // Rows come back in insert order as type:content:notes; the green bet sent as type 14
            // is stored as type 15.
            Assert.Equal("9:,07,03:2|15:绿:1|20:05,18,33:1", (string)site.Scalar("select group_concat(types||':'||types_content||':'||num,'|') from (select * from wap2_games_MarkSix_bet where userid=@p0 order by id)", uid));
            // Each of the three successful bets wrote one bank log entry.
            Assert.Equal(3L, site.Scalar("select count(*) from wap_bankLog where userid=@p0 and actionName='游戏下注'", uid));
            // Ordered newest first, offset 2 is the third newest bet entry, the first bet: 2 notes
            // × 100 = −200.
            Assert.Equal(-200L, site.Scalar("select money from wap_bankLog where userid=@p0 and remark='博彩下注' order by id desc limit 1 offset 2", uid));
        }

        [Fact]
        public void BetMistakesAreRefusedAndCostNothing()
        {
            long id = Period(0);
            string sid = site.AddUser(300);
            // A stake below 10, a non-numeric stake and a pick list with no numbers all give the
            // same stake-range message.
            Assert.Contains("每注须在 10-10000", Bet(sid, id, "9", ",07", "5"));
            Assert.Contains("每注须在 10-10000", Bet(sid, id, "9", ",07", "abc"));
            Assert.Contains("每注须在 10-10000", Bet(sid, id, "9", ",", "100"));
            // Three picks at 101 need 303 coins while the player has 300, so the bet is refused as
            // not enough for 3 notes.
            Assert.Contains("不够 3 注", Bet(sid, id, "10", ",01,02,03", "101"));
            // "5" and "05" are the same number once padded, so the two picks are rejected as
            // equal.
            Assert.Contains("两个数字不能相同", Bet(sid, id, "19", "5,05", "10"));
            Assert.Contains("三个数字不能相同", Bet(sid, id, "21", "5,6,05", "10"));
            Assert.Contains("只能选六个生肖", Bet(sid, id, "56", ",鼠,牛,虎,兔,龙", "10"));
            // A drawn period (state 1) no longer takes bets; an id with no row gives the
            // no-such-period message.
            long drawn = Period(1);
            Assert.Contains("此期已结束下注", Bet(sid, drawn, "9", ",07", "10"));
            Assert.Contains("不存在此期", Bet(sid, 999999, "9", ",07", "10"));
            // the cutoff is in minutes: 5 by default
            site.Exec("update wap2_games_MarkSix set OpenTime=@p0 where id=@p1", DateTime.Now.AddMinutes(4), id);
            Assert.Contains("最后5分钟不能投注", Bet(sid, id, "9", ",07", "10"));
            site.Exec("update wap2_games_MarkSix set OpenTime=@p0 where id=@p1", DateTime.Now.AddDays(2), id);
            // at most 50000 a period on one type
            string rich = site.AddUser(100000);
            // 20000 per note exceeds the 10000 maximum from the config.
            Assert.Contains("每注须在 10-10000", Bet(rich, id, "9", ",07", "20000"));
            // Six picks × 10000 = 60000, above the 50000 allowed on one type in a period.
            Assert.Contains("每种玩法最多投50000", Bet(rich, id, "9", ",01,02,03,04,05,06", "10000"));
            Assert.Equal(300, site.Money(sid));
            Assert.Equal(100000, site.Money(rich));
            // None of the refused bets moved money or wrote a bet row.
            Assert.Equal(0, Bets(sid) + Bets(rich));
        }

        [Fact]
        public void BetsSentAtOnceSpendTheBalanceOnce()
        {
            long id = Period(0);
            string sid = site.AddUser(1000);
            // AtOnce fires the same 1000-coin bet from several threads; with a balance of 1000
            // only one may succeed, leaving 0 coins and one row.
            SiteFixture.AtOnce(() => Bet(sid, id, "9", ",07", "1000"));
            Assert.Equal(0, site.Money(sid));
            Assert.Equal(1, Bets(sid));
        }

        [Fact]
        public void AnAdminEntersTheResultAndSettlesOnce()
        {
            long id = Period(0);
            string sid = site.AddUser(1000);
            // These two bets cost 200 and 100, leaving 700; their rows are what the settlement
            // below pays.
            Bet(sid, id, "9", ",07,03", "100");
            Bet(sid, id, "10", ",03", "100");
            // A player session cannot open the result entry page.
            Assert.Contains("没有权限", site.Page(Dir + "book_modify.aspx?id=" + id, sid));
            // Entering the result saves single-digit balls as two-digit strings and sets state 1
            // (drawn, not yet settled).
            Assert.Contains("保存成功", site.Page(Dir + "book_modify.aspx?action=add&id=" + id + "&years=2026&period=31&opentime=2026-12-01 21:30&ball1=3&ball2=11&ball3=18&ball4=25&ball5=33&ball6=41&ballTM=7&state=1", "owner"));
            Assert.Equal("03 11 18 25 33 41 07 1", (string)site.Scalar("select ball1||' '||ball2||' '||ball3||' '||ball4||' '||ball5||' '||ball6||' '||ballTeMa||' '||state from wap2_games_MarkSix where id=@p0", id));
            // Saving also moves the period number 31 onto both bet rows of this period.
            Assert.Equal(2L, site.Scalar("select count(*) from wap2_games_MarkSix_bet where bookid=@p0 and peroid=31", id));

            // gowin only shows a confirmation; no bet is marked settled yet.
            Assert.Contains("确定结算", site.Page(Dir + "book_win.aspx?action=gowin&id=" + id, "owner"));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_MarkSix_bet where bookid=@p0 and state=1", id));
            Assert.Contains("结算成功", site.Page(Dir + "book_win.aspx?action=doit&id=" + id, "owner"));
            // 07 wins the special at 40 × 95%, 03 loses it; 03 is a regular ball at 7 × 95%
            Assert.Equal("3800,665", (string)site.Scalar("select group_concat(GetMoney) from (select GetMoney from wap2_games_MarkSix_bet where bookid=@p0 and state=1 and attribute=0 order by id)", id));
            Assert.Equal(2L, site.Scalar("select state from wap2_games_MarkSix where id=@p0", id));
            // Settling credits nothing to the balance, which stays 700 until prizes are claimed.
            Assert.Equal(700, site.Money(sid));
            Assert.Equal("3|4365", (string)site.Scalar("select rankTimes||'|'||rankMoney from wap2_games_rank where gameen='MarkSix' and userid=@p0", site.UserId(sid)));

            // A second settle and a result change are both refused, and the ranking line is
            // unchanged, so the period paid only once.
            Assert.Contains("不是待结算状态", site.Page(Dir + "book_win.aspx?action=doit&id=" + id, "owner"));
            Assert.Contains("此期已结算，不能修改", site.Page(Dir + "book_modify.aspx?action=add&id=" + id + "&years=2026&period=31&opentime=2026-12-01&state=1", "owner"));
            Assert.Equal("3|4365", (string)site.Scalar("select rankTimes||'|'||rankMoney from wap2_games_rank where gameen='MarkSix' and userid=@p0", site.UserId(sid)));
            // an open period is not settled either
            Assert.Contains("不是待结算状态", site.Page(Dir + "book_win.aspx?action=doit&id=" + Period(0), "owner"));
        }

        [Fact]
        public void SettlingsSentAtOnceSettleOnce()
        {
            long id = Period(0);
            string sid = site.AddUser(1000);
            Bet(sid, id, "9", ",07,03", "100");
            // The result is written straight into the row with state 1 so only the settle page is
            // exercised.
            site.Exec("update wap2_games_MarkSix set state=1,ball1='03',ball2='11',ball3='18',ball4='25',ball5='33',ball6='41',ballTeMa='07' where id=@p0", id);
            // Several concurrent settle requests; the single bet still carries 3800 and the rank
            // shows one settlement's figures, which a second run would add to.
            SiteFixture.AtOnce(() => site.Page(Dir + "book_win.aspx?action=doit&id=" + id, "owner"));
            Assert.Equal(3800L, site.Scalar("select GetMoney from wap2_games_MarkSix_bet where bookid=@p0", id));
            Assert.Equal("2|3700", (string)site.Scalar("select rankTimes||'|'||rankMoney from wap2_games_rank where gameen='MarkSix' and userid=@p0", site.UserId(sid)));
        }

        /// <summary>Settles one bet of each kind on Draw and gives back each bet's prize by its pick.</summary>
        Dictionary<string, long> SettleOnDraw(params string[] typeAndPick)
        {
            // A drawn period holding Draw and a user with no coins, so no bet goes through the
            // betting page or its checks.
            long id = Period(1);
            string sid = site.AddUser(0);
            long uid = site.UserId(sid);
            foreach (string tp in typeAndPick)
            {
                string[] x = tp.Split(':');
                // Each pick becomes one 100-coin bet row, unsettled (state 0); types 19, 20, 21,
                // 51 and 56 count as one note, the rest as many notes as CountNum finds in the
                // pick.
                site.Exec("insert into wap2_games_MarkSix_bet(siteid,bookid,years,peroid,userid,nickname,types,types_content,betTime,betMoney,GetMoney,state,attribute,num) values(1000,@p0,'2026',1,@p1,'t',@p2,@p3,@p4,100,0,0,0,@p5)",
                    id, uid, long.Parse(x[0]), x[1], DateTime.Now, new[] { "19", "20", "21", "51", "56" }.Contains(x[0]) ? 1 : Tool.MarkSix_CountNum(x[1]));
            }
            // Settles every inserted bet in one call.
            Assert.Contains("结算成功", site.Page(Dir + "book_win.aspx?action=doit&id=" + id, "owner"));
            var won = new Dictionary<string, long>();
            // Looks each prize up by content and type among settled rows, keyed by the "type:pick"
            // string the caller passed.
            foreach (string tp in typeAndPick)
                won[tp] = Convert.ToInt64(site.Scalar("select GetMoney from wap2_games_MarkSix_bet where bookid=@p0 and types_content=@p1 and types=@p2 and state=1", id, tp.Split(':')[1], long.Parse(tp.Split(':')[0])));
            return won;
        }

        [Fact]
        public void SettlingPaysEachBetTypeByItsRule()
        {
            string c = Config();
            // Signs, element and poultry/beast class are computed from the live config so the
            // expectations follow its year setting.
            string sign = Tool.Good_looking_from_number(c, "07"), otherSign = Tool.Good_looking_from_number(c, "08");
            string regularSign = Tool.Good_looking_from_number(c, "18");
            string element = Tool.five_elements_from_number(c, "07");
            string poultry = Tool.Poultry_beast_from_number(c, "07"), beast = poultry == "家禽" ? "野兽" : "家禽";
            // notSix holds six signs without 07's sign; six swaps the last of them for 07's sign,
            // so only six contains the special's sign.
            string[] notSix = Tool.MarkSixSigns.Where(s => s != sign).Take(6).ToArray();
            string[] six = notSix.Take(5).Concat(new[] { sign }).ToArray();
            // Each pick is paired with a losing one where possible: 07 is the special, 03, 11, 18,
            // 25, 33 and 41 are regular balls.
            var won = SettleOnDraw("9:07", "9:08", "10:41", "10:07", "11:," + regularSign + "," + sign, "12:" + sign, "12:" + otherSign,
                "13:" + element, "14:红", "15:绿", "17:单", "18:小", "18:大",
                "19:03,41", "19:03,07", "20:03,11,41", "20:03,12,13", "21:03,11,12", "21:03,11,41",
                "51:41,07", "51:07,18", "51:11,25", "51:03,08",
                "52:1", "52:2", "53:7", "53:3", "54:0", "54:1", "55:" + poultry, "55:" + beast,
                "56:," + string.Join(",", six), "56:," + string.Join(",", notSix), "57:红单", "57:红双", "58:合单", "59:合大", "59:合小");
            // 100 coins × odds × 95%; e.g. Pay(40) = 3800 and Pay(1.8) = 171.
            long Pay(double odds) { return Convert.ToInt64(100 * odds * 95 / 100); }
            // 11 with two picks: both signs are among the seven balls, each pick pays
            var expected = new Dictionary<string, long> {
                { "9:07", Pay(40) }, { "9:08", 0 }, { "10:41", Pay(7) }, { "10:07", 0 }, { "11:," + regularSign + "," + sign, 2 * Pay(1.8) },
                { "12:" + sign, Pay(11) }, { "12:" + otherSign, 0 }, { "13:" + element, Pay(4) }, { "14:红", Pay(2.8) }, { "15:绿", 0 },
                { "17:单", Pay(1.9) }, { "18:小", Pay(1.9) }, { "18:大", 0 },
                { "19:03,41", Pay(60) }, { "19:03,07", 0 }, { "20:03,11,41", Pay(18) }, { "20:03,12,13", 0 }, { "21:03,11,12", Pay(20) }, { "21:03,11,41", 0 },
                // one pick a regular ball and the other the special, in either order; 11 is ball2 (the S1 slip paid it)
                { "51:41,07", Pay(30) }, { "51:07,18", Pay(30) }, { "51:11,25", 0 }, { "51:03,08", 0 },
                { "52:1", Pay(1.8) }, { "52:2", 0 }, { "53:7", Pay(9) }, { "53:3", 0 }, { "54:0", Pay(4.5) }, { "54:1", 0 }, { "55:" + poultry, Pay(1.9) }, { "55:" + beast, 0 },
                { "56:," + string.Join(",", six), Pay(1.9) }, { "56:," + string.Join(",", notSix), 0 }, { "57:红单", Pay(5.5) }, { "57:红双", 0 },
                { "58:合单", Pay(1.9) }, { "59:合大", Pay(1.9) }, { "59:合小", 0 } };
            // Each failure names the pick and both amounts.
            foreach (var e in expected) Assert.True(e.Value == won[e.Key], e.Key + ": " + won[e.Key] + " instead of " + e.Value);
        }

        [Fact]
        public void APlayerClaimsHisPrizesOnce()
        {
            long id = Period(0);
            // Both players start with 300; sid's bet on even loses because 07 is odd.
            string sid = site.AddUser(300), other = site.AddUser(300);
            Bet(sid, id, "9", ",07", "100");
            Bet(sid, id, "17", "双", "100");
            Bet(other, id, "9", ",07", "100");
            site.Exec("update wap2_games_MarkSix set state=1,ball1='03',ball2='11',ball3='18',ball4='25',ball5='33',ball6='41',ballTeMa='07' where id=@p0", id);
            site.Page(Dir + "book_win.aspx?action=doit&id=" + id, "owner");
            // The prize shows as 3800 before it is claimed; claiming credits it once, taking sid
            // from 100 to 3900.
            Assert.Contains("中 3800", site.Page(Dir + "book_user_win.aspx", sid));
            Assert.Contains("共得 3800", site.Page(Dir + "book_user_win.aspx?action=add", sid));
            Assert.Equal(100 + 3800, site.Money(sid));
            // A second claim finds nothing and the balance stays the same.
            Assert.Contains("没有可兑的奖", site.Page(Dir + "book_user_win.aspx?action=add", sid));
            Assert.Equal(100 + 3800, site.Money(sid));
            // The other winner never claimed, so 300 − 100 = 200 stays unchanged: settling alone
            // pays nobody.
            Assert.Equal(200, site.Money(other));
            Assert.Equal(1L, site.Scalar("select count(*) from wap_message where touserid=@p0 and title='博彩兑奖成功'", site.UserId(sid)));
            // Claiming without a session answers with a 302 redirect.
            Assert.Equal(302, (int)site.Get(Dir + "book_user_win.aspx?action=add").StatusCode);
        }

        [Fact]
        public void PeriodsAndResultsAreListed()
        {
            long id = Period(1);
            long period = Convert.ToInt64(site.Scalar("select period from wap2_games_MarkSix where id=@p0", id));
            string page = site.Page(Dir + "book_list.aspx?toyears=2026&content=" + period, site.AddUser(0));
            Assert.Contains("2026年第" + period + "期", page);
            // A drawn, unsettled period lists its six balls, the special and the
            // pending-settlement mark.
            Assert.Contains("03 11 18 25 33 41 特码 07(待结算)", page);
            Assert.Contains("content=" + period + "&amp;toyear=2026", page);
            // A non-numeric page number yields an error block rather than a list.
            Assert.Contains("class=\"error\"", site.Page(Dir + "book_list.aspx?page=abc", site.AddUser(0)));
        }

        [Fact]
        public void BetsAndPeriodTotalsAreListed()
        {
            long id = Period(0);
            string a = site.AddUser(500), b = site.AddUser(500);
            // a stakes 100 on two picks (200), b 50 on small: 250 in 3 notes from 2 players.
            Bet(a, id, "9", ",07,08", "100");
            Bet(b, id, "18", "小", "50");
            site.Exec("update wap2_games_MarkSix set state=1,ball1='03',ball2='11',ball3='18',ball4='25',ball5='33',ball6='41',ballTeMa='07' where id=@p0", id);
            site.Page(Dir + "book_win.aspx?action=doit&id=" + id, "owner");
            long period = Convert.ToInt64(site.Scalar("select period from wap2_games_MarkSix where id=@p0", id));
            string page = site.Page(Dir + "book_list_bet.aspx?toyear=2026&content=" + period, a);
            // 3890 = 3800 for 07 plus 50 × 1.9 × 95% = 90.25 → 90; the winners' note count of 3
            // counts a's two-note bet whole, losing 08 included.
            Assert.Contains("2人下注 3注，共 250；2人中奖 3注，共 3890", page);
            page = site.Page(Dir + "book_list_bet.aspx?tostate=2&touserid=" + site.UserId(b), a);
            // Listed by state, b's bet appears under state 4 and not under state 2.
            Assert.DoesNotContain("特码大小", page);
            Assert.Contains("特码大小：小 1注×50", site.Page(Dir + "book_list_bet.aspx?tostate=4&touserid=" + site.UserId(b), a));
        }

        [Fact]
        public void WinningBetsAreListedByType()
        {
            long id = Period(0);
            string a = site.AddUser(500);
            Bet(a, id, "53", "7", "100");
            Bet(a, id, "53", "3", "100");
            site.Exec("update wap2_games_MarkSix set state=1,ball1='03',ball2='11',ball3='18',ball4='25',ball5='33',ball6='41',ballTeMa='07' where id=@p0", id);
            site.Page(Dir + "book_win.aspx?action=doit&id=" + id, "owner");
            string page = site.Page(Dir + "book_list_win.aspx?typeid=53", a);
            // 100 × 9 × 95% = 855, listed as not yet claimed; the losing tail pick 3 is not
            // listed.
            Assert.Contains("特尾：7 1注×100 中 855(未兑)", page);
            Assert.DoesNotContain("特尾：3 ", page);
            // The total on the winners page equals the count AddSettledBets returns for type 53.
            Assert.Contains("页 共" + site.AddSettledBets("wap2_games_MarkSix_bet", 53) + "条", site.Page(Dir + "book_list_win.aspx?typeid=53", a));
        }

        [Fact]
        public void RankingsShowAndAnAdminPaysARebate()
        {
            // Clears the game's rank rows so the two inserted players decide both lists.
            site.Exec("delete from wap2_games_rank where gameen='MarkSix'");
            string win = site.AddUser(0), lose = site.AddUser(0);
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'MarkSix',@p0,'赢家甲',3,900000)", site.UserId(win));
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'MarkSix',@p0,'输家乙',5,-800000)", site.UserId(lose));
            Assert.Contains("赢家甲", site.Page(Dir + "Rank_list.aspx?type=1", win));
            // The owner sees the losers' list with user id, play count and net result.
            Assert.Contains("输家乙(" + site.UserId(lose) + ") 玩 5 次，输赢 -800000", site.Page(Dir + "Rank_list.aspx?type=2", "owner"));
            // a player asking for the losers' list is sent back to this game
            string refused = site.Page("games/MarkSix/Rank_list.aspx?type=2", win);
            Assert.Contains("没有权限", refused);
            Assert.Contains("games/marksix/index.aspx", refused);

            Assert.Contains("没有权限", site.Page(Dir + "Rank_list_back.aspx?action=gomod&type=2&num=1&per=10", win));
            // A non-numeric rate is treated as zero and refused.
            Assert.Contains("返奖比率不能为0", site.Page(Dir + "Rank_list_back.aspx?action=gomod&type=2&num=1&per=x", "owner"));
            // the biggest loss comes first, in the list and in the rebate
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'MarkSix',1,'输家丙',1,-100)");
            // [per] and [money] in the message are replaced, and %25 is an encoded %: 800000 × 10%
            // = 80000.
            Assert.Contains("返利成功", site.Page(Dir + "Rank_list_back.aspx?action=gomod&type=2&num=1&per=10&message=back [per]%25 [money]", "owner"));
            Assert.Equal(80000, site.Money(lose));
            // The winner and the smaller loser receive nothing.
            Assert.Equal(0, site.Money(win));
            Assert.Equal("back 10% 80000", (string)site.Scalar("select content from wap_message where touserid=@p0", site.UserId(lose)));
            Assert.Matches("1\\. 输家乙.*\\s+<div>2\\. 输家丙", site.Page(Dir + "Rank_list.aspx?type=2", "owner"));
        }

        [Fact]
        public void AnAdminListsPeriodsAndWipesTheRanking()
        {
            long id = Period(1);
            string page = site.Page(Dir + "admin_bet.aspx", "owner");
            Assert.Contains("book_modify.aspx?siteid=1000&amp;classid=0&amp;sid=owner&amp;id=" + id, page);
            // Wiping the ranking needs the owner; the egg row shows the wipe is limited to this
            // game.
            Assert.Contains("没有权限", site.Page(Dir + "admin_bet.aspx?action=godel&typeid=2", site.AddUser(0)));
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'MarkSix',1,'x',1,1)");
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'egg',1,'x',1,1)");
            long eggs = Convert.ToInt64(site.Scalar("select count(*) from wap2_games_rank where gameen='egg'"));
            Assert.Contains("删除成功", site.Page(Dir + "admin_bet.aspx?action=godel&typeid=2", "owner"));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_rank where gameen='MarkSix'"));
            Assert.Equal(eggs, Convert.ToInt64(site.Scalar("select count(*) from wap2_games_rank where gameen='egg'")));
        }

        [Fact]
        public void RandomNumbersRunFrom1To49()
        {
            var seen = new List<int>();
            // 60 draws give 420 numbers; each draw must show seven different numbers.
            for (int i = 0; i < 60; i++)
            {
                Match m = Regex.Match(site.Page(Dir + "randNum.aspx"), "正码：(\\d+) (\\d+) (\\d+) (\\d+) (\\d+) (\\d+) 特码：(\\d+)");
                Assert.True(m.Success);
                Assert.Equal(7, m.Groups.Cast<Group>().Skip(1).Select(g => g.Value).Distinct().Count());
                for (int g = 1; g <= 7; g++) seen.Add(int.Parse(m.Groups[g].Value));
            }
            Assert.True(seen.Min() >= 1);
            // The smallest is at least 1 and 49 must appear, showing the top of the range is
            // reachable.
            Assert.Equal(49, seen.Max());
        }

        [Fact]
        public void TheInfoPagesShowTheNumbersProperties()
        {
            string c = Config();
            // num=7 is shown padded as 07 followed by its sign, colour, element, odd and small.
            string page = site.Page(Dir + "NumberInfo.aspx?num=7", site.AddUser(0));
            Assert.Contains("<div id=\"num\">07 " + Tool.Good_looking_from_number(c, "07") + " 红波 " + Tool.five_elements_from_number(c, "07") + " 单 小", page);
            // Rank.aspx carries the game's rules text.
            Assert.Contains("六合彩说明", site.Page(Dir + "Rank.aspx", site.AddUser(0)));
        }

        [Fact]
        public void NumberRules()
        {
            // 01 is the config's year (slot 2), 02 the year before ...: 2026 is a horse year
            string c = "0|开启|2026|";
            // 13 and 49 lie 12 and 48 years back, whole cycles, so they share 01's sign.
            Assert.Equal(new[] { "马", "蛇", "鼠", "马", "马" }, new[] { "01", "02", "07", "13", "49" }.Select(n => Tool.Good_looking_from_number(c, n)).ToArray());
            // With 2024 in slot 2 the sign of 01 changes accordingly.
            Assert.Equal("龙", Tool.Good_looking_from_number("0|开启|2024|", "01"));
            // the element of a number's year: 2026 丙午 天河水, 2020 庚子 壁上土, 1978 戊午 天上火
            Assert.Equal(new[] { "水", "土", "火" }, new[] { "01", "07", "49" }.Select(n => Tool.five_elements_from_number(c, n)).ToArray());
            Assert.Equal(new[] { "红", "红", "蓝", "绿", "红", "蓝", "绿" }, new[] { "01", "02", "03", "05", "46", "48", "49" }.Select(n => Tool.wave_color_from_number(c, n)).ToArray());
            // 17 red and 16 green numbers leave 16 blue among the 49.
            Assert.Equal(17, Enumerable.Range(1, 49).Count(n => Tool.wave_color_from_number(c, n.ToString("00")) == "红"));
            Assert.Equal(16, Enumerable.Range(1, 49).Count(n => Tool.wave_color_from_number(c, n.ToString("00")) == "绿"));
            Assert.Equal(new[] { "单", "双", "单" }, new[] { "07", "24", "49" }.Select(n => Tool.single_double_from_number(c, n)).ToArray());
            // 01–24 are small and 25–49 big.
            Assert.Equal(new[] { "小", "小", "大", "大" }, new[] { "01", "24", "25", "49" }.Select(n => Tool.big_small_from_number(c, n)).ToArray());
            Assert.Equal(new[] { "家禽", "野兽" }, new[] { "01", "07" }.Select(n => Tool.Poultry_beast_from_number(c, n)).ToArray());
            // digit sums: 07 → 7, 29 → 11, 10 → 1, 33 → 6
            Assert.Equal(new[] { "合单", "合单", "合单", "合双" }, new[] { "07", "29", "10", "33" }.Select(n => Tool.Together_single_double_from_number(c, n)).ToArray());
            // Digit sums 7 and 11 are big, 1 and 6 small.
            Assert.Equal(new[] { "合大", "合大", "合小", "合小" }, new[] { "07", "29", "10", "33" }.Select(n => Tool.Together_big_small_from_number(c, n)).ToArray());
            // A non-number or a number out of range, such as 50, gives an empty string.
            Assert.Equal("", Tool.Good_looking_from_number(c, "无"));
            Assert.Equal("", Tool.wave_color_from_number(c, "50"));
            // CountNum counts the comma-separated picks, so "," has none and six signs give 6,
            // though bet rows of type 56 store one note.
            Assert.Equal(new long[] { 2, 0, 6 }, new[] { ",07,03", ",", ",鼠,牛,虎,兔,龙,蛇" }.Select(Tool.MarkSix_CountNum).ToArray());
        }
    }
}
