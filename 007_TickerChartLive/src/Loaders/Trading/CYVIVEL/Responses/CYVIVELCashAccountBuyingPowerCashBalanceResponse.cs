/*
 * Holds the balance figures of a cash account as Newtonsoft.Json reads them from the "caBalance"
 * object. Most amounts are non-nullable doubles that default to 0 when their key is missing. A few
 * are nullable and stay null when absent. CurrencyCode and the DataSaldoLiquido date object sit
 * beside the amounts.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCashAccountBuyingPowerCashBalanceResponse
    {
        [JsonProperty("ctvReceivableDvsRif")]
        public double CtvReceivableDvsRif { get; set; }
        [JsonProperty("overdraftLimit")]
        public double OverDraftLimit { get; set; }
        [JsonProperty("underSettlement")]
        public double UnderSettlement { get; set; }
        [JsonProperty("rplDvsRif")]
        public double? RplDvsRif { get; set; }
        /// <summary>
        /// The lowercase properties mrkBalance, saldoImpVen and rpl still bind by their attribute
        /// names. The JSON key and the C# name match here, apart from case.
        /// </summary>
        [JsonProperty("mrkBalance")]
        public double? mrkBalance { get; set; }
        /// <summary>
        /// A missing "mrkBalanceEnabled" key leaves false.
        /// </summary>
        [JsonProperty("mrkBalanceEnabled")]
        public bool MrkBalanceEnabled { get; set; }
        [JsonProperty("saldoImpVen")]
        public double? saldoImpVen { get; set; }
        [JsonProperty("saldoLiquidoDvsRif")]
        public double SaldoLiquidoDvsRif { get; set; }
        [JsonProperty("saldoContabileDvsPref")]
        public double SaldoContabileDvsPref { get; set; }
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
        [JsonProperty("saldoPreavAcq")]
        public double SaldoPreavAcq { get; set; }
        [JsonProperty("dataSaldoLiquido")]
        public CYVIVELDateTimeResponse DataSaldoLiquido { get; set; }
        [JsonProperty("rpl")]
        public double? rpl { get; set; }
        [JsonProperty("ctvToBeSettledDvsPref")]
        public double CtvToBeSettledDvsPref { get; set; }
        [JsonProperty("blockedAmount")]
        public double BlockedAmount { get; set; }
        [JsonProperty("saldoContabileDvsRif")]
        public double SaldoContabileDvsRif { get; set; }
        [JsonProperty("ctvReceivable")]
        public double CtvReceivable { get; set; }
        [JsonProperty("saldoLiquido")]
        public double SaldoLiquido { get; set; }
        /// <summary>
        /// Both margin-trading values are nullable. When the key is absent they read as null, which
        /// is distinct from a real 0 amount.
        /// </summary>
        [JsonProperty("mtAvailableForCashOut")]
        public double? MarginTradingAvailableForCashOut { get; set; }
        [JsonProperty("mtBlock")]
        public double? MarginTradingBlockedAmount { get; set; }
        [JsonProperty("ctvToBeSettled")]
        public double CtvToBeSettled { get; set; }
        [JsonProperty("ctvToBeSettledDvsRif")]
        public double CtvToBeSettledDvsRif { get; set; }
        /// <summary>
        /// The JSON key is "fxVsRefCurr". The property name FxVsBankCurrency does not mirror it.
        /// </summary>
        [JsonProperty("fxVsRefCurr")]
        public double FxVsBankCurrency { get; set; }
        [JsonProperty("buyingPower")]
        public double BuyingPower { get; set; }
        [JsonProperty("availableForCashOut")]
        public double AvailableForCashOut { get; set; }
        [JsonProperty("cashBalance")]
        public double CashBalance { get; set; }
        [JsonProperty("bookedAmount")]
        public double BookedAmount { get; set; }
    }
}
