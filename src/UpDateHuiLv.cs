/*
 * Copies each currency's mrz value from view_DataDicGD (the entries whose ZDname is 币种) into the
 * DataSJZDMX row with the same name, stamping AlterDate, and returns true on success.
 */
using System;

namespace norneto
{
    public class UpDateHuiLv
    {
        /// <summary>
        /// 更新数据字典中的汇率
        /// </summary>
        public static bool GetHuiLv()
        {
            // Any exception returns false. Updates that ran before the failure stay applied,
            // because each row is updated by its own call.
            try
            {
                string sql = "select name,mrz from view_DataDicGD where ZDname='币种'";
                Service service = new Service();
                System.Data.DataTable dt = service.GetData(sql);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Single quotes are doubled so both values stay inside their SQL string
                    // literals. An empty result table runs no updates and returns true.
                    string sqlZD = "update DataSJZDMX set mrz='" + Convert.ToString(dt.Rows[i]["mrz"]).Replace("'", "''") + "',AlterDate='" + DateHelper.GetDate() + "' where name='" + Convert.ToString(dt.Rows[i]["name"]).Replace("'", "''") + "'";
                    dal.DataZDMX ser = new dal.DataZDMX();
                    ser.Update(sqlZD);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
