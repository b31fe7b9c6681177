/*
 * Changes the owner window's skin and stores the choice in Config.xml. The constructor adds one
 * 40×40 button for each of six preset colours. A colour click clears the stored image settings,
 * stores the colour as HTML text and repaints the owner at once. An image pick stores the file as
 * Base64 together with the owner's current back colour, then sets it as the owner's background.
 * Owner must be set before either click, since both handlers use it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace norneto
{
    /// <summary>
    /// 换肤：选颜色或图片，保存后立即应用到 Owner
    /// </summary>
    public partial class Frm_Skin : Form
    {
        SkinImageOrColor skin = new SkinImageOrColor();

        public Frm_Skin()
        {
            InitializeComponent();
            Color[] colors = { Color.RoyalBlue, Color.SeaGreen, Color.Firebrick, Color.DarkOrange, Color.MediumPurple, Color.DimGray };
            foreach (Color color in colors)
            {
                Button btn = new Button();
                btn.BackColor = color;
                btn.Size = new Size(40, 40);
                btn.Click += new EventHandler(btn_Color_Click);
                flp_Color.Controls.Add(btn);
            }
        }

        //选颜色
        private void btn_Color_Click(object sender, EventArgs e)
        {
            Color color = ((Button)sender).BackColor;
            skin.Fun_SetSkinValue("Image", "");
            skin.Fun_SetSkinValue("ImageColor", "");
            skin.Fun_SetSkinValue("Color", ColorTranslator.ToHtml(color));
            Owner.BackgroundImage = null;
            Owner.BackColor = color;
        }

        //选图片，连同图片周围显示的颜色一起保存
        private void btn_Image_Click(object sender, EventArgs e)
        {
            if (ofd_Image.ShowDialog() == DialogResult.OK)
            {
                string value = Convert.ToBase64String(File.ReadAllBytes(ofd_Image.FileName));
                // Decoding the Base64 text back into an image happens before any setting is
                // written, so a file that is not an image throws here and leaves Config.xml
                // unchanged.
                Image image = skin.Fun_StringToByte(value);
                skin.Fun_SetSkinValue("Image", value);
                skin.Fun_SetSkinValue("ImageColor", ColorTranslator.ToHtml(Owner.BackColor));
                Owner.BackgroundImage = image;
            }
        }
    }
}
