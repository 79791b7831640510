/*
 * Gives a serializable detailed order record kept mostly as text, with OrderType as the only enum.
 * The expiry, fill details and trail are nested objects. With no constructor, each nested object
 * starts null until assigned.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexOrderDetailsInfo
    {
        public string OrderID;
        public SeldaBexOrderType OrderType;
        public string MarketOrderID;
        public string UserName;
        public string Symbol;
        public string Market;
        /// <summary>
        /// Quantities, dates, status and commission are strings, so any arithmetic or date
        /// comparison needs parsing by the caller first.
        /// </summary>
        public string OriginalQuantity;
        public string PlacedOrLastModifiedLimit;
        public cls_SeldaBexOrderDetailsExpiryInfo OrderExpiry;
        public string SpecialInstruction;
        public string PlacedDate;
        public string SubmitDate;
        public string OrderStatus;
        public string TotalCommission;
        public cls_SeldaBexOrderDetailsFillDetailsInfo FillDetails;
        public List<cls_SeldaBexOrderDetailsTrailInfo> OrderTrail;
    }
}
