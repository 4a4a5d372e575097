using System.Drawing;
using System.Windows.Forms;

namespace ZallaTra
{
    /// <summary>
    /// A drawing tool of the editor; frmHUB hands it the left-button mouse events of the picture
    /// </summary>
    public abstract class Tool
    {
        /// <summary>
        /// Ends any typing in a text box before the tool acts
        /// </summary>
        public virtual void OnMouseDown(frmHUB hub, MouseEventArgs e)
        {
            hub.lblFocusDummy.Focus();
        }

        public virtual void OnMouseMove(frmHUB hub, MouseEventArgs e)
        {
        }

        public virtual void OnMouseUp(frmHUB hub, MouseEventArgs e)
        {
        }
    }

    /// <summary>
    /// A click selects the top shape under the cursor, a drag moves the selection
    /// </summary>
    public class PointerTool : Tool
    {
        private Point last;

        public override void OnMouseDown(frmHUB hub, MouseEventArgs e)
        {
            base.OnMouseDown(hub, e);
            last = e.Location;
            hub.GraphicsList.UnselectAll();

            // Index 0 is the newest shape, the one drawn on top.
            for (int i = 0; i < hub.GraphicsList.Count; i++)
            {
                if (hub.GraphicsList[i].HitTest(e.Location))
                {
                    hub.GraphicsList[i].Selected = true;
                    break;
                }
            }
            hub.Refresh();
        }

        public override void OnMouseMove(frmHUB hub, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            foreach (DrawObject d in hub.GraphicsList.GetSelected())
                d.Move(e.X - last.X, e.Y - last.Y);
            last = e.Location;
            hub.Refresh();
        }
    }

    /// <summary>
    /// A drag draws a new shape, shown while dragging
    /// </summary>
    public abstract class ShapeTool : Tool
    {
        protected DrawObject shape;

        protected abstract DrawObject CreateShape();

        public override void OnMouseDown(frmHUB hub, MouseEventArgs e)
        {
            base.OnMouseDown(hub, e);
            shape = CreateShape();
            shape.Points.Add(e.Location);
            shape.Points.Add(e.Location);
            hub.GraphicsList.Add(shape);
        }

        public override void OnMouseMove(frmHUB hub, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || shape == null)
                return;

            shape.DragTo(e.Location);
            hub.Refresh();
        }

        public override void OnMouseUp(frmHUB hub, MouseEventArgs e)
        {
            shape = null;
            hub.Refresh();
        }
    }

    public class RectangleTool : ShapeTool
    {
        protected override DrawObject CreateShape()
        {
            return new DrawRectangle();
        }
    }

    public class ArrowTool : ShapeTool
    {
        protected override DrawObject CreateShape()
        {
            return new DrawArrow();
        }
    }

    public class PenTool : ShapeTool
    {
        protected override DrawObject CreateShape()
        {
            return new DrawPen();
        }
    }

    /// <summary>
    /// A drag draws the crop frame, and the release cuts the picture to it
    /// </summary>
    public class CropTool : ShapeTool
    {
        protected override DrawObject CreateShape()
        {
            return new DrawCrop();
        }

        public override void OnMouseUp(frmHUB hub, MouseEventArgs e)
        {
            Rectangle r = shape.Rectangle;
            shape = null;

            // A click without a drag has nothing to cut; its empty frame is dropped.
            if (r.Width > 0 && r.Height > 0)
                hub.Crop();
            else
                hub.GraphicsList.DeleteAtIndex(0);
            hub.Refresh();
        }
    }

    /// <summary>
    /// A click places a text box on the picture; what is typed there is the text's shape
    /// </summary>
    public class TextTool : Tool
    {
        public override void OnMouseDown(frmHUB hub, MouseEventArgs e)
        {
            base.OnMouseDown(hub, e);
            TextBox box = new TextBox();
            DrawText text = new DrawText(box, e.Location);

            box.Location = e.Location;
            box.Font = text.Font;
            box.ForeColor = text.Color;
            box.BorderStyle = BorderStyle.None;
            box.Width = 200;
            // Once typing ends the box goes, and the text is drawn on the picture like the
            // other shapes.
            box.LostFocus += delegate { box.Visible = false; hub.Refresh(); };
            // panelFill holds the scroll panel, whose picture box takes the text box.
            ((ScrollPanel)hub.panelFill.Controls[0]).InternalBox.Controls.Add(box);
            hub.GraphicsList.Add(text);
            box.Focus();
        }
    }
}
