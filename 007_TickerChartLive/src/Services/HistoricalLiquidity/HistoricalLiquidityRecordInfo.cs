/*
 * Holds one historical liquidity record as parsed FieldInfo values, plus the company, the interval
 * and an OADate number for the record's time. It can be built in three ways: from a parsed
 * LiquidityStreamerMessageInfo, whose fields are taken over as they are; from numbers, which are
 * first written out as text; or from feed strings. Each constructor sets DateTime before OADate,
 * because OADate is read back from that field. The two constructors that take a symbol look the
 * company up from it and derive total value and total volume as inflow plus outflow.
 */
using Common;
using Common.ServerLogger;
using System;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class HistoricalLiquidityRecordInfo
    {
        public Common.Market.CompanyRowInfo Company { get; private set; }

        public HistoricalLiquidity_Interval Interval { get; private set; }

        public FieldInfo DateTime { get; private set; }

        /// <summary>
        /// The DateTime field expressed as an OLE Automation date: whole days since 30 December
        /// 1899, plus the time of day as a fraction. For example, 5 March 2020 is 43895 and 14:30
        /// that day is about 43895.604.
        /// </summary>
        public double OADate { get; private set; }

        public FieldInfo InflowValue { get; private set; }

        public FieldInfo InflowVolume { get; private set; }

        public FieldInfo OutflowValue { get; private set; }

        public FieldInfo OutflowVolume { get; private set; }

        /// <summary>
        /// Taken from the given percentage value and never computed from the other fields.
        /// </summary>
        public FieldInfo InflowPercent { get; private set; }

        public FieldInfo NetVolume { get; private set; }

        public FieldInfo NetValue { get; private set; }

        /// <summary>
        /// The two totals are not constructor arguments. The symbol-based constructors sum inflow
        /// and outflow, while the message-based one takes the message's totals.
        /// </summary>
        public FieldInfo TotalVolume { get; private set; }

        public FieldInfo TotalValue { get; private set; }

        /// <summary>
        /// Takes every field from the message, reading only the DateTime field's Type to choose how
        /// OADate is computed.
        /// </summary>
        public HistoricalLiquidityRecordInfo(LiquidityStreamerMessageInfo liquidityMessageUpdate)
        {
            this.Company = liquidityMessageUpdate.Company;
            this.Interval = liquidityMessageUpdate.Interval;
            
            this.DateTime = liquidityMessageUpdate.DateTime;
            // Inside this class, DateTime.DateValue reads the record's DateTime property assigned
            // just above, not System.DateTime, so that assignment must come first. A field typed
            // as neither Date nor DateTime leaves OADate at 0.
            if (liquidityMessageUpdate.DateTime.Type == FieldType.Date)
                this.OADate = DateTime.DateValue.ToOADate();
            else if (liquidityMessageUpdate.DateTime.Type == FieldType.DateTime)
                this.OADate = DateTime.DateTimeValue.ToOADate();

            this.InflowValue = liquidityMessageUpdate.InflowValue;
            this.InflowVolume = liquidityMessageUpdate.InflowVolume;

            this.OutflowValue = liquidityMessageUpdate.OutflowValue;
            this.OutflowVolume = liquidityMessageUpdate.OutflowVolume;

            this.InflowPercent = liquidityMessageUpdate.Percent;

            this.NetValue = liquidityMessageUpdate.NetValue;
            this.NetVolume = liquidityMessageUpdate.NetVolume;

            this.TotalValue = liquidityMessageUpdate.TotalValue;
            this.TotalVolume = liquidityMessageUpdate.TotalVolume;
        }

        /// <summary>
        /// Builds a record from numeric values by writing each one out with
        /// ConversionUtils.ToString and letting FieldInfo parse the text back, so every FieldInfo
        /// is built from a string whichever constructor is used.
        /// </summary>
        public HistoricalLiquidityRecordInfo(string symbol, 
                                             TickerChartLive_Properties.HistoricalLiquidity_Interval interval, 
                                             DateTime datetime, 
                                             double inflowValue, 
                                             double inflowVolume, 
                                             double outflowValue, 
                                             double outflowVolume,
                                             double inflowPct,
                                             double netValue,
                                             double netVolume)
        {
            // The symbol is passed to the lookup as given, with no tilde suffix added, and is also
            // handed to each FieldInfo. Unlike in the parser, a lookup that finds nothing does not
            // stop construction.
            this.Company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            this.Interval = interval;

            // Daily, weekly and monthly records carry only a date, so the time of day in the
            // DateTime argument is dropped. For example, 2020-03-05 14:30 becomes "05/03/2020", in
            // the forms FieldInfo reads a date and a time in.
            switch (interval)
            {
                case TickerChartLive_Properties.HistoricalLiquidity_Interval.Daily:
                case TickerChartLive_Properties.HistoricalLiquidity_Interval.Weekly:
                case TickerChartLive_Properties.HistoricalLiquidity_Interval.Monthly:
                    this.DateTime = new FieldInfo(FieldType.Date, FeedServiceProtocol.Key_DateTimeValue, Common.ConversionUtils.ToString(datetime, "dd/MM/yyyy"));
                    this.OADate = DateTime.DateValue.ToOADate();
                    break;

                case TickerChartLive_Properties.HistoricalLiquidity_Interval.OneMinute:
                case TickerChartLive_Properties.HistoricalLiquidity_Interval.FiveMinutes:
                case TickerChartLive_Properties.HistoricalLiquidity_Interval.FifteenMinutes:
                case TickerChartLive_Properties.HistoricalLiquidity_Interval.ThirtyMinutes:
                case TickerChartLive_Properties.HistoricalLiquidity_Interval.SixtyMinutes:
                default:
                    // Intraday and unlisted intervals keep the full time to the second, so
                    // 2020-03-05 14:30 becomes "05/03/2020 14:30:00" with an OADate of about
                    // 43895.604.
                    this.DateTime = new FieldInfo(FieldType.DateTime, FeedServiceProtocol.Key_DateTimeValue, Common.ConversionUtils.ToString(datetime, "dd/MM/yyyy HH:mm:ss"));
                    this.OADate = DateTime.DateTimeValue.ToOADate(); ;
                    break;
            }

            this.InflowValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_InflowValueKey, Common.ConversionUtils.ToString(inflowValue), symbol);
            this.InflowVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_InflowVolumeKey, Common.ConversionUtils.ToString(inflowVolume), symbol);

            this.OutflowValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_OutflowValueKey, Common.ConversionUtils.ToString(outflowValue), symbol);
            this.OutflowVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_OutflowVolumeKey, Common.ConversionUtils.ToString(outflowVolume), symbol);

            this.InflowPercent = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_InflowPercentageKey, Common.ConversionUtils.ToString(inflowPct), symbol);

            this.NetValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_NetValueKey, Common.ConversionUtils.ToString(netValue), symbol);
            this.NetVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_NetVolumeKey, Common.ConversionUtils.ToString(netVolume), symbol);

            // Totals are summed from the values FieldInfo parsed back, not from the arguments, so
            // inflow 1200.5 and outflow 800 give a total value of 2000.5 after the round trip
            // through text.
            this.TotalValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_TotalValueKey, Common.ConversionUtils.ToString(this.InflowValue.DoubleValue + this.OutflowValue.DoubleValue), symbol);
            this.TotalVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_TotalVolumeKey, Common.ConversionUtils.ToString(this.InflowVolume.DoubleValue + this.OutflowVolume.DoubleValue), symbol);
        }

        /// <summary>
        /// Builds a record from feed strings in the same shapes the parser receives: a yyyyMMdd
        /// date for daily, weekly and monthly intervals, and the raw date-time text otherwise.
        /// Numeric strings go to FieldInfo unchanged.
        /// </summary>
        public HistoricalLiquidityRecordInfo(string symbol, 
                                             TickerChartLive_Properties.HistoricalLiquidity_Interval interval,
                                             string datetime,
                                             string inflowValue,
                                             string inflowVolume,
                                             string outflowValue,
                                             string outflowVolume,
                                             string inflowPct,
                                             string netValue,
                                             string netVolume)
        {
            this.Company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            this.Interval = interval;

            switch (interval)
            {
                case HistoricalLiquidity_Interval.Daily:
                case HistoricalLiquidity_Interval.Weekly:
                case HistoricalLiquidity_Interval.Monthly:
                    // A daily date such as "20200305" is parsed and rewritten as "05/03/2020",
                    // which gives an OADate of 43895.
                    DateTime dt = Common.ConversionUtils.ParseExactToDateTime(datetime, "yyyyMMdd");
                    this.DateTime = new FieldInfo(FieldType.Date, FeedServiceProtocol.Key_DateTimeValue, Common.ConversionUtils.ToString(dt, "dd/MM/yyyy"));
                    this.OADate = DateTime.DateValue.ToOADate();
                    break;

                case HistoricalLiquidity_Interval.OneMinute:
                case HistoricalLiquidity_Interval.FiveMinutes:
                case HistoricalLiquidity_Interval.FifteenMinutes:
                case HistoricalLiquidity_Interval.ThirtyMinutes:
                case HistoricalLiquidity_Interval.SixtyMinutes:
                default:
                    // The date-time text is passed through unconverted, so the formats it may take
                    // are those FieldInfo accepts for a DateTime.
                    this.DateTime = new FieldInfo(FieldType.DateTime, FeedServiceProtocol.Key_DateTimeValue, datetime);
                    this.OADate = DateTime.DateTimeValue.ToOADate();
                    break;
            }

            this.InflowValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_InflowValueKey, inflowValue, symbol);
            this.InflowVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_InflowVolumeKey, inflowVolume, symbol);

            this.OutflowValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_OutflowValueKey, outflowValue, symbol);
            this.OutflowVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_OutflowVolumeKey, outflowVolume, symbol);

            this.InflowPercent = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_InflowPercentageKey, inflowPct, symbol);

            this.NetValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_NetValueKey, netValue, symbol);
            this.NetVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_NetVolumeKey, netVolume, symbol);

            // Totals are computed as in the numeric constructor, from the parsed inflow and
            // outflow, and written back as text.
            this.TotalValue = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_TotalValueKey, ConversionUtils.ToString(this.InflowValue.DoubleValue + this.OutflowValue.DoubleValue), symbol);
            this.TotalVolume = new FieldInfo(FieldType.Double, FeedServiceProtocol.Liquidity_TotalVolumeKey, ConversionUtils.ToString(this.InflowVolume.DoubleValue + this.OutflowVolume.DoubleValue), symbol);
        }
    }
}
