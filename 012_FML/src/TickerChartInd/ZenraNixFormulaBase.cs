/*
 * Extends the charting library's formula base with a catalogue of chart functions: bar-pattern
 * flags, running and conditional extremes, element-wise math, and indicators. Most functions
 * combine base-class series primitives such as Ref, IF, SUM, HHV, LLV, EMA and REGRESSION through
 * FormulaData operators, while many indicators only format a formula-source string and hand it to
 * FML. Peak, Trough and their Bars variants share one path: ZenraNixZig marks turning points, the
 * gaps are filled, shifted and searched, and VALUEWHEN or VALUEWHENBARS picks the Nth hit. The
 * only mutable state is the previous-value tracker: reading PREVIOUS turns it on, after which
 * UpdateTracker keeps each nonempty package for later PREVIOUS lookups.
 */
using System;
using System.ComponentModel;

namespace TickerChartInd
{
    /// <summary>
    /// ZenraNixFormulaBase Class
    /// </summary>
    public class ZenraNixFormulaBase : TickerChartLib.FormulaBase
    {
        #region Properties
        /// <summary>
        /// Package kept by UpdateTracker once tracking is on. It stays null until then, and while
        /// it is null PREVIOUS answers with CLOSE.
        /// </summary>
        private TickerChartLib.FormulaPackage _previous = null;
        /// <summary>
        /// Turned on by the first read of PREVIOUS or PREV and never turned off in this class, so
        /// one use of PREVIOUS keeps UpdateTracker storing packages for the life of the instance.
        /// </summary>
        private bool _trackPrevious = false;

        /// <summary>
        /// Hands back the base CLOSE series itself rather than a series built here, so INDICATOR
        /// and P read the same data as CLOSE.
        /// </summary>
        [Description("Get the indicator current value")]
        [Category("Data Arrays")]
        [TickerChartLib.IgnoreZenraNixBuilder]
        public TickerChartLib.FormulaData INDICATOR { get { return CLOSE; } }

        /// <summary>
        /// Open interest is not read from any source here. Every read allocates a new series as
        /// long as CLOSE and sets each bar to 0, so callers such as HPI always see zeros.
        /// </summary>
        public TickerChartLib.FormulaData OI
        {
            get
            {
                TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(CLOSE.Length);
                for (int i = 0; i < CLOSE.Length; i++) { result[i] = 0; }
                return result;
            }
        }

        /// <summary>
        /// Exposes the flag set by PREVIOUS, so code in the same assembly can tell whether a
        /// formula asked for the previous value.
        /// </summary>
        internal bool TrackPrevious { get { return _trackPrevious; } }

        public void UpdateTracker(TickerChartLib.FormulaPackage package)
        {
            // Stores the package only when tracking is on and the package is non-null with at
            // least one entry. A null or empty package leaves the earlier one in place, so
            // PREVIOUS keeps answering from the last useful package. The reference itself is kept;
            // no copy is made here.
            if (TrackPrevious && package != null && package.Count > 0)
            {
                this._previous = package;
            }
        }

        [Description("Get the indicator previous value")]
        [Category("Data Arrays")]
        public TickerChartLib.FormulaData PREVIOUS
        {
            get
            {
                // The flag is set before any lookup. Even a first read that falls back to CLOSE
                // therefore enables tracking and lets the next UpdateTracker call store a package.
                _trackPrevious = true;

                // There are two fallbacks to CLOSE: nothing has been stored yet, or there is no
                // current formula line name to look up.
                if (Equals(_previous, null) || string.IsNullOrEmpty(CurrentFormulaLine)) { return CLOSE; }

                // The stored package is indexed by the current formula line name. A line the
                // package lacks yields null, which again falls back to CLOSE.
                TickerChartLib.FormulaData result = _previous[CurrentFormulaLine];
                if (Equals(result, null)) { return CLOSE; }

                return result;
            }
        }

        /// <summary>
        /// Alias of PREVIOUS. Reading it has the same side effect of turning tracking on.
        /// </summary>
        [Description("Get the indicator previous value")]
        [Category("Data Arrays")]
        [TickerChartLib.IgnoreZenraNixBuilder]
        public TickerChartLib.FormulaData PREV { get { return PREVIOUS; } }

        /// <summary>
        /// Short alias that returns CLOSE, the same series as INDICATOR.
        /// </summary>
        [Description("Get the indicator close value")]
        [Category("Data Arrays")]
        [TickerChartLib.IgnoreZenraNixBuilder]
        public TickerChartLib.FormulaData P { get { return CLOSE; } }
        #endregion

        #region Supporting Function
        /// <summary>
        /// Maps the ZenraNix enum onto the library's moving-average enum. Any value not listed,
        /// TIMESERIES for example, falls back to Simple.
        /// </summary>
        private static TickerChartLib.Formula_MA_Method CastToFMA(TickerChartLib.ZenraNix_MA_Method MA_METHOD)
        {
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.SIMPLE) { return TickerChartLib.Formula_MA_Method.Simple; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL) { return TickerChartLib.Formula_MA_Method.Exponential; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.TRIANGULAR) { return TickerChartLib.Formula_MA_Method.Triangular; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.VARIABLE) { return TickerChartLib.Formula_MA_Method.Variable; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.WEIGHTED) { return TickerChartLib.Formula_MA_Method.Weighted; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.VOLUME_ADJUSTED) { return TickerChartLib.Formula_MA_Method.VolumeAdjusted; }

            return TickerChartLib.Formula_MA_Method.Simple;
        }

