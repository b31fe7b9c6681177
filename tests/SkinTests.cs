/*
 * Tests the skin chooser: a colour or image picked in Frm_Skin is applied to the open FormFather
 * and to forms opened afterwards, FrmTongBu included. Skin opens a FormFather and clicks 17 px
 * left of its right edge and 15 px down, the point the tests use for the skin marker. It then
 * passes the Frm_Skin that appears to the caller's action and closes it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace norneto.Tests
{
    public class SkinTests
    {
        /// <summary>
        /// 打开一个 FormFather 窗口，单击标题条的换肤标记，在 Frm_Skin 中操作后关闭
        /// </summary>
        static FormFather Skin(System.Action<Form> choose)
        {
            FormFather frm = new FormFather();
            frm.Show();
            // OnMouseClick is protected, so it is invoked by reflection to simulate the click at a
            // chosen point.
            MethodInfo onMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            TestEnv.Run(() => onMouseClick.Invoke(frm, new object[] { new MouseEventArgs(MouseButtons.Left, 1, frm.ClientSize.Width - 17, 15, 0) }), delegate (Form f)
            {
                if (f is Frm_Skin)
                {
                    choose(f);
                    f.Close();
                }
            });
            return frm;
        }

        [Fact]
        public void 选的颜色用于之后打开的窗口()
        {
            TestEnv.Prepare();
            using (FormFather frm = new FormFather())
            {
                frm.Show();
                // After Prepare the default colour is RoyalBlue. Colours are compared by ToArgb
                // because Color equality also compares whether the colour is named.
                Assert.Equal(Color.RoyalBlue.ToArgb(), frm.BackColor.ToArgb());
            }
            // The second button in the colour panel is expected to pick SeaGreen.
            using (FormFather frm = Skin(f => ((Button)TestEnv.Field<FlowLayoutPanel>(f, "flp_Color").Controls[1]).PerformClick()))
            {
                Assert.Equal(Color.SeaGreen.ToArgb(), frm.BackColor.ToArgb());
            }
            using (FormFather frm = new FormFather())
            {
                frm.Show();
                Assert.Equal(Color.SeaGreen.ToArgb(), frm.BackColor.ToArgb());
            }
        }

        [Fact]
        public void 选的图片连同颜色用于之后打开的窗口()
        {
            TestEnv.Prepare();
            string png = Path.Combine(Path.GetTempPath(), "norneto-skin.png");
            new Bitmap(7, 5).Save(png, ImageFormat.Png);
            using (FormFather frm = Skin(delegate (Form f)
            {
                ((Button)TestEnv.Field<FlowLayoutPanel>(f, "flp_Color").Controls[1]).PerformClick();
                // A nested Run answers the file dialog opened by the image button while Frm_Skin
                // is still being handled.
                TestEnv.Run(() => TestEnv.Field<Button>(f, "btn_Image").PerformClick(), d => TestEnv.Choose(d, png));
            }))
            {
                // The odd 7x5 size identifies the chosen image.
                Assert.Equal(new Size(7, 5), frm.BackgroundImage.Size);
            }
            using (FrmTongBu frm = new FrmTongBu())
            {
                frm.Show();
                // A form of another class opened later gets both the image and the colour.
                Assert.Equal(new Size(7, 5), frm.BackgroundImage.Size);
                Assert.Equal(Color.SeaGreen.ToArgb(), frm.BackColor.ToArgb());
            }
        }
    }
}
