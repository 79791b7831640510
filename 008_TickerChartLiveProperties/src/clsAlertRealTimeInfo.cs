/*
 * Carries the data of an alert that has just been reached: which alert, when, at what price and
 * for which symbol, plus per-symbol hit times in AllSymbols.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    public class clsAlertRealTimeInfo
    {
        public string AlertId { get; set; }

        public DateTime AchievedTime { get; set; }

        public string AchievedPrice { get; set; }

        public string Symbol { get; set; }

        public List<clsAlertRealTimeSymbolInfo> AllSymbols { get; set; }

        public clsAlertInfo AlertInfo { get; set; }

        public clsAlertRealTimeInfo()
        {
            // Starts empty so callers can add to it at once.
            AllSymbols = new List<clsAlertRealTimeSymbolInfo>();
        }
    }

    public class clsAlertRealTimeSymbolInfo
    {
        public string Symbol { get; set; }

        public DateTime AchievedTime { get; set; }
    }
}
