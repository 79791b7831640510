using System;
using System.Collections.Generic;

namespace TickerChartLib
{
    /// <summary>
    /// The functions that indicators compute with. Each works bar by bar over the series; a
    /// window that reaches before the first bar, or holds a NaN, gives NaN.
    /// </summary>
    public partial class FormulaBase
    {
        public const int ZigTestCount = 10;

        #region Helpers
        /// <summary>
        /// A constant stretched over the bars of the provider (a series is returned as it is).
        /// </summary>
        protected FormulaData Expand(FormulaData f)
        {
            if (!f.IsConst)
                return f;
            FormulaData result = new FormulaData(DataProvider == null ? 1 : DataProvider.Count);
            for (int i = 0; i < result.Length; i++)
                result.Data[i] = f[0];
            return result;
        }

        private static FormulaData Map(FormulaData f, Func<double, double> op)
        {
            FormulaData result = f.IsConst ? new FormulaData(0.0) : new FormulaData(f.Length);
            for (int i = 0; i < result.Length; i++)
                result.Data[i] = op(f[i]);
            return result;
        }

        /// <summary>
        /// Applies op to each full window of N bars ending at a bar; NaN before that, or when the
        /// window holds a NaN.
        /// </summary>
        private static FormulaData Window(FormulaData f, double N, Func<double[], int, int, double> op)
        {
            int n = (int)N;
            FormulaData result = new FormulaData(f.Length);
            int lastNaN = -1;
            for (int i = 0; i < f.Length; i++)
            {
                if (double.IsNaN(f.Data[i]))
                    lastNaN = i;
                int start = n <= 0 ? lastNaN + 1 : i - n + 1;
                result.Data[i] = (start < 0 || lastNaN >= start || start > i) ? double.NaN : op(f.Data, start, i);
            }
            return result;
        }

        private static bool IsTrue(double d)
        {
            return d != 0 && !double.IsNaN(d);
        }

        /// <summary>
        /// Like Combine for the operators: a constant counts for every bar.
        /// </summary>
        private static FormulaData Zip(FormulaData f1, FormulaData f2, Func<double, double, double> op)
        {
            if (f1.IsConst && f2.IsConst)
                return new FormulaData(op(f1[0], f2[0]));
            int n = f1.IsConst ? f2.Length : f2.IsConst ? f1.Length : Math.Max(f1.Length, f2.Length);
            FormulaData result = new FormulaData(n);
            for (int i = 0; i < n; i++)
                result.Data[i] = op(f1[i], f2[i]);
            return result;
        }
        #endregion

        #region Parsing of parameter texts
        /// <summary>
        /// The moving-average method of an MA_Type parameter: MA / SIMPLE, EMA / EXPONENTIAL,
        /// TMA / TRIANGULAR, WMA / WEIGHTED, VMA / VARIABLE ...; anything else is SIMPLE.
        /// </summary>
        public static STD_MA_Method ParseSTDMA(string MA_TYPE)
        {
            switch ((MA_TYPE ?? "").Trim().ToUpper())
            {
                case "EMA":
                case "EXPONENTIAL":
                case "E":
                    return STD_MA_Method.EXPONENTIAL;
                case "TMA":
                case "TRIANGULAR":
                case "T":
                    return STD_MA_Method.TRIANGULAR;
                case "WMA":
                case "WEIGHTED":
                case "W":
                    return STD_MA_Method.WEIGHTED;
                case "VMA":
                case "VARIABLE":
                case "V":
                    return STD_MA_Method.VARIABLE;
                case "DEMA": return STD_MA_Method.DEMA;
                case "TEMA": return STD_MA_Method.TEMA;
                case "HMA": return STD_MA_Method.HMA;
                case "HULL": return STD_MA_Method.Hull;
                case "KAMA": return STD_MA_Method.KAMA;
                case "SSMA":
                case "SMMA": return STD_MA_Method.SSMA;
                case "TSF": return STD_MA_Method.TSF;
                default:
                    return STD_MA_Method.SIMPLE;
            }
        }

