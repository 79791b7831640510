/*
 * Carries one execution report for an order as mutable fields behind plain get/set properties. No
 * property validates or derives anything, so the object holds exactly what a caller last assigned.
 * Only the implicit parameterless constructor exists, so an instance is filled field by field
 * after it is created.
 */
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixOrderExecutionInfo
    {
        /// <summary>
        /// The string fields account, clOrderId, orderId and reason are null until set, so code
        /// reading these properties must handle null as well as empty text.
        /// </summary>
        private string account;
        private string clOrderId;
        private string orderId;
        /// <summary>
        /// DateTime is a value type, so a date that was never set reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// The enum fields status and side default to numeric value 0, whether or not a member is
        /// defined for it.
        /// </summary>
        private LorriLixOrderStatus status;
        private LorriLixOrderSide side;
        private double price;
        /// <summary>
        /// Quantities are int, so values above 2,147,483,647 cannot be held, and the setters
        /// neither clamp nor check sign; RemainingQuantity is not recomputed when Quantity or
        /// LastQuantity changes.
        /// </summary>
        private int quantity;
        private int remainingQuantity;
        private int minQuantity;
        private int maxFloor;
        /// <summary>
        /// LastQuantity and LastPrice are kept apart from Quantity and Price, and nothing here ties
        /// them together: recording a fill of 100 at 10.5 leaves Price and Quantity unchanged.
        /// </summary>
        private int lastQuantity;
        private double lastPrice;
        private string reason;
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

        public string ClOrderId
        {
            get
            {
                return this.clOrderId;
            }
            set
            {
                this.clOrderId = value;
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

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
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

        public int MinQuantity
        {
            get
            {
                return this.minQuantity;
            }
            set
            {
                this.minQuantity = value;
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

        public int LastQuantity
        {
            get
            {
                return this.lastQuantity;
            }
            set
            {
                this.lastQuantity = value;
            }
        }

        public double LastPrice
        {
            get
            {
                return this.lastPrice;
            }
            set
            {
                this.lastPrice = value;
            }
        }

        public string Reason
        {
            get
            {
                return this.reason;
            }
            set
            {
                this.reason = value;
            }
        }
    }
}
