namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// Field names of a strategy back-testing alert's update on the stream.
    /// </summary>
    public static class BackTestingAlertRecordField
    {
        public const string ALERT_ID = "alert_id";
        public const string ALERT_DATE = "alert_date";
        public const string SYMBOL = "symbol";
        public const string PRICE = "price";
        public const string INTERVAL = "interval";
        public const string BACK_TESTING_SIGNAL_TYPE = "back_testing_signal_type";
        public const string EXIT_REASON = "exit_reason";
        public const string IS_CANCELLED = "is_cancelled";
    }
}
