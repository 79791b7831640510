namespace TickerChartLive.Services.Watchlist
{
    /// <summary>
    /// Kinds of a strategy watchlist choice. AllSymbols, by its name, stands for no filtering by
    /// strategy watchlist.
    /// </summary>
    public enum WatchlistType
    {
        AllSymbols
    }
}