        /// <summary>
        /// Maps to the standard-deviation method enum used by STD. Only five values are listed;
        /// TIMESERIES and VOLUME_ADJUSTED both fall through to SIMPLE. BBandBot with
        /// VOLUME_ADJUSTED therefore pairs a volume-weighted centre with a simple-method deviation.
        /// </summary>
        private static TickerChartLib.STD_MA_Method CastToSTDMA(TickerChartLib.ZenraNix_MA_Method MA_METHOD)
        {
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.SIMPLE) { return TickerChartLib.STD_MA_Method.SIMPLE; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL) { return TickerChartLib.STD_MA_Method.EXPONENTIAL; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.TRIANGULAR) { return TickerChartLib.STD_MA_Method.TRIANGULAR; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.WEIGHTED) { return TickerChartLib.STD_MA_Method.WEIGHTED; }
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.VARIABLE) { return TickerChartLib.STD_MA_Method.VARIABLE; }

            return TickerChartLib.STD_MA_Method.SIMPLE;
        }
        #endregion

        #region Zenranix Functions(Implementation)

        /// <summary>
        /// Gaps Down function
        /// </summary>
        [Description("Plots a +1 on the day a security's prices gap down. Otherwise a 0 is plotted. A gap down occurs if yesterday's low is greater than today's high.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData GapDown()
        {
            // Ref(LOW, -1) is read as the previous bar's low, matching the description. The test
            // is strict: a previous low of 10 with today's high of 9.5 gives 1, while a high of
            // exactly 10 gives 0.
            return IF(Ref(LOW, -1) > HIGH, 1, 0);
        }

        /// <summary>
        /// Gaps Up function
        /// </summary>
        [Description("Plots a +1 on the day a security's prices gap up. Otherwise a 0 is plotted. A gap up occurs if yesterday's high is less than today's low.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData GapUp()
        {
            // Mirror of GapDown: today's low must be strictly above the previous bar's high. A
            // previous high of 10 and today's low of 10.2 give 1; a low of 10 gives 0.
            return IF(LOW > Ref(HIGH, -1), 1, 0);
        }

        /// <summary>
        /// Highest function
        /// </summary>
        [Description("Calculates the highest value in the DATA ARRAY since the first day loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Highest(TickerChartLib.FormulaData f1)
        {
            // Running maximum from the first bar: result[i] is the larger of result[i-1] and
            // f1[i]. Example: 3, 5, 4, 6 gives 3, 5, 5, 6. Math.Max returns NaN when either
            // argument is NaN, so one NaN bar makes every later bar NaN. An empty input gives an
            // empty result.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);
            for (int i = 0; i < f1.Length; ++i)
            {
                if (i == 0) { result[i] = f1[i]; }
                else { result[i] = Math.Max(result[i - 1], f1[i]); };
            }
            return result;
        }

        /// <summary>
        /// Highest Bars function
        /// </summary>
        [Description(" Calculates the number of periods that have passed since the DATA ARRAY's highest value.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData HighestBars(TickerChartLib.FormulaData f1)
        {
            // Built on Highest. The counter resets to 0 on any bar where the running maximum
            // strictly rises and otherwise grows by one. Example: 3, 5, 4, 4, 6 has running max 3,
            // 5, 5, 5, 6 and gives 0, 0, 1, 2, 0. A bar that only equals the high does not reset,
            // so the count runs from the first bar that reached it.
            TickerChartLib.FormulaData hh = Highest(f1);
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            for (int i = 0; i < f1.Length; ++i)
            {
                if (i == 0) { result[0] = 0; }
                else if (hh[i] > hh[i - 1]) { result[i] = 0; }
                else { result[i] = result[i - 1] + 1; }
            }

            return result;
        }

        /// <summary>
        /// HighestSince function
        /// </summary>
        [Description("Returns the highest value of DATA ARRAY since the Nth most recent occurrence of EXPRESSION was true. This includes all data loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData HighestSince(double nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1)
        {
            // Output is NaN until nth condition bars have been seen, because there is no window to
            // measure yet. Only a Cond value of exactly 1 counts as true.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            int conddone = 0;
            bool Gend = false;
            double XHighest = 0;

            for (int n = 0; n < f1.Length; ++n)
            {

                // Gend marks that a new condition bar arrived. The window then moves to start at
                // the nth most recent condition bar, so the maximum must be rebuilt by a backward
                // scan instead of extended.
                if (Cond[n] == 1)
                {
                    conddone = conddone + 1;
                    Gend = true;
                }

                if (conddone < nth) { result[n] = double.NaN; continue; }

                // Trace with nth 2, Cond true at bars 1 and 4, and f1 = 5, 3, 8, 2, 4, 7. Bars 0
                // to 3 are NaN. Bar 4 rescans back to bar 1 and gets 8. Bar 5 extends it as Max(8,
                // 7) = 8. Between condition bars only the cheap Math.Max step runs.
                if (Gend) { XHighest = GetHighestSince(nth, Cond, f1, n); Gend = false; }
                else { XHighest = Math.Max(XHighest, f1[n]); }

                result[n] = XHighest;
            }
            return result;

        }

        /// <summary>
        /// Walks backwards from indexOfLastCandel, that bar included, keeping the largest f1 and
        /// counting bars whose Cond is exactly 1. It returns as soon as the count equals nth, so
        /// the bar holding the nth condition is part of the window. It returns NaN when there are
        /// fewer than nth condition bars, or when nth is not a whole number and so never equals the
        /// integer count.
        /// </summary>
        private double GetHighestSince(double nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1, int indexOfLastCandel)
        {
            double XHighest = double.MinValue;
            int count = 0;

            for (int n = indexOfLastCandel; n >= 0; n--)
            {
                XHighest = Math.Max(f1[n], XHighest);
                if (Cond[n] == 1) { count++; }
                if (count == nth) { return XHighest; }
            }

            return double.NaN;
        }

        /// <summary>
        /// HighestSinceBars function
        /// </summary>
        [Description("Calculates the number of periods that have passed from the highest value of DATA ARRAY (after the Nth most recent occurrence of EXPRESSION was true). This includes all data loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData HighestSinceBars(double nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1)
        {
            // Counts bars since the highest f1 seen since the counters were last reset. dis counts
            // bars, origin holds the current high and conddone counts condition bars. Reaching nth
            // clears all three, so the search starts over after every nth condition bar.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            int conddone = 0;
            double origin = 0;
            int dis = 0;

            for (int i = 0; i < f1.Length; i++)
            {
                // The first bar is written as 1 and is not compared with origin. The high is
                // therefore first taken from bar 1, against the starting origin of 0.
                if (i == 0) { result[i] = 1; dis = 1; }
                else
                {
                    if (Cond[i] == 1) { conddone = conddone + 1; }
                    dis = dis + 1;
                    if (f1[i] > origin) { origin = f1[i]; dis = 0; }
                    // Reset trace with nth 1, Cond true at bar 3, and f1 = 4, 6, 5, 3, 2: the
                    // results are 1, 0, 1, 0, 0. Bar 1 sets origin 6, bar 2 counts one bar, bar 3
                    // meets the condition and clears everything, and bar 4 sets a new origin of 2
                    // against 0.
                    if (conddone == nth) { origin = 0; conddone = 0; dis = 0; }
                    result[i] = dis;
                }
            }
            return result;
        }

        /// <summary>
        /// Inside function
        /// </summary>
        [Description("Plots a +1 when an inside day occurs. An inside day occurs when today's high is less than or equal to the high for the previous rally or reaction day and today's low is greater than or equal to the previous rally or reaction day's low. A range is determined by the first Inside Day and is only broken by a Rally, Reaction, or Outside day.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Inside()
        {
            // Differences against the previous bar: point1 is the change in the high and point2
            // the change in the low.
            TickerChartLib.FormulaData point1 = HIGH - Ref(HIGH, -1);
            TickerChartLib.FormulaData point2 = LOW - Ref(LOW, -1);

            TickerChartLib.FormulaData XInside1 = IF(point1 <= 0, 1, 0);
            TickerChartLib.FormulaData XInside2 = IF(point2 >= 0, 1, 0);

            TickerChartLib.FormulaData res1 = XInside1 + XInside2;
            // The two 0/1 flags are added and only a sum of 2 counts, which makes this an AND. A
            // previous bar of 10/8 and today's 9.8/8.1 give 1. Equal highs and lows also count,
            // because the tests are <= and >=.
            TickerChartLib.FormulaData ins = IF(res1 == 2, 1, 0);

            return FILLNAN(ins, HIGH);
        }

        /// <summary>
        /// LastValue function
        /// </summary>
        [Description("This function loads an entire data array with the last calculated value of the specified DATA ARRAY. The result of this function can be used in place of a constant in any function argument.")]
        [Category("Analysis Tools")]
        public double LastValue(TickerChartLib.FormulaData f1)
        {
            // Scans Data from the end and returns the last value that is not NaN, skipping
            // trailing NaN bars: 1, 2, NaN gives 2. An empty or all-NaN series returns NaN. Mov
            // uses this to read the final cumulative volume.
            double result = double.NaN;

            for (int i = f1.Length - 1; i >= 0; --i)
            {
                if (!double.IsNaN(f1.Data[i]))
                {
                    result = f1.Data[i];
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Lowest function
        /// </summary>
        [Description("Calculates the lowest value in the DATA ARRAY since the first day loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Lowest(TickerChartLib.FormulaData f1)
        {
            // Running minimum, the mirror of Highest: 6, 4, 5, 3 gives 6, 4, 4, 3. Like Math.Max,
            // Math.Min passes a NaN on to every later bar.
            TickerChartLib.FormulaData temp = new TickerChartLib.FormulaData(f1.Length);

            for (int i = 0; i < f1.Length; ++i)
            {
                if (i == 0) { temp[i] = f1[i]; }
                else { temp[i] = Math.Min(temp[i - 1], f1[i]); }
            }

            return temp;
        }

        /// <summary>
        /// Lowest Bars function
        /// </summary>
        [Description("Calculates the number of periods that have passed since the DATA ARRAY's lowest value. This includes all data loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData LowestBars(TickerChartLib.FormulaData f1)
        {
            // Resets only when the running minimum strictly falls. Example: 6, 4, 5, 5, 3 has
            // running min 6, 4, 4, 4, 3 and gives 0, 0, 1, 2, 0.
            TickerChartLib.FormulaData hh = Lowest(f1);
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            for (int i = 0; i < f1.Length; ++i)
            {
                if (i == 0) { result[0] = 0; }
                else if (hh[i] < hh[i - 1]) { result[i] = 0; }
                else { result[i] = result[i - 1] + 1; }
            }

            return result;
        }

        /// <summary>
        /// LowestSince function
        /// </summary>
        [Description("Returns the lowest value of DATA ARRAY since the Nth most recent occurrence of EXPRESSION was true. This includes all data loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData LowestSince(double nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1)
        {
            // Same control flow as HighestSince, with Math.Min. The result is NaN until nth
            // condition bars have been seen, each new condition bar triggers a backward rescan
            // through GetLowestSince, and a running minimum is kept in between.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            int conddone = 0;
            bool Gend = false;
            double XLowest = 0;

            for (int n = 0; n < f1.Length; ++n)
            {
                if (Cond[n] == 1)
                {
                    conddone = conddone + 1;
                    Gend = true;
                }

                if (conddone < nth) { result[n] = double.NaN; continue; }

                // Example with nth 1, Cond true at bar 2, and f1 = 5, 3, 6, 4. Bars 0 and 1 are
                // NaN. Bar 2 rescans only itself and gets 6. Bar 3 gives Min(6, 4) = 4.
                if (Gend) { XLowest = GetLowestSince(nth, Cond, f1, n); Gend = false; }
                else { XLowest = Math.Min(XLowest, f1[n]); }

                result[n] = XLowest;
            }

            return result;
        }

        /// <summary>
        /// Backward scan seeded with double.MaxValue, so the first bar replaces the seed. It
        /// returns at the nth condition bar, that bar included. It returns NaN when fewer condition
        /// bars exist or when nth is not a whole number.
        /// </summary>
        private double GetLowestSince(double nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1, int indexOfLastCandel)
        {
            double XLowest = double.MaxValue;
            int count = 0;

            for (int n = indexOfLastCandel; n >= 0; n--)
            {
                XLowest = Math.Min(f1[n], XLowest);
                if (Cond[n] == 1) { count++; }
                if (count == nth) { return XLowest; };
            }

            return double.NaN;
        }

        /// <summary>
        ///LowestSinceBars function
        /// </summary>
        [Description("Calculates the number of periods that have passed from the lowest value of DATA ARRAY (after the Nth most recent occurrence of EXPRESSION was true). This includes all data loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData LowestSinceBars(double nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1)
        {
            // Mirror of HighestSinceBars that tracks a low. origin starts at double.MaxValue, so
            // the first compared bar always becomes the low. Reaching nth condition bars resets
            // origin to double.MaxValue and both counters to 0.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            int conddone = 0;
            double origin = double.MaxValue;
            int dis = 0;

            for (int i = 0; i < f1.Length; i++)
            {
                // Bar 0 is written as 1 without touching origin, so the first low is taken at bar
                // 1.
                if (i == 0) { result[i] = 1; dis = 1; }
                else
                {
                    if (Cond[i] == 1) { conddone = conddone + 1; }
                    dis = dis + 1;

                    // Only a strictly lower value restarts the count; an equal low keeps counting
                    // from the earlier one. Example: f1 = 5, 4, 4, 3 with no condition bars gives
                    // 1, 0, 1, 0.
                    if (f1[i] < origin)
                    {
                        origin = f1[i];
                        dis = 0;
                    }

                    if (conddone == nth)
                    {
                        origin = double.MaxValue;
                        conddone = 0; dis = 0;
                    };

                    result[i] = dis;
                }
            }

            return result;
        }

        /// <summary>
        /// Mid function
        /// </summary>
        [Description("Returns the midpoint of the DATA ARRAY over the specified time PERIOD. The midpoint is the value halfway between the highest and lowest DATA ARRAY values during the specified PERIOD.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Mid(TickerChartLib.FormulaData f1, double PERIODS)
        {
            // Halfway between the lowest and highest values over PERIODS: an LLV of 8 and an HHV
            // of 12 give 10.
            return (LLV(f1, PERIODS) + HHV(f1, PERIODS)) / 2;
        }

        /// <summary>
        /// Outside function
        /// </summary>
        [Description("Plots a +1 when an outside day occurs. An outside day occurs when today's high is greater than the high for the previous rally or reaction day and today's low is less than the previous rally or reaction day's low.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Outside()
        {
            // Both tests are strict, the opposite of Inside. A previous bar of 10/8 and today's
            // 10.5/7.9 give 1, while a high equal to 10 gives 0.
            TickerChartLib.FormulaData point1 = HIGH - Ref(HIGH, -1);
            TickerChartLib.FormulaData point2 = LOW - Ref(LOW, -1);

            TickerChartLib.FormulaData XOutside1 = IF(point1 > 0, 1, 0);
            TickerChartLib.FormulaData XOutside2 = IF(point2 < 0, 1, 0);

            TickerChartLib.FormulaData res = XOutside1 + XOutside2;
            TickerChartLib.FormulaData outs = IF(res == 2, 1, 0);

            return FILLNAN(outs, HIGH);
        }

        /// <summary>
        /// Peak function
        /// </summary>
        [Description("Plots the value of DATA ARRAY Nth peak(s) ago. This uses the Zig Cybenix function (see Zig Cybenix) to determine the peaks. N=1 would return the value of the most recent peak. N=2 would return the value of the 2nd most recent peak.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Peak(double nth, TickerChartLib.FormulaData f1, double PCT_MINIMUM_CHANGE)
        {
            TickerChartLib.FormulaData data = ZenraNixZig(f1, f1, PCT_MINIMUM_CHANGE);
            // ZenraNixZig leaves NaN between turning points. They are filled here before the
            // series is shifted and searched for peaks.
            data = FillLinerValue(data);
            // The filled zig line goes through ShiftAndExtendFormula with STOCK and then FILLNAN
            // before FINDPEAK marks peaks in it. PeakBars, Trough and TroughBars repeat the same
            // sequence, so a change here must be made in all four to keep them in step.
            var modified = FILLNAN(TickerChartLib.Statics.ShiftAndExtendFormula(data, STOCK), STOCK);

            TickerChartLib.FormulaData zig_Peak = FINDPEAK(modified);
            // The zig-cybenix always sets the last bar, so FINDPEAK can flag that bar even though it
            // is not a confirmed peak. When it does, nth is raised by one so that N = 1 still
            // means the most recent real peak.
            if (zig_Peak.LASTDATA > 0) { nth = nth + 1; }

            // VALUEWHEN reads f1 at the bar of the nth most recent flagged peak, so the result is
            // the input value there, not the zig line value. Example: when the last bar is
            // flagged, N = 1 is sent as 2 and that bar is skipped.
            return VALUEWHEN(zig_Peak, f1, nth);
        }

        /// <summary>
        /// PeakBars function
        /// </summary>
        [Description("Plots the number of bars that have passed from the Nth peak. This uses the Zig Cybenix function (see Zig Cybenix) to determine the peaks. N=1 would return the number of bars that have passed since the most recent peak. N=2 would return the number of bars that have passed since the 2nd most recent peak.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData PeakBars(double nth, TickerChartLib.FormulaData f1, double PCT_MINIMUM_CHANGE)
        {
            // Same peak detection as Peak, so both agree on which bars are peaks; only the final
            // call differs.
            TickerChartLib.FormulaData data = ZenraNixZig(f1, f1, PCT_MINIMUM_CHANGE);
            data = FillLinerValue(data);
            var modified = FILLNAN(TickerChartLib.Statics.ShiftAndExtendFormula(data, STOCK), STOCK);

            TickerChartLib.FormulaData zig_Peak = FINDPEAK(modified);
            if (zig_Peak.LASTDATA > 0) { nth = nth + 1; }

            // VALUEWHENBARS gives the bar count since the chosen peak rather than its value. It
            // uses the same nth adjustment as Peak.
            return VALUEWHENBARS(zig_Peak, nth);
        }

        /// <summary>
        ///  ProjBandBot function
        /// </summary>
        [Description("Calculates the bottom Projection Band.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData ProjBandBot(double PERIODS)
        {
            // Slope of the PERIODS regression of LOW. Each earlier low is projected forward to
            // today by adding the slope times its age in bars.
            TickerChartLib.FormulaData linreg = LinRegSlope(LOW, PERIODS);

            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(linreg.Length);
            // double.MaxValue is only a seed that the first Min replaces wherever a projected low
            // is below it.
            for (int n = 0; n < result.Length; n++) { result.Data[n] = double.MaxValue; }

            for (int i = 0; i < PERIODS; i++)
            {
                // Each pass projects two adjacent lows, i and i+1 bars back, and keeps the lowest
                // value seen so far. Example with PERIODS 2, slope 0.5 and lows 8, 9, 10 ending
                // today: pass 0 gives Min(10, 9.5) = 9.5 and pass 1 gives Min(9.5, 9) = 9, so the
                // band is 9. A PERIODS of 0 or less skips the loop and leaves every bar at
                // double.MaxValue.
                result = Min(Min(Ref(LOW, -i) + i * linreg, Ref(LOW, -i - 1) + (i + 1) * linreg), result);
            }

            return result;
        }

        /// <summary>
        /// ProjBandTop function
        /// </summary>
        [Description("Calculates the top Projection Band.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData ProjBandTop(double PERIODS)
        {
            // Top band, the mirror of ProjBandBot: it works on HIGH and takes Max instead of Min.
            TickerChartLib.FormulaData XLinearRegressionTop = LinRegSlope(HIGH, PERIODS);

            TickerChartLib.FormulaData TTop = new TickerChartLib.FormulaData(XLinearRegressionTop.Length);
            // The seed is 0; the first Max replaces it wherever a projected high is above 0.
            for (int n = 0; n < TTop.Length; n++) { TTop.Data[n] = 0.0; }

            for (int i = 0; i < PERIODS; i++)
            {
                // Example with PERIODS 2, slope 0.5 and highs 10, 11, 12 ending today: pass 0
                // gives Max(12, 11.5) = 12 and pass 1 gives Max(11.5, 11) = 11.5, so the band is
                // 12.
                TTop = Max(Max(Ref(HIGH, -i) + i * XLinearRegressionTop, Ref(HIGH, -i - 1) + (i + 1) * XLinearRegressionTop), TTop);
            }

            return TTop;
        }

        /// <summary>
        /// Rally function
        /// </summary>
        [Description("Plots a +1 when a rally day occurs. Otherwise, a 0 is plotted. A rally day occurs when today's high is greater than the previous rally or reaction day's high and today's low is greater than or equal to the previous rally or reaction day's low.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Rally()
        {
            TickerChartLib.FormulaData XRally1 = HIGH - Ref(HIGH, -1);
            TickerChartLib.FormulaData XRally2 = LOW - Ref(LOW, -1);

            TickerChartLib.FormulaData RallyVal1 = IF(XRally1 > 0, 1, 0);
            // A rally needs a strictly higher high and a low that is not lower. Both 0/1 flags
            // must be set, so the sum must be 2. A previous bar of 10/8 and today's 10.5/8 give 1.
            TickerChartLib.FormulaData RallyVal2 = IF(XRally2 >= 0, 1, 0);

            TickerChartLib.FormulaData RallyPart = RallyVal1 + RallyVal2;
            TickerChartLib.FormulaData CalRally = IF(RallyPart == 2, 1, 0);

            return FILLNAN(CalRally, HIGH);
        }

        /// <summary>
        /// RallyWithVol function
        /// </summary>
        [Description("Plots a +1 when a rally with volume day occurs. Otherwise, a 0 is plotted. A rally with volume occurs when today's high is greater than the previous rally or reaction day's high and today's low is greater than or equal to the previous rally or reaction day's low. Today's volume must be greater than the previous rally or reaction day's volume.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData RallyWithVol()
        {
            // Volume must strictly exceed the previous bar's volume. This flag is added to Rally's
            // 0/1 result and only a sum of 2 passes, so both conditions must hold.
            TickerChartLib.FormulaData part_1 = IF((VOLUME - Ref(VOLUME, -1)) > 0, 1, 0);

            TickerChartLib.FormulaData part_2 = part_1 + Rally();

            TickerChartLib.FormulaData seccond = IF(part_2 == 2, 1, 0);

            return FILLNAN(seccond, HIGH);
        }

        /// <summary>
        /// Reaction function
        /// </summary>
        [Description("Plots a +1 when a reaction day occurs. Otherwise, a 0 is plotted. A reaction day occurs when today's high is less than or equal to the previous rally or reaction day's high and today's low is less than the previous rally or reaction day's low.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Reaction()
        {
            //XReactionDay#2  : Calculates the previous reaction day's higher High and lower Low 
            TickerChartLib.FormulaData XReaction1 = HIGH - Ref(HIGH, -1);
            TickerChartLib.FormulaData XReaction2 = LOW - Ref(LOW, -1);
            //XReactionDay#3 : If 1st part is negetive or emplty value its 1 or its 0
            TickerChartLib.FormulaData ReactionVal1 = IF(XReaction1 <= 0, 1, 0);
            // A reaction needs a high that is not higher and a strictly lower low. A previous bar
            // of 10/8 and today's 10/7.5 give 1.
            TickerChartLib.FormulaData ReactionVal2 = IF(XReaction2 < 0, 1, 0);
            //XReactionDay#4 : If we got 1 for both reaction day its great.
            TickerChartLib.FormulaData ReactionPart = ReactionVal1 + ReactionVal2;
            TickerChartLib.FormulaData CalReaction = IF(ReactionPart == 2, 1, 0);

            return FILLNAN(CalReaction, HIGH);
        }

        /// <summary>
        /// ReactionWithVol function
        /// </summary>
        [Description("Plots a +1 when a reaction day occurs. Otherwise, a 0 is plotted. A reaction day occurs when today's high is less than or equal to the previous rally or reaction day's high and today's low is less than the previous rally or reaction day's low. Today's volume must be greater than the previous rally or reaction day's volume.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData ReactionWithVol()
        {
            // Same pattern as RallyWithVol, pairing a strict volume rise with Reaction.
            TickerChartLib.FormulaData part_1 = IF((VOLUME - Ref(VOLUME, -1)) > 0, 1, 0);

            TickerChartLib.FormulaData part_2 = part_1 + Reaction();

            TickerChartLib.FormulaData seccond = IF(part_2 == 2, 1, 0);

            return FILLNAN(seccond, HIGH);
        }

        /// <summary>
        /// STEBandBot function 1st presedence
        /// </summary>
        public TickerChartLib.FormulaData STEBandBot(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , double ERRORS
          , TickerChartLib.STD_MA_Method SMOOTH_METHOD
          , double SMOOTH_PERIODS
        )
        {
            // Forwards to the three-argument overload below.
            return STEBandBot(f1, PERIODS, ERRORS);
        }

        /// <summary>
        /// STEBandBot function
        /// </summary>
        [Description("Calculates the bottom Standard Error Band of DATA ARRAY shifted downward ERRORS standard errors.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData STEBandBot(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , double ERRORS
        )
        {
            TickerChartLib.FormulaData result;

            // The band centre is the PERIODS regression end value from LinearReg. The width is the
            // standard error from StandardError over the same window.
            TickerChartLib.FormulaData tsf = LinearReg(f1, PERIODS);
            TickerChartLib.FormulaData stdev = StandardError(f1, PERIODS);

            // Shifts the regression value down by ERRORS standard errors.
            result = tsf + (ERRORS * stdev * -1);

            // Example: a centre of 50, a standard error of 2 and ERRORS 2 give 46. STEBandTop
            // gives 54 from the same inputs.
            return result;
        }

        /// <summary>
        /// STEBandTop function 1st presedence
        /// </summary>
        public TickerChartLib.FormulaData STEBandTop(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , double ERRORS
          , TickerChartLib.STD_MA_Method SMOOTH_METHOD
          , double SMOOTH_PERIODS
        )
        {
            // Forwards to the three-argument overload below.
            return STEBandTop(f1, PERIODS, ERRORS);
        }

        /// <summary>
        /// STEBandTop function
        /// </summary>
        [Description("Calculates the bottom Standard Error Band of DATA ARRAY shifted upward ERRORS standard errors.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData STEBandTop(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , double ERRORS
        )
        {
            TickerChartLib.FormulaData result;

            // Same centre and width as STEBandBot, with the width added instead of subtracted.
            TickerChartLib.FormulaData tsf = LinearReg(f1, PERIODS);
            TickerChartLib.FormulaData stdev = StandardError(f1, PERIODS);

            // Shifts the regression value up by ERRORS standard errors.
            result = tsf + (ERRORS * stdev);

            return result;
        }

        /// <summary>
        /// Standard error of the PERIODS least-squares fit of f1, from its variance and r-squared.
        /// A perfect fit gives 0, though rounding can leave its residual variance just below 0.
        /// </summary>
        private TickerChartLib.FormulaData StandardError(TickerChartLib.FormulaData f1, double PERIODS)
        {
            TickerChartLib.FormulaData rsq = REGRESSION(f1, TickerChartLib.REG_METHOD.R_SQUARED, PERIODS);
            // The residual variance is Stdev squared times (1 - r-squared), floored at 0 by Max,
            // then scaled by PERIODS / (PERIODS - 2) before the root. Example: Stdev 2, r-squared
            // 0.75 and PERIODS 10 give 4 * 0.25 = 1, times 10/8 = 1.25, with a root of about
            // 1.118. The scale factor is positive only for PERIODS above 2.
            return SQRT(Max(POWER(Stdev(f1, PERIODS), 2) * (1d - rsq), 0) * PERIODS / (PERIODS - 2d));
        }

        /// <summary>
        /// Trough function
        /// </summary>
        [Description("Plots the value of DATA ARRAY Nth trough(s) ago. This uses the Zig Cybenix function to determine the troughs. N=1 would return the value of the most recent trough. N=2 would return the value of the 2nd most recent trough, and so on.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData Trough(double nth, TickerChartLib.FormulaData f1, double PCT_MINIMUM_CHANGE)
        {
            // Same pipeline as Peak, with FINDTROUGH in place of FINDPEAK.
            TickerChartLib.FormulaData data = ZenraNixZig(f1, f1, PCT_MINIMUM_CHANGE);
            data = FillLinerValue(data);
            var modified = FILLNAN(TickerChartLib.Statics.ShiftAndExtendFormula(data, STOCK), STOCK);

            TickerChartLib.FormulaData zig_Trough = FINDTROUGH(modified);
            // The zig-cybenix always sets the last bar, so a trough flagged there is skipped by
            // raising nth by one.
            if (zig_Trough.LASTDATA > 0) { nth = nth + 1; }

            // Returns f1 at the bar of the nth most recent trough.
            return VALUEWHEN(zig_Trough, f1, nth);
        }

        /// <summary>
        /// TroughBars function
        /// </summary>
        [Description("Plots the number of bars that have passed from the Nth trough. This uses the Zig Cybenix function to determine the troughs. If Nth is 1, then this will return the number of bars that have passed since the most recent trough. If Nth is 2, this will return the number of bars that have passed since the 2nd most recent trough, and so on.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData TroughBars(double nth, TickerChartLib.FormulaData f1, double PCT_MINIMUM_CHANGE)
        {
            TickerChartLib.FormulaData data = ZenraNixZig(f1, f1, PCT_MINIMUM_CHANGE);
            data = FillLinerValue(data);
            var modified = FILLNAN(TickerChartLib.Statics.ShiftAndExtendFormula(data, STOCK), STOCK);

            TickerChartLib.FormulaData zig_Trough = FINDTROUGH(modified);
            if (zig_Trough.LASTDATA > 0) { nth = nth + 1; }

            // Bar count since the chosen trough, as PeakBars gives for peaks.
            return VALUEWHENBARS(zig_Trough, nth);
        }

        /// <summary>
        /// Builds a zig-cybenix line from fMin (troughs) and fMax (peaks), and N is a percentage. The
        /// result holds NaN on every interior bar except the confirmed turning points. The first
        /// and last bars always keep their input values, so callers interpolate between the points
        /// that are set.
        /// </summary>
        private TickerChartLib.FormulaData ZenraNixZig(TickerChartLib.FormulaData fMin, TickerChartLib.FormulaData fMax, double N)
        {
            // Under Testing the zig computation is skipped and the result of TestData is returned
            // instead.
            if (Testing) { return TestData(TickerChartLib.FormulaBase.ZigTestCount, fMin); }

            TickerChartLib.FormulaData t = new TickerChartLib.FormulaData(fMin.Length);
            double maximo, minimo;
            int locmax, locmin, ultimo;

            // Every bar starts as NaN except the two end bars, which copy fMin. Turning points
            // found below overwrite single bars, and the last bar may be replaced by fMax or fMin
            // when the scan reaches it.
            for (int i = 0; i < fMin.Length; ++i)
            {
                if (i > 0 && i < fMin.Length - 1) { t.Data[i] = double.NaN; }
                else { t.Data[i] = fMin.Data[i]; }
            }

            // The extremes are seeded so that the first valid bar replaces both. locmax and locmin
            // hold -1 until then.
            maximo = double.MinValue;
            minimo = double.MaxValue;
            locmax = -1;
            locmin = -1;

            // ultimo is only ever 3 in this method, so bit 1 (the trough test) and bit 2 (the peak
            // test) are both checked on every bar after the first.
            ultimo = 3;

            for (int i = 0; i < fMin.Length; ++i)
            {
                // A bar where either input is NaN is skipped entirely: it updates no extreme and
                // fires no test.
                if (!double.IsNaN(fMin[i]) && !double.IsNaN(fMax[i]))
                {
                    if (fMax.Data[i] > maximo)
                    {
                        maximo = fMax.Data[i];
                        locmax = i;
                    }

                    if (fMin.Data[i] < minimo)
                    {
                        minimo = fMin.Data[i];
                        locmin = i;
                    }

                    // Trough test. It runs from bar 1 on, but not on the bar that just set the
                    // minimum. The rise from the lowest value must exceed N percent, compared as a
                    // ratio.
                    if (i > 0 && ((ultimo & 1) != 0) && i != locmin)
                    {
                        // Example with N 5: a minimo of 100 at bar 3 and an fMax of 106 at bar 6
                        // give 1.06 > 1.05, so bar 3 is confirmed as a trough. The last bar always
                        // passes, so the scan ends on a turning point.
                        if ((Math.Abs(fMax.Data[i] / minimo) > Math.Abs(1 + N / 100d)) || i == fMin.Length - 1)
                        {
                            minimo = double.MaxValue;
                            maximo = double.MinValue;
                            ultimo = 3;

                            // Confirming the trough writes its own fMin value at its bar; both
                            // extremes were reset just above.
                            t.Data[locmin] = fMin.Data[locmin];

                            if (i != fMin.Length - 1)
                            {
                                // Jumping back to locmin and letting the loop's ++i run restarts
                                // the scan at the bar after the trough, with fresh extremes. The
                                // bars between the trough and the confirming bar are therefore
                                // searched again for the next peak.
                                i = locmin;
                                continue;
                            }
                            else
                            {
                                // At the last bar the series ends on the opposite extreme: fMax is
                                // written there, replacing the fMin copied at setup.
                                t.Data[i] = fMax.Data[i];
                                continue;
                            }
                        }
                    }

                    // Peak test. It is reached only when the trough test did not fire on this bar,
                    // since a firing trough test always ends with continue. A fall from the
                    // highest value of more than N percent confirms the peak at locmax.
                    if (i > 0 && (ultimo & 2) != 0 && i != locmax)
                    {
                        // Example with N 5: a maximo of 200 at bar 8 and a later fMin of 189 give
                        // 0.945 < 0.95, so bar 8 is confirmed.
                        if ((Math.Abs(fMin.Data[i] / maximo) < Math.Abs(1 - N / 100d)) || i == fMax.Length - 1)
                        {
                            maximo = double.MinValue;
                            minimo = double.MaxValue;
                            ultimo = 3;
                            t.Data[locmax] = fMax.Data[locmax];
                            // No continue is needed because this is the last step of the loop
                            // body. The loop's ++i resumes the scan at the bar after the peak; on
                            // the last bar, fMin is written there instead.
                            if (i != fMin.Length - 1) { i = locmax; }
                            else
                            {
                                t.Data[i] = fMin.Data[i];
                            }
                        }
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// ValueWhen function 1st presedence
        /// </summary>
        [Description("Returns the value of the DATA ARRAY when the EXPRESSION was true on the Nth most recent occurrence. This includes all data loaded in the chart.")]
        [Category("Analysis Tools")]
        public TickerChartLib.FormulaData ValueWhen(double nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1)
        {
            // Math.Abs makes a negative count act like its positive value, so -2 asks for the 2nd
            // most recent occurrence.
            return VALUEWHEN(Cond, f1, Math.Abs(nth));
        }

        /// <summary>
        /// ValueWhen function
        /// </summary>
        public TickerChartLib.FormulaData ValueWhen(TickerChartLib.FormulaData nth, TickerChartLib.FormulaData Cond, TickerChartLib.FormulaData f1)
        {
            // Only nth[0], the first bar's value, is used as the count for the whole series. An
            // nth series of 3, 1, 1 asks for the 3rd occurrence everywhere.
            return VALUEWHEN(Cond, f1, Math.Abs(nth[0]));
        }

        /// <summary>
        /// DayOfMonth function
        /// </summary>
        [Description("Plots the day of the month. If today was July 15th, 15 would be plotted.")]
        [Category("Date & Time")]
        [DisplayName("Day Of Month")]
        public TickerChartLib.FormulaData DayOfMonth()
        {
            // Returns the base DAY series as is.
            return DAY;
        }

        /// <summary>
        /// DayOfWeek function
        /// </summary>
        [Description("Plots the day of the week. 1=Monday, 2=Tuesday, 3=Wednesday, 4=Thursday, 5=Friday, 6=Saturday, 7=Sunday.")]
        [Category("Date & Time")]
        [DisplayName("Day Of Week")]
        public TickerChartLib.FormulaData DayOfWeek()
        {
            // Any WEEKDAY value divisible by 7, such as 0 or 7, is shown as 7. Other values pass
            // through, so 3 stays 3.
            return IF(WEEKDAY % 7 == 0, 7, WEEKDAY);
        }

        /// <summary>
        /// Tick function
        /// </summary>
        [Description("Plots the number of ticks that have come in during the current minute. For example, if the current tick is recorded as 10:15:22, 22 represents the tick count in the 15th minute of the 10th hour. At the start of the 16th minute, the tick count will reset to 0. Note that this function only works on charts with an intraday interval set to 0 (i.e., tick charts).")]
        [Category("Date & Time")]
        [TickerChartLib.IgnoreZenraNixBuilder]
        public TickerChartLib.FormulaData Tick()
        {
            // Returns a one-element series holding 0 and marked Constant, the same shape the
            // scalar overloads use, whatever data the chart holds.
            TickerChartLib.FormulaData Temp = new TickerChartLib.FormulaData(1);
            Temp.Data[0] = 0;
            Temp.FormulaType = TickerChartLib.FormulaType.Constant;

            return Temp;
        }

        /// <summary>
        /// Alert function
        /// </summary>
        [Description("Extends a true result of EXPRESSION for the specified number of periods. This true result is held true over the number of periods specified even if a false result is generated.")]
        [Category("Logical")]
        public TickerChartLib.FormulaData Alert(TickerChartLib.FormulaData cond, double PERIODS)
        {
            TickerChartLib.FormulaData conditionResult = new TickerChartLib.FormulaData(cond.Length);

            // Example: PERIODS 3 sums the last 3 values of cond, so the output stays 1 while any
            // of them is positive.
            return IF(SUM(cond, PERIODS) > 0, 1, 0);
        }

        /// <summary>
        /// True at the first value that is not NaN; false for an empty or all-NaN series.
        /// </summary>
        private bool HasData(TickerChartLib.FormulaData f1)
        {
            for (var i = 0; i < f1.Length; ++i)
            {
                if (!double.IsNaN(f1.Data[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// IsDefined function
        /// </summary>
        [Description("Returns 1 if all data necessary to calculate the formula is available, 0 if not.")]
        [Category("Logical")]
        public TickerChartLib.FormulaData IsDefined(TickerChartLib.FormulaData f1)
        {
            // A single flag covers the whole series: one non-NaN bar anywhere makes every output
            // bar 1. Example: NaN, NaN, 5 gives 1, 1, 1.
            var isDefined = 0;

            if (!Equals(f1, null) && f1.Data.Length > 0 && HasData(f1))
            {
                isDefined = 1;
            }

            // The output always has f1's length and is filled with that one flag.
            var result = new TickerChartLib.FormulaData(f1.Length);
            for (var i = 0; i < f1.Length; ++i)
            {
                result.Data[i] = isDefined;
            }

            return result;
        }

        /// <summary>
        /// IsUndefined function
        /// </summary>
        [Description("Returns 0 if all data necessary to calculate the formula is available, 1 if not.")]
        [Category("Logical")]
        public TickerChartLib.FormulaData IsUndefined(TickerChartLib.FormulaData f1)
        {
            // Inverse of IsDefined: the flag starts at 1 and drops to 0 when any bar holds a
            // value. NaN, NaN, 5 gives 0, 0, 0, and an all-NaN series gives all 1.
            var isUndefined = 1;

            if (!Equals(f1, null) && f1.Data.Length > 0 && HasData(f1))
            {
                isUndefined = 0;
            }

            var result = new TickerChartLib.FormulaData(f1.Length);
            for (var i = 0; i < f1.Length; ++i)
            {
                result.Data[i] = isUndefined;
            }

            return result;
        }

        /// <summary>
        /// Add function
        /// </summary>
        [Description("Adds the two parameters together.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Add(TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            return f1 + f2;
        }

        /// <summary>
        /// Atan function
        /// </summary>
        [Description("Returns the arc tangent of Y/X. The value is returned in degrees from 0 to 359.9.")]
        [Category("Math & Trig")]
        [DisplayName("Arc Tangent")]
        public TickerChartLib.FormulaData Atan(TickerChartLib.FormulaData Y, TickerChartLib.FormulaData X)
        {
            //Make it the same length
            TickerChartLib.FormulaData.MakeSameLength(X, Y);

            // Sized from Y once MakeSameLength has run on both inputs. The loop then reads X at
            // every index of Y.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(Y.Length);

            for (int i = 0; i < Y.Length; i++)
            {
                // A NaN Y is copied through. A NaN X with a defined Y still reaches Math.Atan2,
                // which returns NaN.
                if (double.IsNaN(Y[i]))
                {
                    result[i] = Y[i];
                    continue;
                }

                // The result is in degrees within 0..360, taking the quadrant from the signs of
                // X and Y. X = 0 gives 90 or 270, or 0 when Y is also 0.
                double degrees = Math.Atan2(Y.Data[i], X.Data[i]) * 180.0 / Math.PI;
                // Example: Y -1 and X 0 give an Atan2 of -90 degrees, shifted to 270. Y 1 and X -1
                // give 135, which is left unchanged.
                result.Data[i] = degrees < 0 ? degrees + 360.0 : degrees;
            }

            return result;
        }

        /// <summary>
        /// Atan function 1st presedence
        /// </summary>
        public TickerChartLib.FormulaData Atan(double Y, double X)
        {
            // Scalar form with the same degree mapping, returned as a one-element Constant series.
            // Y -1 and X -1 give -135 + 360 = 225.
            TickerChartLib.FormulaData Temp = new TickerChartLib.FormulaData(1);
            double degrees = Math.Atan2(Y, X) * 180.0 / Math.PI;
            Temp.Data[0] = degrees < 0 ? degrees + 360.0 : degrees;
            Temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return Temp;
        }

        /// <summary>
        /// CEILING function
        /// </summary>
        [Description("Calculates the lowest integer that is greater than DATA ARRAY.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData CEILING(TickerChartLib.FormulaData f1)
        {
            // The result array is allocated before the Testing check. Under Testing, the result of
            // TestData is returned instead of running the loop.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            //for testing purpose
            if (Testing) { return TestData(0, f1); }

            for (int i = 0; i < f1.Length; i++)
            {
                // Math.Ceiling rounds toward positive infinity: 1.2 gives 2, -1.2 gives -1, and a
                // whole number such as 3 is returned as 3.
                result.Data[i] = Math.Ceiling(f1.Data[i]);
            }
            return result;
        }

        /// <summary>
        /// CEILING function
        /// </summary>
        public TickerChartLib.FormulaData CEILING(double N)
        {
            // One-element series marked Constant, the shape shared by every scalar overload here
            // that returns FormulaData.
            TickerChartLib.FormulaData Temp = new TickerChartLib.FormulaData(1);
            Temp.Data[0] = Math.Ceiling(N);
            Temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return Temp;
        }

        /// <summary>
        /// COS function 1st presedence
        /// </summary>
        [Description("Returns the cosine of DATA ARRAY. Assumes that the DATA ARRAY values are in degrees.")]
        [Category("Math & Trig")]
        [DisplayName("Cosine")]
        public TickerChartLib.FormulaData COS(TickerChartLib.FormulaData f1)
        {
            // Each bar is divided by the same fixed factor as in the scalar overload before
            // Math.Cos is applied. A NaN bar gives NaN.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);
            for (int i = 0; i < f1.Length; i++)
            {
                result.Data[i] = Math.Cos(f1.Data[i] / 57.29577951308232);
            }
            return result;
        }

        /// <summary>
        /// COS function
        /// </summary>
        public TickerChartLib.FormulaData COS(double N)
        {
            TickerChartLib.FormulaData Temp = new TickerChartLib.FormulaData(1);
            Temp.Data[0] = Math.Cos(N / 57.29577951308232);
            Temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return Temp;
        }

        /// <summary>
        /// Cum function
        /// </summary>
        [Description("Calculates a cumulative sum of the DATA ARRAY from the first period in the chart.")]
        [Category("Math & Trig")]
        [DisplayName("Cumulative Sum")]
        public TickerChartLib.FormulaData Cum(TickerChartLib.FormulaData f1)
        {
            // Running total that relies on SUM with a PERIODS of 0 giving the cumulative sum the
            // description states: 1, 2, 3 gives 1, 3, 6.
            return SUM(f1, 0);
        }

        /// <summary>
        /// Cum function
        /// </summary>
        public TickerChartLib.FormulaData Cum(double constValue)
        {
            // Builds a constant series as long as CLOSE and sums it, so Cum(1) numbers the bars 1,
            // 2, 3 and so on. TSF uses that numbering as its x axis.
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(CLOSE.Length);

            for (var i = 0; i < result.Length; ++i)
            {
                result.Data[i] = constValue;
            }

            return Cum(result);
        }

        /// <summary>
        /// Div function
        /// </summary>
        [Description("Divides the first parameter by the second. Division by zero produces a result of zero.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Div(TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            return f1 / f2;
        }

        /// <summary>
        /// EXP function
        /// </summary>
        [Description("Calculates e raised to the DATA ARRAY power.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData EXP(TickerChartLib.FormulaData f1)
        {
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);
            for (int i = 0; i < f1.Length; i++)
            {
                // Element-wise Math.Exp: 0 gives 1 and 1 gives e. Large inputs overflow to
                // positive infinity.
                result.Data[i] = Math.Exp(f1.Data[i]);
            }
            return result;
        }

        /// <summary>
        /// EXP function
        /// </summary>
        public TickerChartLib.FormulaData EXP(double N)
        {
            TickerChartLib.FormulaData Temp = new TickerChartLib.FormulaData(1);
            Temp.Data[0] = Math.Exp(N);
            Temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return Temp;
        }

        /// <summary>
        /// FLOOR function
        /// </summary>
        [Description("Calculates the highest integer that is less than DATA ARRAY.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData FLOOR(TickerChartLib.FormulaData f1)
        {
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            //for testing purpose
            if (Testing) { return TestData(0, f1); }

            // Math.Floor rounds toward negative infinity: 1.8 gives 1 and -1.2 gives -2.
            for (int i = 0; i < f1.Length; i++) { result.Data[i] = Math.Floor(f1.Data[i]); }
            return result;
        }

        /// <summary>
        /// FLOOR function
        /// </summary>
        public TickerChartLib.FormulaData FLOOR(double N)
        {
            TickerChartLib.FormulaData Temp = new TickerChartLib.FormulaData(1);
            Temp.Data[0] = Math.Floor(N);
            Temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return Temp;
        }

        /// <summary>
        /// Frac function
        /// </summary>
        [Description("Eliminates the integer portion of DATA ARRAY and returns the fractional part.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Frac(TickerChartLib.FormulaData f1)
        {
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            //for testing purpose
            if (Testing) { return TestData(0, f1); }

            // The int cast truncates toward zero, so the fraction keeps the input's sign: 2.75
            // gives 0.75 and -2.75 gives -0.75.
            for (int i = 0; i < f1.Length; i++) { result.Data[i] = f1.Data[i] - (int)f1.Data[i]; }
            return result;
        }

        /// <summary>
        /// Frac function
        /// </summary>
        public TickerChartLib.FormulaData Frac(double N)
        {
            TickerChartLib.FormulaData Temp = new TickerChartLib.FormulaData(1);
            Temp.Data[0] = N - (int)N;
            Temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return Temp;
        }

        /// <summary>
        /// Int function
        /// </summary>
        [Description("Removes the fractional portion of DATA ARRAY and returns the integer part.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Int(TickerChartLib.FormulaData f1)
        {
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            //for testing purpose
            if (Testing) { return TestData(0, f1); }

            // Truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
            for (int i = 0; i < f1.Length; i++) { result.Data[i] = (int)f1.Data[i]; }

            return result;
        }

        /// <summary>
        /// Int function
        /// </summary>
        public double Int(double N)
        {
            // The scalar form returns a plain double rather than a Constant series.
            return (int)N;
        }

        /// <summary>
        /// MAX function 2ndpresedence
        /// </summary>
        [Description("Returns the largest of the two parameters.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Max(TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            // Element-wise larger value through the base MAX; Min below mirrors it with MIN.
            // ProjBandTop, ProjBandBot and StandardError call these forms.
            return MAX(f1, f2);
        }

        /// <summary>
        /// MIN function 2nd presedence
        /// </summary>
        [Description("Returns the smallest of the two parameters.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Min(TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            return MIN(f1, f2);
        }

        /// <summary>
        /// MOD function
        /// </summary>
        [Description("Calculates the remainder (i.e., the fractional portion) of DATA ARRAY divided by DATA ARRAY. A division by zero produces a zero result.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData MOD(TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            // Element-wise remainder through the FormulaData % operator.
            return f1 % f2;
        }

        /// <summary>
        /// MOD function
        /// </summary>
        public TickerChartLib.FormulaData MOD(double N, double M)
        {
            TickerChartLib.FormulaData temp = new TickerChartLib.FormulaData(1);
            // The C# remainder on doubles takes the sign of N: 7.5 % 2 is 1.5 and -7 % 3 is -1.
            temp.Data[0] = N % M;
            temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return temp;
        }

        /// <summary>
        /// Mul function
        /// </summary>
        [Description("Calculates DATA ARRAY multiplied by DATA ARRAY.")]
        [Category("Math & Trig")]
        [DisplayName("Multiplication")]
        public static TickerChartLib.FormulaData Mul(TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            // Static, unlike most members here, because it reads no instance data.
            return f1 * f2;
        }

        /// <summary>
        /// Neg function
        /// </summary>
        [Description("Calculates the negative of DATA ARRAY.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Neg(TickerChartLib.FormulaData f1)
        {
            // Multiplies every bar by -1.
            return f1 * (-1.0);
        }

        /// <summary>
        /// Prec function
        /// </summary>
        [Description("Truncates DATA ARRAY to PRECISION decimal places.")]
        [Category("Math & Trig")]
        public TickerChartLib.FormulaData Prec(TickerChartLib.FormulaData f1, double PRECISION)
        {
            // Truncates rather than rounds. With PRECISION 2, pow is 100, so 3.14159 becomes
            // 314.159, truncates to 314 and divides back to 3.14; -3.149 gives -3.14.
            double pow = Math.Pow(10, PRECISION);

            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);

            //for testing purpose
            if (Testing) { return TestData(0, f1); }

            for (int i = 0; i < f1.Length; i++)
            {
                result.Data[i] = Math.Truncate(f1.Data[i] * pow) / pow;
            }
            return result;
        }

        /// <summary>
        /// Round function
        /// </summary>
        [Description("Rounds DATA ARRAY to the nearest integer.")]
        [Category("Math & Trig")]
        public new static TickerChartLib.FormulaData ROUND(TickerChartLib.FormulaData f1)
        {
            // Declared new static to hide the base one-argument ROUND. It calls the base
            // two-argument form with 0 digits.
            return TickerChartLib.FormulaBase.ROUND(f1, 0);
        }

        /// <summary>
        /// SIN function
        /// </summary>
        [Description("Returns the sine of DATA ARRAY. This function assumes that the DATA ARRAY values are in degrees.")]
        [Category("Math & Trig")]
        [DisplayName("Sine")]
        public TickerChartLib.FormulaData SIN(TickerChartLib.FormulaData f1)
        {
            TickerChartLib.FormulaData result = new TickerChartLib.FormulaData(f1.Length);
            for (int i = 0; i < f1.Length; i++)
            {
                // Converts degrees to radians with / 180 * PI before Math.Sin: 30 gives about 0.5
                // and 90 gives 1.
                result.Data[i] = Math.Sin(f1.Data[i] / 180.0 * Math.PI);
            }
            return result;
        }

        /// <summary>
        /// SIN function 1st presedence
        /// </summary>
        public TickerChartLib.FormulaData SIN(double N)
        {
            TickerChartLib.FormulaData temp = new TickerChartLib.FormulaData(1);
            temp.Data[0] = Math.Sin(N / 180.0 * Math.PI);
            temp.FormulaType = TickerChartLib.FormulaType.Constant;
            return temp;
        }

        /// <summary>
        /// Sub function
        /// </summary>
        [Description("Calculates DATA ARRAY minus DATA ARRAY.")]
        [Category("Math & Trig")]
        [DisplayName("Subtract")]
        public TickerChartLib.FormulaData Sub(TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            return f1 - f2;
        }

        #region Indecators
        /// <summary>
        /// LiquidityInValue function
        /// </summary>
        [Description("Calculates the predefined Historical Liquidity/ InValue indicator.")]
        [Category("Indicators")]
        [DisplayName("Liqudity By In Value")]
        public TickerChartLib.FormulaData LiquidityInValue()
        {
            // Indicators in this region either compute from base primitives or build a
            // formula-source string and return what FML evaluates for it. The text is passed
            // exactly as written.
            return FML("LiquidityValue()[InflowValue]");
        }

        /// <summary>
        /// LiquidityOutValue function
        /// </summary>
        [Description("Calculates the predefined Historical Liquidity/ OutValue indicator.")]
        [Category("Indicators")]
        [DisplayName("Liquidity By Out Value")]
        public TickerChartLib.FormulaData LiquidityOutValue()
        {
            return FML("LiquidityValue[OutflowValue]");
        }

        /// <summary>
        /// LiquidityNetValue function
        /// </summary>
        [Description("Calculates the predefined Historical Liquidity/ NetValue indicator.")]
        [Category("Indicators")]
        [DisplayName("Liquidity By Net Value")]
        public TickerChartLib.FormulaData LiquidityNetValue()
        {
            return FML("LiquidityValue[NetValue]");
        }

        /// <summary>
        ///  LiquidityInVolume function
        /// </summary>
        [Description("Calculates the predefined Historical Liquidity/ InVolume indicator.")]
        [Category("Indicators")]
        [DisplayName("Liquidity By In Volume")]
        public TickerChartLib.FormulaData LiquidityInVolume()
        {
            return FML("LiquidityVolume()[InflowVolume]");
        }

        /// <summary>
        /// LiquidityOutVolume function
        /// </summary>
        [Description("Calculates the predefined Historical Liquidity/ OutVolume indicator.")]
        [Category("Indicators")]
        [DisplayName("Liquidity By Out Volume")]
        public TickerChartLib.FormulaData LiquidityOutVolume()
        {
            return FML("LiquidityVolume()[OutflowVolume]");
        }

        /// <summary>
        /// LiquidityNetVolume function
        /// </summary>
        [Description("Calculates the predefined Historical Liquidity/ NetVolume indicator.")]
        [Category("Indicators")]
        [DisplayName("Liquidity By Net Volume")]
        public TickerChartLib.FormulaData LiquidityNetVolume()
        {
            return FML("LiquidityVolume()[NetVolume]");
        }

        /// <summary>
        /// AD function
        /// </summary>
        [Description("Calculates the predefined Accumulation/ Distribution indicator.")]
        [Category("Indicators")]
        [DisplayName("Accumulation/Distribution")]
        public TickerChartLib.FormulaData AD()
        {
            return FML("AD");
        }

        /// <summary>
        /// ASwing function
        /// </summary>
        [Description("Calculates the predefined Accumulation Swing Index. The Swing Index requires opening prices.")]
        [Category("Indicators")]
        [DisplayName("Accumulation Swing Index")]
        public TickerChartLib.FormulaData ASwing(double LIMIT_MOVE)
        {
            // String.Format writes LIMIT_MOVE in the current culture's number format. A whole
            // number appears as digits only, and a fraction uses that culture's decimal separator.
            return FML(String.Format("ASI({0})", LIMIT_MOVE));
        }

        /// <summary>
        /// AroonDown function
        /// </summary>
        [Description("Calculates the Aroon Down component of the Aroon indicator.")]
        [Category("Indicators")]
        [DisplayName("Aroon Down")]
        public TickerChartLib.FormulaData AroonDown(double PERIODS)
        {
            // The output name in brackets comes before the argument list: PERIODS 14 gives
            // Aroon[Down](14).
            return FML(String.Format("Aroon[Down]({0})", PERIODS));
        }

        /// <summary>
        /// AroonUp function
        /// </summary>
        [Description("Calculates the Aroon Up component of the Aroon indicator.")]
        [Category("Indicators")]
        [DisplayName("Aroon Up")]
        public TickerChartLib.FormulaData AroonUp(double PERIODS)
        {
            return FML(String.Format("Aroon[Up]({0})", PERIODS));
        }

        /// <summary>
        /// ADX function
        /// </summary>
        [Description("Calculates the predefined Average Directional Movement indicator.")]
        [Category("Indicators")]
        [DisplayName("Average Directional Movement")]
        public TickerChartLib.FormulaData ADX(double PERIODS)
        {
            // Selects the ADX output of the formula: PERIODS 14 gives ADX[ADX](14).
            return FML(String.Format("ADX[ADX]({0})", PERIODS));
        }

        /// <summary>
        /// BBandBot function
        /// </summary>
        [Description(" Calculates the bottom Bollinger Band of DATA ARRAY using METHOD calculation method and shifted downward DEVIATION standard deviations. Valid methods are SIMPLE, EXPONENTIAL, WEIGHTED, TIMESERIES, TRIANGULAR, and VARIABLE (these can be abbreviated as S, E, W, T, TRI, and VAR).")]
        [Category("Indicators")]
        [DisplayName("Bollinger Band Bottom")]
        public TickerChartLib.FormulaData BBandBot(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , TickerChartLib.ZenraNix_MA_Method MA_METHOD
          , double DEVIATIONS
        )
        {
            // The centre comes from Mov with the ZenraNix method. The width comes from STD, given
            // DEVIATIONS and the method mapped by CastToSTDMA, so the two can differ where that
            // mapping falls back to SIMPLE.
            TickerChartLib.FormulaData ma = this.Mov(f1, PERIODS, MA_METHOD);
            TickerChartLib.FormulaData std = this.STD(f1, PERIODS, DEVIATIONS, CastToSTDMA(MA_METHOD));

            return ma - std;
        }

        /// <summary>
        /// BBandTop function
        /// </summary>
        [Description("Calculates the top Bollinger Band of DATA ARRAY using METHOD calculation method and shifted upward DEVIATION standard deviations. Valid methods are SIMPLE, EXPONENTIAL, WEIGHTED, TIMESERIES, TRIANGULAR, and VARIABLE (these can be abbreviated as S, E, W, T, TRI, and VAR).")]
        [Category("Indicators")]
        [DisplayName("Bollinger Band Top")]
        public TickerChartLib.FormulaData BBandTop(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , TickerChartLib.ZenraNix_MA_Method MA_METHOD
          , double DEVIATIONS
        )
        {
            // Same centre and width as BBandBot, with the width added instead of subtracted.
            TickerChartLib.FormulaData ma = this.Mov(f1, PERIODS, MA_METHOD);
            TickerChartLib.FormulaData std = this.STD(f1, PERIODS, DEVIATIONS, CastToSTDMA(MA_METHOD));

            return ma + std;
        }

        /// <summary>
        /// BuyP function
        /// </summary>
        [Description("Calculates the buying pressure component of the Demand Index (see Demand Index). Buying pressure is a measurement of the amount of volume related to buying.")]
        [Category("Indicators")]
        [DisplayName("Buying Pressure")]
        public TickerChartLib.FormulaData BuyP()
        {
            // np counts the close twice: H 12, L 8 and C 10 give 40. a is a 19-period exponential
            // average of the two-bar high-low range, and p is the previous bar's np.
            TickerChartLib.FormulaData np = H + L + 2 * C;
            TickerChartLib.FormulaData a = Mov(HHV(H, 2) - LLV(L, 2), 19, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);
            TickerChartLib.FormulaData p = Ref(np, -1);

            // Relative volume: each bar's volume divided by its 19-period exponential average, so
            // volume at twice the average gives 2.
            TickerChartLib.FormulaData o1 = V / Mov(V, 19, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);
            // With the comparisons read as 1 or 0, only one term is nonzero on each bar. When np
            // rises or holds, the factor is 1. When np falls, the factor is 1 divided by an
            // exponential of the scaled drop, which is below 1 for positive prices and range.
            TickerChartLib.FormulaData o1_2 = (np >= p) + (np < p) / EXP(0.375 * (np + p) / a * (p - np) / np);

            return o1 * o1_2;
        }

        /// <summary>
        /// CO function
        /// </summary>
        [Description("Calculates the predefined Chaikin Oscillator.")]
        [Category("Indicators")]
        [DisplayName("Chaikin A/D Oscillator")]
        public TickerChartLib.FormulaData CO()
        {
            // Position of the close within the bar, from -1 to 1: a close at the high gives 1, at
            // the low -1, and at the midpoint 0.
            TickerChartLib.FormulaData AD1 = ((CLOSE - LOW) - (HIGH - CLOSE)) / (HIGH - LOW);
            TickerChartLib.FormulaData AD = AD1 * VOLUME;
            // Volume-weighted values are accumulated from the first bar. The oscillator is the
            // 3-period minus the 10-period exponential average of that running total.
            TickerChartLib.FormulaData CumAD = Cum(AD);
            TickerChartLib.FormulaData Fast = Mov(CumAD, 3, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);
            TickerChartLib.FormulaData Slow = Mov(CumAD, 10, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);

            TickerChartLib.FormulaData res = Fast - Slow;
            return res;
        }

        /// <summary>
        /// CMF function
        /// </summary>
        [Description("Calculates the predefined Chaikin Money Flow indicator over the last PERIOD number of periods.")]
        [Category("Indicators")]
        [DisplayName("Chaikin's Money Flow")]
        public TickerChartLib.FormulaData CMF(double PERIODS)
        {
            return FML(String.Format("CMF({0})", PERIODS));
        }

        /// <summary>
        /// CMO function
        /// </summary>
        [Description("Calculates the predefined Chande Momentum Oscillator of DATA ARRAY over the last PERIOD number of periods.")]
        [Category("Indicators")]
        [DisplayName("Chande Momentum Oscillator")]
        public TickerChartLib.FormulaData CMO(TickerChartLib.FormulaData f1, double PERIODS)
        {
            // ConvertFormulaDataToFMLSource turns f1 into source text, so the series can be named
            // inside the formula string.
            return FML(String.Format("CMO({0},{1})", ConvertFormulaDataToFMLSource(f1), PERIODS));
        }

        /// <summary>
        /// ChikouSpan function
        /// </summary>
        [Description("Calculates the Chikou Span component of the Ichimoku Kinko Hyo indicator.")]
        [Category("Indicators")]
        [DisplayName("Chikou Span")]
        public TickerChartLib.FormulaData ChikouSpan(double PERIODS)
        {
            // Ref with -PERIODS: PERIODS 26 returns Ref(C, -26).
            return Ref(C, PERIODS * -1);
        }

        /// <summary>
        /// CCIE function
        /// </summary>
        [Description("Calculates the predefined Commodity Channel Index as defined by Equis.")]
        [Category("Indicators")]
        [DisplayName("Commodity Channel Index (EQUIS)")]
        public TickerChartLib.FormulaData CCIE(double PERIODS)
        {
            return FML(String.Format("CCI({0})", PERIODS));
        }

        /// <summary>
        /// CCI function
        /// </summary>
        [Description("Calculates the predefined Commodity Channel Index (Standard).")]
        [Category("Indicators")]
        [DisplayName("Commodity Channel Index")]
        public TickerChartLib.FormulaData CCI(double PERIODS)
        {
            return FML(String.Format("CCI({0})", PERIODS));
        }

        /// <summary>
        /// CSI function
        /// </summary>
        [Description("Calculates the predefined Commodity Selection Index.")]
        [Category("Indicators")]
        [DisplayName("Commodity Selection Index")]
        public TickerChartLib.FormulaData CSI(double PERIODS, double VALUE, double MARGIN, double COMMISSION)
        {
            // The directional inputs come from the DMI formula through PDI and MDI.
            TickerChartLib.FormulaData plus_di = PDI(PERIODS);
            TickerChartLib.FormulaData minus_di = MDI(PERIODS);

            // This local named ADX hides the ADX method inside CSI. It holds the signed spread 100
            // * (PDI - MDI) / (PDI + MDI), so PDI 30 and MDI 10 give 50.
            TickerChartLib.FormulaData ADX = (plus_di - minus_di) / (plus_di + minus_di) * 100d;

            // A scalar built from the fixed inputs as a series so that it can multiply
            // the per-bar terms.
            TickerChartLib.FormulaData adl = (VALUE / SQRT(MARGIN)) * (1d / (150.0 + COMMISSION));

            // The spread is averaged over twice PERIODS, then scaled by ATR over PERIODS and by
            // adl.
            return (MA(ADX, 2 * PERIODS) * ATR(PERIODS) * adl);
        }

        /// <summary>
        /// Correl function a 1st presedence
        /// </summary>
        [Description("Calculates the predefined Correlation indicator. Compares the correlation of DEPENDENT to INDEPENDENT over PERIODS time periods, after shifting DEPENDENT to the right SHIFT-periods.")]
        [Category("Indicators")]
        [DisplayName("Correlation")]
        public TickerChartLib.FormulaData Correl(TickerChartLib.FormulaData INDEPENDENT, TickerChartLib.FormulaData DEPENDENT, double PERIODS, double SHIFT)
        {
            TickerChartLib.FormulaData X = INDEPENDENT;
            // DEPENDENT is shifted by SHIFT bars with Ref(-SHIFT) before pairing. SHIFT 0 compares
            // the two series bar for bar.
            TickerChartLib.FormulaData Y = Ref(DEPENDENT, -SHIFT);

            TickerChartLib.FormulaData mean_Y = MA(Y, PERIODS);
            TickerChartLib.FormulaData mean_X = MA(X, PERIODS);

            // Covariance as the mean of products minus the product of means, all over the same
            // PERIODS window.
            TickerChartLib.FormulaData cov = MA(X * Y, PERIODS) - mean_X * mean_Y;

            // Each root is a population standard deviation, the mean of squares minus the squared
            // mean, so cov / stdDev is the Pearson coefficient. Y = 2X + 1 over the window gives
            // 1, and Y = -X gives -1.
            TickerChartLib.FormulaData stdDev = SQRT(MA(POWER(X, 2), PERIODS) - POWER(mean_X, 2)) * SQRT(MA(POWER(Y, 2), PERIODS) - POWER(mean_Y, 2));

            return cov / stdDev;
        }

        /// <summary>
        /// CORR function
        /// </summary>
        public TickerChartLib.FormulaData CORR(TickerChartLib.FormulaData INDEPENDENT, TickerChartLib.FormulaData DEPENDENT, double PERIODS, double SHIFT)
        {
            return Correl(INDEPENDENT, DEPENDENT, PERIODS, SHIFT);
        }

        /// <summary>
        /// Dema function
        /// </summary>
        [Description("Calculates the predefined DEMA indicator.")]
        [Category("Indicators")]
        [DisplayName("DEMA")]
        public TickerChartLib.FormulaData Dema(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return FML(String.Format("DEMA({0},{1})", ConvertFormulaDataToFMLSource(f1), PERIODS));
        }

        /// <summary>
        /// DI function
        /// </summary>
        [Description("Calculates the predefined Demand Index.")]
        [Category("Indicators")]
        [DisplayName("Demand Index")]
        public TickerChartLib.FormulaData DI()
        {
            // Buying and selling pressure are each smoothed with a 19-period exponential average
            // before they are compared.
            TickerChartLib.FormulaData ABuyP = Mov(BuyP(), 19, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);
            TickerChartLib.FormulaData ASellP = Mov(SellP(), 19, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);

            TickerChartLib.FormulaData DIMax = IF(ABuyP > ASellP, ABuyP, ASellP);
            TickerChartLib.FormulaData DIMin = IF(ABuyP < ASellP, ABuyP, ASellP);

            // The ratio is 1 minus the smaller over the larger: ABuyP 2 and ASellP 1 give 0.5.
            TickerChartLib.FormulaData DIRatio = 1.0 - DIMin / DIMax;

            // The sign follows the stronger side. The example above gives +50, the same values
            // swapped give -50, and equal pressures give 0.
            return IF((ASellP > ABuyP), -DIRatio, DIRatio) * 100.0;
        }

        /// <summary>
        /// DPO function
        /// </summary>
        [Description("Calculates the predefined Detrended Price Oscillator.")]
        [Category("Indicators")]
        [DisplayName("Detrended Price Oscillator")]
        public TickerChartLib.FormulaData DPO(double PERIODS)
        {
            return FML(String.Format("DPO({0})", PERIODS));
        }

        /// <summary>
        /// DX function
        /// </summary>
        [Description("Calculates the predefined Directional Movement Index.")]
        [Category("Indicators")]
        [DisplayName("Directional Movement Index")]
        public TickerChartLib.FormulaData DX(double PERIODS)
        {
            // DX and ADXR read different outputs of the same DMI formula.
            return FML(String.Format("DMI[ADX]({0})", PERIODS));
        }

        /// <summary>
        /// ADXR function
        /// </summary>
        [Description("Calculates the predefined Directional Movement Rating.")]
        [Category("Indicators")]
        [DisplayName("Directional Movement Rating")]
        public TickerChartLib.FormulaData ADXR(double PERIODS)
        {
            return FML(String.Format("DMI[ADXR]({0})", PERIODS));
        }

        /// <summary>
        /// DMI function
        /// </summary>
        [Description("Calculates the predefined Dynamic Momentum Index.")]
        [Category("Indicators")]
        [DisplayName("Dynamic Momentum Index")]
        public TickerChartLib.FormulaData DMI(TickerChartLib.FormulaData f1)
        {
            // Momentum of f1 against its previous bar: diff is the rise and difff the fall.
            TickerChartLib.FormulaData a = Ref(f1, -1);
            TickerChartLib.FormulaData diff = f1 - a;
            TickerChartLib.FormulaData difff = a - f1;

            TickerChartLib.FormulaData Pstddev = Stdev(f1, 20);

            // Each window pair sums rises and falls, and 100 * (up - dn) / (up + dn) ranges from
            // -100 to 100. Over 4 bars, rises totalling 3 and falls totalling 1 give 50. The same
            // is done over 9 and 19 bars, and each result is smoothed by Dema over 3.
            TickerChartLib.FormulaData up_4 = SUM(IF(f1 > a, diff, 0), 4);
            TickerChartLib.FormulaData dn_4 = SUM(IF(f1 < a, difff, 0), 4);
            TickerChartLib.FormulaData pdmo = Dema(100 * (up_4 - dn_4) / (up_4 + dn_4), 3);

            TickerChartLib.FormulaData up_9 = SUM(IF(f1 > a, diff, 0), 9);
            TickerChartLib.FormulaData dn_9 = SUM(IF(f1 < a, difff, 0), 9);
            TickerChartLib.FormulaData pmdo2 = Dema(100 * (up_9 - dn_9) / (up_9 + dn_9), 3);

            TickerChartLib.FormulaData up_19 = SUM(IF(f1 > a, diff, 0), 19);
            TickerChartLib.FormulaData dn_19 = SUM(IF(f1 < a, difff, 0), 19);
            TickerChartLib.FormulaData pdmo19 = Dema(100 * (up_19 - dn_19) / (up_19 + dn_19), 3);

            // The three oscillators are blended with the 5-, 10- and 20-period standard deviations
            // as weights, then smoothed by a 3-period EMA. Example: weights 1, 2, 1 on values 50,
            // 20, 10 give (50 + 40 + 10) / 4 = 25.
            return EMA((Stdev(f1, 5) * pdmo + Stdev(f1, 10) * pmdo2 + Pstddev * pdmo19) / (Stdev(f1, 5) + Stdev(f1, 10) + Pstddev), 3);
        }

        /// <summary>
        /// EMV function
        /// </summary>
        [Description("Calculates a PERIODS moving average of the Ease of Movement value using METHOD calculation method. Valid methods are SIMPLE, EXPONENTIAL, WEIGHTED, TIMESERIES, TRIANGULAR, and VARIABLE. (These can be abbreviated as S, E, W, T, TRI, and VAR.)")]
        [Category("Indicators")]
        [DisplayName("Ease of Movement")]
        public TickerChartLib.FormulaData EMV(double PERIODS, TickerChartLib.STD_MA_Method MA_METHOD)
        {
            // An enum is formatted by its name in String.Format, so PERIODS 14 and SIMPLE give
            // EOM(14,SIMPLE).
            return FML(String.Format("EOM({0},{1})", PERIODS, MA_METHOD));
        }

        /// <summary>
        /// ForecastOsc function
        /// </summary>
        [Description("Calculates the predefined Forecast Oscillator.")]
        [Category("Indicators")]
        [DisplayName("Forecast Oscillator")]
        public TickerChartLib.FormulaData ForecastOsc(TickerChartLib.FormulaData f1, double PERIODS)
        {
            // Percent gap between f1 and the previous bar's TSF, divided by f1 itself. An f1 of
            // 110 against a forecast of 100 gives 100 * 10 / 110, about 9.09.
            return 100d * (f1 - Ref(TSF(f1, PERIODS), -1)) / f1;
        }

        /// <summary>
        /// FmlVar function
        /// </summary>
        [Description("Calls the custom indicator named FORMULA_NAME and returns the value contained in the custom indicator's variable named VARIABLE_NAME.")]
        [Category("Indicators")]
        [DisplayName("Formula Variable Call")]
        public TickerChartLib.FormulaData FmlVar(string FORMULA_NAME, string VARIABLE_NAME)
        {
            // The names are inserted unchanged: FORMULA_NAME MyInd and VARIABLE_NAME X give
            // MyInd[X].
            return this.FML(String.Format("{0}[{1}]", FORMULA_NAME, VARIABLE_NAME));
        }

        /// <summary>
        /// HPI function
        /// </summary>
        [Description("Calculates the predefined Herrick Payoff Index.")]
        [Category("Indicators")]
        [DisplayName("Herrick Payoff Index")]
        public TickerChartLib.FormulaData HPI(double CENTS, double MULTIPLYING_FACTOR)
        {
            TickerChartLib.FormulaData tp = (HIGH + LOW) / 2.0;
            TickerChartLib.FormulaData last_tp = Ref(tp, -1d);

            TickerChartLib.FormulaData la_oi = Ref(OI, -1);
            TickerChartLib.FormulaData abs_oi = ABS(OI - la_oi);
            TickerChartLib.FormulaData maxoi = Max(OI, la_oi);

            TickerChartLib.FormulaData diff = tp - last_tp;
            TickerChartLib.FormulaData hpi = CENTS * VOLUME * diff * ((1 + sign(diff)) * 2 * abs_oi / maxoi);

            double period = MULTIPLYING_FACTOR;

            // Smoothed by an exponential average whose period is MULTIPLYING_FACTOR, then divided
            // by 100000.
            return EMA(hpi, period) / 100000;
        }

        /// <summary>
        /// Per-bar sign as 1, 0 or -1. A NaN bar fails both comparisons and gets -1.
        /// </summary>
        private TickerChartLib.FormulaData sign(TickerChartLib.FormulaData f1)
        {
            TickerChartLib.FormulaData temp = new TickerChartLib.FormulaData(f1.Length);

            for (var i = 0; i < f1.Length; ++i)
            {
                temp[i] = f1[i] > 0 ? 1 : (f1[i] == 0 ? 0 : -1);
            }

            return temp;
        }

        /// <summary>
        /// Inertia function
        /// 1st : the RVI PERIODS is the number of periods used for the Relative Volatility Index component of the indicator.
        /// </summary>
        [Description("Calculates the predefined Inertia indicator. The RVI PERIODS is the number of periods used for the Relative Volatility Index component of the indicator.")]
        [Category("Indicators")]
        [DisplayName("Inertia")]
        public TickerChartLib.FormulaData Inertia(double REGRESSION_PERIODS, double RVI_PERIODS)
        {
            // The RVI_PERIODS Relative Volatility Index fitted by a REGRESSION_PERIODS linear regression.
            TickerChartLib.FormulaData rvi = RVI(RVI_PERIODS);
            // End value of the REGRESSION_PERIODS regression of the RVI series.
            return LinearReg(rvi, REGRESSION_PERIODS);
        }

        /// <summary>
        /// Input function
        /// Note: This function instructs ZenraNix to prompt for input when a custom indicator is plotted.
        /// </summary>
        [Description("This function instructs ZenraNix to prompt for input when a custom indicator is plotted. This function is only supported by the Custom Indicator Builder. prompt text. This defines the text displayed next to the input box. This is used to describe what should be entered. minimum value. This argument is the smallest value that can be entered. If you attempt to enter a value smaller than this value, ZenraNix displays a message. maximum value. This argument is the largest value that can be entered. If you attempt to enter a value larger than this value, ZenraNix displays a message. default value. This argument defines the default value (i.e., the value that will appear in the box when the dialog is initially displayed.) . Note that the default value is used if another formula using the fml() function calls the custom indicator.")]
        [Category("Indicators")]
        [DisplayName("Input")]
        public double Input(string PROMPT_TEXT, double MINIMUM_VALUE, double MAXIMUM_VALUE, double DEFAULT_VALUE)
        {
            // Evaluation here yields DEFAULT_VALUE as given.
            return DEFAULT_VALUE;
        }

        /// <summary>
        /// IMI function
        /// </summary>
        [Description("Calculates the predefined Intraday Momentum Index.")]
        [Category("Indicators")]
        [DisplayName("Intraday Momentum Index")]
        public TickerChartLib.FormulaData IMI(double PERIODS)
        {
            return FML(String.Format("IMI({0})", PERIODS));
        }

        /// <summary>
        /// KijunSen function
        /// </summary>
        [Description("Calculates the Kijun Sen component of the Ichimoku Kinko Hyo indicator.")]
        [Category("Indicators")]
        [DisplayName("Kijun Sen")]
        public TickerChartLib.FormulaData KijunSen(double PERIODS)
        {
            // Midpoint of the PERIODS range: a highest high of 12 and a lowest low of 8 give 10.
            return (HHV(H, PERIODS) + LLV(L, PERIODS)) / 2d;
        }

        /// <summary>
        /// KVO function
        /// </summary>
        [Description("Calculates the predefined Klinger Oscillator.")]
        [Category("Indicators")]
        [DisplayName("Klinger Oscillator")]
        public TickerChartLib.FormulaData KVO()
        {
            TickerChartLib.FormulaData np = H + L + C;
            TickerChartLib.FormulaData ntend = Ref(np, -1);
            // tend is 1 only when H + L + C strictly rises; an unchanged sum counts as -1.
            TickerChartLib.FormulaData tend = IF(np > ntend, 1, -1);
            TickerChartLib.FormulaData basemov = H - L;
            TickerChartLib.FormulaData cummov = Cum(basemov);

            cummov = IF(tend == -1, Ref(cummov, -1) + basemov, Ref(basemov, -1) + basemov);

            TickerChartLib.FormulaData klinger = V * (2 * ((basemov / cummov) - 1)) * tend * 100;

            // The oscillator is the 34-period minus the 55-period exponential average of the
            // signed volume force.
            return EMA(klinger, 34) - EMA(klinger, 55);
        }

        /// <summary>
        /// LinearReg function in 1st presedence
        /// </summary>
        [Description("Calculates the predefined Linear Regression indicator.")]
        [Category("Indicators")]
        [DisplayName("Linear Regression")]
        [TickerChartLib.IgnoreZenraNixBuilder]
        public TickerChartLib.FormulaData LinearReg(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , TickerChartLib.STD_MA_Method SMOOTH_METHOD
          , double SMOOTH_PERIODS
        )
        {
            TickerChartLib.FormulaData b = REGRESSION(f1, TickerChartLib.REG_METHOD.INTERCEPT, PERIODS);
            TickerChartLib.FormulaData m = REGRESSION(f1, TickerChartLib.REG_METHOD.SLOPE, PERIODS);

            // End value of the fitted line, computed as intercept plus slope times PERIODS:
            // intercept 10, slope 0.5 and PERIODS 20 give 20.
            TickerChartLib.FormulaData result = b + (m * PERIODS);

            return result;
        }

        /// <summary>
        /// LinearReg function
        /// </summary>
        [Description("Calculates the predefined Linear Regression indicator.")]
        [Category("Indicators")]
        [DisplayName("Linear Regression")]
        public TickerChartLib.FormulaData LinearReg(
          TickerChartLib.FormulaData f1
          , double PERIODS
        )
        {
            TickerChartLib.FormulaData intercept = REGRESSION(f1, TickerChartLib.REG_METHOD.INTERCEPT, PERIODS);
            TickerChartLib.FormulaData slope = REGRESSION(f1, TickerChartLib.REG_METHOD.SLOPE, PERIODS);

            // Same arithmetic as the four-argument overload. STEBandBot, STEBandTop and Inertia
            // call this form.
            TickerChartLib.FormulaData result = intercept + slope * PERIODS;

            return result;
        }

        /// <summary>
        /// LinRegSlope function
        /// </summary>
        [Description("Calculates the predefined Linear Regression Slope indicator.")]
        [Category("Indicators")]
        [DisplayName("Linear Regression Slope")]
        public TickerChartLib.FormulaData LinRegSlope(
          TickerChartLib.FormulaData f1
          , double PERIODS
        )
        {
            // Slope only. ProjBandBot and ProjBandTop use it to project past lows and highs
            // forward.
            TickerChartLib.FormulaData result = REGRESSION(f1, TickerChartLib.REG_METHOD.SLOPE, PERIODS);

            return result;
        }

        /// <summary>
        /// MACD function
        /// </summary>
        [Description("Calculates the predefined MACD indicator.")]
        [Category("Indicators")]
        [DisplayName("MACD")]
        public TickerChartLib.FormulaData MACD()
        {
            // The MACD parameters are fixed in the string; none come from the caller.
            return FML("MACD(26,12,9)[MACD]");
        }

        /// <summary>
        /// Marketfac function
        /// </summary>
        [Description("Calculates the predefined Market Facilitation Index.")]
        [Category("Indicators")]
        [DisplayName("Market Facilitation Index")]
        public TickerChartLib.FormulaData MarketFacIndex()
        {
            // Bar range per unit of volume: a range of 2 and a volume of 1000 give 0.002.
            return ((HIGH - LOW) / VOLUME);
        }

        /// <summary>
        /// Mass function
        /// </summary>
        [Description("Calculates the predefined Mass Index.")]
        [Category("Indicators")]
        [DisplayName("Mass Index")]
        public TickerChartLib.FormulaData Mass(double PERIODS)
        {
            return FML(String.Format("MASS({0})", PERIODS));
        }

        /// <summary>
        /// MP function
        /// </summary>
        [Description("Calculates the predefined Median Price indicator.")]
        [Category("Indicators")]
        [DisplayName("Median Price")]
        public TickerChartLib.FormulaData MP()
        {
            return FML("MPrice()");
        }

        /// <summary>
        /// MDI function
        /// </summary>
        [Description("Calculates the predefined Minus Directional Movement indicator.")]
        [Category("Indicators")]
        [DisplayName("Minus Directional Movement")]
        public TickerChartLib.FormulaData MDI(double PERIODS)
        {
            return FML(String.Format("DMI[MDI]({0})", PERIODS));
        }

        /// <summary>
        /// Mo function
        /// </summary>
        [Description("Calculates the predefined Momentum indicator.")]
        [Category("Indicators")]
        [DisplayName("Momentum")]
        public TickerChartLib.FormulaData Mo(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return FML(String.Format("Momentum({0},{1})", ConvertFormulaDataToFMLSource(f1), PERIODS));
        }

        /// <summary>
        /// Mo function
        /// </summary>
        public TickerChartLib.FormulaData Mo(double PERIODS)
        {
            // This overload and the parameterless or period-only overloads of NVI, OBV, Per, PVI,
            // PVT, RSI and TRIX below use CLOSE as the data array.
            return Mo(CLOSE, PERIODS);
        }

        /// <summary>
        /// MFI function
        /// </summary>
        [Description("Calculates the predefined Money Flow Index.")]
        [Category("Indicators")]
        [DisplayName("Money Flow Index")]
        public TickerChartLib.FormulaData MFI(double PERIODS)
        {
            return FML(String.Format("MFI({0})", PERIODS));
        }

        /// <summary>
        /// VWAP function (Session)
        /// </summary>
        [Description("Calculates the predefined Volume Weighted Average Price for a session.")]
        [Category("Indicators")]
        [DisplayName("VWAP Session")]
        public TickerChartLib.FormulaData VWAP_Session()
        {
            // Each VWAP variant passes a fixed period keyword to the same VWAP formula.
            return FML("VWAP(SESSION)");
        }

        /// <summary>
        /// VWAP function (Week)
        /// </summary>
        [Description("Calculates the predefined Volume Weighted Average Price for a week.")]
        [Category("Indicators")]
        [DisplayName("VWAP Week")]
        public TickerChartLib.FormulaData VWAP_Week()
        {
            return FML("VWAP(WEEK)");
        }

        /// <summary>
        /// VWAP function (Month)
        /// </summary>
        [Description("Calculates the predefined Volume Weighted Average Price for a month.")]
        [Category("Indicators")]
        [DisplayName("VWAP Month")]
        public TickerChartLib.FormulaData VWAP_Month()
        {
            return FML("VWAP(MONTH)");
        }

        /// <summary>
        /// VWAP function (Year)
        /// </summary>
        [Description("Calculates the predefined Volume Weighted Average Price for a year.")]
        [Category("Indicators")]
        [DisplayName("VWAP Year")]
        public TickerChartLib.FormulaData VWAP_Year()
        {
            return FML("VWAP(YEAR)");
        }

        /// <summary>
        /// VWAP function (Decade)
        /// </summary>
        [Description("Calculates the predefined Volume Weighted Average Price for a decade.")]
        [Category("Indicators")]
        [DisplayName("VWAP Decade")]
        public TickerChartLib.FormulaData VWAP_Decade()
        {
            return FML("VWAP(DECADE)");
        }

        #region Financial_Indicator_ZenraNixFormulaBase
        /// <summary>
        /// Market Cap Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Market Cap Quarter")]
        public TickerChartLib.FormulaData MarketCap_Quarter()
        {
            // Every method in this region is a fixed FML string naming a company-financial series
            // and one period keyword: Annual, Quarter or LastTwelveMonths. None takes arguments or
            // reads chart data itself.
            return FML("MarketCapCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Shares Outstanding Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Shares Outstanding Annual")]
        public TickerChartLib.FormulaData SharesOutstanding_Annual()
        {
            return FML("SharesOutstandingCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Shares Outstanding Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Shares Outstanding Quarter")]
        public TickerChartLib.FormulaData SharesOutstanding_Quarter()
        {
            return FML("SharesOutstandingCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Book Value Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Book Value Annual")]
        public TickerChartLib.FormulaData BookValue_Annual()
        {
            return FML("BookValueCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Book Value Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Book Value Quarter")]
        public TickerChartLib.FormulaData BookValue_Quarter()
        {
            return FML("BookValueCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Price to Earnings LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Price to Earnings LTM")]
        public TickerChartLib.FormulaData PriceToEarnings_LTM()
        {
            return FML("PriceToEarningsCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Price to Book Value Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Price to to Value Quarter")]
        public TickerChartLib.FormulaData PriceToBookValue_Quarter()
        {
            return FML("PriceToBookCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Dividend Yield Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Dividend Yield Annual")]
        public TickerChartLib.FormulaData DividendYield_Annual()
        {
            return FML("DividendYieldCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Return On Assets Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Return On Assets Annual")]
        public TickerChartLib.FormulaData ReturnOnAssets_Annual()
        {
            return FML("ReturnOnAverageAssetsCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Return On Assets Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Return On Assets Quarter")]
        public TickerChartLib.FormulaData ReturnOnAssets_Quarter()
        {
            return FML("ReturnOnAverageAssetsCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Return On Equity Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Return On Equity Annual")]
        public TickerChartLib.FormulaData ReturnOnEquity_Annual()
        {
            return FML("ReturnOnAverageEquityCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Return On Equity Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Return On Equity Quarter")]
        public TickerChartLib.FormulaData ReturnOnEquity_Quarter()
        {
            return FML("ReturnOnAverageEquityCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Enterprise Vallue Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value Annual")]
        public TickerChartLib.FormulaData EnterpriseValue_Annual()
        {
            return FML("EnterpriseValueCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Enterprise Vallue Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value Quarter")]
        public TickerChartLib.FormulaData EnterpriseValue_Quarter()
        {
            return FML("EnterpriseValueCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Enterprise Vallue to Sales Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value to Sales Annual")]
        public TickerChartLib.FormulaData EnterpriseValueToSales_Annual()
        {
            return FML("EnterpriseValueToSalesPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Enterprise Vallue to Sales Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value to Sales Quarter")]
        public TickerChartLib.FormulaData EnterpriseValueToSales_Quarter()
        {
            return FML("EnterpriseValueToSalesPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Enterprise Vallue to Sales LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value to Sales LTM")]
        public TickerChartLib.FormulaData EnterpriseValueToSales_LTM()
        {
            return FML("EnterpriseValueToSalesPercentageCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Cash Flow per Share Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Cash Flow per Share Annual")]
        public TickerChartLib.FormulaData CashFlowPerShare_Annual()
        {
            return FML("CashFlowPerShareCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Cash Flow per Share Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Cash Flow per Share Quarter")]
        public TickerChartLib.FormulaData CashFlowPerShare_Quarter()
        {
            return FML("CashFlowPerShareCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Cash Flow per Share LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Cash Flow per Share LTM")]
        public TickerChartLib.FormulaData CashFlowPerShare_LTM()
        {
            return FML("CashFlowPerShareCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// EPS Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("EPS Annual")]
        public TickerChartLib.FormulaData EPS_Annual()
        {
            return FML("EPSCompanyFinancial(Annual)");
        }

        /// <summary>
        /// EPS Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("EPS Quarter")]
        public TickerChartLib.FormulaData EPS_Quarter()
        {
            return FML("EPSCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// EPS LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("EPS LTM")]
        public TickerChartLib.FormulaData EPS_LTM()
        {
            return FML("EPSCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Tangible Book Value Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Tangible Book Value Annual")]
        public TickerChartLib.FormulaData TangibleBookValue_Annual()
        {
            return FML("TangibleBookValueCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Tangible Book Value Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Tangible Book Value Quarter")]
        public TickerChartLib.FormulaData TangibleBookValue_Quarter()
        {
            return FML("TangibleBookValueCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Sales Per Share Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Sales Per Share Annual")]
        public TickerChartLib.FormulaData SalesPerShare_Annual()
        {
            return FML("SalesPerShareCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Sales Per Share Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Sales Per Share Quarter")]
        public TickerChartLib.FormulaData SalesPerShare_Quarter()
        {
            return FML("SalesPerShareCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Sales Per Share LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Sales Per Share LTM")]
        public TickerChartLib.FormulaData SalesPerShare_LTM()
        {
            return FML("SalesPerShareCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Dividends Per Share Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Dividends Per Share Annual")]
        public TickerChartLib.FormulaData DividendsPerShare_Annual()
        {
            return FML("DividendsPerShareCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Dividends Per Share Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Dividends Per Share Quarter")]
        public TickerChartLib.FormulaData DividendsPerShare_Quarter()
        {
            return FML("DividendsPerShareCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Dividends Per Share LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Dividends Per Share LTM")]
        public TickerChartLib.FormulaData DividendsPerShare_LTM()
        {
            return FML("DividendsPerShareCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Gross Margin Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Gross Margin Annual")]
        public TickerChartLib.FormulaData GrossMargin_Annual()
        {
            return FML("GrossMarginPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Gross Margin Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Gross Margin Quarter")]
        public TickerChartLib.FormulaData GrossMargin_Quarter()
        {
            return FML("GrossMarginPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Gross Margin LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Gross Margin LTM")]
        public TickerChartLib.FormulaData GrossMargin_LTM()
        {
            return FML("GrossMarginPercentageCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Operating Margin Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Operating Margin Annual")]
        public TickerChartLib.FormulaData OperatingMargin_Annual()
        {
            return FML("OperatingMarginPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Operating Margin Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Operating Margin Quarter")]
        public TickerChartLib.FormulaData OperatingMargin_Quarter()
        {
            return FML("OperatingMarginPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Operating Margin LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Operating Margin LTM")]
        public TickerChartLib.FormulaData OperatingMargin_LTM()
        {
            return FML("OperatingMarginPercentageCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Pretax Margin Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Pretax Margin Annual")]
        public TickerChartLib.FormulaData PretaxMargin_Annual()
        {
            return FML("PretaxMarginPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Pretax Margin Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Pretax Margin Quarter")]
        public TickerChartLib.FormulaData PretaxMargin_Quarter()
        {
            return FML("PretaxMarginPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Pretax Margin LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Pretax Margin LTM")]
        public TickerChartLib.FormulaData PretaxMargin_LTM()
        {
            return FML("PretaxMarginPercentageCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Net Margin Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Margin Annual")]
        public TickerChartLib.FormulaData NetMargin_Annual()
        {
            return FML("NetMarginPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Margin Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Margin Quarter")]
        public TickerChartLib.FormulaData NetMargin_Quarter()
        {
            return FML("NetMarginPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Net Margin LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Margin LTM")]
        public TickerChartLib.FormulaData NetMargin_LTM()
        {
            return FML("NetMarginPercentageCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Free Cash Flow per Share Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Free Cash Flow per Share Annual")]
        public TickerChartLib.FormulaData FreeCashFlowPerShare_Annual()
        {
            return FML("FreeCashFlowPerShareCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Free Cash Flow per Share Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Free Cash Flow per Share Quarter")]
        public TickerChartLib.FormulaData FreeCashFlowPerShare_Quarter()
        {
            return FML("FreeCashFlowPerShareCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Free Cash Flow per Share LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Free Cash Flow per Share LTM")]
        public TickerChartLib.FormulaData FreeCashFlowPerShare_LTM()
        {
            return FML("FreeCashFlowPerShareCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Sales Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Sales Annual")]
        public TickerChartLib.FormulaData Sales_Annual()
        {
            return FML("SalesCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Sales Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Sales Quarter")]
        public TickerChartLib.FormulaData Sales_Quarter()
        {
            return FML("SalesCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Sales LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Sales LTM")]
        public TickerChartLib.FormulaData Sales_LTM()
        {
            return FML("SalesCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Net Income Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Income Annual")]
        public TickerChartLib.FormulaData NetIncome_Annual()
        {
            return FML("NetIncomeCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Income Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Income Quarter")]
        public TickerChartLib.FormulaData NetIncome_Quarter()
        {
            return FML("NetIncomeCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Net Income LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Income LTM")]
        public TickerChartLib.FormulaData NetIncome_LTM()
        {
            return FML("NetIncomeCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Total Debt To Total Assets Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Debt To Total Assets Annual")]
        public TickerChartLib.FormulaData TotalDebtToTotalAssets_Annual()
        {
            return FML("TotalDebtToAssetsPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Total Debt To Total Assets Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Debt To Total Assets Quarter")]
        public TickerChartLib.FormulaData TotalDebtToTotalAssets_Quarter()
        {
            return FML("TotalDebtToAssetsPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Total Debt To Total Equity Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Debt To Total Equity Annual")]
        public TickerChartLib.FormulaData TotalDebtToTotalEquity_Annual()
        {
            return FML("TotalDebtToTotalEquityPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Total Debt To Total Equity Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Debt To Total Equity Quarter")]
        public TickerChartLib.FormulaData TotalDebtToTotalEquity_Quarter()
        {
            return FML("TotalDebtToTotalEquityPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// LT Debt To Total Capital Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("LT Debt To Total Capital Annual")]
        public TickerChartLib.FormulaData LTDebtToTotalCapital_Annual()
        {
            return FML("LTDebtToTotalCapitalPercentageCompanyFinancial(Annual)");
        }

        /// <summary>
        /// LT Debt To Total Capital Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("LT Debt To Total Capital Quarter")]
        public TickerChartLib.FormulaData LTDebtToTotalCapital_Quarter()
        {
            return FML("LTDebtToTotalCapitalPercentageCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Total Debt To Total Capital Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Debt To Total Capital Annual")]
        public TickerChartLib.FormulaData TotalDebtToTotalCapital_Annual()
        {
            return FML("TotalDebtToTotalCapitalCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Total Debt To Total Capital Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Debt To Total Capital Quarter")]
        public TickerChartLib.FormulaData TotalDebtToTotalCapital_Quarter()
        {
            return FML("TotalDebtToTotalCapitalCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Current Ratio Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Current Ratio Annual")]
        public TickerChartLib.FormulaData CurrentRatio_Annual()
        {
            return FML("CurrentRatioCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Current Ratio Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Current Ratio Quarter")]
        public TickerChartLib.FormulaData CurrentRatio_Quarter()
        {
            return FML("CurrentRatioCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Quick Ratio Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Quick Ratio Annual")]
        public TickerChartLib.FormulaData QuickRatio_Annual()
        {
            return FML("QuickRatioCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Quick Ratio Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Quick Ratio Quarter")]
        public TickerChartLib.FormulaData QuickRatio_Quarter()
        {
            return FML("QuickRatioCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Inventories Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Inventories Annual")]
        public TickerChartLib.FormulaData Inventories_Annual()
        {
            return FML("InventoriesCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Inventories Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Inventories Quarter")]
        public TickerChartLib.FormulaData Inventories_Quarter()
        {
            return FML("InventoriesCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Enterprise Value To EBIT Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value To EBIT Annual")]
        public TickerChartLib.FormulaData EnterpriseValueToEBIT_Annual()
        {
            return FML("EVToEBITCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Enterprise Value To EBIT Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value To EBIT Quarter")]
        public TickerChartLib.FormulaData EnterpriseValueToEBIT_Quarter()
        {
            return FML("EVToEBITCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Enterprise Value To EBIT LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Enterprise Value To EBIT LTM")]
        public TickerChartLib.FormulaData EnterpriseValueToEBIT_LTM()
        {
            return FML("EVToEBITCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Total Liabilities Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Liabilities Annual")]
        public TickerChartLib.FormulaData TotalLiabilities_Annual()
        {
            return FML("TotalLiabilitiesCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Total Liabilities Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Liabilities Quarter")]
        public TickerChartLib.FormulaData TotalLiabilities_Quarter()
        {
            return FML("TotalLiabilitiesCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Free Float Shares Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Free Float Shares Annual")]
        public TickerChartLib.FormulaData FreeFloatShares_Annual()
        {
            // Free float shares are offered only with the Annual period.
            return FML("FreeFloatSharesCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Operating Cash Flow Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Operating Cash Flow Annual")]
        public TickerChartLib.FormulaData NetOperatingCashFlow_Annual()
        {
            return FML("NetOperatingCashFlowCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Operating Cash Flow Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Operating Cash Flow Quarter")]
        public TickerChartLib.FormulaData NetOperatingCashFlow_Quarter()
        {
            return FML("NetOperatingCashFlowCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Net Operating Cash Flow LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Operating Cash Flow LTM")]
        public TickerChartLib.FormulaData NetOperatingCashFlow_LTM()
        {
            return FML("NetOperatingCashFlowCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Net Investing Cash Flow Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Investing Cash Flow Annual")]
        public TickerChartLib.FormulaData NetInvestingCashFlow_Annual()
        {
            return FML("NetInvestingCashFlowCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Investing Cash Flow Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Investing Cash Flow Quarter")]
        public TickerChartLib.FormulaData NetInvestingCashFlow_Quarter()
        {
            return FML("NetInvestingCashFlowCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Net Investing Cash Flow LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Investing Cash Flow LTM")]
        public TickerChartLib.FormulaData NetInvestingCashFlow_LTM()
        {
            return FML("NetInvestingCashFlowCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Net Financing Cash Flow Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Financing Cash Flow Annual")]
        public TickerChartLib.FormulaData NetFinancingCashFlow_Annual()
        {
            return FML("NetFinancingCashFlowCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Financing Cash Flow Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Financing Cash Flow Quarter")]
        public TickerChartLib.FormulaData NetFinancingCashFlow_Quarter()
        {
            return FML("NetFinancingCashFlowCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Net Financing Cash Flow LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Financing Cash Flow LTM")]
        public TickerChartLib.FormulaData NetFinancingCashFlow_LTM()
        {
            return FML("NetFinancingCashFlowCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Net Change In Cash Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Change In Cash Annual")]
        public TickerChartLib.FormulaData NetChangeInCash_Annual()
        {
            return FML("NetChangeInCashCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Change In Cash Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Change In Cash Quarter")]
        public TickerChartLib.FormulaData NetChangeInCash_Quarter()
        {
            return FML("NetChangeInCashCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Net Change In Cash LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Change In Cash LTM")]
        public TickerChartLib.FormulaData NetChangeInCash_LTM()
        {
            return FML("NetChangeInCashCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Price to Cash Flow LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Price to Cash Flow LTM")]
        public TickerChartLib.FormulaData PriceToCashFlow_LTM()
        {
            return FML("PriceToCashFlowCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Price to Free Cash Flow LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Price to Free Cash Flow LTM")]
        public TickerChartLib.FormulaData PriceToFreeCashFlow_LTM()
        {
            return FML("PriceToFreeCashFlowCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Price to Sales LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Price to Sales LTM")]
        public TickerChartLib.FormulaData PriceToSales_LTM()
        {
            return FML("PriceToSalesCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Net Shareholders Equity Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Shareholders Equity Annual")]
        public TickerChartLib.FormulaData NetShareholdersEquity_Annual()
        {
            return FML("NetShareholdersEquityCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Net Shareholders Equity Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Net Shareholders Equity Quarter")]
        public TickerChartLib.FormulaData NetShareholdersEquity_Quarter()
        {
            return FML("NetShareholdersEquityCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Total Assests Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Assests Annual")]
        public TickerChartLib.FormulaData TotalAssests_Annual()
        {
            return FML("TotalAssestsCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Total Assests Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Total Assests Quarter")]
        public TickerChartLib.FormulaData TotalAssests_Quarter()
        {
            return FML("TotalAssestsCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Payout Ratio Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Payout Ratio Annual")]
        public TickerChartLib.FormulaData PayoutRatio_Annual()
        {
            return FML("PayoutRatioCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Payout Ratio Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Payout Ratio Quarter")]
        public TickerChartLib.FormulaData PayoutRatio_Quarter()
        {
            return FML("PayoutRatioCompanyFinancial(Quarter)");
        }

        /// <summary>
        /// Payout Ratio LTM
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Payout Ratio LTM")]
        public TickerChartLib.FormulaData PayoutRatio_LTM()
        {
            return FML("PayoutRatioCompanyFinancial(LastTwelveMonths)");
        }

        /// <summary>
        /// Return On Total Capital Annual
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Return On Total Capital Annual")]
        public TickerChartLib.FormulaData ReturnOnTotalCapital_Annual()
        {
            return FML("ReturnOnTotalCapitalCompanyFinancial(Annual)");
        }

        /// <summary>
        /// Return On Total Capital Quarter
        /// </summary>
        [Description("")]
        [Category("Financial Indicators")]
        [DisplayName("Return On Total Capital Quarter")]
        public TickerChartLib.FormulaData ReturnOnTotalCapital_Quarter()
        {
            return FML("ReturnOnTotalCapitalCompanyFinancial(Quarter)");
        }
        #endregion

        /// <summary>
        /// Mov function
        /// </summary>
        [Description("Calculates a PERIODS moving average of DATA ARRAY using METHOD calculation method. Valid methods are EXPONENTIAL, SIMPLE, TIMESERIES, TRIANGULAR, WEIGHTED, VARIABLE, and VOLUMEADJUSTED (these can be abbreviated as E, S, T, TRI, W, VAR, and VOL).")]
        [Category("Indicators")]
        [DisplayName("Moving Average")]
        public TickerChartLib.FormulaData Mov(TickerChartLib.FormulaData f1, double PERIODS, TickerChartLib.ZenraNix_MA_Method MA_METHOD)
        {
            // The checks run in a fixed order and the first match returns. TIMESERIES goes to
            // TSMA, and any value that matches no branch falls back to a simple MA at the end.
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.TIMESERIES)
            {
                return TSMA(f1, PERIODS);
            }

            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.SIMPLE)
            {
                return MA(f1, PERIODS);
            }

            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL)
            {
                return EMA(f1, PERIODS);
            }

            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.TRIANGULAR)
            {
                return TRIANGULARMA(f1, PERIODS);
            }

            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.VARIABLE)
            {
                return VARIABLEMA(f1, PERIODS);
            }

            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.WEIGHTED)
            {
                return WEIGHTEDMA(f1, PERIODS);
            }

            // Unlike the other branches, this one weights f1 by VOLUME. Both SUM calls run over
            // PERIODS bars.
            if (MA_METHOD == TickerChartLib.ZenraNix_MA_Method.VOLUME_ADJUSTED)
            {
                //qty is relative volume
                var qty = LastValue(Cum(VOLUME)) / (VOLUME.Length) * 0.67;
                // qty is the average volume over all bars scaled by a fixed factor: a total of
                // 1000 over 10 bars gives 67, so a bar with volume 134 has a weight of 2. The same
                // qty divides every weight, so it cancels in mot / mot3 and the average depends
                // only on the volume ratios.
                var volume_wt = VOLUME / qty;
                var mot = SUM(volume_wt * f1, PERIODS);
                var mot3 = SUM(volume_wt, PERIODS);

                // The result is the volume-weighted average of f1. Example: values 10 and 12
                // with weights 1 and 3 give (10 + 36) / 4 = 11.5.
                return mot / mot3;
            }

            // Fallback for any method not handled above.
            return MA(f1, PERIODS);
        }

        /// <summary>
        /// NVI function
        /// </summary>
        [Description("Calculates the predefined Negative Volume Index.")]
        [Category("Indicators")]
        [DisplayName("Negative Volume Index")]
        public TickerChartLib.FormulaData NVI(TickerChartLib.FormulaData f1)
        {
            return FML(String.Format("NVI({0})", ConvertFormulaDataToFMLSource(f1)));
        }

        /// <summary>
        /// NVI function
        /// </summary>
        public TickerChartLib.FormulaData NVI()
        {
            return NVI(CLOSE);
        }

        /// <summary>
        /// OBV function
        /// </summary>
        [Description("Calculates the predefined On Balance Volume indicator.")]
        [Category("Indicators")]
        [DisplayName("On Balance Volume")]
        public TickerChartLib.FormulaData OBV(TickerChartLib.FormulaData f1)
        {
            return FML(String.Format("OBV({0})", ConvertFormulaDataToFMLSource(f1)));
        }

        /// <summary>
        /// OBV function
        /// </summary>
        public TickerChartLib.FormulaData OBV()
        {
            return OBV(CLOSE);
        }

        /// <summary>
        /// Per function
        /// </summary>
        [Description("Calculates the predefined Performance indicator.")]
        [Category("Indicators")]
        [DisplayName("Performance")]
        public TickerChartLib.FormulaData Per(TickerChartLib.FormulaData f1)
        {
            return FML(String.Format("PERF({0})", ConvertFormulaDataToFMLSource(f1)));
        }

        /// <summary>
        /// Per function
        /// </summary>
        public TickerChartLib.FormulaData Per()
        {
            return Per(CLOSE);
        }

        /// <summary>
        /// PDI function
        /// </summary>
        [Description("Calculates the predefined Plus Directional Movement indicator.")]
        [Category("Indicators")]
        [DisplayName("Plus Directional Movement")]
        public TickerChartLib.FormulaData PDI(double PERIODS)
        {
            return FML(String.Format("DMI[PDI]({0})", PERIODS));
        }

        /// <summary>
        /// PFE function
        /// </summary>
        [Description("Calculates the predefined Polarized Fractal Efficiency indicator.")]
        [Category("Indicators")]
        [DisplayName("Polarized Fractal Efficiency")]
        public TickerChartLib.FormulaData PFE(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , double SMOOTHING_PERIODS
        )
        {
            // times is PERIODS minus one, truncated: PERIODS 10 gives 9. p5 is the change in close
            // over those 9 bars.
            int times = (int)PERIODS - 1;
            TickerChartLib.FormulaData p5 = CLOSE - Ref(CLOSE, -times);

            // A straight-line length, built from p5 and PERIODS, is divided by the summed
            // bar-to-bar path lengths sqrt(1 + step squared) over times bars and then scaled by
            // 100.
            TickerChartLib.FormulaData cosa = 100.0 * SQRT(POWER(p5, 2) + POWER(PERIODS, 2)) / SUM(SQRT(1 + POWER(CLOSE - Ref(CLOSE, -1), 2)), times);

            // The sign follows the direction of the window's change. A flat change, where p5 is 0,
            // takes the negative branch because the test is strict.
            TickerChartLib.FormulaData yuv2c = IF(p5 > 0, cosa, -1 * cosa);

            TickerChartLib.FormulaData MOAB = Mov(yuv2c, SMOOTHING_PERIODS, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);

            return MOAB;
        }

        /// <summary>
        /// PVI function
        /// </summary>
        [Description("Calculates the predefined Positive Volume Index.")]
        [Category("Indicators")]
        [DisplayName("Positive Volume Index")]
        public TickerChartLib.FormulaData PVI(TickerChartLib.FormulaData f1)
        {
            return FML(String.Format("PVI({0})", ConvertFormulaDataToFMLSource(f1)));
        }

        /// <summary>
        /// PVI function
        /// </summary>
        public TickerChartLib.FormulaData PVI()
        {
            return PVI(CLOSE);
        }

        /// <summary>
        /// PriceChannelHigh function
        /// </summary>
        [Description("Calculates the top channel line of the Price Channel indicator.")]
        [Category("Indicators")]
        [DisplayName("Price Channel High")]
        public TickerChartLib.FormulaData PriceChannelHigh(double PERIODS)
        {
            // Ref(-1) shifts the channel so the current bar's own high is excluded. With highs 10,
            // 12, 11 and then 13 today, PERIODS 3 gives 12, not 13.
            return Ref(HHV(HIGH, PERIODS), -1);
        }

        /// <summary>
        /// PriceChannelLow function
        /// </summary>
        [Description("Calculates the bottom channel line of the Price Channel indicator.")]
        [Category("Indicators")]
        [DisplayName("Price Channel Low")]
        public TickerChartLib.FormulaData PriceChannelLow(double PERIODS)
        {
            // Mirror of PriceChannelHigh on LOW with LLV, also excluding the current bar.
            return Ref(LLV(LOW, PERIODS), -1);
        }

        /// <summary>
        /// OscP function
        /// </summary>
        [Description("Calculates the PERIODS/PERIODS predefined Price Oscillator indicator calculated using the MA_METHOD moving average method expressed in DIFF_METHOD. Valid MA_METHODs are SIMPLE, EXPONENTIAL, WEIGHTED, TIMESERIES, TRIANGULAR, and VARIABLE (these can be abbreviated as S, E, W, T, TRI, VAR). Valid DIFF_METHODs are PERCENT and POINTS (these can be abbreviated as % and $). ")]
        [Category("Indicators")]
        [DisplayName("Price Oscillator")]
        public TickerChartLib.FormulaData OscP(
          double PERIODS_1
          , double PERIODS_2
          , TickerChartLib.STD_MA_Method MA_METHOD
          , TickerChartLib.STD_Diff_Method DIFF_METHOD
        )
        {
            //#AvgLong: If (MA_METHOD = "S" , MA( CLOSE , PERIODS2), If (MA_METHOD = "E", DEMA( CLOSE , PERIODS2 ) ... )) ;
            TickerChartLib.FormulaData AvgLong = MATYPE(MA_METHOD, CLOSE, PERIODS_2);
            //#AvgShort: If (MA_METHOD = "S" , MA( CLOSE , PERIODS1), If (MA_METHOD = "E", DEMA( CLOSE , PERIODS1) ... )) ;
            TickerChartLib.FormulaData AvgShort = MATYPE(MA_METHOD, CLOSE, PERIODS_1);
            //#PriceOsc: If (DIFF_METHOD =$, AvgShort – AvgLong , ((AvgShort-AvgLong) ÷ AvgLong)*100) ;
            TickerChartLib.FormulaData XPriceOsc = null; //Initilizing here
            // Example with a long average of 200 and a short one of 210: POINTS gives 10. Every
            // other DIFF_METHOD takes the percent branch and gives 5.
            if (DIFF_METHOD == TickerChartLib.STD_Diff_Method.POINTS) { XPriceOsc = AvgShort - AvgLong; }
            else { XPriceOsc = ((AvgShort - AvgLong) / AvgLong * 100.0); }

            return XPriceOsc;
        }

        /// <summary>
        /// PVT function
        /// </summary>
        [Description("Calculates the predefined Price Volume Trend indicator.")]
        [Category("Indicators")]
        [DisplayName("Price Volume Trend")]
        public TickerChartLib.FormulaData PVT(TickerChartLib.FormulaData f1)
        {
            return FML(String.Format("PVT({0})", ConvertFormulaDataToFMLSource(f1)));
        }

        /// <summary>
        /// PVT function
        /// </summary>
        public TickerChartLib.FormulaData PVT()
        {
            return PVT(CLOSE);
        }

        /// <summary>
        /// ProjOsc function
        /// </summary>
        [Description("Calculates the predefined Projection Oscillator.")]
        [Category("Indicators")]
        [DisplayName("Projection Oscillator")]
        public TickerChartLib.FormulaData ProjOsc(double REGRESSION_PERIODS, double SLOWING_PERIODS)
        {
            TickerChartLib.FormulaData maxProjBandBotCalc = ProjBandBot(REGRESSION_PERIODS);

            // Position of the close between the projection bands, in percent: a bottom of 90, a
            // top of 110 and a close of 105 give 75. The bottom band is computed once and reused
            // in both terms.
            TickerChartLib.FormulaData TProjection_Oscillator = 100d * (CLOSE - maxProjBandBotCalc) / (ProjBandTop(REGRESSION_PERIODS) - maxProjBandBotCalc);
            TProjection_Oscillator = Mov(TProjection_Oscillator, SLOWING_PERIODS, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);

            return TProjection_Oscillator;
        }

        /// <summary>
        /// Qstick function
        /// </summary>
        [Description("Calculates the predefined Qstick indicator.")]
        [Category("Indicators")]
        [DisplayName("Qstick")]
        public TickerChartLib.FormulaData Qstick(double PERIODS)
        {
            // The bar body, close minus open, averaged simply over PERIODS: bodies of 1, -1 and 3
            // over 3 bars give 1.
            TickerChartLib.FormulaData XQstick = CLOSE - OPEN;
            return Mov(XQstick, PERIODS, TickerChartLib.ZenraNix_MA_Method.SIMPLE);
        }

        /// <summary>
        /// RSquared function
        /// </summary>
        [Description("Calculates the predefined r-squared indicator.")]
        [Category("Indicators")]
        [DisplayName("R-squared")]
        public TickerChartLib.FormulaData RSquared(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return REGRESSION(f1, TickerChartLib.REG_METHOD.R_SQUARED, PERIODS);
        }

        /// <summary>
        /// RangeIndicator function
        /// </summary>
        [Description("Calculates the predefined Range Indicator.")]
        [Category("Indicators")]
        [DisplayName("Range Indicator")]
        public TickerChartLib.FormulaData RangeIndicator(double PERIODS, double SMOOTHING_PERIODS)
        {
            TickerChartLib.FormulaData PClose = Ref(CLOSE, -1);
            TickerChartLib.FormulaData MRng = ATR(1);
            // MRng is the one-bar ATR. On an up close it is divided by the size of the rise;
            // otherwise it is used as is.
            TickerChartLib.FormulaData TRng = IF(CLOSE > PClose, MRng / (CLOSE - PClose), MRng);

            TickerChartLib.FormulaData HR = LLV(TRng, PERIODS);
            TickerChartLib.FormulaData HD = HHV(TRng, PERIODS) - HR;
            TickerChartLib.FormulaData HC = TRng - HR;

            // Stochastic of TRng over PERIODS: a TRng of 6 with a low of 2 and a high of 10 gives
            // 100 * 4 / 8 = 50. An HD of 0 takes the 100 * HC branch rather than dividing.
            TickerChartLib.FormulaData b = IF(HD > 0, 100d * HC / HD, 100d * HC);

            return EMA(b, SMOOTHING_PERIODS);
        }

        /// <summary>
        /// ROC function
        /// </summary>
        [Description("Calculates the PERIODS rate-of-change of DATA ARRAY expressed as DIFF_METHOD. Valid DIFF_METHODs are PERCENT and POINTS (these can be abbreviated as % and $).")]
        [Category("Indicators")]
        [DisplayName("Rate of Change")]
        public TickerChartLib.FormulaData ROC(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , TickerChartLib.STD_Diff_Method DIFF_METHOD
        )
        {
            // un_shifted is f1 from PERIODS bars back. 150 now against 120 then gives 30 in POINTS
            // and 25 percent otherwise.
            TickerChartLib.FormulaData un_shifted = Ref(f1, -PERIODS);

            if (DIFF_METHOD == TickerChartLib.STD_Diff_Method.POINTS) { return (f1 - un_shifted); }
            return ((f1 - un_shifted) / un_shifted * 100.0);
        }

        /// <summary>
        /// RMI function
        /// </summary>
        [Description("Calculates the predefined Relative Momentum Index.")]
        [Category("Indicators")]
        [DisplayName("Relative Momentum Index")]
        public TickerChartLib.FormulaData RMI(
          TickerChartLib.FormulaData f1
          , double PERIODS
          , double MOMENTUM_PARAMETER
        )
        {
            TickerChartLib.FormulaData A = Ref(f1, -MOMENTUM_PARAMETER);
            // Up and down moves are measured against the value MOMENTUM_PARAMETER bars back,
            // clamped at 0 by MAX and smoothed by EMA over PERIODS.
            TickerChartLib.FormulaData rmi_u = EMA(MAX(f1 - A, 0), PERIODS);
            TickerChartLib.FormulaData rmi_d = EMA(MAX(A - f1, 0), PERIODS);
            // RSI-style ratio: an rmi_u of 3 and an rmi_d of 1 give 100 - 100 / 4 = 75. A zero
            // down average is written as 0, not 100. The result is then passed to SMA with
            // MOMENTUM_PARAMETER and 1.
            return SMA(IF(rmi_d == 0, 0, (100d - (100d / (1d + rmi_u / rmi_d)))), MOMENTUM_PARAMETER, 1d);
        }

        /// <summary>
        /// RSI function
        /// </summary>
        [Description("Calculates the predefined RSI indicator.")]
        [Category("Indicators")]
        [DisplayName("Relative Strength Index")]
        public TickerChartLib.FormulaData RSI(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return FML(String.Format("RSI({0},{1})", ConvertFormulaDataToFMLSource(f1), PERIODS));
        }

        /// <summary>
        /// RSI function
        /// </summary>
        public TickerChartLib.FormulaData RSI(double PERIODS)
        {
            return RSI(CLOSE, PERIODS);
        }

        /// <summary>
        /// RVI function
        /// </summary>
        [Description("Calculates the predefined Relative Volatility Index.")]
        [Category("Indicators")]
        [DisplayName("Relative Volatility Index")]
        public TickerChartLib.FormulaData RVI(double PERIODS)
        {
            // RSI applied to the PERIODS standard deviation of the close rather than to the close
            // itself.
            TickerChartLib.FormulaData stddev = Stdev(CLOSE, PERIODS);
            return RSI(stddev, PERIODS);
        }

        /// <summary>
        /// SellP function
        /// </summary>
        [Description("Calculates the selling pressure component of the Demand Index. Selling pressure is a measurement of the amount of volume related to selling.")]
        [Category("Indicators")]
        [DisplayName("Selling Pressure")]
        public TickerChartLib.FormulaData SellP()
        {
            TickerChartLib.FormulaData np = H + L + 2 * C;
            TickerChartLib.FormulaData a = Mov(HHV(H, 2) - LLV(L, 2), 19, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);
            TickerChartLib.FormulaData p = Ref(np, -1);

            TickerChartLib.FormulaData o1 = V / Mov(V, 19, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);
            // Mirror of BuyP: the factor is 1 when np falls or holds, and an exponential discount
            // when it rises, with the rise measured against the previous value p. An unchanged np
            // gives 1 in both BuyP and SellP.
            TickerChartLib.FormulaData o1_2 = (np <= p) + (np > p) / EXP(0.375 * (np + p) / a * (np - p) / p);

            return o1 * o1_2;
        }

        /// <summary>
        /// SenkouSpanA function
        /// </summary>
        [Description("Calculates the Senkou Span A component of the Ichimoku Kinko Hyo indicator.")]
        [Category("Indicators")]
        [DisplayName("Senkou Span A")]
        public TickerChartLib.FormulaData SenkouSpanA(
          double Kijun_PERIODS
          , double Tenkan_PERIODS
          , double Horizontal_SHIFT
        )
        {
            // Tenkan and Kijun are computed inline as range midpoints, and the span is their mean:
            // a tenkan of 10 and a kijun of 12 give 11.
            TickerChartLib.FormulaData TenkanSen = (HHV(H, Tenkan_PERIODS) + LLV(L, Tenkan_PERIODS)) / 2d;
            TickerChartLib.FormulaData KijunSen = (HHV(H, Kijun_PERIODS) + LLV(L, Kijun_PERIODS)) / 2d;

            TickerChartLib.FormulaData SenkouSpanATmp = (TenkanSen + KijunSen) / 2d;
            // Ref with -Horizontal_SHIFT is the same lag form GapDown uses for the previous bar,
            // so each bar shows the span from Horizontal_SHIFT bars earlier.
            return Ref(SenkouSpanATmp, -Horizontal_SHIFT);
        }

        /// <summary>
        /// SenkouSpanB function
        /// </summary>
        [Description("Calculates the Senkou Span B component of the Ichimoku Kinko Hyo indicator.")]
        [Category("Indicators")]
        [DisplayName("Senkou Span B")]
        public TickerChartLib.FormulaData SenkouSpanB(double PERIODS, double Horizontal_SHIFT)
        {
            // Midpoint of the PERIODS range, lagged by Horizontal_SHIFT with Ref as in
            // SenkouSpanA.
            TickerChartLib.FormulaData SenkouSpanBTmp = (HHV(H, PERIODS) + LLV(L, PERIODS)) / 2d;
            return Ref(SenkouSpanBTmp, -Horizontal_SHIFT);
        }

        /// <summary>
        /// Stdev function
        /// </summary>
        [Description("Calculates the predefined Standard Deviation indicator.")]
        [Category("Indicators")]
        [DisplayName("Standard Deviation")]
        public TickerChartLib.FormulaData Stdev(TickerChartLib.FormulaData f1, double PERIODS)
        {
            // Stdev and STD below make the same call: one deviation with the SIMPLE method.
            return STD(f1, PERIODS, 1, TickerChartLib.STD_MA_Method.SIMPLE);
        }

        /// <summary>
        /// STD function
        /// </summary>
        public TickerChartLib.FormulaData STD(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return STD(f1, PERIODS, 1, TickerChartLib.STD_MA_Method.SIMPLE);
        }

        /// <summary>
        /// StochMomentum function
        /// </summary>
        [Description("Calculates the predefined Stochastic Momentum Index.")]
        [Category("Indicators")]
        [DisplayName("Stochastic Momentum Index")]
        public TickerChartLib.FormulaData StochMomentum(double PERIODS, double SMOOTHING, double DOUBLE_SMOOTHING)
        {
            return FML(String.Format("SMI({0},{1},{2})", PERIODS, SMOOTHING, DOUBLE_SMOOTHING));
        }

        /// <summary>
        /// Stoch function
        /// </summary>
        [Description("Calculates the predefined Stochastic Oscillator.")]
        [Category("Indicators")]
        [DisplayName("Stochastic Oscillator")]
        public TickerChartLib.FormulaData Stoch(double K_PERIODS, double K_SLOWING)
        {
            TickerChartLib.FormulaData PLow = LLV(LOW, K_PERIODS);
            // Fast %K: a close of 105 within a low of 90 and a high of 110 gives 100 * 15 / 20 =
            // 75. The result is a simple average of %K over K_SLOWING bars.
            TickerChartLib.FormulaData Xfastk = (CLOSE - PLow) / (HHV(HIGH, K_PERIODS) - PLow) * 100d;

            return MA(Xfastk, K_SLOWING);
        }

        /// <summary>
        /// Swing function
        /// </summary>
        [Description("Calculates the predefined Swing Index indicator. The Swing Index requires opening prices.")]
        [Category("Indicators")]
        [DisplayName("Swing Index")]
        public TickerChartLib.FormulaData Swing(double LIMIT_MOVE)
        {
            return FML(String.Format("SI({0})", LIMIT_MOVE));
        }

        /// <summary>
        /// Tema function
        /// </summary>
        [Description("Calculates the predefined TEMA indicator.")]
        [Category("Indicators")]
        [DisplayName("TEMA")]
        public TickerChartLib.FormulaData Tema(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return FML(String.Format("TEMA({0},{1})", ConvertFormulaDataToFMLSource(f1), PERIODS));
        }

        /// <summary>
        /// TenkanSen function
        /// </summary>
        [Description("Calculates the Tenkan Sen component of the Ichimoku Kinko Hyo indicator.")]
        [Category("Indicators")]
        [DisplayName("Tenkan Sen")]
        public TickerChartLib.FormulaData TenkanSen(double PERIODS)
        {
            return (HHV(H, PERIODS) + LLV(L, PERIODS)) / 2d;
        }

        /// <summary>
        /// TSF function
        /// </summary>
        [Description("Calculates the predefined PERIODS Time Series Forecast indicator of DATA ARRAY.")]
        [Category("Indicators")]
        [DisplayName("Time Series Forecast")]
        public TickerChartLib.FormulaData TSF(TickerChartLib.FormulaData f1, double PERIODS)
        {
            // Least-squares fit that uses the bar numbers from Cum(1) as x. sum_nper, sum and
            // sum_nper_x are the window sums of x, y and x*y over PERIODS.
            TickerChartLib.FormulaData nper = Cum(1);
            TickerChartLib.FormulaData sum_nper = SUM(nper, PERIODS);
            TickerChartLib.FormulaData sum = SUM(f1, PERIODS);
            TickerChartLib.FormulaData sum_nper_x = SUM(nper * f1, PERIODS);

            TickerChartLib.FormulaData numerator = PERIODS * sum_nper_x - sum_nper * sum;

            double pp = PERIODS * (PERIODS + 1);
            // PERIODS times the sum of squares of x, minus the squared sum of x. For consecutive
            // integers this depends only on PERIODS, so it is a plain double: PERIODS 3 gives 3 *
            // 14 - 36 = 6. PERIODS 1 makes it 0.
            double divider = PERIODS * pp * (2 * PERIODS + 1) / 6 - Math.Pow(pp / 2, 2);

            TickerChartLib.FormulaData m = numerator / divider;
            // The last term equals m, so b is the intercept plus one slope, and m * nper + b is
            // the fitted line one bar ahead. Example: f1 values 2, 4, 6 on bars 1 to 3 give a
            // numerator of 12, an m of 2 and a b of 2, so bar 3 gets 8.
            TickerChartLib.FormulaData b = sum / PERIODS - m * sum_nper / PERIODS + numerator / divider;

            return m * nper + b;
        }

        /// <summary>
        /// TRIX function (1st presedence)
        /// </summary>
        [Description("Calculates the predefined TRIX indicator.")]
        [Category("Indicators")]
        [DisplayName("TRIX")]
        public TickerChartLib.FormulaData TRIX(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return FML(String.Format("TRIX({0},{1})", ConvertFormulaDataToFMLSource(f1), PERIODS));
        }

        /// <summary>
        /// TRIX function
        /// </summary>
        public TickerChartLib.FormulaData TRIX(double PERIODS)
        {
            return TRIX(CLOSE, PERIODS);
        }

        /// <summary>
        /// Typical function
        /// </summary>
        [Description("Calculates the predefined Typical Price indicator.")]
        [Category("Indicators")]
        [DisplayName("Typical Price")]
        public TickerChartLib.FormulaData Typical()
        {
            return FML("TPRICE()");
        }

        /// <summary>
        /// Ult function
        /// </summary>
        [Description("Calculates the predefined Ultimate Oscillator indicator using the three cycle lengths supplied as parameters. Note: Each of the three parameters must be greater than the preceding parameter or an error message will be displayed (e.g., ult( 5, 5, 5) is not valid).")]
        [Category("Indicators")]
        [DisplayName("Ultimate Oscillator")]
        public TickerChartLib.FormulaData Ult(double CYCLE1, double CYCLE2, double CYCLE3)
        {
            return FML(String.Format("ULT({0},{1},{2})", CYCLE1, CYCLE2, CYCLE3));
        }

        /// <summary>
        /// VHF function
        /// </summary>
        [Description("Calculates the predefined Vertical Horizontal Filter of DATA ARRAY over the specified time PERIOD.")]
        [Category("Indicators")]
        [DisplayName("Vertical Horizontal Filter")]
        public TickerChartLib.FormulaData VHF(TickerChartLib.FormulaData f1, double PERIODS)
        {
            return FML(String.Format("VHF({0},{1})", ConvertFormulaDataToFMLSource(f1), PERIODS));
        }

        /// <summary>
        /// Vol function
        /// </summary>
        [Description("Calculates the predefined Chaikin's Volatility indicator.")]
        [Category("Indicators")]
        [DisplayName("Volatility, Chaikin's")]
        public TickerChartLib.FormulaData Vol(double MA_PERIODS, double ROC_PERIODS)
        {
            // Exponential average of the high-low range, then its percent change over ROC_PERIODS:
            // an average of 2 against 1.6 earlier gives 25.
            TickerChartLib.FormulaData diff = HIGH - LOW;
            TickerChartLib.FormulaData ema = Mov(diff, MA_PERIODS, TickerChartLib.ZenraNix_MA_Method.EXPONENTIAL);
            TickerChartLib.FormulaData res = ROC(ema, ROC_PERIODS, TickerChartLib.STD_Diff_Method.PERCENT);

            return res;
        }

        /// <summary>
        /// OscV function
        /// </summary>
        [Description("Calculates the PERIODS/PERIODS predefined Volume Oscillator indicator calculated using the MA_METHOD moving average method expressed in DIFF_METHOD. Valid MA_METHODs are SIMPLE, EXPONENTIAL, WEIGHTED, TIMESERIES, TRIANGULAR, and VARIABLE (these can be abbreviated as S, E, W, T, TRI, and VAR). Valid DIFF_METHODs are PERCENT and POINTS (these can be abbreviated as % and $). ")]
        [Category("Indicators")]
        [DisplayName("Volume Oscillator")]
        public TickerChartLib.FormulaData OscV(
          double PERIODS_1
          , double PERIODS_2
          , TickerChartLib.STD_MA_Method MA_METHOD
          , TickerChartLib.STD_Diff_Method DIFF_METHOD
        )
        {
            // POINTS writes the literal Point into the string, and any other DIFF_METHOD writes
            // Percent. MA_METHOD is written by its enum name.
            if (DIFF_METHOD == TickerChartLib.STD_Diff_Method.POINTS) { return FML(String.Format("VOSC({0},{1},{2},{3})", PERIODS_1, PERIODS_2, MA_METHOD, "Point")); }
            return FML(String.Format("VOSC({0},{1},{2},{3})", PERIODS_1, PERIODS_2, MA_METHOD, "Percent"));
        }

        /// <summary>
        /// WC function
        /// </summary>
        [Description("Calculates the predefined Weighted Close indicator.")]
        [Category("Indicators")]
        [DisplayName("Weighted Close")]
        public TickerChartLib.FormulaData WC()
        {
            return FML("WCLOSE()");
        }

        /// <summary>
        /// Wilders function
        /// </summary>
        [Description("Calculates the predefined Wilder's Smoothing indicator.")]
        [Category("Indicators")]
        [DisplayName("Wilder's Smoothing")]
        public TickerChartLib.FormulaData Wilders(TickerChartLib.FormulaData f1, double PERIODS)
        {
            // Forwards to the base WWSMOOTHING.
            return WWSMOOTHING(f1, PERIODS);
        }

        /// <summary>
        /// WillR function
        /// </summary>
        [Description("Calculates the predefined Williams' %R indicator.")]
        [Category("Indicators")]
        [DisplayName("Williams' %R")]
        public TickerChartLib.FormulaData WillR(double R_PERIODS)
        {
            return FML(String.Format("WR({0})", R_PERIODS));
        }

        /// <summary>
        /// WillA function
        /// </summary>
        [Description("Calculates the predefined Williams A/D indicator.")]
        [Category("Indicators")]
        [DisplayName("Williams' A/D")]
        public TickerChartLib.FormulaData WillA()
        {
            return FML("WAD()");
        }

        /// <summary>
        /// ZIG function
        /// </summary>
        [Description("Calculates the MINIMUM CHANGE predefined Zig Cybenix indicator of DATA ARRAY using the DIFF_METHOD method of calculation. Valid DIFF_METHODs are PERCENT and POINTS (these can be abbreviated as % and $).")]
        [Category("Indicators")]
        [DisplayName("Zig Cybenix")]
        public TickerChartLib.FormulaData ZIG(TickerChartLib.FormulaData f1, double MINIMUM_CHANGE, TickerChartLib.STD_Diff_Method DIFF_METHOD)
        {
            // Forwards f1 and MINIMUM_CHANGE to the base two-argument ZIG.
            return ZIG(f1, MINIMUM_CHANGE);
        }
        #endregion
        #endregion

        /// <summary>
        /// If Condition function
        /// </summary>
        public static TickerChartLib.FormulaData IF(TickerChartLib.FormulaData cond1, TickerChartLib.IF_STATEMENT_CONDITION condition, TickerChartLib.FormulaData cond2, TickerChartLib.FormulaData f1, TickerChartLib.FormulaData f2)
        {
            // Picks the comparison from the enum and passes its result to the base three-argument
            // IF. EQUAL and the default case both compare with ==.
            switch (condition)
            {
                case TickerChartLib.IF_STATEMENT_CONDITION.EQUAL:
                    return IF((cond1 == cond2), f1, f2);
                case TickerChartLib.IF_STATEMENT_CONDITION.GREATER_THEN:
                    return IF((cond1 > cond2), f1, f2);
                case TickerChartLib.IF_STATEMENT_CONDITION.LESS_THEN:
                    return IF((cond1 < cond2), f1, f2);
                case TickerChartLib.IF_STATEMENT_CONDITION.GREATER_THEN_OR_EQUAL:
                    return IF((cond1 >= cond2), f1, f2);
                case TickerChartLib.IF_STATEMENT_CONDITION.LESS_THEN_OR_EQUAL:
                    return IF((cond1 <= cond2), f1, f2);
                case TickerChartLib.IF_STATEMENT_CONDITION.LOGICAL_AND:
                    // AND and OR apply the & and | operators of FormulaData to the two condition
                    // series.
                    return IF((cond1 & cond2), f1, f2);
                case TickerChartLib.IF_STATEMENT_CONDITION.LOGICAL_OR:
                    return IF((cond1 | cond2), f1, f2);
                default:
                    return IF((cond1 == cond2), f1, f2);
            }
        }

        /// <summary>
        /// When function
        /// </summary>
        [Description("A conditional function that returns the first expression if the conditional is true; otherwise, the second expression is returned.")]
        [Category("Logical")]
        public static TickerChartLib.FormulaData When(TickerChartLib.FormulaData cond1, TickerChartLib.IF_STATEMENT_CONDITION condition, TickerChartLib.FormulaData cond2)
        {
            // Returns cond1 where the comparison holds and cond2 elsewhere, so GREATER_THEN acts
            // as a per-bar maximum: 5 against 3 gives 5, and 2 against 3 gives 3.
            return IF(cond1, condition, cond2, cond1, cond2);
        }

        /// <summary>
        /// FillRegion function (formula data)
        /// </summary>
        [Description("fill region between two formulas based on condition provided.")]
        [Category("Analysis Tools")]
        public void FillRegion(TickerChartLib.FormulaData main, TickerChartLib.FormulaData condition, TickerChartLib.FormulaData upper, TickerChartLib.FormulaData lower)
        {
            // Stores the base FILLRGN result on main.FillData. Nothing is returned, so the only
            // effect is on the object passed as main, which must not be null.
            main.FillData = base.FILLRGN(condition, upper, lower);
        }

        /// <summary>
        /// First Function
        /// </summary>
        /// <param name="dt">Formula Data</param>
        /// <returns></returns>
        [Description("Get first element in data array.")]
        [Category("Analysis Tools")]
        public static double First(TickerChartLib.FormulaData dt)
        {
            // Returns the FIRST property of the series.
            return dt.FIRST;
        }
    }
}
