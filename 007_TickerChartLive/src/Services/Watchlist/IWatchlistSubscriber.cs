/*
 * Callbacks telling a subscriber that a watchlist, given by ID, was added, deleted, updated or
 * set.
 */
namespace TickerChartLive.Services.Watchlist
{
   public interface IWatchlistSubscriber
   {
      void WatchlistAdded(string watchlistID);
      void WatchlistDeleted(string watchlistID);
      void WatchlistUpdated(string watchlistID);
      void SetWatchlist(string watchlistID);
   }
}
