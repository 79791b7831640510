/*
 * Holds a topic's cached numerical-report state: its company, topic string, interval and a map of
 * field name to FieldInfo that the message parser updates in place.
 */
using System.Collections.Generic;
using Common.Market;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.NumericalReport
{
    public class NumericalReportInfo
    {
        public CompanyRowInfo Company { set; get; }

        public string Topic { set; get; }

        public string Interval { set; get; }

        public Dictionary<string, FieldInfo> Fields
        {
            get; private set;
        }

        public NumericalReportInfo()
        {
            // Fields has a private setter, so this one dictionary lives as long as the object and
            // is shared with every message built from it.
            Fields = new Dictionary<string, FieldInfo>();
        }

    }
}
