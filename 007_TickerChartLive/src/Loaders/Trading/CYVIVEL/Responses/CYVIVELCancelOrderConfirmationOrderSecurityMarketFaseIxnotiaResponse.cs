/*
 * Has the same "str" and "val" shape as the market type but is a separate class, used for the
 * market's "faseIxnotia" object.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderSecurityMarketFaseIxnotiaResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get; set; }
    }
}
