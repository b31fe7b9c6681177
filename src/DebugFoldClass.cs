/*
 * Holds two process-wide values. The user's server ID starts empty and is set by Program at
 * startup. The sync server address is read from Config.xml once, on first use of the class, and is
 * "" when the file or key is missing.
 */
using System.Windows.Forms;

namespace norneto
{
    public class DebugFoldClass
    {
        /// <summary>
        /// 本地用户在服务器上的ID（Users.ServerID），启动时设置
        /// </summary>
        public static string Userid = "";

        /// <summary>
        /// 同步服务器地址（Config.xml 的 ServerIP）
        /// </summary>
        public static string ServerIP = XmlHelper.Read(Application.StartupPath + "\\Config.xml", "/configuration/appSettings/add[@key='ServerIP']", "value");
    }
}
