/*
 * Maps a Nordevio buying-power reply, whose data object holds purchasepower and ppcurrency.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderBuyingPowerResponse : NordevioLoaderBaseResponse
    {
        [JsonProperty("data")]
        public NordevioBuyingPowerResponseInfo data { get; set; }
    }

    public class NordevioBuyingPowerResponseInfo
    {
        [JsonProperty("purchasepower")]
        public double purchasepower { get; set; }

        /// <summary>
        /// ppcurrency is held as an int, not as text.
        /// </summary>
        [JsonProperty("ppcurrency")]
        public int ppcurrency { get; set; }
    }
}
