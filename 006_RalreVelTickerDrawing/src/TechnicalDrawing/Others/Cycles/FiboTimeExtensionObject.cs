/*
 * Draws Fibonacci time extension lines: a dashed trend line between two control points, a vertical
 * line at the first point, and a vertical line for each ratio in split. Each ratio line is placed
 * after the second point at that ratio of the bar distance between the two points and is labelled
 * with the ratio as a percentage. Positions go through the chart's date-to-index and index-to-date
 * conversions, so the lines land on bars rather than on raw pixel offsets. InitFibo supplies eight
 * ratios with matching pens, and GetMaxRect claims the whole area.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles
{
    public class FiboTimeExtensionObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase
    {
        #region PRIVATE MEMBERS
        /// <summary>
        /// Tallest label height measured so far; Draw only ever raises it with Math.Max.
        /// </summary>
        private float _fontHeight;
        private FontMapper _objectfont;
        private PenMapper linePen;
        #endregion

        public bool AllowFontFullEdit
        {
            get { return true; }
        }
        public override int ControlPointNum
        {
            get { return 2; }
        }
        public override int InitNum
        {
            get { return 2; }
        }
        public FontMapper ObjectFont
        {
            get { return _objectfont; }
            set { _objectfont = value; }
        }
        public PenMapper LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }
        #region CONSTRUCTOR
        public FiboTimeExtensionObject()
        {
            LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
            LinePen.DashStyle = DashStyle.Dash;

            ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            ObjectFont.TextBrush = new BrushMapper(LinePen.Color);
            ObjectFont.Alignment = StringAlignment.Near;
        }
        /// <summary>
        /// Hit-tests in pixel space with a tolerance of 7. It checks the trend line, then the
        /// full-height vertical through the first point, then a vertical at p1.X plus each ratio
        /// times the pixel width. If nothing is hit, it defers to the highlight test.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            if (InLineSegment(X, Y, p0, p1, 7))
                return true;
            float w = p1.X - p0.X;
            float yStart = 0;
            float yEnd = Area.Rect.Height;
            if (InLineSegment(X, Y, new PointF(p0.X, yStart), new PointF(p0.X, yEnd), 7))
                return true;
            for (int i = 0; i < split.Length; i++)
            {
                var p = split[i];
                float x = p1.X + p * w;
                if (InLineSegment(X, Y, new PointF(x, yStart), new PointF(x, yEnd), 7))
                    return true;
            }
            return IsClickOnHighlight(X, Y);
        }
        #endregion

        public virtual void InitFibo()
        {
            // Ratios are multiples of the bar distance between the two control points; 0 puts a
            // line on the second point itself.
            split = new float[] { 0.0f, 0.382f, 0.500f, 0.618f, 1.000f, 1.272f, 1.618f, 2.618f };
            pens = new TickerDrawing.TechnicalDrawing.PenMapper[8];
            for (int i = 0; i < pens.Length; i++)
            {
                pens[i] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
            }
        }
        public override RectangleF GetMaxRect()
        {
            return Area.Rect;
        }
        public override void Draw(Graphics g)
        {
            base.Draw(g);

            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            g.DrawLine(LinePen.GetPen(), p0, p1);


            // Bar indexes of the two points. value is the signed bar count between them, so
            // placing the second point left of the first makes the ratio lines run leftwards.
            int i0 = Manager.Canvas.Chart.DateToIndex(ControlPoints[0].X);
            int i1 = Manager.Canvas.Chart.DateToIndex(ControlPoints[1].X);
            int value = i1 - i0;

            // Lines start at the bottom of LastValuesRect and stop that rect's height short of the
            // area height.
            float yStart = Area.LastValuesRect.Bottom;
            float yEnd = Area.Rect.Height - Area.LastValuesRect.Height;
            g.DrawLine(pens[0].GetPen(), new PointF(p0.X, yStart), new PointF(p0.X, yEnd));

            var objectLineAlignment = ObjectFont.LineAlignment;
            var objectAlignment = ObjectFont.Alignment;
            ObjectFont.LineAlignment = objectLineAlignment;
            ObjectFont.Alignment = objectAlignment;
            for (int i = 0; i < split.Length; i++)
            {
                float p = split[i] * 100;
                // Rounds up to a whole bar. For example, i0=10 and i1=20 give value=10, so ratio
                // 0.382 lands on bar 20+ceil(3.82)=24 and ratio 1.618 lands on bar 37.
                int _date = i1 + (int)Math.Ceiling(split[i] * value);
                // Converts the bar back to a date and then to a pixel X; it reuses the first
                // point's Y because only X is needed.
                float x = ToPointF(new ObjectPoint(Manager.Canvas.Chart.IndexToDate(_date).ToOADate(), ControlPoints[0].Y)).X;
                string pStr = Common.ConversionUtils.ToString(p) + "%";

                g.DrawLine(pens[i].GetPen(), new PointF(x, yStart), new PointF(x, yEnd));
                // The label rectangle extends one text width on each side of the line and runs
                // from yStart to 10 pixels short of yEnd in height.
                SizeF size = ObjectFont.Measure(g, pStr);
                _fontHeight = Math.Max(_fontHeight, size.Height);
                ObjectFont.DrawString(pStr, g, new RectangleF(x - size.Width, yStart, size.Width * 2, yEnd - 10));
            }
            ObjectFont.Alignment = objectAlignment;
            ObjectFont.LineAlignment = objectLineAlignment;
        }
    }
}
