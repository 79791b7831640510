/*
 * Holds the currency block nested in a cash account JSON reply, filled by Newtonsoft.Json through
 * the key name on each property.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderCashAccountCurrencyResponse
    {
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
        [JsonProperty("numdecimali")]
        public int DecimalNumbers { get; set; }
        [JsonProperty("currencyDesc")]
        public string Description { get; set; }
    }
}
