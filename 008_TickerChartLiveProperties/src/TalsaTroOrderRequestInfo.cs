/*
 * Describes one order request: portfolio number, side, symbol, price type and price, quantity and
 * disclosed quantity, time condition, expiry date and a reference number.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class TalsaTroOrderRequestInfo
    {
        public string PortfolioNumber { get; set; }
        public TalsaTroOrderSide Side { get; set; }
        public string Symbol { get; set; }
        public TalsaTroOrderPriceType PriceType { get; set; }
        public double Price { get; set; }
        public int Quantity { get; set; }
        public int DisclosedQuantity { get; set; }
        public TalsaTroTimeParameterType TimeParameterType { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string OrderRefrenceNumber { get; set; }
        /// <summary>
        /// ExpiryDate takes the local clock time at construction. Together with the lines below, a
        /// new request starts as a BUY at MARKET price with DAY validity.
        /// </summary>
        public TalsaTroOrderRequestInfo()
        {
            ExpiryDate = DateTime.Now;
            Side = TalsaTroOrderSide.BUY;
            PriceType = TalsaTroOrderPriceType.MARKET;
            TimeParameterType = TalsaTroTimeParameterType.DAY;
        }
    }
}
