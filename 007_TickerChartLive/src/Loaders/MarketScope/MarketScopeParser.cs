/*
 * Turns the text carried in a JValue, such as the one returned by the HTTP request, into
 * MarketScope records, one for each line whose symbol the market service knows. Each line is
 * matched against a fixed pattern, and its symbol is looked up through MarketsInfoService. Its
 * yyyyMMddHHmm time is parsed and converted to GMT for that symbol. Lines for unknown symbols are
 * dropped, while a line that does not match aborts the whole parse with an exception that is not
 * caught here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Common;
using Common.Market;
using Common.ServerLogger;
using Common.TimeUtilites;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketScope;

namespace TickerChartLive.Loaders.MarketScope
{
    internal class MarketScopeParser
    {
        public List<MarketScopeRecordInfo> ParseMarketScopeHistoricalData(JToken jsonMarketAlarmRecords)
        {
            var jsonValue = jsonMarketAlarmRecords as JValue;

            // A JArray, a JObject or a null argument returns null, not an empty list.
            if (jsonValue == null)
            {
                return null;
            }

            // Group 1 is a 12-digit yyyyMMddHHmm time, group 2 the symbol, group 3 a number with
            // an optional currency (not captured on its own), and group 4 the rest of the line,
            // which becomes the record's AchievedValue.
            Regex _regex = new Regex(@"(\d{12})\s+([\w#?=&.-]+)\s+(\d+(?:\s+[€$£CHF]{1,3})?)\s(.*)\s*\n?", RegexOptions.Compiled);

            // The currency part is a character class, so it accepts one to three of €, $, £, C, H
            // and F in any order. The pattern is unanchored, so Match can find it after leading
            // text on the line.
            var _list = new List<MarketScopeRecordInfo>();

            using (StringReader reader = new StringReader(ConversionUtils.ToString(jsonValue.Value)))
            {

                // Peek returns -1 once the last line has been read, so a trailing newline adds no
                // empty line. A blank line in the middle does reach the regex and throws.
                while (reader.Peek() >= 0)
                {
                    string curLine = reader.ReadLine();

                    var match = _regex.Match(curLine);

                    if (!match.Success || match.Groups.Count != 5)
                    {
                        // Throwing discards every record parsed so far, because the list is only
                        // returned after all lines succeed.
                        throw new Exception("RegEXP matching error " + curLine);
                    }

                    string symbol = match.Groups[2].ToString().Trim();

                    // The symbol is looked up exactly as written in the text after trimming, with
                    // no market suffix added.
                    CompanyRowInfo curCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

                    if (curCompanyInfo != null)
                    {
                        var marketScopeAlert = new MarketScopeRecordInfo()
                        {
                            Company = curCompanyInfo,
                            Time = match.Groups[1].ToString().Trim(),
                            Type = match.Groups[3].ToString().Trim(),
                            AchievedValue = match.Groups[4].ToString().Trim()
                        };

                        if (marketScopeAlert.Time != "0")
                        {
                            var c = ConversionUtils.ParseExactToDateTime(marketScopeAlert.Time, "yyyyMMddHHmm");
                            marketScopeAlert.GMTTime = TimeUtils.GetGMTTime(c, symbol);
                        }


                        _list.Add(marketScopeAlert);
                    }

                }
            }

            return _list;
        }
    }
}
