/*
 * Merges one incoming key/value message into a topic's cached field map and returns only the
 * fields this message touched. Existing FieldInfo objects are updated in place, so the returned
 * entries and the snapshot share the same objects. A derived openInt field is added when the
 * message carries the two inputs it needs but not openInt itself.
 */
using System;
using System.Collections.Generic;

using TickerChartLive.Services.DynamicReport;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.NumericalReport
{
    public class NumericalReportMessagesParser
    {
        public Dictionary<string, FieldInfo> GetNumericalReportParsedMessage(Dictionary<string, string> data, NumericalReportInfo fullData)
        {
            Dictionary<string, FieldInfo> changedFields = new Dictionary<string, FieldInfo>();

            // The "dt" key is skipped, and so are null or empty values, so a blank value never
            // overwrites a cached one.
            foreach (string key in data.Keys)
            {
                if (key != "dt")
                {
                    string value = data[key];
                    if (!string.IsNullOrEmpty(value))
                    {
                        FieldInfo updatedFieldInfo = null;
                        if (fullData.Fields.ContainsKey(key))
                        {
                            updatedFieldInfo = fullData.Fields[key];
                            updatedFieldInfo.UpdateValue(value, fullData.Company.Symbol);
                        }
                        else
                        {
                            // A field seen for the first time is always typed as Double and is
                            // also stored in the snapshot for later updates.
                            updatedFieldInfo = new FieldInfo(FieldType.Double, key, value, fullData.Company.Symbol);
                            fullData.Fields.Add(key, updatedFieldInfo);
                        }
                        // Add cannot collide here because the keys of the incoming dictionary are
                        // unique.
                        changedFields.Add(key, updatedFieldInfo);
                    }
                }
            }

            // Both inputs must arrive in this same message; values cached from earlier messages
            // are not used. An openInt sent by the server takes precedence, so the derived value
            // is computed only when openInt is absent.
            if (!changedFields.ContainsKey("openInt") && changedFields.ContainsKey("openInterest") && changedFields.ContainsKey("contractSize"))
            {
                if (DynamicReportInfo.IsValidValue(changedFields["openInterest"].OriginalValue) && DynamicReportInfo.IsValidValue(changedFields["contractSize"].OriginalValue))
                {
                    // For example, openInterest 1500 and contractSize 100 give an openInt of 1400,
                    // converted back to a string so it goes through the same UpdateValue or
                    // constructor path as server values.
                    var newOpenInt = Common.ConversionUtils.ToString(changedFields["openInterest"].DoubleValue - changedFields["contractSize"].DoubleValue);
                    FieldInfo openIntInfo;
                    if (!fullData.Fields.ContainsKey("openInt"))
                        openIntInfo = null;
                    else {
                        openIntInfo = fullData.Fields["openInt"];
                    }
                    if (openIntInfo == null)
                    {
                        openIntInfo = new FieldInfo(FieldType.Double, "openInt", newOpenInt, fullData.Company.Symbol);
                        fullData.Fields.Add("openInt", openIntInfo);
                    }
                    else
                    {
                        openIntInfo.UpdateValue(newOpenInt, fullData.Company.Symbol);
                    }
                    // The guard at the top ensures openInt is not yet in changedFields, so this
                    // Add cannot throw on a duplicate.
                    changedFields.Add("openInt", openIntInfo);
                }
            }

            return changedFields;
        }
    }
}
