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
        StrikerAndIcon = 1 << 20,
        Frozen = 1 << 21,
        NationalIcon = 1 << 22,
        PassedTechSignalCondition = 1 << 23,
        CompanyAbrv = 1 << 24,
        AllIcons = 1 << 25,
        Flash = 1 << 26,
        Colorize = 1 << 27,
        Documents = 1 << 28,
        Annotation = Delayed,
        AccumulatedLoss = AccumualatedLoss,
        AdvancedQuote = MarketWatchInstantDetailedQuote,
        RelatedMarket = 2048,
        DrillingThrough = 4096,
        Information = 8192,
        MarketIcons = Market,
        SymbolBrokerIcons = SymbolIcon,
        Exchange = 2048,
        ShariaType = 4096,
        ListingType = 8192,
        ComapnyCategory = 16384,
        MARKET_ICON = 32768,
        Ticker = 65536,
        Company_Flags_With_Titles = 131072,
        Company_Flags = 262144,
        EmptyColumn = 524288,
        StackedColumnText = 1048576
    }

}
