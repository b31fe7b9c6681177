namespace norneto
{
    partial class JMFuJianEX
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.jm_pb_QingChu = new System.Windows.Forms.PictureBox();
            this.jm_cbox_FuJian = new JMControlsEx.JMComboBox();
            this.jm_pb_LiuLan = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.jm_pb_QingChu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jm_pb_LiuLan)).BeginInit();
            this.SuspendLayout();
            // 
            // jm_pb_QingChu
            // 
            this.jm_pb_QingChu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jm_pb_QingChu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jm_pb_QingChu.Location = new System.Drawing.Point(333, 0);
            this.jm_pb_QingChu.Name = "jm_pb_QingChu";
            this.jm_pb_QingChu.Size = new System.Drawing.Size(20, 20);
            this.jm_pb_QingChu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.jm_pb_QingChu.TabIndex = 299;
            this.jm_pb_QingChu.TabStop = false;
            this.jm_pb_QingChu.Click += new System.EventHandler(this.jm_pb_QingChu_Click);
            // 
            // jm_cbox_FuJian
            // 
            this.jm_cbox_FuJian.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.jm_cbox_FuJian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jm_cbox_FuJian.FormattingEnabled = true;
            this.jm_cbox_FuJian.Location = new System.Drawing.Point(0, 0);
            this.jm_cbox_FuJian.Name = "jm_cbox_FuJian";
            this.jm_cbox_FuJian.Size = new System.Drawing.Size(302, 20);
            this.jm_cbox_FuJian.TabIndex = 297;
            this.jm_cbox_FuJian.SelectedIndexChanged += new System.EventHandler(this.jm_cbox_FuJian_SelectedIndexChanged);
            this.jm_cbox_FuJian.KeyDown += new System.Windows.Forms.KeyEventHandler(this.jm_cbox_FuJian_KeyDown);
            // 
            // jm_pb_LiuLan
            // 
            this.jm_pb_LiuLan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jm_pb_LiuLan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jm_pb_LiuLan.Location = new System.Drawing.Point(308, 0);
            this.jm_pb_LiuLan.Name = "jm_pb_LiuLan";
            this.jm_pb_LiuLan.Size = new System.Drawing.Size(20, 20);
            this.jm_pb_LiuLan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.jm_pb_LiuLan.TabIndex = 298;
            this.jm_pb_LiuLan.TabStop = false;
            this.jm_pb_LiuLan.Click += new System.EventHandler(this.jm_pb_LiuLan_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 300;
            this.label1.Text = "注：附件不支持数据同步";
            this.label1.Visible = false;
            // 
            // JMFuJianEX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.jm_pb_QingChu);
            this.Controls.Add(this.jm_cbox_FuJian);
            this.Controls.Add(this.jm_pb_LiuLan);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "JMFuJianEX";
            this.Size = new System.Drawing.Size(353, 39);
            ((System.ComponentModel.ISupportInitialize)(this.jm_pb_QingChu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jm_pb_LiuLan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox jm_pb_QingChu;
        private JMControlsEx.JMComboBox jm_cbox_FuJian;
        private System.Windows.Forms.PictureBox jm_pb_LiuLan;
        private System.Windows.Forms.Label label1;

    }
}
