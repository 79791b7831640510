using System;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Index searches over price series; NaN entries are skipped and the result is -1 when nothing
    /// matches.
    /// </summary>
    public static class CandlesSearchUtils
    {
        public delegate bool Condition(int candle, double value);

        public static int FindCandle(double[] data, int start, int length, Condition condition)
        {
            // The bound stops one before the last element, so data.Length - 1 is never tested.
            int end = Math.Min(start + length, data.Length - 1);
            for (int i = start; i < end; i++)
            {
                // A null condition never matches here, unlike the other searches, where null
                // accepts every index.
                if (!double.IsNaN(data[i]) && condition?.Invoke(i, data[i]) == true)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Walks from sindex toward eindex in either direction; eindex itself is excluded, and so
        /// are the first and last array indices.
        /// </summary>
        public static int Find(double[] data, int sindex, int eindex, Condition condition = null)
        {
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            // Step is +1 or -1 from the sign of (eindex - sindex); equal indices returned -1 above
            // to avoid dividing by zero.
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            // Both ends are clamped into the array after the step is taken, so a range lying fully
            // outside can collapse to one value and the loop then runs zero times.
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            for (int i = sindex; i != eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                if (i > 0 && i < data.Length - 1 && (condition == null || condition(i, data[i])))
                {
                    return i;
                }
            }
            return -1;
        }

        public static int FindUpTrend(double[] data, int sindex, int eindex, Condition condition = null)
        {
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            // Uses i < eindex, so a backward search (step -1) returns -1 at once unless sindex was
            // already below eindex after clamping.
            for (int i = sindex; i < eindex; i += step)
            {
                if (!double.IsNaN(data[i]))
                {
                    double value = data[i];
                    // An up move is a value above the previous candle; the first index is skipped
                    // because it has no predecessor.
                    if (i > 0 && i < data.Length - 1 && value > data[i - 1] && (condition == null || condition(i, data[i])))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static int FindDownTrend(double[] data, int sindex, int eindex, Condition condition = null)
        {
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            // Same forward-only bound as FindUpTrend.
            for (int i = sindex; i < eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                double value = data[i];
                if (i > 0 && i < data.Length - 1)
                {
                    double previous = data[i - 1];
                    if (value < previous && (condition == null || condition(i, data[i])))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// A down peak is a strict local minimum: below both neighbours; flat bottoms (equal
        /// neighbours) never qualify.
        /// </summary>
        public static int FindPeakDown(double[] data, int sindex, int eindex, Condition condition = null)
        {
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            for (int i = sindex; i != eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                double value = data[i];
                if (i > 0 && i < data.Length - 1)
                {
                    double previous = data[i - 1];
                    double next = data[i + 1];
                    if (value < previous && value < next && (condition == null || condition(i, data[i])))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Strict local maximum; for example 1, 3, 2 at indices 4 to 6 returns 5.
        /// </summary>
        public static int FindPeakUp(double[] data, int sindex, int eindex, Condition condition = null)
        {
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            for (int i = sindex; i != eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                double value = data[i];
                if (i > 0 && i < data.Length - 1)
                {
                    double previous = data[i - 1];
                    double next = data[i + 1];
                    if (value > previous && value > next && (condition == null || condition(i, data[i])))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first index of the smallest value in scan order; a tie later in the scan
        /// does not replace it because the comparison is strict.
        /// </summary>
        public static int FindLowestCandleIndex(double[] data, int sindex, int eindex, Condition condition = null)
        {
            double lowest = double.MaxValue;
            int result = -1;
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            for (int i = sindex; i != eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                double value = data[i];
                if (value < lowest && i > 0 && i < data.Length - 1 && (condition == null || condition(i, data[i])))
                {
                    lowest = value;
                    result = i;
                }
            }
            return result;
        }

        /// <summary>
        /// Lowest of the strict local minima in the range, ties kept at the first one met.
        /// </summary>
        public static int FindLowestPeakIndex(double[] data, int sindex, int eindex, Condition condition = null)
        {
            double lowest = double.MaxValue;
            int result = -1;
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            for (int i = sindex; i != eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                double value = data[i];
                if (!(value < lowest) || i <= 0 || i >= data.Length - 1)
                {
                    continue;
                }
                double previous = data[i - 1];
                double next = data[i + 1];
                if (value < previous && value < next && (condition == null || condition(i, data[i])))
                {
                    lowest = value;
                    result = i;
                }
            }
            return result;
        }

        /// <summary>
        /// Starting from double.MinValue, the first non-NaN eligible value always takes the lead.
        /// </summary>
        public static int FindHighestCandleIndex(double[] data, int sindex, int eindex, Condition condition = null)
        {
            double highest = double.MinValue;
            int result = -1;
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            for (int i = sindex; i != eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                double value = data[i];
                if (value > highest && i > 0 && i < data.Length - 1 && (condition == null || condition(i, data[i])))
                {
                    highest = value;
                    result = i;
                }
            }
            return result;
        }

        public static int FindHighestPeakIndex(double[] data, int sindex, int eindex, Condition condition = null)
        {
            double highest = double.MinValue;
            int result = -1;
            if (Math.Abs(sindex - eindex) == 0)
            {
                return -1;
            }
            int step = (eindex - sindex) / Math.Abs(eindex - sindex);
            eindex = Math.Max(0, Math.Min(eindex, data.Length - 1));
            sindex = Math.Max(0, Math.Min(sindex, data.Length - 1));
            for (int i = sindex; i != eindex; i += step)
            {
                if (double.IsNaN(data[i]))
                {
                    continue;
                }
                double value = data[i];
                if (!(value > highest) || i <= 0 || i >= data.Length - 1)
                {
                    continue;
                }
                double previous = data[i - 1];
                double next = data[i + 1];
                if (value > previous && value > next && (condition == null || condition(i, data[i])))
                {
                    highest = value;
                    result = i;
                }
            }
            return result;
        }

        /// <summary>
        /// Retracement of BC relative to AB, as an absolute value rounded to 3 places: A=10, B=20,
        /// C=15 gives |(20-15)/(20-10)| = 0.5. A zero AB leg returns 0 rather than dividing.
        /// </summary>
        public static double CalculateRatio(double A, double B, double C)
        {
            double abLeg = B - A;
            double bcLeg = B - C;
            if (abLeg == 0.0)
            {
                return 0.0;
            }
            return Math.Abs(Math.Round(bcLeg / abLeg, 3));
        }

        /// <summary>
        /// Equals |B - ratio*(B - A)| rounded to 3 places: A=10, B=20, ratio 0.5 gives 15, the C
        /// that CalculateRatio would rate 0.5. Taking the absolute value means the result is never
        /// negative.
        /// </summary>
        public static double CalculateValueC(double A, double B, double ratio)
        {
            return Math.Abs(Math.Round(ratio * B - ratio * A - B, 3) * -1.0);
        }

        /// <summary>
        /// Bounds are exclusive and widened by error on both sides: value 0.66 with range 0.618 to
        /// 0.65 and error 0.05 is accepted.
        /// </summary>
        public static bool InRange(double value, double lowest, double highest, double error = 0.0)
        {
            if (value > lowest - error)
            {
                return value < highest + error;
            }
            return false;
        }
    }
}
