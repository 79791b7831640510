/*
 * Holds a code/description pair that Newtonsoft.Json reads from the keys codice and descrizione,
 * bound as the Comparto member of the Strum response class.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELNewOrderValidationOrderStrumCompartoResponse
    {
        private string code;
        private string description;

        /// <summary>
        /// Both properties are plain strings with no checks. An absent key leaves null, and any
        /// text, including an empty string, is kept as sent.
        /// </summary>
        [JsonProperty("codice")]
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        [JsonProperty("descrizione")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
    }
}
