/*
 * Exercises the clan pages through the shared SiteFixture. It covers creating a clan for a fee,
 * asking to join and the creator's review, chat, coin grabbing, buying energy, the arena list,
 * editing, removing members, leaving, handing over and dissolving. The constructor rewrites the
 * site's clan settings before each test so the fees and limits the assertions depend on are fixed.
 * Helpers post forms, build members through a real request and approval, and read counts and
 * columns from the clan tables to check what each page changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class ClanTests
    {
        /// <summary>
        /// User writes PwMd5 into the password column. Buy sends Pw as changePW, and the buy pages
        /// accept it while refusing "x".
        /// </summary>
        const string Pw = "pw", PwMd5 = "8fe4c11451281c094a6578e6ddbf5eed";
        readonly SiteFixture site;

        /// <summary>Every test starts from the same clan rules of the test site.</summary>
        public ClanTests(SiteFixture site)
        {
            this.site = site;
            // These values fix the rules the tests rely on. They set a 1000-coin creation fee, a
            // 50-member cap and 100 energy for a new member. They also set a 300-coin transfer
            // fee, at most 2 clans created, at most 3 joined, and 2 energy per coin bought.
            site.Exec("delete from wap_clan_setting where siteid=@p0", SiteFixture.SiteId);
            site.Exec("insert into wap_clan_setting(siteid,createmoney,weekmenber,power,transfermoney,needlvls,addMenberNeedMoney,maxclan,maxclanadd,addPowerNeedMoney) values(@p0,1000,50,100,300,500,100,2,3,2)", SiteFixture.SiteId);
        }

        string User(long money)
        {
            string sid = site.AddUser(money);
            site.Exec("update [user] set password=@p0 where sid=@p1", PwMd5, sid);
            return sid;
        }

        /// <summary>
        /// The clan is named after the creator's user id. Its id is read back as the newest clan
        /// that creator made.
        /// </summary>
        long NewClan(string creator, long joinmoney = 10)
        {
            Assert.Contains("创建家族成功", site.Post("clan/addClan.aspx", creator, Form("action", "gomod", "clan_name", "族" + site.UserId(creator), "joinmoney", joinmoney.ToString())));
            return Convert.ToInt64(site.Scalar("select max(id) from wap_clan_list where createid=@p0", site.UserId(creator)));
        }

        string Ask(long clan, string sid, string remark = "让我加入") => site.Post("clan/joinclan.aspx", sid, Form("action", "gomod", "id", clan.ToString(), "remark", remark));

        /// <summary>
        /// Without an applicant the URL carries no touserid, as the list and okall actions need.
        /// </summary>
        string Review(long clan, string reviewer, string action, string applicant = null) => site.Page("clan/user_join_List.aspx?id=" + clan + "&action=" + action + (applicant == null ? "" : "&touserid=" + site.UserId(applicant)), reviewer);

        /// <summary>A new member of the clan, through the request and the creator's approval.</summary>
        string Member(long clan, string creator, long money = 1000)
        {
            // The join fee comes from the new user's coins, so money must cover it.
            string sid = User(money);
            Assert.Contains("申请已提交", Ask(clan, sid));
            Assert.Contains("通过审核了", Review(clan, creator, "ok", sid));
            return sid;
        }

        /// <summary>
        /// page is buypower for a member's own purchase or buyPowerAdmin for the creator spending
        /// clan funds.
        /// </summary>
        string Buy(string page, string sid, long clan, string coins, string pw = Pw) => site.Post("clan/" + page + ".aspx", sid, Form("action", "add", "id", clan.ToString(), "tomoney", coins, "changePW", pw));

        /// <summary>
        /// touserid is an object so a test can pass non-numeric text.
        /// </summary>
        string Chang(string sid, long clan, object touserid) => site.Post("games/clan/user_del_clan.aspx", sid, Form("action", "chang", "id", clan.ToString(), "touserid", touserid.ToString()));

        /// <summary>
        /// Turns alternating key and value arguments into a form; a trailing odd key is dropped.
        /// </summary>
        static Dictionary<string, string> Form(params string[] kv) => Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

        long Count(string table, string where, params object[] values) => Convert.ToInt64(site.Scalar("select count(*) from " + table + " where " + where, values));

        long Clan(long clan, string column) => Convert.ToInt64(site.Scalar("select " + column + " from wap_clan_list where id=@p0", clan));

        long Power(string sid, long clan) => Convert.ToInt64(site.Scalar("select power from wap_clan_user where userid=@p0 and clan_id=@p1", site.UserId(sid), clan));

        [Fact]
        public void TheEntryRedirectsToTheHomeOrTheBackOffice()
        {
            // The entry page answers 302, and the Location header gives the target with siteid,
            // classid and sid.
            var home = site.Get("clan/search_login.aspx?classid=0", "x");
            Assert.Equal(302, (int)home.StatusCode);
            Assert.Equal(site.BaseUrl + "clan/main.aspx?siteid=1000&classid=0&sid=x", home.Headers.Location.ToString());
            var admin = site.Get("clan/search_login.aspx?classid=0&action=wapAdmin", "x");
            Assert.Equal(site.BaseUrl + "clan/info.aspx?siteid=1000&classid=0&sid=x", admin.Headers.Location.ToString());
            // The back-office page links to the clan configuration page.
            Assert.Contains("ClassConfigAll.aspx?siteid=1000&amp;classid=0&amp;sid=x", site.Page("clan/info.aspx?classid=0", "x"));
        }

        [Fact]
        public void AnAdminSetsTheClanRulesAndAPlayerCannot()
        {
            // With no settings row the main page reports that clans are not configured.
            site.Exec("delete from wap_clan_setting where siteid=@p0", SiteFixture.SiteId);
            Assert.Contains("此网站还没有配置家族参数", site.Page("clan/main.aspx", User(0)));
            // A player's save is refused and writes no settings row.
            Assert.Contains("没有权限", site.Post("clan/ClassConfigAll.aspx", User(0), Form("action", "gomod", "createmoney", "1")));
            Assert.Equal(0L, Count("wap_clan_setting", "siteid=1000"));
            // the first visit stores the defaults
            Assert.Contains("name=\"transfermoney\" value=\"3000\"", site.Page("clan/ClassConfigAll.aspx", "owner"));
            var form = Form("action", "gomod", "createmoney", "1000", "weekmenber", "50", "power", "100", "transfermoney", "300", "needlvls", "500",
                "addMenberNeedMoney", "100", "maxclan", "2", "maxclanadd", "3", "addPowerNeedMoney", "abc");
            // A non-numeric addPowerNeedMoney surfaces a FormatException. The stored default of
            // 3000 stays, so nothing was partly saved.
            Assert.Contains("FormatException", site.Post("clan/ClassConfigAll.aspx", "owner", form));
            Assert.Equal(3000L, site.Scalar("select transfermoney from wap_clan_setting where siteid=1000"));
            form["addPowerNeedMoney"] = "2";
            Assert.Contains("保存成功", site.Post("clan/ClassConfigAll.aspx", "owner", form));
            Assert.Equal(1L, Count("wap_clan_setting", "siteid=1000 and transfermoney=300 and power=100 and addPowerNeedMoney=2"));
            // The main page shows the saved join limit of 3 and the new-member energy of 100.
            Assert.Contains("最多加入 3 个家族，新成员能量 100", site.Page("clan/main.aspx", User(0)));
        }

        [Fact]
        public void APlayerCreatesAClanForTheFee()
        {
            string sid = User(1500);
            // Creating costs 1000: 1500 - 1000 = 500.
            long clan = NewClan(sid, 10);
            Assert.Equal(500, site.Money(sid));
            // The new clan has one member, the fee of 10, open joining and the 50-member cap from
            // weekmenber.
            Assert.Equal(1L, Count("wap_clan_list", "id=@p0 and clan_memberCount=1 and clan_joinmoney=10 and clan_join=1 and clan_maxMemberCount=50", clan));
            Assert.Equal(100, Power(sid, clan));
            Assert.Equal(-1000L, site.Scalar("select money from wap_bankLog where userid=@p0 and actionName='创建家族'", site.UserId(sid)));
            Assert.Contains("族长：玩家", site.Page("clan/my.aspx?id=" + clan, sid));
            // mistakes: an empty name, a fee that is no number, too few coins, more clans than maxclan
            Assert.Contains("家族名称不能为空", site.Post("clan/addClan.aspx", sid, Form("action", "gomod", "clan_name", " ", "joinmoney", "1")));
            // A non-numeric fee gets the same empty-name message.
            Assert.Contains("家族名称不能为空", site.Post("clan/addClan.aspx", sid, Form("action", "gomod", "clan_name", "a", "joinmoney", "abc")));
            // 500 coins are short of the 1000 fee.
            Assert.Contains("不够 1000", site.Post("clan/addClan.aspx", sid, Form("action", "gomod", "clan_name", "a", "joinmoney", "1")));
            // With 5000 coins a second clan costs 1000. A third is refused by the limit of 2 and
            // charges nothing, leaving 4000.
            site.Exec("update [user] set money=5000 where sid=@p0", sid);
            NewClan(sid);
            Assert.Contains("最多创建 2 个家族", site.Post("clan/addClan.aspx", sid, Form("action", "gomod", "clan_name", "c", "joinmoney", "1")));
            Assert.Equal(4000, site.Money(sid));
            Assert.Equal(2L, Count("wap_clan_list", "createid=@p0", site.UserId(sid)));
        }

        [Fact]
        public void AskingToJoinTakesTheFeeOnceAndRefusesMistakes()
        {
            // Join fee of 30 for this clan.
            long clan = NewClan(User(1000), 30);
            string sid = User(100);
            Assert.Contains("申请已提交", Ask(clan, sid));
            Assert.Equal(70, site.Money(sid));
            // a second request while the first is pending takes no second fee
            Assert.Contains("已经申请过了", Ask(clan, sid));
            Assert.Equal(70, site.Money(sid));
            string quick = User(100);
            // Sixteen concurrent requests from a fresh player take the fee once: 100 - 30 = 70.
            System.Threading.Tasks.Parallel.For(0, 16, i => Ask(clan, quick));
            Assert.Equal(70, site.Money(quick));
            Assert.Contains("申请理由不能为空", Ask(clan, User(100), " "));
            string poor = User(29);
            Assert.Contains("不够加入费用 30", Ask(clan, poor));
            Assert.Equal(29, site.Money(poor));
            string full = User(100);
            // Three membership rows with clan_id 0 bring this player to the join limit of 3.
            for (int i = 0; i < 3; i++) site.Exec("insert into wap_clan_user(siteid,userid,ismaster,clan_id,power) values(1000,@p0,0,0,0)", site.UserId(full));
            Assert.Contains("最多加入 3 个家族", Ask(clan, full));
            // Only the requests of sid and quick were stored.
            Assert.Equal(2L, Count("wap_clan_request", "clan_id=@p0", clan));
        }

        [Fact]
        public void TheCreatorApprovesOneAndRefusesAnotherWithTheFeeBack()
        {
            string creator = User(1000);
            long clan = NewClan(creator, 10);
            string a = User(100), b = User(100);
            Ask(clan, a);
            Ask(clan, b);
            // An applicant cannot review requests.
            Assert.Contains("没有权限管理", Review(clan, a, "ok", a));
            Assert.Contains("ID:" + site.UserId(b), Review(clan, creator, "list"));
            // Approval keeps the fee: a has 90 and the clan has 10. a gets the 100 starting
            // energy, and the member count becomes 2.
            Assert.Contains("通过审核了", Review(clan, creator, "ok", a));
            Assert.Equal(90, site.Money(a));
            Assert.Equal(1L, Count("wap_clan_user", "clan_id=@p0 and userid=@p1 and power=100 and ismaster=0", clan, site.UserId(a)));
            Assert.Equal(2, Clan(clan, "clan_memberCount"));
            Assert.Equal(10, Clan(clan, "clan_money"));
            Assert.Equal(1L, Count("wap_message", "touserid=@p0 and title='恭喜您通过家族审核了' and issystem=0", site.UserId(a)));
            // Refusing b returns the 10-coin fee, so b is back at 100 with no membership.
            Assert.Contains("忽略", Review(clan, creator, "no", b));
            Assert.Equal(100, site.Money(b));
            Assert.Equal(0L, Count("wap_clan_user", "userid=@p0", site.UserId(b)));
            Assert.Equal(1L, Count("wap_message", "touserid=@p0 and title='抱歉您没有通过家族审核并已退币'", site.UserId(b)));
            // the same review again, a member asking again
            Assert.Contains("已经操作过了", Review(clan, creator, "ok", a));
            Assert.Contains("已经是本家族成员", Ask(clan, a));
            Assert.Equal(10, Clan(clan, "clan_money"));
        }

        [Fact]
        public void ApprovalRefundsWhoReachedTheClanLimitAndOkAllTakesEveryRequest()
        {
            string creator = User(1000);
            long clan = NewClan(creator, 10);
            string late = User(100), c = User(100), d = User(100);
            Ask(clan, late);
            Ask(clan, c);
            Ask(clan, d);
            // After asking, late reaches the limit of three clans elsewhere. Approval then refuses
            // and refunds the 10 coins.
            for (int i = 0; i < 3; i++) site.Exec("insert into wap_clan_user(siteid,userid,ismaster,clan_id,power) values(1000,@p0,0,0,0)", site.UserId(late));
            Assert.Contains("系统限定最多为:3个", Review(clan, creator, "ok", late));
            Assert.Equal(100, site.Money(late));
            // okall approves c and d and clears every request. Members become 1 + 2 = 3 and clan
            // funds 2 × 10 = 20.
            Assert.Contains("操作成功", Review(clan, creator, "okall"));
            Assert.Equal(0L, Count("wap_clan_request", "clan_id=@p0", clan));
            Assert.Equal(3, Clan(clan, "clan_memberCount"));
            Assert.Equal(20, Clan(clan, "clan_money"));
            Assert.Equal(2L, Count("wap_clan_user", "clan_id=@p0 and userid in (@p1,@p2)", clan, site.UserId(c), site.UserId(d)));
        }

        [Fact]
        public void MembersChatAndTheCreatorDeletesALine()
        {
            string creator = User(1000);
            long clan = NewClan(creator);
            string m = Member(clan, creator);
            Assert.Contains("对大家说：你们好", site.Post("clan/chat_list.aspx?id=" + clan, m, Form("action", "add", "content", "你们好")));
            Assert.Contains("内容不能为空", site.Post("clan/chat_list.aspx?id=" + clan, creator, Form("action", "add", "content", " ")));
            // A line addressed to a member is stored as type 3 with the nickname given.
            Assert.Contains("发言成功", site.Post("clan/chat_list_add.aspx?id=" + clan, creator, Form("action", "add", "content", "欢迎", "touserid", site.UserId(m).ToString(), "tonickname", "新人")));
            Assert.Contains("非本家族成员不能进入", site.Post("clan/chat_list.aspx?id=" + clan, User(0), Form("action", "add", "content", "x")));
            Assert.Equal(1L, Count("wap_clan_pk_message", "clan_id=@p0 and type=3 and donickname='新人' and message='欢迎'", clan));
            // Fetches the single type 5 row for the clan, which the delete steps below remove.
            long line = Convert.ToInt64(site.Scalar("select id from wap_clan_pk_message where clan_id=@p0 and type=5", clan));
            // The creator's chat view carries the delete link for that line.
            Assert.Contains("chat_list_del.aspx?siteid=1000&amp;classid=0&amp;sid=" + creator + "&amp;id=" + clan + "&amp;delid=" + line, site.Page("clan/chat_list.aspx?id=" + clan, creator));
            Assert.Contains("没有权限操作", site.Page("games/chat/chat_list_del.aspx?action=godel&id=" + clan + "&delid=" + line, m));
            Assert.Contains("删除成功", site.Page("games/chat/chat_list_del.aspx?action=godel&id=" + clan + "&delid=" + line, creator));
            // After the delete only the addressed line remains.
            Assert.Equal(1L, Count("wap_clan_pk_message", "clan_id=@p0", clan));
        }

        [Fact]
        public void AMemberGrabsCoinsOncePerCooldown()
        {
            // The Version column of user 1000 is split on '|' and padded to at least 42 slots.
            // Slots 39 to 41 are then set for the grab game.
            string version = (string)site.Scalar("select Version from [user] where userid=1000");
            var slots = version.Split('|').ToList();
            while (slots.Count < 42) slots.Add("");
            // The name list and the amount list pair up in order; the grab below pays 20 for 金条.
            slots[39] = "红包,金条"; slots[40] = "10,20"; slots[41] = "300";
            site.Exec("update [user] set Version=@p0 where userid=1000", string.Join("|", slots));
            string creator = User(1000);
            long clan = NewClan(creator);
            // no coins while they are still being made
            Assert.DoesNotContain("抢中", site.Page("clan/chat_list.aspx?rob=1&id=" + clan, creator));
            // The creator has 0 coins after paying the 1000 creation fee.
            Assert.Equal(0, site.Money(creator));
            // Moves the chatGames timestamp of site 1000 back by 295 seconds; after that the grab
            // link appears on the chat page.
            string open = "update wap2_games_config set updateTime=datetime('now','localtime','-295 seconds') where gameEn='chatGames' and siteid=1000";
            site.Exec(open);
            Assert.Contains("&amp;rob=1&amp;id=" + clan, site.Page("clan/chat_list.aspx?id=" + clan, creator));
            // Sixteen concurrent grabs pay out once: 20 coins.
            System.Threading.Tasks.Parallel.For(0, 16, i => site.Page("clan/chat_list.aspx?rob=1&id=" + clan, creator));
            Assert.Equal(20, site.Money(creator));
            Assert.Equal(1L, Count("wap_clan_pk_message", "clan_id=@p0 and message='我抢中(金条)，得20金币'", clan));
            // Moving the timestamp back again does not let the same member grab a second time.
            site.Exec(open);
            Assert.Contains("倒霉，没抢中金条", site.Page("clan/chat_list.aspx?rob=1&id=" + clan, creator));
            Assert.Equal(20, site.Money(creator));
            // One bank log row records the single 20-coin grab.
            Assert.Equal(1L, Count("wap_bankLog", "userid=@p0 and actionName='聊天室抢币' and money=20", site.UserId(creator)));
        }

        [Fact]
        public void AMemberBuysEnergyForTheClanNamed()
        {
            string creator = User(1000), other = User(1000);
            long clan = NewClan(creator), clan2 = NewClan(other);
            // m starts with 100 and pays 10 to join clan and 10 to join clan2, leaving 80.
            string m = Member(clan, creator, 100);
            Assert.Contains("申请已提交", Ask(clan2, m));
            Assert.Contains("通过审核了", Review(clan2, other, "ok", m));
            // A wrong password and a negative amount are refused before any coins move.
            Assert.Contains("密码错误", Buy("buypower", m, clan2, "10", "x"));
            Assert.Contains("须为正整数", Buy("buypower", m, clan2, "-5"));
            // 10 coins buy 20 energy: m ends at 70 coins and 100 + 20 = 120 energy in clan2, while
            // clan stays at 100.
            Assert.Contains("购买成功", Buy("buypower", m, clan2, "10"));
            Assert.Equal(70, site.Money(m));
            Assert.Equal(120, Power(m, clan2));
            Assert.Equal(100, Power(m, clan));
            Assert.Contains("我的能量：120", site.Page("clan/buypower.aspx?id=" + clan2, m));
            // poor spends the 10 coins on the join fee, so buying 11 is refused and energy stays
            // 100.
            string poor = Member(clan, creator, 10);
            Assert.Contains("金币不够", Buy("buypower", poor, clan, "11"));
            Assert.Equal(100, Power(poor, clan));
            // A non-member is refused.
            Assert.Contains("您不是本族成员", Buy("buypower", User(100), clan, "1"));
        }

        [Fact]
        public void TheCreatorBuysEnergyForAllFromClanFunds()
        {
            string creator = User(1000);
            // A join fee of 0 lets members join without paying.
            long clan = NewClan(creator, 0);
            string m = Member(clan, creator);
            site.Exec("update wap_clan_list set clan_money=25 where id=@p0", clan);
            // A member cannot spend clan funds. 26 exceeds the 25 held, and a refused purchase
            // leaves the funds intact.
            Assert.Contains("只有当前家族的族长", Buy("buyPowerAdmin", m, clan, "25"));
            Assert.Contains("家族资金不够", Buy("buyPowerAdmin", creator, clan, "26"));
            Assert.Equal(25, Clan(clan, "clan_money"));
            // 25 coins, 2 energy each, 2 members: 25 each
            string other = User(1000);
            long clan2 = NewClan(other, 0);
            string m2 = Member(clan2, other);
            site.Exec("update wap_clan_list set clan_money=25 where id=@p0", clan2);
            // 25 coins buy 50 energy shared by 2 members, 25 each, so each has 125. A line is
            // prefixed to the notice, and the creator's own coins stay 0.
            Assert.Contains("购买成功", Buy("buyPowerAdmin", other, clan2, "25"));
            Assert.Equal(0, Clan(clan2, "clan_money"));
            Assert.Equal(125, Power(m2, clan2));
            Assert.Equal(125, Power(other, clan2));
            Assert.Equal(100, Power(m, clan));
            Assert.StartsWith("族长购买能量平均每人得到:25个[br]", (string)site.Scalar("select clan_notice from wap_clan_list where id=@p0", clan2));
            Assert.Equal(0, site.Money(other));
        }

        [Fact]
        public void AMemberEntersTheArenaAndItsSecondPageShows()
        {
            Assert.Contains("还没有加入任何家族", site.Page("clan/user_pk_List.aspx", User(0)));
            string sid = User(1000);
            NewClan(sid);
            long uid = site.UserId(sid);
            // The first visit enters the arena. The second adds no further row or message.
            Assert.Contains("进入争霸场", site.Page("clan/user_pk_List.aspx", sid));
            site.Page("clan/user_pk_List.aspx", sid);
            Assert.Equal(1L, Count("wap_clan_pk", "userid=@p0", uid));
            Assert.Equal(1L, Count("wap_clan_pk_message", "douserid=@p0 and type=1 and message='进入争霸场'", uid));
            // Twenty extra arena rows with user ids from 900000 make a second page.
            for (int i = 0; i < 20; i++) site.Exec("insert into wap_clan_pk(siteid,userid,jointime,attacktime) values(1000,@p0,datetime('now','localtime'),datetime('now','localtime'))", 900000 + i);
            long total = Count("wap_clan_pk", "siteid=1000");
            string page2 = site.Page("clan/user_pk_List.aspx?page=2", sid);
            Assert.Contains("<div class=\"pk\">11.", page2);
            // Ten rows per page: page 2 starts at item 11, and the page count (total + 9) / 10
            // rounds up.
            Assert.Contains("2/" + (total + 9) / 10 + "页", page2);
            // Removes the extra rows, since other tests share this table.
            site.Exec("delete from wap_clan_pk where userid>=900000");
        }

        [Fact]
        public void TheCreatorEditsTheClanAndOthersCannot()
        {
            string creator = User(1000);
            long clan = NewClan(creator);
            string m = Member(clan, creator);
            // clan_join "False" closes joining, and the notice's [sid2] is stored as [sid].
            var form = Form("action", "gomod", "id", clan.ToString(), "clan_name", "新名字", "clan_joinmoney", "50", "clan_img", "",
                "clan_notice", "你好[br]再见[sid2]", "clan_join", "False", "adminstrator", "", "clan_bbs", "x");
            Assert.Contains("没有权限管理", site.Post("clan/setClan.aspx", m, form));
            Assert.Contains("修改成功", site.Post("clan/setClan.aspx", creator, form));
            Assert.Equal(1L, Count("wap_clan_list", "id=@p0 and clan_name='新名字' and clan_joinmoney=50 and clan_join=0 and clan_notice='你好[br]再见[sid]'", clan));
            Assert.Contains("本家族关闭加入", Ask(clan, User(100)));
            // an empty name, a fee that is no number
            form["clan_name"] = " ";
            Assert.Contains("家族名称不能为空", site.Post("clan/setClan.aspx", creator, form));
            form["clan_name"] = "别名";
            form["clan_joinmoney"] = "abc";
            // A non-numeric fee throws, and the name saved earlier stays.
            Assert.Contains("FormatException", site.Post("clan/setClan.aspx", creator, form));
            Assert.Equal("新名字", site.Scalar("select clan_name from wap_clan_list where id=@p0", clan));
            // a member named as admin may edit; a pending request blocks every edit
            form["clan_joinmoney"] = "5"; form["clan_join"] = "True"; form["adminstrator"] = site.UserId(m).ToString();
            // The creator names m as an admin through the adminstrator field.
            Assert.Contains("修改成功", site.Post("clan/setClan.aspx", creator, form));
            Ask(clan, User(100));
            Assert.Contains("还有未审核的成员", site.Post("clan/setClan.aspx", m, form));
        }

        [Fact]
        public void TheCreatorRemovesAMember()
        {
            string creator = User(1000);
            long clan = NewClan(creator);
            string m = Member(clan, creator), n = Member(clan, creator);
            // The removal URL; each call appends the target's user id.
            string del = "games/clan/user_del.aspx?action=godel&page=1&id=" + clan + "&touserid=";
            Assert.Contains("没有权限管理", site.Page(del + site.UserId(n), m));
            // The creator cannot remove himself.
            Assert.Contains("自己是族长，不能删除自己", site.Page(del + site.UserId(creator), creator));
            Assert.Contains("删除成功", site.Page(del + site.UserId(m), creator));
            Assert.Equal(0L, Count("wap_clan_user", "clan_id=@p0 and userid=@p1", clan, site.UserId(m)));
            // Removing m takes the count from 3 to 2, and a repeat removal reports the member
            // already gone.
            Assert.Equal(2, Clan(clan, "clan_memberCount"));
            Assert.Contains("此会员已经删除了", site.Page(del + site.UserId(m), creator));
        }

        [Fact]
        public void AMemberLeavesButTheCreatorCannot()
        {
            string creator = User(1000);
            long clan = NewClan(creator);
            string m = Member(clan, creator);
            // The creator cannot leave. m can, which drops the count to 1, and a second attempt
            // reports that m already left.
            Assert.Contains("自己是族长，不能退出", site.Page("games/clan/user_out.aspx?action=godel&id=" + clan, creator));
            Assert.Contains("你已退出家族", site.Page("games/clan/user_out.aspx?action=godel&id=" + clan, m));
            Assert.Equal(0L, Count("wap_clan_user", "clan_id=@p0 and userid=@p1", clan, site.UserId(m)));
            Assert.Equal(1, Clan(clan, "clan_memberCount"));
            Assert.Contains("我已经退出了", site.Page("games/clan/user_out.aspx?action=godel&id=" + clan, m));
        }

        [Fact]
        public void TheCreatorHandsTheClanOverForTheFee()
        {
            string creator = User(1000);
            long clan = NewClan(creator);
            string m = Member(clan, creator);
            // Refused in turn are a non-creator, a transfer to oneself and a non-numeric id.
            Assert.Contains("只有族长才可以解除家族或转让", Chang(m, clan, site.UserId(m)));
            Assert.Contains("不能自己转让给自己", Chang(creator, clan, site.UserId(creator)));
            Assert.Contains("会员ID输入有错误", Chang(creator, clan, "abc"));
            // The creator's coins are set to 1000 after the creation fee left 0, so only missing
            // membership causes this refusal. Its reply links back to the transfer page.
            site.Exec("update [user] set money=1000 where sid=@p0", creator);
            string refused = Chang(creator, clan, site.UserId(User(0)));
            Assert.Contains("非本族成员，不能转让", refused);
            Assert.Contains("games/clan/user_del_clan.aspx?siteid=1000&amp;classid=0&amp;id=" + clan, refused);
            // 299 coins are one short of the 300 transfer fee.
            site.Exec("update [user] set money=299 where sid=@p0", creator);
            Assert.Contains("我的币只有299个，转让需要300个", Chang(creator, clan, site.UserId(m)));
            site.Exec("update [user] set money=1000 where sid=@p0", creator);
            // The transfer succeeds and charges the fee: 1000 - 300 = 700.
            Assert.Contains("家族已转让给会员ID:" + site.UserId(m), Chang(creator, clan, site.UserId(m)));
            Assert.Equal(site.UserId(m), Clan(clan, "createid"));
            Assert.Contains("ID:" + site.UserId(m) + "</a>(族长)", site.Page("clan/user_list.aspx?id=" + clan, m));
            Assert.Equal(700, site.Money(creator));
            Assert.Equal(1L, Count("wap_message", "touserid=@p0 and title like '%转让家族给您%'", site.UserId(m)));
            // The former creator is now an ordinary member and may leave.
            Assert.Contains("你已退出家族", site.Page("games/clan/user_out.aspx?action=godel&id=" + clan, creator));
        }

        [Fact]
        public void TheCreatorDissolvesTheClanAndTheMembersAreTold()
        {
            string creator = User(1000);
            long clan = NewClan(creator);
            string m = Member(clan, creator);
            string path = "games/clan/user_del_clan.aspx";
            Assert.Contains("只有族长才可以解除家族或转让", site.Post(path, m, Form("action", "godel", "id", clan.ToString(), "why", "x")));
            // Dissolving deletes the clan row and every membership.
            Assert.Contains("家族已解除", site.Post(path, creator, Form("action", "godel", "id", clan.ToString(), "why", "散了吧")));
            Assert.Equal(0L, Count("wap_clan_list", "id=@p0", clan));
            Assert.Equal(0L, Count("wap_clan_user", "clan_id=@p0", clan));
            // Both the member and the creator are told, with the reason given.
            Assert.Equal(2L, Count("wap_message", "touserid in (@p0,@p1) and title like '%解除了家族' and content like '解除原因:散了吧%'", site.UserId(m), site.UserId(creator)));
            Assert.Contains("无此家族", site.Page("clan/my.aspx?id=" + clan, m));
        }

        [Fact]
        public void ClansAndMembersAreListedAndRanked()
        {
            string a = User(1000), b = User(1000);
            long big = NewClan(a), best = NewClan(b);
            string m = Member(big, a);
            // big has the most members and best the highest mark, so each ranking puts a different
            // clan first.
            site.Exec("update wap_clan_list set clan_memberCount=900000, clan_mark=1 where id=@p0", big);
            site.Exec("update wap_clan_list set clan_memberCount=800000, clan_mark=900000 where id=@p0", best);
            site.Exec("update wap_clan_user set mark=50 where userid=@p0", site.UserId(m));
            Func<long, string> link = id => "<a href=\"my.aspx?siteid=1000&amp;classid=0&amp;sid=" + m + "&amp;id=" + id + "\">";
            string byMembers = site.Page("clan/book_list.aspx?type=1", m);
            Assert.Contains("1." + link(big), byMembers);
            Assert.Contains("2." + link(best), byMembers);
            // A non-numeric type falls back to a ranking that puts best first.
            Assert.Contains("1." + link(best), site.Page("clan/book_list.aspx?type=abc", m));
            Assert.Contains(link(big) + "族" + site.UserId(a) + "</a>(900000人)", site.Page("clan/main.aspx", m));
            string members = site.Page("clan/user_list.aspx?type=1&id=" + big, m);
            Assert.Contains("家族成员(2人)", members);
            // getTotal recounts the membership rows and replaces the inflated 900000 with 2.
            site.Page("clan/user_list.aspx?getTotal=7&id=" + big, m);
            Assert.Equal(2, Clan(big, "clan_memberCount"));
            // m, with mark 50, is listed before the creator.
            Assert.True(members.IndexOf("ID:" + site.UserId(m)) < members.IndexOf("ID:" + site.UserId(a)));
            Assert.Contains(link(big) + "家族ID:" + big + "</a>(族长)", site.Page("clan/myinfo.aspx?touserid=" + site.UserId(a), m));
            // adminstrator holds the member id as text; the admin page lists that member and the
            // creator.
            site.Exec("update wap_clan_list set adminstrator=@p0 where id=@p1", site.UserId(m).ToString(), big);
            string admins = site.Page("clan/showadmin.aspx?id=" + big, m);
            Assert.Contains("(ID:" + site.UserId(m) + ")", admins);
            Assert.Contains("(ID:" + site.UserId(a) + ") 族长", admins);
        }
    }
}
