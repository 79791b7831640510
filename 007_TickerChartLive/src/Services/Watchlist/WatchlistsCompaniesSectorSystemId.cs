namespace TickerChartLive.Services.Watchlist
{
    /// <summary>
    /// System sector ids of a watchlist's companies. SP_500_IDENTIFIER is the id under which a
    /// system watchlist is taken whole, so that its companies can be named by the watchlist's id
    /// alone; it is the id that GetSector reads as all sectors.
    /// </summary>
    public static class WatchlistsCompaniesSectorSystemId
    {
        public const string SP_500_IDENTIFIER = WatchlistCategoryType.AllSymbols;
    }
}
