namespace norneto
{
    partial class Frm_Skin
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
            this.flp_Color = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Image = new System.Windows.Forms.Button();
            this.ofd_Image = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // flp_Color
            // 
            this.flp_Color.Location = new System.Drawing.Point(12, 12);
            this.flp_Color.Name = "flp_Color";
            this.flp_Color.Size = new System.Drawing.Size(300, 50);
            this.flp_Color.TabIndex = 0;
            // 
            // btn_Image
            // 
            this.btn_Image.Location = new System.Drawing.Point(12, 72);
            this.btn_Image.Name = "btn_Image";
            this.btn_Image.Size = new System.Drawing.Size(100, 25);
            this.btn_Image.TabIndex = 1;
            this.btn_Image.Text = "选择图片...";
            this.btn_Image.UseVisualStyleBackColor = true;
            this.btn_Image.Click += new System.EventHandler(this.btn_Image_Click);
            // 
            // ofd_Image
            // 
            this.ofd_Image.Filter = "图片|*.JPG;*.JPEG;*.JPE;*.JFIF;*.bmp;*.PNG";
            this.ofd_Image.Title = "选择图片";
            // 
            // Frm_Skin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 109);
            this.Controls.Add(this.btn_Image);
            this.Controls.Add(this.flp_Color);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Skin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "更换皮肤";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flp_Color;
        private System.Windows.Forms.Button btn_Image;
        private System.Windows.Forms.OpenFileDialog ofd_Image;
    }
}
