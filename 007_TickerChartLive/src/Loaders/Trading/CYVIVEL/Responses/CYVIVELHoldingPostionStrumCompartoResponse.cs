/*
 * Maps a nested JSON object with "codice" and "descrizione" keys onto the Code and Description
 * strings.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELHoldingPostionStrumCompartoResponse
    {
        #region Properties

        [JsonProperty("codice")] public string Code { get; set; }

        [JsonProperty("descrizione")] public string Description { get; set; }

        #endregion
    }
}
