/*
 * DbHelper wrappers for the income table. selectsz and TongBuIncomeGet read the same single value.
 * TongBuIncomeFill returns a result table, UpdateIncome runs one statement, and IncomeAdd runs a
 * dictionary of statements as one transaction, returning whether all succeeded.
 */
using System.Collections.Generic;
using System.Data;

namespace dal
{
    public class income
    {
        /// <summary>
        /// 事务执行多条语句
        /// </summary>
        public bool IncomeAdd(Dictionary<string, object> sqlList)
        {
            return DbHelper.ExecuteSqlTran(sqlList);
        }

        public int UpdateIncome(string sql)
        {
            return DbHelper.ExecuteSql(sql);
        }

        /// <summary>
        /// Program calls this with "order by ID" to pick the first record when no ID is given.
        /// </summary>
        public string selectsz(string field, string where)
        {
            return TongBuIncomeGet(field, where);
        }

        public string TongBuIncomeGet(string field, string where)
        {
            return DbHelper.GetSingle("select " + field + " from income " + where);
        }

        public DataTable TongBuIncomeFill(string fields, string rest)
        {
            return DbHelper.Query("select " + fields + " from income " + rest);
        }
    }
}
