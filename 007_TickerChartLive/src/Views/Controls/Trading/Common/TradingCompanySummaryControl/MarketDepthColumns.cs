namespace TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl
{
    /// <summary>
    /// The market depth grid's columns by index, in the order InitMarketDepthColumns adds them.
    /// </summary>
    public enum MarketDepthColumns
    {
        Volume,
        BidPrice,
        AskPrice,
        AskVolume
    }
}
