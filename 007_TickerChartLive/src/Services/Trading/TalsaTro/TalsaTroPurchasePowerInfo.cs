/*
 * Holds one portfolio's cash and buying-power figures.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroPurchasePowerInfo
    {
        public string PortfolidNumber { get; set; }
        /// <summary>
        /// Net worth, margin, net security value, overdraft and pending withdrawal are strings,
        /// while the cash figures are doubles, so callers must parse these before using them in
        /// calculations.
        /// </summary>
        public string AccountNetworth { get; set; }
        public string AccountCurrency { get; set; }
        public string AccountCurrencyDescription { get; set; }
        public double BlockedAmount { get; set; }
        public double BuyingPower { get; set; }
        public double CashBalance { get; set; }
        public double CashForWithdrawal { get; set; }
        public string MarginLimit { get; set; }
        public string NetSecurityValue { get; set; }
        public string OverDraftLimit { get; set; }
        public string PendingWIthdrawal { get; set; }
        public double UnSettledSales { get; set; }
    }
}
