/*
 * Holds one serializable position: symbol, market, quantity, available quantity, average cost and
 * total cost.
 */
using System;


namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexPositionInfo
    {
		public string Symbol;
		public string MarketAbrv;
		public int Quantity;
        public double AverageCost;
        public int AvailableQuantity;
        public double TotalCost;
    }
}
