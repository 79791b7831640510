/*
 * Carries a currency's code and description as two strings, read from the object nested under a
 * security's "secTrdCurr" key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityOrderValidationSecuritySecurityTradingCurrencyResponse
    {
        [JsonProperty("currencyDesc")]
        public string CurrencyDescription { get; set; }
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
    }
}
