/*
 * Binds the tipoStrumento str/val pair, with Name null and Value zero when absent.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumTipoStrumentoResponse
    {
        [Newtonsoft.Json.JsonProperty("str")]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonProperty("val")]
        public double Value { get; set; }
    }
}
