namespace norneto
{
    partial class FrmMain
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
            this.jmFuJianEX1 = new norneto.JMFuJianEX();
            this.jm_btn_BaoCun = new JMControlsEx.JMButton();
            this.jm_btn_TongBu = new JMControlsEx.JMButton();
            this.SuspendLayout();
            // 
            // jmFuJianEX1
            // 
            this.jmFuJianEX1.Location = new System.Drawing.Point(20, 50);
            this.jmFuJianEX1.Name = "jmFuJianEX1";
            this.jmFuJianEX1.Size = new System.Drawing.Size(353, 39);
            this.jmFuJianEX1.TabIndex = 0;
            // 
            // jm_btn_BaoCun
            // 
            this.jm_btn_BaoCun.BackColor = System.Drawing.Color.White;
            this.jm_btn_BaoCun.ForeColor = System.Drawing.Color.Black;
            this.jm_btn_BaoCun.JMBaseColor = System.Drawing.Color.Gainsboro;
            this.jm_btn_BaoCun.JMBaseColorTwo = System.Drawing.Color.White;
            this.jm_btn_BaoCun.Location = new System.Drawing.Point(193, 105);
            this.jm_btn_BaoCun.Name = "jm_btn_BaoCun";
            this.jm_btn_BaoCun.Size = new System.Drawing.Size(80, 30);
            this.jm_btn_BaoCun.TabIndex = 1;
            this.jm_btn_BaoCun.Text = "保存";
            this.jm_btn_BaoCun.UseVisualStyleBackColor = false;
            this.jm_btn_BaoCun.Click += new System.EventHandler(this.jm_btn_BaoCun_Click);
            // 
            // jm_btn_TongBu
            // 
            this.jm_btn_TongBu.BackColor = System.Drawing.Color.White;
            this.jm_btn_TongBu.ForeColor = System.Drawing.Color.Black;
            this.jm_btn_TongBu.JMBaseColor = System.Drawing.Color.Gainsboro;
            this.jm_btn_TongBu.JMBaseColorTwo = System.Drawing.Color.White;
            this.jm_btn_TongBu.Location = new System.Drawing.Point(293, 105);
            this.jm_btn_TongBu.Name = "jm_btn_TongBu";
            this.jm_btn_TongBu.Size = new System.Drawing.Size(80, 30);
            this.jm_btn_TongBu.TabIndex = 2;
            this.jm_btn_TongBu.Text = "数据同步";
            this.jm_btn_TongBu.UseVisualStyleBackColor = false;
            this.jm_btn_TongBu.Click += new System.EventHandler(this.jm_btn_TongBu_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 165);
            this.Controls.Add(this.jm_btn_TongBu);
            this.Controls.Add(this.jm_btn_BaoCun);
            this.Controls.Add(this.jmFuJianEX1);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "norneto";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
        }

        private norneto.JMFuJianEX jmFuJianEX1;
        private JMControlsEx.JMButton jm_btn_BaoCun;
        private JMControlsEx.JMButton jm_btn_TongBu;
    }
}
