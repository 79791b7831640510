/*
 * Holds one currency object read by Newtonsoft.Json, with its code, a nested description object
 * and a decimal count, each bound to its JSON key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderStrumDvsTratResponse
    {
        [JsonProperty("codDvs")]
        public string Code { get; set; }

        /// <summary>
        /// Maps "descrizione", as the issue currency does.
        /// </summary>
        [JsonProperty("descrizione")]
        public CYVIVELOrderModifyOrderStrumDvsTratDescrizioneResponse Description { get; set; }

        /// <summary>
        /// Stays 0 when the JSON has no "numDec" key.
        /// </summary>
        [JsonProperty("numDec")]
        public int DecimalNumbers { get; set; }
    }
}
