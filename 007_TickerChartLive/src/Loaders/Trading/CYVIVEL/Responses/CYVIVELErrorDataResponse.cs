/*
 * Holds an error payload read by Newtonsoft.Json: a message, context, type and error codes, plus
 * the API name, which comes from the nameXsl key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELErrorDataResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("nameXsl")]
        public string APIName { get; set; }

        [JsonProperty("context")]
        public string Context { get; set; }

        /// <summary>
        /// Elements arrive untyped, so readers must check each element's runtime type before using
        /// it.
        /// </summary>
        [JsonProperty("params")]
        public object[] Params { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("errorCodes")]
        public string[] ErrorCodes { get; set; }
    }
}
