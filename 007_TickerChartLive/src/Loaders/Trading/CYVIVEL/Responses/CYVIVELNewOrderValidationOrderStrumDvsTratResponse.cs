/*
 * Holds the trading currency block of an order-validation reply. It has the same three keys and
 * plain field-backed properties as the issue currency class, but it is a separate type, so each
 * class can be changed without touching the other. Missing keys leave the code and description
 * null and the decimal count zero.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELNewOrderValidationOrderStrumDvsTratResponse
    {
        private string code;
        private CYVIVELNewOrderValidationOrderStrumDvsTratDescrizioneResponse description;
        private int decimalNumbers;

        [JsonProperty("codDvs")]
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

        /// <summary>
        /// Binds from "descrizione", as the issue currency block does for its description.
        /// </summary>
        [JsonProperty("descrizione")]
        public CYVIVELNewOrderValidationOrderStrumDvsTratDescrizioneResponse Description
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

        /// <summary>
        /// A JSON null for "numDec" throws, since an int cannot hold it; an absent key leaves zero.
        /// </summary>
        [JsonProperty("numDec")]
        public int DecimalNumbers
        {
            get
            {
                return this.decimalNumbers;
            }
            set
            {
                this.decimalNumbers = value;
            }
        }
    }
}
