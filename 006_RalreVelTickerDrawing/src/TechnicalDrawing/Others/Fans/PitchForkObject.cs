/*
 * Pitchfork drawing on PitchForkBase with three control points. The median ray starts at the first
 * point and passes through the midpoint of the second and third points, and the fork has two
 * levels at ratios 0.5 and 1. Drawing is held back until the points separate.
 */
using System.Drawing;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    public class PitchForkObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.PitchForkBase
    {
        public PitchForkObject()
        {
        }
        public override void InitFork()
        {
            ControlPoints = new ObjectPoint[ControlPointNum];
            InitPoints = new PointF[] { new PointF(1, 3) };
            split = new float[] { 0.5f, 1f };
            pens = new TickerDrawing.TechnicalDrawing.PenMapper[2];
            pens[0] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1, 1);
            pens[1] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
        }
        protected override void CalculateRay()
        {
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]), p2 = ToPointF(ControlPoints[2]);
            //p0   p1
            //    p2
            RayStartPoint = p0;
            // Midpoint of p1 and p2; for example, p1=(100,50) and p2=(140,130) give (120,90).
            RayCrossPoint = new PointF(p1.X + (p2.X - p1.X) / 2, p1.Y + (p2.Y - p1.Y) / 2);

            // While the third point still equals the first, the ray aims at p1 instead of the
            // midpoint.
            if (p0.Equals(p2))
                RayEndPoint = GraphicsUtil.GetRayAcrossPoints(p0, p1, 100000d);
            else
                RayEndPoint = GraphicsUtil.GetRayAcrossPoints(p0, RayCrossPoint, 100000d);
        }
        /// <summary>
        /// The tines are skipped while points 0 and 2 coincide, and Draw skips everything while
        /// points 0 and 1 coincide.
        /// </summary>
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
            base.Draw(g);
        }
    }
}
