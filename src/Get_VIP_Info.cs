/*
 * Exposes the attachment add and delete button images from the program's embedded resources as
 * instance properties.
 */
using System.Drawing;

namespace norneto
{
    public class Get_VIP_Info
    {
        /// <summary>
        /// 附件添加按钮图
        /// </summary>
        public Image FJAdd
        {
            get { return Properties.Resources.FJAdd; }
        }

        /// <summary>
        /// 附件删除按钮图
        /// </summary>
        public Image FJDel
        {
            get { return Properties.Resources.FJDel; }
        }
    }
}
