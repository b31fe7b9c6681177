// 替身：代替原程序生成的 Web 服务代理 Service，只含 GetData：
// 把查询以表单字段 sql 发到同步服务器替身（stubs/server.py）的 /Service/GetData，返回其行。
using System;
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Text;

namespace norneto
{
    /// <summary>
    /// Posts sql to the sync server; a reply starting with "or" throws, and any other reply becomes
    /// a DataTable.
    /// </summary>
    public class Service
    {
        public DataTable GetData(string sql)
        {
            using (WebClient client = new WebClient())
            {
                NameValueCollection values = new NameValueCollection();
                values.Add("sql", sql);
                string str = Encoding.UTF8.GetString(client.UploadValues("http://" + DebugFoldClass.ServerIP + ":9875/Service/GetData", values));
                if (str.StartsWith("or"))
                {
                    throw new Exception(str);
                }
                return JsonDataTable.ToDataTable(str);
            }
        }
    }
}
