namespace TickerChartLive.Services.Markets
{
    /// <summary>
    /// Market abbreviations, each written as its member's name (Enum.GetName gives the
    /// abbreviation).
    /// </summary>
    public enum TASEMarketAbrv
    {
        NYSE,
        NASDQ
    }
}
