using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZallaTra
{
    /// <summary>
    /// A shape of the editor, held by GraphicsList. It takes frmHUB.currentPen's colour and width
    /// when made, and is defined by the points the mouse dragged through.
    /// </summary>
    public abstract class DrawObject
    {
        public bool Selected { get; set; }
        public Color Color { get; set; } = frmHUB.currentPen.Color;
        public float PenWidth { get; set; } = frmHUB.currentPen.Width;
        public List<Point> Points { get; } = new List<Point>();

        /// <summary>
        /// The box around all the points, whichever way they were dragged
        /// </summary>
        public virtual Rectangle Rectangle
        {
            get
            {
                int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
                foreach (Point p in Points)
                {
                    left = Math.Min(left, p.X);
                    top = Math.Min(top, p.Y);
                    right = Math.Max(right, p.X);
                    bottom = Math.Max(bottom, p.Y);
                }
                return Rectangle.FromLTRB(left, top, right, bottom);
            }
        }

        public abstract void Draw(Graphics g);

        /// <summary>
        /// Follows the mouse while the shape is dragged out; two-point shapes move their end
        /// </summary>
        public virtual void DragTo(Point p)
        {
            Points[Points.Count - 1] = p;
        }

        public virtual void Move(int dx, int dy)
        {
            for (int i = 0; i < Points.Count; i++)
                Points[i] = new Point(Points[i].X + dx, Points[i].Y + dy);
        }

        public void FixForCrop(int x, int y)
        {
            Move(-x, -y);
        }

        public void DrawHandles(Graphics g)
        {
            using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
                g.DrawRectangle(pen, HitArea);
        }

        public bool IntersectsWith(Rectangle rectangle)
        {
            return HitArea.IntersectsWith(rectangle);
        }

        public bool HitTest(Point p)
        {
            return HitArea.Contains(p);
        }

        protected Pen CreatePen()
        {
            return new Pen(Color, PenWidth);
        }

        private Rectangle HitArea
        {
            get
            {
                Rectangle r = Rectangle;
                r.Inflate((int)PenWidth / 2 + 2, (int)PenWidth / 2 + 2);
                return r;
            }
        }
    }

    public class DrawRectangle : DrawObject
    {
        public override void Draw(Graphics g)
        {
            using (Pen pen = CreatePen())
                g.DrawRectangle(pen, Rectangle);
        }
    }

    public class DrawArrow : DrawObject
    {
        public override void Draw(Graphics g)
        {
            using (Pen pen = CreatePen())
            {
                pen.CustomEndCap = new AdjustableArrowCap(3, 3);
                g.DrawLine(pen, Points[0], Points[Points.Count - 1]);
            }
        }
    }

    /// <summary>
    /// A freehand line through every point the mouse passed
    /// </summary>
    public class DrawPen : DrawObject
    {
        public override void DragTo(Point p)
        {
            Points.Add(p);
        }

        public override void Draw(Graphics g)
        {
            using (Pen pen = CreatePen())
            {
                pen.LineJoin = LineJoin.Round;
                g.DrawLines(pen, Points.ToArray());
            }
        }
    }

    /// <summary>
    /// The crop frame; frmHUB.Crop reads its Rectangle
    /// </summary>
    public class DrawCrop : DrawObject
    {
        public override void Draw(Graphics g)
        {
            using (Pen pen = new Pen(Color.Black) { DashStyle = DashStyle.Dot })
                g.DrawRectangle(pen, Rectangle);
        }
    }

    /// <summary>
    /// Text typed in Parent, a box placed on the picture at the text's point
    /// </summary>
    public class DrawText : DrawObject
    {
        public DrawText(Control parent, Point p)
        {
            Parent = parent;
            Points.Add(p);
        }

        public Control Parent { get; private set; }

        public Font Font
        {
            get { return new Font(FontFamily.GenericSansSerif, 8 + PenWidth); }
        }

        public override Rectangle Rectangle
        {
            get
            {
                using (Font font = Font)
                    return new Rectangle(Points[0], TextRenderer.MeasureText(Parent.Text, font));
            }
        }

        public override void Move(int dx, int dy)
        {
            base.Move(dx, dy);
            Parent.Location = Points[0];
        }

        public override void Draw(Graphics g)
        {
            using (Font font = Font)
            using (Brush brush = new SolidBrush(Color))
                g.DrawString(Parent.Text, font, brush, Points[0]);
        }
    }
}
