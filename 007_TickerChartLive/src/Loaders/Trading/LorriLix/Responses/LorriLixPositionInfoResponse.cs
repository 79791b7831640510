/*
 * Describes one held symbol from the LorriLix JSON. Quantities, costs and market price stay as raw
 * strings, and the display names arrive as a nested object.
 */
using Newtonsoft.Json;

#region

#endregion

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    public class LorriLixPositionInfoResponse
    {
        [JsonProperty("symbol")]
        public string Symbol { get; set; }

        [JsonProperty("total_qty")]
        public string TotalQuantity { get; set; }

        [JsonProperty("total_cost")]
        public string TotalCost { get; set; }

        [JsonProperty("total_trade_cost")]
        public string TotalTradeCost { get; set; }

        [JsonProperty("blocked_qty")]
        public string BlockedQuantity { get; set; }

        [JsonProperty("mkt_price")]
        public string MarketPrice { get; set; }

        [JsonProperty("isEYRS")]
        public string IsEYRS { get; set; }

        /// <summary>
        /// Name is a nested object with separate ar and en strings, so either language can be null
        /// independently of the other.
        /// </summary>
        [JsonProperty("name")]
        public LorriLixPositionNameInfoResponse Name { get; set; }

        /// <summary>
        ///     Do not construct using new keyword, only via serialization!
        /// </summary>
        public LorriLixPositionInfoResponse() { }
    }
}
