namespace ZallaTra
{
    partial class frmNag
    {
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnNotNow;
        private System.Windows.Forms.CheckBox cbDontNag;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAccntInfo;
        private System.Windows.Forms.Label lblHaveAccount;
        private System.Windows.Forms.Label lblZallaTra;
        private System.Windows.Forms.LinkLabel llLogin;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNag));
            this.lblZallaTra = new System.Windows.Forms.Label();
            this.lblAccntInfo = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnNotNow = new System.Windows.Forms.Button();
            this.lblHaveAccount = new System.Windows.Forms.Label();
            this.llLogin = new System.Windows.Forms.LinkLabel();
            this.cbDontNag = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblZallaTra
            // 
            resources.ApplyResources(this.lblZallaTra, "lblZallaTra");
            this.lblZallaTra.Name = "lblZallaTra";
            // 
            // lblAccntInfo
            // 
            resources.ApplyResources(this.lblAccntInfo, "lblAccntInfo");
            this.lblAccntInfo.Name = "lblAccntInfo";
            // 
            // btnCreate
            // 
            this.btnCreate.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnNotNow
            // 
            this.btnNotNow.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnNotNow, "btnNotNow");
            this.btnNotNow.Name = "btnNotNow";
            this.btnNotNow.UseVisualStyleBackColor = true;
            this.btnNotNow.Click += new System.EventHandler(this.btnNotNow_Click);
            // 
            // lblHaveAccount
            // 
            resources.ApplyResources(this.lblHaveAccount, "lblHaveAccount");
            this.lblHaveAccount.Name = "lblHaveAccount";
            // 
            // llLogin
            // 
            resources.ApplyResources(this.llLogin, "llLogin");
            this.llLogin.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llLogin.LinkColor = System.Drawing.Color.SteelBlue;
            this.llLogin.Name = "llLogin";
            this.llLogin.TabStop = true;
            this.llLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llLogin_LinkClicked);
            // 
            // cbDontNag
            // 
            resources.ApplyResources(this.cbDontNag, "cbDontNag");
            this.cbDontNag.Name = "cbDontNag";
            this.cbDontNag.UseVisualStyleBackColor = true;
            // 
            // frmNag
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbDontNag);
            this.Controls.Add(this.llLogin);
            this.Controls.Add(this.lblHaveAccount);
            this.Controls.Add(this.btnNotNow);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.lblAccntInfo);
            this.Controls.Add(this.lblZallaTra);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmNag";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNag_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
