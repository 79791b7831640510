/*
 * Draws chart markers that show an annotation as a small colored ring with a letter at the foot of
 * the main price area. CreateAnnotationOnChart picks a subclass by AnnotationInfo.Type, and each
 * subclass supplies the ring Color and the Char letter. Draw maps PlotDate to a screen position,
 * stores it in LocationPoint and Rect, and paints the ring. DrawSelectedAnnotation reuses the
 * stored Rect, so Draw must run before it in each paint.
 */
using Common;
using System;
using System.Drawing;
using TickerChartLib.TickerForm;
using ObtaRia;
using System.Windows.Forms;
using TickerChartLib;
using System.Drawing.Drawing2D;

namespace ChartControl4.Annotations
{
    /// <summary>
    /// Instances sort by annotation type through CompareTo, so sorting a list groups markers of the
    /// same kind together.
    /// </summary>
    public abstract class AnnotationOnChart : IComparable<AnnotationOnChart>
    {
        /// <summary>
        /// When set, Draw moves the marker 10 px right and DrawSelectedAnnotation draws a dog-leg
        /// line back to the unshifted x.
        /// </summary>
        private bool m_AddShift = false;
        private PointF m_LocationPoint;
        private bool m_IsMouseHover = false;
        /// <summary>
        /// Bounding box of the 20x20 ring in control pixels, rewritten by every Draw call even when
        /// the ring lies off the chart and is not painted.
        /// </summary>
        private Rectangle m_Rect;
        public AnnotationInfo AnnotationInfo;
        private DateTime m_PlotDate;

        protected abstract Color Color { get; }
        protected abstract string Char { get; }

        public bool AddShift
        {
            get { return this.m_AddShift; }
            set { this.m_AddShift = value; }
        }
        public PointF LocationPoint
        {
            get { return this.m_LocationPoint; }
            set { this.m_LocationPoint = value; }
        }
        public bool IsMouseHover
        {
            get { return this.m_IsMouseHover; }
            set { this.m_IsMouseHover = value; }
        }
        protected Color CharForeColor
        {
            // Only the letter follows hover; the ring itself is always painted with Color.
            get { return this.IsMouseHover ? ObtaRia.Main.CurrentTheme.AnnotationOnChartHoveredForeColor : Color; }
        }
        public Rectangle Rect
        {
            get { return this.m_Rect; }
            set { this.m_Rect = value; }
        }
        public DateTime PlotDate
        {
            get { return this.m_PlotDate; }
            set { this.m_PlotDate = value; }
        }

        public int CompareTo(AnnotationOnChart other)
        {
            // Only Type is compared, so two markers of the same type compare as equal whatever
            // their dates.
            return this.AnnotationInfo.Type.CompareTo(other.AnnotationInfo.Type);
        }

        protected AnnotationOnChart(AnnotationInfo newAnn)
        {
            this.AnnotationInfo = newAnn;
        }

        public static AnnotationOnChart CreateAnnotationOnChart(AnnotationInfo newAnn)
        {
            if (newAnn.Type == AnnotationType.News)
            {
                return new NewsAnnotationOnChart(newAnn);
            }
            else if (newAnn.Type == AnnotationType.CorporateActionDividend)
            {
                return new CorpoarateActionsDividendAnnotationOnChart(newAnn);
            }
            else if (newAnn.Type == AnnotationType.CorporateActionSplit)
            {
                return new CorpoarateActionsSplitAnnotationOnChart(newAnn);
            }
            else
            {
                // Any type other than the three tested above falls through here and gets a split
                // marker.
                return new SplitAnnotationOnChart(newAnn);
            }
        }

