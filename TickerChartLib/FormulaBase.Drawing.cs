using System;
using System.Collections.Generic;
using System.Globalization;

namespace TickerChartLib
{
    /// <summary>
    /// Functions that give series to be drawn in a particular way (sticks, texts, icons, fills,
    /// lines between points), and the zig-zag of turning points they are often drawn from.
    /// </summary>
    public partial class FormulaBase
    {
        /// <summary>
        /// Whether the formula's name and values are written in its area's title.
        /// </summary>
        public bool TextVisible = true;

        /// <summary>
        /// The name written for the formula in its area's title, where SETNAME gives one.
        /// </summary>
        public string NameLabel;

        #region Names and attributes
        public void SETNAME(string Name)
        {
            NameLabel = Name;
        }

        public void SETNAME(FormulaData f, string Name)
        {
            f.Name = Name;
        }

        public void SETTEXTVISIBLE(bool Visible)
        {
            TextVisible = Visible;
        }

        public void SETTEXTVISIBLE(FormulaData f, bool Visible)
        {
            f.TextVisible = Visible;
        }

        public void SETATTR(FormulaData f, string Attrs)
        {
            f.SetAttrs(Attrs);
        }
        #endregion

        #region Shapes
        private static FormulaData Where(FormulaData Cond, FormulaData f)
        {
            int n = Math.Max(Cond.IsConst ? 0 : Cond.Length, f.IsConst ? 0 : f.Length);
            FormulaData result = new FormulaData(n);
            for (int i = 0; i < n; i++)
                result.Data[i] = IsTrue(Cond[i]) ? f[i] : double.NaN;
            return result;
        }

        /// <summary>
        /// The region between f1 and f2 on the bars where the condition holds, to be filled:
        /// Data holds f1 there and OtherData f2 (NaN elsewhere).
        /// </summary>
        public FormulaData FILLRGN(FormulaData Cond, FormulaData f1, FormulaData f2)
        {
            Cond = Expand(Cond);
            FormulaData result = Where(Cond, Expand(f1));
            result.OtherData = Where(Cond, Expand(f2));
            result.RenderType = FormulaRenderType.Area;
            return result;
        }

        /// <summary>
        /// The area under the series, to be filled down to the bottom of the area.
        /// </summary>
        public FormulaData FILLAREA(FormulaData f)
        {
            FormulaData result = new FormulaData((double[])Expand(f).Data.Clone());
            result.RenderType = FormulaRenderType.Area;
            return result;
        }

        /// <summary>
        /// Sticks from f1 to f2 on the bars where the condition holds.
        /// </summary>
        public FormulaData STICKLINE(FormulaData Cond, FormulaData f1, FormulaData f2)
        {
            Cond = Expand(Cond);
            FormulaData result = Where(Cond, Expand(f1));
            result.OtherData = Where(Cond, Expand(f2));
            result.RenderType = FormulaRenderType.Histogram;
            return result;
        }

        /// <summary>
        /// The line of f drawn only where the condition holds.
        /// </summary>
        public FormulaData PARTLINE(FormulaData Cond, FormulaData f)
        {
            FormulaData result = Where(Expand(Cond), f);
            result.RenderType = FormulaRenderType.LineSlice2;
            return result;
        }

        /// <summary>
        /// Straight lines joining the values of f at the bars where the condition holds.
        /// </summary>
        public FormulaData POLYLINE(FormulaData Cond, FormulaData f)
        {
            return FillLinerValue(Where(Expand(Cond), f));
        }

        /// <summary>
        /// The value of f with each gap (NaN) between two values filled by the straight line
        /// between them; NaN before the first value and after the last.
        /// </summary>
        public static FormulaData FillLinerValue(FormulaData f)
        {
            FormulaData result = new FormulaData((double[])f.Data.Clone());
            int last = -1;
            for (int i = 0; i < f.Length; i++)
            {
                if (double.IsNaN(f[i]))
                    continue;
                if (last >= 0)
                    for (int j = last + 1; j < i; j++)
                        result.Data[j] = f[last] + (f[i] - f[last]) * (j - last) / (i - last);
                last = i;
            }
            return result;
        }

        /// <summary>
        /// The last value carried forward over the NaN bars that follow it.
        /// </summary>
        public static FormulaData EXTEND(FormulaData f)
        {
            FormulaData result = new FormulaData(f.Length);
            double last = double.NaN;
            for (int i = 0; i < f.Length; i++)
                result.Data[i] = last = double.IsNaN(f[i]) ? last : f[i];
            return result;
        }

