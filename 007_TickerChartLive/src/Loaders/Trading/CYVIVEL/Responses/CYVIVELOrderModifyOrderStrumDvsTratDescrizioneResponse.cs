/*
 * Holds a "text" and "unicode" string pair, which is read from JSON as the Description of the
 * DvsTrat response.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderStrumDvsTratDescrizioneResponse
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("unicode")]
        public string Unicode { get; set; }
    }
}
