/*
 * Draws a Gann fan with one ray per ratio (eleven after InitGann) from the first control point.
 * Each ray passes through a point on the second point's vertical, offset from the first point's
 * row by the screen height times the ratio, so ratio 1 passes through the second point.
 * Translucent triangles fill between consecutive visible rays, and each ray gets a label from
 * Strings where a helper line through the second point crosses it. Draw records the far end of
 * each labelled ray, and InObject tests segments from the current origin to those ends, so hit
 * testing follows the last drawn frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using Common;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    // Gann fan object
    public class GannFanObject : MultiLevelObjectsBase
    {
        /// <summary>
        /// Fill alpha, 30 after construction; Color.FromArgb rejects values outside 0 to 255.
        /// </summary>
        protected int _transparet = 0;
        public int Transparet
        {
            get { return _transparet; }
            set { _transparet = value; }
        }

        /// <summary>
        /// Far ends of the labelled rays from the last Draw; InObject tests segments from
        /// ControlPoints[0] to these points.
        /// </summary>
        protected List<PointF> intersection = null;

        public bool HideVerticalAlignement { get { return true; } }
        public bool HideHorizontalAlignement { get { return true; } }
        public bool HideColorChoser { get { return true; } }

        protected FontMapper _objectFont;
        public FontMapper ObjectFont
        {
            get { return _objectFont; }
            set { _objectFont = value; }
        }

        /// <summary>
        /// Label text per ratio, indexed in step with split and Pens.
        /// </summary>
        protected string[] _strings;
        public string[] Strings
        {
            get
            {
                return _strings;
            }
            set { _strings = value; }
        }

        /// <summary>
        /// Creates the empty end list so InObject can run before any Draw; ratios, labels and pens
        /// stay unset until InitGann.
        /// </summary>
        public GannFanObject()
        {
            TickerChartLibAssembly.AttachAssembly();
            intersection = new List<PointF>();
            ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            Transparet = 30;
        }
        /// <summary>
        /// The three arrays share index order, so split[5] = 1 with label "1/1" is the ray through
        /// the second control point; changing one array needs the others to match in length.
        /// </summary>
        public void InitGann()
        {
            split = new float[] { (float)0.0625, 0.125f, 0.25f, 0.33333334f, 0.500f, 1.0f, 2.0000f, 3.00000f, 4.0f, 8.0f, 16.0f };
            _strings = new string[]
            {
                "1/16",
                "1/8",
                "1/4",
                "1/3",
                "1/2",
                "1/1",
                "2*",
                "3*",
                "4*",
                "8*",
                "16*"
            };

            Pens = new PenMapper[11];
            Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 1);
            Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
            Pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
            Pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
            Pens[7] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 1);
            Pens[8] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color39, 1);
            Pens[9] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color41, 1);
            Pens[10] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color47, 1);
        }

        public override RectangleF GetMaxRect()
        {
            return base.GetMaxRect();
        }
        /// <summary>
        /// Returns true within tolerance 7 of a segment from the origin to any stored ray end,
        /// otherwise defers to IsClickOnHighlight.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            PointF p1 = ToPointF(ControlPoints[0]);
            foreach (PointF p2 in intersection)
            {
                if (InLineSegment(X, Y, p1, p2, 7))
                    return true;
            }

            return IsClickOnHighlight(X, Y);

        }
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            try
            {
                PointF p1 = ToPointF(ControlPoints[0]);

                PointF p2 = ToPointF(ControlPoints[1]);
                PointF prev = PointF.Empty;
                // Rebuilt on each pass.
                intersection.Clear();
                // p10 and p20 sit 100 above and below p1 on its vertical; lines from them through
                // p2 cut the rays and give the label positions.
                float diff = 100;
                PointF p10 = new PointF(p1.X, p1.Y - diff);
                PointF p20 = new PointF(p1.X, p1.Y + diff);

                for (int i = 0; i < split.Length; i++)
                {
                    // Example: p1 = (100, 200) and p2 = (300, 100) give p3 = (300, 150) for ratio
                    // 0.5 and (300, 0) for ratio 2. Ratios under 1 thus give flatter rays and
                    // ratios over 1 steeper ones, measured in screen pixels, not axis values.
                    PointF p3 = new PointF(p2.X, p1.Y + (p2.Y - p1.Y) * split[i]);
                    // If Dist reports p3 closer than 1 to p1, Draw returns and the remaining rays
                    // are not drawn.
                    if (Dist(p1, p3) < 1)
                        return;
                    PointF p4 = GraphicsUtil.GetRayAcrossPoints(p1, p3, 100000d);
                    // A ray whose pen is hidden or has width 0 is skipped entirely (not drawn,
                    // labelled, stored or used as prev), so the next visible ray fills from the
                    // last visible one.
                    if (Pens[i].Width != 0 && !Pens[i].HidePen)
                    {
                        // The first visible ray has no predecessor and gets no fill.
                        if (!prev.IsEmpty)
                        {
                            using (SolidBrush brush = new SolidBrush
                                (Color.FromArgb(Transparet, Pens[i].Color.R, Pens[i].Color.G, Pens[i].Color.B)))
                            {
                                g.FillPolygon(brush, new PointF[] { p1, prev, p4 });
                            }
                        }
                        using (Pen pen = Pens[i].GetPen())
                        {
                            g.DrawLine(pen, p1, p4);
                        }
                        PointF p5 = PointF.Empty;
                        // When p1 is above p2 on screen, ratios below 1 are cut by the line p10 to
                        // p2 and ratios above 1 by p20 to p2. Otherwise the two helper lines swap
                        // and FindIntersection is used instead of FindIntersectionFast. Ratio 1
                        // puts its label at p2 itself.
                        if (p1.Y < p2.Y)
                        {
                            if (split[i] < 1)
                                p5 = GraphicsUtil.FindIntersectionFast(p10, p2, p1, p4);
                            else if (split[i] == 1)
                                p5 = p2;
                            else
                                p5 = GraphicsUtil.FindIntersectionFast(p20, p2, p1, p4);
                        }
                        else
                        {
                            if (split[i] < 1)
                                p5 = GraphicsUtil.FindIntersection(p20, p2, p1, p4);
                            else if (split[i] == 1)
                                p5 = p2;
                            else
                                p5 = GraphicsUtil.FindIntersection(p10, p2, p1, p4);
                        }
                        // A NaN intersection skips the label, and the ray, though already drawn,
                        // is then neither stored for hit testing nor used as prev.
                        if (!float.IsNaN(p5.X) && !float.IsNaN(p5.Y))
                        {
                            using (SolidBrush textbrush = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, Pens[i].Color.R, Pens[i].Color.G, Pens[i].Color.B)))
                            {
                                // The label is drawn in a rectangle anchored at p5 and sized to
                                // its measured text.
                                TextUtils.DrawString(g, _strings[i], ObjectFont.TextFont, textbrush, new RectangleF(p5, ObjectFont.Measure(g, _strings[i])), false);
                            }
                            intersection.Add(p4);
                            prev = p4;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
