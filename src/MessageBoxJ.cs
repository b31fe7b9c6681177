/*
 * Shows text in a warning message box with one OK button and the 系统提示 caption.
 */
using System.Windows.Forms;

namespace norneto
{
    /// <summary>
    /// 系统提示框
    /// </summary>
    public class MessageBoxJ
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
