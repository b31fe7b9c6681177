/*
 * Asks the sync server for a user's sync progress and copies the date into the local Boss table.
 * The request posts form fields _json, _date and _userid to port 9875 of the configured server. A
 * reply starting with "or" is ignored; any other reply is parsed as a JSON array of rows.
 */
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Text;
using MySqlConnector;

namespace norneto
{
    public class GetUserTongBu
    {
        /// <summary>
        /// 查询用户的同步进度，服务器有同步日期时写回 Boss.TBdate
        /// </summary>
        /// <param name="userid">用户在服务器上的ID</param>
        public void Fun_TBAelAccAdd(string userid)
        {
            using (WebClient client = new WebClient())
            {
                NameValueCollection values = new NameValueCollection();
                values.Add("_json", "");
                values.Add("_date", "");
                values.Add("_userid", userid);
                string str = Encoding.UTF8.GetString(client.UploadValues("http://" + DebugFoldClass.ServerIP + ":9875/Income/GetUserTongBu", values));
                if (!str.StartsWith("or"))
                {
                    DataTable dt = JsonDataTable.ToDataTable(str);
                    if (dt.Rows.Count > 0 && dt.Rows[0]["TBdate"].ToString() != "")
                    {
                        // The statement has no where clause, so every Boss row gets the first
                        // returned row's TBdate. No rows, or an empty date, leave Boss unchanged.
                        dal.DbHelper.ExecuteSql("update Boss set TBdate=@TBdate", new MySqlParameter("@TBdate", dt.Rows[0]["TBdate"].ToString()));
                    }
                }
            }
        }
    }
}
