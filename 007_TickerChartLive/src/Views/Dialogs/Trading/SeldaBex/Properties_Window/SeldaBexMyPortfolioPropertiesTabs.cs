namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex.Properties_Window
{
    /// <summary>
    /// The keys of the portfolio properties dialog's settings pages.
    /// </summary>
    public static class SeldaBexMyPortfolioPropertiesTabs
    {
        public const string ColumnsColor = "ColumnsColor";
        public const string ColumnsSummary = "ColumnsSummary";
        public const string EditSelectedColumns = "EditSelectedColumns";
    }
}
