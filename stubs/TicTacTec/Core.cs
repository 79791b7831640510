// A small working replacement for the candle-pattern part of TicTacTec.TA.Library.Core (the .NET
// TA-Lib), outside code that no package registry serves. It holds only the members that the
// pattern recognition of 002_ChartControl4 calls: the candle settings and the Cdl* functions,
// each computing its pattern from the bars given, in TA-Lib's calling form (start and end index,
// out begin index and count, one output per candle from the begin index: +100 bullish, -100
// bearish, 0 none).
using System;

namespace TicTacTec.TA.Library
{
    /// <summary>
    /// Recognizes candlestick patterns in arrays of open, high, low and close prices. Each Cdl
    /// function is a thin call to Scan, passing the number of candles the pattern spans and a test
    /// that returns +100, -100 or 0 for candle i. Scan checks the indexes and arrays and moves the
    /// start past the first candles-1 bars. It then writes one test result per candle into
    /// outInteger from index 0, and reports the first candle and the count. The tests size candles
    /// through Bars, whose Long, Short, Doji, Near and similar checks compare a measure with
    /// Average, a setting's factor times the mean range of the bars just before the candle. The
    /// settings live in one static table, so a SetCandleSettings call changes the result of every
    /// later pattern call. Example: with the default BodyDoji (10 bars, HighLow, factor 0.1),
    /// CdlDoji flags candle 20 when its body is at most a tenth of the mean high-low range of
    /// candles 10 to 19.
    /// </summary>
    public class Core
    {
        public enum RetCode
        {
            Success,
            BadParam,
            OutOfRangeStartIndex,
            OutOfRangeEndIndex,
            AllocErr,
            InternalError
        }

        public enum CandleSettingType
        {
            BodyLong,
            BodyVeryLong,
            BodyShort,
            BodyDoji,
            ShadowLong,
            ShadowVeryLong,
            ShadowShort,
            ShadowVeryShort,
            Near,
            Far,
            Equal,
            AllCandleSettings
        }

        public enum RangeType
        {
            RealBody,
            HighLow,
            Shadows
        }

        private class CandleSetting
        {
            public RangeType RangeType;
            public int AvgPeriod;
            public double Factor;

            public CandleSetting(RangeType rangeType, int avgPeriod, double factor)
            {
                RangeType = rangeType;
                AvgPeriod = avgPeriod;
                Factor = factor;
            }
        }

        private static readonly CandleSetting[] _CandleSettings = DefaultCandleSettings();

        private static CandleSetting[] DefaultCandleSettings()
        {
            return new[]
            {
                new CandleSetting(RangeType.RealBody, 10, 1.0),  // BodyLong
                new CandleSetting(RangeType.RealBody, 10, 3.0),  // BodyVeryLong
                new CandleSetting(RangeType.RealBody, 10, 1.0),  // BodyShort
                new CandleSetting(RangeType.HighLow, 10, 0.1),   // BodyDoji
                new CandleSetting(RangeType.RealBody, 0, 1.0),   // ShadowLong
                new CandleSetting(RangeType.RealBody, 0, 2.0),   // ShadowVeryLong
                new CandleSetting(RangeType.Shadows, 10, 1.0),   // ShadowShort
                new CandleSetting(RangeType.HighLow, 10, 0.1),   // ShadowVeryShort
                new CandleSetting(RangeType.HighLow, 5, 0.2),    // Near
                new CandleSetting(RangeType.HighLow, 5, 0.6),    // Far
                new CandleSetting(RangeType.HighLow, 5, 0.05)    // Equal
            };
        }

        public static RetCode SetCandleSettings(CandleSettingType settingType, RangeType rangeType, int avgPeriod, double factor)
        {
            if (settingType >= CandleSettingType.AllCandleSettings || avgPeriod < 0)
                return RetCode.BadParam;
            _CandleSettings[(int)settingType] = new CandleSetting(rangeType, avgPeriod, factor);
            return RetCode.Success;
        }

        #region Candle helpers

        private class Bars
        {
            public double[] Open, High, Low, Close;

