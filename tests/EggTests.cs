/*
 * Drives the egg-smashing game through HTTP requests against a shared site fixture and checks both
 * the rendered pages and the database rows behind them. Each test creates its own players, so
 * balances and ranking rows stay apart between tests. Only the stored egg config is shared, and
 * the admin test rewrites it.
 */
using System.Collections.Generic;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class EggTests
    {
        readonly SiteFixture site;
        /// <summary>
        /// Xunit creates a new instance for each test, so this owner visit to the egg lobby runs
        /// before every test.
        /// </summary>
        public EggTests(SiteFixture site) { this.site = site; site.Page("games/egg/index.aspx", "owner"); }

        [Fact]
        public void SmashingAnEggWinsOrLosesTheAreaStake()
        {
            string sid = site.AddUser(1000);
            Assert.Contains("贫民区：每砸一次 100", site.Page("games/egg/index.aspx?type=1", sid));
            string page = site.Page("games/egg/doit.aspx?type=1&myegg=3", sid);
            long money = site.Money(sid);
            Assert.Contains("你有 " + money + " 金币", page);
            // A hit leaves 1000 + 570 = 1570 coins and a miss 1000 - 100 = 900. Either way,
            // exactly one bank-log row and one counted play are written.
            if (page.Contains("恭喜砸中")) Assert.Equal(1000 + 570, money);
            else { Assert.Contains("没砸中，输了 100", page); Assert.Equal(900, money); }
            Assert.Equal(1L, site.Scalar("select count(*) from wap_bankLog where userid=@p0", site.UserId(sid)));
            Assert.Equal(1L, site.Scalar("select rankTimes from wap2_games_rank where gameen='egg' and userid=@p0", site.UserId(sid)));
        }

        [Fact]
        public void TooFewCoinsChangeNothing()
        {
            string sid = site.AddUser(50);
            Assert.Contains("不够 100", site.Page("games/egg/doit.aspx?type=1&myegg=1", sid));
            Assert.Equal(50, site.Money(sid));
        }

        [Fact]
        public void AGuestIsSentToLoginWithTheWayBack()
        {
            var res = site.Get("games/egg/doit.aspx?type=1&myegg=1");
            Assert.Equal(302, (int)res.StatusCode);
            Assert.Contains("waplogin.aspx?siteid=1000&backurl=games%2fegg%2fdoit.aspx", res.Headers.Location.ToString());
        }

        [Fact]
        public void AnAdminSavesTheConfigAndThePlayersSeeIt()
        {
            // The form sends par0 to par8; par0 and par4 set the per-smash stakes that the lobby
            // shows for areas 1 and 3.
            var form = new Dictionary<string, string> { { "action", "gomod" }, { "par0", "100" }, { "par1", "6" }, { "par2", "1000" }, { "par3", "8" },
                { "par4", "20000" }, { "par5", "10" }, { "par6", "95" }, { "par7", "5" }, { "par8", "5" } };
            Assert.Contains("保存成功", site.Post("games/egg/ClassConfigAll.aspx", "owner", form));
            Assert.Contains("贵族区：每砸一次 20000", site.Page("games/egg/index.aspx?type=3", site.AddUser(0)));
            // luck control above 4: the player never hits the golden egg
            string sid = site.AddUser(1000);
            for (int i = 1; i <= 8; i++) site.Page("games/egg/doit.aspx?type=1&myegg=" + i, sid);
            // Eight misses at 100 each take 1000 down to 200.
            Assert.Equal(200, site.Money(sid));
        }

        [Fact]
        public void APlayerCannotOpenTheConfigAndThePageStopsAtTheRefusal()
        {
            string page = site.Post("games/egg/ClassConfigAll.aspx", site.AddUser(0), new Dictionary<string, string> { { "action", "gomod" }, { "par0", "1" } });
            Assert.Contains("没有权限", page);
            Assert.DoesNotContain("par0", page);
            // The stored config still begins with 100, so the posted par0 of 1 was never saved.
            Assert.StartsWith("100|", (string)site.Scalar("select config from wap2_games_config where gameen='egg'"));
        }
    }
}
