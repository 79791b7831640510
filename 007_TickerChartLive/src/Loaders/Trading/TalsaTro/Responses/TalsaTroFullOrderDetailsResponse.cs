/*
 * Holds one customer's order listing for a portfolio as deserialized by Newtonsoft.Json, with each
 * order's record nested in OrdersDetails.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroFullOrderDetailsResponse
    {
        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }
        /// <summary>
        /// These counts are ints, unlike the string fields, so a non-numeric JSON value here makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("pendOrderCount")]
        public int PendingOrderCount { get; set; }
        [JsonProperty("lastItem")]
        public int LastItem { get; set; }
        [JsonProperty("portfolioNo")]
        public string PortfolioNumber { get; set; }
        [JsonProperty("orderDetails")]
        public List<TalsaTroOrderDetailsResponse> OrdersDetails { get; set; }
    }
}
