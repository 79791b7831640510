/*
 * Binds the tipoPaese str/val pair to Name and Value, and missing keys give null and zero.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumTipoPaeseResponse
    {
        [Newtonsoft.Json.JsonProperty("str")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("val")]
        public double Value { get; set; }
    }
}
