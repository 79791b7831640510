using Newtonsoft.Json;
using System;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// One page of order search results. Orders and Paging stay null when their keys are missing,
    /// so callers should check them before iterating or reading paging values.
    /// </summary>
    public class CYVIVELOrderSearchInquiryResponse
    {
        /// <summary>
        /// The Collection of Pending Order or Cancel
        /// </summary>

        [JsonProperty("ordersList")]
        public CYVIVELOrderResponse[] Orders { get; set; }

        /// <summary>
        /// Object That Contains Paging Filter
        /// </summary>
        [JsonProperty("paging")]
        public CYVIVELOrderPagingResponse Paging { get; set; }
    }
}
