/*
 * Holds serializable account totals, cost and current value; profit and profit percentage are
 * recomputed from them on each read.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_PaperTradingAccountTotals
    {
        public double TotalCost;
        public double TotalCurrentValue;

        public cls_PaperTradingAccountTotals()
        {
        }

        #region Properties
        public double TotalProfitValue { get { return TotalCurrentValue - TotalCost; } }

        /// <summary>
        /// For example, cost 200 and current value 250 give profit 50 and 25 percent. A cost of 0
        /// makes the double division return Infinity, or NaN when profit is also 0.
        /// </summary>
        public double TotalProfitPercantegeValue { get { return (TotalProfitValue / TotalCost) * 100; } }

        #endregion
    }
}
