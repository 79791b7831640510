/*
 * Binds the nested account object of an order-details reply to string properties by JSON key. No
 * value is parsed or checked, so each one stays null when its key is absent.
 */
#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderDetailsSecurityAccountCodeResponse
    {
        /// <summary>
        ///     Security account code
        /// </summary>
        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }

        /// <summary>
        ///     Security sub-account code
        /// </summary>
        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }

        /// <summary>
        /// The property name mirrors the JSON key verbatim, unlike the translated names around it.
        /// </summary>
        [JsonProperty("descIntestSottoDep")]
        public string DescIntestSottoDep { get; set; }

        /// <summary>
        ///     Securities Account Branch
        /// </summary>
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }

        [JsonProperty("intestSottoDep")]
        public string IntestSottoDep { get; set; }
    }
}
