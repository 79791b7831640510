using System;
using System.Collections.Generic;

namespace TickerChartLib
{
    /// <summary>
    /// Indicator functions that the formula classes are written on, each after the indicator's
    /// usual definition.
    /// </summary>
    public partial class FormulaBase
    {
        /// <summary>
        /// Chande momentum: 100 * (sum of rises - sum of falls) / (sum of rises + sum of falls)
        /// over the last N bar-to-bar changes.
        /// </summary>
        private static FormulaData CMOValue(FormulaData f, double N)
        {
            FormulaData change = f - Ref(f, -1);
            FormulaData up = SUM(MAX(change, 0), N);
            FormulaData down = SUM(MAX(-change, 0), N);
            return 100 * (up - down) / (up + down);
        }

        public FormulaData CMO(FormulaData f, double N)
        {
            return CMOValue(f, N);
        }

        /// <summary>
        /// Rainbow oscillator: how far the value lies from the mean of LEVELS averages of 2 bars,
        /// each taken of the one before, in percent of the 10 bar range.
        /// </summary>
        public FormulaData RO(FormulaData f, double LEVELS, STD_MA_Method Method)
        {
            FormulaData average = f;
            FormulaData sum = 0;
            for (int i = 0; i < (int)LEVELS; i++)
            {
                average = MATYPE(Method, average, 2);
                sum = sum + average;
            }
            return 100 * (f - sum / (int)LEVELS) / (HHV(f, 10) - LLV(f, 10));
        }

        /// <summary>
        /// Chande forecast oscillator: the percent by which the value differs from the linear
        /// regression value of the last N bars.
        /// </summary>
        public FormulaData CFO(FormulaData f, double N)
        {
            return (f - LR(f, N)) / f * 100;
        }

        /// <summary>
        /// Centre of gravity: -sum((k + 1) * x[i - k]) / sum(x[i - k]) for k = 0 .. N - 1.
        /// </summary>
        public FormulaData COG(FormulaData f, double N)
        {
            return Window(f, N, (d, s, e) =>
            {
                double weighted = 0, sum = 0;
                for (int j = e; j >= s; j--)
                {
                    weighted += (e - j + 1) * d[j];
                    sum += d[j];
                }
                return sum == 0 ? double.NaN : -weighted / sum;
            });
        }

        /// <summary>
        /// Coppock curve: the 10 bar weighted average of the 14 and 11 bar rates of change.
        /// </summary>
        public FormulaData CoppockCurve(FormulaData f)
        {
            FormulaData roc14 = (f - Ref(f, -14)) / Ref(f, -14) * 100;
            FormulaData roc11 = (f - Ref(f, -11)) / Ref(f, -11) * 100;
            return WEIGHTEDMA(roc14 + roc11, 10);
        }

        /// <summary>
        /// Elder's force index: the change of the close times the volume.
        /// </summary>
        public FormulaData EFI()
        {
            return (CLOSE - Ref(CLOSE, -1)) * VOLUME;
        }

        /// <summary>
        /// Elder's thermometer: how far the bar reaches beyond the previous one (the larger of the
        /// rise of the high and the fall of the low); 0 for an inside bar.
        /// </summary>
        public FormulaData ET()
        {
            FormulaData h = HIGH, l = LOW;
            FormulaData ph = Ref(h, -1), pl = Ref(l, -1);
            return IF((h < ph) & (l > pl), 0, MAX(ABS(h - ph), ABS(pl - l)));
        }

        /// <summary>
        /// Elder ray: the high (bull power) or the low (bear power) less the average of the close.
        /// </summary>
        public FormulaData ElderRay_BullPower(double N, STD_MA_Method Method)
        {
            return HIGH - MATYPE(Method, CLOSE, N);
        }

        public FormulaData ElderRay_BearPower(double N, STD_MA_Method Method)
        {
            return LOW - MATYPE(Method, CLOSE, N);
        }

