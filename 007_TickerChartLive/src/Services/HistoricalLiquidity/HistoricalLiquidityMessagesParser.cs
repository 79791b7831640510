/*
 * Turns one historical liquidity feed update, a topic string plus a key-to-value map, into a
 * LiquidityStreamerMessageInfo. Every liquidity field is read through GetValue, which folds
 * missing and empty entries into null, and is then checked. The symbol is joined with the topic's
 * Abrv to look up the company. The topic's Mode picks the interval, which decides whether the
 * timestamp is stored as a date or as a date and time. The numeric fields become Double FieldInfo
 * values, with total value and total volume derived as inflow plus outflow, and an unknown company
 * or any logged exception gives null.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using TickerChartLive.Services.Markets;
using FeedServiceMessage = TickerChartLive.Services.DataStreaming.FeedServiceMessage;
using FieldInfo = TickerChartLive.Services.DataStreaming.FieldInfo;
using FieldType = TickerChartLive.Services.DataStreaming.FieldType;
using TopicInfo = TickerChartLive.Services.DataStreaming.TopicInfo;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class HistoricalLiquidityMessagesParser
    {
        /// <summary>
        /// Returns null in two cases the caller cannot tell apart: the company lookup finds
        /// nothing, or an exception is raised anywhere inside. A null data map is one such
        /// exception, since it fails at the first ContainsKey call and is then logged.
        /// </summary>
        public LiquidityStreamerMessageInfo GetHistoricalLiquidityParsedMessage(string topic, Dictionary<string, string> data)
        {
            try
            {
                string symbol = GetValue(FeedServiceMessage.Liquidity_SymbolKey, data);
                string dateTimeValue = GetValue(FeedServiceMessage.Liquidity_DateTimeValueKey, data);
                string inflowVolume = GetValue(FeedServiceMessage.Liquidity_InflowVolumeKey, data);
                string outflowVolume = GetValue(FeedServiceMessage.Liquidity_OutflowVolumeKey, data);
                string netVolume = GetValue(FeedServiceMessage.Liquidity_NetVolumeKey, data);
                string inflowValue = GetValue(FeedServiceMessage.Liquidity_InflowValueKey, data);
                string outflowValue = GetValue(FeedServiceMessage.Liquidity_OutflowValueKey, data);
                string netValue = GetValue(FeedServiceMessage.Liquidity_NetValueKey, data);
                string percent = GetValue(FeedServiceMessage.Liquidity_InflowPercentageKey, data);

                // The checks run before any date parsing or company lookup, and each is given the
                // feed key of the field it tests.
                ValidatorUtils.TcAssert(symbol != null, FeedServiceMessage.Liquidity_SymbolKey);
                ValidatorUtils.TcAssert(dateTimeValue != null, FeedServiceMessage.Liquidity_DateTimeValueKey);
                ValidatorUtils.TcAssert(inflowVolume != null, FeedServiceMessage.Liquidity_InflowVolumeKey);
                ValidatorUtils.TcAssert(outflowVolume != null, FeedServiceMessage.Liquidity_OutflowVolumeKey);
                ValidatorUtils.TcAssert(netVolume != null, FeedServiceMessage.Liquidity_NetVolumeKey);
                ValidatorUtils.TcAssert(inflowValue != null, FeedServiceMessage.Liquidity_InflowValueKey);
                ValidatorUtils.TcAssert(outflowValue != null, FeedServiceMessage.Liquidity_OutflowValueKey);
                ValidatorUtils.TcAssert(netValue != null, FeedServiceMessage.Liquidity_NetValueKey);
                ValidatorUtils.TcAssert(percent != null, FeedServiceMessage.Liquidity_InflowPercentageKey);

                TopicInfo topicInfo = new TopicInfo(topic);
                // Company keys are the feed symbol and the topic's Abrv joined by a tilde, so
                // symbol ABC with Abrv XY gives "ABC~XY". The same key is handed to every numeric
                // FieldInfo below.
                string symbolName = string.Format("{0}~{1}", symbol, topicInfo.Abrv);

                Common.Market.CompanyRowInfo symbolInfo = MarketsInfoService.Instance.GetCompanyInfo(symbolName);
                // A symbol the markets service does not know is dropped without logging, unlike a
                // parse failure, which is logged in the catch below.
                if (symbolInfo == null)
                    return null;

                LiquidityStreamerMessageInfo messageInfo = new LiquidityStreamerMessageInfo(); ;
                messageInfo.Topic = topicInfo;
                messageInfo.Company = symbolInfo;

                // The interval comes from the topic's Mode text, not from the data map, so the
                // same nine fields are read for every interval.
                messageInfo.Interval = HistoricalLiquidityIndicatorService.StringIntervalToEnumInterval(topicInfo.Mode);
                switch (messageInfo.Interval)
                {
                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.Daily:
                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.Weekly:
                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.Monthly:
                        // Daily, weekly and monthly dates arrive as yyyyMMdd and are normalised to
                        // dd/MM/yyyy, the form FieldInfo reads a date in, as the record constructors do.
                        DateTime dt = ConversionUtils.ParseExactToDateTime(dateTimeValue, "yyyyMMdd");
                        messageInfo.DateTime = new FieldInfo(FieldType.Date, FeedServiceMessage.Key_DateTimeValue, ConversionUtils.ToString(dt, "dd/MM/yyyy"));
                        break;

                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.OneMinute:
                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.FiveMinutes:
                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.FifteenMinutes:
                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.ThirtyMinutes:
                    case TickerChartLive_Properties.HistoricalLiquidity_Interval.SixtyMinutes:
                    // Intraday intervals, and any interval value not listed, keep the feed's
                    // date-time string as it is and leave FieldInfo to parse it as a DateTime.
                    default:
                        messageInfo.DateTime = new FieldInfo(FieldType.DateTime, FeedServiceMessage.Key_DateTimeValue, dateTimeValue);
                        break;
                }

                messageInfo.InflowVolume = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_InflowVolumeKey, inflowVolume, symbolName);
                messageInfo.OutflowVolume = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_OutflowVolumeKey, outflowVolume, symbolName);
                messageInfo.NetVolume = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_NetVolumeKey, netVolume, symbolName);

                messageInfo.InflowValue = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_InflowValueKey, inflowValue, symbolName);
                messageInfo.OutflowValue = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_OutflowValueKey, outflowValue, symbolName);
                messageInfo.NetValue = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_NetValueKey, netValue, symbolName);

                messageInfo.Percent = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_InflowPercentageKey, percent, symbolName);

                // The feed sends no total value, so it is inflow plus outflow after FieldInfo has
                // parsed both. Inflow 1200.5 and outflow 800 give 2000.5, stored back as text
                // through ConversionUtils.ToString. Net value and percent are kept as sent and are
                // not recomputed.
                double inflowAddOutflowValue = messageInfo.InflowValue.DoubleValue + messageInfo.OutflowValue.DoubleValue;
                messageInfo.TotalValue = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_TotalValueKey, ConversionUtils.ToString(inflowAddOutflowValue), symbolName);

                // Total volume follows the same rule with the volume fields, so 300 in and 450 out
                // give 750.
                double inflowAddOutflowVolume = messageInfo.InflowVolume.DoubleValue + messageInfo.OutflowVolume.DoubleValue;
                messageInfo.TotalVolume = new FieldInfo(FieldType.Double, FeedServiceMessage.Liquidity_TotalVolumeKey, ConversionUtils.ToString(inflowAddOutflowVolume), symbolName);


                return messageInfo;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Looks a key up without throwing on a missing entry and treats an empty string the same
        /// as a missing key, so callers test only for null. A null map is not handled here and
        /// throws.
        /// </summary>
        private string GetValue(string fieldKey, Dictionary<string, string> data)
        {
            if (!data.ContainsKey(fieldKey))
                return null;

            string rslt = data[fieldKey];
            if (string.IsNullOrEmpty(rslt))
                return null;

            return rslt;
        }
    }
}
