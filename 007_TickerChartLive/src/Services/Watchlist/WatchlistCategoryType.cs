namespace TickerChartLive.Services.Watchlist
{
    /// <summary>
    /// Sector (category) ids of a watchlist that stand for a kind of choice rather than one
    /// sector. AllSymbols is the whole watchlist, the id that GetSector reads as all sectors.
    /// </summary>
    public static class WatchlistCategoryType
    {
        public const string AllSymbols = "-1";
    }
}
