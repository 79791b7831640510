/*
 * Describes one margin trading contract as Newtonsoft.Json deserializes it from JSON. The contract
 * object nests two date objects and a currency object. It also carries leverage, amounts, a status
 * and five numbered pairs of threshold limit and percentage. Amounts and ratios stay strings, so
 * any arithmetic needs the caller to parse them first.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELMarginTradingContractDetailsResponse
    {
        [JsonProperty(PropertyName = "MTContractKey")]
        public string MarginTradingContractKey { get; set; }

        /// <summary>
        /// Start and maturity dates arrive as nested JSON objects, not as plain strings.
        /// </summary>
        [JsonProperty(PropertyName = "contractStartDate")]
        public CYVIVELDateTimeResponse ContractStartDate { get; set; }

        [JsonProperty(PropertyName = "contractMaturityDate")]
        public CYVIVELDateTimeResponse ContractMaturityDate { get; set; }

        [JsonProperty(PropertyName = "mtCurrency")]
        public CYVIVELMarginTradingContractCurrencyResponse MarginTradingCurrency { get; set; }

        /// <summary>
        /// Leverage values are text, so a caller comparing them must parse them first; as strings,
        /// "10" sorts before "2".
        /// </summary>
        [JsonProperty(PropertyName = "currentLeverage")]
        public string CurrentLeverage { get; set; }

        [JsonProperty(PropertyName = "leverageRatio")]
        public string LeverageRatio { get; set; }

        [JsonProperty(PropertyName = "loanAccount")]
        public string LoanAccount { get; set; }

        [JsonProperty(PropertyName = "mtProductCode")]
        public string MarginTradingProductCode { get; set; }

        [JsonProperty(PropertyName = "notionalAmount")]
        public string NotionalAmount { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Thresholds 1 to 5 come as separate limit and percentage keys, not as an array, so adding
        /// a sixth level means adding two properties here.
        /// </summary>
        [JsonProperty(PropertyName = "threshold1Limit")]
        public string Threshold1Limit { get; set; }

        [JsonProperty(PropertyName = "threshold1Pct")]
        public string Threshold1Pct { get; set; }

        [JsonProperty(PropertyName = "threshold2Limit")]
        public string Threshold2Limit { get; set; }

        [JsonProperty(PropertyName = "threshold2Pct")]
        public string Threshold2Pct { get; set; }

        [JsonProperty(PropertyName = "threshold3Limit")]
        public string Threshold3Limit { get; set; }

        [JsonProperty(PropertyName = "threshold3Pct")]
        public string Threshold3Pct { get; set; }

        [JsonProperty(PropertyName = "threshold4Limit")]
        public string Threshold4Limit { get; set; }

        [JsonProperty(PropertyName = "threshold4Pct")]
        public string Threshold4Pct { get; set; }

        [JsonProperty(PropertyName = "threshold5Limit")]
        public string Threshold5Limit { get; set; }

        [JsonProperty(PropertyName = "threshold5Pct")]
        public string Threshold5Pct { get; set; }

        [JsonProperty(PropertyName = "adjNotionalAmount")]
        public string MarginTradingAdjustedNotionalAmount { get; set; }

        [JsonProperty(PropertyName = "accruedProfit")]
        public string MarginTradingAccruedProfit { get; set; }
    }

    /// <summary>
    /// This is the contract's nested currency object. Its key names (mtCurrencyCode,
    /// mtCurrencyDesc) differ from those of the order validation currency (currencyCode,
    /// currencyDesc), so one class cannot deserialize the other's JSON.
    /// </summary>
    public class CYVIVELMarginTradingContractCurrencyResponse
    {
        [JsonProperty(PropertyName = "mtCurrencyCode")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "mtCurrencyDesc")]
        public string Description { get; set; }

        /// <summary>
        /// This is an integer count of decimals, and it stays 0 if the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "numdecimali")]
        public int DecimalNumbers { get; set; }
    }
}
