namespace norneto.Properties
{
    /// <summary>
    /// 强类型资源类（Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("norneto.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 同步中的加载动画（空白占位图）
        /// </summary>
        internal static global::System.Drawing.Bitmap loading
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("loading"); }
        }

        /// <summary>
        /// 附件添加按钮图（空白占位图）
        /// </summary>
        internal static global::System.Drawing.Bitmap FJAdd
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FJAdd"); }
        }

        /// <summary>
        /// 附件删除按钮图（空白占位图）
        /// </summary>
        internal static global::System.Drawing.Bitmap FJDel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FJDel"); }
        }
    }
}
