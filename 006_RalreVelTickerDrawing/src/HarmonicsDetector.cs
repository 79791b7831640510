/*
 * Finds harmonic price patterns in a chart's date, high and low arrays, either around two points
 * placed on the chart or across a whole zigzag. FindABEQUALCD finds B between A and C and projects
 * D by repeating the A-B screen vector from C at four lengths; it names the result AB=CD only when
 * two ratio bands pass. FindXABCD clamps both points to candles and, from their order and prices,
 * runs either the CX search or the Cypher/Shark search. Each search finds the missing pivots,
 * builds candidates from the ratio constants, then looks for a D candle inside each candidate's
 * channel, or falls back to a projected or plain D. FindAllHarmonics sorts zigzag turning points
 * into highs and lows, passes pairs of them to FindXABCD through four builder methods, and keeps
 * the results that AcceptHarmonicMatch approves. Each search returns a Harmonic holding its
 * pivots, any channels and a match name, or null when the basic price order fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using System.Drawing;
using TickerChartLib;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Implement this class for detecting all kinds of Harmonics
    /// </summary>
    public static class HarmonicsDetector
    {
        /// <summary>
        /// Direction is chosen by each search from how its two input prices compare.
        /// AcceptHarmonicMatch reads it to decide whether lows or highs after C are checked against
        /// C's price.
        /// </summary>
        public enum HarmonicType
        {
            Bullish,
            Bearish
        }

        #region Channels Constants
        /// <summary>
        /// CalculateRatio(bPrice, aPrice, cPrice) must fall in this band, within the error margin,
        /// before either CX search looks for D. Failing it sends the search straight to the unnamed
        /// fallback D.
        /// </summary>
        public const double NORMAL_ABC_MIN_RATIO = 0.382;
        public const double NORMAL_ABC_MAX_RATIO = 0.886;

        /// <summary>
        /// Each pattern group below supplies three things: an XAB band tested in
        /// SearchForNormalXABCPattern, a single D ratio that becomes both MinDRatio and MaxDRatio,
        /// and a channel band that becomes LowerChannel and HigherChannel. Where MIN and MAX are
        /// equal, the only tolerance comes from the errorMargin argument passed to InRange. So ALT
        /// BAT, GRATLEY, BUTTERFLY and DEEP CRAB each accept one exact XAB level.
        /// </summary>
        public const double ALT_BAT_XAB_MIN_RATIO = 0.382;
        public const double ALT_BAT_XAB_MAX_RATIO = 0.382;
        public const double ALT_BAT_D_RATIO = 1.13;
        public const double ALT_BAT_CHANNEL_MIN_RATIO = 2.0;
        public const double ALT_BAT_CHANNEL_MAX_RATIO = 3.618;

        public const double BAT_XAB_MIN_RATIO = 0.382;
        public const double BAT_XAB_MAX_RATIO = 0.5;
        public const double BAT_D_RATIO = 0.886;
        public const double BAT_CHANNEL_MIN_RATIO = 1.618;
        public const double BAT_CHANNEL_MAX_RATIO = 2.618;

        public const double CRAB_XAB_MIN_RATIO = 0.382;
        public const double CRAB_XAB_MAX_RATIO = 0.618;
        public const double CRAB_D_RATIO = 1.618;
        public const double CRAB_CHANNEL_MIN_RATIO = 2.24;
        public const double CRAB_CHANNEL_MAX_RATIO = 3.618;

        public const double GRATLEY_XAB_MIN_RATIO = 0.618;
        public const double GRATLEY_XAB_MAX_RATIO = 0.618;
        public const double GRATLEY_D_RATIO = 0.768;
        public const double GRATLEY_CHANNEL_MIN_RATIO = 1.272;
        public const double GRATLEY_CHANNEL_MAX_RATIO = 1.618;

        public const double BUTTERFLY_XAB_MIN_RATIO = 0.786;
        public const double BUTTERFLY_XAB_MAX_RATIO = 0.786;
        public const double BUTTERFLY_D_RATIO = 1.272;
        public const double BUTTERFLY_CHANNEL_MIN_RATIO = 1.618;
        public const double BUTTERFLY_CHANNEL_MAX_RATIO = 2.24;

        public const double DEEP_CRAB_XAB_MIN_RATIO = 0.886;
        public const double DEEP_CRAB_XAB_MAX_RATIO = 0.886;
        public const double DEEP_CRAB_D_RATIO = 1.618;
        public const double DEEP_CRAB_CHANNEL_MIN_RATIO = 2.0;
        public const double DEEP_CRAB_CHANNEL_MAX_RATIO = 3.618;

        /// <summary>
        /// Of the XAB groups, only Cypher also has an ABC band. SearchForSharkCypherXABCPattern
        /// requires both its XAB and its ABC ratio before it offers CYPHER.
        /// </summary>
        public const double CYPHER_XAB_MIN_RATIO = 0.382;
        public const double CYPHER_XAB_MAX_RATIO = 0.618;
        public const double CYPHER_ABC_MIN_RATIO = 1.130;
        public const double CYPHER_ABC_MAX_RATIO = 1.410;
        public const double CYPHER_D_RATIO = 0.786;
        public const double CYPHER_CHANNEL_MIN_RATIO = 1.163;
        public const double CYPHER_CHANNEL_MAX_RATIO = 1.618;

        /// <summary>
        /// Shark has a D range rather than a single level, so it is built with the five-argument
        /// HarmonicMatch constructor. Its ABC band overlaps Cypher's from 1.13 to 1.41, so one
        /// shape can yield both names.
        /// </summary>
        public const double SHARK_ABC_MIN_RATIO = 1.13;
        public const double SHARK_ABC_MAX_RATIO = 1.618;
        public const double SHARK_XAB_MIN_RATIO = 0.244;
        public const double SHARK_XAB_MAX_RATIO = 0.618;
        public const double SHARK_D_MIN_RATIO = 0.886;
        public const double SHARK_D_MAX_RATIO = 1.13;
        public const double SHARK_CHANNEL_MIN_RATIO = 1.618;
        public const double SHARK_CHANNEL_MAX_RATIO = 2.24;

        /// <summary>
        /// Used only by the two AB=CD searches. The ABC band is checked on CalculateRatio(aPrice,
        /// bPrice, cPrice) and the BCD band on CalculateRatio(bPrice, cPrice, projected D price);
        /// both must pass, within the error margin, for the name AB=CD.
        /// </summary>
        public const double ABEQUALCD_ABC_MIN_RATION = 0.382;
        public const double ABEQUALCD_ABC_MAX_RATION = 0.886;
        public const double ABEQUALCD_BCD_MIN_RATION = 1.13;
        public const double ABEQUALCD_BCD_MAX_RATION = 2.618;
        #endregion

        /// <summary>
        /// Return value of FindAllHarmonics: the zigzag series it computed, together with every
        /// detection object it accepted, in the order found for each turning-point index.
        /// </summary>
        public class ZigCybenixHarmonics
        {
            /// <summary>
            /// FindAllHarmonics treats NaN entries as candles without a turning point. The array
            /// index of every other entry is used directly as a candle index into the chart's high,
            /// low and date arrays.
            /// </summary>
            public double[] ZigCybenix { get; set; }

            /// <summary>
            /// Each entry was given its Harmonic result and the two control points it was built
            /// from by one of the builder methods.
            /// </summary>
            public XABCDDetectionObject[] Harmonics { get; set; }

            public ZigCybenixHarmonics(double[] zigzag, XABCDDetectionObject[] harmonics)
            {
                ZigCybenix = zigzag;
                Harmonics = harmonics;
            }
        }

        /// <summary>
        /// A candidate pattern produced by the XAB searches. CalculateValueC turns the channel
        /// ratios into a price band along one leg, and the D ratios bound CalculateRatio for each D
        /// candidate. Name becomes MatchName for the first candidate that yields a D or an accepted
        /// projection.
        /// </summary>
        public class HarmonicMatch
        {
            public string Name { get; set; }

            /// <summary>
            /// Ratios along the A-C leg in the CX searches, or the B-X leg in the Cypher/Shark
            /// searches, that set D's allowed price band.
            /// </summary>
            public double LowerChannel { get; set; }
            
            public double HigherChannel { get; set; }
            
            /// <summary>
            /// Bounds for CalculateRatio of each D candidate. Their mean is also the ratio at which
            /// the projected D is placed.
            /// </summary>
            public double MinDRatio { get; set; }
            
            public double MaxDRatio { get; set; }


            /// <summary>
            /// Fixed-level form: MinDRatio and MaxDRatio are the same value, so D acceptance rests
            /// on the error margin alone.
            /// </summary>
            public HarmonicMatch(string name, double lowerChannel, double higherChannel, double dRatio)
            {
                Name = name;
                LowerChannel = lowerChannel;
                HigherChannel = higherChannel;
                MinDRatio = dRatio;
                MaxDRatio = dRatio;
            }

            /// <summary>
            /// Range form, used for SHARK, whose D ratio runs from 0.886 to 1.13. The projected D
            /// then sits at the midpoint, 1.008.
            /// </summary>
            public HarmonicMatch(string name, double lowerChannel, double higherChannel, double dMinRatio, double dMaxRatio)
            {
                Name = name;
                LowerChannel = lowerChannel;
                HigherChannel = higherChannel;
                MinDRatio = dMinRatio;
                MaxDRatio = dMaxRatio;
            }
        }

        /// <summary>
        /// The price band one candidate allows for D, kept on the result. Fields are filled in
        /// constructor order from the CalculateValueC results. The bullish searches pass the value
        /// computed from HigherChannel first, so which field holds which channel ratio depends on
        /// the search that built it.
        /// </summary>
        public class HarmonicChannel
        {
            public double LowerPrice { get; set; }

            public double HigherPrice { get; set; }
            
            /// <summary>
            /// The projected D price, taken along the other leg at the candidate's mean D ratio.
            /// When no D candle is found, the searches use it if it lies within LowerPrice and
            /// HigherPrice.
            /// </summary>
            public double FuturD { get; set; }
            
            public string HarmonicName { get; set; }
            
            public HarmonicChannel()
            {
            }

            public HarmonicChannel(double lowerPrice, double higherPrice, string harmonicName)
            {
                LowerPrice = lowerPrice;
                HigherPrice = higherPrice;
                HarmonicName = harmonicName;
                // Zero marks a channel with no projected D. Every search in this class uses the
                // four-argument form instead.
                FuturD = 0;
            }

            public HarmonicChannel(double lowerPrice, double higherPrice, string harmonicName, double futurd)
            {
                LowerPrice = lowerPrice;
                HigherPrice = higherPrice;
                HarmonicName = harmonicName;
                FuturD = futurd;
            }
        }

        /// <summary>
        /// Result of one search. Points holds five entries for the XABCD searches and four for
        /// AB=CD, with the pivots ordered by candle. The last slot starts as ObjectPoint.Empty and
        /// is later set to a found, projected or fallback D.
        /// </summary>
        public class Harmonic
        {
            /// <summary>
            /// The X of each point holds a date value taken from the date array, or from the chart
            /// conversion for AB=CD levels; the Y holds a price.
            /// </summary>
            public ObjectPoint[] Points { get; set; }
            
            /// <summary>
            /// Filled by the AB=CD searches with one {level percent, X, Y} entry per projected
            /// level.
            /// </summary>
            public List<double[]> Channels { get; set; }
            
            /// <summary>
            /// Every channel that passed the projected-D test, whether or not a D candle was found
            /// inside it. It is assigned only on the paths that also set a match name.
            /// </summary>
            public List<HarmonicChannel> HarmonicChannels { get; set; }
            
            /// <summary>
            /// Stays null unless a pattern name was reached. AcceptHarmonicMatch rejects results
            /// with a null or empty name, and AB=CD leaves it null when its ratio gates fail.
            /// </summary>
            public string MatchName { get; set; }
            
            public HarmonicType HarmonicType { get; set; }
            
            /// <summary>
            /// True only when a real D candle passed the ratio search. When false,
            /// AcceptHarmonicMatch requires D to be dated after the last candle with data.
            /// </summary>
            public bool IsDMatched { get; set; }
            
            public string ErrorResult { get; set; }

            /// <summary>
            /// The date of the search's anchor candle: the later input point for the CX and AB=CD
            /// searches, and A for the Cypher/Shark searches.
            /// </summary>
            public double Date { get; set; }
            
            public Harmonic(HarmonicType type, double date)
            {
                HarmonicType = type;
                Date = date;

                IsDMatched = false;

            }
        }

        #region AB=CD Detector

        /// <summary>
        /// Search for ABeqCD harmonics
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="chart"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static Harmonic FindABEQUALCD(ABeqCDDetectionObject bs, FormulaChart chart, ObjectPoint p1, ObjectPoint p2)
        {
            // The input points carry dates in X, and DateToIndex turns them into candle indexes.
            // Only A is then clamped at zero, and only C at the last candle.
            int aCandle = chart.DateToIndex(p1.X);
            int cCandle = chart.DateToIndex(p2.X);

            if (aCandle < 0)
                aCandle = 0;
            if (cCandle >= chart.DataProvider.Count)
                cCandle = chart.DataProvider.Count -1;

            // A must lie strictly before C. Equal or reversed candles return null.
            if (aCandle >= cCandle)
                return null;

            double aPrice = p1.Y;
            double cPrice = p2.Y;
            // When C is above A, the bearish search runs and looks for B as a high above both.
            // Otherwise the bullish search runs, and it returns null when the two prices are
            // equal, so flat input yields no result.
            if (aPrice < cPrice)
            {
                // Bearish
                return Find_ABeqCD_BearishCXHarmonic(bs, chart.DataProvider[CandlesManager.CONST_DATE],
                                                  chart.DataProvider[CandlesManager.CONST_HIGH],
                                                  chart.DataProvider[CandlesManager.CONST_LOW],
                                                  aCandle, aPrice,
                                                  cCandle, cPrice);

            }
            else
            {
                // Bullish
                return Find_ABeqCD_BullishCXHarmonic(bs, chart.DataProvider[CandlesManager.CONST_DATE],
                                                  chart.DataProvider[CandlesManager.CONST_HIGH],
                                                  chart.DataProvider[CandlesManager.CONST_LOW],
                                                  aCandle, aPrice,
                                                  cCandle, cPrice);
            }
        }
        #endregion

        #region XABCD Detector

        #region Public Methods

        /// <summary>
        /// Search for XABCD harmonics
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="chart"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static Harmonic FindXABCD(XABCDDetectionObject bs, FormulaChart chart, ObjectPoint p1, ObjectPoint p2)
        {
            // Both candles are clamped into the data range at both ends, so points placed beyond
            // either end still map to real candles.
            int xCandle = chart.DateToIndex(p1.X);
            int cCandle = chart.DateToIndex(p2.X);

            cCandle = Math.Max(0, (Math.Min(cCandle, chart.DataProvider.Count - 1)));
            xCandle = Math.Max(0, (Math.Min(xCandle, chart.DataProvider.Count - 1)));

            // When the first point lies after the second, the CX search runs. Arguments land by
            // position: p1's candle and price fill the callee's cCandle and cPrice, and p2's fill
            // its xCandle and xPrice. So inside the callee, X is the earlier point.
            if (xCandle > cCandle)
            {
                double bAPrice = p1.Y;
                double bCPrice = p2.Y;

                // p1 below p2 means the earlier point is higher, which the bearish CX search needs
                // (xPrice above cPrice). Equal prices go to the bullish search, which then returns
                // null.
                if (bAPrice < bCPrice)
                    return FindBearishCXHarmonic(bs, chart.DataProvider[CandlesManager.CONST_DATE],
                                                          chart.DataProvider[CandlesManager.CONST_HIGH],
                                                          chart.DataProvider[CandlesManager.CONST_LOW],
                                                          xCandle, bAPrice,
                                                          cCandle, bCPrice);
                else
                    return FindBullishCXHarmonic(bs, chart.DataProvider[CandlesManager.CONST_DATE],
                                                              chart.DataProvider[CandlesManager.CONST_HIGH],
                                                              chart.DataProvider[CandlesManager.CONST_LOW],
                                                              xCandle, bAPrice,
                                                              cCandle, bCPrice);
            }

            // From here p1 is at or before p2 and serves as A of the Cypher/Shark search, with p2
            // as its far point. Equal prices again fall to the bullish side, which rejects them.
            double xPrice = p1.Y;
            double cPrice = p2.Y;

            if (xPrice < cPrice)
            {
                // Bearish
                return FindBearishCypherdSharkHarmonic(bs, chart.DataProvider[CandlesManager.CONST_DATE],
                                                  chart.DataProvider[CandlesManager.CONST_HIGH],
                                                  chart.DataProvider[CandlesManager.CONST_LOW],
                                                  xCandle, xPrice,
                                                  cCandle, cPrice);
            }
            else
            {
                // Bullish
                return FindBullishCypherdSharkHarmonic(bs, chart.DataProvider[CandlesManager.CONST_DATE],
                                                 chart.DataProvider[CandlesManager.CONST_HIGH],
                                                 chart.DataProvider[CandlesManager.CONST_LOW],
                                                 xCandle, xPrice,
                                                 cCandle, cPrice);
            }
        }
        #endregion

        #region Find Results

        #region Bearish
        /// <summary>
        /// Search for the harmonic, 
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="date"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="cCandle"></param>
        /// <param name="cPrice"></param>
        /// <param name="xCandle"></param>
        /// <param name="xPrice"></param>
        /// <returns></returns>
        public static Harmonic FindBearishCXHarmonic(XABCDDetectionObject bs, double[] date, double[] high, double[] low,
                                                        int cCandle, double cPrice,
                                                        int xCandle, double xPrice)
        {
            // check basic requirements
            if (xPrice <= cPrice)
                return null;

            // Bearish CX search: X is the earlier, higher input and C the later one. A tolerance
            // of one percent of the X-C distance keeps pivots off the two input prices; for X=110
            // and C=100 it is 0.1. The low between them becomes the second point (bPrice), the
            // high after it the third (aPrice), and D is looked for after C.
            double offsetPrice = Math.Abs(xPrice - cPrice) * 0.01;
            // Takes the lowest low strictly between X and C that is below C and outside the
            // tolerance of both input prices. A result of -1 means no such candle and no pattern.
            int bCandle = CandlesSearchUtils.FindLowestCandleIndex(low, xCandle + 1, cCandle - 1,
                                                                    (candle, value) => value < cPrice && Math.Abs(value - xPrice) >= offsetPrice && Math.Abs(value - cPrice) >= offsetPrice);
            if (bCandle == -1)
                return null;

            double bPrice = low[bCandle];

            // Takes the highest high after that low and before C that is above both the low and C
            // but below X. This leaves the prices ordered X > aPrice > cPrice > bPrice.
            int aCandle = CandlesSearchUtils.FindHighestCandleIndex(high, bCandle + 1, cCandle - 1, 
                                                                    (candle, value) => value > bPrice && value > cPrice && value < xPrice && Math.Abs(value - bPrice) >= offsetPrice && Math.Abs(value - cPrice) >= offsetPrice);
            if (aCandle == -1)
                return null;

            double aPrice = high[aCandle];

            // Calcualte the ABCD D line's maximum right margin 
            int expectedPeakIndex = aCandle - xCandle;

            // The candle count from X to the third point (aCandle - xCandle) sizes every window
            // after C: the D search covers two windows, and the projection and fallback one. With
            // X at 10, the third point at 30 and C at 40, D is looked for from 40 to 80.
            // Candidates come from the X, low and high prices in candle order.
            HarmonicMatch[] matches = SearchForNormalXABCPattern(xPrice, bPrice, aPrice, bs.ErrorMargin);

            // The result carries C's date and keeps all four pivots even when no pattern is named.
            Harmonic result = new Harmonic(HarmonicType.Bearish, date[cCandle]);

            result.Points = new ObjectPoint[] { 
                            new ObjectPoint(date[xCandle], xPrice),
                            new ObjectPoint(date[bCandle], bPrice),
                            new ObjectPoint(date[aCandle], aPrice),
                            new ObjectPoint(date[cCandle], cPrice),
                            ObjectPoint.Empty}; // X---A---B--C--D

            // If there is no matches or fail into the matches as one
            if (ArrayUtils.IsNullOrEmptyArray(matches) || !CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(bPrice, aPrice, cPrice), NORMAL_ABC_MIN_RATIO, NORMAL_ABC_MAX_RATIO, bs.ErrorMargin))
            {
                // matches not found or it couldn't match the standard AB/BC fibonacci match levels
                // it should search for the D point in that case but within the immidiate 
                result.Points[4] = FindHighRandomD(high, date, cCandle, expectedPeakIndex, aPrice);
                // Early exit when there is no XAB candidate or the low-high-C ratio falls outside
                // the NORMAL ABC band. D is then the highest peak above aPrice within one window
                // after C, or Empty. MatchName stays null, so AcceptHarmonicMatch rejects this
                // result.
                return result;
            }

            // Each collection grows in candidate order: admitted channels here, and found D points
            // in dPoints below.
            List<HarmonicChannel> harmonicChannels = new List<HarmonicChannel>();
            List<double[]> channels = new List<double[]>();
            List<string> ds = new List<string>();
            List<ObjectPoint> dPoints = new List<ObjectPoint>();
            // Stays empty until a candidate finds a D. Later candidates with a D add points but
            // never replace the name, so the order from SearchForNormalXABCPattern decides which
            // name wins.
            string dMatch = string.Empty;

            // accepted
            // add the D point
            foreach (HarmonicMatch harmonic in matches)
            {
                // The channel prices come from CalculateValueC along the A-C leg at the
                // candidate's two channel ratios.
                double cToALowHLine = CandlesSearchUtils.CalculateValueC(aPrice, cPrice, harmonic.LowerChannel);
                double cToAHighHLine = CandlesSearchUtils.CalculateValueC(aPrice, cPrice, harmonic.HigherChannel);

                // Places the projected D along the X-to-low leg. This search averages MinDRatio,
                // MaxDRatio and the error margin, so a 0.886 level with margin 0.1 is projected at
                // (0.886 + 0.886 + 0.1) / 2 = 0.936.
                double cToBLine = CandlesSearchUtils.CalculateValueC(xPrice, bPrice, (harmonic.MinDRatio + harmonic.MaxDRatio + bs.ErrorMargin) / 2);

                // A candidate is admitted only if its projected D lies in its channel within the
                // margin. A rejected candidate adds neither a channel nor a D.
                if (CandlesSearchUtils.InRange(cToBLine, cToALowHLine, cToAHighHLine, bs.ErrorMargin))
                {
                    // accepted, search for the point D, 
                    int dCandle = CandlesSearchUtils.FindPeakUp(high, cCandle, Math.Min(cCandle + (expectedPeakIndex * 2), high.Length - 1), (candle, value) => value > aPrice && CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(xPrice, bPrice, value), harmonic.MinDRatio, harmonic.MaxDRatio, bs.ErrorMargin) && CandlesSearchUtils.InRange(value, cToALowHLine, cToAHighHLine, 0));

                    // if match exists, add the point
                    if (dCandle != -1)
                    {
                        // The D candle is a peak found from C within two windows, clamped to the
                        // last candle. It must rise above aPrice, give an X-low-D ratio in the D
                        // band within the margin, and lie inside the channel with no margin. Its
                        // high becomes the D price, dated at the first candle from C whose range
                        // straddles that price.
                        AddPointDToBeFirstPointThatMatchProjectedDLevel(date, high, low, cCandle, dCandle, dPoints, high[dCandle]);

                        // add this match to the list only if there is no other match for the pattern, and there is a match
                        if (string.IsNullOrEmpty(dMatch))
                        {
                            dMatch = harmonic.Name;

                            // set this point to be calculated with different drawing 
                            result.IsDMatched = true;
                        }
                    }

                    // Add the channel anyway
                    harmonicChannels.Add(new HarmonicChannel(cToALowHLine, cToAHighHLine, harmonic.Name, cToBLine));
                }
            }

            // No candidate produced a D candle. Fall back to a projection from the admitted
            // channels, or to a plain peak when no channel was admitted.
            if (dPoints.Count == 0)
            {
                // we have the channels and the potential match sets, set the result
                // 1) Channels
                if (harmonicChannels.Count > 0)
                {
                    int futureDCandle = -1;
                    double futureDPrice = double.NaN;
                    string harmonicName = string.Empty;
                    foreach (HarmonicChannel chann in harmonicChannels)
                    {
                        // This repeats, with the same arguments, the test that admitted each
                        // channel, so the first admitted channel is the one taken.
                        if (CandlesSearchUtils.InRange(chann.FuturD, chann.LowerPrice, chann.HigherPrice, bs.ErrorMargin))
                        {
                            futureDPrice = chann.FuturD;
                            harmonicName = chann.HarmonicName;
                            // The projected D candle sits a fraction of a window after C: the
                            // D-to-X price ratio, capped at 1, then truncated to a whole candle.
                            // With C at 40, a window of 20, D at 95 and X at 110: 40 + 20 × 0.8636
                            // = 57.27, so candle 57.
                            futureDCandle = (int)(cCandle + ((expectedPeakIndex) * Math.Min((futureDPrice / xPrice), 1)));
                            if (futureDCandle != -1)
                                break;
                        }
                    }

                    // A candle past the data end is clamped to the last date, so a far projection
                    // lands on the final candle. MatchName is set here, but IsDMatched stays
                    // false.
                    if (futureDCandle != -1 && !double.IsNaN(futureDPrice))
                    {
                        futureDCandle = Math.Min(futureDCandle, date.Length - 1);
                        result.HarmonicChannels = harmonicChannels;
                        result.Points[4] = new ObjectPoint(date[futureDCandle], futureDPrice);
                        result.MatchName = harmonicName;
                    }
                }
                else
                    // 2) No Channels were found, try to draw the line from the C point  to the second flip flop
                    result.Points[4] = FindHighRandomD(high, date, cCandle, expectedPeakIndex, aPrice);

                // If channels existed but none was taken, D stays ObjectPoint.Empty and no name is
                // set. With no channels at all, the plain peak above aPrice becomes D and the name
                // stays null.
                return result;
            }

            // 3) Found D with matching channels
            result.Points[4] = dPoints[0];
            // A real D was found. The first collected point becomes D, paired with the first
            // matching name, while HarmonicChannels keeps every admitted channel, including those
            // whose own D search failed.
            result.Channels = channels;
            result.MatchName = dMatch;
            result.HarmonicChannels = harmonicChannels;

            return result;
        }
        #endregion

        #region Bullish
        /// <summary>
        /// Search for the harmonic
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="date"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="cCandle"></param>
        /// <param name="cPrice"></param>
        /// <param name="xCandle"></param>
        /// <param name="xPrice"></param>
        /// <returns></returns>
        public static Harmonic FindBullishCXHarmonic(XABCDDetectionObject bs, double[] date, double[] high, double[] low,
                                                    int cCandle, double cPrice,
                                                    int xCandle, double xPrice)
        {
            // check basic requirements
            if (cPrice <= xPrice)
                return null;

            // Mirror of the bearish CX search for a rising shape: X is the earlier, lower input, C
            // must be above it, and the same one percent tolerance applies.
            double offsetPrice = Math.Abs(xPrice - cPrice) * 0.01;
            // Takes the highest high between X and C that is above C and outside the tolerance of
            // both input prices; it fills the second point (bPrice).
            int bCandle = CandlesSearchUtils.FindHighestCandleIndex(high, xCandle + 1, cCandle - 1,
                                                                    (candle, value) => value > cPrice && Math.Abs(value - xPrice) >= offsetPrice && Math.Abs(value - cPrice) >= offsetPrice);
            if (bCandle == -1)
                return null;

            double bPrice = high[bCandle];

            // Takes the lowest low after that high and before C that is below it and below C but
            // above X, leaving X < aPrice < cPrice < bPrice.
            int aCandle = CandlesSearchUtils.FindLowestCandleIndex(low, bCandle + 1, cCandle - 1,
                                                                    (candle, value) => value < bPrice && value < cPrice && value > xPrice && Math.Abs(value - bPrice) >= offsetPrice && Math.Abs(value - cPrice) >= offsetPrice);
            if (aCandle == -1)
                return null;

            double aPrice = low[aCandle];

            // Calcualte the ABCD D line's maximum right margin 
            int expectedPeakIndex = aCandle - xCandle;

            // The window is again aCandle - xCandle, but the D search below covers one and a half
            // windows instead of two.
            HarmonicMatch[] matches = SearchForNormalXABCPattern(xPrice, bPrice, aPrice, bs.ErrorMargin);

            Harmonic result = new Harmonic(HarmonicType.Bullish, date[cCandle]);

            result.Points = new ObjectPoint[] { 
                            new ObjectPoint(date[xCandle], xPrice),
                            new ObjectPoint(date[bCandle], bPrice),
                            new ObjectPoint(date[aCandle], aPrice),
                            new ObjectPoint(date[cCandle], cPrice),
                            ObjectPoint.Empty}; // X---A---B--C--D

            // If there is no matches or fail into the matches as one
            if (ArrayUtils.IsNullOrEmptyArray(matches) || !CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(bPrice, aPrice, cPrice), NORMAL_ABC_MIN_RATIO, NORMAL_ABC_MAX_RATIO, bs.ErrorMargin))
            {
                // matches not found or it couldn't match the standard AB/BC fibonacci match levels
                // it should search for the D point in that case but within the immidiate 
                result.Points[4] = FindLowRandomD(low, date, cCandle, expectedPeakIndex, aPrice);
                return result;
            }

            List<HarmonicChannel> harmonicChannels = new List<HarmonicChannel>();
            List<double[]> channels = new List<double[]>();
            List<string> ds = new List<string>();
            List<ObjectPoint> dPoints = new List<ObjectPoint>();
            string dSavedMatchedPattern = string.Empty;

            // accepted
            // add the D point
            foreach (HarmonicMatch harmonic in matches)
            {
                // The bounds use the ratios in the opposite order to the bearish search: the first
                // stored bound comes from HigherChannel, the second from LowerChannel.
                double cToALowHLine = CandlesSearchUtils.CalculateValueC(aPrice, cPrice, harmonic.HigherChannel);
                double cToAHighHLine = CandlesSearchUtils.CalculateValueC(aPrice, cPrice, harmonic.LowerChannel);
                // Here the projected D uses the plain midpoint of MinDRatio and MaxDRatio, with no
                // error margin added.
                double cToBLine = CandlesSearchUtils.CalculateValueC(xPrice, bPrice, (harmonic.MinDRatio + harmonic.MaxDRatio) / 2);

                if (CandlesSearchUtils.InRange(cToBLine, cToALowHLine, cToAHighHLine, bs.ErrorMargin))
                {
                    // accepted, search for the point D
                    int dCandle = CandlesSearchUtils.FindPeakDown(low, cCandle, Math.Min((int)(cCandle + expectedPeakIndex * 1.5f), low.Length - 1), (candle, value) => value < aPrice && CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(xPrice, bPrice, value), harmonic.MinDRatio, harmonic.MaxDRatio, bs.ErrorMargin) && CandlesSearchUtils.InRange(value, cToALowHLine, cToAHighHLine, 0));

                    // if match exists, add the point
                    if (dCandle != -1)
                    {
                        // The D candle is a trough from C within 1.5 windows, truncated and
                        // clamped; a window of 20 from C at 40 reaches 70. It must be below
                        // aPrice, give an X-high-D ratio in the D band, and lie inside the channel
                        // with no margin. Its low becomes the D price.
                        AddPointDToBeFirstPointThatMatchProjectedDLevel(date, high, low, cCandle, dCandle, dPoints, low[dCandle]);

                        // add this match to the list only if there is no other match for the pattern, and there is a match
                        if (string.IsNullOrEmpty(dSavedMatchedPattern))
                        {
                            dSavedMatchedPattern = harmonic.Name;

                            // set this point to be calculated with different drawing 
                            result.IsDMatched = true;
                        }
                    }

                    // Add the channel anyway
                    harmonicChannels.Add(new HarmonicChannel(cToALowHLine, cToAHighHLine, harmonic.Name, cToBLine));
                }
            }

            if (dPoints.Count == 0)
            {
                // we have the channels and the potential match sets, set the result
                // 1) Channels
                if (harmonicChannels.Count > 0)
                {
                    int futureDCandle = -1;
                    double futureDPrice = double.NaN;
                    string harmonicName = string.Empty;
                    foreach (HarmonicChannel chann in harmonicChannels)
                    {
                        if (CandlesSearchUtils.InRange(chann.FuturD, chann.LowerPrice, chann.HigherPrice, bs.ErrorMargin))
                        {
                            futureDPrice = chann.FuturD;
                            harmonicName = chann.HarmonicName;
                            // Same placement as the bearish side. Any projected D price at or
                            // above X's price puts D a full window after C.
                            futureDCandle = (int)(cCandle + ((expectedPeakIndex) * Math.Min((futureDPrice / xPrice), 1)));
                            if (futureDCandle != -1)
                                break;
                        }
                    }

                    if (futureDCandle != -1 && !double.IsNaN(futureDPrice))
                    {
                        futureDCandle = Math.Min(futureDCandle, date.Length - 1);
                        result.HarmonicChannels = harmonicChannels;
                        result.Points[4] = new ObjectPoint(date[futureDCandle], futureDPrice);
                        result.MatchName = harmonicName;
                    }
                }
                else
                    // 2) No Channels were found, try to draw the line from the C point  to the second flip flop
                    result.Points[4] = FindLowRandomD(low, date, cCandle, expectedPeakIndex, aPrice);


                // As on the bearish side: with channels but none taken, D stays Empty. With no
                // channels, D is the lowest trough below aPrice within one window after C.
                return result;
            }

            // 3) Found D with matching channels
            result.Points[4] = dPoints[0];
            // The first collected point becomes D, with the first matching name and every admitted
            // channel.
            result.Channels = channels;
            result.MatchName = dSavedMatchedPattern;
            result.HarmonicChannels = harmonicChannels;

            return result;
        }

        /// <summary>
        /// Seaches X-A and B-D for a match
        /// 
        /// </summary>
        /// <param name="dates"></param>
        /// <param name="highs"></param>
        /// <param name="lows"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        private static bool AcceptHarmonicMatch(double[] dates, double[] highs, double[] lows, Harmonic match)
        {
            // find the X index
            int lastSearchIndex = dates.Length - 1;
            // The last candle whose high is not NaN marks the end of real data. It bounds the scan
            // after C and is the date a projected D must pass.
            for (; lastSearchIndex > -1 && double.IsNaN(highs[lastSearchIndex]); lastSearchIndex--) ;

            // Null results are rejected before anything else is read.
            if (match == null)
                return false;

            // Unnamed results are rejected. A named result without a real D must also have D dated
            // strictly after that last data candle, compared as DateTime; a D on or before it
            // rejects the result.
            if (string.IsNullOrEmpty(match.MatchName))
                return false;

            // if d is match, we don't need to check any more
            if (!match.IsDMatched)
            {
                // checkif d was set and don't match
                if (DateTime.Compare(ConversionUtils.ParseOADate(match.Points[4].X), ConversionUtils.ParseOADate(dates[lastSearchIndex])) <= 0)
                    return false;
            }

            // Candles from C's date onward, up to D's date or the data end, must not break past C.
            // For bearish results no low may be under C's price, and for bullish results no high
            // may be over it. C's own candle is included and D's is not.
            bool start = false;
            for (int i = 0; i < dates.Length; i++)
            {
                // If end, exit the loop to check the result of the last point
                if (lastSearchIndex < i)
                    break;

                if (!start && match.Points[3].X == dates[i])
                    start = true;

                if (start)
                {
                    // All point between C and D
                    // checkif d was set and don't match
                    if (match.Points[4].X == dates[i])
                        break;

                    if (match.HarmonicType == HarmonicType.Bearish)
                    {
                        // if any low in the middle is < c point then we don't need to scan any more
                        if (lows[i] < match.Points[3].Y)
                            return false;
                    }
                    else
                    {
                        // if any high in the middle is > c point then we don't need to scan any more
                        if (match.Points[3].Y < highs[i])
                            return false;
                    }
                }
            }

            // Second pass: each of the five points is mapped to the first candle with an equal
            // date. The else-if chain maps at most one point per candle, so when two points share
            // a date only the first is mapped there.
            int aCandle, bCandle, cCandle, dCandle, tCandle;

            aCandle = bCandle = cCandle = dCandle = tCandle = -1;

            // max and min track the five point prices. hMax and hMin track the highs and lows of
            // the other candles from the first point until D's candle is reached.
            double max = double.MinValue;
            double min = double.MaxValue;
            double hMax = double.MinValue;
            double hMin = double.MaxValue;

            for (int i = 0; i < dates.Length; i++)
            {
                int type = -1;

                if (aCandle == -1 && match.Points[0].X == dates[i])
                {
                    aCandle = i;
                    type = 0;
                } // x
                else if (bCandle == -1 && match.Points[1].X == dates[i])
                {
                    bCandle = i;
                    type = 1;
                } // a
                else if (cCandle == -1 && match.Points[2].X == dates[i])
                {
                    cCandle = i;
                    type = 2; // b
                }
                else if (dCandle == -1 && match.Points[3].X == dates[i])
                {
                    dCandle = i;
                    type = 3; // c
                }
                else if (tCandle == -1 && match.Points[4].X == dates[i])
                {
                    tCandle = i;
                    type = 4;
                } // d

                if (type != -1)
                {
                    double pointValue = match.Points[type].Y;
                    if (max < pointValue)
                        max = pointValue;
                    if (pointValue < min)
                        min = pointValue;
                }
                else
                {
                    if (aCandle != -1 && tCandle == -1)
                    {
                        // inside
                        if (hMax < highs[i])
                            hMax = highs[i];
                        if (lows[i] < hMin)
                            hMin = lows[i];
                    }
                }
            }
            // xa counts candles from the first point to the third, and tb from the fourth to D.
            // Their ratio must lie between 0.2 and 5: xa = 30 with tb = 10 gives 3 and passes,
            // while tb = 200 gives 0.15 and fails.
            int xa = cCandle - aCandle;
            int tb = tCandle - cCandle;
            double ratio = (xa / (double)tb);

            // this is to eliminate too thin patters.
            if (ratio < 0.2 || ratio > 5.0)
                return false;

            // The points' price span must cover at least 90% of the span of the candles between
            // them. Points spanning 100 to 120 against in-between candles reaching 98 to 121 give
            // 20 / 23 ≈ 0.87 and are rejected.
            if ((max - min) / (hMax - hMin) < 0.9)
                return false;

            return true;
        }
        #endregion

        #endregion

        #region Internal Calculations Used to find Harmonics

        /// <summary>
        /// Search for the d point that is on the projection and make the line from c toward the d and 
        /// </summary>
        /// <param name="date"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="cCandle"></param>
        /// <param name="dCandle"></param>
        /// <param name="dPoints"></param>
        /// <param name="dLine"></param>
        static void AddPointDToBeFirstPointThatMatchProjectedDLevel(double[] date, double[] high, double[] low, int cCandle, int dCandle, List<ObjectPoint> dPoints, double dLine)
        {
            // Places D at the given price, dated at the first candle from cCandle (inclusive) to
            // dCandle (exclusive) whose high is strictly above and low strictly below that price;
            // if none is, dCandle's date is used. The point is appended to dPoints, whose first
            // entry later becomes the result's D. With D at 105 and candle 45 ranging from 103 to
            // 107, D is dated at candle 45.
            double value = dLine;

            // Looping until dCandle: which is the projection calculated point. from  that single point we can make flip flop extended
            double futureDDate = date[dCandle];
            for (int candle = cCandle; candle < dCandle; candle++)
            {
                if (high[candle] > value && low[candle] < value)
                {
                    futureDDate = date[candle];
                    break;
                }
            }

            dPoints.Add(new ObjectPoint(futureDDate, value));
        }

        /// <summary>
        /// Search for the highest peak after the start candle that is above the given price
        /// </summary>
        /// <param name="high"></param>
        /// <param name="date"></param>
        /// <param name="cCandle"></param>
        /// <param name="wing"></param>
        /// <param name="bPrice"></param>
        /// <returns></returns>
        private static ObjectPoint FindHighRandomD(double[] high, double[] date, int cCandle, int wing, double bPrice)
        {
            // Takes the highest peak above the threshold from cCandle through one window later,
            // clamped to the last date, and uses that peak's date and high as D. Returns
            // ObjectPoint.Empty when nothing qualifies. Callers pass the CX third point's price or
            // the Cypher/Shark B price as the threshold.
            int dCandle = CandlesSearchUtils.FindHighestPeakIndex(high, cCandle, Math.Min(cCandle + wing, date.Length - 1),
                                                                    (candle, value) => value > bPrice);
            if (dCandle != -1)
                return new ObjectPoint(date[dCandle], high[dCandle]);

            return ObjectPoint.Empty;
        }

        /// <summary>
        /// Search for the lowest peak after the start candle that is below the given price
        /// </summary>
        /// <param name="low"></param>
        /// <param name="date"></param>
        /// <param name="cCandle"></param>
        /// <param name="wing"></param>
        /// <param name="bPrice"></param>
        /// <returns></returns>
        private static ObjectPoint FindLowRandomD(double[] low, double[] date, int cCandle, int wing, double bPrice)
        {
            // Mirror of FindHighRandomD: takes the lowest trough below the threshold within one
            // window, or returns ObjectPoint.Empty.
            int dCandle = CandlesSearchUtils.FindLowestPeakIndex(low, cCandle, Math.Min(cCandle + wing, date.Length - 1),
                                                                    (candle, value) => value < bPrice);
            if (dCandle != -1)
                return new ObjectPoint(date[dCandle], low[dCandle]);

            return ObjectPoint.Empty;
        }

        #endregion

        #region XABCD Cypherd and Shark Detector

        #region Find Results
        #region Bearish
        /// <summary>
        /// Search for the harmonic, 
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="date"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="aCandle"></param>
        /// <param name="aPrice"></param>
        /// <param name="nCandle"></param>
        /// <param name="nPrice"></param>
        /// <returns></returns>
        public static Harmonic FindBearishCypherdSharkHarmonic(XABCDDetectionObject bs, double[] date, double[] high, double[] low,
                                                        int aCandle, double aPrice,
                                                        int nCandle, double nPrice)
        {
            // Bearish Cypher/Shark search, anchored on the earlier input A, with the later input
            // (nPrice) required above it. X is the lowest low after A, B the high between A and X,
            // and C a candle before A whose range holds nPrice. The pivots are stored as C, A, B,
            // X and D, in that candle order.
            if (nPrice <= aPrice)
                return null;

            // The tolerance is one percent of the distance between the two input prices, as in the
            // CX searches.
            double offsetPrice = Math.Abs(nPrice - aPrice) * 0.01;
            // X is the lowest low strictly between A and the far point that is below aPrice and
            // outside the tolerance of it.
            int xCandle = CandlesSearchUtils.FindLowestCandleIndex(low, aCandle + 1, nCandle - 1,
                                                                    (candle, value) => (value < aPrice && Math.Abs(value - aPrice) >= offsetPrice));
            if (xCandle == -1)
                return null;

            double xPrice = low[xCandle];

            // B is the highest high strictly between A and X that is above both, outside the
            // tolerance of each.
            int bCandle = CandlesSearchUtils.FindHighestCandleIndex(high, aCandle + 1, xCandle - 1,
                                                                    (candle, value) => (value > aPrice && value > xPrice && Math.Abs(value - aPrice) >= offsetPrice && Math.Abs(value - xPrice) >= offsetPrice));
            if (bCandle == -1)
                return null;

            double bPrice = high[bCandle];

            // The first window is the distance from A to the far point, and C is sought from A
            // back as far as two windows, clamped at zero. With A at 50 and the far point at 70,
            // the bounds run from 50 down to 10. C's high must top B, its low-high range must hold
            // nPrice within the margin, and it must be clear of A and X.
            int expectedPeakIndex = Math.Abs(aCandle - nCandle);
            int cCandle = CandlesSearchUtils.Find(high, aCandle, Math.Max(aCandle - (expectedPeakIndex * 2), 0),
                                                                    (candle, value) => value > bPrice && CandlesSearchUtils.InRange(nPrice, low[candle], high[candle], bs.ErrorMargin) && Math.Abs(value - aPrice) >= offsetPrice && Math.Abs(value - xPrice) >= offsetPrice);

            if (cCandle == -1)
                return null;

            double cPrice = high[cCandle];

            // Calcualte the ABCD D line's maximum right margin 
            expectedPeakIndex = bCandle - cCandle;

            // The window is re-measured as bCandle - cCandle and then sizes the D search (two
            // windows after X), the projection and the fallback. The candidate search gets the
            // prices in candle order C, A, B, X, which its parameters name x, a, b, c.
            HarmonicMatch[] matches = SearchForSharkCypherXABCPattern(cPrice, aPrice, bPrice, xPrice, bs.ErrorMargin);

            // The result carries A's date, the earlier input.
            Harmonic result = new Harmonic(HarmonicType.Bearish, date[aCandle]);

            result.Points = new ObjectPoint[] { 
                            new ObjectPoint(date[cCandle], cPrice),
                            new ObjectPoint(date[aCandle], aPrice),
                            new ObjectPoint(date[bCandle], bPrice),
                            new ObjectPoint(date[xCandle], xPrice),
                            ObjectPoint.Empty}; // X---A---B--C--D

            // If there is no matches or fail into the matches as one
            if (ArrayUtils.IsNullOrEmptyArray(matches))
            {
                // matches not found or it couldn't match the standard AB/BC fibonacci match levels
                // it should search for the D point in that case but within the immidiate 
                result.Points[4] = FindHighRandomD(high, date, xCandle, expectedPeakIndex, bPrice);
                // With no candidate, D is the highest peak above B's price within one window after
                // X, or Empty, and no name is set. Unlike the CX searches, no ABC band is checked
                // here.
                return result;
            }

            List<HarmonicChannel> harmonicChannels = new List<HarmonicChannel>();
            List<double[]> channels = new List<double[]>();
            List<string> ds = new List<string>();
            List<ObjectPoint> dPoints = new List<ObjectPoint>();
            string dMatch = string.Empty;

            // accepted
            // add the D point
            foreach (HarmonicMatch harmonic in matches)
            {
                // The channel is measured on the B-X leg and the projected D on the C-A leg, at
                // the mean D ratio; for SHARK that is (0.886 + 1.13) / 2 = 1.008.
                double xToBLowHLine = CandlesSearchUtils.CalculateValueC(bPrice, xPrice, harmonic.LowerChannel);
                double xToBHighHLine = CandlesSearchUtils.CalculateValueC(bPrice, xPrice, harmonic.HigherChannel);

                double cToALine = CandlesSearchUtils.CalculateValueC(cPrice, aPrice, (harmonic.MinDRatio + harmonic.MaxDRatio) / 2);

                if (CandlesSearchUtils.InRange(cToALine, xToBLowHLine, xToBHighHLine, bs.ErrorMargin))
                {
                    // accepted, search for the point D,
                    int dCandle = CandlesSearchUtils.FindPeakUp(high, xCandle, Math.Min(xCandle + (expectedPeakIndex * 2), high.Length - 1), (candle, value) => value > bPrice && CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(cPrice, aPrice, value), harmonic.MinDRatio, harmonic.MaxDRatio, bs.ErrorMargin) && CandlesSearchUtils.InRange(value, xToBLowHLine, xToBHighHLine, 0));

                    // if match exists, add the point
                    if (dCandle != -1)
                    {
                        // The D candle is a peak from X within two windows that is above B, gives
                        // a C-A-D ratio in the D band within the margin, and lies inside the
                        // channel with no margin. It is dated at the first candle from X that
                        // straddles it.
                        AddPointDToBeFirstPointThatMatchProjectedDLevel(date, high, low, xCandle, dCandle, dPoints, high[dCandle]);

                        // add this match to the list only if there is no other match for the pattern, and there is a match
                        if (string.IsNullOrEmpty(dMatch))
                        {
                            dMatch = harmonic.Name;

                            // set this point to be calculated with different drawing 
                            result.IsDMatched = true;
                        }
                    }

                    // Add the channel anyway
                    harmonicChannels.Add(new HarmonicChannel(xToBLowHLine, xToBHighHLine, harmonic.Name, cToALine));
                }
            }

            if (dPoints.Count == 0)
            {
                // we have the channels and the potential match sets, set the result
                // 1) Channels
                if (harmonicChannels.Count > 0)
                {
                    int futureDCandle = -1;
                    double futureDPrice = double.NaN;
                    string harmonicName = string.Empty;
                    foreach (HarmonicChannel chann in harmonicChannels)
                    {
                        if (CandlesSearchUtils.InRange(chann.FuturD, chann.LowerPrice, chann.HigherPrice, bs.ErrorMargin))
                        {
                            futureDPrice = chann.FuturD;
                            harmonicName = chann.HarmonicName;
                            // Placement is measured from X here, using the projected D price over
                            // C's price, capped at 1.
                            futureDCandle = (int)(xCandle + ((expectedPeakIndex) * Math.Min((futureDPrice / cPrice), 1)));
                            if (futureDCandle != -1)
                                break;
                        }
                    }

                    if (futureDCandle != -1 && !double.IsNaN(futureDPrice))
                    {
                        futureDCandle = Math.Min(futureDCandle, date.Length - 1);
                        result.HarmonicChannels = harmonicChannels;
                        result.Points[4] = new ObjectPoint(date[futureDCandle], futureDPrice);
                        result.MatchName = harmonicName;
                    }
                }
                else
                    // 2) No Channels were found, try to draw the line from the X point  to the second flip flop
                    result.Points[4] = FindHighRandomD(high, date, xCandle, expectedPeakIndex, bPrice);

                // With channels but no projection taken, D stays Empty. With no channels, D is the
                // highest peak above B after X.
                return result;
            }

            // 3) Found D with matching channels
            result.Points[4] = dPoints[0];
            result.Channels = channels;
            result.MatchName = dMatch;
            result.HarmonicChannels = harmonicChannels;

            return result;
        }


        /// <summary>
        /// Search for Shark || cypherd x-a-c in the . A-C-B
        /// </summary>
        /// <param name="x"></param>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="errormargin"></param>
        private static HarmonicMatch[] SearchForSharkCypherXABCPattern(double x, double a, double b, double c, double errormargin)
        {
            // Returns CYPHER, SHARK, both in that order, or an empty array. Each needs the ratio
            // of the first three prices in its XAB band and the ratio of the last three in its ABC
            // band, all within the margin.
            List<HarmonicMatch> matches = new List<HarmonicMatch>();
            double xab = CandlesSearchUtils.CalculateRatio(x, a, b);
            if (CandlesSearchUtils.InRange(xab, CYPHER_XAB_MIN_RATIO, CYPHER_XAB_MAX_RATIO, errormargin))
            {
                // x-a-b-c ABC
                if (CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(a, b, c), CYPHER_ABC_MIN_RATIO, CYPHER_ABC_MAX_RATIO, errormargin))
                {
                    matches.Add(new HarmonicMatch("CYPHER", CYPHER_CHANNEL_MIN_RATIO, CYPHER_CHANNEL_MAX_RATIO, CYPHER_D_RATIO));
                }
            }
            // shark
            if (CandlesSearchUtils.InRange(xab, SHARK_XAB_MIN_RATIO, CYPHER_XAB_MAX_RATIO, errormargin))
            {
                // x-a-b-c ABC
                if (CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(a, b, c), SHARK_ABC_MIN_RATIO, SHARK_ABC_MAX_RATIO, errormargin))
                {
                    // SHARK carries a D range, so its projected D ratio is the midpoint rather
                    // than either end.
                    matches.Add(new HarmonicMatch("SHARK", SHARK_CHANNEL_MIN_RATIO, SHARK_CHANNEL_MAX_RATIO, SHARK_D_MIN_RATIO, SHARK_D_MAX_RATIO));
                }
            }
            return matches.ToArray();
        }


        /// <summary>
        /// Search the possible matches of normal harmonics in the specified pattern
        /// </summary>
        /// <param name="x"></param>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="errormargin"></param>
        /// <returns></returns>
        private static HarmonicMatch[] SearchForNormalXABCPattern(double x, double a, double b, double errormargin)
        {
            // Each pattern is tested on its own, so overlapping XAB bands give several candidates:
            // an XAB ratio that InRange places inside both 0.382 to 0.5 and 0.382 to 0.618 yields
            // BAT and CRAB. The callers try candidates in this order (ALT BAT, BAT, CRAB, GRATLEY,
            // then BUTTERFLY or DEEP CRAB), which decides which name wins.
            List<HarmonicMatch> matches = new List<HarmonicMatch>();
            double xab = CandlesSearchUtils.CalculateRatio(x, a, b);

            if (CandlesSearchUtils.InRange(xab, ALT_BAT_XAB_MIN_RATIO, ALT_BAT_XAB_MAX_RATIO, errormargin))
            {
                matches.Add(new HarmonicMatch("ALT BAT", ALT_BAT_CHANNEL_MIN_RATIO, ALT_BAT_CHANNEL_MAX_RATIO, ALT_BAT_D_RATIO));
            }

            if (CandlesSearchUtils.InRange(xab, BAT_XAB_MIN_RATIO, BAT_XAB_MAX_RATIO, errormargin))
            {
                matches.Add(new HarmonicMatch("BAT", BAT_CHANNEL_MIN_RATIO, BAT_CHANNEL_MAX_RATIO, BAT_D_RATIO));
            }

            if (CandlesSearchUtils.InRange(xab, CRAB_XAB_MIN_RATIO, CRAB_XAB_MAX_RATIO, errormargin))
            {
                matches.Add(new HarmonicMatch("CRAB", CRAB_CHANNEL_MIN_RATIO, CRAB_CHANNEL_MAX_RATIO, CRAB_D_RATIO));
            }

            if (CandlesSearchUtils.InRange(xab, GRATLEY_XAB_MIN_RATIO, GRATLEY_XAB_MAX_RATIO, errormargin))
            {
                matches.Add(new HarmonicMatch("GRATLEY", GRATLEY_CHANNEL_MIN_RATIO, GRATLEY_CHANNEL_MAX_RATIO, GRATLEY_D_RATIO));
            }

            if (CandlesSearchUtils.InRange(xab, BUTTERFLY_XAB_MIN_RATIO, BUTTERFLY_XAB_MAX_RATIO, errormargin))
            {
                matches.Add(new HarmonicMatch("BUTTERFLY", BUTTERFLY_CHANNEL_MIN_RATIO, BUTTERFLY_CHANNEL_MAX_RATIO, BUTTERFLY_D_RATIO));
            }
            else if (CandlesSearchUtils.InRange(xab, DEEP_CRAB_XAB_MIN_RATIO, DEEP_CRAB_XAB_MAX_RATIO, errormargin))
            {
                // DEEP CRAB is reached only when BUTTERFLY fails its test, so the two are never
                // offered together.
                matches.Add(new HarmonicMatch("DEEP CRAB", DEEP_CRAB_CHANNEL_MIN_RATIO, DEEP_CRAB_CHANNEL_MAX_RATIO, DEEP_CRAB_D_RATIO));
            }

            return matches.ToArray();
        }
        #endregion

        #region Bullish
        /// <summary>
        /// Search for the harmonic
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="date"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="aCandle"></param>
        /// <param name="aPrice"></param>
        /// <param name="nCandle"></param>
        /// <param name="nPrice"></param>
        /// <returns></returns>
        public static Harmonic FindBullishCypherdSharkHarmonic(XABCDDetectionObject bs, double[] date, double[] high, double[] low,
                                                    int aCandle, double aPrice,
                                                    int nCandle, double nPrice)
        {
            // Mirror of the bearish Cypher/Shark search: the far point must be below A, X is the
            // highest high after A, and B is the lowest low between A and X. C is a trough found
            // from A back as far as two windows, below B, whose range holds nPrice. On this side,
            // C is only kept clear of A's price.
            if (nPrice >= aPrice)
                return null;

            double offsetPrice = Math.Abs(nPrice - aPrice) * 0.01;
            int xCandle = CandlesSearchUtils.FindHighestCandleIndex(high, aCandle + 1, nCandle - 1,
                                                                    (candle, value) => value > aPrice && Math.Abs(value - aPrice) >= offsetPrice);
            if (xCandle == -1)
                return null;

            double xPrice = high[xCandle];

            int bCandle = CandlesSearchUtils.FindLowestCandleIndex(low, aCandle + 1, xCandle - 1,
                                                                    (candle, value) => value < aPrice && value < xPrice && Math.Abs(value - aPrice) >= offsetPrice && Math.Abs(value - xPrice) >= offsetPrice);
            if (bCandle == -1)
                return null;

            double bPrice = low[bCandle];

            // Search for the C point
            int expectedPeakIndex = Math.Abs(aCandle - nCandle);
            int cCandle = CandlesSearchUtils.FindPeakDown(low, aCandle, Math.Max(aCandle - (expectedPeakIndex * 2), 0),
                                                                    (candle, value) => value < bPrice && CandlesSearchUtils.InRange(nPrice, low[candle], high[candle], bs.ErrorMargin) &&
                                                                        Math.Abs(value - aPrice) >= offsetPrice);
            if (cCandle == -1)
                return null;

            double cPrice = low[cCandle];

            // Calcualte the ABCD D line's maximum right margin 
            expectedPeakIndex = Math.Abs(aCandle - cCandle);

            // Here the D window is the A-to-C distance, |aCandle - cCandle|, rather than the
            // B-to-C distance used on the bearish side.
            HarmonicMatch[] matches = SearchForSharkCypherXABCPattern(cPrice, aPrice, bPrice, xPrice, bs.ErrorMargin);

            Harmonic result = new Harmonic(HarmonicType.Bullish, date[aCandle]);

            result.Points = new ObjectPoint[] { 
                            new ObjectPoint(date[cCandle], cPrice),
                            new ObjectPoint(date[aCandle], aPrice),
                            new ObjectPoint(date[bCandle], bPrice),
                            new ObjectPoint(date[xCandle], xPrice),
                            ObjectPoint.Empty}; // X---A---B--C--D

            // If there is no matches or fail into the matches as one
            if (ArrayUtils.IsNullOrEmptyArray(matches))
            {
                // matches not found or it couldn't match the standard AB/BC fibonacci match levels
                // it should search for the D point in that case but within the immidiate 
                result.Points[4] = FindLowRandomD(low, date, xCandle, expectedPeakIndex, bPrice);
                return result;
            }

            List<HarmonicChannel> harmonicChannels = new List<HarmonicChannel>();
            List<double[]> channels = new List<double[]>();
            List<string> ds = new List<string>();
            List<ObjectPoint> dPoints = new List<ObjectPoint>();
            string dSavedMatchedPattern = string.Empty;

            // accepted
            // add the D point
            foreach (HarmonicMatch harmonic in matches)
            {
                // The bounds are built with the HigherChannel value first. The same order is used
                // in the admission test, the D search and the stored channel.
                double xToBHighHLine = CandlesSearchUtils.CalculateValueC(bPrice, xPrice, harmonic.HigherChannel);
                double xToBLowHLine = CandlesSearchUtils.CalculateValueC(bPrice, xPrice, harmonic.LowerChannel);
                double cToALine = CandlesSearchUtils.CalculateValueC(cPrice, aPrice, (harmonic.MinDRatio + harmonic.MaxDRatio) / 2);

                if (CandlesSearchUtils.InRange(cToALine, xToBHighHLine, xToBLowHLine, bs.ErrorMargin))
                {
                    // accepted, search for the point D
                    int dCandle = CandlesSearchUtils.FindPeakDown(low, xCandle, Math.Min(xCandle + (expectedPeakIndex * 2), low.Length - 1), (candle, value) => value < bPrice &&
                        CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(cPrice, aPrice, value), harmonic.MinDRatio, harmonic.MaxDRatio, bs.ErrorMargin) && CandlesSearchUtils.InRange(value, xToBHighHLine, xToBLowHLine, 0));

                    // if match exists, add the point
                    if (dCandle != -1)
                    {
                        // The D candle is a trough from X within two windows that is below B,
                        // gives a C-A-D ratio in the D band, and lies inside the channel with no
                        // margin. Its low becomes the D price.
                        AddPointDToBeFirstPointThatMatchProjectedDLevel(date, high, low, xCandle, dCandle, dPoints, low[dCandle]);

                        // add this match to the list only if there is no other match for the pattern, and there is a match
                        if (string.IsNullOrEmpty(dSavedMatchedPattern))
                        {
                            dSavedMatchedPattern = harmonic.Name;

                            // set this point to be calculated with different drawing 
                            result.IsDMatched = true;
                        }
                    }

                    // Add the channel anyway
                    harmonicChannels.Add(new HarmonicChannel(xToBHighHLine, xToBLowHLine, harmonic.Name, cToALine));
                }
            }

            if (dPoints.Count == 0)
            {
                // we have the channels and the potential match sets, set the result
                // 1) Channels
                if (harmonicChannels.Count > 0)
                {
                    int futureDCandle = -1;
                    double futureDPrice = double.NaN;
                    string harmonicName = string.Empty;
                    foreach (HarmonicChannel chann in harmonicChannels)
                    {
                        if (CandlesSearchUtils.InRange(chann.FuturD, chann.LowerPrice, chann.HigherPrice, bs.ErrorMargin))
                        {
                            futureDPrice = chann.FuturD;
                            harmonicName = chann.HarmonicName;
                            // Placement is measured from X, using the projected D price over C's
                            // price, capped at 1; any ratio of 1 or more gives a full window.
                            futureDCandle = (int)(xCandle + ((expectedPeakIndex) * Math.Min((futureDPrice / cPrice), 1)));
                            if (futureDCandle != -1)
                                break;
                        }
                    }

                    if (futureDCandle != -1 && !double.IsNaN(futureDPrice))
                    {
                        futureDCandle = Math.Min(futureDCandle, date.Length - 1);
                        result.HarmonicChannels = harmonicChannels;
                        result.Points[4] = new ObjectPoint(date[futureDCandle], futureDPrice);
                        result.MatchName = harmonicName;
                    }
                }
                else
                    // 2) No Channels were found, try to draw the line from the X point  to the second flip flop
                    result.Points[4] = FindLowRandomD(low, date, xCandle, expectedPeakIndex, bPrice);


                // With channels but no projection taken, D stays Empty. With no channels, D is the
                // lowest trough below B after X.
                return result;
            }

            // 3) Found D with matching channels
            result.Points[4] = dPoints[0];
            result.Channels = channels;
            result.MatchName = dSavedMatchedPattern;
            result.HarmonicChannels = harmonicChannels;

            return result;
        }
        #endregion

        #region internal methods
        private static int GetBearishOffset(int i, List<int> lows, List<int> highs, double[] date)
        {
            // Returns 1 when the i-th low is not later than the i-th high, otherwise 0; NaN dates
            // also give 1, because the negated comparison is then true. The bearish builders
            // subtract it from the index of the high they start from.
            return !(date[lows[i]] > date[highs[i]]) ? 1 : 0;
        }

        private static int GetBullishOffset(int i, List<int> lows, List<int> highs, double[] date)
        {
            // Returns 1 when the i-th high is not later than the i-th low, otherwise 0. The
            // bullish builders subtract it from the index of the low they start from.
            return !(date[highs[i]] > date[lows[i]]) ? 1 : 0;
        }
        #endregion
        /// <summary>
        /// Checks the match bearish only
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="area"></param>
        /// <param name="i"></param>
        /// <param name="lows"></param>
        /// <param name="highs"></param>
        /// <param name="low"></param>
        /// <param name="high"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static XABCDDetectionObject FindHarmonicsBearishSharkXABCD(FormulaChart chart,
                                                    FormulaArea area,
                                                    int i, List<int> lows, List<int> highs,
                                                    double[] low, double[] high, double[] date)
        {
            // The low at index i is paired with two entries of the highs list: the one at i minus
            // the offset and the one two entries later. Both must exist.
            int addedOffset = GetBearishOffset(i, lows, highs, date);
            int prevLeftPoint = i - addedOffset;
            int prevRightPoint = i + 2 - addedOffset;

            if (prevLeftPoint >= 0 && prevRightPoint < highs.Count)
            {
                int prevLCandle = highs[prevLeftPoint];
                int prevRCandle = highs[prevRightPoint];
                int candle = lows[i];

                // As the names are used here, the prevH values are the low's price and date. The
                // second control point takes its price from the left high but its date from the
                // right high.
                double prevHPrice = low[candle];
                double prevHDate = date[candle];

                double prevLPrice = high[prevLCandle];
                double prevLDate = date[prevRCandle];

                // Can't be the same values
                if (prevLPrice < prevHPrice)
                    return null;

                // A high price under the low's price has already ended the check. The detection
                // object is created here and handed to FindXABCD, whose searches read its
                // ErrorMargin before any field below is set.
                XABCDDetectionObject dobj = new XABCDDetectionObject();

                Harmonic match = FindXABCD(dobj,
                    chart,
                    new ObjectPoint(prevHDate, prevHPrice),
                    new ObjectPoint(prevLDate, prevLPrice));
                // Only accepted results are kept. The object gets the area ID, InitPF runs, and
                // the two points given to FindXABCD plus the result are attached; otherwise the
                // method returns null.
                if (AcceptHarmonicMatch(date, high, low, match))
                {
                    dobj.AreaID = area.AreaID;
                    dobj.InitPF();
                    dobj.ControlPoints = new ObjectPoint[]{new ObjectPoint(prevHDate, prevHPrice),
                                                    new ObjectPoint(prevLDate, prevLPrice)};
                    dobj.Harmonic = match;
                    return dobj;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the match bullish only
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="area"></param>
        /// <param name="i"></param>
        /// <param name="lows"></param>
        /// <param name="highs"></param>
        /// <param name="low"></param>
        /// <param name="high"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static XABCDDetectionObject FindHarmonicsBullishSharkXABCD(FormulaChart chart,
                                                            FormulaArea area,
                                                            int i, List<int> lows, List<int> highs,
                                                            double[] low, double[] high, double[] date)
        {
            // The high at index i is paired with two entries of the lows list: the one at i minus
            // the bullish offset and the one two entries later.
            int addedOffset = GetBullishOffset(i, lows, highs, date);
            int prevLeftPoint = i - addedOffset;
            int prevRightPoint = i + 2 - addedOffset;

            if (prevLeftPoint >= 0 && prevRightPoint < lows.Count)
            {
                int prevLCandle = lows[prevLeftPoint];
                int prevRCandle = lows[prevRightPoint];
                int candle = highs[i];

                // The prevH values are the high's price and date. The low control point takes its
                // price from the left low but its date from the right low.
                double prevHPrice = high[candle];
                double prevHDate = date[candle];

                double prevLPrice = low[prevLCandle];
                double prevLDate = date[prevRCandle];

                // Can't be the same values
                if (prevLPrice > prevHPrice)
                    return null;

                // A low above the high has already ended the check. Acceptance and attachment
                // follow the bearish Shark builder.
                XABCDDetectionObject dobj = new XABCDDetectionObject();

                Harmonic match = FindXABCD(dobj,
                    chart,
                    new ObjectPoint(prevHDate, prevHPrice),
                    new ObjectPoint(prevLDate, prevLPrice));
                if (AcceptHarmonicMatch(date, high, low, match))
                {
                    dobj.AreaID = area.AreaID;
                    dobj.InitPF();
                    dobj.ControlPoints = new ObjectPoint[]{new ObjectPoint(prevHDate, prevHPrice),
                                                    new ObjectPoint(prevLDate, prevLPrice)};
                    dobj.Harmonic = match;
                    return dobj;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the match bullish only
        /// </summary>
        /// <param name="area"></param>
        /// <param name="i"></param>
        /// <param name="lows"></param>
        /// <param name="highs"></param>
        /// <param name="low"></param>
        /// <param name="high"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static XABCDDetectionObject FindHarmonicsBullishXABCD(FormulaChart chart,
                                                    FormulaArea area,
                                                    int i, List<int> lows, List<int> highs,
                                                    double[] low, double[] high, double[] date, int adjustement)
        {
            // The low is taken from further back in the lows list, at i minus adjustement minus
            // the offset, and paired with the i-th high.
            int addedOffset = GetBullishOffset(i, lows, highs, date);
            int prevLeftPoint = i - adjustement - addedOffset;

            if (prevLeftPoint >= 0)
            {
                int prevLCandle = highs[i];
                int prevHCandle = lows[prevLeftPoint];

                // As the names are used here, the prevH values belong to the low and the prevL
                // values to the high.
                double prevHPrice = low[prevHCandle];
                double prevHDate = date[prevHCandle];

                double prevLPrice = high[prevLCandle];
                double prevLDate = date[prevLCandle];

                // Can't be the same values
                if (prevHPrice > prevLPrice)
                    return null;

                // adjustement
                for (int index = 1; index <= adjustement; index++)
                {
                    // The chosen low must not be above any of the next adjustement lows. The last
                    // index checked is i minus the offset, which stays within the lows list
                    // because i is below its count.
                    if (prevHPrice > low[lows[prevLeftPoint + index]])
                        return null;
                }


                XABCDDetectionObject dobj = new XABCDDetectionObject();

                // FindXABCD gets the high as its first point and the low as its second.
                Harmonic match = FindXABCD(dobj,
                    chart,
                    new ObjectPoint(prevLDate, prevLPrice),
                    new ObjectPoint(prevHDate, prevHPrice));
                if (AcceptHarmonicMatch(date, high, low, match))
                {
                    dobj.AreaID = area.AreaID;
                    dobj.InitPF();
                    dobj.ControlPoints = new ObjectPoint[]{new ObjectPoint(prevLDate, prevLPrice),
                                                    new ObjectPoint(prevHDate, prevHPrice)};
                    dobj.Harmonic = match;
                    return dobj;
                }
            }
            return null;
        }


        /// <summary>
        /// Checks the match bearish only
        /// </summary>
        /// <param name="area"></param>
        /// <param name="i"></param>
        /// <param name="lows"></param>
        /// <param name="highs"></param>
        /// <param name="low"></param>
        /// <param name="high"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static XABCDDetectionObject FindHarmonicsBearishXABCD(FormulaChart chart,
                                                    FormulaArea area,
                                                    int i, List<int> lows, List<int> highs,
                                                    double[] low, double[] high, double[] date, int adjustement)
        {
            // The high is taken from further back in the highs list, at i minus adjustement minus
            // the offset, and paired with the i-th low.
            int addedOffset = GetBearishOffset(i, lows, highs, date);
            int prevLeftPoint = i - adjustement - addedOffset;

            if (prevLeftPoint >= 0)
            {
                int prevLCandle = highs[prevLeftPoint];
                int prevHCandle = lows[i];

                double prevHPrice = low[prevHCandle];
                double prevHDate = date[prevHCandle];

                double prevLPrice = high[prevLCandle];
                double prevLDate = date[prevLCandle];

                // Can't be the same values
                if (prevLPrice < prevHPrice)
                    return null;

                // adjustement
                for (int index = 1; index <= adjustement; index++)
                {
                    // The chosen high must not be under any of the next adjustement highs. The
                    // indexes end at i minus the offset, inside the highs list.
                    if (prevLPrice < high[highs[prevLeftPoint + index]])
                        return null;
                }

                XABCDDetectionObject dobj = new XABCDDetectionObject();

                // FindXABCD gets the low as its first point and the high as its second.
                Harmonic match = FindXABCD(dobj,
                    chart,
                    new ObjectPoint(prevHDate, prevHPrice),
                    new ObjectPoint(prevLDate, prevLPrice));
                if (AcceptHarmonicMatch(date, high, low, match))
                {
                    // The area ID recorded here comes from chart.MainArea.
                    dobj.AreaID = chart.MainArea.AreaID;
                    dobj.InitPF();
                    dobj.ControlPoints = new ObjectPoint[]{new ObjectPoint(prevHDate, prevHPrice),
                                                    new ObjectPoint(prevLDate, prevLPrice)};
                    dobj.Harmonic = match;
                    return dobj;
                }
            }
            return null;
        }

        #endregion

        #endregion

        #endregion


        /// <summary>
        /// Find harmonics XABCD objects
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="area"></param>
        /// <param name="zigzag"></param>
        /// <returns></returns>
        public static ZigCybenixHarmonics FindAllHarmonics(FormulaChart chart, FormulaArea area, double zigzag = 5)
        {
            // Runs the ZIG formula on the chart's data with the given percent. The percent is
            // written into the formula's parameter as text and also passed to OrgZig.
            FML.ZIG zigzagFormula = new FML.ZIG();
            zigzagFormula.DataProvider = chart.DataProvider;
            zigzagFormula.Params[FML.ZIG.CONST_PARAM_PERCENT].Value = zigzag.ToString();

            double[] zigzags = zigzagFormula.OrgZig(Statics.TrimFormula(zigzagFormula.L), Statics.TrimFormula(zigzagFormula.H), zigzag).Data;

            // Check if the number of the zigs is enough
            if (zigzags.Length == 0)
                return null;

            // Flip-Flops indices will be searched according to the zigzags
            double firstZig = zigzags[0];

            // First loop, Classify the waves
            // Map ZigZags
            List<int> lows = new List<int>();
            List<int> highs = new List<int>();

            // Each non-NaN entry after the first is compared with the previous non-NaN value,
            // seeded by entry 0. A rise files its index under highs, and anything else, an equal
            // value included, under lows. Index 0 is never filed.
            for (int z = 1; z < zigzags.Length; z++)
            {
                if (!double.IsNaN(zigzags[z]))
                {
                    {
                        if (zigzags[z] > firstZig)
                            highs.Add(z);
                        else
                            lows.Add(z);
                    }

                    firstZig = zigzags[z];
                }
            }

            double[] highData = chart.DataProvider[CandlesManager.CONST_HIGH];
            double[] lowData = chart.DataProvider[CandlesManager.CONST_LOW];
            double[] dateData = chart.DataProvider[CandlesManager.CONST_DATE];

            List<XABCDDetectionObject> objs = new List<XABCDDetectionObject>();

            // Every index present in both lists is tried. The bearish and then the bullish XABCD
            // builders each try adjustements 1 to 6 and keep only the first accepted one, and each
            // Shark builder runs once, so one index can add up to four objects. If adjustements 1
            // and 2 fail and 3 is accepted, 4 to 6 are not tried for that direction.
            for (int i = 0; i < Math.Min(lows.Count, highs.Count); i++)
            {
                XABCDDetectionObject dobj = null;
                // BEARISH XABCD
                for (int adjustement = 1; adjustement <= 6; adjustement++)
                {
                    dobj = FindHarmonicsBearishXABCD(chart, area, i, lows, highs, lowData, highData, dateData, adjustement);
                    if (dobj != null)
                    {
                        objs.Add(dobj);
                        break;
                    }
                }

                // BULLISH XABCD
                for (int adjustement = 1; adjustement <= 6; adjustement++)
                {
                    dobj = FindHarmonicsBullishXABCD(chart, area, i, lows, highs, lowData, highData, dateData, adjustement);

                    if (dobj != null)
                    {
                        objs.Add(dobj);
                        break;
                    }
                }

                // bEARISH CYPHERD
                dobj = FindHarmonicsBearishSharkXABCD(chart, area, i, lows, highs, lowData, highData, dateData);
                if (dobj != null)
                    objs.Add(dobj);

                // bULLISH CYPHERD
                dobj = FindHarmonicsBullishSharkXABCD(chart, area, i, lows, highs, lowData, highData, dateData);
                if (dobj != null)
                    objs.Add(dobj);

            }


            // The zigzag is returned with the results even when nothing was accepted.
            return new ZigCybenixHarmonics(zigzags, objs.ToArray());
        }


        #region ABEQUALCD

        /// <summary>
        /// Search for the harmonic
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="date"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="aCandle"></param>
        /// <param name="aPrice"></param>
        /// <param name="cCandle"></param>
        /// <param name="cPrice"></param>
        /// <returns></returns>
        public static Harmonic Find_ABeqCD_BearishCXHarmonic(ABeqCDDetectionObject bs, double[] date, double[] high, double[] low,
                                               int aCandle, double aPrice,
                                               int cCandle, double cPrice)
        {
            // check basic requirements
            if (cPrice <= aPrice) return null;

            // Bearish AB=CD: C must be above A. B is the highest peak between A and C that is
            // above both, clear of each by one percent of the A-C distance.
            double offsetPrice = Math.Abs(cPrice - aPrice) * 0.01;

            int bCandle = CandlesSearchUtils.FindHighestPeakIndex(high, aCandle, cCandle,
                                                                    (candle, value) => value > aPrice && value > cPrice && Math.Abs(value - aPrice) >= offsetPrice && Math.Abs(value - cPrice) >= offsetPrice);
            if (bCandle == -1)
                return null;

            double bPrice = high[bCandle];

            // The result carries C's date. The fourth slot is filled by the projection below
            // whether or not the ratio gates pass.
            Harmonic result = new Harmonic(HarmonicType.Bearish, date[cCandle]);

            result.Points = new ObjectPoint[] { 
                            new ObjectPoint(date[aCandle], aPrice),
                            new ObjectPoint(date[bCandle], bPrice),
                            new ObjectPoint(date[cCandle], cPrice),
                            ObjectPoint.Empty}; // A---B---C---D

            // find the future D
            PointF pointA = bs.ToPointF(result.Points[0]);
            PointF pointB = bs.ToPointF(result.Points[1]);
            PointF pointC = bs.ToPointF(result.Points[2]);

            // The A-to-B angle and length are measured in screen coordinates from the converted
            // points. Lines of 0.618, 1, 1.27 and 1.618 times that length are then drawn from C at
            // the same angle.
            float angle = (float)GraphicsUtil.CalcualteAngle(pointA, pointB);
            float distance = (float)GraphicsUtil.Distance(pointA, pointB);


            GraphicsUtil.Line toPoint61_8 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 0.618f);
            GraphicsUtil.Line toPoint100_0 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 1f);
            GraphicsUtil.Line toPoint127_0 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 1.27f);
            GraphicsUtil.Line toPoint161_8 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 1.618f);

            result.Channels = new List<double[]>();
            // Each line's end point is converted back to chart values through the area and stored
            // as {level, X, Y}; the 1.27 line is labelled 127.0.
            FormulaArea area = bs.Area;

            // convert locations
            ObjectPoint p61_8 = bs.Manager.GetValueFromPos(toPoint61_8.Point2.X, toPoint61_8.Point2.Y, ref area);
            ObjectPoint p100_0 = bs.Manager.GetValueFromPos(toPoint100_0.Point2.X, toPoint100_0.Point2.Y, ref area);
            ObjectPoint p127_0 = bs.Manager.GetValueFromPos(toPoint127_0.Point2.X, toPoint127_0.Point2.Y, ref area);
            ObjectPoint p161_8 = bs.Manager.GetValueFromPos(toPoint161_8.Point2.X, toPoint161_8.Point2.Y, ref area);

            result.Channels.Add(new double[] { 61.8, p61_8.X, p61_8.Y });
            result.Channels.Add(new double[] { 100.0, p100_0.X, p100_0.Y });
            result.Channels.Add(new double[] { 127.0, p127_0.X, p127_0.Y });
            result.Channels.Add(new double[] { 161.8, p161_8.X, p161_8.Y });
            // The end of the full-length line, where CD matches AB on screen, becomes D.
            result.Points[3] = p100_0;

            // The name is given only when the A-B-C ratio lies in the ABC band and the B-C-D
            // ratio, using the projected D's price, lies in the BCD band. Otherwise the result
            // keeps its points and levels but has no name.
            if (CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(aPrice, bPrice, cPrice), ABEQUALCD_ABC_MIN_RATION, ABEQUALCD_ABC_MAX_RATION, bs.ErrorMargin) &&
                CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(bPrice, cPrice, p100_0.Y), ABEQUALCD_BCD_MIN_RATION, ABEQUALCD_BCD_MAX_RATION, bs.ErrorMargin))
                result.MatchName = "AB=CD";

            return result;
        }

        /// <summary>
        /// Search for the harmonic
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="date"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="aCandle"></param>
        /// <param name="aPrice"></param>
        /// <param name="cCandle"></param>
        /// <param name="cPrice"></param>
        /// <returns></returns>
        public static Harmonic Find_ABeqCD_BullishCXHarmonic(ABeqCDDetectionObject bs, double[] date, double[] high, double[] low,
                                               int aCandle, double aPrice,
                                               int cCandle, double cPrice)
        {
            // check basic requirements
            if (cPrice >= aPrice)
                return null;

            // Bullish AB=CD: C must be below A. B is the lowest trough between them that is below
            // both, clear of each by one percent of the A-C distance.
            double offsetPrice = Math.Abs(cPrice - aPrice) * 0.01;

            int bCandle = CandlesSearchUtils.FindLowestPeakIndex(low, aCandle, cCandle,
                                                                    (candle, value) => value < aPrice && value < cPrice && Math.Abs(value - aPrice) >= offsetPrice && Math.Abs(value - cPrice) >= offsetPrice);
            if (bCandle == -1)
                return null;

            double bPrice = low[bCandle];

            // The result carries C's date and is returned with its projected levels whether or not
            // it is named.
            Harmonic result = new Harmonic(HarmonicType.Bullish, date[cCandle]);

            result.Points = new ObjectPoint[] { 
                            new ObjectPoint(date[aCandle], aPrice),
                            new ObjectPoint(date[bCandle], bPrice),
                            new ObjectPoint(date[cCandle], cPrice),
                            ObjectPoint.Empty}; // A---B---C---D

            // find the future D
            PointF pointA = bs.ToPointF(result.Points[0]);
            PointF pointB = bs.ToPointF(result.Points[1]);
            // go point c downward
            PointF pointC = bs.ToPointF(result.Points[2]);

            /////////////////// Equals AB=CD
            float angle = (float)GraphicsUtil.CalcualteAngle(pointA, pointB);
            float distance = (float)GraphicsUtil.Distance(pointA, pointB);

            // Same four levels as the bearish side, all repeating the A-B screen vector from C.
            GraphicsUtil.Line toPoint61_8 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 0.618f);
            GraphicsUtil.Line toPoint100_0 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 1f);
            GraphicsUtil.Line toPoint127_0 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 1.27f);
            GraphicsUtil.Line toPoint161_8 = GraphicsUtil.CalculateLineUsingAngle(pointC, angle, distance * 1.618f);

            result.Channels = new List<double[]>();
            FormulaArea area = bs.Area;

            // convert locations
            ObjectPoint p61_8 = bs.Manager.GetValueFromPos(toPoint61_8.Point2.X, toPoint61_8.Point2.Y, ref area);
            ObjectPoint p100_0 = bs.Manager.GetValueFromPos(toPoint100_0.Point2.X, toPoint100_0.Point2.Y, ref area);
            ObjectPoint p127_0 = bs.Manager.GetValueFromPos(toPoint127_0.Point2.X, toPoint127_0.Point2.Y, ref area);
            ObjectPoint p161_8 = bs.Manager.GetValueFromPos(toPoint161_8.Point2.X, toPoint161_8.Point2.Y, ref area);

            result.Channels.Add(new double[] { 61.8, p61_8.X, p61_8.Y });
            result.Channels.Add(new double[] { 100.0, p100_0.X, p100_0.Y });
            result.Channels.Add(new double[] { 127.0, p127_0.X, p127_0.Y });
            result.Channels.Add(new double[] { 161.8, p161_8.X, p161_8.Y });
            // The full-length end becomes D, and its price feeds the B-C-D ratio check.
            result.Points[3] = p100_0;

            // Both ratio bands must pass, within the margin, for the name AB=CD; otherwise
            // MatchName stays null.
            if (CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(aPrice, bPrice, cPrice), ABEQUALCD_ABC_MIN_RATION, ABEQUALCD_ABC_MAX_RATION, bs.ErrorMargin) && 
                CandlesSearchUtils.InRange(CandlesSearchUtils.CalculateRatio(bPrice, cPrice, p100_0.Y), ABEQUALCD_BCD_MIN_RATION, ABEQUALCD_BCD_MAX_RATION, bs.ErrorMargin))
                result.MatchName = "AB=CD";

            return result;
        }


        #endregion ABEQUALCD

    }
}
