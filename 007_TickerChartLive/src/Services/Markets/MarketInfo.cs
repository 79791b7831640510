namespace TickerChartLive.Services.Markets
{
    /// <summary>
    /// Abbreviations of markets that screens treat apart.
    /// </summary>
    public static class MarketInfo
    {
        // The Egyptian Exchange, in Cairo.
        public const string CAIRO = "EGX";
    }
}
