namespace TickerChartLive.Views.ToolTips.FinancialStatements.FinancialData
{
    /// <summary>
    /// Keys of the columns of the human resource tooltip's positions grid.
    /// </summary>
    public static class MCS
    {
        public const string PositionTitle = "PositionTitle";
        public const string PositionStartDate = "PositionStartDate";
        public const string PositionEndData = "PositionEndData";
    }
}
