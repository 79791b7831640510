/*
 * Receives the Message, OrderID and OrderStatus fields returned after an order submission; any
 * field missing from the JSON stays null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
    public class TradeStationSubmitOrderResponse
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
