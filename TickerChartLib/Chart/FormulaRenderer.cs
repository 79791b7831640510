using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using TickerChartLib.DataProvider;

namespace TickerChartLib
{
    /// <summary>Draws the series of an area: the price bars in the chart's StockRenderType, and
    /// the indicator series in their FormulaRenderType.</summary>
    public static class FormulaRenderer
    {
        public static Color UpColor = Color.FromArgb(38, 166, 91);
        public static Color DownColor = Color.FromArgb(214, 69, 65);
        /// <summary>The width, in pixels, of the diamonds a StepLineOuterDiamond series draws at its reported values.</summary>
        public const float StepLineOuterDiamondWidth = 12;

        private enum StockLook { Candle, HollowCandle, Bar, HighLowClose, HighLow, Line, Area, Bricks, Kagi, PointAndFigure }

        private static StockLook LookOf(StockRenderType renderType)
        {
            switch (renderType)
            {
                case StockRenderType.HollowCandle:
                case StockRenderType.HollowCandleBar:
                case StockRenderType.HighHollowCandle:
                case StockRenderType.HollowStick:
                case StockRenderType.HeikenAshiHollowCandle:
                    return StockLook.HollowCandle;
                case StockRenderType.TraditionalStock:
                case StockRenderType.Bar:
                case StockRenderType.OHLC:
                case StockRenderType.OHLC_Bars:
                case StockRenderType.OhlcBarWithUpDownHighlights:
                case StockRenderType.BarPriceStyleOHLC:
                case StockRenderType.BarPriceStyle_CTLC:
                case StockRenderType.HLOCBar:
                case StockRenderType.ClassicBar:
                case StockRenderType.StockBar:
                case StockRenderType.kBarChart:
                case StockRenderType.HeikenAshiHLOC:
                case StockRenderType.HeikenAshiClassicBar:
                    return StockLook.Bar;
                case StockRenderType.HLC:
                case StockRenderType.HLC_Bars:
                case StockRenderType.HC:
                    return StockLook.HighLowClose;
                case StockRenderType.ColumnHighLow:
                case StockRenderType.HighLowBar:
                case StockRenderType.kHighLow:
                case StockRenderType.Range:
                    return StockLook.HighLow;
                case StockRenderType.Line:
                case StockRenderType.L:
                case StockRenderType.kLine:
                case StockRenderType.kClose:
                case StockRenderType.Line_Close:
                case StockRenderType.Line_Open:
                case StockRenderType.Fastline:
                case StockRenderType.CurveLine:
                case StockRenderType.Stick:
                    return StockLook.Line;
                case StockRenderType.Area:
                case StockRenderType.CurveArea:
                    return StockLook.Area;
                case StockRenderType.Renko:
                case StockRenderType.RK:
                case StockRenderType.RenkoProvider:
                case StockRenderType.RenkoStick:
                case StockRenderType.LineBreak:
                case StockRenderType.LB:
                case StockRenderType.LineBreakStick:
                    return StockLook.Bricks;
                case StockRenderType.Kagi:
                case StockRenderType.KGKW:
                case StockRenderType.KagiStick:
                    return StockLook.Kagi;
                case StockRenderType.PointAndFigure:
                case StockRenderType.PointFigure:
                case StockRenderType.Point_Figure:
                case StockRenderType.PointAnsFigureStick:
                    return StockLook.PointAndFigure;
                default:
                    return StockLook.Candle;
            }
        }

