/*
 * Plain carrier for one parsed alert. The parser fills every property except IsPassedCondition,
 * which stays false unless some consumer sets it.
 */
using Common.Market;
using System;

namespace TickerChartLive.Services.NumeicalAlerts
{
    public class NumericalAlertsStreamerMessageInfo
    {
        #region Properties
        public CompanyRowInfo Company { get; set; }

        public string Interval { get; set; }

        public string Signal { get; set; }

        public string Time { get; set; }

        /// <summary>
        /// Double Value of C# TimeStamp Time
        /// </summary>
        public double DTime { get; set; }

        public string AchievedValue { get; set; }

        public bool IsPassedCondition { get; set; }

        #endregion
    }
}
