/*
 * Binds the execution reason, which arrives as two strings under the keys unicode and plain.
 */
#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELSingleOrderExecutionReasonResponse
    {
        [JsonProperty("unicode")]
        public string Unicode { get; set; }

        [JsonProperty("plain")]
        public string Plain { get; set; }
    }
}
