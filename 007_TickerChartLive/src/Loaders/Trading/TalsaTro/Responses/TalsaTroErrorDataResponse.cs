/*
 * Holds an error reply that Newtonsoft.Json deserializes by mapping four JSON keys to string
 * properties; any key absent from the reply leaves its property null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroErrorDataResponse
    {
        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("TalsaTroError")]
        public string TalsaTroError { get; set; }
        [JsonProperty("rcMessage")]
        public string RcMessage { get; set; }
    }
}
