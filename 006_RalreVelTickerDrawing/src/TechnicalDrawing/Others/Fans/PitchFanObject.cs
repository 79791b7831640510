/*
 * Draws a pitchfork-style fan. Rays leave the first control point toward points spread along the
 * segment between the second and third points, with translucent wedges filled between neighbouring
 * rays. CalculateRay sets the ray start, the midpoint of the second and third points and a far end
 * point, and DrawForks reads the start and midpoint, so CalculateRay's values must be current when
 * DrawForks runs. Each ray segment is added to drawnPoints, and the segment from the second to the
 * third point is drawn and added last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    public class PitchFanObject : PitchBase
    {
        protected override void CalculateRay()
        {
            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            PointF p3 = ToPointF(ControlPoints[2]);

            RayStartPoint = p1;

            RayCrossPoint = new PointF(p2.X + (p3.X - p2.X) / 2, p2.Y + (p3.Y - p2.Y) / 2);

            // When p1 and p3 coincide, the ray is aimed through p2 instead of the midpoint.
            if (p1.Equals(p3))
            {
                RayEndPoint = (GraphicsUtil.GetRayAcrossPoints(p1, p2, 100000));
            }
            else
            {
                RayEndPoint = GraphicsUtil.GetRayAcrossPoints(p1, RayCrossPoint, 100000);
            }
        }


        /// <summary>
        /// Returns without drawing anything when the first and third points coincide.
        /// </summary>
        protected override void DrawForks(Graphics g)
        {
            if (ControlPoints[0].Equals(ControlPoints[2])) return;
            PointF p2 = ToPointF(ControlPoints[1]);
            PointF p3 = ToPointF(ControlPoints[2]);

            // distanceY is half the vertical span of p2–p3, and bottomPoint is whichever of the
            // two has the smaller Y. The midpoint plus s times (bottomPoint minus midpoint) walks
            // toward that point, and minus s walks toward the other. Example: p2 (10,20), p3
            // (30,0) and s = 0.5 give (25,5) and (15,15); s = 1 gives p3 and p2.
            float distanceY = Math.Abs(RayCrossPoint.Y - p2.Y);
            // These starting values are overwritten before they are read, since only iterations
            // after the first use them.
            PointF prevp1s = p2;
            PointF prevp1e = p2;
            PointF prevp2s = p2;
            PointF prevp2e = p2;
            PointF bottomPoint = p3.Y < p2.Y ? p3 : p2;

            for (int i = 0; i < split.Length; i++)
            {
                PointF startPoint = RayStartPoint;

                PointF anotherPoint1 = new PointF(RayCrossPoint.X + (bottomPoint.X - RayCrossPoint.X) * split[i], RayCrossPoint.Y - distanceY * split[i]);
                PointF forkPoint1 = GraphicsUtil.GetRayAcrossPoints(startPoint, anotherPoint1, 100000);

                PointF anotherPoint2 = new PointF(RayCrossPoint.X + (bottomPoint.X - RayCrossPoint.X) * -split[i], RayCrossPoint.Y + distanceY * split[i]);
                PointF forkPoint2 = GraphicsUtil.GetRayAcrossPoints(startPoint, anotherPoint2, 100000);

                SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, pens[i].Color.R, pens[i].Color.G, pens[i].Color.B));
                using (brush)
                {
                    // After the first split, each side fills the quadrilateral from the start
                    // through the previous and current fork ends, which is the wedge between
                    // neighbouring rays. The first split fills the triangle between its two fork
                    // lines.
                    if (i > 0)
                    {
                        g.FillPolygon(brush, new PointF[] { prevp1e, prevp1s, forkPoint1, startPoint });
                        g.FillPolygon(brush, new PointF[] { prevp2e, prevp2s, forkPoint2, startPoint });
                    }
                    else
                    {
                        g.FillPolygon(brush, new PointF[] { startPoint, forkPoint1, forkPoint2, startPoint });
                    }
                }

                drawnPoints.Add(new KeyValuePair<PointF, PointF>(startPoint, forkPoint1));
                drawnPoints.Add(new KeyValuePair<PointF, PointF>(startPoint, forkPoint2));

                using (Pen fanPen = Pens[i].GetPen())
                {
                    g.DrawLine(fanPen, startPoint, forkPoint1);
                    g.DrawLine(fanPen, startPoint, forkPoint2);
                }

                prevp1s = forkPoint1;
                prevp1e = startPoint;
                prevp2s = forkPoint2;
                prevp2e = startPoint;
            }

            using (Pen linePen = LinePen.GetPen())
            {
                g.DrawLine(linePen, p2, p3);
            }

            drawnPoints.Add(new KeyValuePair<PointF, PointF>(p2, p3));
        }

        /// <summary>
        /// Skips all drawing while the first two control points coincide.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (ControlPoints[0].Equals(ControlPoints[1]))
                return;

            base.Draw(g);
        }
    }
}
