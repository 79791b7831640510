/*
 * Plain data holders for broker trading: one order with its quantities, prices, fees, permissions
 * and execution details, a page of order search results, and one portfolio account. The service
 * layer builds order requests from these objects, keys watchlists by portfolio number and reads
 * status and reference fields to classify and look up orders.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroOrderInfo
    {
        public string PortfolioNumber { get; set; }
        public string ExchangeReferenceNumber { get; set; }
        public DateTime OrderDate { get; set; }
        public TickerChartLive_Properties.TalsaTroOrderSide Side { get; set; }
        public string Symbol { get; set; }
        public TickerChartLive_Properties.TalsaTroOrderPriceType PriceType { get; set; }
        public TickerChartLive_Properties.TalsaTroTimeParameterType TimeParameterType { get; set; }
        /// <summary>
        /// CreateNewOrder treats the default DateTime value as "no expiry set" and uses the current
        /// time in that case.
        /// </summary>
        public DateTime ExpiredDate { get; set; }
        public string ExecutionInst { get; set; }
        public string OrderOption { get; set; }
        public string OriginalStatus { get; set; }
        /// <summary>
        /// ConvertOrderStatusToMyOrderStatus reads this to place the order in the History, Active
        /// or All bucket.
        /// </summary>
        public TickerChartLive_Properties.TalsaTroOrderStatus Status { get; set; }
        /// <summary>
        /// Serves as the lookup key for GetOrderDetails and GetOpenInfo, and is copied into edit
        /// requests built from this order.
        /// </summary>
        public string OrderRefrenceNumber { get; set; }
        public string CustomerNumber { get; set; }
        public int Quantity { get; set; }
        public int PendingQuantity { get; set; }
        public int FillQuantity { get; set; }
        public int MinimumQuantity { get; set; }
        public string ExchangeOrderNumber { get; set; }
        public int DisclosedQuantity { get; set; }
        public double TotalValue { get; set; }
        public double Commission { get; set; }
        public double NetOrderValue { get; set; }
        public double AveragePrice { get; set; }
        public string ExchangeRate { get; set; }
        public double Price { get; set; }
        public string OrderStatusDescription { get; set; }
        public bool IsChangeAllowed { get; set; }
        public bool IsCancelAllowed { get; set; }
        public bool IsDeleteAllowed { get; set; }
        public string OrderChannel { get; set; }
        public string OrderSubChannel { get; set; }
        public string Exchange { get; set; }
        public string ExchangeDescription { get; set; }
        public string Broker { get; set; }
        public DateTime LastUpdate { get; set; }
        public string TransationCurrency { get; set; }
        public string SettlementCurrency { get; set; }
        public string SubMarket { get; set; }
        public string RejectedReason { get; set; }
        public double VATSourceAmount { get; set; }
        public double VATAmount { get; set; }
        public double VATPercentage { get; set; }
        public string VATText { get; set; }
        /// <summary>
        /// The constructor leaves this list unset, so it stays null until assigned.
        /// </summary>
        public List<TalsaTroOrderExecutionDetails> ExecutionDetails { get; set; }

        public TalsaTroOrderInfo()
        {
        }
    }

    public class TalsaTroOrdersSearchResultInfo
    {
        public List<TalsaTroOrderInfo> Orders { get; set; }
        public string LastItem { get; set; }

        public TalsaTroOrdersSearchResultInfo()
        {
            // Orders starts as an empty list, so callers can add or enumerate without a null
            // check; LastItem is not set here.
            Orders = new List<TalsaTroOrderInfo>();
        }
    }

    public class TalsaTroPortfolioInfo
    {
        /// <summary>
        /// GetPortfolioName combines this with the portfolio number through
        /// AppStrings.PortfolioNumberFormat to build the display name.
        /// </summary>
        public string CustomerNumber { get; set; }
        /// <summary>
        /// The service also uses this value as the portfolio's watchlist id and as the buy-screen
        /// default portfolio.
        /// </summary>
        public string PortfolioNumber { get; set; }
        public string PortfolioName { get; set; }
        public string AccountCurrency { get; set; }
        public string AccountCurrencyDiscription { get; set; }
        public string AccountType { get; set; }
        public string AccountStatus { get; set; }
        public string AccountStatusDescription { get; set; }

        public TalsaTroPortfolioInfo()
        {
        }
    }
}
