namespace TickerChartLive.Services.Trading.Nordevio
{
    /// <summary>
    /// Keys the Nordevio portfolio grid reads besides its catalogue's: the symbol and name
    /// columns (the catalogue's own keys), the custom info column, and the texts it joins and
    /// strips when it builds button keys and sorts percentages.
    /// </summary>
    public static class GridColumnsKeys
    {
        public const string Symbol = OrderGridColumn.NordevioMyPortfolioSymbol;
        public const string Description = OrderGridColumn.NordevioMyPortfolioName;
        public const string ICustomColumns_NormalGrid = "ICustomColumns_NormalGrid";
        public const string ICustomColumns_ShowWatchList_NormalGrid = "ICustomColumns_ShowWatchList_NormalGrid";
        public const string Separator = "_";
        public const string PercentSign = "%";
    }
}

namespace TickerChartLive.Services.Trading.Nordevio
{
    /// <summary>
    /// Marks the Nordevio portfolio grid keeps in a cell's AuxValue: a cell fading after a price
    /// change, and one back to its normal colours.
    /// </summary>
    public static class GridHighlightColors
    {
        public const string Fade = "Fade";
        public const string Normal = "";
    }
}
