/*
 * Binds a market type sent as a "str" label and a numeric "val", which is stored as a double.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderMarketTypeResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get; set; }
    }
}
