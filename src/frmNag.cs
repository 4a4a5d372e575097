/*
 * Offers to create an account, log in or skip. The choice is left in Action for the caller to read
 * after the form closes, and the don't-nag box is saved on close.
 */
using System;
using System.Windows.Forms;

namespace ZallaTra
{
    public partial class frmNag : Form
    {
        public enum FirstRunAction
        {
            NONE,
            LOGIN,
            CREATE
        }

        public frmNag()
        {
            InitializeComponent();
        }

        public FirstRunAction Action { get; set; }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            this.Action = FirstRunAction.CREATE;
            this.Close();
        }

        private void btnNotNow_Click(object sender, EventArgs e)
        {
            this.Action = FirstRunAction.NONE;
            this.Close();
        }

        /// <summary>
        /// Runs on every close path, including the window's close box, which leaves Action at its
        /// default NONE.
        /// </summary>
        private void frmNag_FormClosing(object sender, FormClosingEventArgs e)
        {
            AppSettings.AllowedToNag = !cbDontNag.Checked;
        }

        private void llLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Action = FirstRunAction.LOGIN;
            this.Close();
        }
    }
}
