using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    /// <summary>
    /// Crossing channels: the rising and the falling diagonal between the two control points,
    /// inside the channel of the two horizontal lines at their prices.
    /// </summary>
    public class CrossObject : LineGroupObject
    {
        public override void CalcPoint()
        {
            PointF[] pts = ToPoints(ControlPoints);
            PointF p2 = new PointF(pts[0].X, pts[1].Y);
            PointF p3 = new PointF(pts[1].X, pts[0].Y);
            pfStart = new PointF[] { pts[0], p2, pts[0], p2 };
            pfEnd = new PointF[] { pts[1], p3, p3, pts[1] };
        }
    }
}
