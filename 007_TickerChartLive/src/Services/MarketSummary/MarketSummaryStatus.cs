/*
 * Market session states numbered 0 to 7; Closed is 0, so it is the default, while None is 7.
 */
namespace TickerChartLive.Services.MarketSummary
{
	public enum MarketSummaryStatus
	{
		Closed,

        Open,

        PreOpen,

        PreClose,

        Suspended,

        ClosingAuction,

        TradeAtLast,

        None
	}
}
