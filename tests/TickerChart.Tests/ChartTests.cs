using System;
using System.Drawing;
using ChartControl4.RecognitionEngine;
using TicTacTec.TA.Library;
using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartLib.TickerForm;
using Xunit;

namespace TickerChart.Tests
{
    // The price series of a chart window as a formula gives it to the chart.
    public class ChartTestPrice : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            return new FormulaPackage(new[] { new FormulaData(DP["Close"]) { RenderType = FormulaRenderType.Stock } }, "");
        }
    }

    // An indicator drawn as a line: the close shifted up by 50.
    public class ChartTestLine : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            double[] close = DP["Close"], line = new double[close.Length];
            for (int i = 0; i < close.Length; i++)
                line[i] = close[i] + 50;
            return new FormulaPackage(new[] { new FormulaData(line) { FormulaUpColor = Color.Blue, LineWidth = 3 } }, "");
        }
    }

    // The Engulfing pattern of the pattern recognition, run through Pattern.Execute.
    public class ChartTestEngulfing : Pattern
    {
        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            int[] matches = new int[open.Length];
            _executionResult.Result = Core.CdlEngulfing(start, end, open, high, low, close, out pattern_start, out pattern_count, matches);
            return new TALibResult(pattern_start, pattern_count, matches);
        }
    }

    public class ChartTests
    {
        // Ten bars, alternately rising (even bars) and falling (odd bars), each 20 high with a
        // body from 5 to 15 above its low.
        static CommonDataProvider Bars()
        {
            int n = 10;
            double[] open = new double[n], high = new double[n], low = new double[n], close = new double[n], volume = new double[n], date = new double[n];
            for (int i = 0; i < n; i++)
            {
                low[i] = 100 + i;
                high[i] = low[i] + 20;
                open[i] = i % 2 == 0 ? low[i] + 5 : low[i] + 15;
                close[i] = i % 2 == 0 ? low[i] + 15 : low[i] + 5;
                volume[i] = 1000;
                date[i] = new DateTime(2026, 1, 1).AddDays(i).ToOADate();
            }
            CommonDataProvider provider = new CommonDataProvider();
            provider.LoadBinary(new[] { open, high, low, close, volume, date });
            return provider;
        }

        static ChartWinControl Chart(StockRenderType renderType, string formulas = "ChartTestPrice")
        {
            FormulaBase.RegType(typeof(ChartTestPrice));
            FormulaBase.RegType(typeof(ChartTestLine));
            ChartWinControl chart = new ChartWinControl { Size = new Size(400, 300), StockRenderType = renderType };
            chart.Chart.AddArea(formulas);
            chart.DataProvider = Bars();
            chart.BindData();
            return chart;
        }

        static bool IsBackground(Color color)
        {
            return color.R > 240 && color.G > 240 && color.B > 240;
        }

        // The pixel at a bar's x, at a price in the main area, with an offset in pixels.
        static Color PixelAt(ChartWinControl chart, Bitmap bitmap, int bar, double price, float offsetX = 0)
        {
            float x = chart.Chart.IndexToX(bar) + offsetX;
            float y = chart.Chart.MainArea.AxisY.CalcY(price);
            return bitmap.GetPixel((int)Math.Round(x), (int)Math.Round(y));
        }

        [Fact]
        public void CandlesFillTheBodyInTheUpOrDownColour()
        {
            ChartWinControl chart = Chart(StockRenderType.Candle);
            using (Bitmap bitmap = chart.GetBitmap())
            {
                float quarterBody = (float)chart.Chart.ColumnWidth * 0.25f;
                Assert.Equal(FormulaRenderer.UpColor.ToArgb(), PixelAt(chart, bitmap, 4, 114, quarterBody).ToArgb());
                Assert.Equal(FormulaRenderer.DownColor.ToArgb(), PixelAt(chart, bitmap, 5, 115, quarterBody).ToArgb());
            }
        }

        [Fact]
        public void BarsDrawTheOpenTickLeftAndTheCloseTickRightWithoutABody()
        {
            ChartWinControl chart = Chart(StockRenderType.Bar);
            using (Bitmap bitmap = chart.GetBitmap())
            {
                float tick = (float)chart.Chart.ColumnWidth * 0.25f;
                // Bar 4 opens at 109 and closes at 119.
                Assert.False(IsBackground(PixelAt(chart, bitmap, 4, 109, -tick)));
                Assert.True(IsBackground(PixelAt(chart, bitmap, 4, 109, tick)));
                Assert.False(IsBackground(PixelAt(chart, bitmap, 4, 119, tick)));
                Assert.True(IsBackground(PixelAt(chart, bitmap, 4, 114, tick)));
            }
        }

        [Fact]
        public void LineJoinsTheClosesAndLeavesTheHighsEmpty()
        {
            ChartWinControl chart = Chart(StockRenderType.Line);
            using (Bitmap bitmap = chart.GetBitmap())
            {
                Assert.False(IsBackground(PixelAt(chart, bitmap, 4, 119)));
                Assert.True(IsBackground(PixelAt(chart, bitmap, 4, 124)));
            }
        }

        [Fact]
        public void RenkoAndLineBreakDrawBricksWithoutWicks()
        {
            ChartWinControl chart = Chart(StockRenderType.Renko);
            using (Bitmap bitmap = chart.GetBitmap())
            {
                Assert.False(IsBackground(PixelAt(chart, bitmap, 4, 114)));
                // The high of bar 4 is 124, above its body's top at 119.
                Assert.True(IsBackground(PixelAt(chart, bitmap, 4, 122)));
            }
        }

        [Fact]
        public void KagiStepsAcrossAtThePreviousClose()
        {
            ChartWinControl chart = Chart(StockRenderType.Kagi);
            using (Bitmap bitmap = chart.GetBitmap())
            {
                // Bar 3 closes at 108; the line runs across at that level to bar 4 before it rises.
                float halfway = (float)chart.Chart.ColumnWidth * 0.5f;
                Assert.False(IsBackground(PixelAt(chart, bitmap, 3, 108, halfway)));
                Assert.True(IsBackground(PixelAt(chart, bitmap, 3, 112, halfway)));
            }
        }

        [Fact]
        public void PointAndFigureDrawsCrossesForRisingColumnsAndRingsForFallingOnes()
        {
            ChartWinControl chart = Chart(StockRenderType.PointAndFigure);
            chart.DataProvider.BoxSize = 20;
            using (Bitmap bitmap = chart.GetBitmap())
            {
                // One box per column: bar 4 rises (an X through its middle), bar 5 falls (an O, empty inside).
                Assert.False(IsBackground(PixelAt(chart, bitmap, 4, 114)));
                Assert.True(IsBackground(PixelAt(chart, bitmap, 5, 115)));
            }
        }

        [Fact]
        public void HitTestFindsThePriceBarTheIndicatorAndTheEmptyArea()
        {
            ChartWinControl chart = Chart(StockRenderType.Candle, "ChartTestPrice ChartTestLine");
            chart.GetBitmap().Dispose();
            FormulaChart formulaChart = chart.Chart;
            FormulaAxisY axis = formulaChart.MainArea.AxisY;
            float x = formulaChart.IndexToX(4);

            FormulaHitInfo onBar = formulaChart.GetHitInfo(x, axis.CalcY(114));
            Assert.Equal(FormulaHitType.htStock, onBar.HitType);
            Assert.Equal(4, onBar.CursorPos);

            FormulaHitInfo onLine = formulaChart.GetHitInfo(x, axis.CalcY(119 + 50));
            Assert.Equal(FormulaHitType.htData, onLine.HitType);
            Assert.IsType<ChartTestLine>(onLine.Formula);

            Assert.Equal(FormulaHitType.AreaBack, formulaChart.GetHitInfo(x, axis.CalcY(145)).HitType);
        }

        [Fact]
        public void ScrollingStaysInsideTheBarsAndKeepsTheVisibleCount()
        {
            ChartWinControl chart = Chart(StockRenderType.Candle);
            chart.SetView(5, 9);
            chart.MoveChartXBars(-3);
            Assert.Equal(2, chart.Chart.StartBar);
            Assert.Equal(6, chart.Chart.EndBar);
            chart.MoveChartXBars(-10);
            Assert.Equal(0, chart.Chart.StartBar);
            Assert.Equal(4, chart.Chart.EndBar);
            chart.MoveChartXBars(20);
            Assert.Equal(9, chart.Chart.EndBar);
            Assert.Equal(new DateTime(2026, 1, 6), chart.StartTime);
        }

        [Fact]
        public void ASecondYAxisOnTheLeftScalesTheIndicatorMovedToAxisOne()
        {
            ChartWinControl chart = Chart(StockRenderType.Candle, "ChartTestPrice ChartTestLine");
            FormulaArea area = chart.Chart.MainArea;
            area.Formulas[1].AxisYIndex = 1;
            foreach (FormulaData data in area.Packages[1])
                data.AxisYIndex = 1;
            chart.Chart.ExtendYAxis(TwoYAxisType.Left);
            chart.GetBitmap().Dispose();

            Assert.Equal(2, area.AxisYs.Count);
            Assert.Equal(area.Canvas.Rect.Left, area.AxisYs[1].Rect.Right);
            Assert.True(area.AxisYs[1].MinY > 140);
            Assert.True(area.AxisY.MaxY < 135);

            chart.Chart.ExtendYAxis(TwoYAxisType.None);
            Assert.Single(area.AxisYs);
        }

        [Fact]
        public void TheAreaToolbarClicksTheItemUnderTheMouseButNotADisabledClose()
        {
            ChartWinControl chart = Chart(StockRenderType.Candle);
            chart.GetBitmap().Dispose();
            FormulaArea area = chart.Chart.MainArea;
            AreaToolbarDrawer toolbar = area.AreaToolBarDrawer;
            // The close item is the last one, at the canvas's top right corner; the point is
            // counted from the canvas's left.
            Point onClose = new Point(area.Canvas.Rect.Width - 10, area.Canvas.Rect.Top + 10);

            Assert.True(toolbar.SetFocusedAtLocation(onClose, false, false));
            Assert.Equal(ToolbarDrawerItemType.Close, toolbar.GetClickedButton());

            toolbar.IsCloseDisabled = true;
            toolbar.SetFocusedAtLocation(onClose, false, false);
            Assert.Equal(ToolbarDrawerItemType.None, toolbar.GetClickedButton());
        }

        [Fact]
        public void PatternRecognitionFindsABullishEngulfingAfterAFallingBar()
        {
            // Bar 3 falls from 10 to 9; bar 4 opens below that close (8.5) and closes above
            // its open (15): a bullish engulfing, which takes in bar 3 (LeftCandlesShift 1).
            double[] open = { 10, 12, 11.5, 10, 8.5, 13 };
            double[] close = { 11, 11, 11.2, 9, 15, 14 };
            double[] high = { 12, 13, 12, 11, 16, 15 };
            double[] low = { 9, 10, 11, 8, 8, 12 };
            Pattern.ExecutionResult result = new ChartTestEngulfing().Execute(0, 5, open, close, high, low);

            Assert.Equal(Core.RetCode.Success, result.Result);
            Pattern.PatternMatch match = Assert.Single(result.Matches);
            Assert.Equal(Pattern.PatternMatchType.Bullish, match.MatchType);
            Assert.Equal(3, match.StartCandle);
            Assert.Equal(4, match.EndCandle);
        }

        [Fact]
        public void PatternRecognitionFindsADojiWhoseBodyIsATinyPartOfItsRange()
        {
            // Bar 1 opens at 10 and closes at 10.005, with a range of 2 from 9 to 11.
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            double[] open = { 10, 10, 11 };
            double[] close = { 11, 10.005, 12 };
            double[] high = { 12, 11, 13 };
            double[] low = { 9, 9, 10 };
            Pattern.ExecutionResult result = new ChartControl4.RecognitionEngine.Patterns.Doji().Execute(0, 2, open, close, high, low);
            Assert.Equal(1, Assert.Single(result.Matches).EndCandle);
        }
    }
}
