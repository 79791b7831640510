/*
 * Schiff pitchfork variant. It uses the same midpoint target for the ray, but the ray starts
 * halfway from the first point's Y toward the second point's Y. Once the first two points differ,
 * each draw also records the segment from the first point to the second and draws it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    public class SchiffPitchForkObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.PitchForkBase
    {
        protected override void CalculateRay()
        {
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]), p2 = ToPointF(ControlPoints[2]);
            // Keeps p0's X but takes the Y halfway between p0 and p1; for example, p0=(0,200) and
            // p1=(100,100) start the ray at (0,150).
            RayStartPoint = new PointF(p0.X, p1.Y + (p0.Y - p1.Y) / 2);
            //      1   2
            //  0
            RayCrossPoint = new PointF(p1.X + (p2.X - p1.X) / 2, p1.Y + (p2.Y - p1.Y) / 2);
            if (p0.Equals(p2))
                RayEndPoint = GraphicsUtil.GetRayAcrossPoints(RayStartPoint, p1, 100000d);
            else
                RayEndPoint = GraphicsUtil.GetRayAcrossPoints(RayStartPoint, RayCrossPoint, 100000d);
        }
        protected override void DrawForks(Graphics g)
        {
            if (ControlPoints[0].Equals(ControlPoints[2]))
                return;
            base.DrawForks(g);
        }
        public override void Draw(Graphics g)
        {
            // initial points
            if (ControlPoints[0].Equals(ControlPoints[1]))
                return;
            // The base drawing waits for the third point to move off the first, but the p0-p1
            // segment below is still added to drawnPoints and drawn.
            if (!ControlPoints[0].Equals(ControlPoints[2]))
                base.Draw(g);
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            drawnPoints.Add(new System.Collections.Generic.KeyValuePair<PointF, PointF>(p0, p1));
            g.DrawLine(LinePen.GetPen(), p0, p1);
        }

        public SchiffPitchForkObject()
        {
        }
    }
}
