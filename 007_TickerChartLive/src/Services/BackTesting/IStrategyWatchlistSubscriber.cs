/*
 * Receives a watchlist id, plus whether to make it the current watchlist.
 */
namespace TickerChartLive.Services.BackTesting
{
	public interface IStrategyWatchlistSubscriber
	{
		void UpdateWatchlistInfo(string watchlistID, bool setAsCurrentWatchlist);
	}
}
