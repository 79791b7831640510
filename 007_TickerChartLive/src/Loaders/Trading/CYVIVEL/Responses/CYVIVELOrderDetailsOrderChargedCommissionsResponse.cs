/*
 * Pairs a commission breakdown, read from the "commItem" key, with the integer sent under
 * "discriminator".
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderDetailsOrderChargedCommissionsResponse
    {
        [JsonProperty("commItem")]
        public CYVIVELOrderDetailsOrderChargedCommissionsDetailsResponse CommissionsDetails { get; set; }

        [JsonProperty("discriminator")] 
        public int EstimatedCommissionsType { get; set; }
    }
}
