/*
 * Newtonsoft.Json reads the keys codDvs, descrizione and numDec into these properties; a missing
 * numDec leaves DecimalNumbers at 0, and a missing descrizione leaves Description null.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumDvsEmiResponse
    {
        [Newtonsoft.Json.JsonProperty("codDvs")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("descrizione")]
        public CYVIVELCancelOrderConfirmationOrderStrumDvsEmiDescrizioneResponse Description { get; set; }

        [Newtonsoft.Json.JsonProperty("numDec")]
        public int DecimalNumbers { get; set; }
    }
}
