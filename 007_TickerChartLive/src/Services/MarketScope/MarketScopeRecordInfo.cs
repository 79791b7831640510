/*
 * Holds one market scope alarm record in plain mutable fields behind get/set properties, with no
 * validation; records fetched for several markets are merged into one list and sorted newest first
 * by GMTTime.
 */
using Common.Market;

namespace TickerChartLive.Services.MarketScope
{
    /// <summary>
    /// Class containing a single market scope alarm record
    /// </summary>
    public class MarketScopeRecordInfo
    {
        private CompanyRowInfo _company;
        private string _type;
        private string _time;
        private string _achievedValue;
        /// <summary>
        /// Numeric sort key, unlike the string Time; a larger value sorts earlier in merged
        /// results.
        /// </summary>
        private double _gmtTime;

        public CompanyRowInfo Company
        {
            get { return _company; }
            set { _company = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public string AchievedValue
        {
            get { return _achievedValue; }
            set { _achievedValue = value; }
        }

        public double GMTTime
        {
            get { return _gmtTime; }
            set { _gmtTime = value; }
        }
    }
}
