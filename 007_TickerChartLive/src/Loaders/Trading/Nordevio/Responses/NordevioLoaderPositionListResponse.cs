/*
 * Maps a Nordevio position list reply, where data is an object wrapping the
 * tradingAccountPositionInfoList array. Each entry gives exchange code, symbol, two quantity
 * fields and cost.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderPositionListResponse : NordevioLoaderBaseResponse
    {
        [JsonProperty("data")]
        public NordevioPositionListResponseInfo data { get; set; }
    }

    public class NordevioPositionListResponseInfo
    {
        [JsonProperty("tradingAccountPositionInfoList")]
        public NordevioPositionResponseInfo[] tradingAccountPositionInfoList { get; set; }
    }

    public class NordevioPositionResponseInfo
    {
        /// <summary>
        /// Read as an int here, while NordevioOrderResponseInfo keeps its exchange code as a
        /// string.
        /// </summary>
        [JsonProperty("exchangecode")]
        public int exchangecode { get; set; }

        [JsonProperty("symbol")]
        public string symbol { get; set; }

        /// <summary>
        /// quantity and freeQuantity are separate int fields, each taken as given from the reply.
        /// </summary>
        [JsonProperty("quantity")]
        public int quantity { get; set; }

        [JsonProperty("freeQuantity")]
        public int freeQuantity { get; set; }

        [JsonProperty("cost")]
        public double cost { get; set; }
    }
}