        public static void DrawSeries(Graphics g, FormulaArea area, FormulaData data)
        {
            switch (data.RenderType)
            {
                case FormulaRenderType.None:
                case FormulaRenderType.TEXT:
                case FormulaRenderType.Tools:
                case FormulaRenderType.Icon:
                    return;
                case FormulaRenderType.Stock:
                case FormulaRenderType.Candle:
                case FormulaRenderType.HollowCandle:
                    DrawStock(g, area, data);
                    return;
            }
            if (data.Data == null)
                return;
            FormulaChart chart = area.Parent;
            FormulaAxisY axis = area.AxisYs[Math.Min(Math.Max(0, data.AxisYIndex), area.AxisYs.Count - 1)];
            Color upColor = data.FormulaUpColor.IsEmpty ? Color.RoyalBlue : data.FormulaUpColor;
            Color downColor = data.FormulaDownColor.IsEmpty || data.SameColor || data.OneColor ? upColor : data.FormulaDownColor;
            int start = Math.Max(0, chart.StartBar), end = Math.Min(chart.EndBar, data.Length - 1);
            if (data.IsConst)
            {
                using (Pen pen = new Pen(upColor, data.LineWidth) { DashStyle = data.DashStyle })
                {
                    float y = axis.CalcY(data.ConstValue);
                    g.DrawLine(pen, area.Canvas.Rect.Left, y, area.Canvas.Rect.Right, y);
                }
                return;
            }
            switch (data.RenderType)
            {
                case FormulaRenderType.Histogram:
                case FormulaRenderType.Histograms:
                case FormulaRenderType.HistogramTwoColors:
                case FormulaRenderType.Colored_Histogram:
                case FormulaRenderType.Volume:
                    DrawColumns(g, area, axis, data, start, end, upColor, downColor);
                    return;
                case FormulaRenderType.Point:
                case FormulaRenderType.Points:
                case FormulaRenderType.Dots:
                case FormulaRenderType.HollowCircle:
                    DrawPoints(g, chart, axis, data, start, end, upColor, data.RenderType == FormulaRenderType.HollowCircle);
                    return;
                case FormulaRenderType.Area:
                case FormulaRenderType.Area_Gradient_TimeLine:
                case FormulaRenderType.StepArea:
                    DrawArea(g, area, axis, data, start, end, upColor);
                    return;
                default:
                    DrawLine(g, chart, axis, data, start, end, upColor, data.RenderType == FormulaRenderType.LineStep
                        || data.RenderType == FormulaRenderType.LineStepEx || data.RenderType == FormulaRenderType.StepLine
                        || data.RenderType == FormulaRenderType.StepLineOuterDiamond);
                    if (data.RenderType == FormulaRenderType.StepLineOuterDiamond && data.FinancialIndicatorRealPointsMap != null)
                        DrawDiamonds(g, chart, axis, data, start, Math.Min(end, data.FinancialIndicatorRealPointsMap.Length - 1), upColor);
                    return;
            }
        }

        private static List<PointF[]> Segments(FormulaChart chart, FormulaAxisY axis, FormulaData data, int start, int end, bool step)
        {
            List<PointF[]> segments = new List<PointF[]>();
            List<PointF> current = new List<PointF>();
            for (int i = start; i <= end; i++)
            {
                double value = data[i];
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    if (current.Count > 0)
                        segments.Add(current.ToArray());
                    current.Clear();
                    continue;
                }
                PointF point = new PointF(chart.IndexToX(i), axis.CalcY(value));
                if (step && current.Count > 0)
                    current.Add(new PointF(point.X, current[current.Count - 1].Y));
                current.Add(point);
            }
            if (current.Count > 0)
                segments.Add(current.ToArray());
            return segments;
        }

        private static void DrawLine(Graphics g, FormulaChart chart, FormulaAxisY axis, FormulaData data, int start, int end, Color color, bool step)
        {
            using (Pen pen = new Pen(color, Math.Max(1, data.LineWidth)) { DashStyle = data.DashStyle })
                foreach (PointF[] segment in Segments(chart, axis, data, start, end, step))
                {
                    if (segment.Length > 1)
                        g.DrawLines(pen, segment);
                    else
                        g.FillEllipse(pen.Brush, segment[0].X - 1, segment[0].Y - 1, 2, 2);
                }
        }

        /// <summary>An outlined diamond, StepLineOuterDiamondWidth wide, at each bar that holds a reported value.</summary>
        private static void DrawDiamonds(Graphics g, FormulaChart chart, FormulaAxisY axis, FormulaData data, int start, int end, Color color)
        {
            float half = StepLineOuterDiamondWidth / 2;
            using (Pen pen = new Pen(color, Math.Max(1, data.LineWidth)))
                for (int i = start; i <= end; i++)
                {
                    if (data.FinancialIndicatorRealPointsMap[i] != 1.0d || double.IsNaN(data[i]))
                        continue;
                    float x = chart.IndexToX(i), y = axis.CalcY(data[i]);
                    g.DrawPolygon(pen, new[] { new PointF(x, y - half), new PointF(x + half, y), new PointF(x, y + half), new PointF(x - half, y) });
                }
        }

        private static void DrawPoints(Graphics g, FormulaChart chart, FormulaAxisY axis, FormulaData data, int start, int end, Color color, bool hollow)
        {
            float size = Math.Max(3, data.LineWidth + 2);
            using (Brush brush = new SolidBrush(color))
            using (Pen pen = new Pen(color))
                for (int i = start; i <= end; i++)
                {
                    if (double.IsNaN(data[i]))
                        continue;
                    RectangleF dot = new RectangleF(chart.IndexToX(i) - size / 2, axis.CalcY(data[i]) - size / 2, size, size);
                    if (hollow)
                        g.DrawEllipse(pen, dot.X, dot.Y, dot.Width, dot.Height);
                    else
                        g.FillEllipse(brush, dot);
                }
        }

