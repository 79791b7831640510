/*
 * Holds the figures of one cash account in the currency named by currencyCode: booked, blocked,
 * cash balance, buying power and amount available for cash out, plus an FX rate against a
 * reference currency.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationPropOutOrdSaldiResponse
    {
        [JsonProperty("bookedAmount")]
        public double BookedAmount { get; set; }
        
        /// <summary>
        /// This and MarginTradingBlockedAmount are nullable: an absent or null key stays null
        /// rather than zero, so a missing value differs from a real zero.
        /// </summary>
        [JsonProperty("mtAvailableForCashOut")]
        public double? AmountAvailableForCashOutInCaseOfMargingTradingPortfolio { get; set; }
        
        [JsonProperty("blockedAmount")]
        public double BlockedAmount { get; set; }
        
        [JsonProperty("fxVsRefCurr")]
        public double FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency { get; set; }
        
        [JsonProperty("cashBalance")]
        public double CashBalance { get; set; }
        
        [JsonProperty("buyingPower")]
        public double BuyingPower { get; set; }
        
        [JsonProperty("availableForCashOut")]
        public double AvailableForCashOut { get; set; }
        
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
        
        [JsonProperty("mtBlock")]
        public double? MarginTradingBlockedAmount { get; set; }

    }
}
