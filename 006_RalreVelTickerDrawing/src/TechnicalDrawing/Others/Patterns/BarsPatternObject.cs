/*
 * Rebuilds a run of chart bars between two control points as a scaled, movable sketch. When
 * creation ends or defaults are restored, InitalizeState maps the control dates to bar indexes,
 * places both control points just above the data and stores every bar's open, high, low and close
 * in Bars as ratios of the span between the control points. Draw turns those ratios back into
 * pixels relative to the current control points, so the sketch stretches with them, and keeps the
 * resulting segments in lines, which InObject and GetMaxRect read afterwards. While InSetup, only
 * vertical guides and the connecting line are drawn.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Patterns
{
    using l = global::BarsPatternStrings;
    public class BarsPatternObject : BaseObject
    {
        PatternTypes patternType;

        public PatternTypes PatternType
        {
            get { return patternType; }
            set { patternType = value; }
        }
        /// <summary>
        /// When true, Draw flips each ratio's vertical offset about the first control point.
        /// </summary>
        bool reverse;

        public bool Reverse
        {
           
            get
            {
                return reverse; }
            set { reverse = value; }
        }
        /// <summary>
        /// When true, Draw lays the bars out right to left between the control points.
        /// </summary>
        bool mirror;

        public bool Mirror
        {
           
            get
            {
              return mirror; }
            set { mirror = value; }
        }
        /// <summary>
        /// One entry per source bar from the lower index to the higher, inclusive, holding ratios
        /// rather than prices.
        /// </summary>
        List<BarPoints> bars;

        public List<BarPoints> Bars
        {
          
            get
            {
                return bars; }
            set { bars = value; }
        }
        /// <summary>
        /// Pen for every segment; its width also pads the bounds in GetMaxRect.
        /// </summary>
        PenMapper linePen;

        public PenMapper LinePen
        {
           
            get
            {
                return linePen; }
            set { linePen = value; }
        }

        public BarsPatternObject()
        {
            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue,2);
            Bars = new List<BarPoints>();
            lines = new List<MyLine>();
        }

       
        /// <summary>
        /// True when the point lies within 7 pixels of any segment built by the last non-setup
        /// Draw; otherwise the mouse-over highlight check decides.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            foreach (MyLine line in lines)
            {
                if (InLineSegment(X, Y, line.Point1, line.Point2, 7))
                    return true;
            }
            return IsMouseOverHighlight(X, Y);
        }


        /// <summary>
        /// Segments from the last non-setup Draw; Draw rebuilds it on each call.
        /// </summary>
        private List<MyLine> lines;


        /// <summary>
        /// Bounds are the control points padded by 5 pixels, widened by the pen width through the
        /// base overload and by 50 pixels more when an Image is set.
        /// </summary>
        public override
            RectangleF GetMaxRect(PointF[]pfs)
        {
            PointF point1 = ToPointF(ControlPoints[0]);
            PointF point2 = ToPointF(ControlPoints[1]);

            const int offset = 5;

            float x1 = Math.Min(point1.X, point2.X) - offset;
            float x2 = Math.Max(point1.X, point2.X) + offset;
            float y1 = Math.Min(point1.Y, point2.Y) - offset;
            float y2 = Math.Max(point1.Y, point2.Y) + offset;

            List<PointF> points = new List<PointF>();
            points.Add(new PointF(x1, y1));
            points.Add(new PointF(x2, y2));

            RectangleF result;
            // During setup the guides run the full area height at both padded X positions, so the
            // bounds span that height.
            if(InSetup)
            {
                points.Add(new PointF(points[0].X, 0));
                points.Add(new PointF(points[0].X, Area.Rect.Height));

                points.Add(new PointF(points[1].X, 0));
                points.Add(new PointF(points[1].X, Area.Rect.Height));
            }
            else
            {
                // Uses segments cached by the previous Draw, so the bounds follow the last drawn
                // shape.
                foreach (MyLine s in lines)
                {                  
                    points.Add(s.Point1);
                    points.Add(s.Point2);
                }
            }
            
            result = GetMaxRect(points.ToArray(), LinePen.Width);
          
            if (Image != null)
                result.Inflate(50, 50);
            return result;
        }




        /// <summary>
        /// Snaps the freshly placed control points onto bar data and samples the bars.
        /// </summary>
        protected internal override void CreationFinished()
        {
            base.CreationFinished();
            InitalizeState();
        }

        /// <summary>
        /// Order matters: SetControlPointsLocation sets ControlPoints[0].Y and [1].Y, which
        /// BuildBars then reads as its reference and span.
        /// </summary>
        private void InitalizeState()
        {
            int p1 = Manager.Canvas.Chart.DateToIndex(ControlPoints[0].X);
            int p2 = Manager.Canvas.Chart.DateToIndex(ControlPoints[1].X);

            // Indexes past the last bar with data are clamped to it, so the data lookups below
            // stay inside the filled part of the series.
            int lastRealCandle = GetLastRealCandleIndex();
            p1 = p1 > lastRealCandle ? lastRealCandle : p1;
            p2 = p2 > lastRealCandle ? lastRealCandle : p2;

            // Converts the value at p1 to a pixel row, moves 20 pixels down the screen and
            // converts back, so chng is the value difference that 20 pixels represent at the
            // current scale.
            float val = Area.AxisY.CalcY(GetData(l.a("FSCoXk5pdg3ut", "69:f:1a:b")
                )[p1]) + 20;
            double desiredPriceOffset = Area.AxisY.GetValueFromY(val);

            double chng = Math.Abs(GetData(l.a("kFCBeAPk7wVBK", "7:18:e:f"))[p1] - desiredPriceOffset);
            // A second index before the first means the pattern was dragged backward in time.
            bool isBackward = p2 < p1;

            SetControlPointsLocation(p1, p2, chng, isBackward);
            BuildBars(p1, p2, chng);



        }

        public override void OnDefaultRestored()
        {
            base.OnDefaultRestored();
            InitalizeState();
        }

        /// <summary>
        /// Scans from the last index toward 0 and stops at the first non-NaN value; index 0 is
        /// returned without being checked.
        /// </summary>
        private int GetLastRealCandleIndex()
        {
            int i = GetData(l.a("7jtGc0pkP1h6D", "15:d:5:7")).Length - 1;
           
            for (; i > 0 && double.IsNaN(GetData(l.a("rQ9Ds3CE5DkVa", "1a:d:9:5"))[i]); i--) ;

            return i;
        }

        /// <summary>
        /// Backward: the first point moves to startIndex's date and the second to that date
        /// advanced by startIndex − endIndex candles, so the copy sits to the right with the same
        /// bar span; e.g. start 10 and end 4 advance six candles. Forward: both points take their
        /// own bars' dates.
        /// </summary>
        private void SetControlPointsLocation(int startIndex, int endIndex, double priceOffset, bool isBackward)
        {
            if (isBackward)
            {
                ControlPoints[0].X = Manager.Canvas.Chart.IndexToDate(startIndex).ToOADate();
                double inactiveDate = ControlPoints[0].X;

                //Move to next candle until we reach the same length of visible bars in the pattern.
                for (int i = startIndex - endIndex - 1; i >= 0; i--)
                {
                    // Uses the data provider's next-candle date, so the second point can land past
                    // the last loaded bar.
                    inactiveDate = Manager.Canvas.Chart.DataProvider.GetNextCandleOADate(inactiveDate);
                }

                ControlPoints[1].X = inactiveDate;
            }
            else
            {
                ControlPoints[0].X = Manager.Canvas.Chart.IndexToDate(startIndex).ToOADate();
                ControlPoints[1].X = Manager.Canvas.Chart.IndexToDate(endIndex).ToOADate();
            }

            // Each Y is a data value at its index lifted by priceOffset, keeping the sketch clear
            // of the bars.
            ControlPoints[0].Y = GetData(l.a("qzsJhMm2nzAIB", "5:1:9:2"))[startIndex] + priceOffset;


            ControlPoints[1].Y = GetData(l.a("u7Eja₫nmcxpcNq7t", "1b:f:1b:18"))[endIndex] + priceOffset;
            // Equal Y values would make change zero, and PriceToRatio divides by it, so the first
            // point is lifted by a further offset.
            ControlPoints[0].Y += ControlPoints[0].Y == ControlPoints[1].Y ? priceOffset : 0;
        }

        /// <summary>
        /// Stores each bar as ratios relative to ControlPoints[0].Y and the span between the two
        /// control points, so a control point that moves later rescales the whole sketch.
        /// </summary>
        private void BuildBars(int startIndex, int endIndex, double priceOffset)
        {
            double firstPointLow = ControlPoints[0].Y;
            double change = ControlPoints[1].Y - firstPointLow;

            // Bars are always stored from the lower index upward, whichever direction the pattern
            // was drawn in.
            int dir = Math.Min(startIndex, endIndex);

            int l1 = Math.Max(startIndex, endIndex);
            Bars.Clear();
            for (int i = dir; i < (l1 + 1); i++)
            {
                Bars.Add(new BarPoints
                {
                    Open = PriceToRatio(GetData(l.a("YHtDotOfAnINj", "16:9:3:16"))[i], firstPointLow, priceOffset, change),
                    High = PriceToRatio(GetData(l.a("jrOmRtdZdBMQ3", "18:18:a:8"))[i], firstPointLow, priceOffset, change),
                    Low = PriceToRatio(GetData(l.a("rxm0NQmhPuA", "f:3e:a"))[i], firstPointLow, priceOffset, change),
                    Close = PriceToRatio(GetData(l.a("d10it232zcZc", "6:14:9:1f"))[i], firstPointLow, priceOffset, change)
                });
            }
        }

        /// <summary>
        /// Seven entries whose list positions 0–6 follow the declaration order of PatternTypes, so
        /// an item's position equals the enum's integer value, which GetSelectedOption relies on.
        /// </summary>
        public override List<ExtendedComboBoxItem> GetOptions(string propertyName)
        {
            return new List<ExtendedComboBoxItem>
                   {
                           new ExtendedComboBoxItem( PatternTypes.HLBars.ToString(),j.ah.ArabizingFormText(l.a("JMB2khJHt1SDK0DDYDf1iA.;mf.@j.+bdgox6A", "ac:17:5001:4916",-2), 0)),
                           new ExtendedComboBoxItem( PatternTypes.OCBars.ToString(),j.ah.ArabizingFormText(l.a("7nmPXfUoWLS|y7EY5V6vNU", "ac:17:5001:491e",-2), 1)),
                           new ExtendedComboBoxItem( PatternTypes.HighLine.ToString(),j.ah.ArabizingFormText(l.a("DQ`DhWSqvaTDko@4!0|xZMHegmHggt0", "ac:17:5001:4916",-2), 2)),
                           new ExtendedComboBoxItem( PatternTypes.LowLine.ToString(),j.ah.ArabizingFormText(l.a("+fyoz6LUv8+zkW(hl[{,\\py!lb)q?0", "ac:17:5001:4916",-2), 3)),
                           new ExtendedComboBoxItem( PatternTypes.OpenLine.ToString(),j.ah.ArabizingFormText(l.a("@]d0HkkT@Rk1l3eG<#tbEXCYLZAhEO&Y=0", "ac:17:5001:4916",-2), 4)),
                           new ExtendedComboBoxItem( PatternTypes.CloseLine.ToString(),j.ah.ArabizingFormText(l.a("@]d0HkkT@Rk1l3eG<#tbEXCYLZAhEO&Y=0", "ac:17:5001:4916",-2), 5)),
                           new ExtendedComboBoxItem( PatternTypes.HLMidPointLine.ToString(),j.ah.ArabizingFormText(l.a("U~h`UoUdcD)T}l|~/~(q]~^\\o`/!p]a", "ac:17:5001:4916",-2), 6))
                   };
        }

        /// <summary>
        /// Reads the named property by reflection and unboxes it to int; a missing property or a
        /// non-int value throws.
        /// </summary>
        public override int GetSelectedOption(string propertyName)
        {
            return (int)GetType().GetProperty(propertyName).GetValue(this, null);
        }

        /// <summary>
        /// Parses the item's value, an enum name from GetOptions, back to PatternTypes and assigns
        /// it to the named property by reflection.
        /// </summary>
        public override void HandleSelectedOptionChanged(ExtendedComboBoxItem selectedItem, string propertyName)
        {
            GetType().GetProperty(propertyName).SetValue(this, (PatternTypes)Enum.Parse(typeof(PatternTypes), selectedItem.ItemValue), null);
        }
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF fp1 = ToPointF(ControlPoints[0]);
            PointF fp2 = ToPointF(ControlPoints[1]);

            using (Pen p = LinePen.GetPen())
            {
                // Setup view: vertical guides through both control points and the line joining
                // them.
                if (InSetup)
                {
                    g.DrawLine(p, new PointF(fp1.X, 0), new PointF(fp1.X, Area.Rect.Height));
                    g.DrawLine(p, new PointF(fp2.X, 0), new PointF(fp2.X, Area.Rect.Height));

                    g.DrawLine(p, fp1, fp2);
                }
                else
                {
                    // Each bar type gives one segment per bar; each line type joins neighbouring
                    // bars, giving Bars.Count − 1 segments, and none when only one bar exists.
                    lines.Clear();
                    float xDistance = fp2.X - fp1.X;
                    float yDistance = fp2.Y - fp1.Y;

                    switch (PatternType)
                    {
                        case PatternTypes.HLBars:
                            for (int i = 0; i < Bars.Count; i++)
                            {
                                PointF high = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].High);
                                PointF low = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].Low);
                                lines.Add(new MyLine { Point1 = high,  Point2 = low});
                            }
                            break;
                        case PatternTypes.OCBars:
                            for (int i = 0; i < Bars.Count; i++)
                            {
                                PointF open = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].Open);
                                PointF close = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].Close);
                                lines.Add(new MyLine { Point1 = open,  Point2 = close});
                            }
                            break;
                        case PatternTypes.HighLine:
                            for (int i = 0; i < Bars.Count - 1; i++)
                            {
                                PointF point1 = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].High);
                                PointF point2 = RatioToPoint(fp1, xDistance, yDistance, i + 1, Bars[i + 1].High);
                                lines.Add(new MyLine { Point1 = point1, Point2 = point2});
                            }
                            break;
                        case PatternTypes.LowLine:
                            for (int i = 0; i < Bars.Count - 1; i++)
                            {
                                PointF point1 = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].Low);
                                PointF point2 = RatioToPoint(fp1, xDistance, yDistance, i + 1, Bars[i + 1].Low);
                                lines.Add(new MyLine { Point1 = point1, Point2 = point2 });
                            }
                            break;
                        case PatternTypes.OpenLine:
                            for (int i = 0; i < Bars.Count - 1; i++)
                            {
                                PointF point1 = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].Open);
                                PointF point2 = RatioToPoint(fp1, xDistance, yDistance, i + 1, Bars[i + 1].Open);
                                lines.Add(new MyLine { Point1 = point1, Point2 = point2 });
                            }
                            break;
                        case PatternTypes.CloseLine:
                            for (int i = 0; i < Bars.Count - 1; i++)
                            {
                                PointF point1 = RatioToPoint(fp1, xDistance, yDistance, i, Bars[i].Close);
                                PointF point2 = RatioToPoint(fp1, xDistance, yDistance, i + 1, Bars[i + 1].Close);
                                lines.Add(new MyLine { Point1 = point1, Point2 = point2 });
                            }
                            break;
                        // Joins the midpoints of each bar's high and low ratios.
                        case PatternTypes.HLMidPointLine:
                            for (int i = 0; i < Bars.Count - 1; i++)
                            {
                                PointF point1 = RatioToPoint(fp1, xDistance, yDistance, i, (Bars[i].High + Bars[i].Low) / 2);
                                PointF point2 = RatioToPoint(fp1, xDistance, yDistance, i + 1, (Bars[i + 1].High + Bars[i + 1].Low) / 2);
                                lines.Add(new MyLine { Point1 = point1, Point2 = point2 });
                            }
                            break;
                    }

                    foreach (MyLine line in lines)
                        g.DrawLine(p, line.Point1, line.Point2);
                }
            }
        }

        /// <summary>
        /// Example: reference 52, offset 2, change 10: a price of 55 gives (55 + 2 − 52) / 10 =
        /// 0.5; a price of 50 gives 0.
        /// </summary>
        float PriceToRatio(double price, double refPrice, double offset, double change)
        {
            return (float)((price + offset - refPrice) / change);
        }

        /// <summary>
        /// X spreads bars evenly from the first control point to the second; a single bar sits at
        /// the first point, avoiding division by zero. Example: fp1 = (100, 200), fp2 = (300, 150),
        /// five bars: bar 2 gets x = 100 + 200 × 2/4 = 200, and ratio 0.5 gives y = 200 + 0.5 ×
        /// (−50) = 175, or 225 when Reverse is set.
        /// </summary>
        PointF RatioToPoint(PointF refPoint, float xDistance, float yDistance, int barIndex, float yRatio)
        {
            float x;
            if (Bars.Count > 1)
            {
                if (Mirror)
                    x = refPoint.X + xDistance * (Bars.Count - 1 - barIndex) / (Bars.Count - 1);
                else
                    x = refPoint.X + xDistance * barIndex / (Bars.Count - 1);
            }
            else
            {
                x = refPoint.X;
            }

            float y;
            if (Reverse)
                y = refPoint.Y - yRatio * yDistance;
            else
                y = refPoint.Y + yRatio * yDistance;

            return new PointF(x, y);
        }

        double[] GetData(string dataName)
        {
            return Manager.Canvas.Chart.DataProvider[dataName];
        }

        /// <summary>
        /// Open, high, low and close of one bar as ratios: 0 falls on the first control point's
        /// level and 1 on the second's.
        /// </summary>
        public class BarPoints
        {
            public float Open;
            public float High;
            public float Low;
            public float Close;
        }

        public enum PatternTypes
        {
            HLBars,
            OCBars,
            HighLine,
            LowLine,
            OpenLine,
            CloseLine,
            HLMidPointLine
        }
        /// <summary>
        /// Segment endpoints in pixels, produced by Draw and read by InObject and GetMaxRect.
        /// </summary>
        class MyLine
        {
            PointF point1;

            public PointF Point1
            {
                get { return point1; }
                set { point1 = value; }
            }
            PointF point2;

            public PointF Point2
            {
                get { return point2; }
                set { point2 = value; }
            }
        }
    }
}
