/*
 * Binds one market segment from the "SeqOfSegmentoStruct" array, holding the code of the market it
 * belongs to and its own segment code.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderSecurityMarketSeqOfSegmentoStructResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("codiceMrk")]
        public string SecurityMarketCode { get; set; }

        /// <summary>
        /// A string here, unlike the object bound to "faseIxnotia" on the market.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("faseIxnotia")]
        public string FaseIxnotia { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("descrizioneSegmento")]
        public string SectorDescription { get; set; }

        /// <summary>
        /// Bound as an int, so a missing "ordine" key gives 0; the segments keep their JSON array
        /// order, and this class does no sorting by this value.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ordine")]
        public int Ordine { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("privateOrders")]
        public string PrivateOrders { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("codiceSegmento")]
        public string SectorCode { get; set; }
    }
}
