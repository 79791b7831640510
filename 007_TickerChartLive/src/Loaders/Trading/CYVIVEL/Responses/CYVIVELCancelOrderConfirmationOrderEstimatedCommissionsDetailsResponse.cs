/*
 * Holds the commission figures inside an estimate as bound by Newtonsoft.Json, with six plain
 * doubles and two nullable ones.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderEstimatedCommissionsDetailsResponse
    {
        /// <summary>
        /// An absent key leaves a plain double at 0, which reads the same as a real zero.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("total")]
        public double Total { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("min")]
        public double Min { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("comm")]
        public double Comm { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("max")]
        public double Max { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("riskComm")]
        public double RiskComm { get; set; }

        /// <summary>
        /// Nullable, so an absent or null key stays null instead of becoming 0, while a JSON null
        /// sent for a plain double fails deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("riskCommForRenewal")]
        public double? RiskCommForRenewal { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fees")]
        public double Fees { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fixForTrade")]
        public double? FixForTrade { get; set; }
    }
}
