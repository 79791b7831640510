/*
 * Describes one serializable paper-trading order. Price, commission, side, status, type and dates
 * are public fields, and FullSymbol is built from Symbol and MarketAbrv on each read. The
 * constructor defaults to a buy limit order in ACTIVE status. Execution price and date, stop price
 * and take-profit price start null, meaning not set.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_PaperTradingOrderInfo
    {
        public string ID;
        public string MarketAbrv;
        public string Symbol;
        /// <summary>
        /// Joins symbol and market with a dot, so "ABC" and "XY" give "ABC.XY".
        /// </summary>
        public string FullSymbol { get { return string.Format("{0}.{1}", Symbol, MarketAbrv); } }
        public int Quantity;
        public double Price;
        public double Commission;
        public double CommissionAmount;
        public PaperTradingOrderSide Side;
        public DateTime? ExpirationDate;
        public PaperTradingOrderStatus Status;
        public double? ExecutionPrice;
        public DateTime? ExecutionDate;
        public DateTime CreatedAt;
        public DateTime UpdatedAt;
        public PaperTradingOrderType Type;
        public double? StopPrice;
        public double? TakeProfitPrice;
        public string AccountID;

        public cls_PaperTradingOrderInfo()
        {
            Side = PaperTradingOrderSide.BUY;
            Status = PaperTradingOrderStatus.ACTIVE;
            Type = PaperTradingOrderType.LIMIT;
            // Nullable fields start null anyway; setting them here keeps the unset state explicit.
            ExecutionDate = null;
            ExecutionPrice = null;
            StopPrice = null;
            TakeProfitPrice = null;
        }
    }
}
