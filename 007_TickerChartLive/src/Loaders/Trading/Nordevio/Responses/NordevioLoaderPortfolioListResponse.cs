/*
 * Maps a Nordevio portfolio list reply. Unlike the other Nordevio responses here, its data field
 * is a JSON array read directly into Portfolios.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderPortfolioListResponse : NordevioLoaderBaseResponse
    {
        /// <summary>
        /// Stays null when data is absent or null in the reply, so check it before iterating.
        /// </summary>
        [JsonProperty("data")]
        public NordevioPortfolioResponseInfo[] Portfolios { get; set; }
    }

    public class NordevioPortfolioResponseInfo
    {
        [JsonProperty("portfolioNumber")]
        public string PortfolioNumber { get; set; }

        [JsonProperty("portfolioName")]
        public string PortfolioName { get; set; }

        [JsonProperty("isDerivative")]
        public bool IsDerivative { get; set; }
    }
}
