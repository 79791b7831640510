/*
 * Holds one serializable decimal estimated order quantity.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexQuantityCanPurchaseInfo
    {
        public decimal EstimatedOrderQty;
    }
}
