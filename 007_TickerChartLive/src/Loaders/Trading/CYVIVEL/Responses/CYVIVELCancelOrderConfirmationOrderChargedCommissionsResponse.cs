/*
 * Pairs the commission breakdown object with the integer read from the JSON "discriminator" key.
 * The integer is stored as a plain int; this class does not use it to pick a type during
 * deserialization.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderChargedCommissionsResponse
    {
        [JsonProperty("commItem")]
        public CYVIVELCancelOrderConfirmationOrderChargedCommissionsDetailsResponse CommissionsDetails { get; set; }
        [JsonProperty("discriminator")]
        public int EstimatedCommissionsType { get; set; }
    }
}
