/*
 * Wraps an error reply whose JSON body nests its details under the key error.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroErrorResponse
    {
        [JsonProperty("error")]
        public TalsaTroErrorDataResponse ErrorData { get; set; }
    }
}
