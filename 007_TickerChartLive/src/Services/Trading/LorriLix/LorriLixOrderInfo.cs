/*
 * Represents one order as a mutable record of identifiers, symbol, side, quantities, price, dates,
 * status, execution settings, rejection text, monetary totals and permission flags. Every property
 * is a direct get/set over its own field, with no validation, derivation or change notification,
 * so the object only mirrors what a caller assigned. Quantities, values and flags are independent,
 * and updating one never adjusts another. Only the implicit parameterless constructor exists, so
 * an instance starts empty and is filled property by property.
 */
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixOrderInfo
    {
        /// <summary>
        /// String fields such as portfolioNumber, orderId, symbol and executionInst are null until
        /// assigned; PortfolioNumber shares its name and type with the portfolio class, but no link
        /// between the two is kept here.
        /// </summary>
        private string portfolioNumber;
        private string account;
        private string orderId;
        private string orderClordId;
        private string symbol;
        private LorriLixOrderSide side;
        /// <summary>
        /// No relation among quantity, remainingQuantity and fillQuantity is enforced: for an order
        /// of 100 with 30 filled, setting FillQuantity to 30 leaves RemainingQuantity at whatever
        /// was last assigned, not 70.
        /// </summary>
        private int quantity;
        private int remainingQuantity;
        private int fillQuantity;
        private double price;
        /// <summary>
        /// Both dates are value types that default to DateTime.MinValue, so an order with no expiry
        /// assigned reports MinValue rather than null.
        /// </summary>
        private DateTime orderDate;
        private DateTime expiredDate;
        /// <summary>
        /// The three enum fields default to numeric value 0, whether or not a member is defined for
        /// it.
        /// </summary>
        private LorriLixOrderStatus status;
        private LorriLixOrderPriceType priceType;
        private string executionInst;
        /// <summary>
        /// minimumQuantity and maxFloor are plain ints with no check against quantity, so a minimum
        /// larger than the order size is stored as given.
        /// </summary>
        private int minimumQuantity;
        private int maxFloor;
        private LorriLixTimeParameterType timeParameterType;
        private string rejectedReason;
        /// <summary>
        /// commission, totalValue and netOrderValue are stored as given, and none is computed from
        /// Price and Quantity, so 10 shares at 5.0 do not yield a TotalValue of 50 unless a caller
        /// sets it.
        /// </summary>
        private double commission;
        private double totalValue;
        private double netOrderValue;
        /// <summary>
        /// Both flags start false, so a new instance reports that the order can be neither changed
        /// nor cancelled until they are set.
        /// </summary>
        private bool isChangeAllowed;
        private bool isCancelAllowed;
        /// <summary>
        /// text and rejectedReason are separate strings; setting one leaves the other untouched.
        /// </summary>
        private string text;
        public string PortfolioNumber
        {
            get
            {
                return this.portfolioNumber;
            }
            set
            {
                this.portfolioNumber = value;
            }
        }

        public string Account
        {
            get
            {
                return this.account;
            }
            set
            {
                this.account = value;
            }
        }

        public string OrderId
        {
            get
            {
                return this.orderId;
            }
            set
            {
                this.orderId = value;
            }
        }

        public string OrderClordId
        {
            get
            {
                return this.orderClordId;
            }
            set
            {
                this.orderClordId = value;
            }
        }

        public string Symbol
        {
            get
            {
                return this.symbol;
            }
            set
            {
                this.symbol = value;
            }
        }

        public LorriLixOrderSide Side
        {
            get
            {
                return this.side;
            }
            set
            {
                this.side = value;
            }
        }

        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }

        public int RemainingQuantity
        {
            get
            {
                return this.remainingQuantity;
            }
            set
            {
                this.remainingQuantity = value;
            }
        }

        public int FillQuantity
        {
            get
            {
                return this.fillQuantity;
            }
            set
            {
                this.fillQuantity = value;
            }
        }

        public double Price
        {
            get
            {
                return this.price;
            }
            set
            {
                this.price = value;
            }
        }

        public DateTime OrderDate
        {
            get
            {
                return this.orderDate;
            }
            set
            {
                this.orderDate = value;
            }
        }

        public DateTime ExpiredDate
        {
            get
            {
                return this.expiredDate;
            }
            set
            {
                this.expiredDate = value;
            }
        }

        public LorriLixOrderStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public LorriLixOrderPriceType PriceType
        {
            get
            {
                return this.priceType;
            }
            set
            {
                this.priceType = value;
            }
        }

        public string ExecutionInst
        {
            get
            {
                return this.executionInst;
            }
            set
            {
                this.executionInst = value;
            }
        }

        public int MinimumQuantity
        {
            get
            {
                return this.minimumQuantity;
            }
            set
            {
                this.minimumQuantity = value;
            }
        }

        public int MaxFloor
        {
            get
            {
                return this.maxFloor;
            }
            set
            {
                this.maxFloor = value;
            }
        }

        public LorriLixTimeParameterType TimeParameterType
        {
            get
            {
                return this.timeParameterType;
            }
            set
            {
                this.timeParameterType = value;
            }
        }

        public string RejectedReason
        {
            get
            {
                return this.rejectedReason;
            }
            set
            {
                this.rejectedReason = value;
            }
        }

        public double Commission
        {
            get
            {
                return this.commission;
            }
            set
            {
                this.commission = value;
            }
        }

        public double TotalValue
        {
            get
            {
                return this.totalValue;
            }
            set
            {
                this.totalValue = value;
            }
        }

        public double NetOrderValue
        {
            get
            {
                return this.netOrderValue;
            }
            set
            {
                this.netOrderValue = value;
            }
        }

        public bool IsChangeAllowed
        {
            get
            {
                return this.isChangeAllowed;
            }
            set
            {
                this.isChangeAllowed = value;
            }
        }

        public bool IsCancelAllowed
        {
            get
            {
                return this.isCancelAllowed;
            }
            set
            {
                this.isCancelAllowed = value;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
    }
}
