/*
 * Carries every field of one order as plain settable properties: identity, side, quantity, price,
 * validity, fees, fill state, permissions, currencies, VAT and its list of executions. The class
 * computes and checks nothing, so consumers must keep related fields consistent themselves.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroOrderDetailsInfo
    {
        public string OrderRefrenceNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string PortfolioNumber { get; set; }
        public string ExchangeOrderNumber { get; set; }
        public DateTime OrderDate { get; set; }
        public TickerChartLive_Properties.TalsaTroOrderSide Side { get; set; }
        public string Symbol { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// PriceType is independent of Price, and nothing here clears or checks Price for any price
        /// type.
        /// </summary>
        public TickerChartLive_Properties.TalsaTroOrderPriceType PriceType { get; set; }
        public double Price { get; set; }
        public TickerChartLive_Properties.TalsaTroTimeParameterType TimeParameterType { get; set; }
        /// <summary>
        /// When ExpiredDate is never set it stays DateTime.MinValue, which may need handling apart
        /// from real dates.
        /// </summary>
        public DateTime ExpiredDate { get; set; }
        public string ExecutionInst { get; set; }
        public int MinimumQuantity { get; set; }
        public int DisclosedQuantity { get; set; }
        public string OrderOption { get; set; }
        public double TotalValue { get; set; }
        public double Commission { get; set; }
        public double NetOrderValue { get; set; }
        /// <summary>
        /// FillQuantity and PendingQuantity are set separately, and no code here ties their sum to
        /// Quantity.
        /// </summary>
        public int FillQuantity { get; set; }
        public int PendingQuantity { get; set; }
        public double AveragePrice { get; set; }
        public TickerChartLive_Properties.TalsaTroOrderStatus Status { get; set; }
        public string OrderStatusDescription { get; set; }
        /// <summary>
        /// These three flags are plain values that no code here derives from Status.
        /// </summary>
        public bool IsChangeAllowed { get; set; }
        public bool IsCancelAllowed { get; set; }
        public bool IsDeleteAllowed { get; set; }
        public string OrderChannel { get; set; }
        public string OrderSubChannel { get; set; }
        public string Exchange { get; set; }
        public string ExchangeDescription { get; set; }
        public string Broker { get; set; }
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// ExchangeRate is a string, unlike the numeric amounts, so it must be parsed before use in
        /// arithmetic.
        /// </summary>
        public string ExchangeRate { get; set; }
        public string TransationCurrency { get; set; }
        public string SettlementCurrency { get; set; }
        public string SubMarket { get; set; }
        public string RejectedReason { get; set; }
        public double VATSourceAmount { get; set; }
        public double VATAmount { get; set; }
        public double VATPercentage { get; set; }
        public string VATText { get; set; }
        /// <summary>
        /// No initializer exists, so ExecutionDetails is null until assigned and must be checked
        /// before enumerating.
        /// </summary>
        public List<TalsaTroOrderExecutionDetails> ExecutionDetails { get; set; }
    }
}
