/*
 * Shows the missing attachment names for one record and lets the user export them to a text file.
 * On close, it removes those names from the record's stored attachment list in the database. The
 * constructor keeps the names, the record ID and a type string, and Load fills the grid. The
 * Delete button and the window's own close button both go through FormClosing, which runs FJDelete
 * and keeps the form open if the update fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using JMControlsEx;

namespace norneto
{
    public partial class FrmFuJian : FormFather
    {
        /// <summary>
        /// The constructor replaces this list with the caller's list instance; it does not make a
        /// copy.
        /// </summary>
        List<string> lis = new List<string>();
        string BianHao = "";

        public FrmFuJian(List<string> _Lis, string _ID,string _type)
        {
            InitializeComponent();
            lis = _Lis;
            BianHao = _ID;
            // FJType serves as the table name in the update statement and also picks which column
            // holds the attachments.
            FJType = _type;
        }


        void Fill()
        {
            this.jm_dgv_FuJian.Rows.Clear();
            // All rows are added at once and then filled by index. An empty list leaves the grid
            // empty.
            this.jm_dgv_FuJian.Rows.Add(lis.Count);
            for (int i = 0; i < lis.Count; i++)
            {
                this.jm_dgv_FuJian.Rows[i].Cells["Column1"].Value = lis[i];
            }
        }

        private void FrmFuJian_Load(object sender, EventArgs e)
        {
            Fill();
        }

        //导出
        string FJType;
        private void jm_btn_DaoChu_Click(object sender, EventArgs e)
        {
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // If the file already exists it is appended to, so repeated exports add more
                // lines.
                if (!File.Exists(ofd.SelectedPath+"\\附件丢失.txt"))
                {
                    FileStream fs1 = new FileStream(ofd.SelectedPath + "\\附件丢失.txt", FileMode.Create, FileAccess.Write);//创建写入文件
                    StreamWriter sw = new StreamWriter(fs1);
                    for (int i = 0; i < lis.Count; i++)
                    {
                        sw.WriteLine(lis[i]);//开始写入值
                    }
                    sw.Close();
                    fs1.Close();//关闭文件
                }
                else
                {
                    FileStream fs1 = new FileStream(ofd.SelectedPath + "\\附件丢失.txt", FileMode.Append, FileAccess.Write);//创建写入文件
                    StreamWriter sw = new StreamWriter(fs1);
                    for (int i = 0; i < lis.Count; i++)
                    {
                        sw.WriteLine(lis[i]);//开始写入值
                    }
                    sw.Close();
                }
            }
        }

        private static string SqlEscape(string value)
        {
            // Doubles single quotes so the value can sit inside the quoted SQL literals built
            // below. Null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        private bool FJDelete()
        {
            dal.income income = new dal.income();
            string uptsql = "";
            string id = SqlEscape(BianHao);
            // Type "account" reads and writes beizhuone, keyed by accountID. Any other type uses
            // beizhutwo, keyed by ID.
            if (FJType == "account")
            {
                string oldfj = new dal.account().AccountZD("beizhuone", "where accountID='" + id + "'");
                string newfj = Fun_Get_NewFJ(oldfj);
                uptsql = "update " + FJType + " set beizhuone='" + SqlEscape(newfj) + "',AlterDate='" + DateHelper.GetDate() + "',AccFlag='" + ClikeType.Update + "' where accountID='" + id + "'";
            }
            else
            {
                string oldfj = income.selectsz("beizhutwo", "where ID='" + id + "'");
                string newfj = Fun_Get_NewFJ(oldfj);
                uptsql = "update " + FJType + " set beizhutwo='" + SqlEscape(newfj) + "',AlterDate='" + DateHelper.GetDate() + "',AccFlag='" + ClikeType.Update + "' where ID='" + id + "'";
            }
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The whole update statement is passed as the dictionary key, with a null value.
            dic.Add(uptsql, null);
            return income.IncomeAdd(dic);
        }

        /// <summary>
        /// 从原本附件列表中删除不需要的附件名获取新的附件列表
        /// </summary>
        /// <param name="oldFJ"></param>
        /// <returns></returns>
        private string Fun_Get_NewFJ(string oldFJ)
        {
            // Names are separated by '#'. With old value 'a.jpg#b.jpg#c.jpg' and 'b.jpg' in the
            // list, 'b.jpg#' matches and the result is 'a.jpg#c.jpg'. A last entry such as 'c.jpg'
            // has no trailing '#', so '#c.jpg' is removed instead.
            string newfj = oldFJ;
            for (int i = 0; i < lis.Count; i++)
            {
                if (newfj.Contains(lis[i] + "#"))
                {
                    newfj = newfj.Replace(lis[i] + "#", "");
                }
                else if (newfj.Contains(lis[i]))
                {
                    newfj = newfj.Replace("#" + lis[i], "").Replace(lis[i], "");
                }
            }
            return newfj;
        }
        //删除
        private void jm_btn_Delete_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmFuJian_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close on a failed update keeps the form open so the user can try
            // again.
            if (FJDelete())
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

    }
}
