/*
 * Holds one order's details: symbol, type, buy or sell action, limit and stop prices, and trailing
 * stop settings. It also keeps the quantity, optional take-profit and stop-loss legs with their
 * own order IDs, duration with a good-till date, route, account and trigger source.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class TradeStationOrderInfo
    {
        public string FullSymbol
        {
            get
            {
                // Computed on each read by putting a fixed label in parentheses after Symbol, so
                // "ABC" gives "ABC (label)". A null Symbol leaves nothing before the space.
                return string.Format("{0} ({1})", Symbol, "أس تي سي");
            }
        }
        public string Symbol { get; set; }
        public TradeStationOrderType OrderType { get; set; }
        public TradeStationOrderAction TradeAction { get; set; }
        public double LimitPrice { get; set; } 
        public double StopPrice { get; set; } 
        public TradeStationTrailingStop TrailingStopType { get; set; }
        public double TrailingStopAmount { get; set; }
        public double TrailingStopPercent { get; set; }
        public int Quantity { get; set; }
        public bool UseTakeProfit { get; set; }
        public double TakeProfitPrice { get; set; }
        public string TakeProfitOrderId { get; set; }
        //for stop loss
        public bool UseStopLoss { get; set; }
        public double StopLossPrice { get; set; }
        public string StopLossOrderId { get; set; }
        public TradeStationAddOrderDuration Duration { get; set; }
        public DateTime GTDDate { get; set; }
        public string Route { get; set; }
        public string OrderId { get; set; }
        public string AccountName { get; set; }
        public string TriggeredBy { get; set; }
        /// <summary>
        /// A new order defaults to a Buy Limit with no trailing stop and GTD duration dated at the
        /// current local time, with a fixed route name.
        /// </summary>
        public TradeStationOrderInfo()
        {
            OrderType = TradeStationOrderType.Limit;
            TradeAction = TradeStationOrderAction.Buy;
            TrailingStopType = TradeStationTrailingStop.None;
            Duration = TradeStationAddOrderDuration.GTD;
            GTDDate = DateTime.Now;
            Route = "شركة الراجحي المالية";
        }
    }
}
