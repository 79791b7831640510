namespace TickerChartLive.Services.HistoricalLiquidity
{
    /// <summary>
    /// Abbreviations of the TWSE markets of exchange-traded funds and of indexes, which have no
    /// liquidity topics.
    /// </summary>
    public static class MarketConstants
    {
        public const string TWSE_EFT_Market_Abrv = "TWSE_ETF";
        public const string TWSE_Index_Market_Abrv = "TWSE_IDX";
        // The market whose companies the big trades screen leaves out.
        public const string VelesWL_CELE = "CELE";
    }
}
