/*
 * Holds the text and unicode strings that make up the description object nested inside the DvsEmi
 * block of the Strum response class.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELNewOrderValidationOrderStrumDvsEmiDescrizioneResponse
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
        /// Unicode is bound independently of Text and nothing here keeps the two in step, so either
        /// one may be null when its key is missing.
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
