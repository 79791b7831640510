/*
 * Maps one segment entry from a market's SeqOfSegmentoStruct array, with its market and segment
 * codes, a description and an ordine number.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderSecurityMarketSeqOfSegmentoStructResponse
    {
        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }
        /// <summary>
        /// A plain string here, while the market's "faseIxnotia" is an object.
        /// </summary>
        [JsonProperty("faseIxnotia")]
        public string FaseIxnotia { get; set; }
        [JsonProperty("descrizioneSegmento")]
        public string SectorDescription { get; set; }
        /// <summary>
        /// Read as an int, so a missing key gives 0.
        /// </summary>
        [JsonProperty("ordine")]
        public int Ordine { get; set; }
        /// <summary>
        /// Kept as a string, with no conversion to a bool or a number.
        /// </summary>
        [JsonProperty("privateOrders")]
        public string PrivateOrders { get; set; }
        [JsonProperty("codiceSegmento")]
        public string SectorCode { get; set; }
    }
}
