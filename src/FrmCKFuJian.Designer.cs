namespace norneto
{
    partial class FrmCKFuJian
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
            this.pb_FuJian = new System.Windows.Forms.PictureBox();
            this.lbl_ShiBai = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FuJian)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_FuJian
            // 
            this.pb_FuJian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_FuJian.Name = "pb_FuJian";
            this.pb_FuJian.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_FuJian.TabIndex = 0;
            this.pb_FuJian.TabStop = false;
            // 
            // lbl_ShiBai
            // 
            this.lbl_ShiBai.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_ShiBai.Name = "lbl_ShiBai";
            this.lbl_ShiBai.TabIndex = 1;
            this.lbl_ShiBai.Text = "加载失败";
            this.lbl_ShiBai.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_ShiBai.Visible = false;
            // 
            // FrmCKFuJian
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.lbl_ShiBai);
            this.Controls.Add(this.pb_FuJian);
            this.Name = "FrmCKFuJian";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看附件";
            ((System.ComponentModel.ISupportInitialize)(this.pb_FuJian)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pb_FuJian;
        private System.Windows.Forms.Label lbl_ShiBai;
    }
}
