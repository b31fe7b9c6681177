// 替身：代替原作者的控件库 JMControlsEx（无法取得）。
// 只是 Windows Forms 控件的简单子类，只含 norneto 设置或调用的成员；颜色只保存不绘制。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JMControlsEx
{
    /// <summary>
    /// Declares the click delegate and control subclasses. FormEx draws a 14-pixel square 24 pixels
    /// from the right edge, centred in the caption strip (at the default 30, its top is at 8), and
    /// raises SkinClick for clicks inside it.
    /// </summary>
    public class JMDelegate
    {
        public delegate void ClickHandel();
    }

    /// <summary>
    /// 窗体：顶部 CaptionHeight 高的标题条右侧画一个换肤标记，单击它引发 SkinClick
    /// </summary>
    public class FormEx : Form
    {
        private int captionHeight = 30;

        public int CaptionHeight
        {
            get { return captionHeight; }
            set { captionHeight = value; Invalidate(); }
        }

        public event JMDelegate.ClickHandel SkinClick;

        private Rectangle SkinRect
        {
            get { return new Rectangle(ClientSize.Width - 24, (captionHeight - 14) / 2, 14, 14); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(ForeColor))
            {
                e.Graphics.DrawRectangle(pen, SkinRect);
                e.Graphics.FillRectangle(Brushes.White, Rectangle.Inflate(SkinRect, -4, -4));
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (SkinClick != null && SkinRect.Contains(e.Location))
            {
                SkinClick();
            }
        }
    }

    public class JMButton : Button
    {
        public Color JMBaseColor { get; set; }
        public Color JMBaseColorTwo { get; set; }
    }

    public class JMCheckBox : CheckBox
    {
        public Color ZBorderColor { get; set; }
    }

    public class JMComboBox : ComboBox
    {
    }

    public class JMDataGridView : DataGridView
    {
        public Color ColumnHeaderColorBegin { get; set; }
        public Color ColumnHeaderColorEnd { get; set; }
        public Color PrimaryRowcolorBegin { get; set; }
        public Color PrimaryRowcolorEnd { get; set; }
        public int SecondaryLength { get; set; }
        public Color SecondaryRowColorBegin { get; set; }
        public Color SecondaryRowColorEnd { get; set; }
        public Color SelectedRowColor1 { get; set; }
        public Color SelectedRowColor2 { get; set; }
        public string SxColumnsIndex { get; set; }
        public string SxColumnsIndexLen { get; set; }
        public bool ZShowCaiDan { get; set; }
        public string Zxmlname { get; set; }
    }

    public class JMTreeGridView : DataGridView
    {
        public string Zxmlname { get; set; }
    }
}
