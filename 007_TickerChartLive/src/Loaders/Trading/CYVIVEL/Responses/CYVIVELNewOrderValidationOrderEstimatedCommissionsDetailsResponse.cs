/*
 * Holds the estimated commission breakdown for an order under validation, with every JSON amount
 * read as a double.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderEstimatedCommissionsDetailsResponse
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
        /// The nullable type lets a JSON null or a missing key come through as null; a null for the
        /// plain double fields would fail deserialization instead.
        /// </summary>
        [JsonProperty("riskCommForRenewal")]
        public double? RiskCommForRenewal { get; set; }
        [JsonProperty("fees")] 
        public double Fees { get; set; }
        /// <summary>
        /// Like the renewal field, this one is nullable.
        /// </summary>
        [JsonProperty("fixForTrade")]
        public double? FixForTrade { get; set; }
    }
}
