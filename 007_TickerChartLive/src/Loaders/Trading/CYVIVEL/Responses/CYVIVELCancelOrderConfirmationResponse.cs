using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// The orders that a cancel confirmation reply lists.
    /// </summary>
    public class CYVIVELCancelOrderConfirmationResponse
    {
        [JsonProperty("ordersList")]
        public CYVIVELCancelOrderConfirmationOrderResponse[] Orders { get; set; }
    }
}
