/*
 * Describes a cash account as four JSON-bound strings plus a nested currency object, which
 * Newtonsoft.Json builds as a CYVIVELOrderModifyOrderCashAccountCurrencyResponse when the
 * "currency" key holds an object. Keys are matched by the JsonProperty text, so the attribute
 * strings, not the property names, form the contract with the payload.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderCashAccountResponse
    {
        string _CashAccountBranchCode;
        string _CashAccountCode;
        string _IBAN;
        string _BankAccountNumber;
        CYVIVELOrderModifyOrderCashAccountCurrencyResponse _Currency;

        [JsonProperty("caBranchCode")]
        public string CashAccountBranchCode
        {
            get { return this._CashAccountBranchCode; }
            set { this._CashAccountBranchCode = value; }
        }

        [JsonProperty("caCode")]
        public string CashAccountCode
        {
            get { return this._CashAccountCode; }
            set { this._CashAccountCode = value; }
        }

        [JsonProperty("IBAN")]
        public string IBAN
        {
            get { return this._IBAN; }
            set { this._IBAN = value; }
        }

        [JsonProperty("bankAccountNumber")]
        public string BankAccountNumber
        {
            get { return this._BankAccountNumber; }
            set { this._BankAccountNumber = value; }
        }

        /// <summary>
        /// Stays null when "currency" is absent or JSON null, so readers must check it before
        /// reaching CurrencyCode or DecimalNumbers.
        /// </summary>
        [JsonProperty("currency")]
        public CYVIVELOrderModifyOrderCashAccountCurrencyResponse Currency
        {
            get { return this._Currency; }
            set { this._Currency = value; }
        }
    }
}
