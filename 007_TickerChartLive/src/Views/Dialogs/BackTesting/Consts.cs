namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// The keys of the strategies watchlist grid's columns.
    /// </summary>
    public static class Consts
    {
        public const string StrategiesWatchlistTitleColumn = "StrategiesWatchlistTitleColumn";
    }
}
