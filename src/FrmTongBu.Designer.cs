namespace norneto
{
    partial class FrmTongBu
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
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.jm_btn_tongbu = new JMControlsEx.JMButton();
            this.label2 = new System.Windows.Forms.Label();
            this.jm_ckbox_sz = new JMControlsEx.JMCheckBox();
            this.jm_ckbox_ass = new JMControlsEx.JMCheckBox();
            this.jm_ckbox_gp = new JMControlsEx.JMCheckBox();
            this.jm_ckbox_quanxuan = new JMControlsEx.JMCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(77, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请点击开始同步，进行数据同步。";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = global::norneto.Properties.Resources.loading;
            this.pictureBox1.Location = new System.Drawing.Point(152, 163);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // jm_btn_tongbu
            // 
            this.jm_btn_tongbu.BackColor = System.Drawing.Color.White;
            this.jm_btn_tongbu.ForeColor = System.Drawing.Color.Black;
            this.jm_btn_tongbu.JMBaseColor = System.Drawing.Color.Gainsboro;
            this.jm_btn_tongbu.JMBaseColorTwo = System.Drawing.Color.White;
            this.jm_btn_tongbu.Location = new System.Drawing.Point(132, 211);
            this.jm_btn_tongbu.Name = "jm_btn_tongbu";
            this.jm_btn_tongbu.Size = new System.Drawing.Size(75, 25);
            this.jm_btn_tongbu.TabIndex = 2;
            this.jm_btn_tongbu.Text = "开始同步";
            this.jm_btn_tongbu.UseVisualStyleBackColor = false;
            this.jm_btn_tongbu.Click += new System.EventHandler(this.jm_btn_tongbu_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(19, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "同步内容";
            // 
            // jm_ckbox_sz
            // 
            this.jm_ckbox_sz.AutoSize = true;
            this.jm_ckbox_sz.BackColor = System.Drawing.Color.White;
            this.jm_ckbox_sz.Checked = true;
            this.jm_ckbox_sz.CheckState = System.Windows.Forms.CheckState.Checked;
            this.jm_ckbox_sz.ForeColor = System.Drawing.Color.Black;
            this.jm_ckbox_sz.Location = new System.Drawing.Point(4, 4);
            this.jm_ckbox_sz.Name = "jm_ckbox_sz";
            this.jm_ckbox_sz.Size = new System.Drawing.Size(120, 16);
            this.jm_ckbox_sz.TabIndex = 4;
            this.jm_ckbox_sz.Text = "收支、转账、借贷";
            this.jm_ckbox_sz.UseVisualStyleBackColor = false;
            this.jm_ckbox_sz.ZBorderColor = System.Drawing.Color.Gray;
            this.jm_ckbox_sz.Click += new System.EventHandler(this.jm_ckbox_sz_Click);
            // 
            // jm_ckbox_ass
            // 
            this.jm_ckbox_ass.AutoSize = true;
            this.jm_ckbox_ass.BackColor = System.Drawing.Color.White;
            this.jm_ckbox_ass.Enabled = false;
            this.jm_ckbox_ass.ForeColor = System.Drawing.Color.Black;
            this.jm_ckbox_ass.Location = new System.Drawing.Point(130, 4);
            this.jm_ckbox_ass.Name = "jm_ckbox_ass";
            this.jm_ckbox_ass.Size = new System.Drawing.Size(48, 16);
            this.jm_ckbox_ass.TabIndex = 5;
            this.jm_ckbox_ass.Text = "资产";
            this.jm_ckbox_ass.UseVisualStyleBackColor = false;
            this.jm_ckbox_ass.ZBorderColor = System.Drawing.Color.Gray;
            this.jm_ckbox_ass.Click += new System.EventHandler(this.jm_ckbox_sz_Click);
            // 
            // jm_ckbox_gp
            // 
            this.jm_ckbox_gp.AutoSize = true;
            this.jm_ckbox_gp.BackColor = System.Drawing.Color.White;
            this.jm_ckbox_gp.Enabled = false;
            this.jm_ckbox_gp.ForeColor = System.Drawing.Color.Black;
            this.jm_ckbox_gp.Location = new System.Drawing.Point(181, 4);
            this.jm_ckbox_gp.Name = "jm_ckbox_gp";
            this.jm_ckbox_gp.Size = new System.Drawing.Size(48, 16);
            this.jm_ckbox_gp.TabIndex = 6;
            this.jm_ckbox_gp.Text = "投资";
            this.jm_ckbox_gp.UseVisualStyleBackColor = false;
            this.jm_ckbox_gp.ZBorderColor = System.Drawing.Color.Gray;
            this.jm_ckbox_gp.Click += new System.EventHandler(this.jm_ckbox_sz_Click);
            // 
            // jm_ckbox_quanxuan
            // 
            this.jm_ckbox_quanxuan.AutoSize = true;
            this.jm_ckbox_quanxuan.BackColor = System.Drawing.Color.White;
            this.jm_ckbox_quanxuan.Checked = true;
            this.jm_ckbox_quanxuan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.jm_ckbox_quanxuan.ForeColor = System.Drawing.Color.Black;
            this.jm_ckbox_quanxuan.Location = new System.Drawing.Point(281, 96);
            this.jm_ckbox_quanxuan.Name = "jm_ckbox_quanxuan";
            this.jm_ckbox_quanxuan.Size = new System.Drawing.Size(48, 16);
            this.jm_ckbox_quanxuan.TabIndex = 7;
            this.jm_ckbox_quanxuan.Text = "全选";
            this.jm_ckbox_quanxuan.UseVisualStyleBackColor = false;
            this.jm_ckbox_quanxuan.Visible = false;
            this.jm_ckbox_quanxuan.ZBorderColor = System.Drawing.Color.Gray;
            this.jm_ckbox_quanxuan.Click += new System.EventHandler(this.jm_ckbox_quanxuan_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.jm_ckbox_sz);
            this.panel1.Controls.Add(this.jm_ckbox_ass);
            this.panel1.Controls.Add(this.jm_ckbox_gp);
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(42, 92);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 24);
            this.panel1.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(19, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(247, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "注：所有同步数据，将不同步附件。";
            // 
            // FrmTongBu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 288);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.jm_ckbox_quanxuan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.jm_btn_tongbu);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTongBu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据同步";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTongBu_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private JMControlsEx.JMButton jm_btn_tongbu;
        private System.Windows.Forms.Label label2;
        private JMControlsEx.JMCheckBox jm_ckbox_sz;
        private JMControlsEx.JMCheckBox jm_ckbox_ass;
        private JMControlsEx.JMCheckBox jm_ckbox_gp;
        private JMControlsEx.JMCheckBox jm_ckbox_quanxuan;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
    }
}
