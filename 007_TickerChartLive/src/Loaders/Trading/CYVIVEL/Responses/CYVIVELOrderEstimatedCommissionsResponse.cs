/*
 * Binds an estimated-commissions JSON object: a nested details object under "commItem" and an
 * integer read from "discriminator", left at zero when absent.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderEstimatedCommissionsResponse
    {
        #region Properties

        [JsonProperty("commItem")]
        public CYVIVELOrderEstimatedCommissionsDetailsResponse CommissionsDetails { get; set; }

        [JsonProperty("discriminator")]
        public int EstimatedCommissionsType { get; set; }

        #endregion
    }
}
