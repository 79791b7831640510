/*
 * Maps one cash account from JSON, with its currency as a nested object of the currency type, so
 * one deserialize call fills both levels.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderCashAccountResponse
    {
        [JsonProperty("caBranchCode")]
        public string CashAccountBranchCode { get; set; }
        [JsonProperty("caCode")]
        public string CashAccountCode { get; set; }
        [JsonProperty("IBAN")]
        public string IBAN { get; set; }
        [JsonProperty("bankAccountNumber")]
        public string BankAccountNumber { get; set; }
        /// <summary>
        /// Stays null when the reply has no currency key.
        /// </summary>
        [JsonProperty("currency")]
        public CYVIVELOrderCashAccountCurrencyResponse Currency { get; set; }
    }
}
