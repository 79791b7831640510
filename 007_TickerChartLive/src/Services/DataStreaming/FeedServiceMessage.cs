/*
 * Gives the camel-case keys of the liquidity feed's message fields as const strings, so those
 * fields are read and written by name.
 */
namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// Keys of the fields of the liquidity feed's messages, and of the fields derived from them.
    /// </summary>
    public static class FeedServiceMessage
    {
        /// <summary>
        /// Same text as Liquidity_DateTimeValueKey, so either constant reads the same date field.
        /// </summary>
        public const string Key_DateTimeValue = "dateTime";

        public const string Liquidity_SymbolKey = "symbol";
        public const string Liquidity_DateTimeValueKey = "dateTime";
        public const string Liquidity_InflowVolumeKey = "inflowVolume";
        public const string Liquidity_OutflowVolumeKey = "outflowVolume";
        public const string Liquidity_NetVolumeKey = "netVolume";
        public const string Liquidity_InflowValueKey = "inflowValue";
        public const string Liquidity_OutflowValueKey = "outflowValue";
        public const string Liquidity_NetValueKey = "netValue";
        /// <summary>
        /// Inflow is the only side with a percentage key; there is no outflow or net percentage
        /// key.
        /// </summary>
        public const string Liquidity_InflowPercentageKey = "inflowPercentage";
        public const string Liquidity_TotalValueKey = "totalValue";
        public const string Liquidity_TotalVolumeKey = "totalVolume";
    }
}
