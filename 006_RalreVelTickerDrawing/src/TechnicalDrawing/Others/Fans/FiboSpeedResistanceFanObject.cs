/*
 * Draws a Fibonacci speed resistance fan between two control points. Vertical time lines and
 * horizontal level lines split the box at fixed ratios. A ray runs from the first point through
 * the far end of each line, and translucent triangles fill the gaps between consecutive rays.
 * InitFibo supplies the ratio arrays and pens that Draw indexes by position, so it or the setters
 * must run before Draw. Draw rebuilds the intersection list of segments on every pass, and
 * InObject hit-tests against that list, so hit testing follows the last drawn frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using Common;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    // Fibonacci speed resistance fan drawing object
    [Serializable]
    public class FiboSpeedResistanceFanObject : MultiLevelObjectsBase
    {
        /// <summary>
        /// Alpha used for the fills between rays, 30 after construction; Color.FromArgb rejects
        /// values outside 0 to 255.
        /// </summary>
        protected int _transparet = 0;
        public int Transparet
        {
            get { return _transparet; }
            set { _transparet = value; }
        }

        /// <summary>
        /// The left and right flags label the horizontal levels; the top and bottom flags below
        /// label the vertical time lines.
        /// </summary>
        protected bool _leftLable = false;
        public bool LeftLable
        {
            get { return _leftLable; }
            set { _leftLable = value; }
        }

        protected bool _rightLable = false;
        public bool RightLable
        {
            get { return _rightLable; }
            set { _rightLable = value; }
        }

        protected bool _topLable = false;
        public bool TopLable
        {
            get { return _topLable; }
            set { _topLable = value; }
        }

        protected bool _bottomLable = false;
        public bool BottomLable
        {
            get { return _bottomLable; }
            set { _bottomLable = value; }
        }

        /// <summary>
        /// Ratios of the box width, each giving one vertical line and one ray. It starts null, and
        /// Draw reads its Length, so Draw fails until InitFibo or the setter assigns it; TimePens
        /// must have at least as many entries because Draw indexes both by the same position.
        /// </summary>
        protected float[] _timeSplit = null;
        public float[] TimeSplit
        {
            get { return _timeSplit; }
            set { _timeSplit = value; }
        }

        /// <summary>
        /// These three flags are fixed at true and have no setter.
        /// </summary>
        public bool HideVerticalAlignement { get { return true; } }
        public bool HideHorizontalAlignement { get { return true; } }
        public bool HideColorChoser { get { return true; } }

        /// <summary>
        /// Pens for the time lines and their rays, indexed in step with TimeSplit.
        /// </summary>
        protected PenMapper[] _timePens;
        public PenMapper[] TimePens
        {
            get { return _timePens; }
            set { _timePens = value; }
        }

        /// <summary>
        /// Font used to measure and draw every ratio label.
        /// </summary>
        protected FontMapper _objectFont;
        public FontMapper ObjectFont
        {
            get { return _objectFont; }
            set { _objectFont = value; }
        }

        /// <summary>
        /// Draw reads only ControlPoints[0] and ControlPoints[1].
        /// </summary>
        public override int ControlPointNum { get { return 2; } }
        public override int InitNum { get { return 2; } }

        /// <summary>
        /// Pen for the grid of time and level lines drawn last over the fills, and for the single
        /// line drawn when the box has no width or height.
        /// </summary>
        protected PenMapper _middleLinePen;
        public PenMapper MiddleLinePen
        {
            get { return _middleLinePen; }
            set { _middleLinePen = value; }
        }
        /// <summary>
        /// Segments collected during Draw, namely each drawn ray from p1 and each vertical or
        /// horizontal line; InObject tests only these.
        /// </summary>
        protected List<KeyValuePair<PointF, PointF>> intersection = null;
        /// <summary>
        /// Creates the empty segment list so InObject can run before the first Draw, sets
        /// translucency 30, turns on all four label flags and takes the middle pen colour and label
        /// font from the current theme; ratios and pens stay unset until InitFibo.
        /// </summary>
        public FiboSpeedResistanceFanObject()
        {
            TickerChartLibAssembly.AttachAssembly();
            intersection = new List<KeyValuePair<PointF, PointF>>();
            Transparet = 30;
            TopLable = BottomLable = RightLable = LeftLable = true;
            MiddleLinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
            ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
        }

        /// <summary>
        /// Returns true when the point is within tolerance 7 of any segment stored by the last
        /// Draw, otherwise defers to IsClickOnHighlight.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            foreach (KeyValuePair<PointF, PointF> p in intersection)
            {
                if (InLineSegment(X, Y, p.Key, p.Value, 7))
                    return true;
            }
            return IsClickOnHighlight(X, Y);
        }

        /// <summary>
        /// Fills both ratio arrays with the same seven values and builds seven pens for each,
        /// pairing index i across arrays; the first and last entries (ratios 0 and 1) share one
        /// theme colour. Replacing one array with another length needs matching pens, since Draw
        /// indexes them together.
        /// </summary>
        public void InitFibo()
        {
            split = new float[] { 0, 0.250f, 0.382f, 0.500f, 0.618f, 0.750f, 1 };
            _timeSplit = new float[] { 0, 0.250f, 0.382f, 0.500f, 0.618f, 0.750f, 1 };

            Pens = new PenMapper[7];
            Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
            Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
            Pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
            Pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);

            TimePens = new PenMapper[7];
            TimePens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
            TimePens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            TimePens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            TimePens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            TimePens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
            TimePens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
            TimePens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // Screen positions of the control points; the vertical spread is kept separately in
            // axis values (h and min), so levels are computed by value and converted with CalcY.
            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);

            // Coincident points leave nothing to draw.
            if (p1.Equals(p2))
                return;

            // Example: p1.X = 50 and p2.X = 250 give w = 200, so ratio 0.382 puts a time line at x
            // = 126.4; control values 100 and 120 give h = 20 and min = 100, so ratio 0.382 maps
            // value 107.64 through CalcY. w keeps its sign, so a box drawn right to left spreads
            // time lines leftward from p1.
            float w = p2.X - p1.X;
            double h = Math.Abs(ControlPoints[1].Y - ControlPoints[0].Y);
            double min = (ControlPoints[1].Y > ControlPoints[0].Y) ? ControlPoints[0].Y : ControlPoints[1].Y;

            // A box with no width or height gets just one line between the points, and Draw
            // returns.
            if ((w == 0) || (h == 0.0))
            {
                using (Pen pen = MiddleLinePen.GetPen())
                {
                    g.DrawLine(pen, p1, p2);
                }
                return;
            }
            // prev holds the previous ray end so each iteration can fill the triangle between the
            // previous ray and the current one.
            PointF prev = PointF.Empty;
            intersection.Clear();
            // Time loop: a vertical line at each width ratio from p1, spanning the rows of p1 and
            // p2, plus a ray from p1 through that line's end at p2.Y.
            for (int i = 0; i < _timeSplit.Length; i++)
            {
                PointF p3 = new PointF((float)(p1.X + w * _timeSplit[i]), p1.Y);
                PointF p4 = new PointF((float)(p1.X + w * _timeSplit[i]), p2.Y);
                SizeF size = ObjectFont.Measure(g, Manager.FormatDouble("IIII", _timeSplit[i]));
                // p5 comes from GraphicsUtil.GetRayAcrossPoints on p1 and p4 with distance
                // argument 19000; it is both the drawn ray end and a triangle corner.
                PointF p5 = GraphicsUtil.GetRayAcrossPoints(p1, p4, 19000d);
                // The first ray has no predecessor, so fills start at index 1, in the pen colour
                // with alpha Transparet.
                if (i > 0)
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, TimePens[i].Color.R, TimePens[i].Color.G, TimePens[i].Color.B)))
                    {
                        g.FillPolygon(brush, new PointF[] { p1, prev, p5 });
                    }
                }
                // Skips drawing and storing the ray when p4 falls on p1, which ratio 0 produces
                // when both points share a screen row.
                if (!p1.Equals(p4) && !p1.Equals(p2) && p1.X != p2.X)
                {
                    using (Pen pen = TimePens[i].GetPen())
                    {
                        g.DrawLine(pen, p1, p5);
                    }
                    intersection.Add(new KeyValuePair<PointF, PointF>(p1, p5));
                }
                prev = p5;
                // The vertical line is stored for hit testing even when its ray was skipped.
                intersection.Add(new KeyValuePair<PointF, PointF>(p3, p4));
                using (SolidBrush textbrush = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, TimePens[i].Color.R, TimePens[i].Color.G, TimePens[i].Color.B)))
                {
                    if (TopLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", _timeSplit[i]), ObjectFont.TextFont, textbrush, p3.X - size.Width / 2, Math.Min(p3.Y, p4.Y) - size.Height - 2, false);
                    if (BottomLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", _timeSplit[i]), ObjectFont.TextFont, textbrush, p3.X - size.Width / 2, Math.Max(p3.Y, p4.Y) + 2, false);
                }
            }
            // Level loop: a horizontal line at each height ratio above min, spanning p1.X to p2.X,
            // plus a ray from p1 through its end at p2.X; prev carries over from the time loop,
            // but index 0 again skips the fill.
            for (int i = 0; i < split.Length; i++)
            {
                double v = min + h * split[i];
                // Axis value converted to a screen row, so levels follow the axis scale.
                float y = Area.AxisY.CalcY(v);
                PointF p3 = new PointF(p1.X, y);
                PointF p4 = new PointF(p2.X, y);
                SizeF size = ObjectFont.Measure(g, Manager.FormatDouble("IIII", split[i]));
                PointF p5 = GraphicsUtil.GetRayAcrossPoints(p1, p4, 19000d);

                if (i > 0)
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, pens[i].Color.R, pens[i].Color.G, pens[i].Color.B)))
                    {
                        g.FillPolygon(brush, new PointF[] { p1, prev, p5 });
                    }
                }
                if (!p1.Equals(p4) && !p1.Equals(p2) && p1.X != p2.X)
                {
                    using (Pen pen = pens[i].GetPen())
                    {
                        g.DrawLine(pen, p1, p5);
                    }
                    intersection.Add(new KeyValuePair<PointF, PointF>(p1, p5));
                }

                prev = p5;
                intersection.Add(new KeyValuePair<PointF, PointF>(p3, p4));
                using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, pens[i].Color.R, pens[i].Color.G, pens[i].Color.B)))
                {
                    // Left labels end 2 left of the box's left edge and right labels start 2 right
                    // of its right edge, both vertically centred on the level.
                    if (LeftLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", split[i]), ObjectFont.TextFont, textBrush, Math.Min(p1.X, p2.X) - size.Width - 2, p3.Y - size.Height / 2, false);
                    if (RightLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", split[i]), ObjectFont.TextFont, textBrush, Math.Max(p1.X, p2.X) + 2, p3.Y - size.Height / 2, false);
                }
            }

            // The grid is drawn after all fills and rays so it paints over them with the single
            // MiddleLinePen, recomputing the same positions as the loops above.
            using (Pen pen = MiddleLinePen.GetPen())
            {
                for (int i = 0; i < _timeSplit.Length; i++)
                {

                    PointF p3 = new PointF((float)(p1.X + w * _timeSplit[i]), p1.Y);
                    PointF p4 = new PointF((float)(p1.X + w * _timeSplit[i]), p2.Y);
                    g.DrawLine(pen, p3, p4);
                }
                for (int i = 0; i < split.Length; i++)
                {
                    double v = min + h * split[i];
                    float y = Area.AxisY.CalcY(v);
                    PointF p3 = new PointF(p1.X, y);
                    PointF p4 = new PointF(p2.X, y);
                    g.DrawLine(pen, p3, p4);
                }
            }
        }
    }
}
