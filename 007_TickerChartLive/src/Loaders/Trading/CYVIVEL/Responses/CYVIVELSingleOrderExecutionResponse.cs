#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// One fill of the order. Amounts are doubles, so a JSON null for any of them fails
    /// deserialization; only the VAT amount is nullable. Absent keys leave a number at zero, which
    /// cannot be told apart from a real zero value.
    /// </summary>
    public class CYVIVELSingleOrderExecutionResponse
    {
        /// <summary>
        ///     Amount in the cash account currency
        /// </summary>
        [JsonProperty("amtCACurr")]
        public double AmountInCashAccountCurrency { get; set; }

        /// <summary>
        ///     Commissions in the cash account currency
        /// </summary>
        [JsonProperty("commCACurr")]
        public double CommissionsInCashAccountCurrency { get; set; }

        /// <summary>
        ///     Execution status
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        ///     Execution reason
        /// </summary>
        [JsonProperty("causaleDesc")]
        public CYVIVELSingleOrderExecutionReasonResponse Reason { get; set; }

        /// <summary>
        ///     Total amount
        /// </summary>
        [JsonProperty("totAmt")]
        public double TotalAmount { get; set; }

        /// <summary>
        ///     Trade currency
        /// </summary>
        [JsonProperty("tradeCurr")]
        public CYVIVELSingleOrderExecutionTradeCurrencyResponse
            TradeCurrency { get; set; }

        /// <summary>
        ///     FX rate between the cash account currency and the bank reference currency
        /// </summary>
        [JsonProperty("fxVsRefCurr")]
        public double FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency { get; set; }

        /// <summary>
        ///     Fee in the cash account currency
        /// </summary>
        [JsonProperty("feesCACurr")]
        public double FeesCashAccountCurrency { get; set; }

        /// <summary>
        ///     Execution quantity
        /// </summary>
        [JsonProperty("execQty")]
        public int ExecutionQuantity { get; set; }

        /// <summary>
        ///     Execution date
        /// </summary>
        [JsonProperty("execDate")]
        public CYVIVELDateTimeResponse ExecutionDate { get; set; }

        /// <summary>
        ///     Settlement currency
        /// </summary>
        [JsonProperty("settCurr")]
        public CYVIVELSingleOrderExecutionSettlementCurrencyResponse
            SettlementCurrency { get; set; }

        /// <summary>
        /// Numeric code, read as an int; a fractional or out-of-range JSON number fails
        /// deserialization.
        /// </summary>
        [JsonProperty("tranType")]
        public int TransactionType { get; set; }

        /// <summary>
        ///     Settlement date
        /// </summary>
        [JsonProperty("settDate")]
        public CYVIVELDateTimeResponse SettlementDate { get; set; }

        /// <summary>
        ///     Total amount in the cash account currency
        /// </summary>
        [JsonProperty("totAmtCACurr")]
        public double TotalAmountCashAccountCurrency { get; set; }

        /// <summary>
        ///     Transaction Key
        /// </summary>
        [JsonProperty("keyope")]
        public string TransactionKey { get; set; }

        /// <summary>
        ///     Amount
        /// </summary>
        [JsonProperty("amt")]
        public double Amount { get; set; }

        /// <summary>
        ///     Reference date
        /// </summary>
        [JsonProperty("dataRiferimento")]
        public CYVIVELDateTimeResponse ReferenceDate { get; set; }

        /// <summary>
        ///     Emission currency
        /// </summary>
        [JsonProperty("dvsEmiss")]
        public CYVIVELSingleOrderExecutionDvsEmissResponse DvsEmiss { get; set; }

        /// <summary>
        /// Kept as a string, unlike the numeric transaction type above, so its value is compared as
        /// text.
        /// </summary>
        [JsonProperty("tranCode")]
        public string TransactionCode { get; set; }

        /// <summary>
        ///     Execution price
        /// </summary>
        [JsonProperty("prc")]
        public double Price { get; set; }

        /// <summary>
        ///     Amount of VAT
        /// </summary>
        [JsonProperty("VATamt")]
        public float? VatAmount { get; set; }
    }
}
