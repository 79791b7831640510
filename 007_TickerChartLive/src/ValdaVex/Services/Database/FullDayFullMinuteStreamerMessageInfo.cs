/*
 * Holds one parsed row: company, timestamp as text and as an OLE Automation date, price fields,
 * volume and value.
 */
using Common.Market;
using System;

namespace TickerChartLive.Services.Database
{
    public class FullDayFullMinuteStreamerMessageInfo
    {
        public CompanyRowInfo CompanyInfo { get; set; }
        public string DateTime { get; set; }
        public double OADate { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public double Volume { get; set; }
        public double Value { get; set; }

        public bool IsValid
        {
            get
            {
                // An exact zero in open, close, high, low or volume marks the row invalid. Value
                // is not checked.
                return !(Open == 0 || Close == 0 || High == 0 || Low == 0 || Volume == 0);
            }
        }
    }
}
