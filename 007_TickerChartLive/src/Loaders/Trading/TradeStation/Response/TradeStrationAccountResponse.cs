/*
 * Describes one account as Newtonsoft.Json deserializes it, mapping each property to the JSON
 * field of the same name; missing strings stay null and IsStockLocateEligible defaults to false.
 */
using System;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
    public class TradeStrationAccountResponse
    {

        // Properties
        [JsonProperty("Alias")]
        public string Alias { get; set; }
        [JsonProperty("AltId")]
        public string AltId { get; set; }
        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }
        [JsonProperty("IsStockLocateEligible")]
        public bool IsStockLocateEligible { get; set; }
        /// <summary>
        /// Key is numeric here, as in the positions type, and a JSON null for it would throw during
        /// deserialization.
        /// </summary>
        [JsonProperty("Key")]
        public double Key { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Type")]
        public string Type { get; set; }
        [JsonProperty("TypeDescription")]
        public string TypeDescription { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
        [JsonProperty("StatusDescription")]
        public string StatusDescription { get; set; }

    }
}
