/*
 * Deserializes one JSON entry holding an integer value and three flags telling whether quantity,
 * price and expiry may be changed; absent keys leave 0 or false.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELOrderToModifyInfoOrderCanellationTypeResponse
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
