using System.Linq;
using TickerChartLive.Services.MarketsDataFormat;
using Xunit;

namespace TickerChart.Tests
{
    public class ChartScreensTests
    {
        // The strategy companies grid shows capitals and percentages with two decimals, grouped
        // by thousands where the column asks for it.
        [Fact]
        public void NumbersAreFormattedByTheirKind()
        {
            var formatter = DataFormaterFactory.Instance;
            Assert.Equal("1234.50", formatter.FormatField(PriceBoardColumns.NUMBER, "1234.5", "TADAWUL.1010"));
            Assert.Equal("1,234.50", formatter.FormatField(PriceBoardColumns.NUMBER_WITH_GROUPING, "1234.5", "TADAWUL.1010"));
            Assert.Equal("12.50", formatter.FormatField(PriceBoardColumns.PERCENTAGE, "12.5", "TADAWUL.1010"));
        }

        // A strategy's title, or a value that is no number, is shown as it is.
        [Fact]
        public void TextAndNonNumbersAreShownAsTheyAre()
        {
            var formatter = DataFormaterFactory.Instance;
            Assert.Equal("1234.5", formatter.FormatField(PriceBoardColumns.TEMPLATE, "1234.5", "TADAWUL.1010"));
            Assert.Equal("N/A", formatter.FormatField(PriceBoardColumns.NUMBER, "N/A", "TADAWUL.1010"));
        }

        // The go-to-interval popup opens on the chart's interval written as the popup reads a typed
        // one, so typing it again keeps that interval: it wrote each unit with the letter of the
        // unit below it (two weeks as 2D, which reads as two days).
        [Fact]
        public void IntervalPopupShowsTheChartsIntervalAsItReadsATypedOne()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            foreach (var (interval, repeat, text) in new[] { (TickerChartLive_Properties.EnumIntervals.Day, 2, "2D"), (TickerChartLive_Properties.EnumIntervals.Week, 2, "2W"), (TickerChartLive_Properties.EnumIntervals.Month, 2, "2M"), (TickerChartLive_Properties.EnumIntervals.Year, 1, "1Y") })
            {
                var dialog = TickerChartLive.Views.Dialogs.Chart.SelectChartIntervalDialog.Instance(interval, repeat);
                var box = dialog.Controls.OfType<FenvoVo.CustomControls.CustomTextBox>().Single();
                Assert.Equal(text, box.Text);
                box.Text = "";
                box.Text = text;
                Assert.Equal(new object[] { interval, repeat }, new object[] { dialog.Interval, dialog.IntervalRepeat });
                dialog.GetType().GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
                dialog.Dispose();
            }
        }

        // A chart's indicators to add leave out its display-only series (mVolume among them),
        // whose names are written in mixed case.
        [Fact]
        public void DisplayOnlySeriesAreLeftOutOfAChartsIndicators()
        {
            var indicators = new System.Collections.Generic.List<string> { "mVolume(3)", "RSI(14)" };
            Assert.Equal(new[] { "RSI(14)" }, TickerChartLive.Views.Screens.Chart.ChartScreen.GetChartMappedIndicatorsToBeAdded(indicators));
        }
    }
}
