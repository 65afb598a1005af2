// Stand-in for SQL Server, which can't run here. An ADO.NET provider (factory, connection,
// command) over Mono.Data.Sqlite on a real SQLite file, registered in web.config under the
// invariant name SqlServerStandIn (the site's connection string names it as its provider). It rewrites only the T-SQL forms the site uses:
// "select top N" (to "limit N"), identity(1,1) columns and text columns (case-insensitive, as
// SQL Server's default collation), @@IDENTITY / SCOPE_IDENTITY() / @@ROWCOUNT, "insert into t(..) (select ..)", and it adds
// GETDATE() and DATEDIFF(unit, a, b) as SQLite functions. Connection string keys besides
// SQLite's: Schema=<file> creates the database from that T-SQL file when the database file is
// missing; |DataDirectory| is the application's data folder. The environment variable SITE_DB,
// when set, names the database file instead.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();
        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
    }

    public sealed class StandInConnection : DbConnection
    {
        static readonly object createLock = new object();
        string connectionString = "";
        internal readonly SqliteConnection Inner = new SqliteConnection();

        static StandInConnection()
        {
            SqliteFunction.RegisterFunction(typeof(GetDate));
            SqliteFunction.RegisterFunction(typeof(DateDiff));
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }

        public override void Open()
        {
            string dataDir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString.Replace("|DataDirectory|", dataDir.TrimEnd('/') + "/") };
            string schema = b.ContainsKey("Schema") ? (string)b["Schema"] : null;
            b.Remove("Schema");
            string env = Environment.GetEnvironmentVariable("SITE_DB");
            if (!string.IsNullOrEmpty(env)) b["Data Source"] = env;
            string file = (string)b["Data Source"];
            Inner.ConnectionString = b.ConnectionString;
            lock (createLock)
            {
                bool create = schema != null && !File.Exists(file);
                Inner.Open();
                if (create)
                {
                    using (var cmd = new StandInCommand { Connection = this, CommandText = File.ReadAllText(schema) })
                        cmd.ExecuteNonQuery();
                }
            }
        }

        public override void Close() { Inner.Close(); }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(); }
        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInCommand : DbCommand
    {
        readonly SqliteCommand inner = new SqliteCommand();
        StandInConnection connection;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return CommandType.Text; } set { } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (StandInConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        SqliteCommand Prepared()
        {
            inner.CommandText = Translate(CommandText ?? "");
            return inner;
        }

        public override int ExecuteNonQuery() { return Prepared().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Prepared().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Prepared().ExecuteReader(behavior); }
        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        static readonly Regex topN = new Regex(@"\bselect\s+top\s*\(?\s*(\d+)\s*\)?\s", RegexOptions.IgnoreCase);
        static readonly Regex dateUnit = new Regex(@"\bdatediff\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);
        static readonly Regex identity = new Regex(@"\b\w+(\s*\(\d+\))?\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+not\s+null)?(\s+primary\s+key)?", RegexOptions.IgnoreCase);
        static readonly Regex textType = new Regex(@"\b(n?varchar|n?char|n?text)\b(\s*\(\s*(\d+|max)\s*\))?", RegexOptions.IgnoreCase);

        /// <summary>Rewrites the T-SQL forms the site uses into SQLite's.</summary>
        public static string Translate(string sql)
        {
            if (Regex.IsMatch(sql, @"\bcreate\s+table\b", RegexOptions.IgnoreCase))
            {
                sql = identity.Replace(sql, "integer primary key autoincrement");
                sql = textType.Replace(sql, "text collate nocase");
            }
            sql = dateUnit.Replace(sql, "DATEDIFF('$1',");
            sql = Regex.Replace(sql, @"@@identity|scope_identity\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@rowcount", "changes()", RegexOptions.IgnoreCase);
            // "insert into t(cols) (select ...)": SQLite takes the select without its brackets.
            sql = Regex.Replace(sql, @"^(\s*insert\s+into\s+[\w\[\]]+\s*\([^)]*\)\s*)\((\s*select\b.*)\)\s*$", "$1$2", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match m;
            while ((m = topN.Match(sql)).Success)
            {
                int end = EndOfSelect(sql, m.Index + m.Length);
                sql = sql.Substring(0, m.Index) + "select " + sql.Substring(m.Index + m.Length, end - m.Index - m.Length)
                    + " limit " + m.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }

        // The end of the select that starts before 'from': a closing bracket of the level it
        // stands in, a ';' or the end of the text; string literals are skipped.
        static int EndOfSelect(string sql, int from)
        {
            int depth = 0;
            for (int i = from; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') { i = sql.IndexOf('\'', i + 1); if (i < 0) return sql.Length; }
                else if (c == '(') depth++;
                else if (c == ')') { if (depth == 0) return i; depth--; }
                else if (c == ';' && depth == 0) return i;
            }
            return sql.Length;
        }
    }

    [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    public sealed class GetDate : SqliteFunction
    {
        public override object Invoke(object[] args) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"); }
    }

    /// <summary>DATEDIFF(dd|s|second, a, b): the day or second boundaries crossed from a to b, as SQL Server counts them.</summary>
    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    public sealed class DateDiff : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] == null || args[1] is DBNull || args[2] == null || args[2] is DBNull) return null;
            DateTime a = Convert.ToDateTime(args[1]), b = Convert.ToDateTime(args[2]);
            string unit = Convert.ToString(args[0]).ToLowerInvariant();
            if (unit == "dd" || unit == "d" || unit == "day") return (long)(b.Date - a.Date).TotalDays;
            return (Trunc(b) - Trunc(a)) / TimeSpan.TicksPerSecond;
        }

        static long Trunc(DateTime t) { return t.Ticks - t.Ticks % TimeSpan.TicksPerSecond; }
    }
}
