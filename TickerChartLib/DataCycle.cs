/*
 * Describes a bar length as a base unit plus a repeat count. Parse reads it from text such as
 * "MINUTE5", BarStart maps any time to the start of the bar that holds it, and ToString writes it
 * back as an upper-case name plus repeat.
 */
using System;

namespace TickerChartLib
{
    public enum DataCycleBase
    {
        Tick,
        Minute,
        /// <summary>
        /// Intraday shares Minute's value, so numbering goes on from there and DAY is one more;
        /// ToString on that value may give either name.
        /// </summary>
        Intraday = Minute,
        DAY,
        Week,
        MONTH,
        Quarter,
        Year,
        Reversal,
    }

    /// <summary>
    /// The length of one bar: a base unit and how many of it make a bar (5 minutes, 1 day ...).
    /// </summary>
    public class DataCycle
    {
        public DataCycleBase CycleBase;
        /// <summary>
        /// BarStart divides by Repeat only for Minute, Month and Quarter; Week, Year and the
        /// default case ignore it.
        /// </summary>
        public int Repeat = 1;

        public DataCycle()
        {
        }

        public DataCycle(DataCycleBase CycleBase, int Repeat)
        {
            this.CycleBase = CycleBase;
            this.Repeat = Repeat;
        }

        /// <summary>
        /// Each property builds a new instance, so changing the result affects no other caller.
        /// </summary>
        public static DataCycle Tick { get { return new DataCycle(DataCycleBase.Tick, 1); } }
        public static DataCycle Minute { get { return new DataCycle(DataCycleBase.Minute, 1); } }
        public static DataCycle Day { get { return new DataCycle(DataCycleBase.DAY, 1); } }
        public static DataCycle Week { get { return new DataCycle(DataCycleBase.Week, 1); } }
        public static DataCycle Month { get { return new DataCycle(DataCycleBase.MONTH, 1); } }
        public static DataCycle Quarter { get { return new DataCycle(DataCycleBase.Quarter, 1); } }
        public static DataCycle Year { get { return new DataCycle(DataCycleBase.Year, 1); } }

        /// <summary>
        /// Parses "DAY", "WEEK", "MONTH", "MINUTE5" ... as written after '#' in a formula name.
        /// </summary>
        public static DataCycle Parse(string s)
        {
            s = s.Trim().ToUpper();
            int i = 0;
            // The leading letters name the unit and the rest is the repeat: "MINUTE5" gives MINUTE
            // and 5, "DAY" gives DAY and 1; a rest that is not a whole number makes int.Parse
            // throw.
            while (i < s.Length && char.IsLetter(s[i]))
                i++;
            int repeat = i < s.Length ? int.Parse(s.Substring(i)) : 1;
            switch (s.Substring(0, i))
            {
                case "TICK": return new DataCycle(DataCycleBase.Tick, repeat);
                case "MIN":
                case "MINUTE": return new DataCycle(DataCycleBase.Minute, repeat);
                case "WEEK": return new DataCycle(DataCycleBase.Week, repeat);
                case "MONTH": return new DataCycle(DataCycleBase.MONTH, repeat);
                case "QUARTER": return new DataCycle(DataCycleBase.Quarter, repeat);
                case "YEAR": return new DataCycle(DataCycleBase.Year, repeat);
                // Any unrecognised unit, an empty one included, becomes a daily cycle.
                default: return new DataCycle(DataCycleBase.DAY, repeat);
            }
        }

        /// <summary>
        /// The start of the bar that holds the given time.
        /// </summary>
        public DateTime BarStart(DateTime d)
        {
            switch (CycleBase)
            {
                case DataCycleBase.Tick:
                    return d;
                case DataCycleBase.Minute:
                    // Minutes since midnight rounded down to a multiple of Repeat: 10:37 with
                    // Repeat 15 is 637, 637 / 15 * 15 = 630, so 10:30.
                    int minutes = (d.Hour * 60 + d.Minute) / Repeat * Repeat;
                    return d.Date.AddMinutes(minutes);
                case DataCycleBase.Week:
                    // Steps back to Sunday, since DayOfWeek counts from Sunday as 0.
                    return d.Date.AddDays(-(int)d.DayOfWeek);
                case DataCycleBase.MONTH:
                    // April with Repeat 2 gives (3 / 2 * 2) + 1 = 3, so March 1.
                    return new DateTime(d.Year, ((d.Month - 1) / Repeat * Repeat) + 1, 1);
                case DataCycleBase.Quarter:
                    // August with Repeat 1 gives (7 / 3 * 3) + 1 = 7, so July 1.
                    return new DateTime(d.Year, ((d.Month - 1) / (3 * Repeat) * 3 * Repeat) + 1, 1);
                case DataCycleBase.Year:
                    return new DateTime(d.Year, 1, 1);
                default:
                    return d.Date;
            }
        }

        public override string ToString()
        {
            return CycleBase.ToString().ToUpper() + (Repeat > 1 ? Repeat.ToString() : "");
        }
    }
}
