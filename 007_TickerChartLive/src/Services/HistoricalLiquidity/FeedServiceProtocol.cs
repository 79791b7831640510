namespace TickerChartLive.Services.HistoricalLiquidity
{
    /// <summary>
    /// Field names of a historical liquidity record, the names its FieldInfo values are formatted
    /// and shown under.
    /// </summary>
    public static class FeedServiceProtocol
    {
        public const string Key_DateTimeValue = "DateTime";
        public const string Liquidity_InflowValueKey = "InflowValue";
        public const string Liquidity_InflowVolumeKey = "InflowVolume";
        public const string Liquidity_InflowPercentageKey = "InflowPercentage";
        public const string Liquidity_OutflowValueKey = "OutflowValue";
        public const string Liquidity_OutflowVolumeKey = "OutflowVolume";
        public const string Liquidity_NetValueKey = "NetValue";
        public const string Liquidity_NetVolumeKey = "NetVolume";
        public const string Liquidity_TotalValueKey = "TotalValue";
        public const string Liquidity_TotalVolumeKey = "TotalVolume";
    }
}
