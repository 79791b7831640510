/*
 * Defines icon and display options for grid cells as bit flags, with several names sharing one
 * value. Most members are single powers of two, so they can be combined with bitwise OR, and
 * aliases such as Annotation and Delayed compare equal.
 */
namespace FenvoVo.CustomControls.CustomGridControl
{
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
        // These hold none of the four flags that a cell's icons are built from (2 to 16).
        Exchange = (1 << 28) + (1 << 5),
        /// <summary>
        /// Each of these codes is Documents plus a multiple of 32, so its low bits match Company,
        /// CompanyLogo, SymbolIcon or Market. For example, Exchange = 268435456 + 32 = Documents |
        /// Company, and a flag test for either is true for it.
        /// </summary>
        ShariaType = (1 << 28) + (2 << 5),
        ListingType = (1 << 28) + (3 << 5),
        ComapnyCategory = (1 << 28) + (4 << 5),
        MARKET_ICON = (1 << 28) + (5 << 5),
        Ticker = (1 << 28) + (6 << 5),
        /// <summary>
        /// Both of these names equal 6 (2 | 4), so a stored value cannot tell them apart.
        /// </summary>
        Company_Flags_With_Titles = Annotation | AdvancedQuote,
        Company_Flags = Annotation | AdvancedQuote,
        EmptyColumn = (1 << 28) + (9 << 5),
        StackedColumnText = (1 << 28) + (10 << 5)
    }

}
