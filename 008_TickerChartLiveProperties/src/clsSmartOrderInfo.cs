/*
 * Carries one smart order record: identifiers tying it to an account and an alert, quantity, side,
 * type, trader type, price, status, timestamps and failure details. It is a plain property bag
 * whose only behaviour is that a new instance starts in PENDING status.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsSmartOrderInfo
    {
        /// <summary>
        /// ID and OrderID are separate string fields; neither is assigned by the constructor, so
        /// both start null.
        /// </summary>
        private string mID;

        public string ID
        {
            get { return mID; }
            set { mID = value; }
        }

        private string mAccountId;

        public string AccountId
        {
            get { return mAccountId; }
            set { mAccountId = value; }
        }

        private string mAlertId;

        public string AlertId
        {
            get { return mAlertId; }
            set { mAlertId = value; }
        }

        private int mQuantity;

        public int Quantity
        {
            get { return mQuantity; }
            set { mQuantity = value; }
        }

        private SmartOrderSide mOrderSide;

        public SmartOrderSide OrderSide
        {
            get { return mOrderSide; }
            set { mOrderSide = value; }
        }

        private SmartOrderStatus mOrderStatus;

        public SmartOrderStatus OrderStatus
        {
            get { return mOrderStatus; }
            set { mOrderStatus = value; }
        }

        
        private SmartOrderType mOrderType;

        public SmartOrderType OrderType
        {
            get { return mOrderType; }
            set { mOrderType = value; }
        }

        private SmartOrderTraderType mTraderType;

        public SmartOrderTraderType TraderType
        {
            get { return mTraderType; }
            set { mTraderType = value; }
        }


        private double mOrderPrice;

        public double OrderPrice
        {
            get { return mOrderPrice; }
            set { mOrderPrice = value; }
        }

        private string mOrderID;

        public string OrderID
        {
            get { return mOrderID; }
            set { mOrderID = value; }
        }

        /// <summary>
        /// Held as a string, unlike the double OrderPrice, and null until set.
        /// </summary>
        private string mAchievedPrice;

        public string AchievedPrice
        {
            get { return mAchievedPrice; }
            set { mAchievedPrice = value; }
        }

        /// <summary>
        /// The three dates are nullable and start as null, not DateTime.MinValue, so null shows a
        /// date that has not been assigned.
        /// </summary>
        private DateTime? mCreateDate;

        public DateTime? CreateDate
        {
            get { return mCreateDate; }
            set { mCreateDate = value; }
        }

        private DateTime? mUpdateDate;

        public DateTime? UpdateDate
        {
            get { return mUpdateDate; }
            set { mUpdateDate = value; }
        }

        private DateTime? mAchievedDate;

        public DateTime? AchievedDate
        {
            get { return mAchievedDate; }
            set { mAchievedDate = value; }
        }

        /// <summary>
        /// Starts at the enum's zero value; FailedReasonCustomMessage starts null, and neither is
        /// tied to OrderStatus within this class.
        /// </summary>
        private SmartOrderFailedReasonType mFailedReasonType;
        public SmartOrderFailedReasonType FailedReasonType
        {
            get { return mFailedReasonType; }
            set { mFailedReasonType = value; }
        }

        private string mFailedReasonCustomMessage;
        public string FailedReasonCustomMessage
        {
            get { return mFailedReasonCustomMessage; }
            set { mFailedReasonCustomMessage = value; }
        }

        /// <summary>
        /// Only OrderStatus gets an explicit default; Quantity and OrderPrice start at 0 and the
        /// other enums at their zero values.
        /// </summary>
        public clsSmartOrderInfo()
        {
            OrderStatus = SmartOrderStatus.PENDING;
        }
    }
}
