/*
 * Gives a serializable detailed view of one paper-trading order: side, type, symbol, quantity,
 * prices, dates, status, commission and totals. Its actions sit in a SortedList keyed by int, so
 * they enumerate in ascending key order.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_PaperTradingOrderDetailsInfo
    {
        public int OrderID;
        public PaperTradingOrderSide OrderSide;
        public PaperTradingOrderType OrderType;
        public string Symbol;
        public string MarketAbrv;
        public string FullSymbol { get { return string.Format("{0}.{1}", Symbol, MarketAbrv); } }
        public int OriginalQuantity;
        public decimal Price;
        public double? StopPrice;
        public double? TakeProfit;
        public double? ExecutionPrice;
        /// <summary>
        /// Recomputed on each read as Price times OriginalQuantity in decimal, so 12.5 and 40 give
        /// 500. It ignores ExecutionPrice and commission.
        /// </summary>
        public decimal OrderValue { get { return Price * OriginalQuantity; } }
        public DateTime PlacedDate;
        public DateTime? OrderExpiry;
        public DateTime? SubmitDate;
        public PaperTradingOrderStatus OrderStatus;
        public double Commission;
        public decimal TotalCommission;
        public decimal TotalValue;
        /// <summary>
        /// The class has no constructor that creates this list, so it stays null until assigned.
        /// </summary>
        public SortedList<int, cls_PaperTradingOrderActionInfo> OrderActions;
    }
}
