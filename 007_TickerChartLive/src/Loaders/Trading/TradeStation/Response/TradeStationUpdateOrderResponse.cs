/*
 * Mirrors TradeStationSubmitOrderResponse field for field, but as its own type; Message, OrderID
 * and OrderStatus stay null when they are absent from the JSON.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
    public class TradeStationUpdateOrderResponse
    {
        
        // Properties
        [JsonProperty("Message")]
        public string Message { get; set; }
        [JsonProperty("OrderID")]
        public string OrderID { get; set; }
        [JsonProperty("OrderStatus")]
        public string OrderStatus { get; set; }

    }
}
