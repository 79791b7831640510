/*
 * Binds the codice and descrizione JSON keys to Code and Description as plain strings, with no
 * parsing.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumCompartoResponse
    {
        [Newtonsoft.Json.JsonProperty("codice")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("descrizione")]
        public string Description { get; set; }
    }
}
