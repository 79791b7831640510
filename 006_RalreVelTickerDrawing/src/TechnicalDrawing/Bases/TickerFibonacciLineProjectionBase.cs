/*
 * Draws a Fibonacci projection from three control points. The price distance between the first two
 * points sets the size of each level, and the levels are measured from the third point's price.
 * Points 0 and 1 are joined by a line. Level lines span horizontally between points 1 and 2, or to
 * the plot's right edge with ExtendLines. Each Draw rebuilds dicSplitLines and drawnPoints, which
 * feed alert-icon placement and hit testing. GetSplitPrice and GetSplitsAndPrices give the same
 * levels as prices without drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using TickerChartLib;
using static RalreVel.TickerDrawing.GraphicsUtil;
using TickerChartLive_Properties;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using SizeF = System.Drawing.SizeF;
using StringFormat = System.Drawing.StringFormat;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    public class TickerFibonacciLineProjectionBase : TickerFibonacciBase
    {
        #region Fields
        private bool _extendLines;

        /// <summary>
        /// Screen segment of each drawn level, keyed by its unsigned Split value. It is rebuilt on
        /// every Draw for the alert lookup.
        /// </summary>
        protected Dictionary<float, Line> dicSplitLines;
        #endregion

        #region Propreties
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

        /// <summary>
        /// Three points are stored, and placement needs all three.
        /// </summary>
        public override int ControlPointNum
        {
            get { return 3; }
        }

        public override int InitNum
        {
            get
            {
                return 3;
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
        public TickerFibonacciLineProjectionBase()
            : base()
        {
            dicSplitLines = new Dictionary<float, Line>();
            ExtendLines = false;
        }
        #endregion


        #region Methods

        #region Public Functions

        /// <summary>
        /// Price of one projected level: price of point 2 + |price0 - price1| × split, with the
        /// split negated when the first leg falls. With prices 100, 120 and 110, split 0.618 gives
        /// 110 + 12.36 = 122.36. If point 1 is 80 instead, it gives 97.64. Main-area results are
        /// rounded to tick size.
        /// </summary>
        public double GetSplitPrice(float split)
        {
            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            PointF p3 = ToPointF(ControlPoints[2]);
            // A flat first leg (same screen Y) or a third point on top of the first returns the
            // first point's price, since no projection can be formed.
            if (Math.Abs(p1.Y - p2.Y) <= 0)
            {
                if (Area.IsMain)
                    return Manager.RoundAccordingToTickSize(ControlPoints[0].Y);

                return ControlPoints[0].Y;
            }
            if (p1.Equals(p3))
            {
                if (Area.IsMain)
                    return Manager.RoundAccordingToTickSize(ControlPoints[0].Y);

                return ControlPoints[0].Y;
            }

            double max = Math.Abs(ControlPoints[0].Y - ControlPoints[1].Y);
            if (ControlPoints[1].Y < ControlPoints[0].Y)
                split *= -1;
            double price = ControlPoints[2].Y + max * split;
            if (Area.IsMain)
                price = Manager.RoundAccordingToTickSize(price);
            return price;
        }
        /// <summary>
        /// Prices for each level with a positive pen width, keyed by the unsigned Split value. The
        /// result is empty under the same conditions where GetSplitPrice falls back. Split values
        /// must be distinct because Dictionary.Add throws on a repeated key.
        /// </summary>
        public Dictionary<float, double> GetSplitsAndPrices()
        {
            Dictionary<float, double> result = new Dictionary<float, double>();

            PointF p1 = ToPointF(ControlPoints[0]);
            PointF p2 = ToPointF(ControlPoints[1]);
            PointF p3 = ToPointF(ControlPoints[2]);
            if (Math.Abs(p1.Y - p2.Y) <= 0)
                return new Dictionary<float, double>();
            if (p1.Equals(p3))
                return new Dictionary<float, double>();

            double max = Math.Abs(ControlPoints[0].Y - ControlPoints[1].Y);
            float[] splits = new float[Split.Length];
            // Negated values go into a new array. Otherwise splits refers to Split itself, which
            // is only read.
            if (ControlPoints[1].Y < ControlPoints[0].Y)
            {
                for (int i = 0; i < this.Split.Length; i++)
                {
                    splits[i] = Split[i] * -1;
                }
            }
            else
                splits = Split;

            bool isMain = Area.IsMain;
            for (int i = 0; i < splits.Length; i++)
            {
                if (Pens[i].Width > 0)
                {
                    double price = ControlPoints[2].Y + max * (splits[i]);
                    if (isMain)
                        price = Manager.RoundAccordingToTickSize(price);

                    result.Add(Split[i], price);
                }
            }
            return result;
        }
        #endregion

        #region Overriden Functions
        /// <summary>
        /// Drawing order: base drawing, the leg between points 0 and 1, then bands, level lines,
        /// labels and the alert icon.
        /// </summary>
        public override void Draw(Graphics g)
        {
            dicSplitLines = new Dictionary<float, Line>();
            base.Draw(g);

            PointF controlPoint0 = ToPointF(ControlPoints[0]);
            PointF controlPoint1 = ToPointF(ControlPoints[1]);
            PointF controlPoint2 = ToPointF(ControlPoints[2]);

            // With a flat leg nothing of the projection is drawn.
            if (Math.Abs(controlPoint0.Y - controlPoint1.Y) <= 0)
                return;

            if (LinePen.Width > 0)
            {
                using (Pen pen = LinePen.GetPen())
                    g.DrawLine(pen, controlPoint0, controlPoint1);
            }

            // The leg is drawn before this check, so while the third point still coincides with
            // the first, only the leg appears.
            if (controlPoint0.Equals(controlPoint2))
                return;

            // Price padding format. In the shared-alignment branch it also pads the drawn price
            // text; in the other branch it only affects measurement.
            string priceFormat = PriceAlignement == LevelsAlignement ? ("{0,-" + (this.Area.AxisY.Width + 4).ToString() + "}") : ("{0,-" + (this.Area.AxisY.Width).ToString() + "}");
            double max = Math.Abs(ControlPoints[0].Y - ControlPoints[1].Y);
            // Levels start at the leftmost of points 1 and 2. With ExtendLines the width reaches
            // the area's right edge, minus a visible right-hand axis and the parent margin.
            float p1 = Math.Min(controlPoint1.X, controlPoint2.X); ;
            float maxX = Math.Abs(controlPoint1.X - controlPoint2.X); ;
            if (ExtendLines)
                maxX = Math.Abs(Math.Min(controlPoint1.X, controlPoint2.X) - (Area.Rect.X + Area.Rect.Width)) - (Area.AxisY.Visible && Area.AxisY.AxisPos == AxisPos.Right ? Area.AxisY.Width : 0) - Area.Parent.MarginWidth;
            float[] splits = new float[Split.Length];
            PenMapper[] finalPens = new PenMapper[Pens.Length];
            // Direction test in screen space: point 1 lying lower than point 0 negates the splits.
            // On a non-inverted axis this matches the falling-price negation in GetSplitPrice, so
            // levels extend downward from point 2.
            if (controlPoint0.Y < controlPoint1.Y)
            {
                for (int i = 0; i < splits.Length; i++)
                {
                    splits[i] = Split[i] * -1;
                    finalPens[i] = Pens[i];
                }
            }
            else
            {
                splits = Split;
                finalPens = Pens;
            }

            drawnPoints.Clear();
            for (int i = 0; i < splits.Length; i++)
            {
                if (finalPens[i].Width > 0)
                {
                    // The level offset is passed through RoundAccordingToMarket before being added
                    // to point 2's price, while the previous level's y rounds the full sum. The
                    // band and hit segment then follow the same rules as in the two-point
                    // retracement.
                    float y = Area.AxisY.CalcY(ControlPoints[2].Y + Manager.RoundAccordingToMarket((max * (splits[i])), 2));
                    float fiboPrev = y;
                    if (i > 0)
                    {
                        fiboPrev = Area.AxisY.CalcY(Manager.RoundAccordingToMarket(ControlPoints[2].Y + max * (splits[i - 1]), 2));
                        float prevy = y - fiboPrev;
                        RectangleF rectf = new RectangleF(p1, fiboPrev, maxX, Math.Abs(prevy));
                        rectf.Offset(0, prevy < 0 ? prevy : 0);
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, finalPens[i].Color)))
                            g.FillRectangle(brush, rectf);
                    }
                    drawnPoints.Add(new KeyValuePair<PointF, PointF>(new PointF(p1, y), new PointF(p1 + maxX, y)));
                    dicSplitLines.Add(Split[i], new Line(new PointF(p1, y), new PointF(p1 + maxX, y)));
                    using (Pen pen = finalPens[i].GetPen())
                        g.DrawLine(pen, p1, y, p1 + maxX, y);

                    // The label shows the absolute percentage, so negated splits still read as
                    // positive.
                    string splitPercent = this.Manager.FormatDouble("", Math.Abs((splits[i] * 100))) + " %";
                    string splitPrice = this.Manager.FormatDouble(this.Area, ControlPoints[2].Y + max * splits[i]);

                    SizeF splitPercentSize = TextUtils.MeasureString(g, splitPercent, ObjectFont.TextFont);
                    SizeF priceSize = TextUtils.MeasureString(g, string.Format(priceFormat, splitPrice), ObjectFont.TextFont);

                    float splitHeight = splitPercentSize.Height;
                    float fiboWidth = priceSize.Width;

                    float x = p1;
                    float x2 = p1 + maxX + 0 - fiboWidth;

                    // With a shared alignment, Near and Far place the labels side by side with a 6
                    // px gap. Center ends the percentage at the midpoint and starts the price
                    // there. Both labels use the pen colour at full opacity.
                    if (LevelsAlignement == PriceAlignement)
                    {
                        switch (PriceAlignement)
                        {
                            case StringAlignment.Center:
                                x = p1 + (maxX / 2 - splitPercentSize.Width);
                                x2 = p1 + maxX / 2;
                                break;
                            case StringAlignment.Far:
                                x2 = p1 + maxX - priceSize.Width;
                                x = x2 - 6 - splitPercentSize.Width;
                                break;
                            case StringAlignment.Near:
                                x = p1;
                                x2 = p1 + splitPercentSize.Width + 6;
                                break;
                        }

                        using (SolidBrush percetBrush = new SolidBrush(finalPens[i].Color))
                        {
                            if (Levels)
                                TextUtils.DrawString(g, splitPercent, ObjectFont.TextFont, percetBrush, new PointF(x, y - splitHeight), false);
                            if (Price)
                                TextUtils.DrawString(g, string.Format(priceFormat, splitPrice), ObjectFont.TextFont, percetBrush, new PointF(x2, y - splitHeight), false);
                        }
                    }
                    else
                    {
                        // With separate alignments each label is placed on its own, and text uses
                        // the font brush's alpha with the pen's RGB.
                        switch (PriceAlignement)
                        {
                            case StringAlignment.Center:
                                x2 = x2 = p1 + maxX / 2;
                                break;
                            case StringAlignment.Far:
                                x2 = p1 + maxX - priceSize.Width;
                                break;
                            case StringAlignment.Near:
                                x2 = p1;
                                break;
                        }
                        switch (LevelsAlignement)
                        {
                            case StringAlignment.Center:
                                x = p1 + (maxX / 2 - splitPercentSize.Width);
                                break;
                            case StringAlignment.Far:
                                x = p1 + maxX - splitPercentSize.Width;
                                break;
                            case StringAlignment.Near:
                                x = p1;
                                break;
                        }
                        using (Brush percentBrushTemp = new SolidBrush(Color.FromArgb(ObjectFont.TextBrush.Alpha, finalPens[i].Color.R, finalPens[i].Color.G, finalPens[i].Color.B)))
                        {
                            if (Levels)
                                TextUtils.DrawString(g, splitPercent, ObjectFont.TextFont, percentBrushTemp, new PointF(x, y - splitHeight), false);
                            if (Price)
                                TextUtils.DrawString(g, splitPrice, ObjectFont.TextFont, percentBrushTemp, new PointF(x2, y - splitHeight), false);
                        }
                    }
                }
            }


            // Alert icon placement follows the same rules as the two-point retracement. It uses
            // the matching level's left end, or else the leftmost of points 0 and 1, shifted left
            // by half the icon width plus 15 px.
            if (Image != null && Tag != null && Tag.GetType() == typeof(clsAlertInfo) && dicSplitLines != null && dicSplitLines.Count > 0)
            {
                TrendAlertEquation desc = (TrendAlertEquation)((clsAlertInfo)Tag).EquationDescriptionInfo;

                PointF pp;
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

                ImageRect = new Rectangle((int)(pp.X - Image.Width / 2 - 15), (int)(pp.Y - Image.Height / 2), Image.Width, Image.Height);
                g.DrawImageUnscaledAndClipped(Image, ImageRect);
            }
        }
        #endregion

        #endregion

    }
}
