/*
 * Binds the tipoIntestatario str/val pair, and an absent val leaves Value at zero.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumTipoIntestatarioResponse
    {
        [Newtonsoft.Json.JsonProperty("str")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("val")]
        public double Value { get; set; }
    }
}
