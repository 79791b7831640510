/*
 * Describes one entry of a security account's positions array: account codes, cost, market price
 * and FX figures, quantities, and nested market and security objects. Each property is bound to
 * the JSON key in its attribute. Money and rate fields are doubles and quantities are ints, so a
 * missing key leaves a zero rather than a null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELHoldingPositionResponse
    {
        [JsonProperty("MTDiscount")]
        public double MarginTradingDiscountPercentage { get; set; }
        [JsonProperty("MTValue")]
        public double MarginTradingValue { get; set; }
        [JsonProperty("AvgCostPrice")]
        public double AverageCostPrice { get; set; }
        /// <summary>
        /// There are two separate rates: one against the customer's preferred currency and one
        /// between the cash account currency and the bank reference currency.
        /// </summary>
        [JsonProperty("fxVsPrefCurr")]
        public double FXRateVersusCustomerPreferredCurrency { get; set; }
        [JsonProperty("fxVsRefCurr")]
        public double FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency { get; set; }
        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }
        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }
        /// <summary>
        /// Cost in the account currency and cost in the reference currency come from separate keys;
        /// no conversion between them happens here.
        /// </summary>
        [JsonProperty("costValue")]
        public double CostValue { get; set; }
        [JsonProperty("costValueRefCurr")]
        public double CostValueInBankReferenceCurrency { get; set; }
        [JsonProperty("ctviMrk_MRK_IXNOTIA")]
        public double CtviMrk_MRK_IXNOTIA { get; set; }
        [JsonProperty("fattConvPrz")]
        public double FattConvPrz { get; set; }
        [JsonProperty("mrk")]
        public CYVIVELHoldingPositionMarketResponse Market { get; set; }
        [JsonProperty("mrkPrice")]
        public double MarketPrice { get; set; }
        /// <summary>
        /// Each of the four quantity fields is taken as sent. Nothing here ties available quantity
        /// to total quantity minus blocked quantity.
        /// </summary>
        [JsonProperty("blockedQty")]
        public int BlockedQuantity { get; set; }
        [JsonProperty("blockedQtySell")]
        public int BlockedQuantityForSellOrders { get; set; }
        [JsonProperty("qty")]
        public int StockQuantity { get; set; }
        [JsonProperty("availableQty")]
        public int AvailableQuantity { get; set; }
        [JsonProperty("qtaSaldo")]
        public int QtaSaldo { get; set; }
        [JsonProperty("strum")]
        public CYVIVELHoldingPostionSecurityResponse Security { get; set; }
    }
}
