/*
 * Covers the games hall around the single games: the shared chat, its admin and super-admin pages,
 * the hall ad slots, the admin hubs, the lobby links and the leaderboard. Tests write rows
 * straight into the chat and rank tables through the fixture, then read pages back and check both
 * the HTML and the rows that remain. Access is tried at three levels: a plain player, a user added
 * with manager level 01, and the fixture's "owner" session, which reaches the pages a level 01
 * user is refused.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class GamesHallTests
    {
        readonly SiteFixture site;
        public GamesHallTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Inserts a chat line for the given site as user 1 on the egg game and returns max(id) as
        /// its id. This relies on no other chat row being added in between.
        /// </summary>
        long AddChat(long siteid, string content)
        {
            site.Exec("insert into wap2_games_chat(siteid,gameEn,gameCn,userid,nickName,content,addtime,ischeck) values(@p0,'egg','砸金蛋',1,'x',@p1,getdate(),0)", siteid, content);
            return Convert.ToInt64(site.Scalar("select max(id) from wap2_games_chat"));
        }

        /// <summary>
        /// Counts rows with that id, so 1 means the line still exists and 0 means it was deleted.
        /// </summary>
        long ChatCount(long id) { return Convert.ToInt64(site.Scalar("select count(*) from wap2_games_chat where id=@p0", id)); }

        [Fact]
        public void APostInAGamesChatShowsOnThatGamesLobby()
        {
            // The random suffix makes the text unique, so lookups by content find only this post.
            string sid = site.AddUser(0), text = "hall" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string page = site.Post("games/chat/book_re.aspx", sid, new Dictionary<string, string> { { "action", "add" }, { "nid", "lucky28" }, { "content", text } });
            Assert.Contains("发表成功", page);
            Assert.Contains(text, page);
            // The form sends only nid and content, so the stored game name is derived from the nid
            // key.
            Assert.Equal("幸运28", site.Scalar("select gameCn from wap2_games_chat where content=@p0 and userid=@p1 and gameEn='lucky28'", text, site.UserId(sid)));
            Assert.Contains("：" + text + "</div>", site.Page("games/lucky28/index.aspx", site.AddUser(0)));
            // the pager keeps nid and lpage as query values
            for (int i = 0; i < 11; i++) AddChat(SiteFixture.SiteId, "p" + i);
            // nid goes in as a<b>&c and comes back URL-encoded with lowercase hex. lpage %22x
            // keeps its encoding, and each & between query values is written as &amp; in the HTML.
            Assert.Contains("&amp;nid=a%3cb%3e%26c&amp;lpage=%22x&amp;getTotal=", site.Page("games/chat/book_re.aspx?nid=" + Uri.EscapeDataString("a<b>&c") + "&lpage=%22x", sid));
        }

        [Fact]
        public async Task TheChatRefusesEmptyBadRepeatedAndTooFastPostsAndTakesAnUnknownGameKey()
        {
            string sid = site.AddUser(0);
            // Posts through the query string with action=add. The content is URL-escaped so spaces
            // and symbols reach the page intact.
            Func<string, string, string> post = (nid, content) => site.Page("games/chat/book_re.aspx?action=add&nid=" + nid + "&content=" + Uri.EscapeDataString(content), sid);
            Assert.Contains("内容不能为空", post("egg", "  "));
            Assert.Contains("内容格式不对", post("egg", "a$(b"));
            // an unknown key is kept as its own name
            string text = "key" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Contains("发表成功", post("nosuchgame", text));
            Assert.Equal("nosuchgame", site.Scalar("select gameCn from wap2_games_chat where content=@p0", text));
            // This post follows the accepted one at once from the same player, so it is refused as
            // too fast. None of the refused contents reach the table.
            Assert.Contains("发得太快了", post("egg", text + "b"));
            Assert.Equal(0L, site.Scalar("select count(*) from wap2_games_chat where content in (@p0,'a$(b','  ')", text + "b"));
            // the same text twice in one session
            var http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            // The URL is built by hand, so siteid and sid are added here; the hex-only content
            // needs no escaping.
            string url = site.BaseUrl + "games/chat/book_re.aspx?action=add&nid=egg&siteid=1000&sid=" + site.AddUser(0) + "&content=" + text + "r";
            Assert.Contains("发表成功", await http.GetStringAsync(url));
            // The identical second request gets the repeat refusal rather than the too-fast one.
            Assert.Contains("请不要重复发表", await http.GetStringAsync(url));
            Assert.Equal(1L, site.Scalar("select count(*) from wap2_games_chat where content=@p0", text + "r"));
            // a guest is sent to login
            Assert.Equal(302, (int)site.Get("games/chat/book_re.aspx?action=add&nid=egg&content=x").StatusCode);
        }

        [Fact]
        public void TheSiteAdminListsAndDeletesOnlyThisSitesChatLines()
        {
            // Manager level 01 gives this user the site admin pages.
            string admin = site.AddUser(0, "01");
            // One line on this site and one on site 2000, so the test can show that the admin's
            // reach stops at its own site.
            long mine = AddChat(1000, "mod" + Guid.NewGuid().ToString("N").Substring(0, 6)), other = AddChat(2000, "other site line");
            Assert.Contains("没有权限", site.Page("games/chat/admin_WAPdel.aspx?action=godel&id=" + mine, site.AddUser(0)));
            Assert.Contains("没有权限", site.Page("games/chat/admin_userlistWAP.aspx", site.AddUser(0)));
            Assert.Equal(1L, ChatCount(mine));
            // The list links each line to the delete page, with its query values joined by &amp;.
            Assert.Contains("admin_WAPdel.aspx?siteid=1000&amp;classid=0&amp;sid=" + admin + "&amp;action=godel&amp;id=" + mine, site.Page("games/chat/admin_userlistWAP.aspx", admin));
            Assert.Contains("删除成功", site.Page("games/chat/admin_WAPdel.aspx?action=godel&id=" + mine, admin));
            Assert.Equal(0L, ChatCount(mine));
            // Deleting the other site's line is not checked for a message, but the row must
            // survive. It is then removed by hand.
            site.Page("games/chat/admin_WAPdel.aspx?action=godel&id=" + other, admin);
            Assert.Equal(1L, ChatCount(other));
            site.Exec("delete from wap2_games_chat where id=@p0", other);
        }

        [Fact]
        public void AnotherSitesAdminIsRefusedThisSitesChatWipe()
        {
            // A level 01 manager of site 990000 with a fixed sid, inserted directly rather than
            // through AddUser.
            site.Exec("insert into [user](userid,siteid,sid,nickname,money,managerlvl) values(990000,990000,'admin990000','站长',0,'01')");
            long mine = AddChat(1000, "keep" + Guid.NewGuid().ToString("N").Substring(0, 6));
            // The wipe of all chat lines is refused for this manager, and this site's line
            // remains.
            Assert.Contains("您没有权限进行此操作！", site.Page("games/chat/admin_userlistWAP.aspx?action=godelall", "admin990000"));
            Assert.Equal(1L, ChatCount(mine));
        }

        [Fact]
        public void TheSuperAdminDeletesChatLinesOfAnySite()
        {
            long other = AddChat(2000, "far" + Guid.NewGuid().ToString("N").Substring(0, 6));
            // Level 01 is refused both super-admin pages, while the owner session gets through
            // them below.
            Assert.Contains("没有权限", site.Page("games/chat/admin_WAPdel00.aspx?action=godel&id=" + other, site.AddUser(0, "01")));
            Assert.Contains("只有超级管理员", site.Page("games/chat/admin_userlistWAP00.aspx", site.AddUser(0, "01")));
            Assert.Equal(1L, ChatCount(other));
            // tositeid picks the site whose chat lines the super admin lists.
            Assert.Contains("网站2000", site.Page("games/chat/admin_userlistWAP00.aspx?tositeid=2000", "owner"));
            // A non-numeric id makes the page show FormatException text.
            Assert.Contains("FormatException", site.Page("games/chat/admin_WAPdel00.aspx?action=godel&id=abc", "owner"));
            Assert.Contains("删除成功", site.Page("games/chat/admin_WAPdel00.aspx?action=godel&tositeid=2000&id=" + other, "owner"));
            Assert.Equal(0L, ChatCount(other));
        }

        [Fact]
        public void AnAdminEditsTheHallAdsAndALobbyShowsThem()
        {
            string ad = "ad" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Contains("没有权限", site.Post("games/admin_WAPadvertise.aspx", site.AddUser(0), new Dictionary<string, string> { { "action", "gomod" }, { "secondShowTop", "x" } }));
            // The top ad carries markup, which the lobby must render as is inside the ad div.
            var form = new Dictionary<string, string> { { "action", "gomod" }, { "secondShowTop", "<b>" + ad + "</b>" }, { "secondShowDown", ad + "down" }, { "threeShowTop", "" }, { "threeShowDown", "" } };
            Assert.Contains("保存成功", site.Post("games/admin_WAPadvertise.aspx", site.AddUser(0, "01"), form));
            Assert.Contains("保存成功", site.Post("games/admin_WAPadvertise.aspx", "owner", form));
            // Two saves from two admins still leave one games ad row for site 1000, so a save
            // updates that row.
            Assert.Equal(1L, site.Scalar("select count(*) from sys_ad_show where siteid=1000 and systype='games'"));
            string lobby = site.Page("games/lucky28/index.aspx", site.AddUser(0));
            Assert.Contains("<div class=\"ad\"><b>" + ad + "</b></div>", lobby);
            Assert.Contains(ad + "down", lobby);
        }

        [Fact]
        public void TheAdminHubOpensForLevels00And01AndNotForAPlayer()
        {
            // A level 01 admin sees a config link for each of these thirteen games, plus the ad
            // and chat admin pages.
            string hub = site.Page("games/gamesAdmin.aspx", site.AddUser(0, "01"));
            foreach (string g in new[] { "egg", "apple", "touzi", "horse", "quankun", "stone", "shoot", "war", "chuiniu", "marksix", "happyTen", "waBao", "ball" })
                Assert.Contains("href=\"" + g + "/ClassConfigAll.aspx?", hub);
            Assert.Contains("admin_WAPadvertise.aspx?", hub);
            Assert.Contains("chat/admin_userlistWAP.aspx?", hub);
            // Only the owner's hub links the cross-site chat list, and level 01 is refused that
            // hub.
            Assert.Contains("chat/admin_userlistWAP00.aspx?", site.Page("games/gamesAdmin00.aspx", "owner"));
            Assert.Contains("游戏管理", site.Page("games/gamesAdmin.aspx", "owner"));
            Assert.Contains("没有权限", site.Page("games/gamesAdmin.aspx", site.AddUser(0)));
            Assert.Contains("没有权限", site.Page("games/gamesAdmin00.aspx", site.AddUser(0, "01")));
        }

        [Fact]
        public void TheHallLinksEveryLobbyAndTheRanking()
        {
            string hall = site.Page("games/gamesindex.aspx", site.AddUser(0));
            // Each of these thirteen lobbies, the clan page and the ranking must be linked from
            // the hall.
            foreach (string g in new[] { "egg", "apple", "touzi", "horse", "quankun", "lucky28", "stone", "shoot", "war", "marksix", "happyTen", "waBao", "ball" })
                Assert.Contains("href=\"" + g + "/index.aspx?", hall);
            Assert.Contains("clan/main.aspx?", hall);
            Assert.Contains("href=\"rank/book_list.aspx?", hall);
        }

        [Fact]
        public void TheLeaderboardListsAGamesPlayersByTimesAndByMoney()
        {
            // Three players on chuiniu. By times the order is B(9), A(5), C(1); by money it is
            // C(900), A(100), B(-50). C's stone row shows that boards are kept per game.
            string a = site.AddUser(0), b = site.AddUser(0), c = site.AddUser(0);
            string sql = "insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'chuiniu',@p0,@p1,@p2,@p3)";
            site.Exec(sql, site.UserId(a), "rankA", 5, 100);
            site.Exec(sql, site.UserId(b), "rankB", 9, -50);
            site.Exec(sql, site.UserId(c), "rankC", 1, 900);
            site.Exec("insert into wap2_games_rank(siteid,gameen,userid,nickname,rankTimes,rankMoney) values(1000,'stone',@p0,'rankD',99,99999)", site.UserId(c));
            string byTimes = site.Page("games/rank/book_list.aspx?nid=chuiniu&type=0", a);
            Assert.True(byTimes.IndexOf("rankB") < byTimes.IndexOf("rankA") && byTimes.IndexOf("rankA") < byTimes.IndexOf("rankC"));
            string byMoney = site.Page("games/rank/book_list.aspx?nid=chuiniu&type=1", a);
            Assert.True(byMoney.IndexOf("rankC") < byMoney.IndexOf("rankA") && byMoney.IndexOf("rankA") < byMoney.IndexOf("rankB"));
            // The stone row stays off the chuiniu board but appears on the stone board.
            Assert.DoesNotContain("rankD", byMoney);
            Assert.Contains("吹牛排行榜", byMoney);
            Assert.Contains("rankD", site.Page("games/rank/book_list.aspx?nid=stone&type=1", a));
        }

        [Fact]
        public void TheChuiniuConfigSavesForAnAdminOnly()
        {
            // par2 is not a number and par4 is 25; the stored config shows them as 0 and 10.
            var form = new Dictionary<string, string> { { "action", "gomod" }, { "par0", "200" }, { "par1", "30000" }, { "par2", "abc" }, { "par3", "20" }, { "par4", "25" } };
            Assert.Contains("没有权限", site.Post("games/chuiniu/ClassConfigAll.aspx", site.AddUser(0), form));
            string admin = site.AddUser(0, "01");
            Assert.Contains("name=\"par4\"", site.Page("games/chuiniu/ClassConfigAll.aspx", admin));
            Assert.Contains("保存成功", site.Post("games/chuiniu/ClassConfigAll.aspx", admin, form));
            Assert.Equal("200|30000|0|20|10", site.Scalar("select config from wap2_games_config where gameen='chuiniu' and siteid=1000"));
            Assert.Contains("name=\"par1\" value=\"30000\"", site.Page("games/chuiniu/ClassConfigAll.aspx", "owner"));
        }
    }
}
