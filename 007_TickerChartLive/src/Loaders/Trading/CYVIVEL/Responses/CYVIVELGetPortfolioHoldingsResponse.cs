/*
 * Root of a portfolio holdings reply: the account comes from "sa", and each entry of the
 * "holdings" array carries its own array of positions.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELGetPortfolioHoldingsResponse
    {
        /// <summary>
        /// Allowed price types arrive as bare integers; this type gives them no meaning.
        /// </summary>
        [JsonProperty("EnPriceType")]
        public int[] ListAllowedOrderPriceType { get; set; }
        [JsonProperty("magic")]
        public string Magic { get; set; }
        [JsonProperty("sa")]
        public CYVIVELSecurityAccountCodeResponse SecurityAccount { get; set; }
        [JsonProperty("holdings")]
        public CYVIVELSecurityAccountAndRelatedPositionsWrapperResponse[] Holdings { get; set; }
        /// <summary>
        /// Elements are typed only as object, so callers must check what each one holds.
        /// </summary>
        [JsonProperty("saldiData")]
        public object[] SaldiData { get; set; }
    }
}
