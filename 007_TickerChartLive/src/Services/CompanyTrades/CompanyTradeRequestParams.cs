using System;
using System.Collections.Generic;

using Common.Market;

namespace TickerChartLive.Services.CompanyTrades
{
    /// <summary>
    /// Hold parameters that will be used to request company trades records.
    /// </summary>
    public class CompanyTradeRequestParams
    {
        /// <summary>
        /// Selected company that user has requested to display trades records for.
        /// </summary>
        public CompanyRowInfo Company { get; set; }


        /// <summary>
        /// Selected historical trades date.
        /// null for latest trades records.
        /// </summary>
        public DateTime? HistoricalDate { get; set; }

        /// <summary>
        /// Id of last element of previous page that we would like to extend data after it.
        /// </summary>
        public string LastElementID { get; set; }

        /// <summary>
        /// Page size used in order to fetch data from API.
        /// -1 in order to fetch all results in one page.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// List of trades filters that we should request filtered records based on.
        /// </summary>
        public List<CompanyTradesFilterParams> FilterParams { get; set; }

        /// <summary>
        /// Starts with no filters and PageSize -1, so by default all records come back in one page.
        /// </summary>
        public CompanyTradeRequestParams(CompanyRowInfo companyRowInfo)
        {
            this.Company = companyRowInfo;
            this.PageSize = -1;
            this.FilterParams = new List<CompanyTradesFilterParams>();
        }
    }
}
