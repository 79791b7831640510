/*
 * Holds the account summary from the TalsaTro service as filled by Newtonsoft.Json, with each
 * property bound to the JSON key named in its JsonProperty attribute, so the C# names can differ
 * from the wire names. Every value, money amounts and limits included, is typed as string, so
 * nothing is parsed or checked here. A key missing from the payload leaves its property null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroAccountDetailsResponse
    {
        /// <summary>
        /// Amounts are kept as raw strings, so any caller doing arithmetic or comparisons must
        /// parse them first and handle null or non-numeric text.
        /// </summary>
        [JsonProperty("accountNetworth")]
        public string AccountNetworth { get; set; }
        [JsonProperty("acctCcy")]
        public string AccountCurrency { get; set; }
        [JsonProperty("acctCcyDesc")]
        public string AccountCurrencyDiscription { get; set; }
        [JsonProperty("acctStatus")]
        public string AccountStatus { get; set; }
        [JsonProperty("acctStatusDesc")]
        public string AccountStatusDescription { get; set; }
        [JsonProperty("acctType")]
        public string AccountType { get; set; }
        [JsonProperty("acctTypeDesc")]
        public string AccountTypeDescription { get; set; }
        [JsonProperty("blockedAmount")]
        public string BlockedAmount { get; set; }
        [JsonProperty("buyingPower")]
        public string BuyingPower { get; set; }
        [JsonProperty("cashBalance")]
        public string CashBalance { get; set; }
        [JsonProperty("cashForWithdrawal")]
        public string CashForWithdrawal { get; set; }
        [JsonProperty("invAcctNo")]
        public string IinvAccountNumber { get; set; }
        [JsonProperty("invProdCode")]
        public string InvProdCode { get; set; }
        [JsonProperty("invProdDesc")]
        public string InvProdDescription { get; set; }
        [JsonProperty("marginLimit")]
        public string MarginLimit { get; set; }
        [JsonProperty("netSecurityValue")]
        public string NetSecurityValue { get; set; }
        [JsonProperty("overDraftLimit")]
        public string OverDraftLimit { get; set; }
        [JsonProperty("pendingWIthdrawal")]
        public string PendingWIthdrawal { get; set; }
        [JsonProperty("portfolioName")]
        public string PortfolioName { get; set; }
        /// <summary>
        /// The same portfolioNo key also fills PortfolioNumber on the full order details response.
        /// </summary>
        [JsonProperty("portfolioNo")]
        public string PortfolioNumber { get; set; }
        [JsonProperty("progressCredit")]
        public string ProgressCredit { get; set; }
        [JsonProperty("redemptionAccount")]
        public string RedemptionAccount { get; set; }
        [JsonProperty("unSettledSales")]
        public string UnSettledSales { get; set; }
    }
}
