/*
 * Outline shapes for an owner-drawn button: each SetRect clears the shared m_edgePath and adds one
 * figure inside the inset rectangle from Inner. Shapes with a direction are given as points of an
 * upward shape in a unit square, and Turn maps them into the rectangle. SetDirection must come
 * before SetRect for the turn to take effect, since the path is only rebuilt in SetRect.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace OwerDrawItems
{
    /// <summary>
    /// The outlines OwnerDrawButton clips and paints. Each SetRect rebuilds m_edgePath inside the
    /// button's client rectangle, one pixel in, so the outline pen stays partly visible.
    /// </summary>
    public class ButtonEdge_Rectangle : ButtonEdge
    {
        public override void SetRect(Rectangle rect)
        {
            m_edgePath.Reset();
            m_edgePath.AddRectangle(Inner(rect));
        }

        internal static RectangleF Inner(Rectangle rect)
        {
            // Shrinks the rectangle by one pixel on each side; (0, 0, 20, 10) becomes (1, 1, 18,
            // 8).
            return new RectangleF(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
        }
    }

    public class ButtonEdge_Ellipse : ButtonEdge
    {
        public override void SetRect(Rectangle rect)
        {
            m_edgePath.Reset();
            m_edgePath.AddEllipse(ButtonEdge_Rectangle.Inner(rect));
        }
    }

    public class ButtonEdge_Rhomb : ButtonEdge
    {
        public override void SetRect(Rectangle rect)
        {
            RectangleF r = ButtonEdge_Rectangle.Inner(rect);
            m_edgePath.Reset();
            // The four corners are the midpoints of the top, right, bottom and left sides.
            m_edgePath.AddPolygon(new PointF[] {
                new PointF(r.X + r.Width / 2, r.Top), new PointF(r.Right, r.Y + r.Height / 2),
                new PointF(r.X + r.Width / 2, r.Bottom), new PointF(r.Left, r.Y + r.Height / 2) });
        }
    }

    /// <summary>
    /// Shapes drawn pointing up and turned to the direction; Direction_None points up.
    /// </summary>
    public class ButtonEdgeWithDirection : ButtonEdge
    {
        protected GraphicDirection m_direction = GraphicDirection.Direction_None;

        public void SetDirection(GraphicDirection direct)
        {
            m_direction = direct;
        }

        /// <summary>
        /// Places an upward shape's point (u, v in 0..1, v down) in rect, turned to the direction.
        /// </summary>
        protected PointF[] Turn(Rectangle rect, params float[] uv)
        {
            RectangleF r = ButtonEdge_Rectangle.Inner(rect);
            // Values come in (u, v) pairs, and an odd last value is ignored.
            PointF[] pts = new PointF[uv.Length / 2];
            for (int i = 0; i < pts.Length; i++)
            {
                float u = uv[2 * i], v = uv[2 * i + 1];
                switch (m_direction)
                {
                    // Down flips vertically; Left sends the top-center apex (0.5, 0) to the left
                    // edge at (0, 0.5); Right maps (u, v) to (1 - v, u), putting the apex at (1,
                    // 0.5).
                    case GraphicDirection.Direction_Down: v = 1 - v; break;
                    case GraphicDirection.Direction_Left: { float t = u; u = v; v = t; } break;
                    case GraphicDirection.Direction_Right: { float t = u; u = 1 - v; v = t; } break;
                }
                pts[i] = new PointF(r.X + u * r.Width, r.Y + v * r.Height);
            }
            return pts;
        }
    }

    public class ButtonEdge_Triangle : ButtonEdgeWithDirection
    {
        public override void SetRect(Rectangle rect)
        {
            m_edgePath.Reset();
            // The apex sits at top center, and the base runs along the bottom edge.
            m_edgePath.AddPolygon(Turn(rect, 0.5f, 0, 1, 1, 0, 1));
        }
    }

    public class ButtonEdge_Arrow : ButtonEdgeWithDirection
    {
        public override void SetRect(Rectangle rect)
        {
            m_edgePath.Reset();
            // The head runs from the apex to the side midpoints, and the shaft spans 0.3 to 0.7 of
            // the width down to the bottom.
            m_edgePath.AddPolygon(Turn(rect, 0.5f, 0, 1, 0.5f, 0.7f, 0.5f, 0.7f, 1, 0.3f, 1, 0.3f, 0.5f, 0, 0.5f));
        }
    }

    /// <summary>
    /// The round side faces the direction, the flat side lies on the opposite edge.
    /// </summary>
    public class ButtonEdge_HalfEllipse : ButtonEdgeWithDirection
    {
        public override void SetRect(Rectangle rect)
        {
            RectangleF r = ButtonEdge_Rectangle.Inner(rect);
            m_edgePath.Reset();
            // Each arc's bounding box is doubled across the flat side so that its center lies on
            // that edge; the default sweeps clockwise from 180 to 360 degrees, giving the upper
            // half.
            switch (m_direction)
            {
                case GraphicDirection.Direction_Down:
                    m_edgePath.AddArc(r.X, r.Y - r.Height, r.Width, 2 * r.Height, 0, 180);
                    break;
                case GraphicDirection.Direction_Left:
                    m_edgePath.AddArc(r.X, r.Y, 2 * r.Width, r.Height, 90, 180);
                    break;
                case GraphicDirection.Direction_Right:
                    m_edgePath.AddArc(r.X - r.Width, r.Y, 2 * r.Width, r.Height, 270, 180);
                    break;
                default:
                    m_edgePath.AddArc(r.X, r.Y, r.Width, 2 * r.Height, 180, 180);
                    break;
            }
            // Closing the figure adds the straight flat side.
            m_edgePath.CloseFigure();
        }
    }
}
