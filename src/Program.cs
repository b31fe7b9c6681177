/*
 * Starts the program. It makes sure the Image folder beside the executable exists, reads the local
 * user's server ID from Users into DebugFoldClass.Userid, and opens the main window on the record
 * named by the first argument.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace norneto
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点，参数为收支记录的ID（可省略）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //附件目录
            string imagePath = Path.Combine(Application.StartupPath, "Image");
            if (!Directory.Exists(imagePath))
            {
                Directory.CreateDirectory(imagePath);
            }
            DebugFoldClass.Userid = dal.DbHelper.GetSingle("select ServerID from Users");
            // Without an argument, the first ID in ascending order is used, or "" when income is
            // empty.
            Application.Run(new FrmMain(args.Length > 0 ? args[0] : new dal.income().selectsz("ID", "order by ID")));
        }
    }
}
