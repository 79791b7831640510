/*
 * Draws an inside pitchfork from three points: a line from the first to the second point, a line
 * from that segment's midpoint to the third point, and the base class's ray and forks. Nothing is
 * drawn when the first two points coincide, and the base drawing is skipped when the first and
 * third coincide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    public class InsidePitchForkObject : PitchForkBase
    {
        public override void InitFork()
        {
            base.InitFork();
            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue, 2);
        }

        protected override void CalculateRay()
        {
            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            PointF p3 = ToPointF(ControlPoints[2]);

            // These are the midpoints of p1–p2 and p2–p3; p1 (0,0), p2 (10,0) and p3 (10,10) give
            // (5,0) and (10,5).
            RayStartPoint = new PointF(p1.X + (p2.X - p1.X) / 2, p2.Y + (p1.Y - p2.Y) / 2);

            RayCrossPoint = new PointF(p2.X + (p3.X - p2.X) / 2, p2.Y + (p3.Y - p2.Y) / 2);

            if (p1.Equals(p3))
            {
                // With p1 equal to p3 the p2–p3 midpoint gives no direction, so the ray aims at
                // p2.
                RayEndPoint = (GraphicsUtil.GetRayAcrossPoints(RayStartPoint, p2, 100000));
            }
            else
            {
                RayEndPoint = (GraphicsUtil.GetRayAcrossPoints(RayStartPoint, RayCrossPoint, 100000));
            }
            // The ray keeps its direction from the p1–p2 midpoint but starts at the p2–p3
            // midpoint.
            RayStartPoint = RayCrossPoint;
        }

        protected override void DrawForks(Graphics g)
        {
            if (ControlPoints[0].Equals(ControlPoints[2]))
                return;

            base.DrawForks(g);
        }

        public override void Draw(Graphics g)
        {
            if (ControlPoints[0].Equals(ControlPoints[1]))
                return;
            if (!ControlPoints[0].Equals(ControlPoints[2]))
                base.Draw(g);

            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            PointF p3 = ToPointF(ControlPoints[2]);
            PointF p2p1MidPoint = new PointF(p1.X + (p2.X - p1.X) / 2, p2.Y + (p1.Y - p2.Y) / 2);

            drawnPoints.Add(new KeyValuePair<PointF, PointF>(p1, p2));
            drawnPoints.Add(new KeyValuePair<PointF, PointF>(p2p1MidPoint, p3));

            g.DrawLine(LinePen.GetPen(), p1, p2);

            g.DrawLine(LinePen.GetPen(), p2p1MidPoint, p3);
        }
    }
}
