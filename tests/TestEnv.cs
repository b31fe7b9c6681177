/*
 * Shared harness for all test classes. Prepare resets Config.xml and the Image folder; Database
 * rebuilds a MySQL database and repoints dal.DbHelper; StartServer launches the Python server and
 * repoints DebugFoldClass.ServerIP. Run uses a WinForms timer to close message boxes and hand
 * other new forms to a callback while the body runs; Choose fills a file or folder dialog; Field
 * reads private fields. Every test changes static state, so the assembly attribute turns off
 * parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace norneto.Tests
{
    /// <summary>
    /// 测试环境：程序目录（dotnet test 下为测试宿主目录）、测试库、同步服务器替身、窗体操作
    /// </summary>
    static class TestEnv
    {
        /// <summary>
        /// Four levels above the test output folder, where the src, stubs and tests folders are
        /// found.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        public static readonly string ImageDir = Path.Combine(Application.StartupPath, "Image");
        /// <summary>
        /// Has no database name; Database appends one per test.
        /// </summary>
        const string Server = "Server=127.0.0.1;Port=3306;User ID=norneto;Password=norneto;";

        /// <summary>
        /// 程序目录放入新的 Config.xml 和空的 Image 目录
        /// </summary>
        public static void Prepare()
        {
            // Overwrites any Config.xml a previous test changed.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml"), Path.Combine(Application.StartupPath, "Config.xml"), true);
            if (Directory.Exists(ImageDir))
            {
                Directory.Delete(ImageDir, true);
            }
            Directory.CreateDirectory(ImageDir);
        }

        /// <summary>
        /// 由 src/schema.sql 新建测试库，数据层指向它
        /// </summary>
        public static void Database(string name)
        {
            using (MySqlConnection conn = new MySqlConnection(Server))
            {
                conn.Open();
                // Dropping first means each test starts from an empty database; the norneto_
                // prefix keeps test databases apart from others.
                new MySqlCommand("drop database if exists norneto_" + name + "; create database norneto_" + name, conn).ExecuteNonQuery();
            }
            dal.DbHelper.connectionString = Server + "Database=norneto_" + name;
            // The whole schema script runs in one ExecuteSql call.
            dal.DbHelper.ExecuteSql(File.ReadAllText(Path.Combine(Root, "src", "schema.sql")));
        }

        public static string Scalar(string sql)
        {
            return dal.DbHelper.GetSingle(sql);
        }

        /// <summary>
        /// 在 ip:9875 启动新的 stubs/server.py，程序的服务器地址指向它
        /// </summary>
        public static Process StartServer(string ip)
        {
            // The script path is quoted in case it contains spaces; the IP is the only argument.
            Process p = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "server.py") + "\" " + ip) { UseShellExecute = false });
            // Polls port 9875 up to 50 times, 100 ms apart, about 5 s in all. If it never accepts
            // a connection, the loop just ends and the test continues.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    new TcpClient(ip, 9875).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            DebugFoldClass.ServerIP = ip;
            return p;
        }

        /// <summary>
        /// 运行 body；其间（包括模态对话框中）新出现的提示框记下文字后关闭，其他窗体交给 answer
        /// </summary>
        public static List<string> Run(Action body, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            // Forms already open before body are excluded, so only forms it causes are handled.
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // inside a modal dialog's loop, so it can close dialogs that block body.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Copied with ToList because closing forms changes OpenForms while it is
                // enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !before.Contains(f)).ToList())
                {
                    // Message boxes are recognised by their private msgbox_text field.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(f));
                        f.Close();
                    }
                    else if (answer != null)
                    {
                        // A form left visible is passed to answer again on every tick, so handlers
                        // close the form or guard against repeats.
                        answer(f);
                    }
                }
            };
            timer.Start();
            try
            {
                body();
            }
            finally
            {
                // Disposed in finally so the timer never fires after Run has returned, even when
                // body throws.
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>
        /// 在文件或文件夹对话框中选定 path 并确定；不是这种对话框时返回 false
        /// </summary>
        public static bool Choose(Form f, string path)
        {
            if (f.GetType().Name != "DialogForm")
            {
                return false;
            }
            // The owner field tells a folder dialog apart from a file dialog.
            FolderBrowserDialog folder = Field<object>(f, "owner") as FolderBrowserDialog;
            if (folder != null)
            {
                folder.SelectedPath = path;
                f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }
            else
            {
                // In a file dialog the path goes into the editable combo box before Open is
                // clicked.
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }
            return true;
        }

        public static bool WaitUntil(Func<bool> done, int ms = 30000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Each round pumps pending messages, then sleeps 20 ms.
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // done is checked once more after the loop, so the result reflects the state at
            // timeout.
            return done();
        }

        /// <summary>
        /// 单击控件（PictureBox 等没有 PerformClick 的控件引发其 Click 事件）
        /// </summary>
        public static void Click(Control c)
        {
            // OnClick is protected; invoking it raises the control's Click event.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static T Field<T>(object o, string name)
        {
            // Walks up the base types because GetField does not return private fields declared in
            // a base class; MissingFieldException is thrown if none has the name.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                {
                    return (T)fi.GetValue(o);
                }
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }
    }
}
