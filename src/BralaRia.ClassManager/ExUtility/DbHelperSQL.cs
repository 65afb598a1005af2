using System.Configuration;
using System.Data;
using System.Data.Common;

namespace BralaRia.ClassManager.ExUtility
{
    public static class DbHelperSQL
    {
        /// <summary>Runs a batch of the code's own SQL; one table for each result set.</summary>
        public static DataSet ExecuteDataset(string connStr, CommandType type, string sql)
        {
            var ds = new DataSet();
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[PubConstant.GetAppString("InstanceName")];
            using (DbConnection conn = DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection())
            {
                conn.ConnectionString = connStr;
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.CommandType = type;
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    do
                    {
                        if (r.FieldCount == 0) continue;
                        var t = new DataTable();
                        for (int i = 0; i < r.FieldCount; i++) t.Columns.Add(r.GetName(i), typeof(object));
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            r.GetValues(row);
                            t.Rows.Add(row);
                        }
                        ds.Tables.Add(t);
                    } while (r.NextResult());
                }
            }
            return ds;
        }
    }
}
