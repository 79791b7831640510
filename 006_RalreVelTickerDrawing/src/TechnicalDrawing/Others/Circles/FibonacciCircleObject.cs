using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles
{
    /// <summary>
    /// Concentric ellipses centered on p0, whose radii are the p0–p1 offsets scaled by each level.
    /// </summary>
    public class FibonacciCircleObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase
    {
        #region PRIVATE MEMBERS
        private int _transparent;
        private PenMapper linePen;
        #endregion

        #region OBJECT PROPERTIES
        public int Transparet
        {
            get { return _transparent; }
            set { _transparent = value; }
        }
        public PenMapper LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }
        #endregion
        #region CONSTRUCTOR
        public FibonacciCircleObject()
        {
            LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue);
            LinePen.DashStyle = DashStyle.Dash;
            // Alpha of each level's fill; Color.FromArgb throws for values outside 0–255.
            this.Transparet = 50;

            // pens must keep one entry per level, since Draw indexes pens by level.
            split = new float[] { 0.382f, 0.618f, 1.000f, 1.382f, 1.618f, 2.000f, 2.382f, 2.618f, 4.236f, 6.618f, 8.618f };
            pens = new TickerDrawing.TechnicalDrawing.PenMapper[11];
            pens[0] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 1);
            pens[1] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            pens[2] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            pens[3] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            pens[4] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
            pens[5] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
            pens[6] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
            pens[7] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 1);
            pens[8] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color39, 1);
            pens[9] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
            pens[10] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
        }
        #endregion
        public override RectangleF GetMaxRect()
        {
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            // Takes the last level as the largest, so split must stay ascending. With offsets of
            // 30 by 20 and a level of 8.618, the rect spans about ±259 by ±172 plus the margin.
            float s = split[split.Length - 1];
            float w = Math.Abs((p1.X - p0.X) * s);
            float h = Math.Abs((p0.Y - p1.Y) * s);
            float x = p0.X, y = p0.Y;
            int margin = LinePen.Width + 6;
            return new RectangleF(x - w - margin, y - h - margin, w * 2 + margin * 2, h * 2 + margin * 2);
        }
        public override bool InObject(float X, float Y)
        {
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            float w = p1.X - p0.X;
            float h = p0.Y - p1.Y;
            foreach (float p in split)
            {
                // Each ring counts as hit within LinePen.Width + 1; the first hit returns.
                bool hit = PointInEllipse(X, Y, p0.X, p0.Y, w * p, h * p, LinePen.Width + 1);
                if (hit) return hit;
            }
            return IsClickOnHighlight(X, Y);
        }
        public override void Draw(Graphics g)
        {
            base.Draw(g);

            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            float w = p1.X - p0.X;
            float h = p0.Y - p1.Y;
            for (int i = 0; i < split.Length; i++)
            {
                // A level whose pen width is 0 gets alpha 0, so a hidden level is neither filled
                // nor outlined.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet * (pens[i].Width != 0 ? 1 : 0), pens[i].Color.R, pens[i].Color.G, pens[i].Color.B)))
                {
                    // The innermost level is filled as a solid ellipse; each later level is filled
                    // as a ring.
                    if (i != 0)
                    {
                        using (GraphicsPath myPath = new GraphicsPath())
                        {
                            // The ring's inner edge is the nearest earlier level with a visible
                            // pen; if there is none, the previous level is used.
                            float j = split[i - 1];
                            for (int k = i - 1; k > -1; k--)
                            {
                                if (pens[k].Width == 0) continue;
                                j = split[k];
                                break;
                            }
                            myPath.AddEllipse(new RectangleF(p0.X - w * j, p0.Y - h * j, w * 2 * j, h * 2 * j));
                            myPath.AddEllipse(new RectangleF(p0.X - w * split[i], p0.Y - h * split[i], w * 2 * split[i], h * 2 * split[i]));
                            // FillPath's default alternate fill mode leaves the inner ellipse
                            // empty, so only the ring between the two levels is shaded. For
                            // example, the ring runs from 0.618 to 1.382 when 1.000 is hidden.
                            g.FillPath(brush, myPath);
                        }
                    }
                    else
                        g.FillEllipse(brush, new RectangleF(p0.X - w * split[i], p0.Y - h * split[i], w * 2 * split[i], h * 2 * split[i]));
                }
                if (pens[i].Width != 0)
                {
                    using (Pen pen = pens[i].GetPen())
                    {
                        g.DrawEllipse(pen, new RectangleF(p0.X - w * split[i], p0.Y - h * split[i], w * 2 * split[i], h * 2 * split[i]));
                    }
                }
            }
            using (Pen pen = LinePen.GetPen())
            {

                g.DrawLine(pen, p0.X, p0.Y, p1.X, p1.Y);
            }
        }
    }
}
