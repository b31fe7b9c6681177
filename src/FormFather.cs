/*
 * Base form for the program's windows, built on FormEx. On Load it applies a stored skin, either a
 * background image with an optional back color or a plain color. The skin button opens Frm_Skin as
 * a modal dialog owned by this form. On closing, if a JMFuJianEX control has been assigned and
 * IsSaved is still false, every file named in its AddText list is deleted from the Image folder
 * under the startup path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using JMControlsEx;

namespace norneto
{
    public partial class FormFather : FormEx
    {
        /// <summary>
        /// When this is false at closing time, the files listed by jmcboFJ are deleted; true keeps
        /// them.
        /// </summary>
        private bool _isSaved;

        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }
        /// <summary>
        /// Stays null unless assigned through JmcboFJ, and null skips the file cleanup on closing
        /// entirely.
        /// </summary>
        private JMFuJianEX jmcboFJ = null;

        public JMFuJianEX JmcboFJ
        {
            get { return jmcboFJ; }
            set { jmcboFJ = value; }
        }
        public FormFather()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The image branch takes precedence: a non-empty Image value wins even if Color is set.
        /// Any value that is empty leaves the designer's RoyalBlue in place.
        /// </summary>
        protected virtual void LoadSkin()
        {
            SkinImageOrColor skin = new SkinImageOrColor();
            string skinImage = skin.Fun_GetSkinValue("Image");
            if (!string.IsNullOrEmpty(skinImage))
            {
                string imageColor = skin.Fun_GetSkinValue("ImageColor");
                if (!string.IsNullOrEmpty(imageColor))
                {
                    this.BackColor = ColorTranslator.FromHtml(imageColor);
                }
                // ImageColor is applied first so its color shows around or behind the stretched
                // image.
                this.BackgroundImage = skin.Fun_StringToByte(skinImage);

            }
            else
            {
                string skinColor = skin.Fun_GetSkinValue("Color");
                if (!string.IsNullOrEmpty(skinColor))
                {
                    this.BackColor = ColorTranslator.FromHtml(skinColor);
                }
            }
        }

        private void FormFather_SizeChanged(object sender, EventArgs e)
        {
        }

        private void FormFather_SkinClick()
        {
            Frm_Skin frm = new Frm_Skin();
            frm.Owner = this;
            frm.ShowDialog();
        }

        private void FormFather_Load(object sender, EventArgs e)
        {
            LoadSkin();
        }

        /// <summary>
        /// Example: AddText holding "a.jpg" deletes StartupPath\Image\a.jpg; names whose file no
        /// longer exists are skipped.
        /// </summary>
        private void FormFather_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (jmcboFJ != null && !IsSaved)
            {
                if (jmcboFJ.AddText != null)
                {
                    foreach (string newFileName in jmcboFJ.AddText)
                    {

                        string path = Application.StartupPath + "\\Image\\" + newFileName;
                        if (File.Exists(path))
                        {
                            // Any failure from File.Delete is swallowed, so the remaining files
                            // are still tried and the form still closes.
                            try
                            {
                                File.Delete(path);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
