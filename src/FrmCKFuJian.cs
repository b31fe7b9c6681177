/*
 * Shows one image file zoomed to fit a window titled with the file name. The path constructor
 * throws when the file cannot be opened or decoded, and LoadShiBai hides the picture and shows the
 * load-failed label instead.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace norneto
{
    /// <summary>
    /// 查看图片附件
    /// </summary>
    public partial class FrmCKFuJian : Form
    {
        public FrmCKFuJian()
        {
            InitializeComponent();
        }

        /// <param name="path">图片路径，不是图片时抛出异常</param>
        public FrmCKFuJian(string path) : this()
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (Image image = Image.FromStream(fs))
            {
                // The image is copied into a new Bitmap so the picture stays usable after the
                // stream and decoded image are disposed, which also frees the file.
                pb_FuJian.Image = new Bitmap(image);
            }
            Text = Path.GetFileName(path);
        }

        /// <summary>
        /// 加载失败
        /// </summary>
        public void LoadShiBai()
        {
            pb_FuJian.Visible = false;
            lbl_ShiBai.Visible = true;
        }
    }
}
