/*
 * Converts the JSON returned by the current-subscriptions request into SubscriptionInfo objects.
 * ParseCurrentSubscriptionsDetails finds the subscriptions array under the data object and passes
 * each element to ParseSubscriptionInfo. That method copies only the fields present in the element
 * and leaves the rest as a new SubscriptionInfo sets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.CurrentSubscriptions.Responses;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Loaders.CurrentSubscriptions
{
    public class CurrentSubscriptionsParser
    {
        public List<SubscriptionInfo> ParseCurrentSubscriptionsDetails(JToken currentSubscription)
        {
            List<SubscriptionInfo> currentSubscriptions = new List<SubscriptionInfo>();

            // The as-cast yields null when the data object has no array under this key, so the
            // loop is skipped and an empty list is returned rather than null.
            JArray subscriptionsArray = currentSubscription[Fields.DATA][Fields.DATA__SUBSCRIPTIONS_INFO] as JArray;

            if (subscriptionsArray != null && subscriptionsArray.Count > 0)
            {
                // Elements are appended in array order, so the returned list keeps the server's
                // ordering.
                for (int i = 0; i < subscriptionsArray.Count; i++)
                {
                    var subscriptionInfo = ParseSubscriptionInfo(subscriptionsArray[i]);

                    if (subscriptionInfo != null)
                    {
                        currentSubscriptions.Add(subscriptionInfo);
                    }
                }
            }

            return currentSubscriptions;
        }

        /// <summary>
        /// Each key is checked before it is read, so a field absent from the JSON leaves that
        /// property at its initial value instead of being set from a missing token.
        /// </summary>
        private SubscriptionInfo ParseSubscriptionInfo(JToken jsonData)
        {
            SubscriptionInfo subscriptionInfo = new SubscriptionInfo();

            JObject jsonObject = jsonData as JObject;

            if (((IDictionary<string, JToken>)(jsonData as JObject)).Keys.Contains(Fields.DATA__MARKET))
            {
                subscriptionInfo.Market
                    = ConversionUtils.ToString(jsonData[Fields.DATA__MARKET]);
            }

            if (((IDictionary<string, JToken>)jsonObject).Keys.Contains(Fields.DATA__TYPE))
            {
                subscriptionInfo.Type
                    = ConversionUtils.ToString(jsonData[Fields.DATA__TYPE]);
            }

            // Paid status is kept as the text the server sends, not converted to a bool.
            if (((IDictionary<string, JToken>)jsonObject).Keys.Contains(Fields.DATA__PAID))
            {
                subscriptionInfo.PaidStatus
                    = ConversionUtils.ToString(jsonData[Fields.DATA__PAID]);
            }

            if (((IDictionary<string, JToken>)jsonObject).Keys.Contains(Fields.DATA__START))
            {
                // Start and end dates are read as text and parsed against the exact pattern
                // yyyy-MM-dd: a four-digit year, two-digit month and two-digit day separated by
                // hyphens. What a string in any other shape yields depends on ConversionUtils.
                subscriptionInfo.StartDate
                    = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonData[Fields.DATA__START]), "yyyy-MM-dd");
            }

            if (((IDictionary<string, JToken>)jsonObject).Keys.Contains(Fields.DATA__END))
            {
                subscriptionInfo.EndDate
                    = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonData[Fields.DATA__END]), "yyyy-MM-dd");
            }

            return subscriptionInfo;
        }
    }

}
