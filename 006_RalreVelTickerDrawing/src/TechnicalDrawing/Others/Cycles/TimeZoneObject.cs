using System;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles
{
    /// <summary>
    /// Equal time zones: vertical lines across the area at the first control point and then
    /// every distance between the two control points to the right.
    /// </summary>
    public class TimeZoneObject : LineGroupObject
    {
        public override void CalcPoint()
        {
            PointF[] pts = ToPoints(ControlPoints);
            Rectangle rect = this.Area.Canvas.Rect;
            float step = Math.Abs(pts[1].X - pts[0].X);
            float left = Math.Min(pts[0].X, pts[1].X);
            // A zone narrower than a pixel gives the one line at the first point.
            int count = step < 1 ? 1 : Math.Max(1, (int)((rect.Right - left) / step) + 1);
            pfStart = new PointF[count];
            pfEnd = new PointF[count];
            for (int i = 0; i < count; i++)
            {
                pfStart[i] = new PointF(left + i * step, rect.Top);
                pfEnd[i] = new PointF(left + i * step, rect.Bottom);
            }
        }
    }
}