        /// <summary>
        /// The regression result of a Regression_Type parameter; RSquared where none is named.
        /// </summary>
        public static REG_METHOD ParseREGMethod(string Type)
        {
            switch ((Type ?? "").Trim().ToUpper())
            {
                case "SLOPE": return REG_METHOD.SLOPE;
                case "INTERCEPT": return REG_METHOD.INTERCEPT;
                case "FORECAST": return REG_METHOD.FORECAST;
                default: return REG_METHOD.R_SQUARED;
            }
        }

        /// <summary>
        /// Points (an arithmetic difference) or percent, from a Method parameter.
        /// </summary>
        public static STD_Diff_Method ParseDiffMethod(string Method)
        {
            string m = (Method ?? "").Trim().ToUpper();
            return m.StartsWith("PERCENT") || m == "%" ? STD_Diff_Method.PERCENT : STD_Diff_Method.POINTS;
        }

        public static CHOOSE_Diff_Method ParseChooseDiffMethod(string Method)
        {
            return ParseDiffMethod(Method) == STD_Diff_Method.PERCENT ? CHOOSE_Diff_Method.Percent : CHOOSE_Diff_Method.Arithmetic;
        }

        public static VWAP_ANCHOR Parse_VWAP_ANCHOR(string Anchor)
        {
            VWAP_ANCHOR anchor;
            return Enum.TryParse((Anchor ?? "").Trim(), true, out anchor) ? anchor : VWAP_ANCHOR.SESSION;
        }
        #endregion

        #region References
        /// <summary>
        /// The series moved in time: Ref(X, -1) is the previous bar's value, Ref(X, 1) the next.
        /// </summary>
        public static FormulaData Ref(FormulaData f, double N)
        {
            if (f.IsConst)
                return f;
            int n = (int)N;
            FormulaData result = new FormulaData(f.Length);
            for (int i = 0; i < f.Length; i++)
                result.Data[i] = f[i + n];
            return result;
        }

        /// <summary>
        /// N bars back: REF(X, 1) is the previous bar's value.
        /// </summary>
        public static FormulaData REF(FormulaData f, double N)
        {
            return Ref(f, -N);
        }

        /// <summary>
        /// 1 where f1 crosses above f2 (below or equal on the previous bar, above now), else 0.
        /// </summary>
        public static FormulaData CROSS(FormulaData f1, FormulaData f2)
        {
            FormulaData result = Zip(f1, f2, (a, b) => 0);
            for (int i = 1; i < result.Length; i++)
                result.Data[i] = f1[i - 1] <= f2[i - 1] && f1[i] > f2[i] ? 1 : 0;
            return result;
        }

        /// <summary>
        /// a where the condition holds (nonzero), else b; NaN where the condition is NaN.
        /// </summary>
        public static FormulaData IF(FormulaData Cond, FormulaData a, FormulaData b)
        {
            int n = Math.Max(Cond.IsConst ? 0 : Cond.Length, Math.Max(a.IsConst ? 0 : a.Length, b.IsConst ? 0 : b.Length));
            if (Cond.IsConst && a.IsConst && b.IsConst)
                return new FormulaData(double.IsNaN(Cond[0]) ? double.NaN : IsTrue(Cond[0]) ? a[0] : b[0]);
            FormulaData result = new FormulaData(n);
            for (int i = 0; i < n; i++)
                result.Data[i] = double.IsNaN(Cond[i]) ? double.NaN : IsTrue(Cond[i]) ? a[i] : b[i];
            return result;
        }

        /// <summary>
        /// 1 where a &lt;= f &lt;= b, else 0.
        /// </summary>
        public static FormulaData BETWEEN(FormulaData f, FormulaData a, FormulaData b)
        {
            return (f >= a) & (f <= b);
        }

