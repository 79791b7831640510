/*
 * Paints an order marker on a chart through the IChartOrderDrawer interface, using only the
 * rectangles, colors, fonts and values the drawer has already prepared. Draw is the entry point
 * and calls its private helpers in a fixed order, so later pieces paint over earlier ones. Every
 * marker gets its box, grip and caption. A priced marker also gets a quantity cell, a cancel
 * cross, a price label on the Y axis and a horizontal line across the plot area. DrawCrossCircle
 * and DrawVerticalCrossLine are called separately by the sub-order control to link a priced
 * sub-order to its main order, and both share line style and width with the extension line through
 * the parent's OrderOnChartSettings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using TickerChartLib;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl
{
    public static class ChartOrderControlDrawer
    {
        /// <summary>
        /// The marker is skipped entirely unless its rounded MainRect lies wholly inside the main
        /// area's clip rectangle, so a marker that is only partly off the plot is not drawn at all.
        /// </summary>
        public static void Draw(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            //draw the main rectangle
            //perform some visibility check so the order is not drawn behind YAxis for example
            if (!chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(
                Rectangle.Round(chartOrderDrawer.MainRect)))
            {
                return;
            }

            // One centered, non-wrapping format is shared by the caption and the quantity text.
            var centerStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap,
                        StringAlignment.Center,
                        StringAlignment.Center);

            draw_main_rectangle(g, chartOrderDrawer);
            draw_bar_handle(g, chartOrderDrawer);
            draw_text(g, chartOrderDrawer, centerStringFormat);

            // Unpriced markers stop after the box, grip and caption; the remaining helpers all
            // rely on Price, and draw_YAxisLabel casts it directly.
            if (chartOrderDrawer.Price == null)
            {
                return;
            }

            draw_quantity(g, chartOrderDrawer, centerStringFormat);
            draw_X_Sign(g, chartOrderDrawer);
            draw_YAxisLabel(g, chartOrderDrawer);
            draw_extension_line(g, chartOrderDrawer);
        }

        /// <summary>
        /// The fill comes first so the border stays visible, and the border is drawn from the
        /// rounded rectangle so it lands on whole pixels.
        /// </summary>
        private static void draw_main_rectangle(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            using (var brush = new SolidBrush(chartOrderDrawer.BackColor))
            {
                g.FillRectangle(brush,
                    chartOrderDrawer.MainRect);
            }

            using (var pen = new Pen(chartOrderDrawer.BorderColor))
            {
                g.DrawRectangle(pen,
                    Rectangle.Round(chartOrderDrawer.MainRect));
            }
        }

        private static void draw_bar_handle(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            // A zero-width handle rectangle means the marker has no grip, so nothing is drawn.
            if (chartOrderDrawer.MoveHandleRect.Width == 0)
            {
                return;
            }

            int handleNumber;
            int lineHeight;
            int lineWidth;
            int handleMargin;

            handleNumber = 6;
            lineHeight = 1;
            lineWidth = 3;
            handleMargin = 2;

            var rect = chartOrderDrawer.MoveHandleRect;
            float y = rect.Y + (rect.Height - handleNumber * handleMargin) / 2;

            // Each grip line is a 3 by 1 px bar placed 4 px in from the handle's left edge.
            for (int i = 1; i <= handleNumber; i++)
            {
                using (var brush = new SolidBrush(chartOrderDrawer.BorderColor))
                {
                    g.FillRectangle(brush, new RectangleF(rect.X + 4,
                        y,
                        lineWidth,
                        lineHeight));
                }
                y = y + handleMargin;
            }
        }

        private static void draw_text(Graphics g, IChartOrderDrawer chartOrderDrawer, StringFormat stringFormat)
        {
            var font = chartOrderDrawer.TextFont;
            var color = chartOrderDrawer.TextColor;
            string text = chartOrderDrawer.Text;

            // Only a ChartOrderControl market order swaps its caption for an approximate profit
            // and loss; sub-orders and other types keep Text, TextFont and TextColor.
            if (chartOrderDrawer is ChartOrderControl) 
            {
                if (chartOrderDrawer.ChartOrderType == TickerChartLive_Properties.ChartOrderType.Market)
                {
                    text = "Apx P&L";
                    // Without a positive last trade price the placeholder caption stays in the
                    // normal font and color.
                    if (chartOrderDrawer.Parent.LastTradePrice > 0)
                    {
                        // Example: last trade 10.50, order price 10.00, quantity 100 gives diff
                        // 0.50 and total 50, formatted with a sign and shown in the up color; a
                        // diff of zero or less uses the down color.
                        var diff = chartOrderDrawer.Parent.LastTradePrice - chartOrderDrawer.Price.Value;
                        var total = chartOrderDrawer.Quantity * diff;
                        text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(chartOrderDrawer.ChartControl.CompanySymbol,
                            total, "+2");
                        var order = (ChartOrderControl) chartOrderDrawer;
                        color = diff > 0 ? order.PriceUpColor : order.PriceDownColor;

                        font = chartOrderDrawer.NumbersFont;
                    }
                }
            }
            using (var brush = new SolidBrush(color))
            {
                g.DrawString(text,
                    font,
                    brush,
                    chartOrderDrawer.TextRect,
                    stringFormat);
            }
        }

        private static void draw_quantity(Graphics g, IChartOrderDrawer chartOrderDrawer, StringFormat stringFormat)
        {
            // The quantity is shown as a whole number with no decimals.
            string quantityText = ConversionUtils.ToString(chartOrderDrawer.Quantity, "F0");

            using (var brush = new SolidBrush(chartOrderDrawer.QuantityBackColor))
            {
                g.FillRectangle(brush,
                    chartOrderDrawer.QuantityRect);
            }

            using (var brush = new SolidBrush(chartOrderDrawer.QuantityTextColor))
            {
                g.DrawString(quantityText,
                    chartOrderDrawer.NumbersFont,
                    brush,
                    chartOrderDrawer.QuantityRect,
                    stringFormat);
            }
        }

        private static void draw_X_Sign(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            // Shrinking 8 px on each side and 6 px on top and bottom turns a 24 by 21 cell into a
            // centered 8 by 9 area for the cross, while the border uses the full cell.
            var rect = chartOrderDrawer.X_Rect;
            rect.Inflate(-8, -6);
            SmoothingMode lastSmoothingMode = g.SmoothingMode;

            var xColor = chartOrderDrawer.BorderColor;

            using (Pen pen = new Pen(xColor))
            {
                g.DrawRectangle(pen,
                    Rectangle.Round(chartOrderDrawer.X_Rect));
            }

            // Anti-aliasing smooths the diagonals and is reset afterwards so later drawing on the
            // shared Graphics keeps its previous mode.
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (Pen pen = new Pen(xColor, 2))
            {
                g.DrawLine(pen, new PointF(rect.X, rect.Y), new PointF(rect.Right, rect.Bottom));
                g.DrawLine(pen, new PointF(rect.Right, rect.Y), new PointF(rect.X, rect.Bottom));
            }

            g.SmoothingMode = lastSmoothingMode;
        }

        private static void draw_YAxisLabel(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            var yAxis = chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.AxisY;
            // With the Y axis hidden there is nowhere to put the price label.
            if (!yAxis.Visible)
            {
                return;
            }

            // The label style takes the quantity back color for both arguments, and the brush
            // falls back to QuantityTextColor when the style has no text brush; whichever brush is
            // used is disposed after drawing.
            var labelStyle = new FormulaLabel(chartOrderDrawer.QuantityBackColor, chartOrderDrawer.QuantityBackColor);
            var brush = labelStyle.TextBrush ?? new SolidBrush(chartOrderDrawer.QuantityTextColor);

            double value = (double) chartOrderDrawer.Price;
            string text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(chartOrderDrawer.ChartControl.CompanySymbol, value, "2");

            var font = yAxis.LabelFont;
            // The label is one font height tall and centered on the price's Y position from CalcY,
            // and it spans the axis width less 2 px.
            var rect = new RectangleF(
                yAxis.Rect.X,
                yAxis.CalcY(value) - font.Height / 2,
                yAxis.Rect.Width - 2,
                font.Height);

            // The text is aligned toward the plot: right when the axis is on the left, and left
            // otherwise.
            var align = (yAxis.AxisPos == AxisPos.Left ? FormulaAlign.right : FormulaAlign.left);

            using (brush)
            { 
                labelStyle.DrawString(
                    g, 
                    text, 
                    font, 
                    brush, 
                    align,
                    rect,
                    false);
            }
        }

        private static void draw_extension_line(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            RectangleF clipRect = chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;

            // Both line segments run at the vertical center of MainRect.
            float yValue = chartOrderDrawer.MainRect.Y + chartOrderDrawer.MainRect.Height / 2;
            var pointFrom = new PointF((float) chartOrderDrawer.MainRect.Right, yValue);
            var pointTo = new PointF(clipRect.Right, yValue);
            var leftPointFrom = new PointF(clipRect.X, yValue);
            var leftPointTo = new PointF(chartOrderDrawer.MainRect.X , yValue);

            using (var pen = new Pen(chartOrderDrawer.QuantityBackColor))
            {
                // Dash style and width come from the ExtendLinesLeft settings even for the right
                // segment; Dash and Dot get custom patterns of 5 on and 6 off, or 1 on and 2 off,
                // in multiples of the pen width.
                pen.DashStyle = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;

                if (pen.DashStyle == DashStyle.Dash)
                {
                    pen.DashPattern = new float[] {5,6};    
                }
                if (pen.DashStyle == DashStyle.Dot)
                {
                    pen.DashPattern = new float[] { 1, 2 };
                }
                pen.Width = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftWidth;
                
                // The right segment, from the box to the clip edge, is always drawn; the left
                // segment is drawn only when the setting is on or the mouse is over the marker.
                g.DrawLine(pen, pointFrom, pointTo);

                if (chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeft || chartOrderDrawer.IsMouseHover)
                {
                    g.DrawLine(pen, leftPointFrom, leftPointTo);
                }
            }

        }

        /// <summary>
        /// The circle's radius is the line width plus 2, so a width of 1 gives radius 3 and a 6 px
        /// circle; it is centered midway between the main order's right edge and the clip right, so
        /// with 200 and 600 it sits at x 400, at the vertical center of this marker.
        /// </summary>
        public static void DrawCrossCircle(Graphics g, IChartOrderDrawer chartOrderDrawer, RectangleF mainOrderRect, Color mainOrderBorderColor)
        {
            int borderSize = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftWidth;
            int radius = 2 + borderSize;
            int circleSize = radius + radius;
            int xCenter = (int)(mainOrderRect.Right + Math.Abs(chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Right - mainOrderRect.Right) / 2);

            int offset = xCenter - radius;
            var circleRect = new Rectangle(offset, (int)(chartOrderDrawer.MainRect.Y + chartOrderDrawer.MainRect.Height / 2) - radius, circleSize, circleSize);

            SmoothingMode lastSmoothingMode = g.SmoothingMode;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (var pen = new Pen(mainOrderBorderColor, borderSize))
            {
                g.DrawEllipse(pen,
                                   circleRect);
            }

            g.SmoothingMode = lastSmoothingMode;
        }

        /// <summary>
        /// The vertical line uses the same x as the circle and runs from the main order's vertical
        /// center to this marker's, with both ends kept at least half this marker's height inside
        /// the clip rectangle.
        /// </summary>
        public static void DrawVerticalCrossLine(Graphics g, IChartOrderDrawer chartOrderDrawer, RectangleF mainOrderRect, Color mainOrderQuantityBackColor)
        {
            float circleSize = chartOrderDrawer.MainRect.Height / 2F;

            var clipRect = chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
            float yFromMax = clipRect.Y + circleSize;
            float yToMax = clipRect.Y + clipRect.Height - circleSize;

            float yFrom = mainOrderRect.Y + mainOrderRect.Height / 2;
            // Min is applied before Max, so with a height of 21 and a clip area from 0 to 400 the
            // ends are held between 10.5 and 389.5; if the range inverts, the lower bound wins.
            yFrom = Math.Min(yFrom, yToMax);
            yFrom = Math.Max(yFrom, yFromMax);

            float yTo = chartOrderDrawer.MainRect.Y + chartOrderDrawer.MainRect.Height / 2;

            yTo = Math.Min(yTo, yToMax);
            yTo = Math.Max(yTo, yFromMax);

            var xCenter = mainOrderRect.Right + Math.Abs(chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Right - mainOrderRect.Right) / 2;

            using (var pen = new Pen(mainOrderQuantityBackColor))
            {
                pen.DashStyle = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;

                if (pen.DashStyle == DashStyle.Dash)
                {
                    pen.DashPattern = new float[] { 5, 6 };
                }
                if (pen.DashStyle == DashStyle.Dot)
                {
                    pen.DashPattern = new float[] { 1, 2 };
                }
                pen.Width = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftWidth;

                // The pen is set up the same way as the extension line's, so the link matches the
                // configured style and width.
                g.DrawLine(pen, xCenter, yFrom, xCenter, yTo);
            }
        }
    }
}
