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
