/*
 * Thin DbHelper wrappers for the DataZDMX table. Field lists and clauses go into the SQL text as
 * given, reading one value or a whole result table; Update runs any SQL.
 */
using System.Data;

namespace dal
{
    public class DataZDMX
    {
        public string TongBuDataZDMXGet(string field, string where)
        {
            return DbHelper.GetSingle("select " + field + " from DataZDMX " + where);
        }

        public DataTable TongBuDataZDMXFill(string fields, string rest)
        {
            return DbHelper.Query("select " + fields + " from DataZDMX " + rest);
        }

        public int Update(string sql)
        {
            return DbHelper.ExecuteSql(sql);
        }
    }
}