            public double RealBody(int i) { return Math.Abs(Close[i] - Open[i]); }
            public double UpperShadow(int i) { return High[i] - Math.Max(Open[i], Close[i]); }
            public double LowerShadow(int i) { return Math.Min(Open[i], Close[i]) - Low[i]; }
            public double HighLowRange(int i) { return High[i] - Low[i]; }
            public double BodyTop(int i) { return Math.Max(Open[i], Close[i]); }
            public double BodyBottom(int i) { return Math.Min(Open[i], Close[i]); }
            public int Color(int i) { return Close[i] >= Open[i] ? 1 : -1; }
            public bool White(int i) { return Color(i) == 1; }
            public bool Black(int i) { return Color(i) == -1; }
            public bool RealBodyGapUp(int upper, int lower) { return BodyBottom(upper) > BodyTop(lower); }
            public bool RealBodyGapDown(int lower, int upper) { return BodyTop(lower) < BodyBottom(upper); }
            public bool CandleGapUp(int upper, int lower) { return Low[upper] > High[lower]; }
            public bool CandleGapDown(int lower, int upper) { return High[lower] < Low[upper]; }

            public double Range(CandleSettingType type, int i)
            {
                switch (_CandleSettings[(int)type].RangeType)
                {
                    case RangeType.RealBody: return RealBody(i);
                    case RangeType.HighLow: return HighLowRange(i);
                    default: return UpperShadow(i) + LowerShadow(i);
                }
            }

            /// <summary>The reference size of a setting at candle i: the mean range of the
            /// AvgPeriod candles before it, or candle i's own range when the period is 0, times
            /// the factor (halved for shadows, which count two).</summary>
            public double Average(CandleSettingType type, int i)
            {
                CandleSetting setting = _CandleSettings[(int)type];
                double value;
                if (setting.AvgPeriod == 0)
                    value = Range(type, i);
                else
                {
                    // At the start of the series the mean is taken over the bars there are.
                    int first = Math.Max(0, i - setting.AvgPeriod);
                    if (first == i)
                        value = Range(type, i);
                    else
                    {
                        double sum = 0;
                        for (int k = first; k < i; k++)
                            sum += Range(type, k);
                        value = sum / (i - first);
                    }
                }
                return setting.Factor * value / (setting.RangeType == RangeType.Shadows ? 2.0 : 1.0);
            }

            public bool Long(int i) { return RealBody(i) > Average(CandleSettingType.BodyLong, i); }
            public bool Short(int i) { return RealBody(i) < Average(CandleSettingType.BodyShort, i); }
            public bool Doji(int i) { return RealBody(i) <= Average(CandleSettingType.BodyDoji, i); }
            public bool VeryShortUpper(int i) { return UpperShadow(i) < Average(CandleSettingType.ShadowVeryShort, i); }
            public bool VeryShortLower(int i) { return LowerShadow(i) < Average(CandleSettingType.ShadowVeryShort, i); }
            public double Near(int i) { return Average(CandleSettingType.Near, i); }
            public double Far(int i) { return Average(CandleSettingType.Far, i); }
            public double Equal(int i) { return Average(CandleSettingType.Equal, i); }
        }

        /// <summary>Runs one pattern test over [startIdx, endIdx], from the first candle that has
        /// the candles before it that the pattern needs.</summary>
        private static RetCode Scan(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose,
            int candles, Func<Bars, int, int> test, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            outBegIdx = 0;
            outNBElement = 0;
            if (startIdx < 0)
                return RetCode.OutOfRangeStartIndex;
            if (endIdx < 0 || endIdx < startIdx)
                return RetCode.OutOfRangeEndIndex;
            if (inOpen == null || inHigh == null || inLow == null || inClose == null || outInteger == null)
                return RetCode.BadParam;

            // Only the bars the pattern itself spans are skipped here. TA-Lib's own lookback also
            // includes the longest averaging period among the candle settings a pattern uses; for
            // CdlDoji that is BodyDoji's 10 bars. So where TA-Lib's CdlDoji with startIdx 0
            // reports outBegIdx 10, this stub reports 0, and candles near the start are judged
            // against means of fewer bars.
            int lookback = candles - 1;
            if (startIdx < lookback)
                startIdx = lookback;
            if (startIdx > endIdx)
                return RetCode.Success;

            Bars bars = new Bars { Open = inOpen, High = inHigh, Low = inLow, Close = inClose };
            int outIdx = 0;
            for (int i = startIdx; i <= endIdx; i++)
                outInteger[outIdx++] = test(bars, i);
            outBegIdx = startIdx;
            outNBElement = outIdx;
            return RetCode.Success;
        }

