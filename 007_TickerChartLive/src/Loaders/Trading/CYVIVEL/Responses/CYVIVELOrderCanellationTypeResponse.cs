/*
 * Holds the JSON object an order carries under "cancModType": one integer value plus three flags,
 * each left false when its key is absent.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderCanellationTypeResponse
    {
        [JsonProperty("value")]
        public int Value { get; set; }

        [JsonProperty("modifyQuantity")]
        public bool ModifyQuantity { get; set; }

        [JsonProperty("modifyPrice")]
        public bool ModifyPrice { get; set; }

        [JsonProperty("modifyExpiry")]
        public bool ModifyExpiry { get; set; }
    }
}
