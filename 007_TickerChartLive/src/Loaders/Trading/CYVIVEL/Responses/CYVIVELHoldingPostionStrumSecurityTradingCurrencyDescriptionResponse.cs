/*
 * Maps a JSON object with "text" and "unicode" string keys; the trading-currency reply holds it
 * under "desc", and either field stays null if its key is absent.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELHoldingPostionStrumSecurityTradingCurrencyDescriptionResponse
    {
        private string text;
        private string unicode;

        [JsonProperty(PropertyName = "text")]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        [JsonProperty(PropertyName = "unicode")]
        public string Unicode
        {
            get { return this.unicode; }
            set { this.unicode = value; }
        }
    }
}
