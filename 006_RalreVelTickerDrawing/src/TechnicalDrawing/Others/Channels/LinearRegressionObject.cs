/*
 * Works out a regression channel between two control points. It finds the bar under each point,
 * then fits a least-squares line to the closes between those bars, skipping NaN closes. The
 * residuals from that line set the channel's half-widths according to RegressionType. Three lines
 * (the fit, the upper band and the lower band) are stored in pfStart and pfEnd in screen
 * coordinates. If no real close lies in the range, the base CalcPoint result is kept.
 */
using System;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    /// <summary>
    /// The least-squares line through the closes of the bars between the two control points,
    /// with the channel its RegressionType asks: the widest distance of a close from the line on
    /// both sides (Channel), the widest above and the widest below (AsynChannel, UpDownTrend),
    /// two standard deviations (StdChannel) or two standard errors (StdErrorChannel).
    /// </summary>
    public class LinearRegressionObject : LineGroupObject
    {
        public RegressionType RegressionType
        {
            get { return regressionType; }
            set { regressionType = value; }
        }
        RegressionType regressionType;

        public override void CalcPoint()
        {
            PointF[] pts = ToPoints(ControlPoints);
            var close = Area.DataProvider["Close"];
            // Each control point's bar index is clamped into the closes' range, and from and to
            // are then ordered, so the points may be placed either way round.
            int first = Math.Max(0, Math.Min(Manager.Canvas.Chart.GetHitInfo(pts[0].X, pts[0].Y).CursorPos, close.Length - 1));
            int last = Math.Max(0, Math.Min(Manager.Canvas.Chart.GetHitInfo(pts[1].X, pts[1].Y).CursorPos, close.Length - 1));
            int from = Math.Min(first, last), to = Math.Max(first, last);

            double n = 0, sumX = 0, sumY = 0, sumXY = 0, sumXX = 0;
            for (int i = from; i <= to; i++)
            {
                // NaN closes are left out of the sums, so n counts only real closes.
                if (double.IsNaN(close[i])) continue;
                n++; sumX += i; sumY += close[i]; sumXY += i * close[i]; sumXX += (double)i * i;
            }
            if (n == 0)
            {
                base.CalcPoint();
                return;
            }
            // For closes 10, 12 and 14 at bars 0 to 2, slope = (120-108)/(15-9) = 2 and intercept
            // = (36-6)/3 = 10. A single close makes the denominator zero, which gives a flat line.
            double slope = n * sumXX - sumX * sumX == 0 ? 0 : (n * sumXY - sumX * sumY) / (n * sumXX - sumX * sumX);
            double intercept = (sumY - slope * sumX) / n;

            // Above starts at 0 and below starts at 0, so above is never negative and below is
            // never positive.
            double above = 0, below = 0, squares = 0;
            for (int i = from; i <= to; i++)
            {
                if (double.IsNaN(close[i])) continue;
                double residual = close[i] - (intercept + slope * i);
                above = Math.Max(above, residual);
                below = Math.Min(below, residual);
                squares += residual * residual;
            }
            double upper, lower;
            switch (regressionType)
            {
                case RegressionType.AsynChannel:
                case RegressionType.UpDownTrend:
                    upper = above;
                    lower = below;
                    break;
                case RegressionType.StdChannel:
                    upper = 2 * Math.Sqrt(squares / n);
                    lower = -upper;
                    break;
                case RegressionType.StdErrorChannel:
                    // This uses n-2 degrees of freedom, so with two or fewer closes the band
                    // collapses onto the line.
                    upper = n > 2 ? 2 * Math.Sqrt(squares / (n - 2)) : 0;
                    lower = -upper;
                    break;
                default:
                    // The band is symmetric and as wide as the larger side: residuals of +3 and -5
                    // give ±5.
                    upper = Math.Max(above, -below);
                    lower = -upper;
                    break;
            }

            float left = Math.Min(pts[0].X, pts[1].X), right = Math.Max(pts[0].X, pts[1].X);
            // Index 0 is the fitted line, 1 the upper band and 2 the lower band. Each line's ends
            // are evaluated at bars from and to.
            double[] offsets = { 0, upper, lower };
            pfStart = new PointF[offsets.Length];
            pfEnd = new PointF[offsets.Length];
            for (int k = 0; k < offsets.Length; k++)
            {
                pfStart[k] = new PointF(left, Area.AxisY.CalcY(intercept + slope * from + offsets[k]));
                pfEnd[k] = new PointF(right, Area.AxisY.CalcY(intercept + slope * to + offsets[k]));
            }
        }
    }
}
