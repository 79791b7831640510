/*
 * Holds one portfolio entry from the LorriLix JSON, bound by Newtonsoft through the JsonProperty
 * key names. Identifiers, rates and currency are raw strings, and a missing key leaves its
 * property null.
 */
using Newtonsoft.Json;

#region

#endregion

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    public class LorriLixPortfolioInfoResponse
    {
        [JsonProperty("portno")]
        public string PortfolioNumber { get; set; }

        [JsonProperty("custno")]
        public string CustomerNumber { get; set; }

        [JsonProperty("samano")]
        public string SamaNo { get; set; }

        [JsonProperty("accountNo")]
        public string AccountNo { get; set; }

        [JsonProperty("discrate")]
        public string Discrate { get; set; }

        [JsonProperty("discrate_nomu")]
        public string DiscrateNomu { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("nickname")]
        public string Nickname { get; set; }

        /// <summary>
        /// Valuation is typed object[], so Newtonsoft fills it with untyped elements, and JSON
        /// objects arrive as JObject. Readers must check each element's shape before using it.
        /// </summary>
        [JsonProperty("valuation")]
        public object[] Valuation { get; set; }

        /// <summary>
        ///     Do not construct using new keyword, only via serialization!
        /// </summary>
        public LorriLixPortfolioInfoResponse() { }
    }
}
