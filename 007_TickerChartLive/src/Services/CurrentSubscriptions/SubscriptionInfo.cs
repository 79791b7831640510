/*
 * Plain data holder for one subscription entry, carried in the list that
 * GetCurrentSubscriptionsDetails delivers to its callback.
 */
using System;

namespace TickerChartLive.Services.CurrentSubscriptions
{
    public class SubscriptionInfo
    {
        public string Market { get; set; }
        public string Type { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string PaidStatus { get; set; }
    }
}
