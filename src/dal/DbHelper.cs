/*
 * Runs SQL through MySqlConnector on the server named by ConnectionString in Config.xml. Every
 * method opens its own connection and disposes it before returning, so no connection or
 * transaction outlives a call. Errors from connecting or executing reach the caller, except in
 * ExecuteSqlTran, which turns them into false. The connection string is read once, when the class
 * is first used; if the file or key is missing it is "", and opening fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using MySqlConnector;

namespace dal
{
    /// <summary>
    /// 在 MariaDB 上执行 SQL
    /// </summary>
    public class DbHelper
    {
        /// <summary>
        /// 连接字符串（Config.xml 的 ConnectionString）
        /// </summary>
        public static string connectionString = norneto.XmlHelper.Read(Application.StartupPath + "\\Config.xml", "/configuration/appSettings/add[@key='ConnectionString']", "value");

        /// <summary>
        /// 查询第一行第一列，无行时为 ""
        /// </summary>
        public static string GetSingle(string sql, params MySqlParameter[] cmdParms)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddRange(cmdParms);
                // Convert.ToString maps both "no row" (null) and SQL NULL (DBNull) to "". Callers
                // therefore cannot tell these from a stored empty string; other values use their
                // own formatting, so a number 5 gives "5".
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        public static DataTable Query(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                DataTable dt = new DataTable();
                // Fill opens the closed connection itself and closes it afterwards, which is why
                // Query never calls Open.
                new MySqlDataAdapter(sql, conn).Fill(dt);
                return dt;
            }
        }

        public static int ExecuteSql(string sql, params MySqlParameter[] cmdParms)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddRange(cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 在一个事务中执行多条语句，键为语句，值为 null 或 OleDbParameter[]；全部成功才提交
        /// </summary>
        public static bool ExecuteSqlTran(Dictionary<string, object> sqlList)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                MySqlTransaction tran = conn.BeginTransaction();
                try
                {
                    foreach (KeyValuePair<string, object> sql in sqlList)
                    {
                        MySqlCommand cmd = new MySqlCommand(sql.Key, conn, tran);
                        // Values that are not OleDbParameter arrays, such as null or a
                        // MySqlParameter array, are ignored, and the statement runs without
                        // parameters. Each OleDb parameter is rebound by name and value only, so
                        // its type and size play no part.
                        OleDbParameter[] parms = sql.Value as OleDbParameter[];
                        if (parms != null)
                        {
                            foreach (OleDbParameter parm in parms)
                            {
                                cmd.Parameters.AddWithValue(parm.ParameterName, parm.Value);
                            }
                        }
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                    return true;
                }
                catch
                {
                    // A failing statement undoes every earlier one in the same call and is
                    // reported as false; the exception itself is discarded.
                    tran.Rollback();
                    return false;
                }
            }
        }
    }
}