        #endregion

        #region One-candle patterns

        public static RetCode CdlDoji(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 1,
                (b, i) => b.Doji(i) ? 100 : 0, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlDragonflyDoji(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 1,
                (b, i) => b.Doji(i) && b.VeryShortUpper(i) && !b.VeryShortLower(i) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlGravestoneDoji(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 1,
                (b, i) => b.Doji(i) && b.VeryShortLower(i) && !b.VeryShortUpper(i) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlLongLeggedDoji(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 1,
                (b, i) => b.Doji(i) && (b.LowerShadow(i) > b.Average(CandleSettingType.ShadowLong, i)
                                        || b.UpperShadow(i) > b.Average(CandleSettingType.ShadowLong, i)) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlRickshawMan(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 1, (b, i) =>
            {
                double middle = b.Low[i] + b.HighLowRange(i) / 2;
                return b.Doji(i)
                    && b.LowerShadow(i) > b.Average(CandleSettingType.ShadowLong, i)
                    && b.UpperShadow(i) > b.Average(CandleSettingType.ShadowLong, i)
                    && b.BodyBottom(i) <= middle + b.Near(i)
                    && b.BodyTop(i) >= middle - b.Near(i) ? 100 : 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        #endregion

        #region Two-candle patterns

        public static RetCode CdlHammer(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Short(i)
                          && b.LowerShadow(i) > b.Average(CandleSettingType.ShadowLong, i)
                          && b.VeryShortUpper(i)
                          && b.BodyBottom(i) <= b.Low[i - 1] + b.Near(i - 1) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlHangingMan(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Short(i)
                          && b.LowerShadow(i) > b.Average(CandleSettingType.ShadowLong, i)
                          && b.VeryShortUpper(i)
                          && b.BodyBottom(i) >= b.High[i - 1] - b.Near(i - 1) ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlInvertedHammer(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Short(i)
                          && b.UpperShadow(i) > b.Average(CandleSettingType.ShadowLong, i)
                          && b.VeryShortLower(i)
                          && b.RealBodyGapDown(i, i - 1) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlShootingStar(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Short(i)
                          && b.UpperShadow(i) > b.Average(CandleSettingType.ShadowLong, i)
                          && b.VeryShortLower(i)
                          && b.RealBodyGapUp(i, i - 1) ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlEngulfing(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2, (b, i) =>
            {
                if (b.White(i) && b.Black(i - 1) && b.Close[i] > b.Open[i - 1] && b.Open[i] < b.Close[i - 1])
                    return 100;
                if (b.Black(i) && b.White(i - 1) && b.Open[i] > b.Close[i - 1] && b.Close[i] < b.Open[i - 1])
                    return -100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlHarami(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Long(i - 1) && b.Short(i)
                          && b.BodyTop(i) < b.BodyTop(i - 1) && b.BodyBottom(i) > b.BodyBottom(i - 1)
                          ? -b.Color(i - 1) * 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlHaramiCross(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Long(i - 1) && b.Doji(i)
                          && b.BodyTop(i) < b.BodyTop(i - 1) && b.BodyBottom(i) > b.BodyBottom(i - 1)
                          ? -b.Color(i - 1) * 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlHomingPigeon(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Black(i - 1) && b.Black(i) && b.Long(i - 1) && b.Short(i)
                          && b.Open[i] < b.Open[i - 1] && b.Close[i] > b.Close[i - 1] ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlDojiStar(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Long(i - 1) && b.Doji(i)
                          && ((b.White(i - 1) && b.RealBodyGapUp(i, i - 1)) || (b.Black(i - 1) && b.RealBodyGapDown(i, i - 1)))
                          ? -b.Color(i - 1) * 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlDarkCloudCover(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, double optInPenetration, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.White(i - 1) && b.Long(i - 1) && b.Black(i)
                          && b.Open[i] > b.High[i - 1]
                          && b.Close[i] > b.Open[i - 1]
                          && b.Close[i] < b.Close[i - 1] - b.RealBody(i - 1) * optInPenetration ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlPiercing(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Black(i - 1) && b.Long(i - 1) && b.White(i) && b.Long(i)
                          && b.Open[i] < b.Low[i - 1]
                          && b.Close[i] < b.Open[i - 1]
                          && b.Close[i] > b.Close[i - 1] + b.RealBody(i - 1) * 0.5 ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlInNeck(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Black(i - 1) && b.Long(i - 1) && b.White(i)
                          && b.Open[i] < b.Low[i - 1]
                          && b.Close[i] <= b.Close[i - 1] + b.Equal(i - 1)
                          && b.Close[i] >= b.Close[i - 1] ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlOnNeck(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Black(i - 1) && b.Long(i - 1) && b.White(i)
                          && b.Open[i] < b.Low[i - 1]
                          && b.Close[i] <= b.Low[i - 1] + b.Equal(i - 1)
                          && b.Close[i] >= b.Low[i - 1] - b.Equal(i - 1) ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlThrusting(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Black(i - 1) && b.Long(i - 1) && b.White(i)
                          && b.Open[i] < b.Low[i - 1]
                          && b.Close[i] > b.Close[i - 1] + b.Equal(i - 1)
                          && b.Close[i] <= b.Close[i - 1] + b.RealBody(i - 1) * 0.5 ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlKicking(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2, (b, i) =>
            {
                bool marubozus = b.Long(i - 1) && b.Long(i)
                                 && b.VeryShortUpper(i - 1) && b.VeryShortLower(i - 1)
                                 && b.VeryShortUpper(i) && b.VeryShortLower(i)
                                 && b.Color(i - 1) == -b.Color(i);
                if (!marubozus)
                    return 0;
                if (b.Black(i - 1) && b.CandleGapUp(i, i - 1))
                    return 100;
                if (b.White(i - 1) && b.CandleGapDown(i, i - 1))
                    return -100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlMatchingLow(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Black(i - 1) && b.Black(i)
                          && Math.Abs(b.Close[i] - b.Close[i - 1]) <= b.Equal(i - 1) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlSeperatingLines(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 2,
                (b, i) => b.Color(i - 1) == -b.Color(i)
                          && Math.Abs(b.Open[i] - b.Open[i - 1]) <= b.Equal(i - 1)
                          && b.Long(i)
                          && ((b.White(i) && b.VeryShortLower(i)) || (b.Black(i) && b.VeryShortUpper(i)))
                          ? b.Color(i) * 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        #endregion

        #region Three-candle patterns

        public static RetCode Cdl2Crows(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.White(i - 2) && b.Long(i - 2)
                          && b.Black(i - 1) && b.RealBodyGapUp(i - 1, i - 2)
                          && b.Black(i)
                          && b.Open[i] < b.Open[i - 1] && b.Open[i] > b.Close[i - 1]
                          && b.Close[i] > b.Open[i - 2] && b.Close[i] < b.Close[i - 2] ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlUpsideGap2Crows(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.White(i - 2) && b.Long(i - 2)
                          && b.Black(i - 1) && b.Short(i - 1) && b.RealBodyGapUp(i - 1, i - 2)
                          && b.Black(i)
                          && b.Open[i] > b.Open[i - 1] && b.Close[i] < b.Close[i - 1]
                          && b.Close[i] > b.Close[i - 2] ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode Cdl3BlackCrows(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 4,
                (b, i) => b.White(i - 3)
                          && b.Black(i - 2) && b.VeryShortLower(i - 2)
                          && b.Black(i - 1) && b.VeryShortLower(i - 1)
                          && b.Black(i) && b.VeryShortLower(i)
                          && b.Open[i - 1] < b.Open[i - 2] && b.Open[i - 1] > b.Close[i - 2]
                          && b.Open[i] < b.Open[i - 1] && b.Open[i] > b.Close[i - 1]
                          && b.High[i - 3] > b.Close[i - 2]
                          && b.Close[i - 2] > b.Close[i - 1] && b.Close[i - 1] > b.Close[i] ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlIdentical3Crows(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Black(i - 2) && b.VeryShortLower(i - 2)
                          && b.Black(i - 1) && b.VeryShortLower(i - 1)
                          && b.Black(i) && b.VeryShortLower(i)
                          && b.Close[i - 2] > b.Close[i - 1] && b.Close[i - 1] > b.Close[i]
                          && Math.Abs(b.Open[i - 1] - b.Close[i - 2]) <= b.Equal(i - 2)
                          && Math.Abs(b.Open[i] - b.Close[i - 1]) <= b.Equal(i - 1) ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode Cdl3WhiteSoldiers(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.White(i - 2) && b.VeryShortUpper(i - 2)
                          && b.White(i - 1) && b.VeryShortUpper(i - 1)
                          && b.White(i) && b.VeryShortUpper(i)
                          && b.Close[i] > b.Close[i - 1] && b.Close[i - 1] > b.Close[i - 2]
                          && b.Open[i - 1] > b.Open[i - 2] && b.Open[i - 1] <= b.Close[i - 2] + b.Near(i - 2)
                          && b.Open[i] > b.Open[i - 1] && b.Open[i] <= b.Close[i - 1] + b.Near(i - 1)
                          && b.RealBody(i - 1) > b.RealBody(i - 2) - b.Far(i - 2)
                          && b.RealBody(i) > b.RealBody(i - 1) - b.Far(i - 1)
                          && !b.Short(i) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode Cdl3Inside(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Long(i - 2) && b.Short(i - 1)
                          && b.BodyTop(i - 1) < b.BodyTop(i - 2) && b.BodyBottom(i - 1) > b.BodyBottom(i - 2)
                          && ((b.White(i - 2) && b.Black(i) && b.Close[i] < b.Open[i - 2])
                              || (b.Black(i - 2) && b.White(i) && b.Close[i] > b.Open[i - 2]))
                          ? -b.Color(i - 2) * 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode Cdl3Outside(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3, (b, i) =>
            {
                if (b.White(i - 1) && b.Black(i - 2) && b.Close[i - 1] > b.Open[i - 2] && b.Open[i - 1] < b.Close[i - 2]
                    && b.Close[i] > b.Close[i - 1])
                    return 100;
                if (b.Black(i - 1) && b.White(i - 2) && b.Open[i - 1] > b.Close[i - 2] && b.Close[i - 1] < b.Open[i - 2]
                    && b.Close[i] < b.Close[i - 1])
                    return -100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode Cdl3StarsInSouth(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Black(i - 2) && b.Black(i - 1) && b.Black(i)
                          && b.Long(i - 2) && b.LowerShadow(i - 2) > b.Average(CandleSettingType.ShadowLong, i - 2)
                          && b.RealBody(i - 1) < b.RealBody(i - 2)
                          && b.Open[i - 1] > b.Close[i - 2] && b.Open[i - 1] <= b.High[i - 2]
                          && b.Low[i - 1] < b.Close[i - 2] && b.Low[i - 1] >= b.Low[i - 2]
                          && !b.VeryShortLower(i - 1)
                          && b.Short(i) && b.VeryShortLower(i) && b.VeryShortUpper(i)
                          && b.Low[i] > b.Low[i - 1] && b.High[i] < b.High[i - 1] ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlAbandonedBaby(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, double optInPenetration, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3, (b, i) =>
            {
                if (!(b.Long(i - 2) && b.Doji(i - 1) && !b.Short(i) && b.Color(i - 2) == -b.Color(i)))
                    return 0;
                if (b.White(i - 2) && b.Close[i] < b.Close[i - 2] - b.RealBody(i - 2) * optInPenetration
                    && b.CandleGapUp(i - 1, i - 2) && b.CandleGapDown(i, i - 1))
                    return -100;
                if (b.Black(i - 2) && b.Close[i] > b.Close[i - 2] + b.RealBody(i - 2) * optInPenetration
                    && b.CandleGapDown(i - 1, i - 2) && b.CandleGapUp(i, i - 1))
                    return 100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlAdvanceBlock(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3, (b, i) =>
            {
                bool rising = b.White(i - 2) && b.White(i - 1) && b.White(i)
                              && b.Close[i] > b.Close[i - 1] && b.Close[i - 1] > b.Close[i - 2]
                              && b.Open[i - 1] > b.Open[i - 2] && b.Open[i - 1] <= b.Close[i - 2] + b.Near(i - 2)
                              && b.Open[i] > b.Open[i - 1] && b.Open[i] <= b.Close[i - 1] + b.Near(i - 1)
                              && b.Long(i - 2)
                              && b.UpperShadow(i - 2) < b.Average(CandleSettingType.ShadowShort, i - 2);
                if (!rising)
                    return 0;
                double shadowShort1 = b.Average(CandleSettingType.ShadowShort, i - 1);
                double shadowShort0 = b.Average(CandleSettingType.ShadowShort, i);
                bool weakening =
                    (b.RealBody(i - 1) < b.RealBody(i - 2) - b.Far(i - 2) && b.RealBody(i) < b.RealBody(i - 1) + b.Near(i - 1))
                    || b.RealBody(i) < b.RealBody(i - 1) - b.Far(i - 1)
                    || (b.RealBody(i) < b.RealBody(i - 1) && b.RealBody(i - 1) < b.RealBody(i - 2)
                        && (b.UpperShadow(i) > shadowShort0 || b.UpperShadow(i - 1) > shadowShort1))
                    || (b.RealBody(i) < b.RealBody(i - 1) && b.UpperShadow(i) > b.Average(CandleSettingType.ShadowLong, i));
                return weakening ? -100 : 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlStalledPattern(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.White(i - 2) && b.White(i - 1) && b.White(i)
                          && b.Close[i] > b.Close[i - 1] && b.Close[i - 1] > b.Close[i - 2]
                          && b.Long(i - 2) && b.Long(i - 1) && b.VeryShortUpper(i - 1)
                          && b.Open[i - 1] > b.Open[i - 2] && b.Open[i - 1] <= b.Close[i - 2] + b.Near(i - 2)
                          && b.Short(i)
                          && b.Open[i] >= b.Close[i - 1] - b.RealBody(i) - b.Near(i - 1) ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlEveningStar(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, double optInPenetration, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.White(i - 2) && b.Long(i - 2)
                          && b.Short(i - 1) && b.RealBodyGapUp(i - 1, i - 2)
                          && b.Black(i) && !b.Short(i)
                          && b.Close[i] < b.Close[i - 2] - b.RealBody(i - 2) * optInPenetration ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlEveningDojiStar(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, double optInPenetration, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.White(i - 2) && b.Long(i - 2)
                          && b.Doji(i - 1) && b.RealBodyGapUp(i - 1, i - 2)
                          && b.Black(i) && !b.Short(i)
                          && b.Close[i] < b.Close[i - 2] - b.RealBody(i - 2) * optInPenetration ? -100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlMorningStar(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, double optInPenetration, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Black(i - 2) && b.Long(i - 2)
                          && b.Short(i - 1) && b.RealBodyGapDown(i - 1, i - 2)
                          && b.White(i) && !b.Short(i)
                          && b.Close[i] > b.Close[i - 2] + b.RealBody(i - 2) * optInPenetration ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlMorningDojiStar(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, double optInPenetration, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Black(i - 2) && b.Long(i - 2)
                          && b.Doji(i - 1) && b.RealBodyGapDown(i - 1, i - 2)
                          && b.White(i) && !b.Short(i)
                          && b.Close[i] > b.Close[i - 2] + b.RealBody(i - 2) * optInPenetration ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlGapSideSideWhite(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3, (b, i) =>
            {
                bool gapUp = b.RealBodyGapUp(i - 1, i - 2) && b.RealBodyGapUp(i, i - 2);
                bool gapDown = b.RealBodyGapDown(i - 1, i - 2) && b.RealBodyGapDown(i, i - 2);
                if (!(gapUp || gapDown) || !b.White(i - 1) || !b.White(i))
                    return 0;
                if (Math.Abs(b.RealBody(i) - b.RealBody(i - 1)) > b.Near(i - 1)
                    || Math.Abs(b.Open[i] - b.Open[i - 1]) > b.Equal(i - 1))
                    return 0;
                return gapUp ? 100 : -100;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlStickSandwhich(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Black(i - 2) && b.White(i - 1) && b.Black(i)
                          && b.Low[i - 1] > b.Close[i - 2]
                          && Math.Abs(b.Close[i] - b.Close[i - 2]) <= b.Equal(i - 2) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlTasukiGap(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3, (b, i) =>
            {
                bool sameSize = Math.Abs(b.RealBody(i - 1) - b.RealBody(i)) < b.Near(i - 1);
                if (b.RealBodyGapUp(i - 1, i - 2) && b.White(i - 1) && b.Black(i)
                    && b.Open[i] < b.Close[i - 1] && b.Open[i] > b.Open[i - 1]
                    && b.Close[i] < b.Open[i - 1] && b.Close[i] > b.BodyTop(i - 2) && sameSize)
                    return 100;
                if (b.RealBodyGapDown(i - 1, i - 2) && b.Black(i - 1) && b.White(i)
                    && b.Open[i] < b.Open[i - 1] && b.Open[i] > b.Close[i - 1]
                    && b.Close[i] > b.Open[i - 1] && b.Close[i] < b.BodyBottom(i - 2) && sameSize)
                    return -100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlTristar(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3, (b, i) =>
            {
                if (!(b.Doji(i - 2) && b.Doji(i - 1) && b.Doji(i)))
                    return 0;
                if (b.RealBodyGapUp(i - 1, i - 2) && b.BodyTop(i) < b.BodyTop(i - 1))
                    return -100;
                if (b.RealBodyGapDown(i - 1, i - 2) && b.BodyBottom(i) > b.BodyBottom(i - 1))
                    return 100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlUnique3River(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Black(i - 2) && b.Long(i - 2)
                          && b.Black(i - 1) && b.Close[i - 1] > b.Close[i - 2] && b.Open[i - 1] <= b.Open[i - 2]
                          && b.Low[i - 1] < b.Low[i - 2]
                          && b.White(i) && b.Short(i) && b.Open[i] > b.Low[i - 1] ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlXSideGap3Methods(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 3,
                (b, i) => b.Color(i - 2) == b.Color(i - 1) && b.Color(i) == -b.Color(i - 1)
                          && b.Open[i] < b.BodyTop(i - 1) && b.Open[i] > b.BodyBottom(i - 1)
                          && b.Close[i] < b.BodyTop(i - 2) && b.Close[i] > b.BodyBottom(i - 2)
                          && ((b.White(i - 2) && b.RealBodyGapUp(i - 1, i - 2))
                              || (b.Black(i - 2) && b.RealBodyGapDown(i - 1, i - 2)))
                          ? b.Color(i - 2) * 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        #endregion

        #region Four- and five-candle patterns

        public static RetCode Cdl3LineStrike(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 4, (b, i) =>
            {
                int color = b.Color(i - 3);
                if (b.Color(i - 2) != color || b.Color(i - 1) != color || b.Color(i) != -color)
                    return 0;
                bool opensWithin =
                    b.Open[i - 2] >= b.BodyBottom(i - 3) - b.Near(i - 3) && b.Open[i - 2] <= b.BodyTop(i - 3) + b.Near(i - 3)
                    && b.Open[i - 1] >= b.BodyBottom(i - 2) - b.Near(i - 2) && b.Open[i - 1] <= b.BodyTop(i - 2) + b.Near(i - 2);
                if (!opensWithin)
                    return 0;
                if (color == 1 && b.Close[i - 1] > b.Close[i - 2] && b.Close[i - 2] > b.Close[i - 3]
                    && b.Open[i] > b.Close[i - 1] && b.Close[i] < b.Open[i - 3])
                    return 100;
                if (color == -1 && b.Close[i - 1] < b.Close[i - 2] && b.Close[i - 2] < b.Close[i - 3]
                    && b.Open[i] < b.Close[i - 1] && b.Close[i] > b.Open[i - 3])
                    return -100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlConcealBabysWall(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 4,
                (b, i) => b.Black(i - 3) && b.Black(i - 2) && b.Black(i - 1) && b.Black(i)
                          && b.VeryShortLower(i - 3) && b.VeryShortUpper(i - 3)
                          && b.VeryShortLower(i - 2) && b.VeryShortUpper(i - 2)
                          && b.RealBodyGapDown(i - 1, i - 2)
                          && !b.VeryShortUpper(i - 1) && b.High[i - 1] > b.Close[i - 2]
                          && b.High[i] > b.High[i - 1] && b.Low[i] < b.Low[i - 1] ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlBreakaway(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 5, (b, i) =>
            {
                if (!(b.Long(i - 4) && b.Color(i - 4) == b.Color(i - 3) && b.Color(i - 3) == b.Color(i - 1)
                      && b.Color(i - 1) == -b.Color(i)))
                    return 0;
                if (b.Black(i - 4) && b.RealBodyGapDown(i - 3, i - 4)
                    && b.High[i - 2] < b.High[i - 3] && b.Low[i - 2] < b.Low[i - 3]
                    && b.High[i - 1] < b.High[i - 2] && b.Low[i - 1] < b.Low[i - 2]
                    && b.Close[i] > b.Open[i - 3] && b.Close[i] < b.Close[i - 4])
                    return 100;
                if (b.White(i - 4) && b.RealBodyGapUp(i - 3, i - 4)
                    && b.High[i - 2] > b.High[i - 3] && b.Low[i - 2] > b.Low[i - 3]
                    && b.High[i - 1] > b.High[i - 2] && b.Low[i - 1] > b.Low[i - 2]
                    && b.Close[i] < b.Open[i - 3] && b.Close[i] > b.Close[i - 4])
                    return -100;
                return 0;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlLadderBottom(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 5,
                (b, i) => b.Black(i - 4) && b.Black(i - 3) && b.Black(i - 2)
                          && b.Open[i - 4] > b.Open[i - 3] && b.Open[i - 3] > b.Open[i - 2]
                          && b.Close[i - 4] > b.Close[i - 3] && b.Close[i - 3] > b.Close[i - 2]
                          && b.Black(i - 1) && !b.VeryShortUpper(i - 1)
                          && b.White(i) && b.Open[i] > b.Open[i - 1] && b.Close[i] > b.High[i - 1] ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlMatHold(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, double optInPenetration, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 5,
                (b, i) => b.White(i - 4) && b.Long(i - 4)
                          && b.Black(i - 3) && b.Short(i - 3) && b.RealBodyGapUp(i - 3, i - 4)
                          && b.Short(i - 2) && b.Short(i - 1)
                          && b.White(i)
                          && b.BodyBottom(i - 2) < b.Close[i - 4] && b.BodyBottom(i - 1) < b.Close[i - 4]
                          && b.BodyBottom(i - 2) > b.Close[i - 4] - b.RealBody(i - 4) * optInPenetration
                          && b.BodyBottom(i - 1) > b.Close[i - 4] - b.RealBody(i - 4) * optInPenetration
                          && b.BodyTop(i - 2) < b.Open[i - 3] && b.BodyTop(i - 1) < b.BodyTop(i - 2)
                          && b.Open[i] > b.Close[i - 1]
                          && b.Close[i] > Math.Max(Math.Max(b.High[i - 3], b.High[i - 2]), b.High[i - 1]) ? 100 : 0,
                out outBegIdx, out outNBElement, outInteger);
        }

        public static RetCode CdlRiseFall3Methods(int startIdx, int endIdx, double[] inOpen, double[] inHigh, double[] inLow, double[] inClose, out int outBegIdx, out int outNBElement, int[] outInteger)
        {
            return Scan(startIdx, endIdx, inOpen, inHigh, inLow, inClose, 5, (b, i) =>
            {
                int color = b.Color(i - 4);
                if (!(b.Long(i - 4) && b.Short(i - 3) && b.Short(i - 2) && b.Short(i - 1) && b.Long(i)
                      && b.Color(i - 3) == -color && b.Color(i - 2) == -color && b.Color(i - 1) == -color
                      && b.Color(i) == color))
                    return 0;
                for (int k = i - 3; k <= i - 1; k++)
                    if (!(b.BodyBottom(k) < b.High[i - 4] && b.BodyTop(k) > b.Low[i - 4]))
                        return 0;
                if (b.Close[i - 2] * color >= b.Close[i - 3] * color || b.Close[i - 1] * color >= b.Close[i - 2] * color)
                    return 0;
                if (b.Open[i] * color <= b.Close[i - 1] * color || b.Close[i] * color <= b.Close[i - 4] * color)
                    return 0;
                return color * 100;
            }, out outBegIdx, out outNBElement, outInteger);
        }

        #endregion
    }
}
