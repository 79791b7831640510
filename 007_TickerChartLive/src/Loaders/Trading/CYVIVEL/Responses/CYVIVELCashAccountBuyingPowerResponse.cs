/*
 * Holds the top-level buying-power reply: the "caBalance" object goes to the balance type and the
 * "ca" object goes to the account identity type. Either one is null if its key is missing.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCashAccountBuyingPowerResponse
    {
        [JsonProperty("caBalance")]
        public CYVIVELCashAccountBuyingPowerCashBalanceResponse CashAccountBalance { get; set; }
        [JsonProperty("ca")]
        public CYVIVELCashAccountBuyingPowerCashAccountResponse CashAccount { get; set; }
    }    
}
