/*
 * Scrapes price-level rows from an HTML reply with one regular expression and sums them into one
 * record per price. Each matched row is booked as incoming (Up or Unch) or outgoing (Down) volume,
 * value and trade count, keyed by its price formatted to three decimals. The list is then sorted,
 * and GroupHistoricalCompanyTradesData merges consecutive records that share a key.
 */
using Common.Market;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TickerChartLive.Services.CompanyTradeSummary;

namespace TickerChartLive.Loaders.CompanyTradesSummary
{
    public class CompanyTradesSummaryParser
    {
        #region Parse Historical Data

        public List<CompanyTradeSummaryRecordInfo> ParseHistoricalCompanyTradesSummaryData(CompanyRowInfo companyInfo, string response)
        {
            // Groups: 1 is the direction, 2 the trade-count text, 3 the text inside the font_small
            // div (not read), 4 the price, 5 the volume and 6 the value.
            string regxStatement = @"<tr>[^<]*?""(Up|Down|Unch)"">([^<]*)[^<]*?[^<]*?[^<]*?[^<]*?<div class=""font_small"">(.*?)[^<]*?\s*?</div>[^<]*?</td>[^<]*?<td class=""colPrice"">(.*?)</td>[^<]*?<td class=""colVolume"">(.+?)</td>[^<]*?<td class=""colValue"">(.+?)</td>[^<]*?</tr>";

            Regex rgx = new Regex(regxStatement, RegexOptions.None);

            // When nothing matches, the result is an empty list rather than null; a null response
            // throws here.
            if (!rgx.IsMatch(response))
                return new List<CompanyTradeSummaryRecordInfo>();

            List<CompanyTradeSummaryRecordInfo> historicalRecordParsed = new List<CompanyTradeSummaryRecordInfo>();

            foreach (Match match in rgx.Matches(response))
            {
                // The trade-count text (group 2, up to the next tag: a lazy group there would stay
                // empty) may hold extra parts after this separator, and only the first part is used
                // as the count.
                var trades = Strings.Split(match.Groups[2].Value, "&#160;&#184;&#160;");
                var tradeCol = trades[0];

                CompanyTradeSummaryRecordInfo record = new CompanyTradeSummaryRecordInfo();
                record.Company = companyInfo;
                record.Last = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[4].Value);
                // Prices that format to the same three-decimal text share a key and are merged by
                // the grouping step; for example, 1.2 and 1.20 both give "1.200".
                record.Key = Common.ConversionUtils.ToString(record.Last, "0.000");
                // Only Down counts as outgoing. Up and Unch both fill the In fields and leave the
                // Out fields at their defaults.
                if (match.Groups[1].Value == "Down")
                {
                    record.OutVolume = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[5].Value);
                    record.OutValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[6].Value);
                    record.OutTrades = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(tradeCol);
                }
                else
                {
                    record.InVolume = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[5].Value);
                    record.InValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[6].Value);
                    record.InTrades = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(tradeCol);
                }

                historicalRecordParsed.Add(record);
            }

            // Grouping merges only neighbouring records with equal keys, so this sort, which uses
            // the record type's own comparison, is what brings equal keys together.
            historicalRecordParsed.Sort();

            return GroupHistoricalCompanyTradesData(companyInfo.Symbol, historicalRecordParsed);
        }

        /// <summary>
        /// Walks the list once. Whenever a key differs from the last result's key, it starts a new
        /// record holding only that key, and Company and Last are not copied. Example: keys "1.000"
        /// (In 100), "1.000" (Out 50) and "1.100" give two results: "1.000" with InVolume 100 and
        /// OutVolume 50, then "1.100".
        /// </summary>
        private List<CompanyTradeSummaryRecordInfo> GroupHistoricalCompanyTradesData(string companySymbol, List<CompanyTradeSummaryRecordInfo> historicalRecords)
        {
            List<CompanyTradeSummaryRecordInfo> result = new List<CompanyTradeSummaryRecordInfo>();

            foreach (CompanyTradeSummaryRecordInfo record in historicalRecords)
            {
                // Every record built by ParseHistoricalCompanyTradesSummaryData carries the same
                // companyInfo, so each one passes this check when called from there.
                if (record.Company.Symbol == companySymbol)
                {
                    string recordKey = record.Key;
                    int indexResult = result.Count - 1;
                    if (indexResult < 0 || result[indexResult].Key != recordKey)
                    {
                        indexResult = indexResult + 1;
                        result.Add(new CompanyTradeSummaryRecordInfo());
                        result[indexResult].Key = recordKey;
                    }
                    result[indexResult].InVolume += record.InVolume;
                    result[indexResult].InValue += record.InValue;
                    result[indexResult].InTrades += record.InTrades;
                    result[indexResult].OutVolume += record.OutVolume;
                    result[indexResult].OutValue += record.OutValue;
                    result[indexResult].OutTrades += record.OutTrades;
                }
            }

            return result;
        }

        #endregion
    }
}
