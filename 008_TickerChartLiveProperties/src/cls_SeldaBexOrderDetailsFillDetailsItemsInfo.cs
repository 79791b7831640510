/*
 * Holds one serializable fill row whose extension, ticket id, quantity and price are all strings,
 * not parsed numbers.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexOrderDetailsFillDetailsItemsInfo
    {
        public string OrderExtension;
        public string MarketTicketID;
        public string Quantity;
        public string Price;
    }
}
