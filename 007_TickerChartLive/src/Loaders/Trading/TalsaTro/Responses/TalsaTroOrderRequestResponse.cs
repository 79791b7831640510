/*
 * Holds the reply to an order request, reading the same three JSON keys as the cancel order reply
 * and keeping each as a string.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroOrderRequestResponse
    {
        [JsonProperty("orderRefNo")]
        public string OrderRefrenceNumber { get; set; }

        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }

        [JsonProperty("portfolioNo")]
        public string PortfolioNumber { get; set; }
    }
}
