using TickerChartLib;

namespace ChartControl4
{
    /// <summary>The names of the chart's series of another company or of the index, drawn over the price.</summary>
    internal static class ChartControl4Resources
    {
        public const string CompanySeries = XIndicatorNames.Comparison;
        public const string IndexSeries = XIndicatorNames.General_Index;
    }
}
