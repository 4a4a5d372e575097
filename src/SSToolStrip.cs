using System.Drawing;
using System.Windows.Forms;

namespace ZallaTra
{
    /// <summary>
    /// A ToolStrip that paints the button under the mouse, or a checked one, on CheckedColor with
    /// a StrokeColor border, and every button's border when AlwaysDrawStroke is set
    /// </summary>
    public class SSToolStrip : ToolStrip
    {
        public bool AlwaysDrawStroke { get; set; }
        public Color CheckedColor { get; set; }
        public Color StrokeColor { get; set; }

        /// <summary>
        /// Setting RenderMode replaces the renderer, so the stroke renderer is put back each time.
        /// </summary>
        protected override void OnRendererChanged(System.EventArgs e)
        {
            if (!(Renderer is StrokeRenderer))
                Renderer = new StrokeRenderer(this);
            base.OnRendererChanged(e);
        }

        private class StrokeRenderer : ToolStripSystemRenderer
        {
            private SSToolStrip strip;

            public StrokeRenderer(SSToolStrip strip)
            {
                this.strip = strip;
            }

            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
                bool active = e.Item.Selected || ((ToolStripButton)e.Item).Checked;

                if (active)
                    using (Brush brush = new SolidBrush(strip.CheckedColor))
                        e.Graphics.FillRectangle(brush, r);
                if (active || strip.AlwaysDrawStroke)
                    using (Pen pen = new Pen(strip.StrokeColor))
                        e.Graphics.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
            }
        }
    }
}