        /// <summary>
        /// The value of f at the Nth most recent bar where the condition held (N = 1 the latest).
        /// </summary>
        public static FormulaData VALUEWHEN(FormulaData Cond, FormulaData f, double N)
        {
            FormulaData bars = VALUEWHENBARS(Cond, N);
            FormulaData result = new FormulaData(bars.Length);
            for (int i = 0; i < result.Length; i++)
                result.Data[i] = double.IsNaN(bars.Data[i]) ? double.NaN : f[i - (int)bars.Data[i]];
            return result;
        }

        public static FormulaData VALUEWHEN(FormulaData Cond, FormulaData f)
        {
            return VALUEWHEN(Cond, f, 1);
        }

        /// <summary>
        /// How many bars have passed since the Nth most recent bar where the condition held.
        /// </summary>
        public static FormulaData VALUEWHENBARS(FormulaData Cond, double N)
        {
            int n = Math.Max(1, (int)N);
            FormulaData result = new FormulaData(Cond.Length);
            List<int> hits = new List<int>();
            for (int i = 0; i < Cond.Length; i++)
            {
                if (IsTrue(Cond[i]))
                    hits.Add(i);
                result.Data[i] = hits.Count >= n ? i - hits[hits.Count - n] : double.NaN;
            }
            return result;
        }

        /// <summary>
        /// Bars since the condition last held.
        /// </summary>
        public static FormulaData BARSLAST(FormulaData Cond)
        {
            return VALUEWHENBARS(Cond, 1);
        }

        /// <summary>
        /// 1 on the N bars that end at each bar where the condition holds, else 0.
        /// </summary>
        public static FormulaData BACKSET(FormulaData Cond, double N)
        {
            FormulaData result = new FormulaData(Cond.Length);
            for (int i = 0; i < Cond.Length; i++)
                if (IsTrue(Cond[i]))
                    for (int j = Math.Max(0, i - (int)N + 1); j <= i; j++)
                        result.Data[j] = 1;
            return result;
        }

        /// <summary>
        /// f on the N bars that end at each bar where the condition holds, NaN elsewhere.
        /// </summary>
        public static FormulaData BACKSET(FormulaData Cond, FormulaData f, double N)
        {
            FormulaData marks = BACKSET(Cond, N);
            FormulaData result = new FormulaData(marks.Length);
            for (int i = 0; i < result.Length; i++)
                result.Data[i] = marks.Data[i] == 1 ? f[i] : double.NaN;
            result.Name = f.Name;
            return result;
        }

        /// <summary>
        /// 1 at the last bar that holds a value, else 0.
        /// </summary>
        public static FormulaData ISLASTVALUE(FormulaData f)
        {
            FormulaData result = new FormulaData(f.Length);
            for (int i = f.Length - 1; i >= 0; i--)
                if (!double.IsNaN(f[i]))
                {
                    result.Data[i] = 1;
                    break;
                }
            return result;
        }

        /// <summary>
        /// Counts the bars where the condition held over the last N bars (N = 0: since the first).
        /// </summary>
        public static FormulaData COUNT(FormulaData Cond, double N)
        {
            return SUM(Map(Cond, d => double.IsNaN(d) ? double.NaN : IsTrue(d) ? 1 : 0), N);
        }

        /// <summary>
        /// NaN wherever the reference series is NaN (the empty bars added after the last real
        /// one), f elsewhere.
        /// </summary>
        public static FormulaData FILLNAN(FormulaData f, FormulaData Reference)
        {
            FormulaData result = Zip(f, Reference, (a, b) => double.IsNaN(b) ? double.NaN : a);
            result.Name = f.Name;
            return result;
        }
        #endregion

        #region Arithmetic
        public static FormulaData ABS(FormulaData f) { return Map(f, Math.Abs); }
        public static FormulaData SQRT(FormulaData f) { return Map(f, d => d < 0 ? double.NaN : Math.Sqrt(d)); }
        public static FormulaData POWER(FormulaData f, double N) { return Map(f, d => Math.Pow(d, N)); }
        public static FormulaData POWER(FormulaData f1, FormulaData f2) { return Zip(f1, f2, Math.Pow); }

