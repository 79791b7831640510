using System;

using Common;

namespace TickerChartLive.Services.AuthorizationSession
{
    /// <summary>
    /// Keeps the server date as text, as a DateTime and as an OLE Automation number. Setting
    /// StringDate keeps all three in step.
    /// </summary>
    public class CurrentServerDateInfo
    {
        private DateTime _Date;
        private double _OADate;
        private string _StringDate;

        public DateTime Date
        {
            get { return _Date; }
            private set { _Date = value; }
        }

        public double OADate
        {
            get { return _OADate; }
            private set { _OADate = value; }
        }

        /// <summary>
        /// Date and OADate have private setters, so assigning this property is the only way to
        /// change them from outside.
        /// </summary>
        public string StringDate
        {
            get { return _StringDate; }
            set
            {
                _StringDate = value;
                // Parsing happens on every set. A string ParseDateTime cannot handle gives
                // whatever it returns or throws; nothing is caught here.
                Date = ConversionUtils.ParseDateTime(_StringDate);
                // An OLE date counts days from 30 December 1899, with the time of day as the
                // fraction: noon on 1 January 1900 is 2.5.
                OADate = Date.ToOADate();
            }
        }

        public CurrentServerDateInfo()
        {
            // The local clock is only a placeholder until the server value is assigned. It goes
            // through the string form so that all three fields agree and milliseconds are dropped.
            StringDate = ConversionUtils.ToString(DateTime.Now, ConversionUtils.DEFAULT_DATETIME_FORMAT);
        }
    }
}
