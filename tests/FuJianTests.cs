/*
 * Tests the attachment box JMFuJianEX, as shown on FrmMain for income record I1 and on its own for
 * an account. They cover adding files through the browse button and file dialog, opening them,
 * deleting them, reporting missing files and cleanup when the form closes unsaved. Prepare creates
 * a fresh database whose income row lists attachment names joined by '#', and recreates the Pick
 * folder from which files are chosen. The expected names show that stored files in
 * TestEnv.ImageDir are named as record ID, then a two-digit number, then the original name; the
 * number goes past any file of that name already in the folder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace norneto.Tests
{
    public class FuJianTests
    {
        /// <summary>
        /// Folder holding the source files offered in the file dialog; it is separate from
        /// ImageDir, where the box copies attachments.
        /// </summary>
        static string Pick = Path.Combine(Path.GetTempPath(), "norneto-pick");

        /// <summary>
        /// 新的测试库与程序目录，收支记录 I1 的附件字段为 beizhutwo；返回用户可选文件的目录
        /// </summary>
        static void Prepare(string db, string beizhutwo)
        {
            TestEnv.Prepare();
            TestEnv.Database(db);
            dal.DbHelper.ExecuteSql("insert into income(ID,beizhutwo,AlterDate) values('I1','" + beizhutwo + "','2026-12-01 08:00:00')");
            if (Directory.Exists(Pick))
            {
                Directory.Delete(Pick, true);
            }
            Directory.CreateDirectory(Pick);
        }

        /// <summary>
        /// A .png gets a real 4x4 image so it can be loaded as a picture; any other name gets its
        /// own name as text.
        /// </summary>
        static string NewFile(string name)
        {
            string path = Path.Combine(Pick, name);
            if (name.EndsWith(".png"))
            {
                new Bitmap(4, 4).Save(path, ImageFormat.Png);
            }
            else
            {
                File.WriteAllText(path, name);
            }
            return path;
        }

        /// <summary>
        /// 单击附件框的浏览按钮并在文件对话框中选定 path，返回出现的提示
        /// </summary>
        static List<string> Add(JMFuJianEX box, string path)
        {
            // The browse control is a PictureBox with no PerformClick, so Click raises its event;
            // the file dialog that opens is filled with path by Choose.
            return TestEnv.Run(() => TestEnv.Click(TestEnv.Field<PictureBox>(box, "jm_pb_LiuLan")), f => TestEnv.Choose(f, path));
        }

        static ComboBox List(JMFuJianEX box)
        {
            return TestEnv.Field<ComboBox>(box, "jm_cbox_FuJian");
        }

        [Fact]
        public void 添加时版本号递增_拒绝已列出的名字_最多三个()
        {
            Prepare("fj_add", "");
            // An existing I101发票.png forces the next copy of the same name to get number 02.
            File.WriteAllText(Path.Combine(TestEnv.ImageDir, "I101发票.png"), "旧");
            using (FrmMain frm = new FrmMain("I1"))
            {
                frm.Show();
                JMFuJianEX box = TestEnv.Field<JMFuJianEX>(frm, "jmFuJianEX1");
                string png = NewFile("发票.png");
                Assert.Empty(Add(box, png));
                Assert.Equal("I102发票.png", box.Text);
                Assert.True(File.Exists(Path.Combine(TestEnv.ImageDir, "I102发票.png")));
                // AddText lists only the names added in this session, not those already in the
                // record.
                Assert.Equal(new[] { "I102发票.png" }, box.AddText);

                // Choosing the same file again is rejected with a message, and nothing is added.
                Assert.Equal(new[] { "不可重复添加附件!" }, Add(box, png));
                Assert.Empty(Add(box, NewFile("a.txt")));
                Assert.Empty(Add(box, NewFile("b.txt")));
                // A fourth attachment is refused; Text joins the three accepted names with '#', in
                // the order they were added.
                Assert.Equal(new[] { "最多支持3条附件!" }, Add(box, NewFile("c.txt")));
                Assert.Equal("I102发票.png#I101a.txt#I101b.txt", box.Text);
                // Marked saved so closing keeps the added files, unlike the unsaved-close test at
                // the end.
                frm.IsSaved = true;
            }
        }

        [Fact]
        public void 打开图片_坏图显示加载失败_文档不进查看窗体()
        {
            // Three attachments: a valid image, a .png whose content is text, and a document.
            Prepare("fj_open", "I101好.png#I101坏.png#I101说明.txt");
            new Bitmap(4, 4).Save(Path.Combine(TestEnv.ImageDir, "I101好.png"), ImageFormat.Png);
            File.WriteAllText(Path.Combine(TestEnv.ImageDir, "I101坏.png"), "不是图片");
            File.WriteAllText(Path.Combine(TestEnv.ImageDir, "I101说明.txt"), "文档");
            using (FrmMain frm = new FrmMain("I1"))
            {
                frm.Show();
                ComboBox list = List(TestEnv.Field<JMFuJianEX>(frm, "jmFuJianEX1"));
                List<string> shown = new List<string>();
                // The lambda runs synchronously inside Run, so each selection sees the current i.
                // Selecting an entry opens FrmCKFuJian for images; the handler records either
                // "picture shown" or the failure label, then closes the viewer.
                for (int i = 0; i < 3; i++)
                {
                    TestEnv.Run(() => list.SelectedIndex = i, delegate (Form f)
                    {
                        FrmCKFuJian ck = f as FrmCKFuJian;
                        if (ck != null)
                        {
                            PictureBox pb = TestEnv.Field<PictureBox>(ck, "pb_FuJian");
                            shown.Add(pb.Visible && pb.Image != null ? "图片" : TestEnv.Field<Label>(ck, "lbl_ShiBai").Text);
                            ck.Close();
                        }
                    });
                }
                // Only two entries: selecting the .txt opened no viewer form.
                Assert.Equal(new[] { "图片", "加载失败" }, shown);
            }
        }

        [Fact]
        public void 删除选中的附件()
        {
            Prepare("fj_del", "I101a.txt#I101b.txt");
            File.WriteAllText(Path.Combine(TestEnv.ImageDir, "I101a.txt"), "a");
            File.WriteAllText(Path.Combine(TestEnv.ImageDir, "I101b.txt"), "b");
            using (FrmMain frm = new FrmMain("I1"))
            {
                frm.Show();
                JMFuJianEX box = TestEnv.Field<JMFuJianEX>(frm, "jmFuJianEX1");
                List(box).SelectedIndex = 0;
                // Deleting the selected entry shows no message, removes the file from ImageDir and
                // drops its name from Text.
                Assert.Empty(TestEnv.Run(() => TestEnv.Click(TestEnv.Field<PictureBox>(box, "jm_pb_QingChu"))));
                Assert.False(File.Exists(Path.Combine(TestEnv.ImageDir, "I101a.txt")));
                Assert.Equal("I101b.txt", box.Text);

                Assert.Empty(Add(box, NewFile("c.txt")));
                List(box).SelectedIndex = 1;
                // Removing the entry at index 1 is expected to empty AddText to null, so that
                // entry is the one added in this session.
                TestEnv.Run(() => TestEnv.Click(TestEnv.Field<PictureBox>(box, "jm_pb_QingChu")));
                Assert.Null(box.AddText);
            }
        }

        [Fact]
        public void 丢失的附件导出追加到文件_关闭时从收支记录去掉()
        {
            // The record lists two files but only one exists, so opening the form is expected to
            // raise FrmFuJian listing the missing one.
            Prepare("fj_lost", "I101有.txt#I101缺.txt");
            File.WriteAllText(Path.Combine(TestEnv.ImageDir, "I101有.txt"), "有");
            string export = Path.Combine(Pick, "附件丢失.txt");
            // Pre-filled so the test can check that export appends to the file rather than
            // overwriting it.
            File.WriteAllText(export, "上次导出的很长的一行附件名称.txt\n");
            List<string> lost = new List<string>();
            using (FrmMain frm = new FrmMain("I1"))
            {
                TestEnv.Run(frm.Show, delegate (Form f)
                {
                    FrmFuJian fj = f as FrmFuJian;
                    // The timer hands the form over on every tick while it is visible; the Count
                    // check makes the handler act only once.
                    if (fj != null && lost.Count == 0)
                    {
                        lost.Add((string)TestEnv.Field<DataGridView>(fj, "jm_dgv_FuJian").Rows[0].Cells[0].Value);
                        // Export opens a folder dialog, which Choose answers with Pick, so the
                        // names go to 附件丢失.txt in that folder.
                        TestEnv.Run(() => TestEnv.Field<Button>(fj, "jm_btn_DaoChu").PerformClick(), d => TestEnv.Choose(d, Pick));
                        fj.Close();
                    }
                });
                // After FrmFuJian closes, the box keeps only the file that exists.
                Assert.Equal("I101有.txt", TestEnv.Field<JMFuJianEX>(frm, "jmFuJianEX1").Text);
            }
            Assert.Equal(new[] { "I101缺.txt" }, lost);
            // Carriage returns are removed so the comparison does not depend on the line endings
            // written.
            Assert.Equal("上次导出的很长的一行附件名称.txt\nI101缺.txt\n", File.ReadAllText(export).Replace("\r", ""));
            Assert.Equal("I101有.txt", TestEnv.Scalar("select beizhutwo from income where ID='I1'"));
            // The record change is saved with AccFlag set to 'Update'.
            Assert.Equal("Update", TestEnv.Scalar("select AccFlag from income where ID='I1'"));
        }

        [Fact]
        public void 账户的丢失附件关闭时从账户记录去掉()
        {
            Prepare("fj_acc", "");
            dal.DbHelper.ExecuteSql("insert into account(accountID,beizhuone) values('A1','A101缺.png')");
            // A box used without a host form, pointed at account A1's beizhuone field instead of
            // income.
            JMFuJianEX box = new JMFuJianEX();
            box.FjType = "account";
            box.AccountID = "A1";
            bool closed = false;
            TestEnv.Run(() => box.FillFuJian("A101缺.png"), delegate (Form f)
            {
                if (f is FrmFuJian)
                {
                    f.Close();
                    // closed records whether Close hid the form at once; if it did not, Dispose
                    // removes it so Run can finish, and the assertion below fails.
                    closed = !f.Visible;
                    if (!closed)
                    {
                        f.Dispose();
                    }
                }
            });
            Assert.True(closed);
            // Closing the missing-file list clears the missing name from the account record.
            Assert.Equal("", TestEnv.Scalar("select beizhuone from account where accountID='A1'"));
        }

        [Fact]
        public void 未保存就关闭时删除本次添加的附件()
        {
            Prepare("fj_clean", "");
            using (FrmMain frm = new FrmMain("I1"))
            {
                frm.Show();
                Add(TestEnv.Field<JMFuJianEX>(frm, "jmFuJianEX1"), NewFile("a.txt"));
                Assert.True(File.Exists(Path.Combine(TestEnv.ImageDir, "I101a.txt")));
                // Closing without setting IsSaved is expected to delete the files added in this
                // session from ImageDir.
                frm.Close();
            }
            Assert.False(File.Exists(Path.Combine(TestEnv.ImageDir, "I101a.txt")));
        }
    }
}
