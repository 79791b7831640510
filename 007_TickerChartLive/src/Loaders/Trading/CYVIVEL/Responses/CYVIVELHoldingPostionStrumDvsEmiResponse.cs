/*
 * Newtonsoft.Json fills this data class from a JSON object, mapping the keys "codDvs",
 * "descrizione" and "numDec" onto its properties.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELHoldingPostionStrumDvsEmiResponse
    {
        #region Properties

        [JsonProperty("codDvs")] public string Code { get; set; }

        /// <summary>
        /// The "descrizione" value is read as a nested object of its own type, not as a string.
        /// </summary>
        [JsonProperty("descrizione")] public CYVIVELHoldingPostionStrumDvsEmiDescrizioneResponse Description { get; set; }

        /// <summary>
        /// Read as an int, so the "numDec" value in the JSON must be integral.
        /// </summary>
        [JsonProperty("numDec")] public int DecimalNumbers { get; set; }

        #endregion
    }
}
