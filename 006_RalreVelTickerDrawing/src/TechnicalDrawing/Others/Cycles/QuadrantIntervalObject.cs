/*
 * Three two-point cycle drawings. QuadrantIntervalObject and TironeIntervalsObject only supply
 * ratio sets and pens to IntervalsBase: quarters from 0 to 1 for the first, and the thirds plus
 * the half for the second. TimeZoneCounterObject builds on LineGroupTextObject: it marks each
 * control point with a full-height vertical line, joins the two points with a horizontal line, and
 * labels them with the inclusive count of bars between them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles
{
    public class QuadrantIntervalObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.IntervalsBase
    {
        #region CONSTRUCTOR
        public QuadrantIntervalObject()
        {
            split = new float[] { 0.0f, 0.25f, 0.5f, 0.75f, 1.0f };
        }
        #endregion

        public override void InitInterval()
        {
            base.InitInterval();
            // Assigned after base.InitInterval, so these five ratios and five pens replace any the
            // base call assigns.
            split = new float[] { 0.0f, 0.25f, 0.5f, 0.75f, 1.0f };
            Pens = new TickerDrawing.TechnicalDrawing.PenMapper[5];
            Pens[0] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 1);
            Pens[1] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            Pens[2] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            Pens[3] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            Pens[4] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
        }
    }
    public class TironeIntervalsObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.IntervalsBase
    {
        #region CONSTRUCTOR
        public TironeIntervalsObject()
        {
            // Thirds of the span plus its midpoint; unlike the quadrant set, there are no lines at
            // 0 or 1.
            split = new float[] { 1.0f / 3.0f, 0.5f, 2.0f / 3.0f };
        }
        #endregion

        public override void InitInterval()
        {
            base.InitInterval();

            split = new float[] { 1.0f / 3.0f, 0.5f, 2.0f / 3.0f };
            Pens = new TickerDrawing.TechnicalDrawing.PenMapper[3];
            Pens[0] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 1);
            Pens[1] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            Pens[2] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
        }
    }

    /// <summary>
    /// Serialized under the XML type name CycleCounterObject, so saved drawings use that name
    /// instead of the class name.
    /// </summary>
    [XmlType(TypeName = "CycleCounterObject")]
    public class TimeZoneCounterObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.LineGroupTextObject
    {
        #region CONSTRUCTOR
        public TimeZoneCounterObject()
        {
            ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            // Matches the label colour to the line pen supplied by the base class.
            ObjectFont.TextBrush.Color = LinePen.Color;
        }
        #endregion

        /// <summary>
        /// Builds three segments: a vertical through each control point spanning the canvas from
        /// top to bottom, and a horizontal line at the second point's height running from the first
        /// point's X to the second point's X.
        /// </summary>
        public override void CalcPoint()
        {
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            pfStart = new PointF[3];
            pfStart[0] = new PointF(p0.X, Area.Canvas.Rect.Top);
            pfStart[1] = new PointF(p1.X, Area.Canvas.Rect.Top);
            pfStart[2] = new PointF(p0.X, p1.Y);

            pfEnd = new PointF[3];
            pfEnd[0] = new PointF(p0.X, Area.Canvas.Rect.Bottom);
            pfEnd[1] = new PointF(p1.X, Area.Canvas.Rect.Bottom);
            pfEnd[2] = new PointF(p1.X, p1.Y);
        }
        public override string GetStr()
        {
            FormulaChart chart = Manager.Canvas.Chart;
            int i0 = chart.DateToIndex(ControlPoints[0].X);
            int i1 = chart.DateToIndex(ControlPoints[1].X);
            // Counts both end bars. Points on bars 5 and 12 give |12-5|+1 = 8, shown as 8C,
            // whichever point comes first; two points on the same bar give 1C.
            return (Math.Abs(i1 - i0) + 1) + "C";
        }
        public override RectangleF GetTextRect()
        {
            return GetTextRect(2, true);
        }
    }
}
