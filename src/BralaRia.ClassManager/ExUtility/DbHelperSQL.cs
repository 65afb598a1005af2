/*
 * Runs SQL text through DbAccess and copies each result set that has columns into an untyped
 * DataTable of a DataSet, for results that TableDal's mapping onto models cannot hold.
 */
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
            // The provider comes from the connection string named by the InstanceName app setting;
            // connStr, when not null, replaces its text.
            using (DbConnection conn = DAL.DbAccess.Open(PubConstant.GetAppString("InstanceName"), connStr))
            {
                DbCommand cmd = DAL.DbAccess.Command(conn, sql);
                cmd.CommandType = type;
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    do
                    {
                        // A continue inside do-while still reaches NextResult, so a set without
                        // columns is skipped and adds no table.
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
