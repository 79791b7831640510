/*
 * Binds a str/val JSON pair to Name and Value, and a missing key leaves null or zero.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderSecurityTypeResponse
    {
        [Newtonsoft.Json.JsonProperty("str")]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonProperty("val")]
        public double Value { get; set; }
    }
}
