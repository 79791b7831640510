/*
 * Holds the text and unicode strings that make up the description object nested inside the DvsTrat
 * block of the Strum response class.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELNewOrderValidationOrderStrumDvsTratDescrizioneResponse
    {
        private string text;
        private string unicode;

        [JsonProperty("text")]
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// Text and Unicode are set separately with no link between them, so a reply that sends
        /// only one leaves the other null.
        /// </summary>
        [JsonProperty("unicode")]
        public string Unicode
        {
            get
            {
                return this.unicode;
            }
            set
            {
                this.unicode = value;
            }
        }
    }
}
