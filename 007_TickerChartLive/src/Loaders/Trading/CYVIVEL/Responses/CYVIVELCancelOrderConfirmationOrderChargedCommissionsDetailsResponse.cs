/*
 * Holds the commission breakdown that Newtonsoft.Json fills from the JSON object under "commItem"
 * in a cancel-order confirmation. Each property takes the JSON key named in its attribute.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderChargedCommissionsDetailsResponse
    {
        [JsonProperty("total")]
        public double Total { get; set; }
        /// <summary>
        /// Min, Max and RiskCommForRenewal are nullable, so a missing key leaves null. A missing
        /// key on the plain double properties leaves 0, so zero and absent look the same there.
        /// </summary>
        [JsonProperty("min")]
        public double? Min { get; set; }
        [JsonProperty("comm")]
        public double Comm { get; set; }
        [JsonProperty("max")]
        public double? Max { get; set; }
        [JsonProperty("riskComm")]
        public double RiskComm { get; set; }
        [JsonProperty("riskCommForRenewal")]
        public double? RiskCommForRenewal { get; set; }
        [JsonProperty("fees")]
        public double Fees { get; set; }
        [JsonProperty("fixForTrade")]
        public double FixForTrade { get; set; }
    }
}
