/*
 * One technical-signal row. It is built either empty, for setting property by property, or from a
 * parsed alert message by copying that message's fields.
 */
using Common.Market;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.NumeicalAlerts;
using System;

namespace TickerChartLive.Services.TechnicalSignals
{
    public class TechnicalSignalRecordInfo
    {
        #region Properties
        
        public string Interval { get; set; }

        public string Signal { get; set; }

        public CompanyRowInfo Company { get; set; }

        public string Time { get; set; }

        /// <summary>
        /// Double Value of C# TimeStamp Time
        /// </summary>
        public double DTime { get; set; }

        /// <summary>
        /// TechnicalSignalsService sorts by this field, newest first. The copy constructor leaves
        /// it at 0, because the message has no matching field.
        /// </summary>
        public double GMTTime { get; set; }

        public string AchievedValue { get; set; }

        public bool IsPassedCondition { get; set; }
        #endregion

        #region Constructors

        public TechnicalSignalRecordInfo()
        {
        }

        /// <summary>
        /// Copies references and values one to one, so the record shares the message's
        /// CompanyRowInfo object.
        /// </summary>
        public TechnicalSignalRecordInfo(NumericalAlertsStreamerMessageInfo messageInfo)
        {
            this.Company = messageInfo.Company;
            this.Interval = messageInfo.Interval;
            this.Signal = messageInfo.Signal;
            this.Time = messageInfo.Time;
            this.DTime = messageInfo.DTime;
            this.AchievedValue = messageInfo.AchievedValue;
            this.IsPassedCondition = messageInfo.IsPassedCondition;
        }
        #endregion
    }
}
