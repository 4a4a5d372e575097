/*
 * A dialog that picks a pen width from 1 to 20; PenWidth keeps the width passed in unless OK is
 * clicked.
 */
using System;
using System.Windows.Forms;

namespace ZallaTra
{
    public partial class frmWidthSelect : Form
    {
        public frmWidthSelect(int current)
        {
            InitializeComponent();
            // A value outside 1 to 20 makes the TrackBar setter throw.
            trackbarWidth.Value = current;
            this.PenWidth = current;
        }

        public int PenWidth { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.PenWidth = trackbarWidth.Value;
            this.DialogResult = DialogResult.OK;
        }
    }
}
