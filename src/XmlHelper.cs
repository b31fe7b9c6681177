/*
 * Reads and changes XML files by XPath through XmlDocument. Every call loads the whole file from
 * disk, and Insert and CreateXML write it back, so nothing is cached between calls.
 */
using System.IO;
using System.Xml;

namespace norneto
{
    public class XmlHelper
    {
        /// <summary>
        /// 读节点的属性值，attribute 为空时读节点文本；文件、节点或属性不存在时为 ""
        /// </summary>
        public static string Read(string path, string node, string attribute)
        {
            // A missing file reads as "", just like a missing node or attribute, so callers cannot
            // tell these cases apart.
            if (!File.Exists(path))
            {
                return "";
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNode xn = doc.SelectSingleNode(node);
            if (xn == null)
            {
                return "";
            }
            // An empty attribute name reads the node's InnerText, which joins the text of all its
            // descendants.
            if (attribute == "")
            {
                return xn.InnerText;
            }
            XmlAttribute xa = xn.Attributes[attribute];
            return xa == null ? "" : xa.Value;
        }

        /// <summary>
        /// element 不为空时在节点下加子元素（带属性 attribute，attribute 为空时为文本）；
        /// element 为空时在节点本身设置属性；然后保存
        /// </summary>
        public static void Insert(string path, string node, string element, string attribute, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // Unlike Read, this tolerates no gaps. Load throws on a missing file, a node that is
            // not found fails at its first use, and the cast throws when the XPath selects a
            // non-element such as an attribute.
            XmlElement xn = (XmlElement)doc.SelectSingleNode(node);
            if (element == "")
            {
                xn.SetAttribute(attribute, value);
            }
            else
            {
                XmlElement xe = doc.CreateElement(element);
                if (attribute == "")
                {
                    xe.InnerText = value;
                }
                else
                {
                    xe.SetAttribute(attribute, value);
                }
                // Each call appends a new child, so repeating a call with the same element adds
                // duplicates.
                xn.AppendChild(xe);
            }
            doc.Save(path);
        }

        /// <summary>
        /// 新建根为 DataGridViewColumns 的文件
        /// </summary>
        public static void CreateXML(string path)
        {
            // Any existing file at path is overwritten with a UTF-8 declaration and an empty
            // DataGridViewColumns root.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(doc.CreateElement("DataGridViewColumns"));
            doc.Save(path);
        }
    }
}
