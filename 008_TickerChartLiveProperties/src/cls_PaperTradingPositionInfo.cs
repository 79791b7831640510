/*
 * Describes a serializable paper-trading position. FullSymbol here is a stored field that callers
 * must fill, not one built from Symbol and MarketAbrv. Cost, current value, profit and profit
 * percentage are recomputed from quantity and prices on each read.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_PaperTradingPositionInfo
    {
        public string ID;
        public string MarketAbrv;
        public string Symbol;
        public string FullSymbol;
        public double AveragePrice;
        public int Quantity;
        public DateTime CreatedAt;
        public DateTime UpdatedAt;
        public int FreeQuantity;
        public string AccountID;
        public double CurrentPrice;

        #region Properties
        public double Cost { get { return Quantity * AveragePrice; } }

        public double CurrentValue { get { return Quantity * CurrentPrice; } }

        public double ProfitValue { get { return CurrentValue - Cost; } }

        /// <summary>
        /// Quantity 10, AveragePrice 20 and CurrentPrice 23 give cost 200, value 230, profit 30 and
        /// 15 percent. A cost of 0 gives Infinity, or NaN when profit is also 0.
        /// </summary>
        public double ProfitValuePercentage { get { return (ProfitValue / Cost) * 100; } }

        #endregion
    }
}