        /// <summary>
        /// Ehlers' Fisher transform of the bar midpoint's place in its N bar range.
        /// </summary>
        public FormulaData EhlerFisherTransform_Fish(double N)
        {
            FormulaData mid = (HIGH + LOW) / 2;
            FormulaData hh = HHV(mid, N), ll = LLV(mid, N);
            FormulaData fish = new FormulaData(mid.Length);
            double value = 0, previousFish = 0;
            for (int i = 0; i < mid.Length; i++)
            {
                fish.Data[i] = double.NaN;
                if (double.IsNaN(hh[i]) || double.IsNaN(ll[i]))
                    continue;
                double range = hh[i] - ll[i];
                double place = range == 0 ? 0.5 : (mid[i] - ll[i]) / range;
                value = 0.33 * 2 * (place - 0.5) + 0.67 * value;
                value = Math.Max(-0.999, Math.Min(0.999, value));
                previousFish = 0.5 * Math.Log((1 + value) / (1 - value)) + 0.5 * previousFish;
                fish.Data[i] = previousFish;
            }
            return fish;
        }

        /// <summary>
        /// The trigger line of the Fisher transform: its value one bar back.
        /// </summary>
        public FormulaData EhlerFisherTransform_Trigger(FormulaData Fish)
        {
            return Ref(Fish, -1);
        }

        /// <summary>
        /// Fractal highs and lows: a high above the two highs on each side, a low below the two
        /// lows on each side. NaN where there is none.
        /// </summary>
        private FormulaData[] Fractals()
        {
            FormulaData h = HIGH, l = LOW;
            FormulaData up = new FormulaData(h.Length), down = new FormulaData(h.Length);
            for (int i = 0; i < h.Length; i++)
            {
                up.Data[i] = double.NaN;
                down.Data[i] = double.NaN;
                if (i < 2 || i + 2 >= h.Length)
                    continue;
                if (h[i] > h[i - 1] && h[i] > h[i - 2] && h[i] > h[i + 1] && h[i] > h[i + 2])
                    up.Data[i] = h[i];
                if (l[i] < l[i - 1] && l[i] < l[i - 2] && l[i] < l[i + 1] && l[i] < l[i + 2])
                    down.Data[i] = l[i];
            }
            return new FormulaData[] { up, down };
        }

        /// <summary>
        /// Fractal chaos bands: the highest fractal high (index 0) and the lowest fractal low
        /// (index 1) of the last N bars, held until a new fractal forms.
        /// </summary>
        public FormulaData[] FCB(double N)
        {
            FormulaData[] fractals = Fractals();
            FormulaData upper = new FormulaData(fractals[0].Length), lower = new FormulaData(fractals[0].Length);
            double hold1 = double.NaN, hold2 = double.NaN;
            int n = Math.Max(1, (int)N);
            for (int i = 0; i < upper.Length; i++)
            {
                double max = double.NaN, min = double.NaN;
                for (int j = Math.Max(0, i - n + 1); j <= i; j++)
                {
                    if (!double.IsNaN(fractals[0][j]) && !(fractals[0][j] <= max))
                        max = fractals[0][j];
                    if (!double.IsNaN(fractals[1][j]) && !(fractals[1][j] >= min))
                        min = fractals[1][j];
                }
                upper.Data[i] = hold1 = double.IsNaN(max) ? hold1 : max;
                lower.Data[i] = hold2 = double.IsNaN(min) ? hold2 : min;
            }
            return new FormulaData[] { upper, lower };
        }

        /// <summary>
        /// Fractal chaos oscillator: 1 after a fractal high, -1 after a fractal low.
        /// </summary>
        public FormulaData FCO()
        {
            FormulaData[] fractals = Fractals();
            FormulaData result = new FormulaData(fractals[0].Length);
            double state = double.NaN;
            for (int i = 0; i < result.Length; i++)
            {
                if (!double.IsNaN(fractals[0][i]))
                    state = 1;
                else if (!double.IsNaN(fractals[1][i]))
                    state = -1;
                result.Data[i] = state;
            }
            return result;
        }

