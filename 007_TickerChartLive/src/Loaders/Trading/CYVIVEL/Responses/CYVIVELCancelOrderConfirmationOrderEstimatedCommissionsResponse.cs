/*
 * Pairs the commission details with the integer from "discriminator"; the code here only stores
 * that number and does not choose a type from it.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderEstimatedCommissionsResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("commItem")]
        public CYVIVELCancelOrderConfirmationOrderEstimatedCommissionsDetailsResponse CommissionsDetails { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("discriminator")]
        public int EstimatedCommissionsType { get; set; }
    }
}
