namespace TickerChartLib
{
    /// <summary>One trading period of an exchange's day, in hours from midnight (e.g. 9.5 to 16).</summary>
    public class TimePeriod
    {
        public double Time1;
        public double Time2;

        public TimePeriod()
        {
        }

        public TimePeriod(double time1, double time2)
        {
            Time1 = time1;
            Time2 = time2;
        }
    }

    /// <summary>The trading periods and time zone of the exchange an intraday chart shows.</summary>
    public class ExchangeIntraday
    {
        public TimePeriod[] TimePeriods = new TimePeriod[0];
        /// <summary>Hours from UTC.</summary>
        public double TimeZone;
    }

    /// <summary>Where the "more options" icon of an area was clicked.</summary>
    public class MoreOptionsContextMenuArgs : System.EventArgs
    {
        public System.Drawing.Point Location;
        public FormulaArea Area;

        public MoreOptionsContextMenuArgs(System.Drawing.Point location, FormulaArea area)
        {
            Location = location;
            Area = area;
        }
    }

    /// <summary>The area an item of the "more options" menu acts on.</summary>
    public class MoreOptionsContextMenuItemArgs : System.EventArgs
    {
        public FormulaArea Area;

        public MoreOptionsContextMenuItemArgs(FormulaArea area)
        {
            Area = area;
        }
    }

    public delegate void MoreOptionsIconClicked(object sender, MoreOptionsContextMenuArgs e);
}