        /// <summary>
        /// The natural logarithm; NaN for values at or below 0.
        /// </summary>
        public static FormulaData LOG(FormulaData f) { return Map(f, d => d <= 0 ? double.NaN : Math.Log(d)); }
        public static FormulaData ROUND(FormulaData f) { return Map(f, d => Math.Round(d)); }
        public static FormulaData ROUND(FormulaData f, int Digits) { return Map(f, d => double.IsNaN(d) ? d : Math.Round(d, Digits)); }

        public static FormulaData MAX(FormulaData f1, FormulaData f2)
        {
            return Zip(f1, f2, (a, b) => double.IsNaN(a) || double.IsNaN(b) ? double.NaN : Math.Max(a, b));
        }

        public static FormulaData MIN(FormulaData f1, FormulaData f2)
        {
            return Zip(f1, f2, (a, b) => double.IsNaN(a) || double.IsNaN(b) ? double.NaN : Math.Min(a, b));
        }

        public static FormulaData MAX(FormulaData[] fs)
        {
            FormulaData result = fs[0];
            for (int i = 1; i < fs.Length; i++)
                result = MAX(result, fs[i]);
            return result;
        }

        public static FormulaData MIN(FormulaData[] fs)
        {
            FormulaData result = fs[0];
            for (int i = 1; i < fs.Length; i++)
                result = MIN(result, fs[i]);
            return result;
        }

        /// <summary>
        /// The highest / lowest value the whole series reaches, as a constant.
        /// </summary>
        public static FormulaData MAXVALUE(FormulaData f)
        {
            double max = double.NaN;
            for (int i = 0; i < f.Length; i++)
                if (!double.IsNaN(f[i]) && !(f[i] <= max))
                    max = f[i];
            return new FormulaData(max);
        }

        public static FormulaData MINVALUE(FormulaData f)
        {
            double min = double.NaN;
            for (int i = 0; i < f.Length; i++)
                if (!double.IsNaN(f[i]) && !(f[i] >= min))
                    min = f[i];
            return new FormulaData(min);
        }

        /// <summary>
        /// The running product of the series (NaN bars leave it unchanged).
        /// </summary>
        public static FormulaData Mul(FormulaData f)
        {
            FormulaData result = new FormulaData(f.Length);
            double product = 1;
            bool started = false;
            for (int i = 0; i < f.Length; i++)
            {
                if (!double.IsNaN(f[i]))
                {
                    product *= f[i];
                    started = true;
                }
                result.Data[i] = started ? product : double.NaN;
            }
            return result;
        }
        #endregion

        #region Windows
        /// <summary>
        /// The sum over the last N bars; with N = 0, the running total since the first bar (NaN
        /// bars add nothing).
        /// </summary>
        public static FormulaData SUM(FormulaData f, double N)
        {
            if ((int)N <= 0)
            {
                FormulaData total = new FormulaData(f.Length);
                double sum = 0;
                bool started = false;
                for (int i = 0; i < f.Length; i++)
                {
                    if (!double.IsNaN(f[i]))
                    {
                        sum += f[i];
                        started = true;
                    }
                    total.Data[i] = started ? sum : double.NaN;
                }
                return total;
            }
            return Window(f, N, (d, s, e) =>
            {
                double sum = 0;
                for (int j = s; j <= e; j++)
                    sum += d[j];
                return sum;
            });
        }

