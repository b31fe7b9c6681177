/*
 * DbHelper wrappers for the shouzhitype table, reading one value or a result table; field and
 * clause text go into the SQL unchanged.
 */
using System.Data;

namespace dal
{
    public class shouzhitype
    {
        public string TongBuTypeGet(string field, string where)
        {
            return DbHelper.GetSingle("select " + field + " from shouzhitype " + where);
        }

        public DataTable TongBuTypeFill(string fields, string rest)
        {
            return DbHelper.Query("select " + fields + " from shouzhitype " + rest);
        }
    }
}
