using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    /// <summary>
    /// LorriLixCancelOrderResponse
    /// </summary>
    public class LorriLixCancelOrderResponse
    {
        ///<summary>
        ///Gets or sets ClordId.
        ///</summary>
        [JsonProperty("clordid")]
        public string ClordId { get; set; }

        ///<summary>
        ///Gets or sets Status.
        ///</summary>
        [JsonProperty("status")]
        public LorriLixStatusInfoResponse Status { get; set; }
    }
}
