/*
 * Turns price bars into line-break lines: AdjustData walks the bars in order, adds a line only
 * when a close goes above the running upper bound or below the running lower bound, and then
 * replaces the six series in the dictionary with one entry per line. Each new line starts at an
 * end of the previous one, and once enough lines exist the bound opposite the move is rebuilt from
 * the most recent lines. NumberOfLines sets that count and PriceTypeCharacteristics reports it as
 * text.
 */
using System;
using System.Collections.Generic;
using TickerChartLib;
using Common;
using ArabizingTextHelper = ChartControl4.FormTextLocalizer;

namespace ChartControl4.DataProvider
{
    public class LineBreakDataProvider : ChartDataProvider
    {
        /// <summary>
        /// Read on every AdjustData call; a value of zero or less makes the scans below run no
        /// iterations, so the bound opposite a move is never rebuilt.
        /// </summary>
        private int _numberOfLines;
        public int NumberOfLines
        {
            get
            {
                return _numberOfLines;
            }
            set { _numberOfLines = value; }
        }

        public override string PriceTypeCharacteristics
        {
            get
            {
                // For a count of 3 the label gets " 3 lines" appended, and the text is then passed
                // with GlobalFlags.IsArabic to the right-to-left helper.
                string baseString_loc1 = ArabizingTextHelper.ArabizingFormText("_14", 76) + " " + NumberOfLines.ToString() + " lines";
                return TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, baseString_loc1);
            }
        }

        internal LineBreakDataProvider(TickerChartChartControl_Data chartControlData) : base(chartControlData)
        {
            ArabizingHelper.ArabizatingStringHandler();
            _numberOfLines = 3;
        }

        /// <summary>
        /// Close, Volume and DateTime are indexed by the same bar index, so they must be at least
        /// as long as DateTime; keys other than the six written at the end stay as they were.
        /// </summary>
        protected override void AdjustData(ref Dictionary<string, double[]> data)
        {

            double[] openPrice_loc1 = data["Open"];
            double[] highPrice_loc3 = data["High"];
            double[] lowPrice_loc4 = data["Low"];
            double[] mainPrice_loc5 = data["Close"];
            double[] volume_loc6 = data["Volume"];
            double[] dateOA_loc7 = data["DateTime"];
            if (dateOA_loc7.Length==0)
            {
                return;
            }
            List<double> open_loc8 = new List<double>();
            List<double> high_loc9 = new List<double>();
            List<double> low_loc10 = new List<double>();
            List<double> close_loc11 = new List<double>();
            List<double> volume_loc12 = new List<double>();
            List<double> dateOA_loc13 = new List<double>();
            // Both bounds start at the first open, so the first line comes from the first priced
            // close that differs from it.
            double preHigh_loc14 = openPrice_loc1[0];
            double preLow_loc15 = preHigh_loc14;
            double vol_loc16 = 0;
            for (int i_loc17 = 0; i_loc17 < dateOA_loc7.Length; i_loc17++)
            {
                // Bars with a NaN close go to FutureDates and add no volume.
                if(double.IsNaN(mainPrice_loc5[i_loc17]))
                {
                    FutureDates.Add(dateOA_loc7[i_loc17]);
                    continue;
                }
                // Bars that break neither bound pass their volume on to the next line, and volume
                // after the last line is dropped.
                vol_loc16 += volume_loc6[i_loc17]; 
                double tempPrice_loc3 = mainPrice_loc5[i_loc17];
                bool isUp_loc19 = tempPrice_loc3 > preHigh_loc14;
                bool isDown_loc20 = tempPrice_loc3 < preLow_loc15;
                if (isUp_loc19 || isDown_loc20)
                {
                    // For the first line the bounds are still equal, so it opens at the first
                    // open; later lines open at the previous line's high when going up or its low
                    // when going down.
                    double open = preLow_loc15;
                    int length = dateOA_loc13.Count;
                    if (close_loc11.Count > 0)
                    {
                        open = isUp_loc19 ? high_loc9[length - 1] : low_loc10[length - 1];
                    }
                    open_loc8.Add(open);
                    high_loc9.Add(Math.Max(open, tempPrice_loc3));
                    low_loc10.Add(Math.Min(open, tempPrice_loc3));
                    close_loc11.Add(tempPrice_loc3);
                    dateOA_loc13.Add(dateOA_loc7[i_loc17]);
                    volume_loc12.Add(vol_loc16);

                    if (isUp_loc19)
                    {
                        preHigh_loc14 = tempPrice_loc3;
                        // length is the count before this line was added, so the reversal level
                        // comes from earlier lines only once at least NumberOfLines lines stood
                        // before it; until then the opposite bound stays as it was.
                        if(length>=NumberOfLines)
                        {
                            // With a count of one, the new line's own low becomes the reversal
                            // level.
                            if (NumberOfLines == 1)
                            {
                                preLow_loc15 = low_loc10[low_loc10.Count - 1];
                            }
                            else
                            {
                                // Takes the lowest low of the NumberOfLines − 1 lines before the
                                // new one, seeded from the newest: with 3 lines and up closes 11,
                                // 12, 13 from an open of 10, a fourth up close of 14 has length 3,
                                // so k runs 2 and 1 and the lows 12 and 11 give a lower bound of
                                // 11.
                                for (int k = length - 1; k > length - NumberOfLines;k-- )
                                {
                                    double tlow_loc28 = low_loc10[k];
                                    if (k == length - 1)
                                    {
                                        preLow_loc15 = tlow_loc28;
                                    }
                                    if (tlow_loc28 < preLow_loc15)
                                    {
                                        preLow_loc15 = tlow_loc28;
                                    }
                                }
                            }
                        }
                    }
                    else if (isDown_loc20)
                    {
                        // Mirrors the up case: the close becomes the lower bound and, with enough
                        // earlier lines, the upper bound is rebuilt from their highs.
                        preLow_loc15 = tempPrice_loc3;
                        if (length >= NumberOfLines)
                        {
                            if (NumberOfLines == 1)
                            {
                                preHigh_loc14 = high_loc9[high_loc9.Count - 1];
                            }
                            else
                            {
                                for (int k = length - 1; k > length - NumberOfLines; k--)
                                {
                                    double thigh_loc28 = high_loc9[k];
                                    if (k == length - 1)
                                    {
                                        preHigh_loc14 = thigh_loc28;
                                    }
                                    if (thigh_loc28 > preHigh_loc14)
                                    {
                                        preHigh_loc14 = thigh_loc28;
                                    }
                                }
                            }
                        }
                    }
                    vol_loc16 = 0;
                }
            }
            // All six arrays gain one entry per line, so they stay equal in length; if no close
            // broke a bound they are all empty.
            data["DateTime"] = dateOA_loc13.ToArray();
            data["Volume"] = volume_loc12.ToArray();
            data["High"] = high_loc9.ToArray();
            data["Low"] = low_loc10.ToArray();
            data["Open"] = open_loc8.ToArray();
            data["Close"] = close_loc11.ToArray();

        }
    }
}
