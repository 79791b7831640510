/*
 * Sorts one portfolio's orders into three status groups: outstanding, executed and closed. The
 * constructor keeps the caller's dictionary as All and creates three empty dictionaries. It then
 * runs the grouping once. Nothing regroups later, so orders added to All, or status changes made
 * after construction, do not show up in the three groups. An order whose status matches none of
 * the listed cases stays only in All.
 */
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    public class NordevioOrders
    {
        /// <summary>
        /// Keeps the dictionary handed to the constructor; the other three dictionaries are built
        /// and filled by this class.
        /// </summary>
        Dictionary<string, cls_NordevioOrderInfo> _All;
        Dictionary<string, cls_NordevioOrderInfo> _OutStanding;
        Dictionary<string, cls_NordevioOrderInfo> _Executed;
        Dictionary<string, cls_NordevioOrderInfo> _Closed;

        # region Properties
        /// <summary>
        /// Order Id Used To Identify each order in the Section
        /// </summary>
        public Dictionary<string, cls_NordevioOrderInfo> All
        {
            get { return _All; }
            private set { _All = value; }
        }

        /// <summary>
        /// Orders Placed which Is not closed NOR executed
        /// </summary>
        public Dictionary<string, cls_NordevioOrderInfo> OutStanding
        {
            get { return _OutStanding; }
            private set { _OutStanding = value; }
        }

        /// <summary>
        /// Orders That Has Been Executed
        /// </summary>
        public Dictionary<string, cls_NordevioOrderInfo> Executed
        {
            get { return _Executed; }
            private set { _Executed = value; }
        }

        public Dictionary<string, cls_NordevioOrderInfo> Closed
        {
            get { return _Closed; }
            private set { _Closed = value; }
        }
        #endregion

        public NordevioOrders(Dictionary<string, cls_NordevioOrderInfo> portfolioAllOrders)
        {
            // Assigns the caller's dictionary reference rather than a copy, so later edits through
            // either reference affect All but never the three groups.
            All = portfolioAllOrders;
            OutStanding = new Dictionary<string, cls_NordevioOrderInfo>();
            Executed = new Dictionary<string, cls_NordevioOrderInfo>();
            Closed = new Dictionary<string, cls_NordevioOrderInfo>();
            // Must come after the three dictionaries are created, because the grouping calls Add
            // on each of them.
            GroupOrdersAccordingOrderStatus();
        }

        void GroupOrdersAccordingOrderStatus()
        {
            // A null portfolioAllOrders makes this loop throw NullReferenceException.
            foreach (var order in All.Values)
            {
                switch (order.StatusType)
                {
                    case NordevioOrderStatusType.OPEN:
                    case NordevioOrderStatusType.New:
                    case NordevioOrderStatusType.Open:
                    case NordevioOrderStatusType.PartiallyExecuted:
                    case NordevioOrderStatusType.ActivePurchaseOrSaleEquityInternetOrder:
                        // Keys by order.Id, not by the key the order has in All. A repeated Id
                        // throws ArgumentException from Add, and a null Id throws
                        // ArgumentNullException.
                        OutStanding.Add(order.Id, order);
                        break;
                    case NordevioOrderStatusType.StopOrCancelled:
                    case NordevioOrderStatusType.CancelRemainingQuantityForPartialExecution:
                    case NordevioOrderStatusType.Cancelled:
                    case NordevioOrderStatusType.Rejected:
                    case NordevioOrderStatusType.CancelledPurchaseOrSaleEquityOrder:
                    case NordevioOrderStatusType.Expired:
                    case NordevioOrderStatusType.PartiallyFilledCancelled:
                    case NordevioOrderStatusType.PartiallyFilledExpired:
                    case NordevioOrderStatusType.ExecutedRejected:
                    case NordevioOrderStatusType.PartiallyFilledRejected:
                        Closed.Add(order.Id, order);
                        break;
                    case NordevioOrderStatusType.BackOfficeExecution:
                    case NordevioOrderStatusType.FrontEndExecution:
                    case NordevioOrderStatusType.OrderAlreadyPartiallyExecuted:
                    case NordevioOrderStatusType.Executed:
                    case NordevioOrderStatusType.FullyExecutedInternetOrder:
                    case NordevioOrderStatusType.PartiallyExecutedInternetOrder:
                    case NordevioOrderStatusType.BackOfficeExecutedOrder:
                        Executed.Add(order.Id, order);
                        break;
                    // Statuses not named above are skipped, so such orders appear only in All.
                    default:
                        break;
                }
            }
        }
    }
}
