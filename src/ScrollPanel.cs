using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZallaTra
{
    /// <summary>
    /// A scrolling panel that shows PanelImage at full size in InternalBox
    /// </summary>
    public class ScrollPanel : Panel
    {
        public ScrollPanel()
        {
            AutoScroll = true;
            InternalBox = new PictureBox();
            InternalBox.SizeMode = PictureBoxSizeMode.AutoSize;
            Controls.Add(InternalBox);
        }

        /// <summary>
        /// Mono's Invalidate(true) reaches only a control's own children, so a Refresh of the form
        /// would leave the picture as it was; the box is invalidated with the panel's parent.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Disposing the form takes the panel out of its parent, which leaves Parent null.
            if (Parent != null)
                Parent.Invalidated += delegate { InternalBox.Invalidate(); };
        }

        public PictureBox InternalBox { get; private set; }

        public Image PanelImage
        {
            get { return InternalBox.Image; }
            set { InternalBox.Image = value; }
        }

        /// <summary>
        /// Replaces PanelImage with the given part of it
        /// </summary>
        public void CropImage(int x, int y, int width, int height)
        {
            Bitmap cropped = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(cropped))
                g.DrawImage(PanelImage, new Rectangle(0, 0, width, height), new Rectangle(x, y, width, height), GraphicsUnit.Pixel);
            PanelImage = cropped;
        }
    }
}
