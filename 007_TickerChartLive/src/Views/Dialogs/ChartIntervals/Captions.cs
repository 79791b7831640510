/*
 * Groups the text keys of the custom chart interval dialog: one key per interval unit, each paired
 * with an Invalid message key, plus keys for the add button and the dialog's general captions.
 */
namespace TickerChartLive.Views.Dialogs.ChartIntervals
{
    /// <summary>
    /// The English texts of the dialog, by name.
    /// </summary>
    public static class Captions
    {
        /// <summary>
        /// Each value is the constant's name with its underscores and word joins turned into
        /// spaces.
        /// </summary>
        public const string DLG_Button_Add = "DLG Button Add";
        public const string DLG_Chart_Custom_Interval = "DLG Chart Custom Interval";
        /// <summary>
        /// Each unit key from Days to Weeks has a matching Invalid key, such as
        /// DLG_Chart_Custom_Interval_Days and DLG_Chart_Custom_Interval_DaysInvalid.
        /// </summary>
        public const string DLG_Chart_Custom_Interval_Days = "DLG Chart Custom Interval Days";
        public const string DLG_Chart_Custom_Interval_DaysInvalid = "DLG Chart Custom Interval Days Invalid";
        public const string DLG_Chart_Custom_Interval_Hours = "DLG Chart Custom Interval Hours";
        public const string DLG_Chart_Custom_Interval_HoursInvalid = "DLG Chart Custom Interval Hours Invalid";
        public const string DLG_Chart_Custom_Interval_Interval = "DLG Chart Custom Interval Interval";
        public const string DLG_Chart_Custom_Interval_Minutes = "DLG Chart Custom Interval Minutes";
        public const string DLG_Chart_Custom_Interval_MinutesInvalid = "DLG Chart Custom Interval Minutes Invalid";
        public const string DLG_Chart_Custom_Interval_Months = "DLG Chart Custom Interval Months";
        public const string DLG_Chart_Custom_Interval_MonthsInvalid = "DLG Chart Custom Interval Months Invalid";
        public const string DLG_Chart_Custom_Interval_Repeat = "DLG Chart Custom Interval Repeat";
        public const string DLG_Chart_Custom_Interval_Weeks = "DLG Chart Custom Interval Weeks";
        public const string DLG_Chart_Custom_Interval_WeeksInvalid = "DLG Chart Custom Interval Weeks Invalid";
    }
}
