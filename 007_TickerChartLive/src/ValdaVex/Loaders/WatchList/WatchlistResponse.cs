/*
 * Extends the common loader response with a watchlist error code, set once in the constructor
 * beside the success, session-expired and data values handed to the base.
 */
using Common;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Watchlist;

namespace TickerChartLive.Loaders.WatchList
{
    public class WatchlistResponse<T> : LoaderResponse<T>
    {
        public WatchlistsErrorCode ErrorCode { get; private set; }

        public WatchlistResponse(bool isSuccess, bool isSessionExpired, T data, WatchlistsErrorCode errorCode) : base(isSuccess, isSessionExpired, data)
        {
            ErrorCode = errorCode;
        }
    }
}
