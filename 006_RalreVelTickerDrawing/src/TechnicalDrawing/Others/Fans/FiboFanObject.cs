/*
 * Draws a fan of six lines from the first control point, each aimed at a price level between the
 * two control points, and fills the wedge between neighbouring drawn lines with a translucent tint
 * of that line's pen colour. InitFan fills the level fractions and the matching pens that Draw
 * walks by index, so it must run before Draw. Draw also records each line's far end in Points2,
 * which InObject then tests against the cursor, so hit testing reflects the last drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    [Serializable]
    public class FiboFanObject : MultiLevelObjectsBase
    {
        /// <summary>
        /// Alpha of the wedge fills, passed as the first argument to Color.FromArgb, so it must
        /// stay within 0–255; the constructor sets 30.
        /// </summary>
        int transparet;

        public int Transparet
        {
            get { return transparet; }
            set { transparet = value; }
        }

        public FiboFanObject()
        {
            Points2 = new List<PointF>();
            Transparet = 30;//set the default transparent value
        }

        /// <summary>
        /// split and Pens are parallel arrays of six entries; Draw reads pens[i] for every split
        /// index, so both must keep the same length. A fraction f aims its line at the price P0 +
        /// (P1 − P0)(1 − f), so 0 aims at the second control point.
        /// </summary>
        public void InitFan()
        {
            split = new float[] { 0, 1 / 3f, 0.375f, 0.5f, 1 - 0.375f, 2 / 3f };
            Pens = new PenMapper[6];
            Pens[0] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color38, 1);
            Pens[1] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 1);
            Pens[2] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color40, 1);
            Pens[3] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
            Pens[4] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
            Pens[5] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color56, 1);
        }

        public override RectangleF GetMaxRect()
        {
            return base.GetMaxRect();
        }

        /// <summary>
        /// True when the point lies within 7 pixels of any segment from the first control point to
        /// a fan end recorded by the last Draw; otherwise the highlight check decides.
        /// </summary>
        public override bool InObject(float X, float Y)//Determine the cursor whether on the drawing features
        {
            PointF start = ToPointF(ControlPoints[0]);//point1 of the feature

            foreach (PointF pt in Points2)
            {
                if (InLineSegment(X, Y, start, pt, 7))//7 is the threshold value
                    return true;
            }

            return IsClickOnHighlight(X, Y);
        }

        /// <summary>
        /// Far ends of the lines drawn by the last Draw, in level order; only levels with a
        /// non-zero pen width are stored.
        /// </summary>
        private List<PointF> Points2;

        public override void Draw(System.Drawing.Graphics g)
        {
            base.Draw(g);
            PointF pt1 = ToPointF(ControlPoints[0]);
            PointF pt2 = ToPointF(ControlPoints[1]);
            // Coinciding control points on screen give no direction, so nothing is drawn and
            // Points2 keeps its previous contents.
            if (pt1.Equals(pt2))
                return;
            else
            {
                // fp holds the far end of the previously drawn line; it starts empty so the first
                // drawn line gets no wedge.
                PointF fp = PointF.Empty;
                Points2.Clear();

                float offset = 100;
                double price = ControlPoints[1].Y - ControlPoints[0].Y;
                PointF offsetPt1 = new PointF(pt1.X, pt1.Y - offset);
                PointF offsetPt2 = new PointF(pt1.X, pt1.Y + offset);
                for (int i = 0; i < split.Length; i++)
                {

                    // Example: with control prices 100 and 130 and fraction 1/3, val = 100 + 30 ×
                    // 2/3 = 120, which CalcY turns into a pixel row at the second point's X.
                    double val = ControlPoints[0].Y + price * (1 - split[i]);
                    float y = Area.AxisY.CalcY(val);
                    PointF end = new PointF(pt2.X, y);
                    PointF fp1 = GraphicsUtil.GetRayAcrossPoints(pt1, end, 100000);
                    // Zero-width levels are skipped and do not update fp, so the next drawn
                    // level's wedge reaches back to the last line actually drawn.
                    if (pens[i].Width != 0)
                    {
                        if (!fp.IsEmpty)
                        {
                            // The wedge uses the current level's pen RGB with Transparet as alpha
                            // and spans pt1, the previous far end and this far end.
                            SolidBrush bru = new SolidBrush(System.Drawing.Color.FromArgb(Transparet, pens[i].Color.R, pens[i].Color.G, pens[i].Color.B));
                            using (bru)
                            {
                                g.FillPolygon(bru, new PointF[] { pt1, fp, fp1 });
                            }
                        }

                        using (Pen p = pens[i].GetPen())
                        {
                            g.DrawLine(p, pt1, fp1);
                        }
                        if (pt1.Y < pt2.Y)
                        {

                            if (split[i] < 1)//find the intersection between line and line
                                GraphicsUtil.FindIntersectionFast(offsetPt1, pt2, pt1, fp1);

                            else if (split[i] != 1)
                                GraphicsUtil.FindIntersectionFast(offsetPt2, pt2, pt1, fp1);
                        }
                        else
                        {
                            if (split[i] < 1)
                                GraphicsUtil.FindIntersection(offsetPt2, pt2, pt1, fp1);
                            else if (split[i] != 1)
                                GraphicsUtil.FindIntersection(offsetPt1, pt2, pt1, fp1);
                        }
                        Points2.Add(fp1);
                        fp = fp1;//End point and fp as the starting point
                    }
                }
            }
        }
    }
}
