/*
 * Keeps serializable order-expiry details as text: a description, the expiry days and an ExpiryGTT
 * value.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexOrderDetailsExpiryInfo
    {
        public string Description;
        public string ExpiryDays;
        public string ExpiryGTT;
    }
}
