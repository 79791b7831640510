/*
 * Maps a cancellation/modification type object into an integer value plus three flags saying
 * whether quantity, price or expiry may change; absent flags read as false.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderCanellationTypeResponse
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
