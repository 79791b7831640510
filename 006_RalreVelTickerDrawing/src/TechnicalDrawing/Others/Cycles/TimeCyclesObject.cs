/*
 * Draws time cycles as a row of half-ellipse arches along a horizontal baseline at the control
 * points' Y. Each arch is as wide as the horizontal distance between the two points, and the
 * arches repeat across the whole canvas. CalcPoint first forces both points onto the same Y, then
 * flattens the arches into an open polyline for the polygon base class.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles
{
    public class TimeCyclesObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.FillPolygonObject
    {
        /// <summary>
        /// Control point positions from the previous check, used to tell which point's Y was
        /// dragged.
        /// </summary>
        private ObjectPoint[] LastControlPoints;

        public TimeCyclesObject()
        {
            LastControlPoints = new ObjectPoint[] { ObjectPoint.Empty, ObjectPoint.Empty };

            LinePen.Width = 2;
            Fill();
        }
        public override RectangleF GetMaxRect()
        {
            // A band as wide as the canvas and twice the point distance tall, centred on the
            // baseline, then inflated by 10 on each side.
            PointF[] p = ToPoints(ControlPoints);
            float d = (float)Dist(p[0], p[1]);
            RectangleF rect = new RectangleF(0, p[0].Y - d, Area.Canvas.Rect.Width, 2 * d);
            rect.Inflate(10, 10);
            return rect;
        }

        protected override bool Closed
        {
            get { return false; }
        }
        public override PointF[] CalcPoint()
        {
            CheckPointsCoordinates();
            using (GraphicsPath path = new GraphicsPath())
            {
                PointF[] p = ToPoints(ControlPoints);
                // avoid division by 0. shouldn't happen, just in case.
                float dist = Math.Abs(p[0].X - p[1].X);
                Rectangle rect = Area.Canvas.Rect;
                if (dist < 0.001)
                {
                    return p;
                }
                // Keeps the arches aligned to p0.X across the canvas. For example, Left=0,
                // p0.X=250 and dist=100 start x at 50-100=-50, so arches begin at -50, 50, 150 and
                // 250 and continue until x passes Right.
                for (float x = (p[0].X - rect.Left) % dist - dist; x <= rect.Right; x += dist)
                {
                    // Angles 180 through 360 trace the upper half of the ellipse in GDI+'s
                    // downward-Y space, so each arch rises dist/2 above the baseline.
                    path.AddArc(x, p[0].Y - dist / 2, dist + .1f, dist, 180, 180);
                }
                path.Flatten();
                return path.PathPoints;
            }
        }
        /// <summary>
        /// Keeps both points at one Y. During setup the second point follows the first and the
        /// history is not updated. After setup, whichever Y changed since the last call drags the
        /// other, and the first point wins if both moved.
        /// </summary>
        private void CheckPointsCoordinates()
        {
            if (InSetup)
            {
                ControlPoints[1].Y = ControlPoints[0].Y;
                return;
            }
            bool y0TubebdMobed = (ControlPoints[0].Y != LastControlPoints[0].Y);
            bool y1TubebdMobed = (ControlPoints[1].Y != LastControlPoints[1].Y);
            if (y0TubebdMobed)
            {
                ControlPoints[1].Y = ControlPoints[0].Y;
            }
            else if (y1TubebdMobed)
            {
                ControlPoints[0].Y = ControlPoints[1].Y;
            }
            LastControlPoints[0] = ControlPoints[0];
            LastControlPoints[1] = ControlPoints[1];
        }
    }
}
