/*
 * Holds the reply to an order cancel request, mapping the JSON keys orderRefNo, customerNo and
 * portfolioNo onto three string properties.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroCancelOrderResponse
    {
        [JsonProperty("orderRefNo")]
        public string OrderRefrenceNumber { get; set; }
        [JsonProperty("customerNo")]
        public string CustomNumber { get; set; }
        [JsonProperty("portfolioNo")]
        public string PortfolioNumber { get; set; }
    }
}
