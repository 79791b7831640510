using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Breakdown of a single commission. Total, Comm, RiskComm, Fees and FixForTrade are
    /// non-nullable and read as 0 when missing, so an absent value cannot be told apart from a
    /// charged zero. Min, Max and RiskCommForRenewal are nullable, which keeps "not sent" separate
    /// from 0.
    /// </summary>
    public class CYVIVELOrderModifyOrderChargedCommissionsDetailsResponse
    {
        /// <summary>
        /// Total Commissions
        /// </summary>
        [JsonProperty("total")]
        public double Total { get; set; }

        /// <summary>
        /// Minimum fee
        /// </summary>
        [JsonProperty("min")]
        public double? Min { get; set; } = null;

        /// <summary>
        /// Commissions
        /// </summary>
        [JsonProperty("comm")]
        public double Comm { get; set; }

        /// <summary>
        /// Maximum fee
        /// </summary>
        [JsonProperty("max")]
        public double? Max { get; set; } = null;

        /// <summary>
        /// Risk commission
        /// </summary>
        [JsonProperty("riskComm")]
        public double RiskComm { get; set; }

        /// <summary>
        /// Risk Commission For Renewal
        /// </summary>
        [JsonProperty("riskCommForRenewal")]
        public double? RiskCommForRenewal { get; set; } = null;
  
        /// <summary>
        /// Active fees
        /// </summary>
        [JsonProperty("fees")]
        public double Fees { get; set; }

        /// <summary>
        /// Fix For amount for trade
        /// </summary>
        [JsonProperty("fixForTrade")]
        public double FixForTrade { get; set; }
    }
}
