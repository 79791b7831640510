/*
 * Draws a retracement between two control points. Each level in the Split array is placed across
 * the price range between the points as a horizontal line, with a translucent band back to the
 * previous level and optional percentage and price labels. GetSplitPrice and GetSplitsAndPrices
 * compute level prices from the points' price values. Draw works in screen space, so its direction
 * test also checks whether the Y axis is inverted. Each Draw rebuilds dicSplitLines and the
 * inherited drawnPoints, which feed alert-icon placement and hit testing. Reverse swaps which end
 * of the range is the 0% level.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using TickerChartLib;
using static RalreVel.TickerDrawing.GraphicsUtil;
using TickerChartLib.TickerForm;
using TickerChartLive_Properties;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using SizeF = System.Drawing.SizeF;
using StringFormat = System.Drawing.StringFormat;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    [Serializable]
    public class TickerFibonacciLineBase : TickerFibonacciBase
    {
        #region Fields
        private bool _reverse;
        private bool _extendLines;

        /// <summary>
        /// Screen segment of each drawn level, keyed by its unsigned Split value. It is replaced on
        /// every Draw and used to place the alert image.
        /// </summary>
        protected Dictionary<float, Line> dicSplitLines;
        #endregion

        #region Propreties
        /// <summary>
        /// Alerts need both the data provider's authorization and a main chart area; a null Area
        /// gives false.
        /// </summary>
        public override bool IsAllowedToHaveAlert
        {
            get
            {
                if (!Manager.Canvas.Chart.DataProvider.IsAuthorizedAlert())
                    return false;
                if (Area == null || !Area.IsMain)
                    return false;
                return true;
            }
        }

        [ManagedProperty("Reverse", "Reverse", "Computation", 1.2, 1, "Reverse", "Reverse")]
        public bool Reverse
        {
            get
            {
                return _reverse;
            }

            set
            {
                if (_reverse != value)
                {
                    _reverse = value;
                }
            }
        }

        [ManagedProperty("Extend Lines", "Extend Lines", "Computation", 1.2, 1, "Extend Lines", "Extend Lines")]
        public bool ExtendLines
        {
            get
            {
                return _extendLines;
            }

            set
            {
                _extendLines = value;
            }
        }
        #endregion

        #region Constructor
        public TickerFibonacciLineBase()
        {
            dicSplitLines = new Dictionary<float, Line>();
            ExtendLines = false;
            Reverse = false;
        }
        #endregion

        #region Methods
        #region Public Functions
        /// <summary>
        /// Price of one level. The points are ordered by screen X, so p1 is the left point's price
        /// and p2 the right point's. Without Reverse, 0 sits at the right point and 1 at the left.
        /// For example, left 100 and right 120 give sign -1 and p 120, so split 0.382 yields 120 -
        /// 20 × 0.382 = 112.36. With Reverse the sign flips and p becomes 100, giving 107.64.
        /// Main-area prices are rounded to tick size.
        /// </summary>
        public double GetSplitPrice(float split)
        {
            PointF controlPoint0 = ToPointF(ControlPoints[0]);
            PointF controlPoint1 = ToPointF(ControlPoints[1]);
            // When both points share a screen row the range has no height, so every split returns
            // the first point's price.
            if (controlPoint0.Y == controlPoint1.Y)
            {
                if (Area.IsMain)
                    return Manager.RoundAccordingToTickSize(ControlPoints[0].Y);

                return ControlPoints[0].Y;
            }
            double p1;
            double p2;
            p1 = ControlPoints[0].Y;
            p2 = ControlPoints[1].Y;
            if (controlPoint0.X > controlPoint1.X)
            {
                p1 = ControlPoints[1].Y;
                p2 = ControlPoints[0].Y;
            }
            int sign;
            if (p1 > p2) sign = 1; else sign = -1;
            if (Reverse) sign *= -1;
            double p = Reverse ? p1 : p2;
            split *= sign;
            double max = Math.Abs(p2 - p1);
            double price = p + max * split;
            if (Area.IsMain)
                price = Manager.RoundAccordingToTickSize(price);
            return price;
        }

        /// <summary>
        /// Uses the same arithmetic as GetSplitPrice for each level whose pen width is positive,
        /// keyed by the unsigned Split value. Split values must be distinct because Dictionary.Add
        /// throws on a repeated key, and Pens must be at least as long as Split. Returns an empty
        /// dictionary when the points share a screen Y.
        /// </summary>
        public Dictionary<float, double> GetSplitsAndPrices()
        {
            Dictionary<float, double> result = new Dictionary<float, double>();

            PointF controlPoint0 = ToPointF(ControlPoints[0]);
            PointF controlPoint1 = ToPointF(ControlPoints[1]);
            if (controlPoint0.Y == controlPoint1.Y)
            {
                return result;
            }
            PointF p1 = controlPoint0;
            PointF p2 = controlPoint1;
            double y1 = ControlPoints[0].Y;
            double y2 = ControlPoints[1].Y;
            if (p1.X > p2.X)
            {
                p1 = controlPoint1;
                p2 = controlPoint0;
                y1 = ControlPoints[1].Y;
                y2 = ControlPoints[0].Y;
            }
            int sign;
            if (y1 > y2)
                sign = 1;
            else
                sign = -1;
            if (Reverse)
                sign *= -1;
            double p = Reverse ? y1 : y2;

            var splits = new float[Split.Length];
            for (int i = 0; i < Split.Length; i++)
            {
                splits[i] = Split[i] * sign;
            }
            bool isMain = Area.IsMain;
            for (int i = 0; i < splits.Length; i++)
            {
                if (Pens[i].Width > 0)
                {
                    double max = Math.Abs(y2 - y1);
                    double price = p + max * splits[i];
                    if (isMain)
                        price = Manager.RoundAccordingToTickSize(price);

                    result.Add(Split[i], price);
                }
            }
            return result;
        }
        #endregion

        #region Overriden Functions
        public override void Draw(Graphics g)
        {
            // A new dictionary each frame keeps levels that were hidden or moved since the last
            // draw out of the alert lookup.
            dicSplitLines = new Dictionary<float, Line>();
            base.Draw(g);
            PointF controlPoint0 = ToPointF(ControlPoints[0]);
            PointF controlPoint1 = ToPointF(ControlPoints[1]);
            if (controlPoint0.Y == controlPoint1.Y)
            {
                return;
            }
            PointF p1 = controlPoint0;
            PointF p2 = controlPoint1;
            double y1 = ControlPoints[0].Y;
            double y2 = ControlPoints[1].Y;
            if (p1.X > p2.X)
            {
                p1 = controlPoint1;
                p2 = controlPoint0;
                y1 = ControlPoints[1].Y;
                y2 = ControlPoints[0].Y;
            }
            int sign;

            // Direction comes from screen Y. On a normal axis, the right point lying lower means
            // its price is lower, which matches sign = 1 in GetSplitPrice. With InvertScale the
            // screen relation is reversed, so the sign is flipped again to keep the levels on the
            // same prices.
            if (p2.Y > p1.Y)
                sign = 1;
            else
                sign = -1;

            if (Reverse)
                sign *= -1;

            if (Area.AxisY.InvertScale)
                sign *= -1;

            double p = Reverse ? y1 : y2;

            var splits = new float[Split.Length];
            var finalPens = new PenMapper[Pens.Length];
            for (int i = 0; i < Split.Length; i++)
            {
                splits[i] = Split[i] * sign;
                finalPens[i] = Pens[i];
            }
            // Composite format that left-aligns and pads the price to the axis width in
            // characters, plus four when both labels share an alignment. Here it only feeds the
            // width measurement; the drawn price is unpadded.
            string priceFormat = PriceAlignement == LevelsAlignement ? ("{0,-" + (this.Area.AxisY.Width + 4).ToString() + "}") : ("{0,-" + (this.Area.AxisY.Width).ToString() + "}");

            // Levels run from the left point to the right point, or with ExtendLines to the plot's
            // right edge as given by GetAreaEnd.
            float width = ExtendLines ? (GetAreaEnd() - p1.X) : p2.X - p1.X;
            drawnPoints.Clear();

            for (int i = 0; i < splits.Length; i++)
            {
                if (finalPens[i].Width > 0)
                {
                    double max = Math.Abs(y2 - y1);
                    float y = Area.AxisY.CalcY(p + max * splits[i]);
                    float fiboPrev = y;
                    // Each visible level after the first fills the band up to the previous level's
                    // y, even when that previous level's pen is hidden. If y is 200 and the
                    // previous y is 250, prevy is -50, and the rectangle starting at 250 is
                    // shifted up by 50 to cover 200–250.
                    if (i > 0)
                    {
                        fiboPrev = Area.AxisY.CalcY(p + max * splits[i - 1]);
                        float prevy = y - fiboPrev;
                        RectangleF rectf = new RectangleF(p1.X, fiboPrev, width, Math.Abs(prevy));
                        rectf.Offset(0, prevy < 0 ? prevy : 0);
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, finalPens[i].Color)))
                            g.FillRectangle(brush, rectf);
                    }
                    // Both collections get the same horizontal segment: drawnPoints for hit
                    // testing, dicSplitLines for the alert icon.
                    drawnPoints.Add(new KeyValuePair<PointF, PointF>(new PointF(p1.X, y), new PointF(p1.X + width, y)));
                    dicSplitLines.Add(Split[i], new Line(new PointF(p1.X, y), new PointF(p1.X + width, y)));
                    using (Pen pen = finalPens[i].GetPen())
                        g.DrawLine(pen, p1.X, y, p1.X + width, y);

                    // The label shows the absolute percentage, so negated splits still read as
                    // positive.
                    float percent = splits[i] * 100;
                    if (Reverse)
                    {
                        if (Math.Abs(percent) >= 0 && Math.Abs(percent) <= 100)
                            percent = Math.Abs(percent);
                    }
                    string splitPercent = this.Manager.FormatDouble("", Math.Abs(percent)) + " %";
                    string splitPrice = Manager.FormatDouble(Area, p + max * splits[i]);

                    SizeF splitPercentSize = TextUtils.MeasureString(g, splitPercent, ObjectFont.TextFont);
                    SizeF priceSize = TextUtils.MeasureString(g, string.Format(priceFormat, splitPrice), ObjectFont.TextFont);

                    float splitHeight = splitPercentSize.Height;
                    float fiboWidth = priceSize.Width;

                    // x positions the percentage text and x2 the price text. The alignment cases
                    // below override these defaults (left edge, and right edge minus the price
                    // width).
                    float x = p1.X;
                    float x2 = p1.X + width + 0 - fiboWidth;

                    if (Levels)
                    {
                        if (Price)
                        {
                            // With a shared alignment the labels sit side by side with a 6 px gap.
                            // Near puts the percentage at the left and the price after it. Far
                            // puts the price at the right edge and the percentage before it.
                            // Center centers the percentage and starts the price half its own
                            // width right of the midpoint.
                            if (LevelsAlignement == PriceAlignement)
                            {
                                switch (PriceAlignement)
                                {
                                    case StringAlignment.Center:
                                        x = p1.X + (width - splitPercentSize.Width) / 2;
                                        x2 = p1.X + (width + priceSize.Width) / 2;
                                        break;
                                    case StringAlignment.Far:
                                        x2 = p1.X + width + 0 - priceSize.Width;
                                        x = x2 - 6 - splitPercentSize.Width;
                                        break;
                                    case StringAlignment.Near:
                                        x = p1.X;
                                        x2 = p1.X + splitPercentSize.Width + 6;
                                        break;
                                }
                            }
                            else
                            {
                                // With separate alignments each label is placed on its own. The
                                // price's Center case starts it at the midpoint rather than
                                // centering it.
                                switch (PriceAlignement)
                                {
                                    case StringAlignment.Center:
                                        x2 = p1.X + (width + 0) / 2;
                                        break;
                                    case StringAlignment.Far:
                                        x2 = p1.X + width + 0 - priceSize.Width;
                                        break;
                                    case StringAlignment.Near:
                                        x2 = p1.X;
                                        break;
                                }
                                switch (LevelsAlignement)
                                {
                                    case StringAlignment.Center:
                                        x = p1.X + (width - splitPercentSize.Width) / 2;
                                        break;
                                    case StringAlignment.Far:
                                        x = p1.X + width + 0 - splitPercentSize.Width;
                                        break;
                                    case StringAlignment.Near:
                                        x = p1.X;
                                        break;
                                }

                            }
                            // Label colour takes the level pen's RGB with the font brush's alpha.
                            // Text is drawn one text height above y so it sits on top of the line.
                            using (Brush percentBrushTemp = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, finalPens[i].Color.R, finalPens[i].Color.G, finalPens[i].Color.B)))
                            {
                                TextUtils.DrawString(g, splitPercent, ObjectFont.TextFont, percentBrushTemp, new PointF(x, y - splitHeight), false);
                                TextUtils.DrawString(g, splitPrice, ObjectFont.TextFont, percentBrushTemp, new PointF(x2, y - splitHeight), false);
                            }
                        }
                        else
                        {
                            // Only the percentage is drawn, placed by LevelsAlignement alone.
                            switch (LevelsAlignement)
                            {
                                case StringAlignment.Center:
                                    x = p1.X + (width - splitPercentSize.Width) / 2;
                                    break;
                                case StringAlignment.Far:
                                    x = p1.X + width + 0 - splitPercentSize.Width;
                                    break;
                                case StringAlignment.Near:
                                    x = p1.X;
                                    break;
                            }
                            using (Brush percentBrush = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, finalPens[i].Color.R, finalPens[i].Color.G, finalPens[i].Color.B)))
                                TextUtils.DrawString(g, splitPercent, ObjectFont.TextFont, percentBrush, new PointF(x, y - splitHeight), false);
                        }
                    }
                    else
                    {
                        // Only the price is drawn, placed by PriceAlignement alone.
                        if (Price)
                        {
                            switch (PriceAlignement)
                            {
                                case StringAlignment.Center:
                                    x2 = p1.X + (width + 0) / 2;
                                    break;
                                case StringAlignment.Far:
                                    x2 = p1.X + width + 0 - priceSize.Width;
                                    break;
                                case StringAlignment.Near:
                                    x2 = p1.X;
                                    break;
                            }

                            using (Brush pricBrush = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, finalPens[i].Color.R, finalPens[i].Color.G, finalPens[i].Color.B)))
                                TextUtils.DrawString(g, splitPrice, ObjectFont.TextFont, pricBrush, new PointF(x2, y - splitHeight), false);
                        }
                    }
                }
            }

            // The line joining the two control points is drawn after the bands and levels, so it
            // lies on top of them.
            if (LinePen.Width > 0)
                g.DrawLine(LinePen.GetPen(), controlPoint0, controlPoint1);


            // The alert icon is placed only when an image exists, Tag is a clsAlertInfo and at
            // least one level was drawn.
            if (Image != null && Tag != null && Tag.GetType() == typeof(clsAlertInfo) && dicSplitLines != null && dicSplitLines.Count > 0)
            {
                TrendAlertEquation desc = (TrendAlertEquation)((clsAlertInfo)Tag).EquationDescriptionInfo;

                PointF pp;
                // The icon goes at the left end of the level that matches the alert's split. If no
                // level matches, it falls back to the left control point.
                if (dicSplitLines.ContainsKey((float)desc.Split))
                {
                    Line line = dicSplitLines[(float)desc.Split];
                    pp = line.Point1;
                    if (line.Point1.X > line.Point2.X)
                        pp = line.Point2;
                }
                else
                {
                    pp = controlPoint0;
                    if (controlPoint0.X > controlPoint1.X)
                        pp = controlPoint1;
                }

                // The icon is centered vertically on that point and shifted left by half its width
                // plus 15 px.
                ImageRect = new Rectangle((int)(pp.X - Image.Width / 2 - 15), (int)(pp.Y - Image.Height / 2), Image.Width, Image.Height);
                g.DrawImageUnscaledAndClipped(Image, ImageRect);
            }
        }

        /// <summary>
        /// Right edge of the plotting space: the area's right side minus the parent margin, and
        /// minus the axis width when a visible Y axis sits on the right.
        /// </summary>
        private float GetAreaEnd()
        {
            float areaEnd = Area.Rect.Right - Area.Parent.MarginWidth;
            if (Area.AxisY.AxisPos == AxisPos.Right && Area.AxisY.Visible)
                areaEnd -= Area.AxisY.Width;

            return areaEnd;
        }
        #endregion
        #endregion
    }
}
