/*
 * Holds the details of one order as a plain mutable record. It covers amounts, fees, quantities,
 * prices, status and expiry values, plus an array of cls_NordevioOrderDetailsActionInfo entries
 * for the order's actions. Every property directly gets and sets its own private field, with no
 * validation, conversion or change notification. Keeping related values such as Quantity,
 * FilledQuantity and RemainedQuantity consistent is left to whoever fills the object. There is no
 * constructor, so a new instance has zero numbers, null strings, a null array, DateTime.MinValue
 * dates and each enum at its zero value until set.
 */
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.Nordevio
{
    public class NordevioOrderDetailsInfo
    {
        private double averagePrice;
        private double collectedFees;
        private DateTime date;
        private double dealAmount;
        private double estimatedFees;
        private string exchangeCode;
        private double executedAmount;
        private NordevioOrderExecutionType executionType;
        private NordevioOrderFillType fillType;
        private int filledQuantity;
        /// <summary>
        /// Unlike the other quantity fields this one is a string, so it holds whatever text is
        /// assigned and is never parsed or compared as a number here.
        /// </summary>
        private string minQuantity;
        private double netAmount;
        private double netAmountAccountCurrency;
        private NordevioOrderType orderSide;
        private NordevioOrderStatusType orderStatus;
        private string portfolio;
        private int quantity;
        /// <summary>
        /// Stored independently of quantity and filledQuantity and never recomputed: with Quantity
        /// 100 and FilledQuantity 40 it stays at whatever was assigned rather than becoming 60.
        /// </summary>
        private int remainedQuantity;
        private double requestedPrice;
        private int discloseQuantity;
        private double stopPrice;
        private string symbol;
        private string userId;
        private NordevioOrderExpirationType validTill;
        /// <summary>
        /// Kept alongside validTill with no link between the two, so a date is held whatever the
        /// expiration type is, and it stays DateTime.MinValue until assigned.
        /// </summary>
        private DateTime validTillDate;
        private double blockedAmount;
        private string cashAccountName;
        private double vatAmountEqu;
        private double execVatEqu;
        private string vatIdNo;
        /// <summary>
        /// Null until Actions is assigned, so readers must check for null before iterating.
        /// </summary>
        private cls_NordevioOrderDetailsActionInfo[] actions;

        public double AveragePrice
        {
            get => this.averagePrice;

            set => this.averagePrice = value;
        }

        public double CollectedFees
        {
            get => this.collectedFees;

            set => this.collectedFees = value;
        }

        public DateTime Date
        {
            get => this.date;

            set => this.date = value;
        }

        public double DealAmount
        {
            get => this.dealAmount;

            set => this.dealAmount = value;
        }

        public double EstimatedFees
        {
            get => this.estimatedFees;

            set => this.estimatedFees = value;
        }

        public string ExchangeCode
        {
            get => this.exchangeCode;

            set => this.exchangeCode = value;
        }

        public double ExecutedAmount
        {
            get => this.executedAmount;

            set => this.executedAmount = value;
        }

        public NordevioOrderExecutionType ExecutionType
        {
            get => this.executionType;

            set => this.executionType = value;
        }

        public NordevioOrderFillType FillType
        {
            get => this.fillType;

            set => this.fillType = value;
        }

        public int FilledQuantity
        {
            get => this.filledQuantity;

            set => this.filledQuantity = value;
        }

        public string MinQuantity
        {
            get => this.minQuantity;

            set => this.minQuantity = value;
        }

        public double NetAmount
        {
            get => this.netAmount;

            set => this.netAmount = value;
        }

        public double NetAmountAccountCurrency
        {
            get => this.netAmountAccountCurrency;

            set => this.netAmountAccountCurrency = value;
        }

        public NordevioOrderType OrderSide
        {
            get => this.orderSide;

            set => this.orderSide = value;
        }

        public NordevioOrderStatusType OrderStatus
        {
            get => this.orderStatus;

            set => this.orderStatus = value;
        }

        public string Portfolio
        {
            get => this.portfolio;

            set => this.portfolio = value;
        }

        public int Quantity
        {
            get => this.quantity;

            set => this.quantity = value;
        }

        public int RemainedQuantity
        {
            get => this.remainedQuantity;

            set => this.remainedQuantity = value;
        }

        public double RequestedPrice
        {
            get => this.requestedPrice;

            set => this.requestedPrice = value;
        }

        public int DiscloseQuantity
        {
            get => this.discloseQuantity;

            set => this.discloseQuantity = value;
        }

        public double StopPrice
        {
            get => this.stopPrice;

            set => this.stopPrice = value;
        }

        public string Symbol
        {
            get => this.symbol;

            set => this.symbol = value;
        }

        public string UserId
        {
            get => this.userId;

            set => this.userId = value;
        }

        public NordevioOrderExpirationType ValidTill
        {
            get => this.validTill;

            set => this.validTill = value;
        }

        public DateTime ValidTillDate
        {
            get => this.validTillDate;

            set => this.validTillDate = value;
        }

        public double BlockedAmount
        {
            get => this.blockedAmount;

            set => this.blockedAmount = value;
        }

        public string CashAccountName
        {
            get => this.cashAccountName;

            set => this.cashAccountName = value;
        }

        /// <summary>
        /// The property names here differ in casing from their fields (vatAmountEqu, execVatEqu,
        /// vatIdNo); the stored values are the same, which matters when searching or binding by
        /// name.
        /// </summary>
        public double VATAmountEqu
        {
            get => this.vatAmountEqu;

            set => this.vatAmountEqu = value;
        }

        public double ExecVATequ
        {
            get => this.execVatEqu;

            set => this.execVatEqu = value;
        }

        public string VATidno
        {
            get => this.vatIdNo;

            set => this.vatIdNo = value;
        }

        /// <summary>
        /// Returns the same array instance that was assigned, not a copy, so changing an element
        /// through this getter changes the order's stored actions too.
        /// </summary>
        public cls_NordevioOrderDetailsActionInfo[] Actions
        {
            get => this.actions;

            set => this.actions = value;
        }
    }
}
