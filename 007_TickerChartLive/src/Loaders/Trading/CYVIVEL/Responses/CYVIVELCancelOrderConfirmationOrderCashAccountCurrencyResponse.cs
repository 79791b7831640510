/*
 * Holds a cash account's currency as bound by Newtonsoft.Json from the attribute keys; a missing
 * "numdecimali" key leaves DecimalNumbers at zero.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderCashAccountCurrencyResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("currencyCode")]
        public string CurrencyCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("numdecimali")]
        public int DecimalNumbers { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("currencyDesc")]
        public string Description { get; set; }
    }
}
