/*
 * Holds the text and unicode strings of the dvsEmi description object, and both stay null when
 * absent.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumDvsEmiDescrizioneResponse
    {
        [Newtonsoft.Json.JsonProperty("text")]
        public string Text { get; set; }

        [Newtonsoft.Json.JsonProperty("unicode")]
        public string Unicode { get; set; }
    }
}
