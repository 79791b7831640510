/*
 * Wraps the single order number string found under an order's rifOrd key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityOrderValidationRifOrdResponse
    {
        [JsonProperty("gbsOrderNumber")]
        public string GBSOrderNumber { get; set; }
    }
}
