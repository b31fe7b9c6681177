/*
 * Main window for one income record. On load it fills the attachment box from the record's
 * beizhutwo column. The save button writes the box's Text back to that column and sets IsSaved.
 * The sync button opens FrmTongBu as a modal dialog and disposes it once it closes.
 */
using System;
using MySqlConnector;

namespace norneto
{
    /// <summary>
    /// 主窗口：一条收支记录的附件，保存，数据同步
    /// </summary>
    public partial class FrmMain : FormFather
    {
        /// <param name="id">收支记录的ID</param>
        public FrmMain(string id)
        {
            InitializeComponent();
            jmFuJianEX1.FjType = "income";
            jmFuJianEX1.AccountID = id;
            JmcboFJ = jmFuJianEX1;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // GetSingle gives "" when no income row has this ID or its beizhutwo is NULL, so the
            // box is filled with empty text.
            jmFuJianEX1.FillFuJian(dal.DbHelper.GetSingle("select beizhutwo from income where ID=@ID", new MySqlParameter("@ID", jmFuJianEX1.AccountID)));
        }

        //保存附件到记录
        private void jm_btn_BaoCun_Click(object sender, EventArgs e)
        {
            dal.DbHelper.ExecuteSql("update income set beizhutwo=@beizhutwo where ID=@ID", new MySqlParameter("@beizhutwo", jmFuJianEX1.Text), new MySqlParameter("@ID", jmFuJianEX1.AccountID));
            IsSaved = true;
        }

        //数据同步
        private void jm_btn_TongBu_Click(object sender, EventArgs e)
        {
            using (FrmTongBu frm = new FrmTongBu())
            {
                frm.ShowDialog(this);
            }
        }
    }
}
