/*
 * Runs Program.Main without arguments against a database holding income records I2 and I1. Inside
 * the first main window it picks a temp file through the attachment box's browse picture and
 * clicks save. It then checks the stored attachment text, the file in the Image folder and the
 * user ID that Main read.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace norneto.Tests
{
    public class FrmMainTests
    {
        [Fact]
        public void 主窗口保存附件框列出的附件到记录()
        {
            TestEnv.Prepare();
            // Removing the folder makes the test depend on Main recreating it, which the final
            // File.Exists check needs.
            Directory.Delete(TestEnv.ImageDir);
            TestEnv.Database("main");
            dal.DbHelper.ExecuteSql("insert into income(ID,AlterDate) values('I2',''),('I1','')");
            string file = Path.Combine(Path.GetTempPath(), "收据.txt");
            File.WriteAllText(file, "收据");
            bool done = false;
            // Program is internal and Main is private, so Main is found by reflection on the
            // assembly that holds FrmMain.
            MethodInfo main = typeof(FrmMain).Assembly.GetType("norneto.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            TestEnv.Run(() => main.Invoke(null, new object[] { new string[0] }), delegate (Form f)
            {
                // The done flag makes the handler act on the first FrmMain only, so later form
                // events do not repeat the steps.
                if (f is FrmMain && !done)
                {
                    done = true;
                    JMFuJianEX box = TestEnv.Field<JMFuJianEX>(f, "jmFuJianEX1");
                    TestEnv.Run(() => TestEnv.Click(TestEnv.Field<PictureBox>(box, "jm_pb_LiuLan")), d => TestEnv.Choose(d, file));
                    TestEnv.Field<Button>(f, "jm_btn_BaoCun").PerformClick();
                    f.Close();
                }
            });
            // I1 is expected rather than I2 because, without an argument, Program opens the first
            // ID in ascending order.
            Assert.Equal("I101收据.txt", TestEnv.Scalar("select beizhutwo from income where ID='I1'"));
            Assert.True(File.Exists(Path.Combine(TestEnv.ImageDir, "I101收据.txt")));
            Assert.Equal("1", DebugFoldClass.Userid);
        }
    }
}
