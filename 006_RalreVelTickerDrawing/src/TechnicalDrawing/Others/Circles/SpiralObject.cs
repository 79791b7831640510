using System;
using System.Collections.Generic;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles
{
    /// <summary>
    /// A spiral of two turns about the first control point that ends on the second one; its
    /// SpiralType gives how the radius grows with the angle.
    /// </summary>
    [Serializable]
    public class SpiralObject : PolygonObject
    {
        public SpiralType SpiralType
        {
            get { return spiralType; }
            set { spiralType = value; }
        }
        SpiralType spiralType;

        public override PointF[] CalcPoint()
        {
            PointF[] pts = ToPoints(ControlPoints);
            double radius = Math.Sqrt(Math.Pow(pts[1].X - pts[0].X, 2) + Math.Pow(pts[1].Y - pts[0].Y, 2));
            double maxAngle = 4 * Math.PI;
            // Turned so that the last point, at maxAngle, falls on the second control point.
            double turn = Math.Atan2(pts[1].Y - pts[0].Y, pts[1].X - pts[0].X) - maxAngle;
            List<PointF> points = new List<PointF>();
            for (double angle = 0.05; angle <= maxAngle + 0.001; angle += 0.05)
            {
                double r;
                switch (spiralType)
                {
                    case SpiralType.Logarithmic:
                        r = radius * Math.Exp(0.25 * (angle - maxAngle));
                        break;
                    case SpiralType.Parabolic:
                        r = radius * Math.Sqrt(angle / maxAngle);
                        break;
                    case SpiralType.Hyperbolic:
                        // r = c / angle runs to infinity at the centre; it starts a half turn out.
                        if (angle < Math.PI / 2) continue;
                        r = radius * maxAngle / angle;
                        break;
                    case SpiralType.Lituus:
                        r = radius * Math.Sqrt(maxAngle / angle);
                        break;
                    default:
                        r = radius * angle / maxAngle;
                        break;
                }
                points.Add(new PointF((float)(pts[0].X + r * Math.Cos(angle + turn)), (float)(pts[0].Y + r * Math.Sin(angle + turn))));
            }
            return points.ToArray();
        }
    }
}
