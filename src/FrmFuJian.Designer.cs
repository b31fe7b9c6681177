namespace norneto
{
    partial class FrmFuJian
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.jm_dgv_FuJian = new JMControlsEx.JMDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jm_btn_DaoChu = new JMControlsEx.JMButton();
            this.jm_btn_Delete = new JMControlsEx.JMButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ofd = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.jm_dgv_FuJian)).BeginInit();
            this.SuspendLayout();
            // 
            // jm_dgv_FuJian
            // 
            this.jm_dgv_FuJian.AllowUserToAddRows = false;
            this.jm_dgv_FuJian.AllowUserToDeleteRows = false;
            this.jm_dgv_FuJian.AllowUserToOrderColumns = true;
            this.jm_dgv_FuJian.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jm_dgv_FuJian.BackgroundColor = System.Drawing.Color.White;
            this.jm_dgv_FuJian.ColumnHeaderColorBegin = System.Drawing.Color.White;
            this.jm_dgv_FuJian.ColumnHeaderColorEnd = System.Drawing.Color.Gainsboro;
            this.jm_dgv_FuJian.ColumnHeadersHeight = 30;
            this.jm_dgv_FuJian.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.jm_dgv_FuJian.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.jm_dgv_FuJian.Location = new System.Drawing.Point(18, 68);
            this.jm_dgv_FuJian.Name = "jm_dgv_FuJian";
            this.jm_dgv_FuJian.PrimaryRowcolorBegin = System.Drawing.Color.White;
            this.jm_dgv_FuJian.PrimaryRowcolorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(249)))), ((int)(((byte)(232)))));
            this.jm_dgv_FuJian.ReadOnly = true;
            this.jm_dgv_FuJian.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            this.jm_dgv_FuJian.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.jm_dgv_FuJian.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.Transparent;
            this.jm_dgv_FuJian.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Transparent;
            this.jm_dgv_FuJian.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.jm_dgv_FuJian.RowTemplate.Height = 23;
            this.jm_dgv_FuJian.SecondaryLength = 2;
            this.jm_dgv_FuJian.SecondaryRowColorBegin = System.Drawing.Color.White;
            this.jm_dgv_FuJian.SecondaryRowColorEnd = System.Drawing.Color.White;
            this.jm_dgv_FuJian.SelectedRowColor1 = System.Drawing.Color.White;
            this.jm_dgv_FuJian.SelectedRowColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.jm_dgv_FuJian.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.jm_dgv_FuJian.Size = new System.Drawing.Size(547, 371);
            this.jm_dgv_FuJian.SxColumnsIndex = null;
            this.jm_dgv_FuJian.SxColumnsIndexLen = null;
            this.jm_dgv_FuJian.TabIndex = 0;
            this.jm_dgv_FuJian.ZShowCaiDan = false;
            this.jm_dgv_FuJian.Zxmlname = null;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "丢失附件名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 350;
            // 
            // jm_btn_DaoChu
            // 
            this.jm_btn_DaoChu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.jm_btn_DaoChu.BackColor = System.Drawing.Color.White;
            this.jm_btn_DaoChu.ForeColor = System.Drawing.Color.Black;
            this.jm_btn_DaoChu.JMBaseColor = System.Drawing.Color.Gainsboro;
            this.jm_btn_DaoChu.JMBaseColorTwo = System.Drawing.Color.White;
            this.jm_btn_DaoChu.Location = new System.Drawing.Point(385, 458);
            this.jm_btn_DaoChu.Name = "jm_btn_DaoChu";
            this.jm_btn_DaoChu.Size = new System.Drawing.Size(80, 30);
            this.jm_btn_DaoChu.TabIndex = 1;
            this.jm_btn_DaoChu.Text = "导出到txt";
            this.jm_btn_DaoChu.UseVisualStyleBackColor = false;
            this.jm_btn_DaoChu.Click += new System.EventHandler(this.jm_btn_DaoChu_Click);
            // 
            // jm_btn_Delete
            // 
            this.jm_btn_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.jm_btn_Delete.BackColor = System.Drawing.Color.White;
            this.jm_btn_Delete.ForeColor = System.Drawing.Color.Black;
            this.jm_btn_Delete.JMBaseColor = System.Drawing.Color.Gainsboro;
            this.jm_btn_Delete.JMBaseColorTwo = System.Drawing.Color.White;
            this.jm_btn_Delete.Location = new System.Drawing.Point(485, 458);
            this.jm_btn_Delete.Name = "jm_btn_Delete";
            this.jm_btn_Delete.Size = new System.Drawing.Size(80, 30);
            this.jm_btn_Delete.TabIndex = 2;
            this.jm_btn_Delete.Text = "删除";
            this.jm_btn_Delete.UseVisualStyleBackColor = false;
            this.jm_btn_Delete.Click += new System.EventHandler(this.jm_btn_Delete_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(18, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "注：单击右上角关闭按钮，将会删除丢失的附件。";
            // 
            // FrmFuJian
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 543);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.jm_btn_Delete);
            this.Controls.Add(this.jm_btn_DaoChu);
            this.Controls.Add(this.jm_dgv_FuJian);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFuJian";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "附件丢失";
            this.Load += new System.EventHandler(this.FrmFuJian_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFuJian_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.jm_dgv_FuJian)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private JMControlsEx.JMDataGridView jm_dgv_FuJian;
        private JMControlsEx.JMButton jm_btn_Delete;
        private JMControlsEx.JMButton jm_btn_DaoChu;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog ofd;
    }
}
