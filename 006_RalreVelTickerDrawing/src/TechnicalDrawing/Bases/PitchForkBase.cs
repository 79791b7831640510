using System;
using System.Collections.Generic;
using System.Drawing;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// Draws, for each split level, a pair of lines mirrored about the ray, with translucent bands
    /// between successive levels, plus the segment joining the second and third control points.
    /// </summary>
    public class PitchForkBase : PitchBase
    {
        protected override void DrawForks(Graphics g)
        {
            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            PointF p3 = ToPointF(ControlPoints[2]);
            // diff is the vertical distance from the ray's cross point to the second control
            // point, and each level offsets by diff * split[i]. With diff 40 and splits 0.5 and 1,
            // the lines sit 20 and 40 pixels above and below the ray.
            float diff = Math.Abs(RayCrossPoint.Y - p2.Y);
            PointF pStart1 = p2;
            PointF pStart2 = p2;
            PointF pStart3 = p2;
            PointF pStart4 = p2;
            // The X offset moves toward whichever of p2 or p3 is higher on screen (smaller Y) for
            // the lower line, and the opposite way for the upper line.
            PointF point = p3.Y < p2.Y ? p3 : p2;
            for (int i = 0; i < split.Length; i++)
            {
                PointF p1Down = new PointF(RayCrossPoint.X + (point.X - RayCrossPoint.X) * split[i], RayCrossPoint.Y - diff * split[i]);
                // The end point lies at the ray's end X, shifted by the same vertical offset as
                // the start, so each line is offset from the ray by a constant vertical amount.
                PointF p2Down = new PointF(RayEndPoint.X, RayEndPoint.Y - (RayCrossPoint.Y - p1Down.Y));
                PointF p1Up = new PointF(RayCrossPoint.X + (point.X - RayCrossPoint.X) * -split[i], RayCrossPoint.Y + diff * split[i]);
                PointF p2Up = new PointF(RayEndPoint.X, RayEndPoint.Y - (RayCrossPoint.Y - p1Up.Y));
                SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, pens[i].Color.R, pens[i].Color.G, pens[i].Color.B));
                using (brush)
                {
                    // The first level fills the band between its own two lines. Later levels fill
                    // only the strip between the previous level's line and the current one on each
                    // side.
                    if (i > 0)
                    {
                        g.FillPolygon(brush, new PointF[] { pStart2, pStart1, p2Down, p1Down });
                        g.FillPolygon(brush, new PointF[] { pStart4, pStart3, p2Up, p1Up });
                    }
                    else
                    {
                        g.FillPolygon(brush, new PointF[] { p1Down, p2Down, p2Up, p1Up });
                    }
                }
                drawnPoints.Add(new KeyValuePair<PointF, PointF>(p1Down, p2Down));
                drawnPoints.Add(new KeyValuePair<PointF, PointF>(p1Up, p2Up));
                using (Pen p = pens[i].GetPen())
                {
                    g.DrawLine(p, p1Down, p2Down);
                    g.DrawLine(p, p1Up, p2Up);
                }
                // Carries this level's endpoints forward as the inner edge of the next level's
                // strips.
                pStart1 = p2Down;
                pStart2 = p1Down;
                pStart3 = p2Up;
                pStart4 = p1Up;
            }
            using (Pen p = LinePen.GetPen())
            {
                g.DrawLine(p, p2, p3);
            }
            drawnPoints.Add(new KeyValuePair<PointF, PointF>(p2, p3));
        }

        public PitchForkBase()
        {

        }
    }
}
