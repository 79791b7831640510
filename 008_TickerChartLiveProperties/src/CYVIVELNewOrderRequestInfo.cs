/*
 * Carries the fields of one new order request: customer code, order number, portfolio, symbol,
 * buy/sell sign, price type and limit price, quantities, and validity settings. Three flags say
 * whether quantity, price and expiry may be edited.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class CYVIVELNewOrderRequestInfo
    {
        public string GBSCustomerCode { get; set; }
        public string GBSOrderNumber { get; set; }
        public string PortfolioId { get; set; }
        public string SymbolWithoutAbrv { get; set; }
        public string Symbol { get; set; }
        public CYVIVELOrderSign OrderSign { get; set; }
        public CYVIVELOrderPriceType OrderPriceType { get; set; }
        public double LimitPrice { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Null until a disclosed quantity is assigned, and MinimumFillQuantity behaves the same
        /// way.
        /// </summary>
        public Nullable<int> DiscolsedQuantity { get; set; }
        public Nullable<int> MinimumFillQuantity { get; set; }
        public CYVIVELTimeParameterType TimeParameterType { get; set; }
        public CYVIVELGoodTillDateOrderType GoodTillDateOrderType { get; set; }
        public int ExpiryDays { get; set; }
        public DateTime GoodTillDate { get; set; }
        public bool QuantityCanBeChanged { get; set; }
        public bool PriceCanBeModified { get; set; }
        public bool ExpiryDateCanBeModified { get; set; }
        /// <summary>
        /// Only the three edit flags get defaults here. Strings stay null, numbers zero and
        /// GoodTillDate at DateTime.MinValue until they are set.
        /// </summary>
        public CYVIVELNewOrderRequestInfo()
        {
            QuantityCanBeChanged = true;
            PriceCanBeModified = true;
            ExpiryDateCanBeModified = true;
        }
    }
}
