namespace TickerChartLive.Loaders.Trading
{
    /// <summary>
    /// The Saudi market's data as the brokers' loaders name it.
    /// </summary>
    public static class SAUDIMARKETDATA
    {
        public static class Constants
        {
            // The code of the Saudi market, which the program's Saudi symbols end with (the
            // brokers' authorised market).
            public const string SaudiMarketMicCode = "TDWL";
        }
    }
}
