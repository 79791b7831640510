namespace TickerChartLive.Views.ToolTips.MarketWatch
{
    /// <summary>Sample texts the tooltip's columns are measured with.</summary>
    internal static class GlobalResources
    {
        /// <summary>The longest caption the caption columns must fit.</summary>
        public const string Max_40 = "Max. 40 Days";
    }
}
