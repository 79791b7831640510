/*
 * Summarizes an order's fills in serializable form: a list of fill items plus a total quantity and
 * average price, both kept as strings.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexOrderDetailsFillDetailsInfo
    {
        /// <summary>
        /// Not created by this class, so the list is null until assigned.
        /// </summary>
        public List<cls_SeldaBexOrderDetailsFillDetailsItemsInfo> Items;
        public string TotalQuantity;
        public string AveragePrice;
    }
}
