/*
 * Binds the sottoTipo str/val pair, where Value is a double that stays zero when val is missing.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumSottoTipoResponse
    {
        [Newtonsoft.Json.JsonProperty("str")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("val")]
        public double Value { get; set; }
    }
}
