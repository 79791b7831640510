/*
 * Describes one order as stored fields: its number, insertion date, portfolio, symbol, side, price
 * type and limit price, three quantities, status, time parameter and expiry. It also holds
 * optional minimum and disclosed quantities and five flags about what may be done with the order.
 * No member computes or checks anything, so every value is exactly what was last assigned.
 */
using System;

using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELOrderInfo
    {
        private string mGBSOrderNumber;
        /// <summary>
        /// This class neither converts nor checks the DateTime, so its Kind and time zone are
        /// whatever the assigned value carried.
        /// </summary>
        private DateTime mInsertionDate;
        private string mPortfolioId;
        private string mSymbol;
        private CYVIVELOrderSign mOrderSignType;
        private CYVIVELOrderPriceType mPriceType;
        /// <summary>
        /// LimitPrice is nullable, so an order can carry no limit price at all, as distinct from a
        /// price of 0.
        /// </summary>
        private double? mLimitPrice;
        /// <summary>
        /// Quantity, RemainingQuantity and ExecutedQuantity are not kept in step, and setting one
        /// leaves the others unchanged. An order of 100 with 40 executed shows 60 remaining only if
        /// 60 is assigned as well.
        /// </summary>
        private int mQuantity;
        private int mRemainingQuantity;
        private int mExecutedQuantity;
        private CYVIVELOrderStatus mOrderStatus;
        private CYVIVELTimeParameterType mTimeParameter;
        /// <summary>
        /// ExpiryDate, MinimumQuantity and DisclosedQuantity are nullable and stay null until set.
        /// </summary>
        private DateTime? mExpiryDate;
        private int? mMinimumQuantity;
        private int? mDisclosedQuantity;
        /// <summary>
        /// IsOpen and the four permission flags below start false and are independent of
        /// OrderStatus, so changing the status does not update them.
        /// </summary>
        private bool mIsOpen;
        private bool mCanBeAnnulled;
        private bool mQuantityCanBeChanged;
        private bool mPriceCanBeModified;
        private bool mExpiryDateCanBeModified;

        public string GBSOrderNumber
        {
            get { return mGBSOrderNumber; }
            set { mGBSOrderNumber = value; }
        }

        public DateTime InsertionDate
        {
            get { return mInsertionDate; }
            set { mInsertionDate = value; }
        }

        public string PortfolioId
        {
            get { return mPortfolioId; }
            set { mPortfolioId = value; }
        }

        public string Symbol
        {
            get { return mSymbol; }
            set { mSymbol = value; }
        }

        public CYVIVELOrderSign OrderSignType
        {
            get { return mOrderSignType; }
            set { mOrderSignType = value; }
        }

        public CYVIVELOrderPriceType PriceType
        {
            get { return mPriceType; }
            set { mPriceType = value; }
        }

        public double? LimitPrice
        {
            get { return mLimitPrice; }
            set { mLimitPrice = value; }
        }

        public int Quantity
        {
            get { return mQuantity; }
            set { mQuantity = value; }
        }

        public int RemainingQuantity
        {
            get { return mRemainingQuantity; }
            set { mRemainingQuantity = value; }
        }

        public int ExecutedQuantity
        {
            get { return mExecutedQuantity; }
            set { mExecutedQuantity = value; }
        }

        public CYVIVELOrderStatus OrderStatus
        {
            get { return mOrderStatus; }
            set { mOrderStatus = value; }
        }

        public CYVIVELTimeParameterType TimeParameter
        {
            get { return mTimeParameter; }
            set { mTimeParameter = value; }
        }

        public DateTime? ExpiryDate
        {
            get { return mExpiryDate; }
            set { mExpiryDate = value; }
        }

        public int? MinimumQuantity
        {
            get { return mMinimumQuantity; }
            set { mMinimumQuantity = value; }
        }

        public int? DisclosedQuantity
        {
            get { return mDisclosedQuantity; }
            set { mDisclosedQuantity = value; }
        }

        public bool IsOpen
        {
            get { return mIsOpen; }
            set { mIsOpen = value; }
        }

        public bool CanBeAnnulled
        {
            get { return mCanBeAnnulled; }
            set { mCanBeAnnulled = value; }
        }

        public bool QuantityCanBeChanged
        {
            get { return mQuantityCanBeChanged; }
            set { mQuantityCanBeChanged = value; }
        }

        public bool PriceCanBeModified
        {
            get { return mPriceCanBeModified; }
            set { mPriceCanBeModified = value; }
        }

        public bool ExpiryDateCanBeModified
        {
            get { return mExpiryDateCanBeModified; }
            set { mExpiryDateCanBeModified = value; }
        }
    }
}
