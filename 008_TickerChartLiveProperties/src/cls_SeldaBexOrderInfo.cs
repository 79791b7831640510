/*
 * Describes one serializable order with id, symbol, market, quantities, price, expiry, execution
 * type and status. The constructor sets a Buy type and empty symbol strings instead of null. A
 * static helper reports whether an order uses GoodTillDate expiry.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexOrderInfo
    {
		public string OrderID;
		public string Date;
        public SeldaBexOrderType Type;
		public string Symbol;
		public string MarketAbrv;
        public string FullSymbol;
        public string MarketOrderId;
        public string MarketTicketId;
        public int OverallQuantity;
        public int RemainingQuantity;
        public double Price;
        public SeldaBexOrderExpirationType ExpirationType;
        public int ExpirationDays;
        public int VisibleQuantity;
        public int MinQuantity;
        public SeldaBexOrderExecutionType ExecutionType;
        public SeldaBexOrderStatusType StatusType;

        #region Helper Methods
        /// <summary>
        /// Returns true only for GoodTillDate and never reads ExpirationDays. A null order throws
        /// NullReferenceException.
        /// </summary>
        public static bool OrderHasExpiryDay(cls_SeldaBexOrderInfo order)
        {
            return order.ExpirationType == SeldaBexOrderExpirationType.GoodTillDate;
        }

        #endregion

        public cls_SeldaBexOrderInfo()
        {
            Type = SeldaBexOrderType.Buy;
            Symbol = "";
            MarketAbrv = "";
            // FullSymbol is a stored field, not derived from Symbol and MarketAbrv, so code that
            // sets one of them must keep FullSymbol in step.
            FullSymbol = "";
        }
    }
}
