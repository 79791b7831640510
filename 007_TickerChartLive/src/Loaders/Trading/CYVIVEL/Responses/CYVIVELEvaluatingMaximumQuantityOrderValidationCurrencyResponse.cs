/*
 * Carries a currency code and its description, nested under the currency key of an order
 * validation response.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityOrderValidationCurrencyResponse
    {
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        [JsonProperty("currencyDesc")]
        public string CurrencyDescription { get; set; }
    }
}