        /// <summary>
        /// Gopalakrishnan range index: log(highest high - lowest low of N bars) / log(N).
        /// </summary>
        public FormulaData GRI(double N)
        {
            return LOG(HHV(HIGH, N) - LLV(LOW, N)) / Math.Log(N);
        }

        /// <summary>
        /// The bar midpoint (high + low) / 2.
        /// </summary>
        public FormulaData Median()
        {
            return (HIGH + LOW) / 2;
        }

        /// <summary>
        /// Market facilitation index: the bar's range per unit of volume.
        /// </summary>
        public FormulaData MarketFacilitationIndex()
        {
            return (HIGH - LOW) / VOLUME;
        }

        /// <summary>
        /// Pretty good oscillator: the close's distance from its N bar average in N bar EMAs of
        /// the true range.
        /// </summary>
        public FormulaData PGO(double N)
        {
            return (CLOSE - MA(CLOSE, N)) / EMA(TrueRange(), N);
        }

        /// <summary>
        /// QStick: the average of close - open.
        /// </summary>
        public FormulaData QStick(double N, STD_MA_Method Method)
        {
            return MATYPE(Method, CLOSE - OPEN, N);
        }

        /// <summary>
        /// Range action verification index: the distance between the short and long averages in
        /// percent of the long one.
        /// </summary>
        public FormulaData RAVI(FormulaData f, double SHORTCYCLE, double LONGCYCLE)
        {
            FormulaData longMA = MA(f, LONGCYCLE);
            return ABS(MA(f, SHORTCYCLE) - longMA) / longMA * 100;
        }

        /// <summary>
        /// Schaff trend cycle: the stochastic of the difference of the short and long averages
        /// over N bars, smoothed by half, taken as a stochastic again and smoothed again.
        /// </summary>
        public FormulaData RALMEFEN(FormulaData f, double N, double SHORTCYCLE, double LONGCYCLE, STD_MA_Method Method)
        {
            FormulaData macd = MATYPE(Method, f, SHORTCYCLE) - MATYPE(Method, f, LONGCYCLE);
            return HalfSmoothedStochastic(HalfSmoothedStochastic(macd, N), N);
        }

        private static FormulaData HalfSmoothedStochastic(FormulaData f, double N)
        {
            FormulaData ll = LLV(f, N), hh = HHV(f, N);
            FormulaData result = new FormulaData(f.Length);
            double previous = double.NaN;
            for (int i = 0; i < f.Length; i++)
            {
                result.Data[i] = double.NaN;
                if (double.IsNaN(ll[i]) || double.IsNaN(hh[i]))
                    continue;
                double k = hh[i] - ll[i] > 0 ? (f[i] - ll[i]) / (hh[i] - ll[i]) * 100 : (double.IsNaN(previous) ? 0 : previous);
                previous = double.IsNaN(previous) ? k : previous + 0.5 * (k - previous);
                result.Data[i] = previous;
            }
            return result;
        }

        /// <summary>
        /// Klinger volume oscillator: the short less the long average of the volume force, the
        /// volume signed by the rise or fall of high + low + close.
        /// </summary>
        public FormulaData KlingerVolumeOscillator(double N, double LONGCYCLE, double SHORTCYCLE, STD_MA_Method Method)
        {
            FormulaData hlc = HIGH + LOW + CLOSE;
            FormulaData force = IF(hlc > Ref(hlc, -1), VOLUME, -VOLUME);
            return MATYPE(Method, force, SHORTCYCLE) - MATYPE(Method, force, LONGCYCLE);
        }

        /// <summary>
        /// Random walk index: how far the high rose (or the low fell) over N bars, in units of
        /// the N bar ATR times sqrt(N).
        /// </summary>
        public FormulaData RandomWalkIndex_High(int N)
        {
            return (HIGH - Ref(LOW, -N)) / (ATR(N) * Math.Sqrt(N));
        }

        public FormulaData RandomWalkIndex_Low(int N)
        {
            return (Ref(HIGH, -N) - LOW) / (ATR(N) * Math.Sqrt(N));
        }

