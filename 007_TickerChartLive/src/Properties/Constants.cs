namespace TickerChartLive.Properties
{
    /// <summary>
    /// Keys the chart screen reads; the ones whose values the resources hold are read from them.
    /// </summary>
    internal static class Constants
    {
        // The layout reader splits a persist string into type and window id on '|'.
        internal const string ChartScreenPersistDelimiter = "|";

        internal static string FontGlobalStyle
        {
            get { return Resources.ResourceManager.GetString("FontGlobalStyle", global::My.Resources.Resources.Culture); }
        }

        internal static string KeyChartScreenStatistics
        {
            get { return Resources.ResourceManager.GetString("KeyChartScreenStatistics", global::My.Resources.Resources.Culture); }
        }
    }
}
