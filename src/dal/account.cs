/*
 * DbHelper wrappers for the account table. AccountZD and GetAccountZT give the same single value
 * for a field and where clause, and TongBuAccountFill returns a whole result table.
 */
using System.Data;

namespace dal
{
    public class account
    {
        public string AccountZD(string field, string where)
        {
            return GetAccountZT(field, where);
        }

        public string GetAccountZT(string field, string where)
        {
            return DbHelper.GetSingle("select " + field + " from account " + where);
        }

        public DataTable TongBuAccountFill(string fields, string rest)
        {
            return DbHelper.Query("select " + fields + " from account " + rest);
        }
    }
}
