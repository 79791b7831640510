/*
 * Holds the broker registration result, mapped from the success, message and subscription_changed
 * JSON fields.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Common.Responses
{
    public class BrokerRegisterUserResponse
    {
        [JsonProperty("success")]
        public bool IsSuccess { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("subscription_changed")]
        public bool SubscriptionsChanged { get; set; }

        /// <summary>
        /// BrokerDataLoader uses this constructor to build failure results directly, as (false,
        /// null, false).
        /// </summary>
        public BrokerRegisterUserResponse(bool isSuccess, string message, bool subscriptionsChanged)
        {
            IsSuccess = isSuccess;
            Message = message;
            SubscriptionsChanged = subscriptionsChanged;
        }
        /// <summary>
        /// Json.NET prefers this public parameterless constructor when deserializing, then sets the
        /// properties by their JSON names.
        /// </summary>
        public BrokerRegisterUserResponse() { }

    }
}
