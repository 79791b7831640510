namespace TickerChartLive.Views.Screens.StrategyBackTesting.StringConstants
{
    /// <summary>
    /// Fixed texts of the strategy screens: the empty and the star mark of the alerts column,
    /// and that column's key.
    /// </summary>
    public static class StringConstants
    {
        public const string EmptyStringValue = "";
        public const string StarStringValue = "*";
        public const string SATIC_ALERTS_COLUMN_NAME = "column_alerts";
    }
}
