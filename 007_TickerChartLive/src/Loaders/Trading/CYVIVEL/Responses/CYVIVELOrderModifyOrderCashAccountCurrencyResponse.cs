/*
 * Holds one currency object nested in a cash account; Newtonsoft.Json fills it by the JsonProperty
 * keys, not the C# names, and a missing key leaves a null string or zero.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderCashAccountCurrencyResponse
    {
        string _CurrencyCode;
        int _DecimalNumbers;
        string _Description;

        [JsonProperty("currencyCode")]
        public string CurrencyCode
        {
            get { return this._CurrencyCode; }
            set { this._CurrencyCode = value; }
        }

        /// <summary>
        /// Bound from the key "numdecimali", so renaming the property is harmless but changing this
        /// string breaks binding.
        /// </summary>
        [JsonProperty("numdecimali")]
        public int DecimalNumbers
        {
            get { return this._DecimalNumbers; }
            set { this._DecimalNumbers = value; }
        }

        [JsonProperty("currencyDesc")]
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
    }
}
