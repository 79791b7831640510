/*
 * Error codes for cloud and predefined watchlist operations, session expiry, connection failures
 * and quota limits; NONE is 0, the default value, and the rest are numbered in declaration order.
 */
namespace TickerChartLive.Services.Watchlist
{
   public enum WatchlistsErrorCode
   {
      NONE,
      ERROR_GETTING_CLOUD_WATCHLISTS,
      ERROR_DELETING_CLOUD_WATCHLIST,
      ERROR_ADD_EDIT_CLOUD_WATCHLIST,
      ERROR_GETTING_PREDEFINED_WATCHLISTS,
      ERROR_GETTING_FOLLOWED_PREDEFINED_WATCHLISTS,
      ERROR_UPADTEING_FOLLOWED_PREDEFINED_WATCHLISTS,
      ERROR_SESSION_EXPIRED,
      // The failures that the watchlists' error message tells apart.
      CONNECTION_TIMED_OUT,
      CONNECTION_LOST,
      UNEXPECTED_SERVER_ERROR,
      UNAUTHORIZED_USER,
      SYMBOLS_NOT_FOUND,
      USER_REACHED_WATCHLISTS_QUOTA,
   }
}
