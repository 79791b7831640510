/*
 * Holds one currency block of an order-validation reply as Newtonsoft.Json fills it, binding a
 * code from "codDvs", a nested description object and a decimal count from "numDec". Each property
 * only reads or writes its field. An absent key leaves the code and description null and the count
 * zero.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELNewOrderValidationOrderStrumDvsEmiResponse
    {
        private string code;
        private CYVIVELNewOrderValidationOrderStrumDvsEmiDescrizioneResponse description;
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
        /// This binds from "descrizione", as the trading currency block does for the same role.
        /// </summary>
        [JsonProperty("descrizione")]
        public CYVIVELNewOrderValidationOrderStrumDvsEmiDescrizioneResponse Description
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
        /// Because this is an int, a JSON null here makes Newtonsoft.Json throw rather than store
        /// zero.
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
