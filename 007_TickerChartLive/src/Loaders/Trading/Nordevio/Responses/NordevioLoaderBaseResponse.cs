/*
 * Carries the status fields shared by the Nordevio response types that inherit it; each subclass
 * adds its own data property.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderBaseResponse
    {
        [JsonProperty("isSuccess")]
        public bool isSuccess { get; set; }

        /// <summary>
        /// A field absent from the JSON leaves a bool at false and a string at null.
        /// </summary>
        [JsonProperty("isValidInput")]
        public bool isValidInput { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }

        [JsonProperty("responseCode")]
        public string responseCode { get; set; }
    }
}
