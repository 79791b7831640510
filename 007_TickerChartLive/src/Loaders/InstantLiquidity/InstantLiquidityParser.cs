/*
 * Turns the HTML table rows of a historical instant-liquidity response into records, then merges
 * them into buckets. ParseHistoricalInstantLiquidityData matches each row with one regular
 * expression and fills either the in side or the out side of a record, depending on the action
 * cell. It then sorts the records and hands them to GroupHistoricalInstantLiquidityData. That
 * method walks the sorted list backwards and folds runs of neighbouring records that share a
 * time-interval or formatted-price key into one summed record.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Common;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.InstantLiquidity
{
    public class InstantLiquidityParser
    {
        public List<InstantLiquidityRecordInfo> ParseHistoricalInstantLiquidityData(InstantLiquidityRequestInfo requestInfo, string response)
        {
            // Each row gives, in order, time, action, last, volume, value, record id, number of
            // trades, and one further cell; each cell's text is the inner group of its own (2, 4,
            // 6, 8, 10, 13 and 17), the group numbers used below.
            Regex regEx = new Regex("(<td .*?><.*?>(.*?)</.*?></td>.*?)" + // Time
                                    "(.*?<td .*?><.*?>(.*?)</.*?></td>.*?)" + // Action
                                    "(<td .*?><.*?>(.*?)</.*?></td>.*?)" + // Last
                                    "(<td .*?><.*?>(.*?)</.*?></td>.*?)" + // Volume
                                    "(<td .*?><.*?>(.*?)</.*?></td>.*?)" + // Value
                                    "(<td .*?><.*?>.*?(\r\n?|\n)rec-id=(.*?)(\r\n?|\n)</.*?></td>.*?)" + // RecordId
                                    @"(<td\s+.*?(\s+trNo='(.*?)')?\s+.*?>.*?</td>?)" + // # Of Trades
                                    "(.*?<td .*?><.*?>>(.*?)</.*?></td>.*?)",
                                                            RegexOptions.None);
            // No match at all yields an empty list rather than null, so the caller always gets a
            // list.
            if (!regEx.IsMatch(response))
                return new List<InstantLiquidityRecordInfo>();
            List<InstantLiquidityRecordInfo> historicalRecords = new List<InstantLiquidityRecordInfo>();
            foreach (Match match in regEx.Matches(response))
            {
                // Group 17 is the value of the optional trNo attribute. Only the part before the
                // first "x" is used as the trade count; for example "12x3" gives "12".
                string[] tradesSplit = Strings.Split(match.Groups[17].Value, "x", -1, Microsoft.VisualBasic.CompareMethod.Binary);

                string action = match.Groups[4].Value.ToLower();
                InstantLiquidityRecordInfo info = new InstantLiquidityRecordInfo();
                info.Company = requestInfo.CompanyInfo;
                info.Time = match.Groups[2].Value;
                info.Id = ConversionUtils.ToInt(match.Groups[13].Value);
                info.Last = ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[6].Value);
                // Only this exact lower-cased action text counts as outgoing. Any other action,
                // including an empty cell, is booked on the in side, so each parsed record has
                // just one side filled.
                if (action == "كسكون")
                {
                    info.OutVolume = ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[8].Value);
                    info.OutValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[10].Value);
                    info.OutTrades = ConversionUtils.ToDouble_WithHandlingSpecificValues(tradesSplit[0]);
                }
                else
                {
                    info.InVolume = ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[8].Value);
                    info.InValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(match.Groups[10].Value);
                    info.InTrades = ConversionUtils.ToDouble_WithHandlingSpecificValues(tradesSplit[0]);
                }
                historicalRecords.Add(info);
            }
            // The grouping below depends on this order, because it merges only neighbouring
            // records.
            historicalRecords.Sort();
            return GroupHistoricalInstantLiquidityData(requestInfo, historicalRecords);
        }

        private List<InstantLiquidityRecordInfo> GroupHistoricalInstantLiquidityData(InstantLiquidityRequestInfo requestInfo, List<InstantLiquidityRecordInfo> historicalRecords)
        {
            List<InstantLiquidityRecordInfo> grouped = new List<InstantLiquidityRecordInfo>();
            // Walking from the end reverses the sorted order, so the groups come out in reverse
            // sort order.
            for (int i = historicalRecords.Count - 1; i >= 0; i--)
            {
                InstantLiquidityRecordInfo hRecord = historicalRecords[i];
                if (hRecord.Company.Symbol != requestInfo.CompanyInfo.Symbol)
                    continue;
                // For a Type other than Time or Price the key stays empty, so every record that
                // passes the symbol check merges into one group.
                string key = string.Empty;
                switch (requestInfo.Type)
                {
                    case InstantLiquidity_Type.Time:
                        key = InstantLiquidityService.Instance.GetGroupedTime(hRecord.Time, requestInfo.Interval);
                        break;
                    case InstantLiquidity_Type.Price:
                        key = FormattingValuesUtilsForLive.Instance.FormatField(TableColumns.Last, ConversionUtils.ToString(hRecord.Last), requestInfo.CompanyInfo.Symbol);
                        break;
                }
                int groupIndex = grouped.Count - 1;
                // A new group starts whenever the key differs from the last group's key, so equal
                // keys that are not adjacent become separate groups. For example, keys A, A, B, A
                // give three groups, and the first of them sums two records.
                if (groupIndex < 0 || grouped[groupIndex].Key != key)
                {
                    groupIndex++;
                    grouped.Add(new InstantLiquidityRecordInfo());
                    grouped[groupIndex].Key = key;
                    // The group keeps the time or price of its first folded record, which is the
                    // latest in sort order. Company is not set on grouped records.
                    switch (requestInfo.Type)
                    {
                        case InstantLiquidity_Type.Time:
                            grouped[groupIndex].Time = hRecord.Time;
                            break;
                        case InstantLiquidity_Type.Price:
                            grouped[groupIndex].Last = hRecord.Last;
                            break;
                    }
                }
                grouped[groupIndex].InVolume += hRecord.InVolume;
                grouped[groupIndex].InValue += hRecord.InValue;
                grouped[groupIndex].InTrades += hRecord.InTrades;
                grouped[groupIndex].OutVolume += hRecord.OutVolume;
                grouped[groupIndex].OutValue += hRecord.OutValue;
                grouped[groupIndex].OutTrades += hRecord.OutTrades;
                // A group's Id ends up as the highest record id among its members.
                grouped[groupIndex].Id = System.Math.Max(grouped[groupIndex].Id, hRecord.Id);
            }
            return grouped;
        }
    }
}
