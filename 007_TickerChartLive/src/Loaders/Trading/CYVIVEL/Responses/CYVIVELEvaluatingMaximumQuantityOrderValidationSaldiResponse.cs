/*
 * Holds the cash-account balances nested under the saldi key of the maximum-quantity validation
 * response, mapped by Newtonsoft.Json from short keys to descriptive names.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityOrderValidationSaldiResponse
    {
        [JsonProperty("availableForCashOut")]
        public double AvailableForCashOut { get; set; }

        [JsonProperty("blockedAmount")]
        public double BlockedAmount { get; set; }

        [JsonProperty("bookedAmount")]
        public double BookedAmount { get; set; }

        [JsonProperty("buyingPower")]
        public double BuyingPower { get; set; }

        [JsonProperty("cashBalance")]
        public double CashBalance { get; set; }

        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Declared as double, so a fractional rate such as 1.08 converts.
        /// </summary>
        [JsonProperty("fxVsRefCurr")]
        public double FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency { get; set; }

        /// <summary>
        /// Nullable, so this amount and MarginTradingBlockedAmount stay null when the response
        /// omits them, while the other balances fall back to 0.
        /// </summary>
        [JsonProperty("mtAvailableForCashOut")]
        public double? AmountAvailableForCashOutInCaseOfMargingTradingPortfolio { get; set; }

        [JsonProperty("mtBlock")]
        public double? MarginTradingBlockedAmount { get; set; }
    }
}
