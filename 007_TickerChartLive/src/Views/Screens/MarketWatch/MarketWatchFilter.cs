namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// The signs of a price move: PricesCompareSigns as the quote feed sends them in the market
    /// watch direction field, DirectionSigns as DirectionInfo paints them ("+" up, "-" down,
    /// anything else equal).
    /// </summary>
    public static class MarketWatchFilter
    {
        public static class PricesCompareSigns
        {
            public const string Up = "+";
            public const string Down = "-";
            public const string Even = "=";
        }

        public static class DirectionSigns
        {
            public const string Up = "+";
            public const string Down = "-";
            public const string Even = "=";
        }
    }
}