        /// <summary>
        /// A straight line from (bar X1, price Y1) to (bar X2, price Y2), drawn on to the last
        /// bar when Extend is 1.
        /// </summary>
        public FormulaData DRAWLINE(double X1, double Y1, double X2, double Y2, double Extend)
        {
            FormulaData result = EmptySeries(DataProvider.Count);
            if (double.IsNaN(X1) || double.IsNaN(X2) || X1 == X2)
                return result;
            int from = (int)Math.Min(X1, X2);
            int to = Extend == 1 ? result.Length - 1 : (int)Math.Max(X1, X2);
            for (int i = Math.Max(0, from); i <= to && i < result.Length; i++)
                result.Data[i] = Y1 + (Y2 - Y1) * (i - X1) / (X2 - X1);
            return result;
        }

        /// <summary>
        /// A text at the value of f on the bars where the condition holds.
        /// </summary>
        public FormulaData DRAWTEXT(FormulaData Cond, FormulaData f, string Text)
        {
            FormulaData result = Where(Expand(Cond), Expand(f));
            result.RenderType = FormulaRenderType.TEXT;
            result.Text = Text;
            return result;
        }

        /// <summary>
        /// A text at (bar X, price Y).
        /// </summary>
        public FormulaData DRAWTEXT(double X, double Y, string Text)
        {
            FormulaData result = EmptySeries(DataProvider.Count);
            if (!double.IsNaN(X) && X >= 0 && X < result.Length)
                result.Data[(int)X] = Y;
            result.RenderType = FormulaRenderType.TEXT;
            result.Text = Text;
            return result;
        }

        /// <summary>
        /// The number (written with the format) at the value of f on the bars where the condition
        /// holds.
        /// </summary>
        public FormulaData DRAWNUMBER(FormulaData Cond, FormulaData f, FormulaData Number, string Format)
        {
            FormulaData result = Where(Expand(Cond), Expand(f));
            result.RenderType = FormulaRenderType.TEXT;
            result.Texts = new string[result.Length];
            for (int i = 0; i < result.Length; i++)
                if (!double.IsNaN(result.Data[i]))
                    result.Texts[i] = Number[i].ToString(Format, CultureInfo.InvariantCulture);
            return result;
        }

        /// <summary>
        /// An icon (an image file name) at the value of f on the bars where the condition holds.
        /// </summary>
        public FormulaData DRAWICON(FormulaData Cond, FormulaData f, string Icon)
        {
            FormulaData result = Where(Expand(Cond), Expand(f));
            result.RenderType = FormulaRenderType.Icon;
            result.Text = Icon;
            return result;
        }

        /// <summary>
        /// A mark on the Y axis at the last value of f, from X1 to X2 pixels off the axis.
        /// </summary>
        public FormulaData DRAWAXISY(FormulaData f, double X1, double X2)
        {
            FormulaData result = new FormulaData((double[])Expand(f).Data.Clone());
            result.RenderType = FormulaRenderType.AxisY;
            result.AxisMarkFrom = X1;
            result.AxisMarkTo = X2;
            return result;
        }

        /// <summary>
        /// A text on the Y axis at the last value of f (Align 0 left, 1 centre, 2 right).
        /// </summary>
        public FormulaData DRAWTEXTAXISY(FormulaData f, string Text, int Align)
        {
            FormulaData result = new FormulaData((double[])Expand(f).Data.Clone());
            result.RenderType = FormulaRenderType.AxisY;
            result.Text = Text;
            result.Alignment = (System.Drawing.StringAlignment)Align;
            return result;
        }

        /// <summary>
        /// 1 at the bar nearest to the date (yyyymmdd) and time (hhmmss), else 0.
        /// </summary>
        public FormulaData NEARESTTIME(double D, double T)
        {
            int d = (int)D, t = (int)T;
            DateTime when = new DateTime(d / 10000, d / 100 % 100, d % 100, t / 10000, t / 100 % 100, t % 100);
            double target = when.ToOADate();
            double[] dates = DataProvider["DateTime"];
            FormulaData result = new FormulaData(dates.Length);
            int nearest = -1;
            for (int i = 0; i < dates.Length; i++)
                if (!double.IsNaN(dates[i]) && (nearest < 0 || Math.Abs(dates[i] - target) < Math.Abs(dates[nearest] - target)))
                    nearest = i;
            if (nearest >= 0)
                result.Data[nearest] = 1;
            return result;
        }

        /// <summary>
        /// The series on which the chart draws a volume profile of the N bars (the profile
        /// itself comes from the chart's data source).
        /// </summary>
        public FormulaData VOLUMEPROFILE(int N)
        {
            FormulaData result = EmptySeries(N);
            result.RenderType = FormulaRenderType.Profile;
            result.IsVolumeProfileSeries = true;
            return result;
        }
        #endregion

