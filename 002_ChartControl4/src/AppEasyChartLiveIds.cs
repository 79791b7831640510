namespace ChartControl4
{
    /// <summary>The abbreviations of the markets the chart treats apart.</summary>
    internal static class AppEasyChartLiveIds
    {
        /// <summary>The crypto-currency market, which trades round the clock.</summary>
        public const string Crypto = "CRYPTO";
    }
}
