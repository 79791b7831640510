/*
 * Carries the security data of a JSON response, filled by Newtonsoft.Json from the key named in
 * each attribute. Two properties hold nested objects: the trading currency under "secTrdCurr" and
 * the type under "type".
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityOrderValidationSecurityResponse
    {
        [JsonProperty("MTStockDiscount")]
        public string MTStockDiscount { get; set; }
        /// <summary>
        /// The counters and the value indicator are value types, so a key missing from the JSON
        /// leaves them at zero.
        /// </summary>
        [JsonProperty("bearishCounter")]
        public int BearishCounter { get; set; }
        [JsonProperty("bullishCounter")]
        public double BullishCounter { get; set; }
        /// <summary>
        /// Minimum lot arrives as a string, so any arithmetic on it must parse the text first.
        /// </summary>
        [JsonProperty("minLot")]
        public string MinimumLot { get; set; }
        [JsonProperty("secCode")]
        public string SecurityCode { get; set; }
        [JsonProperty("secDesc")]
        public string SecurityDescription { get; set; }
        [JsonProperty("secTrdCurr")]
        public CYVIVELEvaluatingMaximumQuantityOrderValidationSecuritySecurityTradingCurrencyResponse SecurityTradingCurrency { get; set; }
        [JsonProperty("sgmCode")]
        public string SectorCode { get; set; }
        [JsonProperty("ticker")]
        public string SecurityTicker { get; set; }
        [JsonProperty("type")]
        public CYVIVELEvaluatingMaximumQuantityOrderSecurityTypeResponse Type { get; set; }
        [JsonProperty("valueIndicator")]
        public int ValueIndicator { get; set; }
    }
}
