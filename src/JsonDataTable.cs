/*
 * Converts between DataTable and JSON arrays of row objects using Json.NET; the sync code uses it
 * to read server replies.
 */
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace norneto
{
    public class JsonDataTable
    {
        /// <summary>
        /// DataTable 转为行对象的 JSON 数组
        /// </summary>
        public static string ToJson(DataTable dt)
        {
            return JsonConvert.SerializeObject(dt);
        }

        /// <summary>
        /// 行对象的 JSON 数组转为 DataTable，各列都是文本（日期文本保持原样）
        /// </summary>
        public static DataTable ToDataTable(string json)
        {
            DataTable dt = new DataTable();
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // Without this setting, Json.NET would turn date-shaped strings into DateTime values,
            // and ToString would then rewrite them in the local culture's format.
            settings.DateParseHandling = DateParseHandling.None;
            foreach (JObject jo in JsonConvert.DeserializeObject<JArray>(json, settings))
            {
                DataRow dr = dt.NewRow();
                foreach (JProperty jp in jo.Properties())
                {
                    // Columns are created the first time a name appears, all typed as string. A
                    // row that lacks a property or holds null leaves that cell DBNull. Example:
                    // [{"a":1},{"b":null}] gives columns a and b; row one has a="1", and row two
                    // has both cells empty.
                    if (!dt.Columns.Contains(jp.Name))
                    {
                        dt.Columns.Add(jp.Name, typeof(string));
                    }
                    if (jp.Value.Type != JTokenType.Null)
                    {
                        dr[jp.Name] = jp.Value.ToString();
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
