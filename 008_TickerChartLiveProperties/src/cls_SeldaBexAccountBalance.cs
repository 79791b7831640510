/*
 * Stores a serializable account balance as separate dirham and dollar balance records, plus
 * decimal portfolio and equity values.
 */
using System;


namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexAccountBalance
    {
        public cls_SeldaBexBalance DirhamBalances;
        public cls_SeldaBexBalance DollarBalances;
        public decimal PortfolioValue;
        public decimal EquityValue;
    }
}
