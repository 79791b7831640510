/*
 * Carries one parsed, streamed liquidity update. HistoricalLiquidityTopicService routes it by
 * Topic.FullTopic and Company.Symbol, then passes it to subscribers. The figures are FieldInfo
 * values: Percent, TotalVolume and TotalValue sit alongside the inflow, outflow and net amounts.
 */
using Common.Market;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class LiquidityStreamerMessageInfo
    {
        public TopicInfo Topic { get; set; }
        public CompanyRowInfo Company { get; set; }
        public HistoricalLiquidity_Interval Interval { get; set; }
        public FieldInfo DateTime { get; set; }
        public FieldInfo InflowValue { get; set; }
        public FieldInfo InflowVolume { get; set; }
        public FieldInfo OutflowValue { get; set; }
        public FieldInfo OutflowVolume { get; set; }
        public FieldInfo Percent { get; set; }
        public FieldInfo NetVolume { get; set; }
        public FieldInfo NetValue { get; set; }
        public FieldInfo TotalVolume { get; set; }
        public FieldInfo TotalValue { get; set; }
    }
}