        #region Zig-zag
        /// <summary>
        /// Test mode (Testing) stand-in for a long search: a series of f's length holding the
        /// value Count.
        /// </summary>
        public FormulaData TestData(int Count, FormulaData f)
        {
            FormulaData result = new FormulaData(f.Length);
            for (int i = 0; i < result.Length; i++)
                result.Data[i] = Count;
            return result;
        }

        /// <summary>
        /// The turning points where the series turns by at least N percent: each peak is the
        /// highest value of High, each trough the lowest value of Low, between two reversals of
        /// that size. Points are 1 for a peak, -1 for a trough, 0 elsewhere.
        /// </summary>
        private static int[] TurningPoints(FormulaData Low, FormulaData High, double N)
        {
            int[] points = new int[High.Length];
            int start = 0;
            while (start < High.Length && (double.IsNaN(High[start]) || double.IsNaN(Low[start])))
                start++;
            if (start >= High.Length)
                return points;
            // direction 1: rising from a trough, the highest high is tracked; -1: falling from a
            // peak, the lowest low is tracked; 0: not known yet, both are tracked.
            int direction = 0;
            int highest = start, lowest = start;
            for (int i = start + 1; i < High.Length; i++)
            {
                if (double.IsNaN(High[i]) || double.IsNaN(Low[i]))
                    continue;
                bool newHigh = High[i] >= High[highest], newLow = Low[i] <= Low[lowest];
                if (direction >= 0 && newHigh)
                    highest = i;
                if (direction <= 0 && newLow)
                    lowest = i;
                bool fell = highest < i && (High[highest] - Low[i]) / Math.Abs(High[highest]) * 100 >= N;
                bool rose = lowest < i && (High[i] - Low[lowest]) / Math.Abs(Low[lowest]) * 100 >= N;
                if (direction >= 0 && !newHigh && fell)
                {
                    points[highest] = 1;
                    direction = -1;
                    lowest = i;
                }
                else if (direction <= 0 && !newLow && rose)
                {
                    points[lowest] = -1;
                    direction = 1;
                    highest = i;
                }
            }
            return points;
        }

        private static int[] TurningPoints(FormulaData f, double N)
        {
            return TurningPoints(f, f, N);
        }

        /// <summary>
        /// The zig-zag turns of N percent between the lows (fMin) and highs (fMax): the low at
        /// each trough, the high at each peak, and the first and last values; NaN elsewhere.
        /// </summary>
        public FormulaData OrgZig(FormulaData fMin, FormulaData fMax, double N)
        {
            int[] points = TurningPoints(fMin, fMax, N);
            FormulaData result = EmptySeries(fMax.Length);
            for (int i = 0; i < result.Length; i++)
                if (points[i] != 0)
                    result.Data[i] = points[i] > 0 ? fMax[i] : fMin[i];
            if (result.Length > 0)
            {
                result.Data[0] = fMin[0];
                result.Data[result.Length - 1] = fMin[result.Length - 1];
            }
            return result;
        }

        /// <summary>
        /// The zig-zag of f: straight lines between its turning points of N percent, and on to
        /// the last value.
        /// </summary>
        public FormulaData ZIG(FormulaData f, double N)
        {
            int[] points = TurningPoints(f, N);
            FormulaData corners = EmptySeries(f.Length);
            for (int i = 0; i < f.Length; i++)
                if (points[i] != 0)
                    corners.Data[i] = f[i];
            for (int i = 0; i < f.Length; i++)
                if (!double.IsNaN(f[i]))
                {
                    corners.Data[i] = f[i];
                    break;
                }
            for (int i = f.Length - 1; i >= 0; i--)
                if (!double.IsNaN(f[i]))
                {
                    corners.Data[i] = f[i];
                    break;
                }
            return FillLinerValue(corners);
        }

        /// <summary>
        /// The zig-zag of the close.
        /// </summary>
        public FormulaData ZIG(double N)
        {
            return ZIG(CLOSE, N);
        }

        public FormulaData CALCULATE_ZIG(double N)
        {
            return ZIG(N);
        }

        /// <summary>
        /// 1 at the peaks (FINDPEAK) or troughs (FINDTROUGH) of the close's zig-zag of N
        /// percent, else 0.
        /// </summary>
        public FormulaData FINDPEAK(double N)
        {
            return Turns(TurningPoints(CLOSE, N), 1);
        }

        public FormulaData FINDTROUGH(double N)
        {
            return Turns(TurningPoints(CLOSE, N), -1);
        }

        private static FormulaData Turns(int[] points, int kind)
        {
            FormulaData result = new FormulaData(points.Length);
            for (int i = 0; i < points.Length; i++)
                result.Data[i] = points[i] == kind ? 1 : 0;
            return result;
        }

