using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace BralaRia.ClassManager.DAL
{
    /// <summary>Connections to the site's database and commands with their values as parameters.</summary>
    public static class DbAccess
    {
        /// <summary>
        /// An open connection through the provider factory of the connection string that
        /// instanceName names in web.config; connectionString, when given, replaces its text.
        /// </summary>
        public static DbConnection Open(string instanceName, string connectionString = null)
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[instanceName];
            DbConnection conn = DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection();
            conn.ConnectionString = connectionString ?? cs.ConnectionString;
            conn.Open();
            return conn;
        }

        public static DbCommand Command(DbConnection conn, string sql, params object[] values)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }

    /// <summary>
    /// Data access for one table, working over the public properties of its model: the
    /// connection string named by InstanceName in web.config, through its provider's factory.
    /// Values always go in as parameters; where, order and the table name come from the code.
    /// </summary>
    public class TableDal<M> where M : class, new()
    {
        static readonly PropertyInfo[] props = typeof(M).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        readonly string instanceName;
        public readonly string Table;
        public readonly string Key;
        /// <summary>The model's key property (null when it has none) and the other columns.</summary>
        readonly PropertyInfo keyProp;
        readonly PropertyInfo[] cols;

        public TableDal(string instanceName, string table, string key)
        {
            this.instanceName = instanceName;
            Table = table;
            Key = key;
            keyProp = props.FirstOrDefault(p => p.Name.Equals(key, StringComparison.OrdinalIgnoreCase));
            cols = props.Where(p => p != keyProp).ToArray();
        }

        DbConnection Open()
        {
            return DbAccess.Open(instanceName);
        }

        public int Execute(string sql, params object[] values)
        {
            using (DbConnection conn = Open())
            using (DbCommand cmd = DbAccess.Command(conn, sql, values))
                return cmd.ExecuteNonQuery();
        }

        public object Scalar(string sql, params object[] values)
        {
            using (DbConnection conn = Open())
            using (DbCommand cmd = DbAccess.Command(conn, sql, values))
                return cmd.ExecuteScalar();
        }

        /// <summary>The rows of a select, skipping the first <paramref name="skip"/>.</summary>
        public List<M> Query(string sql, long skip = 0, params object[] values)
        {
            var list = new List<M>();
            using (DbConnection conn = Open())
            using (DbCommand cmd = DbAccess.Command(conn, sql, values))
            using (DbDataReader r = cmd.ExecuteReader())
            {
                PropertyInfo[] map = Enumerable.Range(0, r.FieldCount)
                    .Select(i => props.FirstOrDefault(x => string.Equals(x.Name, r.GetName(i), StringComparison.OrdinalIgnoreCase))).ToArray();
                for (long row = 0; r.Read(); row++)
                {
                    if (row < skip) continue;
                    M m = new M();
                    for (int i = 0; i < map.Length; i++)
                    {
                        PropertyInfo p = map[i];
                        if (p == null || r.IsDBNull(i)) continue;
                        Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                        p.SetValue(m, Convert.ChangeType(r.GetValue(i), t));
                    }
                    list.Add(m);
                }
            }
            return list;
        }

        public M GetModel(string where)
        {
            return Query("select top 1 * from " + Table + " where " + where).FirstOrDefault();
        }

        /// <summary>Inserts the row, gives the model its new id and returns it.</summary>
        public int Add(M model)
        {
            string sql = "insert into " + Table + "(" + string.Join(",", cols.Select(p => p.Name)) + ") values("
                + string.Join(",", cols.Select((p, i) => "@p" + i)) + ");select SCOPE_IDENTITY()";
            int id = Convert.ToInt32(Scalar(sql, cols.Select(p => p.GetValue(model)).ToArray()));
            if (keyProp != null) keyProp.SetValue(model, Convert.ChangeType(id, keyProp.PropertyType));
            return id;
        }

        public void Update(M model)
        {
            string sql = "update " + Table + " set " + string.Join(",", cols.Select((p, i) => p.Name + "=@p" + i))
                + " where " + Key + "=@p" + cols.Length;
            Execute(sql, cols.Select(p => p.GetValue(model)).Concat(new[] { keyProp.GetValue(model) }).ToArray());
        }

        public int GetListCount(string where)
        {
            return Convert.ToInt32(Scalar("select count(*) from " + Table + " where " + where));
        }

        public long Sum(string expression, string where)
        {
            object o = Scalar("select sum(" + expression + ") from " + Table + " where " + where);
            return o == null || o is DBNull ? 0 : Convert.ToInt64(o);
        }

        /// <summary>Page pageIndex (from 1) of pageSize rows ordered by orderField, descending when orderType is 1.</summary>
        public List<M> GetListVo(long pageSize, long pageIndex, string where, string fields, string orderField, int orderType)
        {
            if (pageSize <= 0) return new List<M>();
            if (pageIndex < 1) pageIndex = 1;
            return Query("select top " + pageSize * pageIndex + " " + fields + " from " + Table + " where " + where
                + " order by " + orderField + (orderType == 1 ? " desc" : " asc"), pageSize * (pageIndex - 1));
        }

        /// <summary>All rows matching a where text, or the rows of a whole select statement.</summary>
        public List<M> GetListVo(string whereOrSql)
        {
            return Query(whereOrSql.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase)
                ? whereOrSql : "select * from " + Table + " where " + whereOrSql);
        }
    }
}
