/*
 * Two callbacks, each given a market summary message: one for updates and one for status changes.
 */
namespace TickerChartLive.Services.MarketSummary
{
	public interface IMarketSummarySubscriber
	{
		void MarketSummaryUpdated(MarketSummaryStreamerMessageInfo marketSummaryInfo);
		void MarketSummaryStatusChanged(MarketSummaryStreamerMessageInfo marketSummaryInfo);
	}
}
