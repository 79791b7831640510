namespace TickerChartLive.Services.AvailableColumns
{
    /// <summary>
    /// The names of the screens whose column captions AvailableColumnsCaptionService keeps.
    /// </summary>
    public static class AvailableColumnContainers
    {
        public const string MARKET_PRE_OPEN = "MarketPreOpen";
    }
}
