using System;

namespace TickerChartLib
{
    /// <summary>
    /// Moving averages. The recursive ones (EMA, SMA, SMMA ...) start at the first value and
    /// keep NaN where the series is NaN.
    /// </summary>
    public partial class FormulaBase
    {
        /// <summary>
        /// A recursive average: y = f(x, previous y), starting at the first value (or at the
        /// first full window's simple average when seedWithAverage).
        /// </summary>
        private static FormulaData Recursive(FormulaData f, double N, bool seedWithAverage, Func<double, double, double> next)
        {
            int n = Math.Max(1, (int)N);
            FormulaData result = new FormulaData(f.Length);
            double y = double.NaN;
            int valid = 0;
            double seed = 0;
            for (int i = 0; i < f.Length; i++)
            {
                double x = f[i];
                result.Data[i] = double.NaN;
                if (double.IsNaN(x))
                    continue;
                if (double.IsNaN(y))
                {
                    if (!seedWithAverage)
                        y = x;
                    else
                    {
                        seed += x;
                        if (++valid < n)
                            continue;
                        y = seed / n;
                    }
                }
                else
                    y = next(x, y);
                result.Data[i] = y;
            }
            return result;
        }

        /// <summary>
        /// Simple moving average of the last N values.
        /// </summary>
        public static FormulaData MA(FormulaData f, double N)
        {
            FormulaData result = SUM(f, N) / N;
            result.Name = "MA";
            return result;
        }

        /// <summary>
        /// Exponential moving average: weight 2 / (N + 1) on the new value.
        /// </summary>
        public static FormulaData EMA(FormulaData f, double N)
        {
            double alpha = 2 / (N + 1);
            return Recursive(f, N, false, (x, y) => alpha * x + (1 - alpha) * y);
        }

        /// <summary>
        /// Weighted smoothing: y = (M * x + (N - M) * previous y) / N.
        /// </summary>
        public static FormulaData SMA(FormulaData f, double N, double M)
        {
            return Recursive(f, N, false, (x, y) => (M * x + (N - M) * y) / N);
        }

        public static FormulaData SMA(FormulaData f, double N)
        {
            return SMA(f, N, 1);
        }

        /// <summary>
        /// Smoothed (Wilder's) moving average: the first value is the simple average of N, then
        /// y = (previous y * (N - 1) + x) / N.
        /// </summary>
        public static FormulaData SMMA(FormulaData f, double N)
        {
            return Recursive(f, N, true, (x, y) => (y * (N - 1) + x) / N);
        }

        public static FormulaData WWSMOOTHING(FormulaData f, double N)
        {
            return SMMA(f, N);
        }

