/*
 * Tests drive the data sync form end to end against a fresh MySQL database per test and a local
 * sync server started by TestEnv. Sync opens the form, sets the content checkbox, clicks start and
 * pumps messages until the result label changes, collecting any message box texts on the way.
 * Tests share static state: DebugFoldClass.Userid, DebugFoldClass.ServerIP and
 * dal.DbHelper.connectionString. These must be set before Sync runs, and switching between two
 * databases means saving and restoring the connection string. NotSynced checks that every row was
 * marked as synced.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace norneto.Tests
{
    public class FrmTongBuTests
    {
        /// <summary>
        /// One row in each of the four synced tables, with income referring to T1, A1 and 000100,
        /// so that key renaming can be checked in both the referenced and the referring rows.
        /// </summary>
        const string Rows =
            "insert into shouzhitype(typeID,typeName,typelx,AlterDate) values('T1','工资',1,'2026-12-01 08:00:00');" +
            "insert into DataZDMX(mxID,name,zdID,AlterDate) values('000100','超市','12','2026-12-01 08:00:00');" +
            "insert into account(accountID,glID,accountname,Vurrentbalance1,AlterDate) values('A1','G1','C:\\现金',50,'2026-12-01 08:00:00');" +
            "insert into income(ID,glID,incomedate,account,typeID,incomemoney,shangjia,AlterDate) values('I1','G1','2026-12-01','A1','T1',8000,'000100','2026-12-01 08:00:00');";

        /// <summary>
        /// Sums the rows in the four tables whose TBFlag is not '1': 0 means every row was marked
        /// synced, 4 means none of the rows from Rows was.
        /// </summary>
        const string NotSynced =
            "select (select count(*) from shouzhitype where TBFlag<>'1')+(select count(*) from DataZDMX where TBFlag<>'1')" +
            "+(select count(*) from account where TBFlag<>'1')+(select count(*) from income where TBFlag<>'1')";

        /// <summary>
        /// 打开数据同步，单击开始同步，等到结束；返回结果文字，提示框文字加入 messages
        /// </summary>
        static string Sync(List<string> messages, bool checkSz = true)
        {
            using (FrmTongBu frm = new FrmTongBu())
            {
                frm.Show();
                // Set before the click; with false the form is expected only to show a prompt and
                // send nothing.
                TestEnv.Field<CheckBox>(frm, "jm_ckbox_sz").Checked = checkSz;
                Label label1 = TestEnv.Field<Label>(frm, "label1");
                // Run closes every message box that appears during the click and wait, and returns
                // their texts, which are appended to the caller's list.
                messages.AddRange(TestEnv.Run(delegate
                {
                    TestEnv.Field<Button>(frm, "jm_btn_tongbu").PerformClick();
                    // When checkSz is false the condition is true at once, so there is no wait.
                    // Otherwise it waits up to 60 s for a label text beginning with the prefix
                    // that both the success and failure texts share. On timeout the current text
                    // is returned and the caller's assertion fails.
                    TestEnv.WaitUntil(() => !checkSz || label1.Text.StartsWith("同步"), 60000);
                }));
                // Read inside the using block, before the form is disposed.
                return label1.Text;
            }
        }

        /// <summary>
        /// 用户 1 的新库放入四表各一行并同步成功
        /// </summary>
        static void FirstUserSyncs(string db, List<string> messages)
        {
            // The user id is set before the database is created and the rows are inserted, so the
            // sync runs as user 1.
            DebugFoldClass.Userid = "1";
            TestEnv.Database(db);
            dal.DbHelper.ExecuteSql(Rows);
            Assert.Equal("同步成功！", Sync(messages));
        }

        [Fact]
        public void 上传四表后同一用户的另一库下载得到()
        {
            TestEnv.Prepare();
            using (Process server = TestEnv.StartServer("127.0.0.11"))
            {
                // 另一库先同步一次，之后上传的行 AlterDate 早于它的 TBdate
                List<string> messages = new List<string>();
                DebugFoldClass.Userid = "1";
                TestEnv.Database("tb_b");
                Assert.Equal("同步成功！", Sync(messages));
                // Saved because FirstUserSyncs repoints DbHelper to tb_a; it is restored below to
                // sync tb_b a second time.
                string tb_b = dal.DbHelper.connectionString;
                FirstUserSyncs("tb_a", messages);
                // A successful sync is expected to write Boss.TBdate.
                Assert.NotEqual("", TestEnv.Scalar("select TBdate from Boss"));
                Assert.Equal("0", TestEnv.Scalar(NotSynced));

                dal.DbHelper.connectionString = tb_b;
                Assert.Equal("同步成功！", Sync(messages));
                // The list was shared by all three syncs, so this proves none of them showed a
                // message box.
                Assert.Empty(messages);
                Assert.Equal("工资", TestEnv.Scalar("select typeName from shouzhitype where typeID='T1'"));
                Assert.Equal("超市", TestEnv.Scalar("select name from DataZDMX where mxID='000100'"));
                Assert.Equal("C:\\现金", TestEnv.Scalar("select accountname from account where accountID='A1'"));
                Assert.Equal("8000.00", TestEnv.Scalar("select incomemoney from income where ID='I1' and typeID='T1' and account='A1'"));
                Assert.NotEqual("", TestEnv.Scalar("select TBdate from Boss"));
                Assert.Equal("0", TestEnv.Scalar(NotSynced));
                server.Kill();
            }
        }

        [Fact]
        public void 别的用户已有的键改号后本地及引用随之改()
        {
            TestEnv.Prepare();
            using (Process server = TestEnv.StartServer("127.0.0.12"))
            {
                List<string> messages = new List<string>();
                FirstUserSyncs("rn_a", messages);

                // A second user whose database holds the same keys that user 1 has already
                // uploaded, plus budget and bankaccount rows referring to them.
                DebugFoldClass.Userid = "2";
                TestEnv.Database("rn_b");
                dal.DbHelper.ExecuteSql(Rows + "update Users set ServerID='2';" +
                    "insert into budget(ID,shouzhitype) values('B1','T1');" +
                    "insert into bankaccount(ID,accountID,khjb) values('K1','A1','000100');");
                Assert.Equal("同步成功！", Sync(messages));
                Assert.Empty(messages);
                // group_concat returns a single value, so each table now holds only the renumbered
                // row. Here a "1" is appended to each key: T1 becomes T11, A1 becomes A11 and
                // 000100 becomes 0001001.
                Assert.Equal("T11", TestEnv.Scalar("select group_concat(typeID) from shouzhitype"));
                Assert.Equal("0001001", TestEnv.Scalar("select group_concat(mxID) from DataZDMX"));
                Assert.Equal("A11", TestEnv.Scalar("select group_concat(accountID) from account"));
                // The income row's own ID and its three references are all renamed together.
                Assert.Equal("I11 T11 A11 0001001", TestEnv.Scalar("select concat_ws(' ',ID,typeID,account,shangjia) from income"));
                Assert.Equal("T11", TestEnv.Scalar("select shouzhitype from budget"));
                Assert.Equal("A11 0001001", TestEnv.Scalar("select concat_ws(' ',accountID,khjb) from bankaccount"));
                server.Kill();
            }
        }

        [Fact]
        public void 服务器报错时第一段停止且TBdate不变()
        {
            TestEnv.Prepare();
            using (Process server = TestEnv.StartServer("127.0.0.13"))
            {
                // An empty user id, together with an old TBdate, is the case in which the test
                // expects the server to report an error.
                DebugFoldClass.Userid = "";
                TestEnv.Database("tb_err");
                dal.DbHelper.ExecuteSql(Rows + "update Boss set TBdate='2026-01-01 00:00:00';");
                List<string> messages = new List<string>();
                Assert.Equal("同步失败！", Sync(messages));
                // Exactly one message is expected, coming from the first stage, whose text starts
                // with "typeup or".
                Assert.Single(messages);
                Assert.StartsWith("typeup or", messages[0]);
                Assert.Equal("2026-01-01 00:00:00", TestEnv.Scalar("select TBdate from Boss"));
                // All four rows stay unflagged, so nothing after the failing stage marked anything
                // as synced.
                Assert.Equal("4", TestEnv.Scalar(NotSynced));
                server.Kill();
            }
        }

        [Fact]
        public void 未选同步内容时提示且不发请求()
        {
            TestEnv.Prepare();
            // 此地址没有服务器：发出任何请求都会另有提示
            DebugFoldClass.ServerIP = "127.0.0.19";
            List<string> messages = new List<string>();
            // With the checkbox cleared, the label keeps its initial prompt text.
            Assert.Equal("请点击开始同步，进行数据同步。", Sync(messages, false));
            Assert.Equal(new[] { "请至少选择一个同步的内容！" }, messages);
        }
    }
}
