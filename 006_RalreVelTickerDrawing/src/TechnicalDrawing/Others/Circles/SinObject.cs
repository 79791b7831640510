/*
 * Draws a cosine wave across the whole canvas. Its period and height come from the first two
 * control points, and one point is produced per pixel column. GetMaxRect widens the bounds to
 * match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles
{
    [Serializable]
    public class SinObject : PolygonObject
    {
        public override RectangleF GetMaxRect()
        {
            PointF[] points = ToPoints(ControlPoints);
            Rectangle rect = this.Area.Canvas.Rect;
            // The curve spans the full canvas width, so the X of the first two points is set to
            // the canvas edges before the bounds are measured.
            points[0].X = rect.Left;
            points[1].X = rect.Right;
            RectangleF maxrect = base.GetMaxRect(points);
            if (Image != null)
            {
                maxrect.Inflate(50, 50);
            }
            return maxrect;
        }

        private List<PointF> pts = new List<PointF>();
        public override PointF[] CalcPoint()
        {
            PointF[] pts = ToPoints(ControlPoints);
            this.pts.Clear();
            float w = pts[1].X - pts[0].X;
            // h is half the vertical gap, so the curve swings between the two points' Y values.
            float h = (pts[1].Y - pts[0].Y) / 2;
            Rectangle rect = this.Area.Canvas.Rect;
            if (w != 0)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // At x = x1 the cosine is 1 and y = y0+2h = y1; at x1±w it is -1 and y = y0.
                    // For example, points (100,200) and (140,260) give w = 40, h = 30, a period of
                    // 80 px, and a curve that passes through both.
                    this.pts.Add(new PointF(x, (float)(pts[0].Y + h + h * Math.Cos((x - pts[1].X) / w * Math.PI))));
                }
            }
            return this.pts.ToArray();
        }
    }
}