        /// <summary>
        /// 1 at the bars where f turns down (a peak) or up (a trough), else 0.
        /// </summary>
        public FormulaData FINDPEAK(FormulaData f)
        {
            return LocalTurns(f, 1);
        }

        public FormulaData FINDTROUGH(FormulaData f)
        {
            return LocalTurns(f, -1);
        }

        private static FormulaData LocalTurns(FormulaData f, int kind)
        {
            return LocalTurns(f, kind, false);
        }

        /// <summary>
        /// 1 where f turns (a peak for kind 1, a trough for -1); the last value counts too unless
        /// confirmed turns are asked for.
        /// </summary>
        private static FormulaData LocalTurns(FormulaData f, int kind, bool confirmed)
        {
            FormulaData result = new FormulaData(f.Length);
            for (int i = 0; i < f.Length; i++)
            {
                double previous = f[i - 1], x = f[i], next = f[i + 1];
                if (double.IsNaN(x) || double.IsNaN(previous))
                    continue;
                bool open = double.IsNaN(next) && !confirmed;
                bool peak = x > previous && (open || x >= next);
                bool trough = x < previous && (open || x <= next);
                result.Data[i] = (kind == 1 ? peak : trough) ? 1 : 0;
            }
            return result;
        }

        /// <summary>
        /// The values of a zig-zag at its confirmed peaks (ZIG_PEAK) or troughs (ZIG_TROUGH), NaN
        /// elsewhere; the end of its last leg is no turn yet.
        /// </summary>
        public FormulaData ZIG_PEAK(FormulaData Zig)
        {
            return Where(LocalTurns(Zig, 1, true), Zig);
        }

        public FormulaData ZIG_TROUGH(FormulaData Zig)
        {
            return Where(LocalTurns(Zig, -1, true), Zig);
        }

        /// <summary>
        /// The Nth most recent value (ZIGSR_PEAK) of a series of peak values, and its bar
        /// (ZIGSR_PEAKBARS), as constants over all bars.
        /// </summary>
        public FormulaData ZIGSR_PEAK(FormulaData Points, double N)
        {
            int at = NthLastValue(Points, N);
            return Constant(Points.Length, at < 0 ? double.NaN : Points[at]);
        }

        public FormulaData ZIGSR_PEAKBARS(FormulaData Points, double N)
        {
            int at = NthLastValue(Points, N);
            return Constant(Points.Length, at < 0 ? double.NaN : at);
        }

        public FormulaData ZIGSR_TROUGH(FormulaData Points, double N)
        {
            return ZIGSR_PEAK(Points, N);
        }

        public FormulaData ZIGSR_TROUGHBARS(FormulaData Points, double N)
        {
            return ZIGSR_PEAKBARS(Points, N);
        }

        private static FormulaData Constant(int N, double Value)
        {
            FormulaData result = new FormulaData(N);
            for (int i = 0; i < N; i++)
                result.Data[i] = Value;
            return result;
        }

        private static int NthLastValue(FormulaData f, double N)
        {
            int count = 0;
            for (int i = f.Length - 1; i >= 0; i--)
                if (!double.IsNaN(f[i]) && ++count == (int)N)
                    return i;
            return -1;
        }

        /// <summary>
        /// The percent change of the zig-zag leg that each bar lies on.
        /// </summary>
        public FormulaData ZIGP(double N)
        {
            FormulaData zig = ZIG(N);
            int[] points = TurningPoints(CLOSE, N);
            List<int> corners = new List<int>();
            for (int i = 0; i < zig.Length; i++)
                if (!double.IsNaN(zig[i]) && (corners.Count == 0 || points[i] != 0 || i == zig.Length - 1))
                    corners.Add(i);
            FormulaData result = EmptySeries(zig.Length);
            for (int k = 1; k < corners.Count; k++)
                for (int i = corners[k - 1] + 1; i <= corners[k]; i++)
                    result.Data[i] = (zig[corners[k]] - zig[corners[k - 1]]) / zig[corners[k - 1]] * 100;
            return result;
        }

        /// <summary>
        /// Between each two bars where the condition holds, the point at Ratio of the way from
        /// the first to the second (bar and value of f); NaN elsewhere.
        /// </summary>
        public FormulaData TOVALUE(FormulaData Cond, FormulaData f, double Ratio)
        {
            FormulaData result = EmptySeries(Cond.Length);
            int last = -1;
            for (int i = 0; i < Cond.Length; i++)
            {
                if (!IsTrue(Cond[i]))
                    continue;
                if (last >= 0)
                    result.Data[last + (int)Math.Round(Ratio * (i - last))] = f[last] + Ratio * (f[i] - f[last]);
                last = i;
            }
            return result;
        }
        #endregion
    }
}
