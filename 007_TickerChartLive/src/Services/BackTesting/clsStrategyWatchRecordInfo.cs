/*
 * Plain data holder for one strategy watch record: when it happened, which strategy, symbol,
 * market and interval it concerns, its signal type and status, price, change percentage, exit
 * reason, bar count and whether it is unread. Each property simply stores and returns its backing
 * field, with no validation or conversion.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.BackTesting
{
    public class clsStrategyWatchRecordInfo
    {
        /// <summary>
        /// Event and candle times are kept as strings, unparsed, in whatever form the caller
        /// supplies.
        /// </summary>
        private string _EventDateTime;
        private string _CandleDateTime;
        private string _StrategyID;
        private string _Interval;
        private string _CompanySymbol;
        private string _MarketAbrv;
        /// <summary>
        /// Backs the BackTestingSignalType property, whose name differs from this field's.
        /// </summary>
        private enumBackTestingSignalType _SignalType;
        /// <summary>
        /// Backs the BackTestingSignalStatus property.
        /// </summary>
        private enumBackTestingSignalStatus _SignalStatus;
        private double _Price;
        private double _ChangePct;
        private string _ExitReason;
        private int _BarsCount;

        /// <summary>
        /// Defaults to false until a caller marks the record unread.
        /// </summary>
        private bool _IsUnread;



        #region PROPERTIES

        public string EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }

        public string CandleDateTime
        {
            get { return _CandleDateTime; }
            set { _CandleDateTime = value; }
        }

        public string StrategyID
        {
            get { return _StrategyID; }
            set { _StrategyID = value; }
        }

        public string Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        public string CompanySymbol
        {
            get { return _CompanySymbol; }
            set { _CompanySymbol = value; }
        }

        public string MarketAbrv
        {
            get { return _MarketAbrv; }
            set { _MarketAbrv = value; }
        }
        public enumBackTestingSignalType BackTestingSignalType
        {
            get { return _SignalType; }
            set { _SignalType = value; }
        }
        public enumBackTestingSignalStatus BackTestingSignalStatus
        {
            get { return _SignalStatus; }
            set { _SignalStatus = value; }
        }

        public double Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        public double ChangePct
        {
            get { return _ChangePct; }
            set { _ChangePct = value; }
        }

        public string ExitReason
        {
            get { return _ExitReason; }
            set { _ExitReason = value; }
        }

        public int BarsCount
        {
            get { return _BarsCount; }
            set { _BarsCount = value; }
        }

        public bool IsUnread
        {
            get { return _IsUnread; }
            set { _IsUnread = value; }
        }
        #endregion
   

        #region CLASS CONSTRUCTORS

        /// <summary>
        /// Leaves every field at its default: strings null, numbers 0, flag false, and each enum at
        /// its zero value.
        /// </summary>
        public clsStrategyWatchRecordInfo()
        {
        }


        #endregion
    }
}
