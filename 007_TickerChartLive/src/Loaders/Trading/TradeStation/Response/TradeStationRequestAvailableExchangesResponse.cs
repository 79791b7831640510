/*
 * Wraps the Exchanges array of an available-exchanges response; Newtonsoft.Json fills one
 * TradeStationRequestAvailableExchangeResponse per element, and a missing Exchanges field leaves
 * the array null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
    public class TradeStationRequestAvailableExchangesResponse
    {

        // Properties
        [JsonProperty("Exchanges")]
        public TradeStationRequestAvailableExchangeResponse[] Exchanges { get; set; }

    }

    public class TradeStationRequestAvailableExchangeResponse
    {

        // Properties
        [JsonProperty("AssetType")]
        public string AssetType { get; set; }
        [JsonProperty("Id")]
        public string Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }

    }
}
