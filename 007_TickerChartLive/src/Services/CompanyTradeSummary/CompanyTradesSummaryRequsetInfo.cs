using Common.Market;
using System;

namespace TickerChartLive.Services.CompanyTradeSummary
{
    /// <summary>
    /// Holds data that will be used by service while requesting
    /// </summary>
    public class CompanyTradesSummaryRequsetInfo
    {
        /// <summary>
        /// Company whose trades are summarised.
        /// </summary>
        public CompanyRowInfo Company { get; set; }

        /// <summary>
        /// Set to null for latest trades summary report.
        /// </summary>
        public DateTime? HistoricalTradesDate { get; set; }
    }
}
