using System.Drawing;
using System.Windows.Forms;

namespace ZallaTra
{
    /// <summary>
    /// A ToolStripButton that shows the current pen colour beside its image
    /// </summary>
    public class ColorPickerToolStripButton : ToolStripButton
    {
        public ColorPickerToolStripButton()
        {
            Padding = new Padding(0, 0, 12, 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(frmHUB.currentPen.Color))
                e.Graphics.FillRectangle(brush, Width - 11, 4, 8, Height - 8);
        }
    }
}