        /// <summary>
        /// Linearly weighted average: the newest value weighs N, the oldest 1.
        /// </summary>
        public static FormulaData WEIGHTEDMA(FormulaData f, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                double sum = 0, weights = 0;
                for (int j = s; j <= e; j++)
                {
                    sum += d[j] * (j - s + 1);
                    weights += j - s + 1;
                }
                return sum / weights;
            });
        }

        /// <summary>
        /// Triangular average: a simple average of a simple average, most weight in the middle of
        /// the window.
        /// </summary>
        public static FormulaData TRIANGULARMA(FormulaData f, double N)
        {
            int n = (int)N;
            int first = (int)Math.Ceiling((n + 1) / 2.0);
            int second = n + 1 - first;
            return MA(MA(f, first), second);
        }

        /// <summary>
        /// Time series average: the end point of the regression line of the last N values.
        /// </summary>
        public static FormulaData TSMA(FormulaData f, double N)
        {
            return REGRESSION(f, REG_METHOD.FORECAST, N);
        }

        /// <summary>
        /// Variable average: an EMA whose weight is scaled by the volatility index |CMO(9)| / 100.
        /// </summary>
        public static FormulaData VARIABLEMA(FormulaData f, double N)
        {
            double alpha = 2 / (N + 1);
            FormulaData cmo = CMOValue(f, 9);
            FormulaData result = new FormulaData(f.Length);
            double y = double.NaN;
            for (int i = 0; i < f.Length; i++)
            {
                double k = Math.Abs(cmo[i]) / 100;
                if (double.IsNaN(f[i]))
                    result.Data[i] = double.NaN;
                else if (double.IsNaN(y) || double.IsNaN(k))
                    result.Data[i] = y = double.IsNaN(y) ? f[i] : y;
                else
                    result.Data[i] = y = alpha * k * f[i] + (1 - alpha * k) * y;
            }
            return result;
        }

        /// <summary>
        /// Variable index dynamic average: an exponential average whose weight is R squared of
        /// the last N values times the scale (a scale over 1 is a percentage: 65 is 0.65).
        /// </summary>
        public FormulaData VIDYA(FormulaData f, double N, double R2SCALE)
        {
            double scale = R2SCALE > 1 ? R2SCALE / 100 : R2SCALE;
            FormulaData r2 = REGRESSION(f, REG_METHOD.R_SQUARED, N);
            FormulaData result = new FormulaData(f.Length);
            double y = double.NaN;
            for (int i = 0; i < f.Length; i++)
            {
                double k = scale * r2[i];
                if (double.IsNaN(f[i]))
                    result.Data[i] = double.NaN;
                else if (double.IsNaN(y) || double.IsNaN(k))
                    result.Data[i] = y = double.IsNaN(y) ? f[i] : y;
                else
                    result.Data[i] = y = k * f[i] + (1 - k) * y;
            }
            return result;
        }

        /// <summary>
        /// Volume adjusted average: the values of the last N bars weighted by their volume.
        /// </summary>
        public FormulaData VOLUMEADJUSTED(FormulaData f, double N)
        {
            return SUM(f * VOLUME, N) / SUM(VOLUME, N);
        }

        /// <summary>
        /// Kaufman's adaptive average: the weight follows the efficiency ratio of the last N bars
        /// (net change over the sum of bar changes), between those of a 2 and a 30 bar EMA.
        /// </summary>
        public static FormulaData KAMA(FormulaData f, double N)
        {
            int n = (int)N;
            FormulaData result = new FormulaData(f.Length);
            double y = double.NaN;
            for (int i = 0; i < f.Length; i++)
            {
                result.Data[i] = double.NaN;
                if (i < n || double.IsNaN(f[i]) || double.IsNaN(f[i - n]))
                    continue;
                double noise = 0;
                for (int j = i - n + 1; j <= i; j++)
                    noise += Math.Abs(f[j] - f[j - 1]);
                double er = noise == 0 ? 0 : Math.Abs(f[i] - f[i - n]) / noise;
                double sc = Math.Pow(er * (2.0 / 3 - 2.0 / 31) + 2.0 / 31, 2);
                y = double.IsNaN(y) ? f[i] : y + sc * (f[i] - y);
                result.Data[i] = y;
            }
            return result;
        }

        public static FormulaData DEMA(FormulaData f, double N)
        {
            FormulaData ema = EMA(f, N);
            return 2 * ema - EMA(ema, N);
        }

        public static FormulaData TEMA(FormulaData f, double N)
        {
            FormulaData ema1 = EMA(f, N);
            FormulaData ema2 = EMA(ema1, N);
            return 3 * ema1 - 3 * ema2 + EMA(ema2, N);
        }

        /// <summary>
        /// Hull average: the average (of the method) over sqrt(N) of twice the N/2 average minus
        /// the N average.
        /// </summary>
        public FormulaData HullMovingAvearge(FormulaData f, double N, STD_MA_Method Method)
        {
            FormulaData raw = 2 * MATYPE(Method, f, Math.Floor(N / 2)) - MATYPE(Method, f, N);
            return MATYPE(Method, raw, Math.Floor(Math.Sqrt(N)));
        }

        /// <summary>
        /// The average of the method.
        /// </summary>
        public FormulaData MATYPE(STD_MA_Method Method, FormulaData f, double N)
        {
            switch (Method)
            {
                case STD_MA_Method.EXPONENTIAL:
                case STD_MA_Method.FEMA:
                    return EMA(f, N);
                case STD_MA_Method.TRIANGULAR:
                    return TRIANGULARMA(f, N);
                case STD_MA_Method.WEIGHTED:
                    return WEIGHTEDMA(f, N);
                case STD_MA_Method.VARIABLE:
                    return VARIABLEMA(f, N);
                case STD_MA_Method.DEMA:
                    return DEMA(f, N);
                case STD_MA_Method.TEMA:
                    return TEMA(f, N);
                case STD_MA_Method.HMA:
                case STD_MA_Method.Hull:
                    return HullMovingAvearge(f, N, STD_MA_Method.WEIGHTED);
                case STD_MA_Method.KAMA:
                case STD_MA_Method.KaufmanAMA:
                case STD_MA_Method.AMA:
                    return KAMA(f, N);
                case STD_MA_Method.SSMA:
                    return SMMA(f, N);
                case STD_MA_Method.TSF:
                    return TSF(f, N);
                default:
                    return MA(f, N);
            }
        }
    }
}
