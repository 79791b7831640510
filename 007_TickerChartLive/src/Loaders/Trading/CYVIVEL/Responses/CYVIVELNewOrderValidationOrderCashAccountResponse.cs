/*
 * Maps the cash-account part of a new-order validation reply from JSON through Newtonsoft
 * attributes. It reads account and bank identifiers as strings and nests a separate currency
 * object beneath them.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderCashAccountResponse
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
        /// This stays null when the reply has no "currency" key, so callers must check it before
        /// reading its fields.
        /// </summary>
        [JsonProperty("currency")]
        public CYVIVELNewOrderValidationOrderCashAccountCurrencyResponse Currency { get; set; }
    }

    public class CYVIVELNewOrderValidationOrderCashAccountCurrencyResponse
    {
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
        /// <summary>
        /// This is read as a plain int, so a reply without the key leaves it at 0.
        /// </summary>
        [JsonProperty("numdecimali")]
        public int DecimalNumbers { get; set; }
        [JsonProperty("currencyDesc")]
        public string Description { get; set; }
    }
}
