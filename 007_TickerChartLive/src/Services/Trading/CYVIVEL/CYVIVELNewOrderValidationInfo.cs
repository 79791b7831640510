/*
 * Gathers the data for validating a new order. It holds the order's own terms (symbol, quantity,
 * sign, price type, limit price, time parameters), the account context (portfolio, buying power,
 * market-open flag, exchange rate), computed money amounts and a list of warning strings. All
 * properties are plain field pass-throughs with no checks, so consistency between the amounts is
 * up to whoever fills the object.
 */
using System;
using System.Collections.Generic;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELNewOrderValidationInfo
    {
        private String referrer;
        private String symbol;
        private String portfolioId;
        private Double exchangeRate;
        private Boolean isMarketOpen;
        private double buyingPower;
        private double netAmount;
        private double estimatedTotalAmount;
        private double estimatedCommission;
        private double fees;
        private double vat;
        private Int32 quantity;
        private CYVIVELOrderSign orderSign;
        private CYVIVELOrderPriceType orderLimitPriceType;
        /// <summary>
        /// Unlike in the modify request, LimitPrice here is a non-nullable double, so an unset
        /// price reads as 0 rather than null.
        /// </summary>
        private double limitPrice;
        private CYVIVELTimeParameterType timeParameterType;
        /// <summary>
        /// ValidFrom and ExpiryDate are nullable, so an order without dates keeps them null.
        /// </summary>
        private DateTime? validFrom;
        private DateTime? expiryDate;
        /// <summary>
        /// Starts null until assigned, because the class never creates the list. Readers should
        /// check for null before iterating.
        /// </summary>
        private List<String> warningMessages;
        /// <summary>
        /// Typed as a nullable double here, while the modify request stores the same-named value as
        /// a nullable int.
        /// </summary>
        private Double? discolsedQuantity;

        public String Referrer { get => referrer; set => referrer = value; }
        public String Symbol { get => symbol; set => symbol = value; }
        public String PortfolioId { get => portfolioId; set => portfolioId = value; }
        public Double ExchangeRate { get => exchangeRate; set => exchangeRate = value; }
        public Boolean IsMarketOpen { get => isMarketOpen; set => isMarketOpen = value; }
        public double BuyingPower { get => buyingPower; set => buyingPower = value; }
        public double NetAmount { get => netAmount; set => netAmount = value; }
        public double EstimatedTotalAmount { get => estimatedTotalAmount; set => estimatedTotalAmount = value; }
        public double EstimatedCommission { get => estimatedCommission; set => estimatedCommission = value; }
        public double Fees { get => fees; set => fees = value; }
        public double VAT { get => vat; set => vat = value; }
        public Int32 Quantity { get => quantity; set => quantity = value; }
        public CYVIVELOrderSign OrderSign { get => orderSign; set => orderSign = value; }
        public CYVIVELOrderPriceType OrderLimitPriceType { get => orderLimitPriceType; set => orderLimitPriceType = value; }
        public double LimitPrice { get => limitPrice; set => limitPrice = value; }
        public CYVIVELTimeParameterType TimeParameterType { get => timeParameterType; set => timeParameterType = value; }
        public DateTime? ValidFrom { get => validFrom; set => validFrom = value; }
        public DateTime? ExpiryDate { get => expiryDate; set => expiryDate = value; }
        public List<string> WarningMessages { get => warningMessages; set => warningMessages = value; }
        public Double? DiscolsedQuantity { get => discolsedQuantity; set => discolsedQuantity = value; }
    }
}
