/*
 * Holds total cost and current value, and profit is recomputed on each read: 1000 cost and 1250
 * current value give 250.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELPortfolioTotals
    {
        public double TotalProfitValue
        {
            get
            {
                return this.TotalCurrentValue - this.TotalCost;
            }
        }

        public double TotalCost;
        public double TotalCurrentValue;
    }
}
