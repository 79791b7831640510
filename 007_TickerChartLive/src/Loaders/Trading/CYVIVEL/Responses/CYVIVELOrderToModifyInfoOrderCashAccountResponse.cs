/*
 * Deserializes a cash account JSON object into branch code, account code and bank details, with
 * its currency held in a nested object of the second class. JSON key names differ from the
 * property names, so a property can be renamed freely, but editing an attribute string breaks the
 * mapping.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderToModifyInfoOrderCashAccountResponse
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
        /// Stays null when the "currency" key is missing, so callers must check it before reading
        /// the currency code.
        /// </summary>
        [JsonProperty("currency")]
        public CYVIVELOrderToModifyInfoOrderCashAccountCurrencyResponse Currency { get; set; }
    }

    public class CYVIVELOrderToModifyInfoOrderCashAccountCurrencyResponse
    {
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Non-nullable int: a missing key reads as 0, and a JSON null makes Newtonsoft throw.
        /// </summary>
        [JsonProperty("numdecimali")]
        public int DecimalNumbers { get; set; }

        [JsonProperty("currencyDesc")]
        public string Description { get; set; }
    }
}
