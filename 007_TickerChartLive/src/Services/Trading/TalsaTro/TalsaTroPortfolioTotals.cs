/*
 * Holds summed cost and current value for a portfolio and derives profit from them on each read.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroPortfolioTotals
    {
        public double TotalCost;
        public double TotalCurrentValue;
        public double TotalProfitValue
        {
            get
            {
                return TotalCurrentValue - TotalCost;
            }
        }
    }
}
