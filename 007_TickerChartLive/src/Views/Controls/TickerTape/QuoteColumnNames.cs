namespace TickerChartLive.Views.Controls.TickerTape
{
    /// <summary>
    /// Keys of the quote fields that the ticker tape shows. Each key is the name of its member.
    /// </summary>
    internal static class QuoteColumnNames
    {
        internal const string LastTradePrice = "LastTradePrice";
        internal const string Change = "Change";
        internal const string ChangePercent = "ChangePercent";
    }
}

namespace TickerChartLive.Views.Controls.TickerTape
{
    /// <summary>
    /// Name of the ticker tape's quote filter.
    /// </summary>
    internal static class TickerChartQuoteFilterIDs
    {
        internal const string TickerTapeControl = "TickerTapeControl";
    }
}
