using Newtonsoft.Json;
using System;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Commissions charged on an order. The discriminator defaults to -1, so a missing key is
    /// distinguishable from the 0 the service is documented to send; CommissionsDetails stays null
    /// when "commItem" is absent.
    /// </summary>
    public class CYVIVELOrderModifyOrderChargedCommissionsResponse
    {
        /// <summary>
        /// Object That Contains Individual Commissions Fields
        /// </summary>
        [JsonProperty("commItem")]
        public CYVIVELOrderModifyOrderChargedCommissionsDetailsResponse CommissionsDetails { get; set; }

        /// <summary>
        /// Value Will Be 0
        /// </summary>
        [JsonProperty("discriminator")]
        public int EstimatedCommissionsType { get; set; } = -1;
    }
}
