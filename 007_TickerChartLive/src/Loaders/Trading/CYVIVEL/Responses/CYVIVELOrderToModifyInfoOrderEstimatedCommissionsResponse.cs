/*
 * Deserializes estimated commissions as an outer object pairing an integer "discriminator" with a
 * "commItem" object of double amounts. The outer object leaves CommissionsDetails null when
 * "commItem" is absent.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELOrderToModifyInfoOrderEstimatedCommissionsResponse
    {
        [JsonProperty("commItem")]
        public CYVIVELOrderToModifyInfoOrderEstimatedCommissionsDetailsResponse CommissionsDetails { get; set; }

        [JsonProperty("discriminator")]
        public int EstimatedCommissionsType { get; set; }

    }

    public class CYVIVELOrderToModifyInfoOrderEstimatedCommissionsDetailsResponse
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
        /// Only this and FixForTrade are nullable, so only they can come through as null. The other
        /// amounts read as 0 when missing and throw on a JSON null.
        /// </summary>
        [JsonProperty("riskCommForRenewal")]
        public double? RiskCommForRenewal { get; set; }

        [JsonProperty("fees")]
        public double Fees { get; set; }

        [JsonProperty("fixForTrade")]
        public double? FixForTrade { get; set; }
    }
}
