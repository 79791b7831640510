using Newtonsoft.Json;

#region

#endregion

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    /// <summary>
    /// Two-language symbol name, keyed "ar" and "en". Either one can be null on its own.
    /// </summary>
    public class LorriLixPositionNameInfoResponse
    {
        [JsonProperty("ar")]
        public string ArabicName { get; set; }

        [JsonProperty("en")]
        public string EnglishName { get; set; }

        /// <summary>
        ///     Do not construct using new keyword, only via serialization!
        /// </summary>
        public LorriLixPositionNameInfoResponse() { }
    }
}
