/*
 * Binds a cash account record from JSON and nests its currency as its own object.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderCashAccountResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("caBranchCode")]
        public string CashAccountBranchCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("caCode")]
        public string CashAccountCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("IBAN")]
        public string IBAN { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bankAccountNumber")]
        public string BankAccountNumber { get; set; }

        /// <summary>
        /// A missing or null "currency" key leaves this null, so check it before reading the
        /// currency code or decimal count.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("currency")]
        public CYVIVELCancelOrderConfirmationOrderCashAccountCurrencyResponse Currency { get; set; }
    }
}
