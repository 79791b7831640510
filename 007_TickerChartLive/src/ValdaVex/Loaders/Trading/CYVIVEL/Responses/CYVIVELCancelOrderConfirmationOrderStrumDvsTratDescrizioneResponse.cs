/*
 * Holds the text and unicode strings of the dvsTrat description object, and each is null when its
 * key is missing.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumDvsTratDescrizioneResponse
    {
        [Newtonsoft.Json.JsonProperty("text")]
        public string Text { get; set; }

        [Newtonsoft.Json.JsonProperty("unicode")]
        public string Unicode { get; set; }
    }
}
