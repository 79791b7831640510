/*
 * Bundles the company, interval and start date that make up one request for historical liquidity
 * data; all three are fixed when the object is constructed and are read-only afterwards.
 */
using Common.Market;
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class HistoricalLiquidityRequestInfo
    {
        public CompanyRowInfo CompanyInfo { get; private set; }
        public HistoricalLiquidity_Interval Interval { get; private set; }
        public DateTime StartDate { get; private set; }

        public HistoricalLiquidityRequestInfo(CompanyRowInfo companyInfo, HistoricalLiquidity_Interval interval, DateTime startDate)
        {
            this.CompanyInfo = companyInfo;
            this.Interval = interval;
            this.StartDate = startDate;
        }
    }
}
