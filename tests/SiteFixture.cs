using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using SqlServerStandIn;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// Starts the real site with the README's start script on a free port and a fresh database,
    /// with one site (owner: siteid 1000, level 00); tests add their own users.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public const long SiteId = 1000;
        public readonly string BaseUrl;
        public readonly string DbFile;
        readonly Process server;
        readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { Timeout = TimeSpan.FromSeconds(120) };
        int users;

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public SiteFixture()
        {
            int port = FreePort();
            DbFile = Path.Combine(Path.GetTempPath(), "site-test-" + port + ".db");
            File.Delete(DbFile);
            Exec("select 1");
            Exec("insert into [user](userid,siteid,sid,nickname,money,managerlvl,sitemoneyname) values(@p0,@p0,'owner','站长',0,'00','金币')", SiteId);
            var psi = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Root, UseShellExecute = false };
            psi.EnvironmentVariables["PORT"] = port.ToString();
            psi.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["SITE_DB"] = DbFile;
            psi.EnvironmentVariables["NO_BUILD"] = "1";
            server = Process.Start(psi);
            // enough pool threads that the requests a test sends at once (Parallel.For) all go out together
            ThreadPool.SetMinThreads(32, 32);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            for (int i = 0; ; i++)
            {
                // nginx answers 502 until the Mono server behind it is up
                try { if ((int)http.GetAsync(BaseUrl + "web.config").Result.StatusCode != 502) break; }
                catch (AggregateException) { if (i > 240) throw; }
                Thread.Sleep(500);
            }
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Sends the same request from 8 threads at once (dedicated threads race closer together than Parallel.For).</summary>
        internal static void AtOnce(Action request)
        {
            var threads = new List<System.Threading.Thread>();
            for (int i = 0; i < 8; i++) threads.Add(new System.Threading.Thread(() => request()));
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
        }

        /// <summary>Adds a player of the test site and gives back its sid.</summary>
        public string AddUser(long money, string managerlvl = "02")
        {
            string sid = "u" + Interlocked.Increment(ref users) + "x" + Environment.TickCount;
            Exec("insert into [user](siteid,sid,nickname,money,managerlvl) values(@p0,@p1,@p2,@p3,@p4)", SiteId, sid, "玩家" + users, money, managerlvl);
            return sid;
        }

        /// <summary>Adds 11 won and 3 lost settled bets of a type to a lottery's bet table; gives back how many of that type won.</summary>
        public long AddSettledBets(string table, int type)
        {
            for (int i = 0; i < 14; i++)
                Exec("insert into " + table + "(siteid,userid,types,types_content,betTime,betMoney,GetMoney,state,num) values(@p0,1,@p1,'1',getdate(),10,@p2,1,1)", SiteId, type, i < 11 ? 20 : 0);
            return Convert.ToInt64(Scalar("select count(*) from " + table + " where siteid=@p0 and types=@p1 and state=1 and GetMoney>0", SiteId, type));
        }

        public long UserId(string sid) { return Convert.ToInt64(Scalar("select userid from [user] where sid=@p0", sid)); }

        public long Money(string sid) { return Convert.ToInt64(Scalar("select money from [user] where sid=@p0", sid)); }

        /// <summary>The response to a GET of a site path; query values siteid and sid are added.</summary>
        public HttpResponseMessage Get(string path, string sid = "")
        {
            string url = BaseUrl + path + (path.Contains("?") ? "&" : "?") + "siteid=" + SiteId + "&sid=" + sid;
            return http.GetAsync(url).Result;
        }

        public string Page(string path, string sid = "")
        {
            return Get(path, sid).Content.ReadAsStringAsync().Result;
        }

        public string Post(string path, string sid, Dictionary<string, string> form)
        {
            string url = BaseUrl + path + (path.Contains("?") ? "&" : "?") + "siteid=" + SiteId + "&sid=" + sid;
            return http.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        StandInConnection Connect()
        {
            var c = new StandInConnection { ConnectionString = "Data Source=" + DbFile + ";Schema=" + Path.Combine(Root, "src/App_Data/schema.sql") + ";Default Timeout=30" };
            c.Open();
            return c;
        }

        public object Scalar(string sql, params object[] values)
        {
            using (var c = Connect())
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    var p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = values[i];
                    cmd.Parameters.Add(p);
                }
                return cmd.ExecuteScalar();
            }
        }

        public void Exec(string sql, params object[] values) { Scalar(sql, values); }

        public void Dispose()
        {
            try { Process.Start("pkill", "-P " + server.Id).WaitForExit(); server.Kill(); } catch (InvalidOperationException) { }
            File.Delete(DbFile);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
