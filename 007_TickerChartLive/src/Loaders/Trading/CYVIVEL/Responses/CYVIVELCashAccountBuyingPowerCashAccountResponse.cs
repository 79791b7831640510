/*
 * Carries the branch code, cash account code and bank account number of a cash account as strings.
 * Newtonsoft.Json fills them, and a missing key leaves null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCashAccountBuyingPowerCashAccountResponse
    {
        [JsonProperty("caBranchCode")]
        public string CashAccountBranchCode { get; set; }
        [JsonProperty("bankAccountNumber")]
        public string BankAccountNumber { get; set; }
        [JsonProperty("caCode")]
        public string CashAccountCode { get; set; }
    }
}
