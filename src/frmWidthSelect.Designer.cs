namespace ZallaTra
{
    partial class frmWidthSelect
    {
        private System.Windows.Forms.Button btnOK;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TrackBar trackbarWidth;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWidthSelect));
            this.trackbarWidth = new System.Windows.Forms.TrackBar();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // trackbarWidth
            // 
            resources.ApplyResources(this.trackbarWidth, "trackbarWidth");
            this.trackbarWidth.Maximum = 20;
            this.trackbarWidth.Minimum = 1;
            this.trackbarWidth.Name = "trackbarWidth";
            this.trackbarWidth.Value = 1;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmWidthSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.trackbarWidth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmWidthSelect";
            ((System.ComponentModel.ISupportInitialize)(this.trackbarWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
