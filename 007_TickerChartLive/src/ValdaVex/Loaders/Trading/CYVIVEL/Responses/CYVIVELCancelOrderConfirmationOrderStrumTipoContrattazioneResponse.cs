/*
 * Binds the tipoContrattazione str/val pair, with Name as text and Value as a double.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumTipoContrattazioneResponse
    {
        [Newtonsoft.Json.JsonProperty("str")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("val")]
        public double Value { get; set; }
    }
}
