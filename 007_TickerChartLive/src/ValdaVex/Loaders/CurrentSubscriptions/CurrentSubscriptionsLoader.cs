/*
 * Fetches the user's current subscriptions from the server and wraps them in a LoaderResponse. A
 * DataRequest is built with the method name from CurrentSubscriptionsHttpRequests, filled from the
 * session and application state, and performed. The returned JSON goes to
 * CurrentSubscriptionsParser only when the request succeeds.
 */
using System;
using System.Collections.Generic;
using Common;
using ServerLogger = Common.ServerLogger;
using TickerChartLive.Loaders.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.CurrentSubscriptions.Responses;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.CurrentSubscriptions;

namespace TickerChartLive.Loaders.CurrentSubscriptions
{
    public class CurrentSubscriptionsLoader
    {
        CurrentSubscriptionsHttpRequests currentSubscriptionsHttpRequests;
        CurrentSubscriptionsParser currentSubscriptionsParser;

        public CurrentSubscriptionsLoader()
        {
            currentSubscriptionsHttpRequests = new CurrentSubscriptionsHttpRequests();
            currentSubscriptionsParser = new CurrentSubscriptionsParser();
        }

        public LoaderResponse<List<SubscriptionInfo>> GetCurrentSubscriptionsDetails()
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = currentSubscriptionsHttpRequests.GetCurrentSubscriptionsDetails;
                // The request carries the current session token, the user's ID and a language code
                // chosen from the Arabic flag, "ar" or "en".
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("userID", TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.UserID);
                dataRequest.Parameters.Add(Fields.LANG_, Common.GlobalFlags.IsArabic ? "ar":"en");

                JToken JsonData = dataRequest.Perform();

                // On success the flags are true and false with the parsed list; on failure the
                // list is null and the second flag carries IsSessionExpired, so callers can tell
                // an expired session from other failures.
                return dataRequest.IsSuccess
                    ? new LoaderResponse<List<SubscriptionInfo>>(true, false,
                        currentSubscriptionsParser.ParseCurrentSubscriptionsDetails(JsonData))
                    : new LoaderResponse<List<SubscriptionInfo>>(false, dataRequest.IsSessionExpired, null);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception, including one thrown while parsing, has been
            // logged, so callers must check for null as well as the success flag.
            return null;
        }
    }
}
