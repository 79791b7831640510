/*
 * Holds the filter values for an order search.
 */
using System;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroSearchOrdersRequestInfo
    {
        public string PortfolioNumber { get; set; }
        /// <summary>
        /// Unset enum fields keep their zero value, and PageSize stays 0 unless assigned.
        /// </summary>
        public TickerChartLive_Properties.TalsaTroOrderSide Side { get; set; }
        public TickerChartLive_Properties.TalsaTroOrderStatus Status { get; set; }
        /// <summary>
        /// FromDate is nullable, so leaving it null sets no start date.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public string OrderRefrenceNumber { get; set; }
        public string Symbol { get; set; }
        public string LastItem { get; set; }
        public int PageSize { get; set; }
    }
}
