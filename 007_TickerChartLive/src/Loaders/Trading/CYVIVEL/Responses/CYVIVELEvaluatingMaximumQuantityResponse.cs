/*
 * Top-level wrapper whose only content is the order validation under the propOutOrd key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityResponse
    {
        [JsonProperty("propOutOrd")]
        public CYVIVELEvaluatingMaximumQuantityOrderValidationResponse OrderValidation { get; set; }
    }
}
