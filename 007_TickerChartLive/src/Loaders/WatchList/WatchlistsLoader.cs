/*
 * Wraps six watchlist server calls, each of which builds a fresh DataRequest, points its delegate
 * at a WatchlistHttpRequests method, adds parameters and calls Perform. Each outcome becomes a
 * WatchlistResponse whose constructor takes a success flag, a session-expired flag, a payload and
 * a WatchlistsErrorCode. Session expiry is tested before the null or failure check, so an expired
 * session is reported as ERROR_SESSION_EXPIRED even when the response is also null. Any exception
 * is logged and falls through to the same failure response that a failed request returns.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Common.ServerLogger;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.WatchList.Responses;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Watchlist;

namespace TickerChartLive.Loaders.WatchList
{
    public class WatchlistsLoader
    {
        /// <summary>
        /// Created once in the constructor and reused by every call on this loader; each method
        /// passes one of its methods to a DataRequest as the delegate to run.
        /// </summary>
        private WatchlistHttpRequests m_httpRequests;
        /// <summary>
        /// Used only by LoadCloudWatchlists, to turn the response's "watchlists" token into a
        /// dictionary keyed by string.
        /// </summary>
        private WatchlistsParser m_parser;

        public WatchlistsLoader()
        {
            m_httpRequests = new WatchlistHttpRequests();
            m_parser = new WatchlistsParser();
        }

        /// <summary>
        /// Sends no token parameter. On success the whole response JSON, not a sub-key, is
        /// deserialized into PredefinedWatchlistsResponse.
        /// </summary>
        public WatchlistResponse<PredefinedWatchlistsResponse> GetPredefinedWatchlists()
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                // The three predefined-watchlist methods set this result type explicitly, while
                // the three cloud methods leave it at its default.
                dataRequest.SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;
                dataRequest.MethodName = new BaseDataRequest<JToken>.DelegateMethodName(m_httpRequests.GetPredefinedWatchlists);
                dataRequest.NeedAValidToken = false;
                JToken serverResponse = dataRequest.Perform();

                // The second constructor argument is true only on this path; the first is true
                // only on the final success return.
                if (dataRequest.IsSessionExpired)
                    return new WatchlistResponse<PredefinedWatchlistsResponse>(false, true, null, WatchlistsErrorCode.ERROR_SESSION_EXPIRED);

                if (serverResponse == null || 
                    !dataRequest.IsSuccess
                    )
                    return new WatchlistResponse<PredefinedWatchlistsResponse>(false, false, null, WatchlistsErrorCode.ERROR_GETTING_PREDEFINED_WATCHLISTS);

                // The JToken is turned back into a JSON string and deserialized again; a
                // deserialization exception is caught below and gives the same error code as a
                // failed request.
                PredefinedWatchlistsResponse response = JsonConvert.DeserializeObject<PredefinedWatchlistsResponse>(serverResponse.ToString());

                return new WatchlistResponse<PredefinedWatchlistsResponse>(true, false, response, WatchlistsErrorCode.NONE);
            }
            catch (Exception e)
            {
                // Logging replaces rethrowing, so callers never see the exception and get only the
                // error code.
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }

            // Reached only when an exception was thrown inside the try block, since every other
            // path returns earlier.
            return new WatchlistResponse<PredefinedWatchlistsResponse>(false, false, null, WatchlistsErrorCode.ERROR_GETTING_PREDEFINED_WATCHLISTS);
        }



        /// <summary>
        /// Same flow as GetPredefinedWatchlists, except that the current authorization token is
        /// sent as the "token" parameter while NeedAValidToken is still false.
        /// </summary>
        public WatchlistResponse<FollowedPredefinedWatchlistsResponse> GetFollowedPredefinedWatchlists()
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;
                dataRequest.MethodName = new BaseDataRequest<JToken>.DelegateMethodName(m_httpRequests.GetFollowedPredefinedWatchlists);
                dataRequest.NeedAValidToken = false;

                // The token is read from the singleton at call time, so a token changed between
                // calls is picked up without rebuilding the loader.
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                JToken serverResponse = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                    return new WatchlistResponse<FollowedPredefinedWatchlistsResponse>(false, true, null, WatchlistsErrorCode.ERROR_SESSION_EXPIRED);

                if (serverResponse == null ||
                    !dataRequest.IsSuccess
                    )
                    return new WatchlistResponse<FollowedPredefinedWatchlistsResponse>(false, false, null, WatchlistsErrorCode.ERROR_GETTING_FOLLOWED_PREDEFINED_WATCHLISTS);

                FollowedPredefinedWatchlistsResponse response = JsonConvert.DeserializeObject<FollowedPredefinedWatchlistsResponse>(serverResponse.ToString());

                return new WatchlistResponse<FollowedPredefinedWatchlistsResponse>(true, false, response, WatchlistsErrorCode.NONE);
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }

            return new WatchlistResponse<FollowedPredefinedWatchlistsResponse>(false, false, null, WatchlistsErrorCode.ERROR_GETTING_FOLLOWED_PREDEFINED_WATCHLISTS);
        }



        /// <summary>
        /// The IDs are sent as one comma-joined string; for example, ["12","40"] becomes "12,40"
        /// and an empty list becomes an empty string. A null list makes String.Join throw
        /// ArgumentNullException, which is caught and logged and ends in the update error.
        /// NeedAValidToken is not set here, so it keeps its default.
        /// </summary>
        public WatchlistResponse<bool> SaveFollowedWatchlistsMarkets(List<string> followedWatchlisIDs)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;
                dataRequest.MethodName = new BaseDataRequest<JToken>.DelegateMethodName(m_httpRequests.SaveFollowedWatchlists);

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("watchlists", String.Join(",", followedWatchlisIDs));

                JToken serverResponse = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                    return new WatchlistResponse<bool>(false, true, false, WatchlistsErrorCode.ERROR_SESSION_EXPIRED);

                if (serverResponse == null ||
                    !dataRequest.IsSuccess
                    )
                    return new WatchlistResponse<bool>(false, false, false, WatchlistsErrorCode.ERROR_UPADTEING_FOLLOWED_PREDEFINED_WATCHLISTS);

                // The response body is checked only for null; its content is not read. The bool
                // payload always equals the success flag.
                return new WatchlistResponse<bool>(true, false, true, WatchlistsErrorCode.NONE);
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }

            return new WatchlistResponse<bool>(false, false, false, WatchlistsErrorCode.ERROR_UPADTEING_FOLLOWED_PREDEFINED_WATCHLISTS);
        }



        /// <summary>
        /// Leaves SuccessResultType and NeedAValidToken at their defaults and sends only the token.
        /// </summary>
        public WatchlistResponse<Dictionary<string, CloudWatchlistInfo>> LoadCloudWatchlists()
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = new BaseDataRequest<JToken>.DelegateMethodName(m_httpRequests.LoadCloudWatchlists);

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                JToken serverResponse = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                    return new WatchlistResponse<Dictionary<string, CloudWatchlistInfo>>(false, true, null, WatchlistsErrorCode.ERROR_SESSION_EXPIRED);

                if (serverResponse == null ||
                    !dataRequest.IsSuccess
                    )
                    return new WatchlistResponse<Dictionary<string, CloudWatchlistInfo>>(false, false, null, WatchlistsErrorCode.ERROR_GETTING_CLOUD_WATCHLISTS);

                // Only the "watchlists" property is handed to the parser. If the response is an
                // object without that key, the indexer yields null and the parser receives null.
                // Anything the parser throws is caught below.
                return new WatchlistResponse<Dictionary<string, CloudWatchlistInfo>>(true, false, m_parser.ParseCloudWatchlists(serverResponse["watchlists"]), WatchlistsErrorCode.NONE);
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }

            return new WatchlistResponse<Dictionary<string, CloudWatchlistInfo>>(false, false, null, WatchlistsErrorCode.ERROR_GETTING_CLOUD_WATCHLISTS);
        }


        /// <summary>
        /// Sends the token and the target id as "watchlistid". The bool payload mirrors the success
        /// flag, as in the other save methods.
        /// </summary>
        public WatchlistResponse<bool> DeleteCloudWatchlist(string watchlistId)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = new BaseDataRequest<JToken>.DelegateMethodName(m_httpRequests.DeleteCloudWatchlist);

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("watchlistid", watchlistId);
                JToken serverResponse = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                    return new WatchlistResponse<bool>(false, true, false, WatchlistsErrorCode.ERROR_SESSION_EXPIRED);

                if (serverResponse == null ||
                    !dataRequest.IsSuccess
                    )
                    return new WatchlistResponse<bool>(false, false, false, WatchlistsErrorCode.ERROR_DELETING_CLOUD_WATCHLIST);

                return new WatchlistResponse<bool>(true, false, true, WatchlistsErrorCode.NONE);
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }

            return new WatchlistResponse<bool>(false, false, false, WatchlistsErrorCode.ERROR_DELETING_CLOUD_WATCHLIST);
        }


        /// <summary>
        /// One call serves both adding and editing. The id, name and company list are sent
        /// together, and the method reports only success or failure.
        /// </summary>
        public WatchlistResponse<bool> AddEditCloudWatchlist(string watchlistId, string name, List<string> companies)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = new BaseDataRequest<JToken>.DelegateMethodName(m_httpRequests.AddEditCloudWatchlist);

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("watchlistid", watchlistId);
                dataRequest.Parameters.Add("name", name);
                // The list object itself is added as the parameter value, unlike
                // SaveFollowedWatchlistsMarkets, which joins its IDs into one string first.
                dataRequest.Parameters.Add("companies", companies);

                JToken serverResponse = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                    return new WatchlistResponse<bool>(false, true, false, WatchlistsErrorCode.ERROR_SESSION_EXPIRED);

                if (serverResponse == null ||
                    !dataRequest.IsSuccess
                    )
                    return new WatchlistResponse<bool>(false, false, false, WatchlistsErrorCode.ERROR_ADD_EDIT_CLOUD_WATCHLIST);

                // As with delete, success depends only on the request flags and a non-null
                // response, not on any field in the returned JSON.
                return new WatchlistResponse<bool>(true, false, true, WatchlistsErrorCode.NONE);
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }

            // Reached only after an exception; the caller cannot tell it apart from an ordinary
            // failed request because both use ERROR_ADD_EDIT_CLOUD_WATCHLIST.
            return new WatchlistResponse<bool>(false, false, false, WatchlistsErrorCode.ERROR_ADD_EDIT_CLOUD_WATCHLIST);
        }
    }
}