        private static void DrawArea(Graphics g, FormulaArea area, FormulaAxisY axis, FormulaData data, int start, int end, Color color)
        {
            float bottom = area.Canvas.Rect.Bottom;
            bool gradient = data.RenderType == FormulaRenderType.Area_Gradient_TimeLine;
            foreach (PointF[] segment in Segments(area.Parent, axis, data, start, end, data.RenderType == FormulaRenderType.StepArea))
            {
                if (segment.Length < 2)
                    continue;
                List<PointF> polygon = new List<PointF>(segment);
                polygon.Add(new PointF(segment[segment.Length - 1].X, bottom));
                polygon.Add(new PointF(segment[0].X, bottom));
                Brush brush = data.AreaBrush;
                bool own = brush == null;
                if (own)
                    brush = gradient
                        ? new LinearGradientBrush(new RectangleF(area.Canvas.Rect.Left, area.Canvas.Rect.Top - 1, Math.Max(1, area.Canvas.Rect.Width), area.Canvas.Rect.Height + 2),
                            Color.FromArgb(area.GradientAreaSettings.Alpha, area.GradientAreaSettings.Color1),
                            Color.FromArgb(area.GradientAreaSettings.Alpha, area.GradientAreaSettings.Color2), LinearGradientMode.Vertical)
                        : new SolidBrush(Color.FromArgb(Math.Min(data.Transparent, 96), color));
                g.FillPolygon(brush, polygon.ToArray());
                if (own)
                    brush.Dispose();
                using (Pen pen = new Pen(gradient ? area.GradientAreaSettings.LineColor : color,
                                         gradient ? area.GradientAreaSettings.LineWidth : Math.Max(1, data.LineWidth)))
                    g.DrawLines(pen, segment);
            }
        }

        private static void DrawColumns(Graphics g, FormulaArea area, FormulaAxisY axis, FormulaData data, int start, int end, Color upColor, Color downColor)
        {
            FormulaChart chart = area.Parent;
            float width = Math.Max(1f, (float)(chart.ColumnWidth * chart.ColumnPercent));
            float baseY = axis.CalcY(Math.Max(axis.MinY, Math.Min(0, axis.MaxY)));
            CommonDataProvider provider = area.DataProvider;
            double[] open = provider != null && data.RenderType == FormulaRenderType.Volume ? provider["Open"] : null;
            double[] close = provider != null && data.RenderType == FormulaRenderType.Volume ? provider["Close"] : null;
            using (Brush upBrush = new SolidBrush(upColor))
            using (Brush downBrush = new SolidBrush(downColor))
                for (int i = start; i <= end; i++)
                {
                    double value = data[i];
                    if (double.IsNaN(value))
                        continue;
                    bool up = close != null && i < close.Length ? close[i] >= open[i]
                                                                 : value >= 0 && (i == 0 || double.IsNaN(data[i - 1]) || value >= data[i - 1] || data.RenderType != FormulaRenderType.Colored_Histogram);
                    float y = axis.CalcY(value);
                    float x = chart.IndexToX(i) - width / 2;
                    g.FillRectangle(up ? upBrush : downBrush, x, Math.Min(y, baseY), width, Math.Max(1, Math.Abs(baseY - y)));
                }
        }

