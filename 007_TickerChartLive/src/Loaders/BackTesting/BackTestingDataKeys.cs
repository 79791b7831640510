namespace TickerChartLive.Loaders.BackTesting
{
    /// <summary>
    /// The fields of the back-testing service's replies: a table's header (field name to column
    /// index) and rows, and the historical series of a strategy. Each key is the name of its member.
    /// </summary>
    public static class BackTestingDataKeys
    {
        public const string HeadNames = "HeadNames";
        public const string Data = "Data";
        public const string Date = "Date";
        public const string ChangePercent = "ChangePercent";
        public const string PercentPerformance = "PercentPerformance";
    }
}
