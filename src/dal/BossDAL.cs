/*
 * Thin DbHelper wrappers. GetName reads one value from Boss, and UpdateBoss runs any given SQL and
 * returns its count.
 */
namespace dal
{
    public class BossDAL
    {
        public string GetName(string field, string where)
        {
            return DbHelper.GetSingle("select " + field + " from Boss " + where);
        }

        public int UpdateBoss(string sql)
        {
            return DbHelper.ExecuteSql(sql);
        }
    }
}
