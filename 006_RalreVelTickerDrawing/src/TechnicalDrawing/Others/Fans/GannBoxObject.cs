/*
 * Draws a Gann box between two control points, with vertical time lines and horizontal level lines
 * at fixed ratios of the box width and height. Each line has its own pen, translucent bands fill
 * the space between neighbouring lines, and ratio labels can appear on all four sides. InitGann
 * supplies the ratio arrays and pens that Draw and InObject index by position, so it or the
 * setters must run first. Hit testing recomputes the grid from the control points each time
 * instead of using geometry stored by Draw. GetMaxRect reports the whole chart area.
 */
using System;
using System.Drawing;

using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using Common;
using TickerChartLib;


namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    public class GannBoxObject : MultiLevelObjectsBase
    {
        /// <summary>
        /// Alpha for the band fills, 30 after construction; Color.FromArgb rejects values outside 0
        /// to 255.
        /// </summary>
        protected int _transparet = 0;
        public int Transparet
        {
            get { return _transparet; }
            set { _transparet = value; }
        }

        /// <summary>
        /// The left and right flags label the horizontal levels; the top and bottom flags label the
        /// vertical time lines.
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
        /// Width ratios for the vertical lines. It is null until InitGann or the setter runs, and
        /// both Draw and InObject read its Length, so both fail while it is null.
        /// </summary>
        protected float[] _timeSplit = null;
        public float[] TimeSplit
        {
            get { return _timeSplit; }
            set { _timeSplit = value; }
        }

        public bool HideVerticalAlignement { get { return true; } }
        public bool HideHorizontalAlignement { get { return true; } }
        public bool HideColorChoser { get { return true; } }

        /// <summary>
        /// Indexed in step with TimeSplit, so it needs at least as many entries.
        /// </summary>
        protected PenMapper[] _timePens;
        public PenMapper[] TimePens
        {
            get { return _timePens; }
            set { _timePens = value; }
        }

        /// <summary>
        /// Draw and InObject read only ControlPoints[0] and ControlPoints[1].
        /// </summary>
        public override int ControlPointNum { get { return 2; } }
        public override int InitNum { get { return 2; } }

        protected FontMapper _objectFont;
        public FontMapper ObjectFont
        {
            get { return _objectFont; }
            set { _objectFont = value; }
        }

        /// <summary>
        /// Sets the label font, translucency 30 and all four label flags; ratios and pens stay
        /// unset until InitGann.
        /// </summary>
        public GannBoxObject()
        {
            TickerChartLibAssembly.AttachAssembly();
            ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            Transparet = 30;
            TopLable = BottomLable = RightLable = LeftLable = true;
        }

        /// <summary>
        /// Rebuilds the line positions that Draw uses and returns true if the point is within
        /// tolerance 7 of any vertical or horizontal line. The filled bands are not tested; any
        /// other point falls to IsMouseOverHighlight.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            // w keeps its sign; h and min are axis values, so levels are placed by value and
            // converted with CalcY.
            float w = p2.X - p1.X;
            double h = Math.Abs(ControlPoints[1].Y - ControlPoints[0].Y);
            double min = (ControlPoints[1].Y > ControlPoints[0].Y) ? ControlPoints[0].Y : ControlPoints[1].Y;

            for (int i = 0; i < _timeSplit.Length; i++)
            {
                PointF p3 = new PointF((float)(p1.X + w * _timeSplit[i]), p1.Y);
                PointF p4 = new PointF((float)(p1.X + w * _timeSplit[i]), p2.Y);
                if (InLineSegment(X, Y, p3, p4, 7))
                    return true;
            }
            for (int i = 0; i < split.Length; i++)
            {
                // Example: control values 100 and 120 give min 100 and h 20, so ratio 0.25 gives
                // value 105.
                double v = min + h * split[i];
                float y = Area.AxisY.CalcY(v);
                PointF p3 = new PointF(p1.X, y);
                PointF p4 = new PointF(p2.X, y);
                if (InLineSegment(X, Y, p3, p4, 7))
                    return true;
            }

            return IsMouseOverHighlight(X, Y);
        }

        /// <summary>
        /// Because the method is virtual, an override can replace the ratios and pens. Both arrays
        /// get the same seven ratios and seven pens each, pairing index i, with the first and last
        /// using one theme colour.
        /// </summary>
        public virtual void InitGann()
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

        /// <summary>
        /// Reports the full chart area as the object's extent, not the box bounds.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            return Area.Rect;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            float w = p2.X - p1.X;
            double h = Math.Abs(ControlPoints[1].Y - ControlPoints[0].Y);
            double min = (ControlPoints[1].Y > ControlPoints[0].Y) ? ControlPoints[0].Y : ControlPoints[1].Y;

            // prev1 and prev2 hold the ends of the previous line, so each later line closes a
            // four-cornered band prev1, p3, p4, prev2 with it.
            PointF prev1 = PointF.Empty;
            PointF prev2 = PointF.Empty;
            for (int i = 0; i < _timeSplit.Length; i++)
            {
                // Example: p1.X = 50 and p2.X = 250 give w = 200, putting time lines at 50, 100,
                // 126.4, 150, 173.6, 200 and 250, each spanning the screen rows of the two control
                // points.
                PointF p3 = new PointF((float)(p1.X + w * _timeSplit[i]), p1.Y);
                PointF p4 = new PointF((float)(p1.X + w * _timeSplit[i]), p2.Y);
                // Index 0 has no previous line, so the first band is filled at index 1, in that
                // line's pen colour with alpha Transparet.
                if (i > 0)
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, TimePens[i].Color.R, TimePens[i].Color.G, TimePens[i].Color.B)))
                    {
                        g.FillPolygon(brush, new PointF[] { prev1, p3, p4, prev2 });
                    }
                }
                SizeF size = ObjectFont.Measure(g, Manager.FormatDouble("IIII", _timeSplit[i]));

                using (Pen pen = TimePens[i].GetPen())
                {
                    g.DrawLine(pen, p3, p4);
                }
                // Label text uses the pen colour with the font brush's alpha.
                using (SolidBrush textbrush = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, TimePens[i].Color)))
                {
                    if (TopLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", _timeSplit[i]), ObjectFont.TextFont, textbrush, p3.X - size.Width / 2, Math.Min(p3.Y, p4.Y) - size.Height - 2, false);
                    if (BottomLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", _timeSplit[i]), ObjectFont.TextFont, textbrush, p3.X - size.Width / 2, Math.Max(p3.Y, p4.Y) + 2, false);
                }
                prev1 = p3;
                prev2 = p4;
            }
            // Horizontal levels repeat the pattern row by row. prev1 and prev2 still hold the last
            // time line's ends here, but index 0 skips the fill, so bands join only neighbouring
            // levels.
            for (int i = 0; i < split.Length; i++)
            {
                double v = min + h * split[i];
                float y = Area.AxisY.CalcY(v);
                PointF p3 = new PointF(p1.X, y);
                PointF p4 = new PointF(p2.X, y); 
                if (i > 0)
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, pens[i].Color.R, pens[i].Color.G, pens[i].Color.B)))
                    {
                        g.FillPolygon(brush, new PointF[] { prev1, p3, p4, prev2 });
                    }
                }
                SizeF size = ObjectFont.Measure(g, Manager.FormatDouble("IIII", split[i]));
                using (Pen pen = pens[i].GetPen())
                {
                    g.DrawLine(pen, p3, p4);
                }
                using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, pens[i].Color)))
                {
                    // Left labels end 2 left of the box and right labels start 2 right of it,
                    // vertically centred on the level.
                    if (LeftLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", split[i]), ObjectFont.TextFont, textBrush, Math.Min(p1.X, p2.X) - size.Width - 2, p3.Y - size.Height / 2, false);
                    if (RightLable)
                        TextUtils.DrawString(g, Manager.FormatDouble("IIII", split[i]), ObjectFont.TextFont, textBrush, Math.Max(p1.X, p2.X) + 2, p3.Y - size.Height / 2, false);
                }
                // Stored for the next level's band.
                prev1 = p3;
                prev2 = p4;

            }
        }
    }
}
