/*
 * Single hook asking a back-testing watchlist to refill its markets.
 */
namespace TickerChartLive.Services.BackTesting
{
	public interface IStrategyBackTesting_Watchlist
	{
		void ReFillMarkets();
	}
}