        private static bool IsPrime(long n)
        {
            if (n < 2)
                return false;
            for (long k = 2; k * k <= n; k++)
                if (n % k == 0)
                    return false;
            return true;
        }

        private static double PrimeAtOrAbove(double d)
        {
            if (double.IsNaN(d))
                return d;
            long n = (long)Math.Ceiling(d);
            while (!IsPrime(n))
                n++;
            return n;
        }

        private static double PrimeAtOrBelow(double d)
        {
            if (double.IsNaN(d) || d < 2)
                return double.NaN;
            long n = (long)Math.Floor(d);
            while (!IsPrime(n))
                n--;
            return n;
        }

        /// <summary>
        /// Prime number bands: the nearest prime at or above the high, at or below the low.
        /// </summary>
        public FormulaData PrimeNumberBands_Top()
        {
            return Map(HIGH, PrimeAtOrAbove);
        }

        public FormulaData PrimeNumberBands_Bottom()
        {
            return Map(LOW, PrimeAtOrBelow);
        }

        /// <summary>
        /// Prime number oscillator: the distance to the nearest prime, in percent of the value.
        /// </summary>
        public FormulaData PNO(FormulaData f)
        {
            return Map(f, d =>
            {
                double above = PrimeAtOrAbove(d), below = PrimeAtOrBelow(d);
                double nearest = double.IsNaN(below) || above - d < d - below ? above : below;
                return (nearest - d) / d * 100;
            });
        }

        /// <summary>
        /// Supertrend: from the lower (BUP) and upper (BDOWN) bands, the trailing line under the
        /// close while it rises (index 0) and over it while it falls (index 1); the first N bars
        /// have none.
        /// </summary>
        public static List<FormulaData> SuperTrend(FormulaData BUP, FormulaData BDOWN, FormulaData CLOSE, int N)
        {
            int n = CLOSE.Length;
            FormulaData up = new FormulaData(n), down = new FormulaData(n);
            double lower = double.NaN, upper = double.NaN;
            bool rising = true;
            for (int i = 0; i < n; i++)
            {
                up.Data[i] = double.NaN;
                down.Data[i] = double.NaN;
                if (i < N || double.IsNaN(BUP[i]) || double.IsNaN(BDOWN[i]) || double.IsNaN(CLOSE[i]))
                    continue;
                double previousClose = CLOSE[i - 1];
                lower = double.IsNaN(lower) || BUP[i] > lower || previousClose < lower ? BUP[i] : lower;
                upper = double.IsNaN(upper) || BDOWN[i] < upper || previousClose > upper ? BDOWN[i] : upper;
                if (rising && CLOSE[i] < lower)
                    rising = false;
                else if (!rising && CLOSE[i] > upper)
                    rising = true;
                if (rising)
                    up.Data[i] = lower;
                else
                    down.Data[i] = upper;
            }
            return new List<FormulaData> { up, down };
        }

        /// <summary>
        /// Parabolic stop and reverse: the stop trails the extreme price, its acceleration growing
        /// by STEP at each new extreme up to MAXP, and turns over when price crosses it.
        /// </summary>
        public FormulaData SAR(double STEP, double MAXP)
        {
            FormulaData h = HIGH, l = LOW;
            FormulaData result = new FormulaData(h.Length);
            if (h.Length == 0)
                return result;
            bool rising = true;
            double af = STEP, extreme = h[0], sar = l[0];
            result.Data[0] = double.NaN;
            for (int i = 1; i < h.Length; i++)
            {
                sar = sar + af * (extreme - sar);
                if (rising)
                {
                    sar = Math.Min(sar, Math.Min(l[i - 1], i > 1 ? l[i - 2] : l[i - 1]));
                    if (l[i] < sar)
                    {
                        rising = false;
                        sar = extreme;
                        extreme = l[i];
                        af = STEP;
                    }
                    else if (h[i] > extreme)
                    {
                        extreme = h[i];
                        af = Math.Min(af + STEP, MAXP);
                    }
                }
                else
                {
                    sar = Math.Max(sar, Math.Max(h[i - 1], i > 1 ? h[i - 2] : h[i - 1]));
                    if (h[i] > sar)
                    {
                        rising = true;
                        sar = extreme;
                        extreme = h[i];
                        af = STEP;
                    }
                    else if (l[i] < extreme)
                    {
                        extreme = l[i];
                        af = Math.Min(af + STEP, MAXP);
                    }
                }
                result.Data[i] = sar;
            }
            return result;
        }

