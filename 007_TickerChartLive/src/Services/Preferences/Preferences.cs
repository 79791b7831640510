namespace TickerChartLive.Services.Preferences
{
    /// <summary>
    /// Values the preferences give a special meaning.
    /// </summary>
    public static class Preferences
    {
        // The condition id of a market watch without a filter (as Live_MarketWatchProperties sets it).
        public const string NoFilterId = "-1";
    }
}