        /// <summary>Draws the price bars from the chart's data provider (which already holds the
        /// Heikin-Ashi, Renko, Kagi, Line-Break or Point-and-Figure bars when one of those is set).</summary>
        public static void DrawStock(Graphics g, FormulaArea area, FormulaData data)
        {
            FormulaChart chart = area.Parent;
            CommonDataProvider provider = chart.DataProvider;
            if (provider == null || provider.Count == 0)
                return;
            double[] open = provider["Open"], high = provider["High"], low = provider["Low"], close = provider["Close"];
            FormulaAxisY axis = area.AxisY;
            int start = Math.Max(0, chart.StartBar), end = Math.Min(chart.EndBar, provider.Count - 1);
            Color upColor = (object)data != null && !data.FormulaUpColor.IsEmpty ? data.FormulaUpColor : area.UpBarSettings.BrushColor;
            Color downColor = (object)data != null && !data.FormulaDownColor.IsEmpty ? data.FormulaDownColor : area.DownBarSettings.BrushColor;
            float width = Math.Max(1f, (float)(chart.ColumnWidth * chart.ColumnPercent));
            StockLook look = LookOf(chart.StockRenderType);
            if (((object)data != null && data.RenderType == FormulaRenderType.HollowCandle)
                || (look == StockLook.Candle && area.StockColoringStyle == StockColoringStyle.Hollow))
                look = StockLook.HollowCandle;

            if (look == StockLook.Line || look == StockLook.Area || look == StockLook.Kagi)
            {
                double[] source = chart.StockRenderType == StockRenderType.Line_Open ? open : close;
                List<PointF> points = new List<PointF>();
                for (int i = start; i <= end; i++)
                {
                    if (double.IsNaN(source[i]))
                        continue;
                    PointF point = new PointF(chart.IndexToX(i), axis.CalcY(source[i]));
                    if (look == StockLook.Kagi && points.Count > 0)
                        points.Add(new PointF(point.X, points[points.Count - 1].Y));
                    points.Add(point);
                }
                if (points.Count < 2)
                    return;
                if (look == StockLook.Area)
                {
                    List<PointF> polygon = new List<PointF>(points);
                    polygon.Add(new PointF(points[points.Count - 1].X, area.Canvas.Rect.Bottom));
                    polygon.Add(new PointF(points[0].X, area.Canvas.Rect.Bottom));
                    using (Brush brush = new SolidBrush(Color.FromArgb(80, upColor)))
                        g.FillPolygon(brush, polygon.ToArray());
                }
                using (Pen pen = new Pen(upColor, (object)data == null ? 1 : Math.Max(1, data.LineWidth)))
                    g.DrawLines(pen, points.ToArray());
                return;
            }

            using (Pen upPen = new Pen(upColor, area.UpBarSettings.DrawPen.Width))
            using (Pen downPen = new Pen(downColor, area.DownBarSettings.DrawPen.Width))
            using (Pen upWickPen = new Pen(area.ColorWickAsCandle ? upColor : area.UpBarSettings.StickColor))
            using (Pen downWickPen = new Pen(area.ColorWickAsCandle ? downColor : area.DownBarSettings.StickColor))
            using (Brush upBrush = new SolidBrush(upColor))
            using (Brush downBrush = new SolidBrush(downColor))
                for (int i = start; i <= end; i++)
                {
                    if (double.IsNaN(close[i]) || double.IsNaN(high[i]) || double.IsNaN(low[i]))
                        continue;
                    bool up = close[i] >= open[i];
                    Pen pen = up ? upPen : downPen;
                    float x = chart.IndexToX(i);
                    float yHigh = axis.CalcY(high[i]), yLow = axis.CalcY(low[i]);
                    float yOpen = axis.CalcY(open[i]), yClose = axis.CalcY(close[i]);
                    float top = Math.Min(yOpen, yClose), bodyHeight = Math.Max(1, Math.Abs(yOpen - yClose));
                    switch (look)
                    {
                        case StockLook.Candle:
                        case StockLook.HollowCandle:
                            g.DrawLine(up ? upWickPen : downWickPen, x, yHigh, x, yLow);
                            if (look == StockLook.HollowCandle && up)
                            {
                                g.FillRectangle(area.Back.BackGround, x - width / 2, top, width, bodyHeight);
                                g.DrawRectangle(pen, x - width / 2, top, width, bodyHeight);
                            }
                            else
                                g.FillRectangle(up ? upBrush : downBrush, x - width / 2, top, width, bodyHeight);
                            break;
                        case StockLook.Bar:
                            g.DrawLine(pen, x, yHigh, x, yLow);
                            g.DrawLine(pen, x - width / 2, yOpen, x, yOpen);
                            g.DrawLine(pen, x, yClose, x + width / 2, yClose);
                            break;
                        case StockLook.HighLowClose:
                            g.DrawLine(pen, x, yHigh, x, yLow);
                            g.DrawLine(pen, x, yClose, x + width / 2, yClose);
                            break;
                        case StockLook.HighLow:
                            g.FillRectangle(up ? upBrush : downBrush, x - width / 2, yHigh, width, Math.Max(1, yLow - yHigh));
                            break;
                        case StockLook.Bricks:
                            g.FillRectangle(up ? upBrush : downBrush, x - width / 2, top, width, bodyHeight);
                            g.DrawRectangle(Pens.DimGray, x - width / 2, top, width, bodyHeight);
                            break;
                        case StockLook.PointAndFigure:
                            DrawPointAndFigureColumn(g, x, width, yHigh, yLow, up, pen, provider.BoxSize, axis, low[i], high[i]);
                            break;
                    }
                }
        }

        /// <summary>One Point-and-Figure column: X marks for a rising column, O marks for a falling one, one per box.</summary>
        private static void DrawPointAndFigureColumn(Graphics g, float x, float width, float yHigh, float yLow, bool up, Pen pen,
            double boxSize, FormulaAxisY axis, double low, double high)
        {
            int boxes = boxSize > 0 ? (int)Math.Max(1, Math.Round((high - low) / boxSize)) : 1;
            float boxHeight = Math.Max(2, (yLow - yHigh) / boxes);
            for (int k = 0; k < boxes; k++)
            {
                float top = yHigh + k * boxHeight;
                RectangleF box = new RectangleF(x - width / 2, top, width, boxHeight);
                if (up)
                {
                    g.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                    g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
                }
                else
                    g.DrawEllipse(pen, box);
            }
        }
    }
}
