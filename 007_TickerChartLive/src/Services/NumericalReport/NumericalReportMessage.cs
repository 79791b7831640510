/*
 * Bundles a topic's complete field state with only the fields that one update touched, so
 * subscribers can choose between redrawing everything and applying a delta.
 */
using System.Collections.Generic;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.NumericalReport
{
    public class NumericalReportMessage
    {
        public NumericalReportInfo FullData
        {
            get; private set;
        }
        public Dictionary<string, FieldInfo> ChangedData
        {
            get; private set;
        }
        public NumericalReportMessage(NumericalReportInfo fullData, Dictionary<string, FieldInfo> changedData)
        {
            FullData = fullData;
            ChangedData = changedData;
        }
    }
}
