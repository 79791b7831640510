/*
 * Holds one point of historical liquidity data for a company and interval. It can be built from
 * string fields, from already-typed numbers, or from a streamer update message. The first two
 * constructors look the company up by symbol through the markets-info singleton and derive the
 * totals as inflow plus outflow. The streamer constructor copies the company and the totals
 * straight from the message. Every constructor also stores the timestamp as an OLE Automation
 * date, so records can be compared by a single double.
 */
using System;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;
using Common.Market;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class ChartHistoricalLiquidityRecordInfo
    {
        public CompanyRowInfo Company { get; private set; }
        public HistoricalLiquidity_Interval Interval { get; private set; }
        public DateTime DateTime { get; private set; }
        /// <summary>
        /// OLE Automation form of DateTime; the records collection compares it for equality to
        /// decide whether an incoming record replaces the last one.
        /// </summary>
        public double OADate { get; private set; }
        public double InflowValue { get; private set; }
        public double InflowVolume { get; private set; }
        public double OutflowValue { get; private set; }
        public double OutflowVolume { get; private set; }
        public double InflowPercent { get; private set; }
        public double NetVolume { get; private set; }
        public double NetValue { get; private set; }
        public double TotalVolume { get; private set; }
        public double TotalValue { get; private set; }
        
        /// <summary>
        /// Parses the date with the localized format string from the language resources, so input
        /// must match that pattern; note that netValue comes before netVolume in the parameter
        /// order.
        /// </summary>
        public ChartHistoricalLiquidityRecordInfo(string symbol, HistoricalLiquidity_Interval interval, string datetime, string inflowValue, string inflowVolume,
            string outflowValue, string outflowVolume, string inflowPct, string netValue, string netVolume)
        {
            Company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            
            Interval = interval;
            DateTime = Common.ConversionUtils.ParseExactToDateTime(datetime, Language.Misc_HistoricalLiquidity_Header_DateTime_DateFormat);
            this.OADate = this.DateTime.ToOADate();
            
            InflowValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(inflowValue);
            InflowVolume = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(inflowVolume);
            
            OutflowValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(outflowValue);
            OutflowVolume = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(outflowVolume);
            InflowPercent = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(inflowPct);
            NetValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(netValue);
            NetVolume = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(netVolume);
            
            // Totals are derived here rather than passed in: inflow value 30 and outflow value 70
            // give a total value of 100.
            TotalValue = InflowValue + OutflowValue;
            TotalVolume = InflowVolume + OutflowVolume;
        }
        
        /// <summary>
        /// The records collection uses this constructor to build totals and averages, passing
        /// default(DateTime) as the timestamp.
        /// </summary>
        public ChartHistoricalLiquidityRecordInfo(string symbol, HistoricalLiquidity_Interval interval, DateTime datetime, double inflowValue,
            double inflowVolume, double outflowValue, double outflowVolume, double inflowPct, double netValue, double netVolume)
        {
            Company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            Interval = interval;
            
            DateTime = datetime;
            this.OADate = this.DateTime.ToOADate();
            
            InflowValue = inflowValue;
            InflowVolume = inflowVolume;

            OutflowValue = outflowValue;
            OutflowVolume = outflowVolume;
            InflowPercent = inflowPct;
            NetValue = netValue;
            NetVolume = netVolume;

            TotalValue = InflowValue + OutflowValue;
            TotalVolume = InflowVolume + OutflowVolume;
        }

        public ChartHistoricalLiquidityRecordInfo(LiquidityStreamerMessageInfo liquidityMessageUpdate)
        {
            Company = liquidityMessageUpdate.Company;
            Interval = liquidityMessageUpdate.Interval;
            // Stays at the default value when the message's date field is neither a Date nor a
            // DateTime type, so OADate then holds the conversion of that default.
            DateTime = new DateTime(); // default
            if (liquidityMessageUpdate.DateTime.Type == FieldType.Date) DateTime = liquidityMessageUpdate.DateTime.DateValue;
            else if (liquidityMessageUpdate.DateTime.Type == FieldType.DateTime) DateTime = liquidityMessageUpdate.DateTime.DateTimeValue;
            this.OADate = this.DateTime.ToOADate();
            InflowValue = liquidityMessageUpdate.InflowValue.DoubleValue;
            InflowVolume = liquidityMessageUpdate.InflowVolume.DoubleValue;
            OutflowValue = liquidityMessageUpdate.OutflowValue.DoubleValue;
            OutflowVolume = liquidityMessageUpdate.OutflowVolume.DoubleValue;
            InflowPercent = liquidityMessageUpdate.Percent.DoubleValue;
            NetValue = liquidityMessageUpdate.NetValue.DoubleValue;
            NetVolume = liquidityMessageUpdate.NetVolume.DoubleValue;
            // Unlike the other constructors, totals come from the message as sent and are not
            // recomputed from inflow and outflow.
            TotalValue = liquidityMessageUpdate.TotalValue.DoubleValue;
            TotalVolume = liquidityMessageUpdate.TotalVolume.DoubleValue;
        }
    }
}
