/*
 * Draws a polyline on a price chart and fills each of its segments with randomly shaped candles
 * that follow the line, sized to the number of chart columns between the segment's end points.
 * While the user places points, CanCreateThisPoint grows or trims the control point array.
 * CreationFinished then measures the average high-low range of the visible candles, and
 * InitializeDrawingSegments creates one GhostCandlesSegment per pair of neighbouring points. Each
 * Draw resyncs the candle counts with BuildCandles, then InitCandleAttributes turns every candle's
 * price offsets into pixel rectangles and wick lines, which InObject and GetMaxRect later read.
 * Changing the height percent or the variance regenerates all candles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Patterns
{
    public class GhostFeedObject : BaseObject
    {
        /// <summary>
        /// Average visible high-low range scaled up by 1000 and truncated to int.
        /// GenerateRandomCandle divides it back down, so it must be set before candles are built;
        /// it starts at 1 from the constructor.
        /// </summary>
        private int avgHighLowInMinTicks;
        private int candleHeightPercent;
        private int variance;
        private BrushMapper upCandleColor;
        private BrushMapper downCandleColor;
        private PenMapper upCandleBorderColor;
        private PenMapper downCandleBorderColor;
        /// <summary>
        /// Caps the alpha of fills, borders and wicks in Draw: the alpha used is the smaller of
        /// this value and the chosen color's own alpha.
        /// </summary>
        private int transparency;
        private bool isDrawBorder;
        private PenMapper linePen;
        private PenMapper wickColor;
        private bool isDrawWicks;
        /// <summary>
        /// Both counts follow the current number of control points and are updated together in
        /// CanCreateThisPoint as points are added or dropped.
        /// </summary>
        private int controlPointNum;
        private int initNum;
        /// <summary>
        /// Segment i spans ControlPoints[i] to ControlPoints[i + 1], which GetMaxRect and Draw rely
        /// on when indexing the control points.
        /// </summary>
        private List<GhostCandlesSegment> lstOfGhostDrawingSegments;
        /// <summary>
        /// Shared by every GenerateRandomCandle call, so each candle gets fresh draws and
        /// regenerating gives different shapes.
        /// </summary>
        private Random random;
        /// <summary>
        /// Keys used by GetNumValueWithoutFactor and HandleNumericsSettingsChanged to map a
        /// settings name to the matching property.
        /// </summary>
        private const string CandleHeightString = "CandleHeightPercent";
        private const string VarianceString = "Variance";

        public int AvgHighLowInMinTicks
        {
            get { return avgHighLowInMinTicks; }
            set { avgHighLowInMinTicks = value; }
        }

        public int CandleHeightPercent
        {
            get { return candleHeightPercent; }
            set
            {
                // Regeneration replaces every candle with new random ones, so it is skipped when
                // the value is unchanged or when no Manager is attached yet to supply chart data
                // and axes.
                if (candleHeightPercent == value) return;
                candleHeightPercent = value;
                if (Manager != null) InitializeDrawingSegments();
            }
        }

        public int Variance
        {
            get { return variance; }
            set
            {
                if (variance == value) return;
                variance = value;
                if (Manager != null) InitializeDrawingSegments();
            }
        }

        public BrushMapper UpCandleColor
        {
            get { return upCandleColor; }
            set { upCandleColor = value; }
        }

        public BrushMapper DownCandleColor
        {
            get { return downCandleColor; }
            set { downCandleColor = value; }
        }

        public PenMapper UpCandleBorderColor
        {
            get { return upCandleBorderColor; }
            set { upCandleBorderColor = value; }
        }

        public PenMapper DownCandleBorderColor
        {
            get { return downCandleBorderColor; }
            set { downCandleBorderColor = value; }
        }

        public int Transparency
        {
            get { return transparency; }
            set { transparency = value; }
        }

        public bool IsDrawBorder
        {
            get { return isDrawBorder; }
            set { isDrawBorder = value; }
        }

        public PenMapper LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }

        public PenMapper WickColor
        {
            get { return wickColor; }
            set { wickColor = value; }
        }

        public bool IsDrawWicks
        {
            get { return isDrawWicks; }
            set { isDrawWicks = value; }
        }

        public override int ControlPointNum
        {
            get { return controlPointNum; }
        }

        public override int InitNum
        {
            get { return initNum; }
        }

        public List<GhostCandlesSegment> LstOfGhostDrawingSegments
        {
            get { return lstOfGhostDrawingSegments; }
            set { lstOfGhostDrawingSegments = value; }
        }

        public GhostFeedObject()
        {
            candleHeightPercent = 10;
            variance = 1;
            controlPointNum = 2;
            initNum = 2;
            random = new Random();

            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue, 1);
            LstOfGhostDrawingSegments = new List<GhostCandlesSegment>();

            UpCandleColor = new BrushMapper(Main.CurrentTheme.ChartDrawings_Color63);
            DownCandleColor = new BrushMapper(Main.CurrentTheme.ChartDrawings_Color6);
            UpCandleBorderColor = new PenMapper(Main.CurrentTheme.ChartDrawings_Color63);
            DownCandleBorderColor = new PenMapper(Main.CurrentTheme.ChartDrawings_Color6);
            WickColor = new PenMapper(Main.CurrentTheme.ChartDrawings_Color4);

            IsDrawBorder = true;
            IsDrawWicks = true;
            AvgHighLowInMinTicks = 1;
            // A transparency of 127 caps every drawn color at about half opacity.
            Transparency = 127;

            // This later assignment overrides the 1 set above, so a new object starts with a
            // variance of 50 percent.
            variance = 50;
        }

        /// <summary>
        /// Hit test checks, in order, the first line segment, then each candle body and wick, then
        /// the whole polyline outline.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            // The first segment gets a wider 12 pixel tolerance than the 7 pixels used for the
            // wicks below.
            if (ControlPoints.Length > 1 && InLineSegment(X, Y, ControlPoints[0], ControlPoints[1], 12))
                return true;

            for (var i = 0; i < LstOfGhostDrawingSegments.Count; i++)
            {
                foreach (var ghostCandle in LstOfGhostDrawingSegments[i].GhostCandles)
                {
                    if (ghostCandle.Rectangle.Contains(X, Y))
                        return true;
                    if (InLineSegment(X, Y, ghostCandle.HighLine.FromPoint, ghostCandle.HighLine.ToPoint, 7) ||
                        InLineSegment(X, Y, ghostCandle.LowLine.FromPoint, ghostCandle.LowLine.ToPoint, 7))
                        return true;
                }
            }

            // Any remaining hit is tested against the outline of a path through all control
            // points, drawn with the line pen's width.
            using (var gp = new GraphicsPath())
            {
                gp.AddLines(ToPoints(ControlPoints));
                return gp.IsOutlineVisible(X, Y, LinePen.GetPen());
            }
        }

        /// <summary>
        /// Bounds are the union of every segment's end points and its candle extents. Without
        /// segments, which is the case before creation finishes, the base bounds for the line width
        /// are used.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            if (LstOfGhostDrawingSegments.Count == 0)
                return GetMaxRect(LinePen.Width);

            var maxYCoordinate = float.MinValue;
            var minYCoordinate = float.MaxValue;
            var maxXCoordinate = float.MinValue;
            var minXCoordinate = float.MaxValue;

            for (var i = 0; i < LstOfGhostDrawingSegments.Count; i++)
            {
                var firstPointF = ToPointF(ControlPoints[i]);
                var secondPointF = ToPointF(ControlPoints[i + 1]);

                maxYCoordinate = Math.Max(Math.Max(secondPointF.Y, firstPointF.Y), Math.Max(LstOfGhostDrawingSegments[i].MaxYCoordinate, maxYCoordinate));
                minYCoordinate = Math.Min(Math.Min(secondPointF.Y, firstPointF.Y), Math.Min(LstOfGhostDrawingSegments[i].MinYCoordinate, minYCoordinate));

                maxXCoordinate = Math.Max(Math.Max(secondPointF.X, firstPointF.X), Math.Max(LstOfGhostDrawingSegments[i].MaxXCoordinate, maxXCoordinate));
                minXCoordinate = Math.Min(Math.Min(secondPointF.X, firstPointF.X), Math.Min(LstOfGhostDrawingSegments[i].MinXCoordinate, minXCoordinate));
            }

            var result = new RectangleF(minXCoordinate, minYCoordinate, maxXCoordinate - minXCoordinate, maxYCoordinate - minYCoordinate);
            // Inflating by 8 on each side grows both width and height by 16 pixels.
            result.Inflate(8, 8);

            return result;
        }

        /// <summary>
        /// Averages the high-low range over the candles from the first visible one to the last
        /// candle with a real close.
        /// </summary>
        private double GetAvgHighLowInMinTicks()
        {
            var sumInMinTicks = 0.0;
            var count = 0;

            var firstVisibleCandle = Manager.Canvas.Chart.DateToIndex(Area.AxisX.StartValue);
            var lastVisibleCandle = GetLastRealCandleIndex();
            for (var i = firstVisibleCandle; i <= lastVisibleCandle; i++)
            {
                // Converting each low and high to pixels and back passes the values through the Y
                // axis mapping before their difference is taken.
                var yLow = Area.AxisY.GetValueFromY(Area.AxisY.CalcY(GetData(Resource.Low)[i]));
                var yHigh = Area.AxisY.GetValueFromY(Area.AxisY.CalcY(GetData(Resource.High)[i]));

                sumInMinTicks += Math.Abs(yLow - yHigh);
                count++;
            }

            // An empty range, such as a first visible index past the last real candle, keeps the
            // stored value.
            if (count == 0) return AvgHighLowInMinTicks;
            return sumInMinTicks / count * 100 * 10; // HACK: multiple avg with 100 and change it later in candle height calculation
        }

        private int GetLastRealCandleIndex()
        {
            var closingData = GetData(Resource.Close);

            // Trailing NaN closes are skipped, and the walk stops at index 0 even if that close is
            // also NaN.
            var lastRealCandleIndex = closingData.Length - 1;
            while (lastRealCandleIndex > 0 && double.IsNaN(closingData[lastRealCandleIndex])) lastRealCandleIndex--;

            return lastRealCandleIndex;
        }

        private double[] GetData(string dataName)
        {
            return Manager.Canvas.Chart.DataProvider[dataName];
        }

        /// <summary>
        /// True when the two points are under 5 pixels apart on both axes. For example, 3 pixels
        /// right and 4 down counts as equal, but 5 pixels on either axis does not.
        /// </summary>
        private bool AlmostEqual(ObjectPoint pt1, ObjectPoint pt2)
        {
            var firstPointF = ToPointF(pt1);
            var secondPointF = ToPointF(pt2);

            var dx = Math.Abs(firstPointF.X - secondPointF.X);
            var dy = Math.Abs(firstPointF.Y - secondPointF.Y);

            return dx < 5 && dy < 5;
        }

        /// <summary>
        /// Receives the index of the point being created. It grows the control point array to fit
        /// that index, or ends placement when the user puts the last point on top of the previous
        /// one.
        /// </summary>
        protected internal override bool CanCreateThisPoint(int point)
        {
            if (point > 0)
            {
                // With more than two points, a last point placed within 5 pixels of the one before
                // it is dropped, and returning false stops adding points.
                if (ControlPoints.Length > 2 && AlmostEqual(ControlPoints[ControlPoints.Length - 2], ControlPoints[ControlPoints.Length - 1]))
                {
                    var newControlPoints = new ObjectPoint[ControlPoints.Length - 1];

                    for (var i = 0; i < newControlPoints.Length; i++)
                        newControlPoints[i] = ControlPoints[i];

                    controlPointNum = newControlPoints.Length;
                    initNum = newControlPoints.Length;

                    ControlPoints = newControlPoints;

                    return false;
                }

                var cps = new ObjectPoint[point + 1];

                if (cps.Length > ControlPoints.Length)
                {
                    for (var i = 0; i < ControlPoints.Length; i++)
                        cps[i] = ControlPoints[i];

                    // New points start at the previous point's position until they are moved.
                    for (var i = ControlPoints.Length; i < cps.Length; i++)
                        cps[i] = new ObjectPoint(cps[i - 1].X, cps[i - 1].Y);

                    ControlPoints = cps;

                    controlPointNum = cps.Length;
                    initNum = cps.Length;
                }
            }
            return true;
        }

        /// <summary>
        /// The average must be computed before the segments, because GenerateRandomCandle reads
        /// AvgHighLowInMinTicks.
        /// </summary>
        protected internal override void CreationFinished()
        {
            base.CreationFinished();
            AvgHighLowInMinTicks = (int)GetAvgHighLowInMinTicks();
            InitializeDrawingSegments();
        }

        /// <summary>
        /// After defaults are restored, the average is remeasured and every candle is regenerated,
        /// in the same order as at creation.
        /// </summary>
        public override void OnDefaultRestored()
        {
            base.OnDefaultRestored();
            AvgHighLowInMinTicks = (int)GetAvgHighLowInMinTicks();
            InitializeDrawingSegments();
        }

        /// <summary>
        /// Clearing the list discards all existing candles, so every segment is rebuilt with fresh
        /// random candles.
        /// </summary>
        private void InitializeDrawingSegments()
        {
            LstOfGhostDrawingSegments.Clear();

            for (var i = 0; i < ControlPoints.Length - 1; i++)
            {
                var segment = new GhostCandlesSegment();
                LstOfGhostDrawingSegments.Add(segment);
            }

            BuildCandles();
        }

        /// <summary>
        /// Matches each segment's candle count to the column span between its end points. Existing
        /// candles keep their random shapes, so only added candles are newly generated.
        /// </summary>
        private void BuildCandles()
        {
            for (var i = 0; i < ControlPoints.Length - 1; i++)
            {
                // The absolute difference makes the point order irrelevant. For example, points at
                // chart indices 52 and 40 give 12.
                var numCandles = Math.Abs(Manager.Canvas.Chart.DateToIndex(ControlPoints[i + 1].X) - Manager.Canvas.Chart.DateToIndex(ControlPoints[i].X));
                if (numCandles != LstOfGhostDrawingSegments[i].GhostCandles.Count)
                {                    
                    // Shrinking keeps the leading candles in order and drops those at the end.
                    if (numCandles < LstOfGhostDrawingSegments[i].GhostCandles.Count)
                    {
                        var newCandles = new List<GhostCandle>();
                        for (var j = 0; j < numCandles; j++)
                        {
                            newCandles.Add(LstOfGhostDrawingSegments[i].GhostCandles[j]);
                        }
                        LstOfGhostDrawingSegments[i].GhostCandles = newCandles;
                    }
                    else
                    {
                        // Growing appends to the existing list in place, so earlier candles are
                        // not touched.
                        var newCandles = LstOfGhostDrawingSegments[i].GhostCandles;
                        for (var j = newCandles.Count; j <= numCandles; j++)
                        {                   
                            newCandles.Add(GenerateRandomCandle());
                        }
                        LstOfGhostDrawingSegments[i].GhostCandles = newCandles;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one candle as price offsets around zero: a random body inside a high-low band of
        /// random height, then shifts the whole candle up or down by a random amount.
        /// </summary>
        private GhostCandle GenerateRandomCandle()
        {
            // Undoes the scaling of the average. For example, an average of 2500 (a range of 2.5)
            // with CandleHeightPercent 10 gives 2500 / 100 * 10 / 100 = 2.5, so 10 percent matches
            // the visible average range.
            double height = AvgHighLowInMinTicks / 100f * CandleHeightPercent / 100f;
            // Adds up to Variance percent on top. With variance 50 and a base of 2.5, the height
            // falls in [2.5, 3.75).
            height += (random.NextDouble() * height * Variance / 100);

            var heightHalf = height / 2;

            var candle = new GhostCandle();
            // Open and close are uniform in [-h/2, h/2), while high and low are the band edges, so
            // the body always lies inside the wick range.
            candle.Candle.Open = random.NextDouble() * height - heightHalf;
            candle.Candle.Close = random.NextDouble() * height - heightHalf;
            candle.Candle.High = height - heightHalf;
            candle.Candle.Low = -heightHalf;
            candle.Candle.IsUpCandle = candle.Candle.Close > candle.Candle.Open;

            var speedUp = height * 1.5;
            var minSpeedUp = -speedUp;

            // Before scaling, the shift is uniform in [-1.5h, 0.75h). With h = 2.5 and variance
            // 50, it falls in [-1.875, 0.9375).
            var rndSpeedUp = random.NextDouble() * speedUp * 1.5 + minSpeedUp;
            rndSpeedUp *= Variance / 100d;

            // Applying the same shift to all four values moves the candle without changing its
            // shape.
            candle.Candle.Open += rndSpeedUp;
            candle.Candle.Close += rndSpeedUp;
            candle.Candle.High += rndSpeedUp;
            candle.Candle.Low += rndSpeedUp;

            return candle;
        }

        /// <summary>
        /// Names other than the two settings keys return 0.
        /// </summary>
        public int GetNumValueWithoutFactor(string propertyName)
        {
            switch (propertyName)
            {
                case CandleHeightString:
                    {
                        return CandleHeightPercent;
                    }
                case VarianceString:
                    {
                        return Variance;
                    }
            }
            return 0;
        }

        /// <summary>
        /// The decimal is cast to int, which truncates toward zero (12.7 becomes 12). The setters
        /// then regenerate all candles if the value changed. Unknown names are ignored.
        /// </summary>
        public void HandleNumericsSettingsChanged(string propertyName, decimal numValue)
        {
            switch (propertyName)
            {
                case CandleHeightString:
                    {
                        CandleHeightPercent = (int)numValue;
                        break;
                    }
                case VarianceString:
                    {
                        Variance = (int)numValue;
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws the polyline, then draws each segment's candles after repositioning them for the
        /// current axes and column width.
        /// </summary>
        public override void Draw(Graphics g)
        {
            base.Draw(g);

            var pts = ToPoints(ControlPoints);

            for (var i = 0; i < pts.Length - 1; i++)
                g.DrawLine(LinePen.GetPen(), pts[i], pts[i + 1]);

            // Before creation finishes there are no segments, so only the polyline is drawn.
            if (LstOfGhostDrawingSegments.Count == 0)
                return;

            // Resyncing on every draw lets the candle counts follow control points as they are
            // dragged.
            BuildCandles();
            
            // Adding 0.4 before the int cast truncates the pixel width. For example, a column
            // width of 10 at 0.66 gives 6.6 + 0.4 = 7.
            var candleWidth = (int)(Manager.Canvas.Chart.ColumnWidth * Manager.Canvas.Chart.ColumnPercent + 0.4);

            for (var i = 0; i < LstOfGhostDrawingSegments.Count; i++)
            {
                ObjectPoint pt1 = ControlPoints[i], pt2 = ControlPoints[i + 1];
                // Ordering the ends left to right makes candles always start at the left end and
                // step rightward.
                if (ControlPoints[i].X > ControlPoints[i + 1].X)
                {
                    pt1 = ControlPoints[i + 1];
                    pt2 = ControlPoints[i];
                }

                // The line is expressed as price per candle index. For example, a left point at
                // index 100 with value 50 and a right point at index 110 with value 60 give slope
                // 1 and intercept -50, so index 105 lies at 55.
                var slope = (pt2.Y - pt1.Y) / (Manager.Canvas.Chart.DateToIndex(pt2.X) - Manager.Canvas.Chart.DateToIndex(pt1.X));
                var yIntercept = pt1.Y - slope * Manager.Canvas.Chart.DateToIndex(pt1.X);

                var pt1F = ToPointF(pt1);
                var pt2F = ToPointF(pt2);

                foreach (var candle in LstOfGhostDrawingSegments[i].GhostCandles)
                {
                    // IndexOf yields the candle's position, because each GhostCandle in the list
                    // is a separate instance.
                    LstOfGhostDrawingSegments[i].InitCandleAttributes(
                    this,
                    LstOfGhostDrawingSegments[i].GhostCandles.IndexOf(candle),
                    pt1,
                    pt1F,
                    slope,
                    yIntercept,
                    (float)Manager.Canvas.Chart.ColumnWidth,
                    candleWidth,
                    IsDrawWicks);

                    // Up and down candles use their own fill color, with alpha capped by
                    // Transparency.
                    using (var b = new SolidBrush(candle.Candle.IsUpCandle ? Color.FromArgb(Math.Min(Transparency, UpCandleColor.Alpha), UpCandleColor.Color) : Color.FromArgb(Math.Min(Transparency, DownCandleColor.Alpha), DownCandleColor.Color)))
                        g.FillRectangle(b, candle.Rectangle);

                    if (IsDrawBorder)
                    {
                        var border = candle.Candle.IsUpCandle ? UpCandleBorderColor.GetPen() : DownCandleBorderColor.GetPen();
                        using (var p = new Pen(Color.FromArgb(Math.Min(Transparency, border.Color.A), border.Color)))
                            g.DrawRectangle(p, candle.Rectangle.X, candle.Rectangle.Y, candle.Rectangle.Width, candle.Rectangle.Height);
                    }

                    if (IsDrawWicks)
                    {
                        var wickColor = WickColor.GetPen();
                        using (var p = new Pen(Color.FromArgb(Math.Min(Transparency, wickColor.Color.A), wickColor.Color)))
                        {
                            g.DrawLine(p, candle.LowLine.FromPoint, candle.LowLine.ToPoint);
                            g.DrawLine(p, candle.HighLine.FromPoint, candle.HighLine.ToPoint);
                        }
                    }
                }
            }
        }

        #region Inner classes

        /// <summary>
        /// Holds one segment's candles plus the pixel Y extents that InitCandleAttributes widens as
        /// it positions each candle.
        /// </summary>
        public class GhostCandlesSegment
        {
            public List<GhostCandle> GhostCandles;
            public float MinYCoordinate;
            public float MaxYCoordinate;

            /// <summary>
            /// Only the first and last candles are read, because they sit at the two ends of the
            /// segment.
            /// </summary>
            public float MinXCoordinate
            {
                get { return GhostCandles.Count == 0 ? 0 : Math.Min(GhostCandles[0].Rectangle.Left, GhostCandles[GhostCandles.Count - 1].Rectangle.Left); }
            }

            public float MaxXCoordinate
            {
                get { return GhostCandles.Count == 0 ? 0 : Math.Max(GhostCandles[0].Rectangle.Right, GhostCandles[GhostCandles.Count - 1].Rectangle.Right); }
            }

            public GhostCandlesSegment()
            {
                GhostCandles = new List<GhostCandle>();
            }

            /// <summary>
            /// Places one candle. Its chart index is the left point's index plus its position, the
            /// line value there plus the candle's offsets gives prices, and the Y axis maps those
            /// to pixels.
            /// </summary>
            public void InitCandleAttributes(GhostFeedObject ghostFeedObject, int index, ObjectPoint point1, PointF point1F, double slope, double yIntercept, float columnWidth, float candleWidth, bool isDrawWicks)
            {
                var distance = ghostFeedObject.Manager.Canvas.Chart.DateToIndex(point1.X);

                var x = distance + index;
                var y = (slope * x + yIntercept);

                var yOpen = y + GhostCandles[index].Candle.Open;
                var yClose = y + GhostCandles[index].Candle.Close;

                var formulaArea = ghostFeedObject.Manager.Canvas.Chart.MainArea;

                var yOpenF = formulaArea.AxisY.CalcY(yOpen);
                var yCloseF = formulaArea.AxisY.CalcY(yClose);

                // The pixel X starts at the left point and steps one column width per candle, and
                // the body rectangle is centred on it.
                var xF = point1F.X + index * columnWidth;

                GhostCandles[index].Rectangle = new RectangleF(xF - candleWidth / 2, Math.Min(yOpenF, yCloseF), candleWidth, Math.Abs(yOpenF - yCloseF));

                if (isDrawWicks)
                {
                    var yHigh = y + GhostCandles[index].Candle.High;
                    var yLow = y + GhostCandles[index].Candle.Low;
                    var yHighF = formulaArea.AxisY.CalcY(yHigh);
                    var yLowF = formulaArea.AxisY.CalcY(yLow);

                    GhostCandles[index].LowLine.FromPoint = new PointF(xF, yLowF);
                    // When the axis is inverted, the body edges swap, so each wick always ends on
                    // the body edge nearest to it.
                    GhostCandles[index].LowLine.ToPoint = new PointF(xF, formulaArea.AxisY.InvertScale ? GhostCandles[index].Rectangle.Top : GhostCandles[index].Rectangle.Bottom);
                    MaxYCoordinate = Math.Max(MaxYCoordinate, GhostCandles[index].LowLine.FromPoint.Y);

                    GhostCandles[index].HighLine.FromPoint = new PointF(xF, yHighF);
                    GhostCandles[index].HighLine.ToPoint = new PointF(xF, formulaArea.AxisY.InvertScale ? GhostCandles[index].Rectangle.Bottom : GhostCandles[index].Rectangle.Top);
                    MinYCoordinate = Math.Min(MinYCoordinate, GhostCandles[index].HighLine.FromPoint.Y);
                }
                else
                {
                    // Without wicks, only the body bounds widen the segment's Y extents.
                    MinYCoordinate = Math.Min(MinYCoordinate, GhostCandles[index].Rectangle.Top);
                    MaxYCoordinate = Math.Max(MaxYCoordinate, GhostCandles[index].Rectangle.Bottom);
                }
            }
        }

        /// <summary>
        /// Pairs a candle's price offsets with the pixel body and wick lines that
        /// InitCandleAttributes computes on each draw.
        /// </summary>
        public class GhostCandle
        {
            public Candle Candle;
            public RectangleF Rectangle;
            public Line HighLine;
            public Line LowLine;

            public GhostCandle()
            {
                Candle = new Candle();
                Rectangle = new RectangleF();
                HighLine = new Line();
                LowLine = new Line();
            }
        }

        /// <summary>
        /// Values are offsets from the segment's line in price units, not absolute prices;
        /// IsUpCandle selects the up or down colors.
        /// </summary>
        public class Candle
        {
            public double High;
            public double Low;
            public double Open;
            public double Close;
            public bool IsUpCandle;
        }

        /// <summary>
        /// Pixel end points of one wick, from the high or low value to the body edge.
        /// </summary>
        public class Line
        {
            public PointF FromPoint;
            public PointF ToPoint;
        }

        #endregion
    }
}
