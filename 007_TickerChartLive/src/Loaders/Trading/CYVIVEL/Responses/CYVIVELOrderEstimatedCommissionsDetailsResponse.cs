/*
 * Receives the estimated commission breakdown for an order as plain doubles read by
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderEstimatedCommissionsDetailsResponse
    {
        [JsonProperty("total")]
        public double Total { get; set; }
        [JsonProperty("min")]
        public double Min { get; set; }
        [JsonProperty("comm")]
        public double Comm { get; set; }
        [JsonProperty("max")]
        public double Max { get; set; }
        [JsonProperty("riskComm")]
        public double RiskComm { get; set; }
        /// <summary>
        /// Nullable, so a JSON null or a missing key stays null, unlike the non-nullable amounts
        /// that read a missing key as 0.
        /// </summary>
        [JsonProperty("riskCommForRenewal")]
        public double? RiskCommForRenewal { get; set; }
        [JsonProperty("fees")]
        public double Fees { get; set; }
        [JsonProperty("fixForTrade")]
        public double? FixForTrade { get; set; }
    }
}
