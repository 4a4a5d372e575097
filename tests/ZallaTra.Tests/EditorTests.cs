/*
 * Drives the editor form by raising mouse events directly on its picture box, then checks the
 * shapes in GraphicsList and the pixels of FinalImage. Drag sends one press, one move and one
 * release, so each shape sees only a start and an end point.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZallaTra.Tests
{
    public class EditorTests
    {
        static readonly int Red = Color.Red.ToArgb();
        static readonly int White = Color.White.ToArgb();

        static frmHUB Open()
        {
            // Set before the hub is made, because each new shape copies currentPen's colour and
            // width when it is constructed.
            frmHUB.currentPen = new Pen(Color.Red, 4);
            frmHUB hub = new frmHUB(Ui.Filled(Color.White));
            hub.Show();
            return hub;
        }

        static PictureBox Picture(frmHUB hub)
        {
            return ((ScrollPanel)hub.panelFill.Controls[0]).InternalBox;
        }

        /// <summary>
        /// With the pencil, the line gets the points start, start and end: two from the press and
        /// one added by the single move.
        /// </summary>
        static void Drag(frmHUB hub, frmHUB.ToolNum tool, int x1, int y1, int x2, int y2)
        {
            hub.ToolIndex = tool;
            Ui.Raise(Picture(hub), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Ui.Raise(Picture(hub), "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            Ui.Raise(Picture(hub), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        [Fact]
        public void EachToolDrawsInThePenColourIntoFinalImage()
        {
            using (frmHUB hub = Open())
            {
                Drag(hub, frmHUB.ToolNum.RECT, 20, 20, 80, 80);
                Drag(hub, frmHUB.ToolNum.ARROW, 100, 20, 180, 20);
                Drag(hub, frmHUB.ToolNum.PENCIL, 100, 150, 180, 150);
                Drag(hub, frmHUB.ToolNum.TEXT, 20, 100, 20, 100);
                // The text box that TextTool added is the picture box's first child. Setting its
                // Text gives the DrawText its content.
                Picture(hub).Controls[0].Text = "WWW";

                Bitmap image = (Bitmap)hub.FinalImage;
                // (20,50) lies on the rectangle's left edge and (50,50) inside it, which a
                // DrawRectangle leaves unfilled.
                Assert.Equal(Red, image.GetPixel(20, 50).ToArgb());
                Assert.Equal(White, image.GetPixel(50, 50).ToArgb());
                Assert.Equal(Red, image.GetPixel(140, 20).ToArgb());
                Assert.Equal(Red, image.GetPixel(140, 150).ToArgb());
                // Any strongly red, weakly green pixel in the area below the click counts as text,
                // since the exact glyph pixels depend on font rendering.
                bool text = false;
                for (int x = 20; x < 60; x++)
                    for (int y = 100; y < 120; y++)
                        text |= image.GetPixel(x, y).R > 200 && image.GetPixel(x, y).G < 100;
                Assert.True(text);
            }
        }

        [Fact]
        public void PointerSelectsTheTopShapeMovesItAndDeleteRemovesIt()
        {
            using (frmHUB hub = Open())
            {
                Drag(hub, frmHUB.ToolNum.RECT, 20, 20, 80, 80);
                Drag(hub, frmHUB.ToolNum.RECT, 40, 40, 120, 120);

                // The press at (60,60) hits both rectangles. Index 0 is the newer one, so only it
                // is selected, and the 10-pixel move shifts its box from (40,40) to (50,40).
                Drag(hub, frmHUB.ToolNum.POINTER, 60, 60, 70, 60);
                Assert.True(hub.GraphicsList[0].Selected);
                Assert.False(hub.GraphicsList[1].Selected);
                Assert.Equal(new Rectangle(50, 40, 80, 80), hub.GraphicsList[0].Rectangle);
                Assert.Equal(new Rectangle(20, 20, 60, 60), hub.GraphicsList[1].Rectangle);

                // A press outside every hit area clears the selection. The moved box's hit area,
                // inflated by 4/2+2 = 4, ends at x 134.
                Drag(hub, frmHUB.ToolNum.POINTER, 190, 190, 190, 190);
                Assert.Equal(0, hub.GraphicsList.SelectionCount);

                // (25,25) lies only in the older rectangle, since the moved one's hit area starts
                // at x 46, so Delete removes index 1.
                Drag(hub, frmHUB.ToolNum.POINTER, 25, 25, 25, 25);
                Message msg = new Message();
                // ProcessCmdKey is protected on Form, so reflection calls it the way a Delete key
                // press would arrive.
                typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(hub, new object[] { msg, Keys.Delete });
                Assert.Equal(1, hub.GraphicsList.Count);
                Assert.Equal(new Rectangle(50, 40, 80, 80), hub.GraphicsList[0].Rectangle);
            }
        }

        [Fact]
        public void CropCutsThePictureAndEveryShapeStaysOnWhatItMarked()
        {
            using (frmHUB hub = Open())
            {
                // The crop frame from (90,90) to (150,150) gives a 60x60 picture and shifts the
                // shapes by (-90,-90). The newer rectangle at (10,10) ends at (-80,-80), the older
                // one at (100,100) ends at (10,10), and the frame itself is gone.
                Drag(hub, frmHUB.ToolNum.RECT, 100, 100, 120, 120);
                Drag(hub, frmHUB.ToolNum.RECT, 10, 10, 20, 20);
                Drag(hub, frmHUB.ToolNum.CROP, 90, 90, 150, 150);

                Bitmap image = (Bitmap)hub.FinalImage;
                Assert.Equal(new Size(60, 60), image.Size);
                Assert.Equal(2, hub.GraphicsList.Count);
                Assert.Equal(new Point(-80, -80), hub.GraphicsList[0].Rectangle.Location);
                Assert.Equal(new Point(10, 10), hub.GraphicsList[1].Rectangle.Location);
                Assert.Equal(Red, image.GetPixel(10, 15).ToArgb());
                Assert.Equal(White, image.GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void CropClickWithoutDragLeavesThePicture()
        {
            using (frmHUB hub = Open())
            {
                // A click leaves a zero-size frame, which CropTool deletes without cutting, so the
                // picture keeps its 200x200 size.
                Drag(hub, frmHUB.ToolNum.CROP, 90, 90, 90, 90);

                Assert.Equal(0, hub.GraphicsList.Count);
                Assert.Equal(new Size(200, 200), hub.FinalImage.Size);
            }
        }
    }
}
