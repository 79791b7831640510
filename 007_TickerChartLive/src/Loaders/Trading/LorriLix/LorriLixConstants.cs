namespace TickerChartLive.Loaders.Trading.LorriLix
{
    /// <summary>
    /// LorriLix trades only its authorized market (LorriLixService.AuthorizedMarketAbrv); the
    /// broker's symbols take this suffix to become the program's symbols of that market.
    /// </summary>
    public static class LorriLixConstants
    {
        public const string MarketSuffix = ".TDWL";
    }
}
