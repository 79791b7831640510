/*
 * Carries one order-modification request: identifying strings for customer, order, portfolio and
 * branch, then pairs of fields that keep each order attribute's original value beside its
 * requested value. Every property passes straight through to its field, so the class enforces no
 * relationship between the two sides of a pair. Any comparison or change detection is left to the
 * code that reads it.
 */
using System;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELModifyOrderRequestInfo
    {
        private String gbsCustomerCode;
        private String gbsOrderNumber;
        private String portfolioId;
        private String securityAccountBranchCode;
        /// <summary>
        /// Each Original/unprefixed pair lets a reader compare the current order with the requested
        /// one. The enum types are written with the full TickerChartLive_Properties prefix because
        /// this file imports only System.
        /// </summary>
        private TickerChartLive_Properties.CYVIVELOrderPriceType originalPriceType;
        private TickerChartLive_Properties.CYVIVELOrderPriceType priceType;
        /// <summary>
        /// Limit prices are nullable, so an order without a limit price can hold null instead of 0.
        /// </summary>
        private Double? originalLimitPrice;
        private Double? limitPrice;
        /// <summary>
        /// The quantities are non-nullable ints that default to 0. The Discolsed quantities below
        /// may be null when no value is given.
        /// </summary>
        private int originalQuantity;
        private int quantity;
        private int? originalDiscolsedQuantity;
        private int? discolsedQuantity;
        private TickerChartLive_Properties.CYVIVELTimeParameterType originalTimeParameterType;
        private TickerChartLive_Properties.CYVIVELTimeParameterType timeParameterType;
        /// <summary>
        /// Both expiry dates are nullable, so an order with no expiry keeps null on either side of
        /// the pair.
        /// </summary>
        private DateTime? originalExpiryDate;
        private DateTime? expiryDate;

        public string GBSCustomerCode { get => gbsCustomerCode; set => gbsCustomerCode = value; }
        public string GBSOrderNumber { get => gbsOrderNumber; set => gbsOrderNumber = value; }
        public string PortfolioId { get => portfolioId; set => portfolioId = value; }
        public string SecurityAccountBranchCode { get => securityAccountBranchCode; set => securityAccountBranchCode = value; }
        public TickerChartLive_Properties.CYVIVELOrderPriceType OriginalPriceType { get => originalPriceType; set => originalPriceType = value; }
        public TickerChartLive_Properties.CYVIVELOrderPriceType PriceType { get => priceType; set => priceType = value; }
        public double? OriginalLimitPrice { get => originalLimitPrice; set => originalLimitPrice = value; }
        public double? LimitPrice { get => limitPrice; set => limitPrice = value; }
        public int OriginalQuantity { get => originalQuantity; set => originalQuantity = value; }
        public int Quantity { get => quantity; set => quantity = value; }
        public int? OriginalDiscolsedQuantity { get => originalDiscolsedQuantity; set => originalDiscolsedQuantity = value; }
        public int? DiscolsedQuantity { get => discolsedQuantity; set => discolsedQuantity = value; }
        public TickerChartLive_Properties.CYVIVELTimeParameterType OriginalTimeParameterType { get => originalTimeParameterType; set => originalTimeParameterType = value; }
        public TickerChartLive_Properties.CYVIVELTimeParameterType TimeParameterType { get => timeParameterType; set => timeParameterType = value; }
        public DateTime? OriginalExpiryDate { get => originalExpiryDate; set => originalExpiryDate = value; }
        public DateTime? ExpiryDate { get => expiryDate; set => expiryDate = value; }
    }
}