        /// <summary>
        /// The highest value over the last N bars (N = 0: since the first bar).
        /// </summary>
        public static FormulaData HHV(FormulaData f, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                double max = d[s];
                for (int j = s + 1; j <= e; j++)
                    max = Math.Max(max, d[j]);
                return max;
            });
        }

        public static FormulaData HHV(FormulaData f)
        {
            return HHV(f, 0);
        }

        public static FormulaData LLV(FormulaData f)
        {
            return LLV(f, 0);
        }

        public static FormulaData LLV(FormulaData f, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                double min = d[s];
                for (int j = s + 1; j <= e; j++)
                    min = Math.Min(min, d[j]);
                return min;
            });
        }

        /// <summary>
        /// How many bars back the highest / lowest value of the last N bars lies (0: this bar).
        /// </summary>
        public static FormulaData HHVBars(FormulaData f, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                int at = s;
                for (int j = s + 1; j <= e; j++)
                    if (d[j] >= d[at])
                        at = j;
                return e - at;
            });
        }

        public static FormulaData LLVBars(FormulaData f, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                int at = s;
                for (int j = s + 1; j <= e; j++)
                    if (d[j] <= d[at])
                        at = j;
                return e - at;
            });
        }

        /// <summary>
        /// The (population) standard deviation over the last N bars.
        /// </summary>
        public static FormulaData STD(FormulaData f, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                double mean = 0;
                for (int j = s; j <= e; j++)
                    mean += d[j];
                mean /= e - s + 1;
                double sum = 0;
                for (int j = s; j <= e; j++)
                    sum += (d[j] - mean) * (d[j] - mean);
                return Math.Sqrt(sum / (e - s + 1));
            });
        }

        /// <summary>
        /// DEVIATIONS times the deviation of the last N values from the average of the given
        /// method (for SIMPLE, the standard deviation), as Bollinger bands add it to their middle.
        /// </summary>
        public FormulaData STD(FormulaData f, double N, double DEVIATIONS, STD_MA_Method Method)
        {
            FormulaData mean = MATYPE(Method, f, N);
            int n = (int)N;
            FormulaData result = new FormulaData(f.Length);
            for (int i = 0; i < f.Length; i++)
            {
                result.Data[i] = double.NaN;
                if (i - n + 1 < 0 || double.IsNaN(mean[i]))
                    continue;
                double sum = 0;
                for (int j = i - n + 1; j <= i; j++)
                    sum += (f[j] - mean[i]) * (f[j] - mean[i]);
                result.Data[i] = DEVIATIONS * Math.Sqrt(sum / n);
            }
            return result;
        }

        /// <summary>
        /// The linear regression of the last N values against the bar number: its slope, its
        /// intercept (the fitted value at the first bar of the window), R squared, or the
        /// forecast (the fitted value at the current bar).
        /// </summary>
        public static FormulaData REGRESSION(FormulaData f, REG_METHOD Method, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                int n = e - s + 1;
                double sx = 0, sy = 0, sxy = 0, sxx = 0, syy = 0;
                for (int j = s; j <= e; j++)
                {
                    double x = j - s;
                    sx += x;
                    sy += d[j];
                    sxy += x * d[j];
                    sxx += x * x;
                    syy += d[j] * d[j];
                }
                double denominator = n * sxx - sx * sx;
                double slope = denominator == 0 ? 0 : (n * sxy - sx * sy) / denominator;
                double intercept = (sy - slope * sx) / n;
                switch (Method)
                {
                    case REG_METHOD.SLOPE:
                        return slope;
                    case REG_METHOD.INTERCEPT:
                        return intercept;
                    case REG_METHOD.FORECAST:
                        return intercept + slope * (n - 1);
                    default:
                        double r = (n * sxy - sx * sy) / Math.Sqrt(denominator * (n * syy - sy * sy));
                        return double.IsNaN(r) ? 0 : r * r;
                }
            });
        }

        /// <summary>
        /// The linear regression line: the fitted value at each bar of the last N.
        /// </summary>
        public static FormulaData LR(FormulaData f, double N)
        {
            return REGRESSION(f, REG_METHOD.FORECAST, N);
        }

        /// <summary>
        /// Time series forecast: the regression line of the last N bars carried one bar ahead.
        /// </summary>
        public static FormulaData TSF(FormulaData f, double N)
        {
            return REGRESSION(f, REG_METHOD.FORECAST, N) + REGRESSION(f, REG_METHOD.SLOPE, N);
        }
        #endregion
    }
}
