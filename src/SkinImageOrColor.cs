/*
 * Reads and writes skin settings as value attributes of appSettings add elements in Config.xml
 * beside the executable. It also turns stored Base64 image text back into an Image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace norneto
{
    /// <summary>
    /// 皮肤：图片、图片周围的颜色或颜色，存于 Config.xml
    /// </summary>
    public class SkinImageOrColor
    {
        private string path = Application.StartupPath + "\\Config.xml";

        /// <summary>
        /// 读皮肤值（Image、ImageColor、Color），没有时为 ""
        /// </summary>
        public string Fun_GetSkinValue(string name)
        {
            return XmlHelper.Read(path, "/configuration/appSettings/add[@key='" + name + "']", "value");
        }

        public void Fun_SetSkinValue(string name, string value)
        {
            // This only sets value on an existing add element with this key. A missing key or a
            // missing Config.xml makes XmlHelper.Insert throw.
            XmlHelper.Insert(path, "/configuration/appSettings/add[@key='" + name + "']", "", "value", value);
        }

        /// <summary>
        /// 存储的图片文本（Base64）转回图片
        /// </summary>
        public Image Fun_StringToByte(string value)
        {
            // The MemoryStream is left open because an Image made from a stream reads from it for
            // as long as the image lives.
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(value)));
        }
    }
}
