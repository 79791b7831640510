/*
 * Groups one ObjectIntervalInfo for each interval type from minutes to months, plus an on/off flag
 * for years. The constructor enables every type with a lower bound of 1. Each upper bound is one
 * short of the next larger unit, so minutes stop below a day, hours below a day, days and weeks
 * below a year, and months below a year.
 */
namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// ObjectIntervals
    /// </summary>
    public class ObjectIntervals
    {
        #region Prop
        /// <summary>
        /// Minutes
        /// </summary>
        public ObjectIntervalInfo Minutes
        {
            get { return minutes; }
            set { minutes = value; }
        }
        ObjectIntervalInfo minutes;


        /// <summary>
        /// Hours
        /// </summary>
        public ObjectIntervalInfo Hours
        {
            get { return hours; }
            set { hours = value; }
        }
        ObjectIntervalInfo hours;


        /// <summary>
        /// Days
        /// </summary>
        public ObjectIntervalInfo Days
        {
            get { return days; }
            set { days = value; }
        }
        ObjectIntervalInfo days;


        /// <summary>
        /// Weeks
        /// </summary>
        public ObjectIntervalInfo Weeks
        {
            get { return weeks; }
            set { weeks = value; }
        }
        ObjectIntervalInfo weeks;


        /// <summary>
        /// Months
        /// </summary>
        public ObjectIntervalInfo Months
        {
            get { return months; }
            set { months = value; }
        }
        ObjectIntervalInfo months;


        /// <summary>
        /// AllowYear
        /// </summary>
        public bool AllowYear
        {
            get { return allowYear; }
            set { allowYear = value; }
        }
        bool allowYear;
        #endregion


        #region Init
        public ObjectIntervals()
        {
            // 60 * 24 - 1 = 1439, one minute short of a full day.
            Minutes = new ObjectIntervalInfo(IntervalType.Minutes, 1, 60 * 24 - 1);
            Hours = new ObjectIntervalInfo(IntervalType.Hours, 1, 23);
            Days = new ObjectIntervalInfo(IntervalType.Days, 1, 364);
            // 51 weeks and, on the next line, 11 months both stop one short of a year; years have
            // no range, only the AllowYear flag.
            Weeks = new ObjectIntervalInfo(IntervalType.Weeks, 1, 51);
            Months = new ObjectIntervalInfo(IntervalType.Months, 1, 11);
            AllowYear = true;
        }
        #endregion
    }
}
