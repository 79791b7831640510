namespace TickerChartLive.Services.Watchlist
{
    /// <summary>
    /// Kinds of a watchlist's sector (category) choice. AllSymbols, by its name, stands for the
    /// whole watchlist rather than one of its sectors.
    /// </summary>
    public enum WatchlistCategoryType
    {
        AllSymbols
    }
}
