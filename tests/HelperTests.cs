/*
 * Tests helper classes one at a time. They cover saving and restoring grid column layouts as XML
 * files, rolling back a failed transaction, reading and writing a flag in Config.xml, importing
 * certificates into the current user and machine stores, encryption round trips, pulling values
 * out of HTML and the certificate validation policy. The column-layout test loads each grid twice:
 * the first load writes the layout file and the second applies values edited into it.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using JMControlsEx;
using Xunit;

namespace norneto.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// Gives both grid types the same two columns with a known first width, so the written file
        /// has fixed values to check.
        /// </summary>
        static DataGridView Grid(DataGridView grid)
        {
            grid.Columns.Add("c1", "日期");
            grid.Columns.Add("c2", "金额");
            grid.Columns[0].Width = 100;
            return grid;
        }

        [Fact]
        public void 表格列设置先写入文件_之后按文件恢复()
        {
            // A fresh folder, so the first LoadJDGV finds no file and writes the grid's current
            // layout.
            string folder = Path.Combine(Path.GetTempPath(), "norneto-grid");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            JMDataGridView dgv = (JMDataGridView)Grid(new JMDataGridView());
            dgv.Zxmlname = "dgv.xml";
            JMTreeGridView tgv = (JMTreeGridView)Grid(new JMTreeGridView());
            tgv.Zxmlname = "tgv.xml";
            LoadJMDataGridView.LoadJDGV(dgv, folder);
            LoadJMDataGridView.LoadJDGV(tgv, folder);
            foreach (string name in new[] { "dgv.xml", "tgv.xml" })
            {
                string path = Path.Combine(folder, name);
                // Width is stored as an attribute of each Column element, and DisplayIndex as a
                // child element.
                Assert.Equal("100", XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='c1']", "Width"));
                Assert.Equal("1", XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='c2']/DisplayIndex", ""));
                // The file is edited so that the second load can only produce 123 and a hidden
                // column from the file. The element is spelled Visble here because that is how the
                // file spells it.
                File.WriteAllText(path, File.ReadAllText(path).Replace("Width=\"100\"", "Width=\"123\"").Replace("<Visble>True", "<Visble>False"));
            }
            // New grids with default layout, so any change seen after loading comes from the file.
            dgv = (JMDataGridView)Grid(new JMDataGridView());
            dgv.Zxmlname = "dgv.xml";
            tgv = (JMTreeGridView)Grid(new JMTreeGridView());
            tgv.Zxmlname = "tgv.xml";
            LoadJMDataGridView.LoadJDGV(dgv, folder);
            LoadJMDataGridView.LoadJDGV(tgv, folder);
            foreach (DataGridView grid in new DataGridView[] { dgv, tgv })
            {
                Assert.Equal(123, grid.Columns[0].Width);
                Assert.False(grid.Columns[1].Visible);
            }
        }

        [Fact]
        public void 事务中一句失败则全部不提交()
        {
            TestEnv.Database("tran");
            Dictionary<string, object> sql = new Dictionary<string, object>();
            // The first statement is valid and the second names a column that does not exist, so
            // only the second one fails.
            sql.Add("update Boss set TBdate='2026-12-01 00:00:00'", null);
            sql.Add("update Boss set nosuch=1", null);
            Assert.False(new dal.income().IncomeAdd(sql));
            // TBdate reads back empty, so the first update was not committed either.
            Assert.Equal("", TestEnv.Scalar("select TBdate from Boss"));
        }

        [Fact]
        public void 读写Config中的是否设置()
        {
            TestEnv.Prepare();
            string config = Path.Combine(Application.StartupPath, "Config.xml");
            // Prepare copied a fresh Config.xml, and the flag is inserted as the last appSettings
            // entry.
            File.WriteAllText(config, File.ReadAllText(config).Replace("</appSettings>", "<add key=\"LianXu\" value=\"False\" /></appSettings>"));
            Assert.False(LoadJMDataGridView.ReadContinuous("LianXu"));
            LoadJMDataGridView.WriteContinuous("LianXu", true);
            Assert.True(LoadJMDataGridView.ReadContinuous("LianXu"));
            // The value is persisted in the file as well as read back.
            Assert.Contains("key=\"LianXu\" value=\"True\"", File.ReadAllText(config));
        }

        [Fact]
        public void 安装证书到个人和受信任的根()
        {
            bool ok = true;
            // ok starts as true so that false proves ImportCert returned it; the temp folder has
            // no certificate file, so one message is expected.
            Assert.Equal(new[] { "缺少证书文件!" }, TestEnv.Run(() => ok = CertHelper.ImportCert(Path.GetTempPath())));
            Assert.False(ok);

            Assert.Empty(TestEnv.Run(() => ok = CertHelper.ImportCert(Path.Combine(TestEnv.Root, "tests"))));
            Assert.True(ok);
            // After a successful import, the certificate must be in both stores; it is removed
            // again so the stores hold what they held before the test.
            X509Certificate2 cert = new X509Certificate2(Path.Combine(TestEnv.Root, "tests", "Sample Issuer.cer"));
            foreach (X509Store store in new[] { new X509Store(StoreName.My, StoreLocation.CurrentUser), new X509Store(StoreName.Root, StoreLocation.LocalMachine) })
            {
                store.Open(OpenFlags.ReadWrite);
                Assert.True(store.Certificates.Contains(cert));
                store.Remove(cert);
                store.Close();
            }
        }

        [Fact]
        public void 加密后解密得回原文_空串解密为空()
        {
            jiajiemi jm = new jiajiemi();
            string secret = jm.jiami("密码 abc123");
            Assert.NotEqual("密码 abc123", secret);
            Assert.Equal("密码 abc123", jm.jiemi(secret));
            // An empty string decrypts to an empty string.
            Assert.Equal("", jm.jiemi(""));
        }

        [Fact]
        public void 从网页取值_缺少标记时为空()
        {
            string html = "<title>招聘</title><input type=\"hidden\" name=\"__VIEWSTATE\" value=\"a+/=\" />" +
                "<input name=\"__EVENTVALIDATION\" value=\"x y\" />" +
                "<table><tr><td>工作地点</td><td>北京</td><td>岗位描述</td></tr></table>" +
                "<table><tr><td>不取</td></tr></table><table><tr><td><b>负责</b>开发\r\n</td></tr></table>";
            // The value is URL-encoded with lowercase hex: "+" becomes %2b, "/" becomes %2f and
            // "=" becomes %3d.
            Assert.Equal("a%2b%2f%3d", page.GetViewState(html));
            // A space in the hidden value comes back as "+".
            Assert.Equal("x+y", page.GetHidenValue("__EVENTVALIDATION", html));
            // GetTabValue returns the text of the cell after the labelled one.
            Assert.Equal("北京", page.GetTabValue("工作地点", html));
            // For a label in the last cell of its table, the expected value comes from a later
            // table, not from the "不取" table. The <b> tags and the trailing line break are removed
            // from it.
            Assert.Equal("负责开发", page.GetTabValue("岗位描述", html));
            Assert.Equal("招聘", page.GetValue("<title>", "</title>", html));
            Assert.Equal("", page.GetViewState("<p></p>"));
            Assert.Equal("", page.GetHidenValue("__EVENTVALIDATION", "<p></p>"));
            // An input that has the name but no value attribute also gives an empty string.
            Assert.Equal("", page.GetHidenValue("__EVENTVALIDATION", "<input name=\"__EVENTVALIDATION\" />"));
            Assert.Equal("", page.GetTabValue("工作地点", "<p></p>"));
            Assert.Equal("", page.GetValue("<h1>", "</h1>", html));
        }

        [Fact]
        public void 证书策略只接受没有问题的证书()
        {
            TrustAllCertificatePolicy policy = new TrustAllCertificatePolicy();
            // Problem code 0 is accepted, and the nonzero code below is rejected.
            Assert.True(policy.CheckValidationResult(null, null, null, 0));
            Assert.False(policy.CheckValidationResult(null, null, null, -2146762495));
        }
    }
}
