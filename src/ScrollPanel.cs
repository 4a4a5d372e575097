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
