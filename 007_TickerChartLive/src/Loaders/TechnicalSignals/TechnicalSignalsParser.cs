/*
 * Converts a JSON array of comma-separated technical-signal strings for one market into records.
 * Only entries whose symbol, qualified with the market abbreviation, is known to
 * MarketsInfoService are kept. Fields are positional: interval, yyyyMMddHHmmss time, symbol,
 * signal and achieved value. A non-array input returns null, while an entry with too few fields
 * throws out of the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Common;
using TickerChartLive.Services.TechnicalSignals;
using TickerChartLive.Services.Markets;
using Common.Market;
using Common.TimeUtilites;

namespace TickerChartLive.Loaders.TechnicalSignals
{
    public class TechnicalSignalsParser
    {
        public List<TechnicalSignalRecordInfo> ParseTechnicalSignalsRecords(JToken jsonTechnicalSignalsRecords, string marketAbrv)
        {
            var jsonArray = jsonTechnicalSignalsRecords as JArray;

            if (jsonArray == null)
            {
                return null;
            }

            var records = new List<TechnicalSignalRecordInfo>();

            for (var i = 0; i < jsonArray.Count(); i++)
            {
                // Split keeps empty fields, so "a,,b" yields three entries. Indexes up to 4 are
                // read, so an entry with fewer than five fields throws IndexOutOfRangeException.
                var split = ConversionUtils.ToString(jsonArray[i]).Split(new char[] { ',' });

                // The lookup symbol is built as "{symbol}.{market}", for example "1010.SMP", the
                // form the market service keys its companies by.
                string symbol = string.Format("{0}.{1}", split[2], marketAbrv);
                
                CompanyRowInfo curCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

                if (curCompanyInfo != null)
                {
                    var tmpDTime = ConversionUtils.ParseExactToDateTime(split[1], "yyyyMMddHHmmss");

                    // DTime holds the parsed local time as an OLE Automation date, a double of
                    // days plus the fraction of a day. GMTTime is derived from the company's
                    // stored Symbol, not from the lookup string built above.
                    var technicalSignalRecord = new TechnicalSignalRecordInfo()
                    {
                        Company = curCompanyInfo,
                        Interval = split[0],
                        Time = split[1],
                        DTime = tmpDTime.ToOADate(),
                        GMTTime = TimeUtils.GetGMTTime(tmpDTime, curCompanyInfo.Symbol),
                        Signal = split[3],
                        AchievedValue = split[4]
                    };

                    records.Add(technicalSignalRecord);

                }

            }

            return records;

        }
    }
}