        /// <summary>
        /// Twiggs money flow: the volume weighted by where the close sits in the true range,
        /// smoothed over N bars, per smoothed volume.
        /// </summary>
        public FormulaData TMF(double N)
        {
            FormulaData lc = Ref(CLOSE, -1);
            FormulaData trh = MAX(HIGH, lc), trl = MIN(LOW, lc);
            FormulaData ad = VOLUME * ((CLOSE - trl) - (trh - CLOSE)) / (trh - trl);
            return SMMA(ad, N) / SMMA(VOLUME, N);
        }

        /// <summary>
        /// Trade volume index: the running total of volume, added while the price moves up by
        /// more than MTV and taken off while it moves down by more than MTV (smaller moves keep
        /// the last direction).
        /// </summary>
        public FormulaData TVI(FormulaData f, double MTV)
        {
            FormulaData v = VOLUME;
            FormulaData result = new FormulaData(f.Length);
            double total = 0, direction = 1;
            for (int i = 0; i < f.Length; i++)
            {
                result.Data[i] = double.NaN;
                if (i == 0 || double.IsNaN(f[i]) || double.IsNaN(f[i - 1]))
                    continue;
                double change = f[i] - f[i - 1];
                if (change > MTV)
                    direction = 1;
                else if (change < -MTV)
                    direction = -1;
                total += direction * v[i];
                result.Data[i] = total;
            }
            return result;
        }

        /// <summary>
        /// The running sum of f that starts again at each session, week, month, quarter or year
        /// of the dates.
        /// </summary>
        public FormulaData SUM_VWAP(FormulaData f, FormulaData Dates, VWAP_ANCHOR Anchor)
        {
            DataCycle cycle = Anchor == VWAP_ANCHOR.WEEK ? DataCycle.Week : Anchor == VWAP_ANCHOR.MONTH ? DataCycle.Month
                : Anchor == VWAP_ANCHOR.QUARTER ? DataCycle.Quarter : Anchor == VWAP_ANCHOR.YEAR ? DataCycle.Year : DataCycle.Day;
            FormulaData result = new FormulaData(Dates.Length);
            double sum = 0;
            DateTime start = DateTime.MinValue;
            for (int i = 0; i < Dates.Length; i++)
            {
                result.Data[i] = double.NaN;
                if (double.IsNaN(Dates[i]))
                    continue;
                DateTime barStart = cycle.BarStart(DateTime.FromOADate(Dates[i]));
                if (barStart != start)
                {
                    sum = 0;
                    start = barStart;
                }
                if (!double.IsNaN(f[i]))
                    sum += f[i];
                result.Data[i] = sum;
            }
            return result;
        }

        /// <summary>
        /// The advance / decline line of the general market or of the sector: an empty series
        /// of N bars that the chart fills from its data source.
        /// </summary>
        public FormulaData ADLG(int N)
        {
            return EmptySeries(N);
        }

        public FormulaData ADLS(int N)
        {
            return EmptySeries(N);
        }

        /// <summary>
        /// The line of a compared symbol or index: empty until the chart lays the compared
        /// closes onto the bars (AdjustDateTime).
        /// </summary>
        public FormulaData ComapreWith()
        {
            return EmptySeries(DataProvider.Count);
        }

        private static FormulaData EmptySeries(int N)
        {
            FormulaData f = new FormulaData(N);
            for (int i = 0; i < N; i++)
                f.Data[i] = double.NaN;
            return f;
        }
    }
}
