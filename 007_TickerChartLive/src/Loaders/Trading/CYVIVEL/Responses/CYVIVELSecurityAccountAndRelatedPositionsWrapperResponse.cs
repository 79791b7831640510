/*
 * Groups one security account, identified by account, branch and sub-account codes, with its
 * margin figures and the positions it holds. Instances fill the holdings array of the portfolio
 * response.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELSecurityAccountAndRelatedPositionsWrapperResponse
    {
        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }
        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }
        /// <summary>
        /// The margin figures are declared as strings, so their values arrive unparsed.
        /// </summary>
        [JsonProperty("coverageRatio")]
        public string MarginTradingCoverageRatio { get; set; }
        [JsonProperty("adjNotionalAmount")]
        public string MarginTradingAdjustedNotionalAmount { get; set; }
        [JsonProperty("adjCoverageRatio")]
        public string MarginTradingAdjustedCoverageRatio { get; set; }
        [JsonProperty("blockedAmount")]
        public string MarginTradingBlockedAmount { get; set; }
        [JsonProperty("accruedProfit")]
        public string MarginTradingAccruedProfit { get; set; }
        /// <summary>
        /// Each position repeats the account, branch and sub-account codes of this wrapper.
        /// </summary>
        [JsonProperty("positions")]
        public CYVIVELHoldingPositionResponse[] Positions { get; set; }
    }
}
