using System.Drawing;
using System.Linq;
using ObtaRia;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.CompanyTradeSummary;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.ChartControl.BarChart;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using Xunit;

namespace TickerChart.Tests
{
    // The program's chart controls (007's BarChartControl, the hub of the trades summary, liquidity,
    // index analysis and financial charts, and the paper trading balance's PieChartControl), given
    // values, draw them: read back from a bitmap. Then the columns that the chart screens' grids
    // are built from.
    public class BarPieChartTests
    {
        public BarPieChartTests()
        {
            Main.SetTheme(ApplicationTheme.LightBlueTheme);
        }

        static Bitmap Draw(System.Windows.Forms.Control chart)
        {
            Bitmap bitmap = new Bitmap(chart.Width, chart.Height);
            chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, chart.Size));
            return bitmap;
        }

        // The heights of the columns of the colour, left to right: per x its longest upright run, taller
        // than the legend's box.
        static int[] ColumnHeights(Bitmap bitmap, Color color)
        {
            int[] runs = Enumerable.Range(0, bitmap.Width).Select(x => Enumerable.Range(0, bitmap.Height)
                .Aggregate(new[] { 0, 0 }, (r, y) => bitmap.GetPixel(x, y).ToArgb() == color.ToArgb() ? new[] { r[0] + 1, System.Math.Max(r[1], r[0] + 1) } : new[] { 0, r[1] })[1])
                .Select(h => h > 30 ? h : 0).ToArray();
            return runs.Select((h, x) => h == 0 || x > 0 && runs[x - 1] > 0 ? -1 : runs.Skip(x).TakeWhile(n => n > 0).Max()).Where(h => h >= 0).ToArray();
        }

        [Fact]
        public void BarChartDrawsItsColumnsToScaleAndReplacesAPointInPlace()
        {
            BarChartControl chart = new BarChartControl { Size = new Size(400, 300) };
            chart.InitChart(X_AxisValueType.Text);
            chart.AddSeries("Totals", "Totals", Color.Red, X_AxisValueType.Text);
            chart.AddPoint("Totals", "AAA", 10, true, "");
            chart.AddPoint("Totals", "BBB", 30, true, "");

            using (Bitmap bitmap = Draw(chart))
            {
                int[] heights = ColumnHeights(bitmap, Color.Red);
                Assert.Equal(2, heights.Length);
                Assert.InRange(heights[1], 3 * heights[0] - 3, 3 * heights[0] + 3);
            }

            chart.AddPoint("Totals", "AAA", 20, true, "changed");
            Assert.Equal(2, chart.Series["Totals"].Points.Count);
            using (Bitmap bitmap = Draw(chart))
            {
                int[] heights = ColumnHeights(bitmap, Color.Red);
                Assert.InRange(2 * heights[1], 3 * heights[0] - 3, 3 * heights[0] + 3);
            }
        }

        [Fact]
        public void PieChartDrawsEachSliceAsItsShareFromTheTop()
        {
            PieChartControl chart = new PieChartControl { Size = new Size(300, 300) };
            chart.InitChart();
            chart.AddSeries("Data_Serie", "", Color.Transparent);
            chart.AddPoint("Data_Serie", "Securities", 75).Color = Color.Red;
            chart.AddPoint("Data_Serie", "Cash", 25).Color = Color.Blue;

            using (Bitmap bitmap = Draw(chart))
            {
                Point[] red = Enumerable.Range(0, 300).SelectMany(x => Enumerable.Range(0, 300).Select(y => new Point(x, y)))
                    .Where(p => bitmap.GetPixel(p.X, p.Y).ToArgb() == Color.Red.ToArgb()).ToArray();
                Point[] blue = Enumerable.Range(0, 300).SelectMany(x => Enumerable.Range(0, 300).Select(y => new Point(x, y)))
                    .Where(p => bitmap.GetPixel(p.X, p.Y).ToArgb() == Color.Blue.ToArgb()).ToArray();
                Assert.InRange(red.Length, 2.5 * blue.Length, 3.5 * blue.Length);
                // 75% clockwise from twelve o'clock leaves the quarter up and left (from the pie's
                // centre) to the second slice.
                int centerX = (int)red.Concat(blue).Average(p => p.X), centerY = (int)red.Concat(blue).Average(p => p.Y);
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(centerX - 20, centerY - 20).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(centerX + 20, centerY - 20).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(centerX - 20, centerY + 20).ToArgb());
            }
        }

        // The chart screens' grids come from the visible-columns lists for the mode that the
        // menus hand them (menus, properties and screens name the same modes differently), and
        // each key stands in the built-in column list that the grids read their captions from.
        [Fact]
        public void ChartScreensModesGiveTheirColumnsAndEachIsKnown()
        {
            Assert.Equal(new[] { "Key", "InTrades", "OutTrades", "Last" }, CompanyTradeSummaryVisibleColumns.GetVisibleColumns(CompanyTradeSummary_Type.TRADES_NO));
            Assert.Equal(CompanyTradeSummaryVisibleColumns.GetVisibleColumns(CompanyTradeSummary_Type.Volume), CompanyTradeSummaryVisibleColumns.GetVisibleColumns(CompanyTradeSummary_Type.TotalVolumes));
            Assert.Equal("Date", InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(InstantLiquidity_Type.Time)[0]);
            Assert.Equal("Key", InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(InstantLiquidity_Type.ByPrice)[0]);
            Assert.Equal(10, InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(InstantLiquidity_Type.HistoricalLiquidity).Length);

            var keys = CompanyTradeSummaryVisibleColumns.GetAllColumns()
                .Concat(InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(InstantLiquidity_Type.Price))
                .Concat(InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(InstantLiquidity_Type.HistoricalLiquidity));
            Assert.All(keys, key => Assert.NotNull(AvailableColumnsService.Instance.GetColumnInfo(key)));
            Assert.Equal(new[] { "Company", "indexchange", "LastTrading", "ProgressYTDPrcnt" },
                AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.IndexAnalysis).Select(c => c.Name));
        }
    }
}
