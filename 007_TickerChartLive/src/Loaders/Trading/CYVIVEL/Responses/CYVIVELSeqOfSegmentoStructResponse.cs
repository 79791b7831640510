using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// One entry of a market's SeqOfSegmentoStruct array; the array itself is null when the key is
    /// absent.
    /// </summary>
    public class CYVIVELSeqOfSegmentoStructResponse
    {
        #region Properties

        [JsonProperty("codiceMrk")] public string SecurityMarketCode { get; set; }

        [JsonProperty("codiceSegmento")] public string SecuritySectorCode { get; set; }

        [JsonProperty("descrizioneSegmento")] public string SecuritySectorDescription { get; set; }

        /// <summary>
        /// Here FaseIxnotia is a plain string, unlike the object with str and val on the market itself.
        /// </summary>
        [JsonProperty("faseIxnotia")] public string FaseIxnotia { get; set; }

        [JsonProperty("ordine")] public int Ordine { get; set; }

        [JsonProperty("privateOrders")] public string PrivateOrders { get; set; }

        #endregion
    }
}
