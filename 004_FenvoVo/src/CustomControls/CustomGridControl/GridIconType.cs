namespace FenvoVo.CustomControls.CustomGridControl
{
    /// <summary>
    /// Values are single bits starting at 2, so Delayed | AccumualatedLoss gives 18.
    /// </summary>
    public enum GridIconType
    {
        Delayed = 2,
        MarketWatchInstantDetailedQuote = 4,
        MarketPreOpeningAndClosingAnalysis = 8,
        AccumualatedLoss=16,
        Company = 32,
        CompanyLogo = 64,
        SymbolIcon = 128,
        Market = 256,
        Sector = 512,
        All_Companies = 1024,
        MarketIcons = Market,
        SymbolBrokerIcons = SymbolIcon
    }

}
