/*
 * Maps a trading currency object: a string code, a nested description object read from the "desc"
 * key, and a decimal count.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELHoldingPostionStrumSecurityTradingCurrencyResponse
    {
        private string code;
        private CYVIVELHoldingPostionStrumSecurityTradingCurrencyDescriptionResponse description;
        private int numDec;

        [JsonProperty(PropertyName = "code")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        /// <summary>
        /// The property name differs from the short JSON key "desc"; the value is read as an
        /// object, not a plain string.
        /// </summary>
        [JsonProperty(PropertyName = "desc")]
        public CYVIVELHoldingPostionStrumSecurityTradingCurrencyDescriptionResponse Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// Left at 0 when "numDec" is absent, the same value as an explicit zero.
        /// </summary>
        [JsonProperty(PropertyName = "numDec")]
        public int DecimalNumbers
        {
            get { return this.numDec; }
            set { this.numDec = value; }
        }
    }
}
