/*
 * Holds one serializable decimal estimated order quantity; the empty constructor sets nothing.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_NordevioQuantityCanPurchaseInfo
    {
        public decimal EstimatedOrderQty;

        public cls_NordevioQuantityCanPurchaseInfo()
        {
        }
    }
}
