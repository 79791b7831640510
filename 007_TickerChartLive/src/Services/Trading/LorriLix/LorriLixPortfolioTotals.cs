/*
 * Sums portfolio cost and current value; profit is value minus cost, so 1200 and 1000 give 200.
 */
namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixPortfolioTotals
    {
        public double TotalCost;
        public double TotalCurrentValue;

        public double TotalProfitValue => TotalCurrentValue - TotalCost;
    }
}
