/*
 * Maps the object under "dvsEmi" inside a DvsEmi entry onto its "text" and "unicode" strings.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELHoldingPostionStrumDvsEmiDescrizioneResponse
    {
        #region Properties

        [JsonProperty("text")] public string Text { get; set; }

        [JsonProperty("unicode")] public string Unicode { get; set; }

        #endregion
    }
}