        //אירועים, חלוקת דיבידנד, פיצול מניה
        public void Draw(Graphics g, ChartWinControl chartWinControl)
        {
            FormulaArea area = chartWinControl.Chart.MainArea;
            PointF point = chartWinControl.Chart.GetPointAt(area, this.PlotDate, null, 0d);
            // Only X comes from the date; Y is pinned 2 px above the main area bottom and lifted
            // by the axis height when the X axis is visible, so all markers sit in one row just
            // above the axis.
            point.Y = area.Rect.Bottom - 2;
            if (area.AxisX.Visible)
            {
                point.Y -= area.AxisX.Height;
            }
            if (this.AddShift)
            {
                point.X += 10;
            }
            this.LocationPoint = point;
            // The 20x20 ring is centered horizontally on the point with its bottom edge 4 px above
            // it, e.g. point (100, 300) with AddShift becomes (110, 300) and gives Rect (100, 276,
            // 20, 20).
            RectangleF rectangleF = new RectangleF(point.X - 10, point.Y - 20 - 4, 20, 20);
            this.Rect = Rectangle.Truncate(rectangleF);
            // Only the top-left corner is tested, so a ring partly outside the chart on the right
            // or bottom is still drawn.
            if (chartWinControl.Chart.Rect.Contains(new Point(this.Rect.X, this.Rect.Y)))
            {
                using (SolidBrush brush = new SolidBrush(Color))
                {
                    g.FillEllipse(brush, this.Rect);
                }
                // Filling an ellipse 2 px smaller on each side with the background leaves a 2 px
                // colored ring.
                using (SolidBrush brush = new SolidBrush(chartWinControl.BackColor))
                {
                    g.FillEllipse(brush, new Rectangle(this.Rect.X + 2, this.Rect.Y + 2, this.Rect.Width - 4, this.Rect.Height - 4));
                }

                using (Pen pen = new Pen(chartWinControl.BackColor))
                {
                    g.DrawEllipse(pen, this.Rect);
                }

                DrawChar(g);
            }
        }

        public void DrawSelectedAnnotation(Graphics g, ChartWinControl chartWinControl)
        {
            Rectangle mainRect = this.Rect;
            // Inflating by 2 gives a 24x24 box starting 2 px left of and above Rect.
            mainRect.Inflate(2, 2);
            using (SolidBrush brush = new SolidBrush(chartWinControl.BackColor))
            {
                g.FillEllipse(brush, mainRect);
            }
            using (SolidBrush brush = new SolidBrush(Color))
            {
                g.FillEllipse(brush, mainRect);
            }

            DrawChar(g);
            Pen dashedPen = new Pen(Color);
            dashedPen.DashStyle = DashStyle.Dash;
            dashedPen.DashPattern = new float[] { 5F, 6F };

            // mainRect.X + 12 equals Rect.X + 10, the ring's center x, which is LocationPoint.X.
            int xValForLines = mainRect.X + 10 + 2;
            if (this.AddShift)
            {
                using (dashedPen)
                {
                    g.DrawLine(dashedPen, new Point(xValForLines, mainRect.Top - 2), new Point(xValForLines, mainRect.Top - 10));
                    g.DrawLine(dashedPen, new Point(xValForLines, mainRect.Top - 10), new Point(xValForLines - 10, mainRect.Top - 10));
                    // Stepping back 10 px lands on the x the date maps to before the shift, so the
                    // vertical line reaches the main area top at the annotation's actual date.
                    xValForLines = xValForLines - 10;
                    g.DrawLine(dashedPen, new Point(xValForLines, mainRect.Top - 10), new Point(xValForLines, chartWinControl.Chart.MainArea.Rect.Top));
                }

            }
            else
            {
                using (dashedPen)
                {
                    g.DrawLine(dashedPen, new Point(xValForLines, mainRect.Top - 2), new Point(xValForLines, chartWinControl.Chart.MainArea.Rect.Top));
                }

            }
        }

        private void DrawChar(Graphics g)
        {
            // These offsets place a 14x14 text box inside the 20x20 ring, where the letter is
            // centered without wrapping.
            int letterX = this.Rect.X + 4;
            int letterY = this.Rect.Y + 5;
            RectangleF letterRect = new RectangleF(letterX, letterY, 14, 14);
            StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NO_WRAP, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
            using (SolidBrush sb = new SolidBrush(CharForeColor))
            {
                g.DrawString(Char, ObtaRia.Main.CurrentTheme.XSmallBoldFont.NonResizableFont, sb, letterRect, format);
            }
        }
    }
}
