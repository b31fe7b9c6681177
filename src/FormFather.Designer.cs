namespace norneto
{
    partial class FormFather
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFather));
            this.SuspendLayout();
            // 
            // FormFather
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.RoyalBlue;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CaptionHeight = 30;
            this.ClientSize = new System.Drawing.Size(1024, 728);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1024, 728);
            this.Name = "FormFather";
            this.Padding = new System.Windows.Forms.Padding(1, 30, 1, 30);
            this.Text = "FormFather";
            this.SkinClick += new JMControlsEx.JMDelegate.ClickHandel(this.FormFather_SkinClick);
            this.SizeChanged += new System.EventHandler(this.FormFather_SizeChanged);
            this.Load += new System.EventHandler(this.FormFather_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFather_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
