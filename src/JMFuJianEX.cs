/*
 * A WinForms user control that keeps up to three attachment files in the application's Image
 * folder and lists their stored names in a drop-down. FillFuJian loads a '#'-joined name string,
 * and Text returns the current items in that same format. The add button copies a chosen file in
 * under a name made of the account id, a two-digit version and the original file name. That name
 * is also appended to the combo box Tag, which AddText reads back. Picking an item opens it, and
 * the delete button removes both the file and the item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;

namespace norneto
{
    public partial class JMFuJianEX : UserControl
    {
        /// <summary>
        /// Base folder for every attachment; stored names are joined to it by plain concatenation,
        /// so they carry no directory part.
        /// </summary>
        private string fjPath = Application.StartupPath + "\\Image\\";

        private string fjType = "";
        [System.ComponentModel.Description("附件类别(账户、收支等等)")]
        public string FjType
        {
            get { return fjType; }
            set { fjType = value; }
        }

        /// <summary>
        /// Used as the prefix of stored names and passed to FrmFuJian; its length also sets where
        /// the duplicate check in jm_pb_LiuLan_Click cuts each item name.
        /// </summary>
        private string _accountID = "";
        public string AccountID
        {
            get { return _accountID; }
            set { _accountID = value; }
        }

        /// <summary>
        /// Only the getter is overridden; it returns the items joined by '#', the format FillFuJian
        /// splits.
        /// </summary>
        public override string Text
        {
            get
            {
                return GetFuJian();               
            }
        }

        /// <summary>
        /// 传入的实际附件
        /// </summary>
        public string[] AddText
        {
            get
            {
                // Tag gathers "name#" for each added file, e.g. "A01x.jpg#A01y.txt#"; trimming the
                // last '#' before splitting gives {"A01x.jpg","A01y.txt"} with no empty entry.
                if (jm_cbox_FuJian.Tag != null && jm_cbox_FuJian.Tag.ToString() != "")
                {
                    return jm_cbox_FuJian.Tag.ToString().TrimEnd(new char[]{'#'}).Split(new char[] {'#' });
                }
                else
                {
                    return null;
                }
            }
        }

        

        public JMFuJianEX()
        {
            InitializeComponent();

            jm_pb_LiuLan.Image = new Get_VIP_Info().FJAdd;
            jm_pb_QingChu.Image = new Get_VIP_Info().FJDel;

        }

        /// <summary>
        /// 清空附件
        /// </summary>
        public void Clear()
        {
            // Resetting Tag also empties what AddText reports, not just the visible list.
            jm_cbox_FuJian.Tag = null;
            jm_cbox_FuJian.Text = "";
            jm_cbox_FuJian.Items.Clear();
        }

       /// <summary>
       /// 加载附件信息
       /// </summary>
       /// <param name="_value">要加载的附件</param>
        public void FillFuJian(string _value)
        {
            // An empty string adds nothing, and existing items are never removed here, so loading
            // twice without Clear appends to the list.
            if (_value != "")
            {
                bool ishasfj = false;

                List<string> fjlist = new List<string>();
                // Names found under fjPath go straight into the list; missing ones are gathered
                // for one dialog after the loop. Tag is not touched, so loaded names do not show
                // up in AddText.
                foreach (string _FuJian in _value.Split(new char[] {'#'}))
                {
                    //附件不存在
                    if (!System.IO.File.Exists(fjPath + _FuJian))
                    {
                        ishasfj = true;

                        fjlist.Add(_FuJian);
                    }
                    else
                    {
                        jm_cbox_FuJian.Items.Add(_FuJian);
                    }
                }

                //存在缺失的附件
                if (ishasfj)
                {
                    // The missing names, account id and category go to FrmFuJian in a single modal
                    // dialog.
                    FrmFuJian _frmFJ = new FrmFuJian(fjlist, _accountID, fjType);
                    _frmFJ.ShowDialog();
                }
            }
            
        }

        /// <summary>
        /// 判断附件类型
        /// 图片or 文本
        /// </summary>
        /// <param name="_value">附件</param>
        /// <returns>true文本，false图片</returns>
        private bool PDFuJianType(string _value)
        {
            //文件拓展名
            string l_value = Path.GetExtension(_value).ToLower();
            // The extension is lowercased first, so ".DOCX" also counts as a document; every other
            // extension, images included, returns false.
            if (l_value == ".doc" || l_value == ".docx" || l_value == ".txt" || l_value == ".xls" || l_value == ".xlsx")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        private void jm_cbox_FuJian_SelectedIndexChanged(object sender, EventArgs e)
        {
            //当附件下拉列表选择附件的时候，打开该附件
            if (jm_cbox_FuJian.SelectedIndex > -1)
            {
                if (jm_cbox_FuJian.Text.Trim() != "")
                {
                    // True means a document opened through its associated program. Everything else
                    // is shown as an image.
                    //文本  打开文件
                    if (PDFuJianType(jm_cbox_FuJian.Text))
                    {
                        try
                        {
                            // Opens the file with its associated program; any failure is swallowed
                            // without a message.
                            Process.Start(fjPath + jm_cbox_FuJian.Text.Trim());
                        }
                        catch
                        { }
                    }
                    else
                    {

                        FrmCKFuJian _show;
                        try
                        {
                            _show = new FrmCKFuJian(fjPath + jm_cbox_FuJian.Text.Trim());
                            _show.ShowDialog();
                            _show.Dispose();
                        }
                        catch
                        {
                            // If building or showing the viewer for the file throws, an empty
                            // viewer is shown after LoadShiBai instead.
                            _show = new FrmCKFuJian();
                            _show.LoadShiBai();
                            _show.ShowDialog();
                            _show.Dispose();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 添加附件
        /// </summary>
        private void jm_pb_LiuLan_Click(object sender, EventArgs e)
        {
            // The limit counts all items, loaded or added, and is checked before the file dialog
            // opens.
            if (jm_cbox_FuJian.Items.Count == 3)
            {
                MessageBoxJ.Show("最多支持3条附件!");
                return;
            }

            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Title = "选择文件";
            openFile.Filter = "图片|*.JPG;*.JPEG;*.JPE;*.JFIF;*.bmp;*.PNG"
                                +"|文件|*.DOC;*.DOCX;*.TXT;*.XLS;*.XLSX";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                //附件名字 账户名称 
                string _FuJianMinc = "";

                //版本编数
                string _BBBS = "01";

                //附件名字
                _FuJianMinc = _accountID + _BBBS + Path.GetFileName(openFile.FileName);

                //查看是否有重复保存的附件
                DirectoryInfo di = new DirectoryInfo(fjPath);
                // Only files starting with the account id are scanned. Example: account "A", file
                // "x.jpg" gives "A01x.jpg"; if that exists it becomes "A02x.jpg" and i = -1
                // restarts the scan, because a file already passed may match the new name. The
                // loop ends after a full pass with no match.
                FileInfo[] files = di.GetFiles(_accountID + "*", SearchOption.TopDirectoryOnly);

                //循环附件名
                for (int i = 0; i < files.Length; i++)
                {
                    //名字匹配
                    if (_FuJianMinc == files[i].Name)
                    {
                        //版本编数加1
                        _BBBS = (Convert.ToInt32(_BBBS) + 1).ToString("00");

                        //更换文件新名字
                        _FuJianMinc = _accountID + _BBBS + Path.GetFileName(openFile.FileName);

                        //重新查看附件
                        i = -1;
                    }
                }

                //判断是否在其中附件类型重复
                for (int i = 0; i < jm_cbox_FuJian.Items.Count; i++)
                {
                    // Each stored name begins with the account id and a two-digit version, so both
                    // are dropped before comparing with the chosen file's name.
                    if (jm_cbox_FuJian.Items[i].ToString().Substring(_accountID.Length + 2) == Path.GetFileName(openFile.FileName))
                    {
                        MessageBoxJ.Show("不可重复添加附件!");
                        return;
                    }
                }


                // Copy comes before Items.Add, so if it throws (for instance because the target
                // exists or the source is locked) the list and Tag stay unchanged and only the
                // message is shown.
                try
                {
                    //复制到指定文件
                    File.Copy(openFile.FileName, fjPath + _FuJianMinc);

                    //添加附件下拉列表
                    jm_cbox_FuJian.Items.Add(_FuJianMinc);

                    jm_cbox_FuJian.SelectedIndex = -1;

                    //附件tag值记录当前文件组拼名字
                    jm_cbox_FuJian.Tag = jm_cbox_FuJian.Tag + _FuJianMinc + "#";
                }
                catch 
                {
                    MessageBoxJ.Show("添加的附件正被使用，无法添加!");
                }
            }
        }

        /// <summary>
        /// 删除选中的附件
        /// </summary>
        private void jm_pb_QingChu_Click(object sender, EventArgs e)
        {
            if (jm_cbox_FuJian.Items.Count > 0)
            {
                //删除指定附件
                if (jm_cbox_FuJian.SelectedIndex > -1)
                {
                    // The file is deleted first; if that throws, the item and Tag are left as they
                    // were.
                    try
                    {
                        //删除附件
                        File.Delete(fjPath + jm_cbox_FuJian.Text);

                        //记录附件名称
                        string _Text = jm_cbox_FuJian.Text;

                        //删除附件下拉列表
                        jm_cbox_FuJian.Items.RemoveAt(jm_cbox_FuJian.SelectedIndex);

                        // Removes the "name#" entry from Tag; names loaded by FillFuJian were
                        // never in Tag, so for them Tag is unchanged.
                        if (jm_cbox_FuJian.Tag != null)
                            jm_cbox_FuJian.Tag = jm_cbox_FuJian.Tag.ToString().Replace(_Text + "#", "");
                    }
                    catch
                    {
                        MessageBoxJ.Show("要删除的附件正在使用，无法删除!");   
                    }
                }
            }
        }

        /// <summary>
        /// 获取附件
        /// </summary>
        /// <returns>附件地址</returns>
        private string GetFuJian()
        {
            //函数返回值
            string _return = "";

            // Joins with '#' and no trailing separator: three items give "a#b#c", and an empty
            // list gives "".
            for (int i = 0; i < jm_cbox_FuJian.Items.Count; i++)
            {
                if (i == 0)
                {
                    _return = jm_cbox_FuJian.Items[i].ToString();
                }
                else
                {
                    _return = _return + "#" + jm_cbox_FuJian.Items[i].ToString();
                }
            }
            return _return;
        }

        private void jm_cbox_FuJian_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

    }
}
