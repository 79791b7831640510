/*
 * Wraps the order object found under the JSON key "order" of a modify reply.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyResponse
    {
        [JsonProperty("order")]
        public CYVIVELOrderModifyOrderResponse Order { get; set; }
    }
}
