/*
 * Identifies a security account by account, sub-account and branch codes plus two further strings,
 * all read from the "sa" key of the portfolio response.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELSecurityAccountCodeResponse
    {
        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }
        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }
        [JsonProperty("descIntestSottoDep")]
        public string DescIntestSottoDep { get; set; }
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }
        [JsonProperty("intestSottoDep")]
        public string IntestSottoDep { get; set; }
    }
}
