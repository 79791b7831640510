/*
 * Newtonsoft.Json fills these properties from the keys named in their JsonProperty attributes, not
 * from the C# names; Description has its own type, separate from the DvsEmi one.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Trading currency. Same layout as DvsEmi.
    /// </summary>
    public class CYVIVELCancelOrderConfirmationOrderStrumDvsTratResponse
    {
        [Newtonsoft.Json.JsonProperty("codDvs")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("descrizione")]
        public CYVIVELCancelOrderConfirmationOrderStrumDvsTratDescrizioneResponse Description { get; set; }

        /// <summary>
        /// If numDec is absent, this stays at 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("numDec")]
        public int DecimalNumbers { get; set; }
    }
}
