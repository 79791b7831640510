/*
 * Pairs a company symbol with a liquidity interval, both set once in the constructor and read-only
 * afterwards.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class LiquidityForSpecificInterval
    {
        public string Symbol { get; private set; }
        public HistoricalLiquidity_Interval Interval { get; private set; }

        public LiquidityForSpecificInterval(string companySymbol, HistoricalLiquidity_Interval interval)
        {
            this.Symbol = companySymbol;
            this.Interval = interval;
        }
    }
}
