/*
 * Holds one serializable order record as public fields. NordevioOrders groups these records by
 * StatusType and keys them by Id. The constructor defaults to a Buy limit order, Day expiry, New
 * status and Void last action. An order left unpopulated therefore lands in the OutStanding group.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_NordevioOrderInfo
    {
        public string Id;
        public NordevioOrderType Type;
        public string PortfolioNumber;
        public string Symbol;
        public string ExchangeCode;
        public DateTime Date;
        public NordevioOrderExecutionType ExecutionType;
        public int Quantity;
        public int DiscloseQuantity;
        public int ExecutedQuantity;
        public double Price;
        public NordevioOrderExpirationType ExpirationType;
        public DateTime ExpirationTillDate;
        /// <summary>
        /// Decides the group in NordevioOrders; LastActionStatusType plays no part in that
        /// grouping.
        /// </summary>
        public NordevioOrderStatusType StatusType;
        public NordevioOrderLastActionStatusType LastActionStatusType;

        public cls_NordevioOrderInfo()
        {
            Type = NordevioOrderType.Buy;
            ExecutionType = NordevioOrderExecutionType.Limit;
            ExpirationType = NordevioOrderExpirationType.Day;
            StatusType = NordevioOrderStatusType.New;
            LastActionStatusType = NordevioOrderLastActionStatusType.Void;
        }
    }
}
