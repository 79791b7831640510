/*
 * Paints an order box on the chart through IChartOrderDrawer. Draw fills and outlines the main
 * rectangle, then paints in a fixed order: the grip marks, the label, the quantity cell, the
 * reverse button for profit-and-loss boxes, the close cross, the y-axis price label and the
 * horizontal extension line. Every rectangle, color and font is read from the drawer, so the
 * drawer's rectangles must be laid out before Draw is called. Sub-order boxes also call
 * DrawCrossCircle and DrawVerticalCrossLine. These place a circle and a vertical line halfway
 * between the main order box and the right edge of the chart's clip area, linking the sub-order to
 * its main order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo;
using TickerChartDocking.Docking;
using TickerChartLib;
using RalreVel.TickerDrawing;

using TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl;
using TickerChartLive_Properties;
using MiveDex;
using ObtaRia;
using Size = System.Drawing.Size;

namespace TickerChartLive.Views.Controls.Trading.TradeStation.CustomControl
{
    public static class ChartOrderControlDrawer
    {
        public static void Draw(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            // One centered, unclipped format is shared by the label and the quantity text, so both
            // sit in the middle of their cells.
            StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, StringAlignment.Center,
                StringAlignment.Center);

            // The background goes first because every later step paints on top of it; the y-axis
            // label and extension line come last since they lie outside the box.
            DrawMainRectangle(g, chartOrderDrawer);

            DrawBarHandle(g, chartOrderDrawer);

            DrawText(g, chartOrderDrawer, stringFormat);
            DrawQuantity(g, chartOrderDrawer, stringFormat);
            DrawReverse(g, chartOrderDrawer);

            DrawXSign(g, chartOrderDrawer);
            
            DrawYAxisLabel(g, chartOrderDrawer);
            DrawExtensionLine(g, chartOrderDrawer);

        }

        private static void DrawMainRectangle(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            using (var backBrush = new SolidBrush(chartOrderDrawer.BackColor))
            {
                g.FillRectangle(backBrush, chartOrderDrawer.MainRect);
            }
            using (var pen = new Pen(chartOrderDrawer.BorderColor))
            {
                g.DrawRectangle(pen, Rectangle.Round(chartOrderDrawer.MainRect));
            }
        }

        private static void DrawBarHandle(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {

            // A zero-width handle means the box is not movable (ChartSubOrderControl gives it
            // width 0 when IsMoveable is false), so no grip is drawn.
            if(chartOrderDrawer.MoveHandleRect.Width == 0) return;

            const int counter = 6, height = 1, width = 3, gap = 2;
            var moverRectangle = chartOrderDrawer.MoveHandleRect;

            // Centers the six marks vertically: they span counter * gap = 12 pixels, so for a
            // 21-pixel handle y starts at Y + (21 - 12) / 2 = Y + 4.5.
            float y = moverRectangle.Y + (moverRectangle.Height - counter * gap) / 2;
            for (var i = 1; i <= counter; i++)
            {
                using (var myBrush = new SolidBrush(chartOrderDrawer.BorderColor))
                {
                    // Each mark is a 3x1 bar inset 4 pixels from the handle's left edge.
                    g.FillRectangle(myBrush, new RectangleF(moverRectangle.X + 4, y, width, height));
                }
                y += gap;
            }
        }

        private static void DrawText(Graphics g, IChartOrderDrawer chartOrderDrawer, StringFormat stringFormat)
        {
            var font = chartOrderDrawer.TextFont;
            var textColor = chartOrderDrawer.TextColor;

            var text = chartOrderDrawer.Text;
            // Profit-and-loss boxes on a ChartOrderControl replace the static label with the live
            // profit or loss, formatted for the symbol's market and drawn in the numbers font.
            if (chartOrderDrawer is ChartOrderControl && chartOrderDrawer.ChartOrderType == ChartOrderType.PROFIT_AND_LOSS)
            {
                var chartOrderControl = (ChartOrderControl)chartOrderDrawer;
                text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(chartOrderDrawer.ChartControl.CompanySymbol,
                    chartOrderControl.ProfitLoss);
                // Only a strictly positive value uses the up color; zero and losses both use the
                // down color.
                textColor = chartOrderControl.ProfitLoss > 0 ? chartOrderControl.PriceUpColor : chartOrderControl.PriceDownColor;
                font = chartOrderDrawer.NumbersFont;
            }
            using (var text1Brush = new SolidBrush(textColor))
            {
                g.DrawString(text, font, text1Brush, chartOrderDrawer.TextRect, stringFormat);
            }
        }

        private static void DrawQuantity(Graphics g, IChartOrderDrawer chartOrderDrawer, StringFormat stringFormat)
        {
            // The cell is filled with its own back color first, then the number is centered over
            // it.
            var quantityStr = ConversionUtils.ToString(chartOrderDrawer.Quantity);
            using (var quantityCountBrush = new SolidBrush(chartOrderDrawer.QuantityBackColor))
            {
                g.FillRectangle(quantityCountBrush, chartOrderDrawer.QuantityRect);
            }
            using (var quantityTextBrush = new SolidBrush(chartOrderDrawer.QuantityTextColor))
            {
                g.DrawString(quantityStr, chartOrderDrawer.NumbersFont, quantityTextBrush, chartOrderDrawer.QuantityRect, stringFormat);
            }
        }

        private static void DrawReverse(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            // Only profit-and-loss boxes have a reverse button; a drawer of this type must be a
            // ChartOrderControl or the cast below throws.
            if(chartOrderDrawer.ChartOrderType != ChartOrderType.PROFIT_AND_LOSS) return;

            var chartOrderControl = (ChartOrderControl) chartOrderDrawer;
            var reverseRect = chartOrderControl.ReverseRect;
            var reverseIcon = chartOrderControl.ReverseIcon;
            // Centers the icon in ReverseRect: for a 24-wide rect at X 100 and a 16-wide icon,
            // bitmapX = ceil(100 + (12 - 8)) = 104.
            var bitmapX = (int) Math.Ceiling(reverseRect.Location.X + (reverseRect.Width / 2 - reverseIcon.Width / 2));
            var bitmapY = (int) Math.Ceiling(reverseRect.Location.Y + (reverseRect.Height / 2 - reverseIcon.Height / 2));
            var bitmapRect = new Rectangle(bitmapX, bitmapY, reverseIcon.Width, reverseIcon.Height);
            using (var pen = new Pen(chartOrderDrawer.BorderColor))
            {
                g.DrawRectangle(pen, reverseRect.X, reverseRect.Y, reverseRect.Width, reverseRect.Height);
            }
            g.DrawImage(reverseIcon, Rectangle.Round(bitmapRect));
        }

        private static void DrawXSign(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            var x_SignRect = chartOrderDrawer.X_Rect;

            // RectangleF is a struct, so this shrinks only the local copy, by 8 pixels on each
            // side horizontally and 6 vertically; a 24x21 cell leaves an 8x9 area for the cross,
            // while the outline below uses the full X_Rect.
            x_SignRect.Inflate(-8, -6);

            var smoothingModeDefauldMode = g.SmoothingMode;

            var drawingColor = chartOrderDrawer.BorderColor;
            using (var p = new Pen(drawingColor))
            {
                g.DrawRectangle(p, Rectangle.Round(chartOrderDrawer.X_Rect));
            }
            // Anti-aliasing is enabled only for the two diagonal strokes, and the caller's
            // smoothing mode is restored afterwards.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var p = new Pen(drawingColor, 2))
            {
                g.DrawLine(p, new PointF(x_SignRect.X, x_SignRect.Y),
                    new PointF(x_SignRect.Right, x_SignRect.Bottom));
                g.DrawLine(p, new PointF(x_SignRect.Right, x_SignRect.Y),
                    new PointF(x_SignRect.X, x_SignRect.Bottom));
            }
            g.SmoothingMode = smoothingModeDefauldMode;
        }

        private static void DrawYAxisLabel(Graphics g, IChartOrderDrawer chartOrderDrawer)        
        {

            // Draw y-Label
            var axisY = chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.AxisY;
            // No price label is drawn when the main y axis is hidden.
            if (!axisY.Visible)
                return;

            var backColor = chartOrderDrawer.QuantityBackColor;
            FormulaLabel txtLabel = new  FormulaLabel(backColor,backColor);
            var fgBrush = txtLabel.TextBrush;
            // Falls back to the quantity text color when the label supplies no text brush.
            if (fgBrush == null)
            {
                fgBrush = new SolidBrush(chartOrderDrawer.QuantityTextColor);;
            }

            var value = chartOrderDrawer.Price;
            var str = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(chartOrderDrawer.ChartControl.CompanySymbol, value);
            var font = axisY.LabelFont;
            // The label is a strip one font-height tall across the axis width minus 2 pixels,
            // vertically centered on the price's y coordinate.
            var rect = new RectangleF(axisY.Rect.X, axisY.CalcY(value) - font.Height / 2, axisY.Rect.Width - 2, font.Height);
            // Text is aligned toward the side of the chart where the axis sits.
            var align = axisY.AxisPos == AxisPos.Right ? FormulaAlign.Right : FormulaAlign.Left;
            using (fgBrush)
                txtLabel.DrawString(g, str, font, fgBrush, align, rect, false);
        }

        private static void DrawExtensionLine(Graphics g, IChartOrderDrawer chartOrderDrawer)
        {
            // The line runs at the box's vertical middle, from each side of the box out to the
            // edges of the chart's clip rectangle.
            var chartRect = (RectangleF)chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
            var middleY = chartOrderDrawer.MainRect.Y + chartOrderDrawer.MainRect.Height/2;
            var rightLinePointA = new PointF(chartOrderDrawer.MainRect.Right, middleY);
            var rightLinePointB = new PointF(chartRect.Right, middleY);
            var leftLinePointA = new PointF(chartRect.X, middleY);
            var leftLinePointB = new PointF(chartOrderDrawer.MainRect.X, middleY);
            using (var pen = new Pen(chartOrderDrawer.QuantityBackColor))
            {
                pen.DashStyle = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;

                // Dash and dot styles get explicit patterns (5 on/6 off and 1 on/2 off); GDI+
                // scales these lengths by the pen width set below.
                if (pen.DashStyle == DashStyle.Dash)
                    pen.DashPattern = new float[] {5, 6};

                if (pen.DashStyle == DashStyle.Dot)
                    pen.DashPattern = new float[] {1, 2f};

                pen.Width = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftWidth;

                // The right segment is always drawn; the left one only when left extension is
                // enabled or the pointer is over the box.
                g.DrawLine(pen, rightLinePointA, rightLinePointB);
                if (chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeft || chartOrderDrawer.IsMouseHover)
                    g.DrawLine(pen, leftLinePointA, leftLinePointB);
            }
        }

        public static void DrawCrossCircle(Graphics g, IChartOrderDrawer chartOrderDrawer, RectangleF mainOrderRect, Color mainOrderBorderColor)
        {
            var crossCircleBorderWidth = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftWidth;
            // The circle grows with the line width: width 1 gives diameter 3 and a 6x6 bounding
            // square, whose left edge is offset by diameter so it centers on crossCircleLeft.
            var diameter = 2 + crossCircleBorderWidth;
            var crossCircleRectDimension = diameter + diameter;
            // The center x lies midway between the main order's right edge and the clip area's
            // right edge: right 300 and clip right 500 give 400.
            var crossCircleLeft = (int)(mainOrderRect.Right + Math.Abs(chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Right - mainOrderRect.Right) / 2);
            var crossCircleX = crossCircleLeft - diameter;
            // The center y is this sub-order box's middle, so the circle marks where the vertical
            // line meets this box.
            var crossCircleRect = new Rectangle(crossCircleX, (int)(chartOrderDrawer.MainRect.Y + chartOrderDrawer.MainRect.Height / 2) - diameter,
                crossCircleRectDimension, crossCircleRectDimension);

            var smoothingModeDefault = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(mainOrderBorderColor, crossCircleBorderWidth))
            {
                g.DrawEllipse(pen, crossCircleRect);
            }
            g.SmoothingMode = smoothingModeDefault;
        }

        public static void DrawVerticalCrossLine(Graphics g, IChartOrderDrawer chartOrderDrawer, RectangleF mainOrderRect, Color mainOrderQuantityBackColor)
        {
            var rectangleF = chartOrderDrawer.MainRect;

            // Uses the same x as DrawCrossCircle, so the line runs through the circle's center.
            var x = (int)(mainOrderRect.Right + Math.Abs(chartOrderDrawer.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Right - mainOrderRect.Right) / 2);
            var y = (int)(mainOrderRect.Y + mainOrderRect.Height / 2);
            var pointA = new Point(x, y);
            // The line joins the main order's middle to this sub-order's middle at that x.
            var pointB = new PointF(x, rectangleF.Y + rectangleF.Height / 2);
            using (var pen = new Pen(mainOrderQuantityBackColor))
            {
                // Uses the same dash style, pattern and width settings as the extension line, so
                // the connector matches it.
                pen.DashStyle = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;

                if (pen.DashStyle == DashStyle.Dash)
                    pen.DashPattern = new float[] { 5, 6 };

                if (pen.DashStyle == DashStyle.Dot)
                    pen.DashPattern = new float[] { 1, 2f };
                pen.Width = chartOrderDrawer.Parent.OrderOnChartSettings.ExtendLinesLeftWidth;

                g.DrawLine(pen, pointA, pointB);

            }
        }
    }
}
