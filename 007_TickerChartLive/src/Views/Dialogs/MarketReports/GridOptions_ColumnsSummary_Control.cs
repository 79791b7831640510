namespace TickerChartLive.Views.Dialogs.MarketReports
{
    /// <summary>
    /// The columns summary page of the market report properties dialog. ID is the name its entry
    /// has in the dialog's settings list, which CurrentTab selects.
    /// </summary>
    public static class GridOptions_ColumnsSummary_Control
    {
        public const string ID = "ColumnsSummary";
    }
}
