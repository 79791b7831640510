/*
 * Maps the purchase-power reply, an array of account detail entries plus the customer number,
 * either null when missing.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroPurchasePowerResponse
    {
        [JsonProperty("accountDetails")]
        public TalsaTroAccountDetailsResponse[] AccountDetails { get; set; }
        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }
    }
}
