using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Issue currency: code plus its decimal count, e.g. numDec 2 formats 12.5 as 12.50.
    /// </summary>
    public class CYVIVELOrderModifyOrderStrumDvsEmiResponse
    {
        [JsonProperty("codDvs")]
        public string Code { get; set; }

        /// <summary>
        /// Maps the nested "descrizione" key, as the trading currency does.
        /// </summary>
        [JsonProperty("descrizione")]
        public CYVIVELOrderModifyOrderStrumDvsEmiDescrizioneResponse Description { get; set; }

        [JsonProperty("numDec")]
        public int DecimalNumbers { get; set; }
    }
}
