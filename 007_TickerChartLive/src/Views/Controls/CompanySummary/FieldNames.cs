namespace TickerChartLive.Views.Controls.CompanySummary
{
    /// <summary>
    /// Keys of the quote fields that the company summary bar shows. Each key is the name of its member.
    /// </summary>
    internal static class FieldNames
    {
        internal const string LastTradePrice = "LastTradePrice";
        internal const string Change = "Change";
        internal const string PercentChange = "PercentChange";
        internal const string VolumeWithCurrency = "VolumeWithCurrency";
        internal const string PreviousClosPrice = "PreviousClosPrice";
        internal const string HighPrice = "HighPrice";
        internal const string LowPrice = "LowPrice";
        internal const string AvgVolume = "AvgVolume";
        internal const string OpenPrice = "OpenPrice";
        internal const string MarketCap = "MarketCap";
    }
}
