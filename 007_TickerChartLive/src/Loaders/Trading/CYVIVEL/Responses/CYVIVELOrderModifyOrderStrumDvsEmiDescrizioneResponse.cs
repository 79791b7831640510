/*
 * Holds a "text" and "unicode" string pair, which is read from JSON as the Description of the
 * DvsEmi response.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderStrumDvsEmiDescrizioneResponse
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("unicode")]
        public string Unicode { get; set; }
    }
}
