/*
 * Trading currency of an instrument as a code and a description, both strings that stay null if
 * absent.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationPropOutOrdStrumSecTrdCurrResponse
    {
        [JsonProperty("currencyDesc")]
        public string CurrencyDescription { get; set; }
        
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
    }
}
