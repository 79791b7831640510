/*
 * Turns a big-trades response string into BigTradeRecordInfo records. The string holds rows
 * separated by "EOL", and each row holds comma-separated positional fields. From these fields the
 * parser takes the id, time, symbol, last price, direction, value, split, date, trade state and
 * volume, stripping single quotes from each. Every row is tied to a company found through
 * MarketsInfoService, and rows whose symbol is unknown are skipped. A null list is returned when
 * the input is not a JValue; otherwise the list may be empty.
 */
using Common;
using Common.Market;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Services.BigTrades;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Loaders.BigTrades
{
    public class BigTradesParser
    {
        public List<BigTradeRecordInfo> ParseCompanyHistoricalBigTradesData(JToken jsonBigTrades)
        {
            JValue jValBigTrades = jsonBigTrades as JValue;

            //parse the packet string
            if (jValBigTrades == null)
            {
                return null;
            }

            List<BigTradeRecordInfo> bigTradesList = new List<BigTradeRecordInfo>();
            
            // A trailing "EOL" leaves an empty last element, which the empty check below skips.
            string[] rows = ConversionUtils.ToString(jValBigTrades.Value).Split(new string[] { "EOL" }, StringSplitOptions.None);
            
            foreach (string aRow in rows)
            {
                if (string.IsNullOrEmpty(aRow))
                {
                    continue;
                }

                // Fields are positional: every non-empty row needs at least 11 of them (indices 0
                // to 10, index 7 unread), or indexing throws. Because rows are split on ',', a
                // field cannot itself contain a comma.
                string[] bigTrade = Array.ConvertAll(aRow.Split(','), p => p.Trim());

                //get the company row by symbol
                string symbol = bigTrade[2].Replace("^", "");
                // '^' is removed from the symbol before lookup, and a row whose symbol is unknown
                // is dropped.
                CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(symbol);

                if (companyRow == null)
                {
                    continue;
                }

                BigTradeRecordInfo bigTradeRecord = new BigTradeRecordInfo();
                bigTradeRecord.Company = companyRow;

                string id = bigTrade[0].Replace("'", "");
                bigTradeRecord.Id = new FieldInfo(FieldType.String, "Id", id);

                // The date from field 8 and the time from field 1 are joined with a space so the
                // text matches the exact pattern parsed next.
                string date = string.Format("{0} {1}", bigTrade[8].Replace("'", ""), bigTrade[1].Replace("'", ""));
                bigTradeRecord.DateTime = ConversionUtils.ParseExactToDateTime(date, "yyyy-MM-dd HH:mm:ss");

                string last = bigTrade[3].Replace("'", "");
                bigTradeRecord.Last = new FieldInfo(FieldType.Double, "last", last, companyRow.Symbol);

                string lastVolume = bigTrade[10].Replace("'", "");
                bigTradeRecord.LastVolume = new FieldInfo(FieldType.Double, "lastvol", lastVolume, companyRow.Symbol);

                //value
                if (ConversionUtils.IsNumeric(last) && ConversionUtils.IsNumeric(lastVolume))
                {
                    // When both last and volume are numeric, the value is recomputed as their
                    // product; for example 2.5 and 1000 give 2500. Otherwise the server's field 5
                    // is kept as it is.
                    string lastValue = ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(last) * ConversionUtils.ToDouble_WithHandlingSpecificValues(lastVolume));
                    bigTradeRecord.LastValue = new FieldInfo(FieldType.Double, "lastval", lastValue, companyRow.Symbol);
                }
                else
                {
                    string lastValue = bigTrade[5].Replace("'", "");
                    bigTradeRecord.LastValue = new FieldInfo(FieldType.Double, "lastval", lastValue, companyRow.Symbol);
                }
                
                string direction = bigTrade[4].Replace("'", "");
                bigTradeRecord.Direction = new FieldInfo(FieldType.String, "direct", direction);

                string split = bigTrade[6].Replace("'", "");
                bigTradeRecord.Split = new FieldInfo(FieldType.String, "spl", split);
                
                string tradeState = bigTrade[9].Replace("'", "");
                bigTradeRecord.TradeState = new FieldInfo(FieldType.String, "ta", tradeState);

                bigTradesList.Add(bigTradeRecord);

            }

            return bigTradesList;

        }

       
    }

}
