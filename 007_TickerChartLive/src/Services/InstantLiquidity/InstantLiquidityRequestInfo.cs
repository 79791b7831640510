/*
 * Carries the company, display type and bucket interval that the loader needs to fetch historical
 * instant-liquidity rows.
 */
using Common.Market;
using System;

namespace TickerChartLive.Services.InstantLiquidity
{
    public class InstantLiquidityRequestInfo
    {
        public CompanyRowInfo CompanyInfo { get; set; }
        public TickerChartLive_Properties.InstantLiquidity_Type Type { get; set; }
        public TickerChartLive_Properties.InstantLiquidity_Interval Interval { get; set; }
    }
}
