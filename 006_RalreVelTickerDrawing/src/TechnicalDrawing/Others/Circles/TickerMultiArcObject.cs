/*
 * Draws Fibonacci-style half-circle arcs around the first control point. The radius is the
 * distance to the second point, and each arc sits at one ratio in split. Draw fills the band
 * between each arc and the previous visible one, outlines the visible arcs, keeps their rectangles
 * in _rects, and then draws the dashed line between the two points. InObject reuses those
 * rectangles, so hit-testing reflects the last Draw. A pen of width 0 hides its level entirely: no
 * outline, no band fill, and no hit area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles
{
    [Serializable]
    public class TickerMultiArcObject : MultiLevelObjectsBase
    {
        /// <summary>
        /// 透明度，0~255，默认30
        /// </summary>
        int transparet;
        public int Transparet
        {
            get { return transparet; }
            set { transparet = value; }
        }

        /// <summary>
        /// Bounding squares of the arcs outlined in the last Draw, which InObject uses.
        /// </summary>
        private System.Collections.Generic.List<RectangleF> _rects = new System.Collections.Generic.List<RectangleF>();
        PenMapper linePen;
        public PenMapper LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }
        public TickerMultiArcObject()
        {
            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue);
            LinePen.DashStyle = DashStyle.Dash;
            this.Transparet = 30;
            // Draw pairs split[i] with pens[i], so both arrays must stay the same length, eleven
            // here.
            this.split = new float[] { 0.236F, 0.382F, 0.5F, 0.618F, 0.786F, 1F, 1.618F, 2.618F, 3.618F, 4.236F, 4.618F };
            this.pens = new PenMapper[11];
            pens[0] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 1);
            pens[1] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color40, 1);
            pens[2] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
            pens[3] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
            pens[4] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color56, 1);
            pens[5] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color38, 1);
            pens[6] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color28, 1);
            pens[7] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color50, 1);
            pens[8] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color39, 1);
            pens[9] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color44, 1);
            pens[10] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color44, 1);
        }

        public override bool InObject(float X, float Y)
        {
            PointF pf1 = this.ToPointF(this.ControlPoints[0]);
            PointF pf2 = this.ToPointF(this.ControlPoints[1]);
            // The line between the two points is hit-tested first with a 6 px tolerance.
            if (this.InLineSegment(X, Y, pf1, pf2, 6))
            {
                return true;
            }
            float startAngle = 0;
            // Uses the same half-circle choice as Draw, so the hit test covers the arcs actually
            // drawn.
            if (pf2.Y < pf1.Y)
            {
                startAngle = 180;
            }
            using (GraphicsPath gp = new GraphicsPath())
            {
                foreach (RectangleF r in _rects)
                {
                    gp.AddArc(r, startAngle, 180);
                }
                using (Pen pen = new System.Drawing.Pen(Main.CurrentTheme.ChartDrawings_GreenBrush, 3))
                {
                    // Each recorded arc is tested against an outline 3 px wide; a click on the
                    // highlight also counts.
                    return ((gp.IsOutlineVisible(new PointF(X, Y), pen)) || (this.IsClickOnHighlight(X, Y)));
                }
            }
        }

        public override RectangleF GetMaxRect()
        {
            PointF pf1 = this.ToPointF(this.ControlPoints[0]);
            PointF pf2 = this.ToPointF(this.ControlPoints[1]);
            float f = (float)this.Dist(pf1, pf2);
            // The bounding square is sized by the largest ratio plus 1 px; for example, a radius
            // of 100 gives a half-side of 100*4.618+1 = 462.8.
            f = f * this.split[this.split.Length - 1] + 1;
            RectangleF result = new RectangleF(pf1.X - f, pf1.Y - f, f * 2, f * 2);
            return result;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF pf1 = this.ToPointF(this.ControlPoints[0]);
            PointF pf2 = this.ToPointF(this.ControlPoints[1]);
            float r = (float)this.Dist(pf1, pf2);
            float startAngle = 0;
            // An angle of 0 sweeping 180 degrees draws the lower half on a y-down screen; when the
            // second point is above the first, the upper half is drawn instead.
            if (pf2.Y < pf1.Y)
            {
                startAngle = 180;
            }
            _rects.Clear();
            // A zero radius skips every arc, but the connecting line is still drawn.
            if (r > 0)
            {
                for (int i = 0; i < this.split.Length; i++)
                {
                    float f = this.split[i];
                    try
                    {
                        if (i != 0)
                        {
                            using (GraphicsPath path = new GraphicsPath())
                            {
                                float lastsplit = split[i - 1];
                                // Searches back for the nearest earlier level with a visible pen,
                                // so the band spans any hidden levels; if none is found, it falls
                                // back to the level just before.
                                for (int j = i - 1; j > -1; j--)
                                {
                                    if (this.pens[j].Width != 0)
                                    {
                                        lastsplit = split[j];
                                        break;
                                    }
                                }
                                path.AddArc(new RectangleF(pf1.X - r * lastsplit, pf1.Y - r * lastsplit, r * 2 * lastsplit, r * 2 * lastsplit), startAngle, 180);
                                // Both arcs go into one path and are filled together. For example,
                                // with a radius of 100, ratios 0.5 and 0.618 give the band between
                                // radius 50 and radius 61.8.
                                path.AddArc(new RectangleF(pf1.X - r * f, pf1.Y - r * f, r * 2 * f, r * 2 * f), startAngle, 180);
                                // A hidden pen gets an alpha of 0, which makes its band invisible
                                // even though the fill call still runs.
                                using (SolidBrush s = new SolidBrush(Color.FromArgb(transparet * (this.pens[i].Width == 0 ? 0 : 1), this.pens[i].Color.R, this.pens[i].Color.G, this.pens[i].Color.B)))
                                {
                                    g.FillPath(s, path);
                                }
                            }
                        }
                        else
                        {
                            if (this.pens[i].Width > 0)
                            {
                                using (SolidBrush s = new SolidBrush(Color.FromArgb(transparet, this.pens[i].Color.R, this.pens[i].Color.G, this.pens[i].Color.B)))
                                {
                                    // The innermost level has no previous arc, so it is filled as
                                    // a solid half-disc.
                                    g.FillPie(s, pf1.X - r * f, pf1.Y - r * f, r * 2 * f, r * 2 * f, startAngle, 180);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Only visible levels are recorded and outlined, and any exception in the fill
                    // step is ignored, so the outline is still drawn.
                    if (this.pens[i].Width != 0)
                    {
                        _rects.Add(new RectangleF(pf1.X - r * f, pf1.Y - r * f, r * 2 * f, r * 2 * f));
                        using (Pen pen = this.pens[i].GetPen())
                        {
                            g.DrawArc(pen, new RectangleF(pf1.X - r * f, pf1.Y - r * f, r * 2 * f, r * 2 * f), startAngle, 180);
                        }
         
                    }
                }
            }
            // The line between the two points is drawn last, on top of the arcs, unless its width
            // is 0.
            if (LinePen.Width > 0)
            {
                using (Pen pen = LinePen.GetPen())
                {
                    g.DrawLine(pen, pf1, pf2);
                }
            }
        }
    }
}
