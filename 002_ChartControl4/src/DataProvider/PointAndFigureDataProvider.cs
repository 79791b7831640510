/*
 * Builds point-and-figure columns from price bars. AdjustData can first replace BoxSize with an
 * ATR-based value and then hands the dictionary to one of two builders that share the same column
 * rules: the Close builder reacts to one price per bar, while the HighLow builder uses each bar's
 * high for upward moves and its low for downward ones. Both keep one open column, rising or
 * falling, store it when price moves past the reversal distance (reversal amount times BoxSize),
 * and finally rewrite the six series with one entry per column. The four properties and BoxSize
 * configure these steps, and PriceTypeCharacteristics describes them as text.
 */
using System;
using System.Collections.Generic;
using Common;
using TickerChartLib;
using ArabizingTextHelper = ChartControl4.FormTextLocalizer;


namespace ChartControl4.DataProvider
{
    public class PointAndFigureDataProvider : ChartDataProvider
    {
        /// <summary>
        /// Defaults come from the constructor, and all four values are read at the start of each
        /// AdjustData call.
        /// </summary>
        private TickerChartLib.PriceSource _pointAndFigureMethod;
        private PointAndFigureSourceType _pointAndFigureSourceType;
        private int _pointAndFigureATRInterval;
        private double _pointAndFigureReversalAmount;
        public TickerChartLib.PriceSource PointAndFigureMethod
        {
            get
            {
                return _pointAndFigureMethod;
            }
            set
            {
                _pointAndFigureMethod = value;
            }
        }
        public PointAndFigureSourceType PointAndFigureSourceType
        {
            get
            {
                return _pointAndFigureSourceType;
            }
            set
            {
                _pointAndFigureSourceType = value;
            }
        }
        public int PointAndFigureATRInterval
        {
            get
            {
                return _pointAndFigureATRInterval;
            }
            set { _pointAndFigureATRInterval = value; }
        }
        public double PointAndFigureReversalAmount
        {
            get
            {
                return _pointAndFigureReversalAmount;
            }
            set
            {
                _pointAndFigureReversalAmount = value;
            }
        }

        public override string PriceTypeCharacteristics
        {
            get
            {
                // In ATR mode the text shows the ATR interval, otherwise the current BoxSize.
                if (PointAndFigureSourceType == PointAndFigureSourceType.ATR)
                {
                    return ArabizingTextHelper.ArabizingFormText("Main_Chart_PF_Categories_Tooltip_Text", 74) + " : " + PointAndFigureMethod.ToString() + " , "
                        + PointAndFigureSourceType.ToString() + " " + PointAndFigureATRInterval.ToString() + " , " + PointAndFigureReversalAmount.ToString()+".default";
                }
                else
                {
                    return ArabizingTextHelper.ArabizingFormText("Main_Chart_PF_Categories_Tooltip_Text", 74) + " : " + PointAndFigureMethod.ToString() + " , "
                        + PointAndFigureSourceType.ToString() + " " + BoxSize.ToString() + " , " + PointAndFigureReversalAmount.ToString() + ".default";
                }
            }
        }
             
        /// <summary>
        /// With these defaults a reversal takes 3 boxes of 4, a price move of 12; the ATR interval
        /// matters only once the source type is ATR.
        /// </summary>
        internal PointAndFigureDataProvider(TickerChartChartControl_Data chartControlData) : base(chartControlData)
        {
            ArabizingHelper.ArabizatingStringHandler();
            PointAndFigureMethod = TickerChartLib.PriceSource.Close;
            PointAndFigureSourceType = PointAndFigureSourceType.Points;
            PointAndFigureATRInterval = 10;
            PointAndFigureReversalAmount = 3;
            BoxSize = 4;
        }

        protected override void AdjustData(ref Dictionary<string, double[]> data)
        {
            // BoxSize is assigned before either builder runs, so the box and the reversal distance
            // both use the ATR value.
            if (PointAndFigureSourceType == PointAndFigureSourceType.ATR)
            {
                BoxSize = GetATRPriceChange(PointAndFigureATRInterval, data);
            }
            // Any other PriceSource leaves the dictionary unchanged.
            if (PointAndFigureMethod == TickerChartLib.PriceSource.Close)
                AdjustDataBasedOnClose(ref data);
            else
                if (PointAndFigureMethod == TickerChartLib.PriceSource.HighLow)
                    AdjustDataBasedOnHighLow(ref data);
        }
        /// <summary>
        /// Prices come from the "Pricetomakechat" series; DateTime and Volume share its bar index
        /// and must be at least as long, and an empty DateTime leaves data untouched.
        /// </summary>
        private void AdjustDataBasedOnClose(ref Dictionary<string, double[]> data)
        {
            double[] open_loc5 = data["Open"];
            double[] high_loc3 = data["High"];
            double[] low_loc4 = data["Low"];
            double[] mainPrice_loc1 = data["Pricetomakechat"];
            double[] volume_loc6 = data["Volume"];
            double[] dateOA_loc7 = data["DateTime"];
            if (dateOA_loc7.Length == 0)
                return;
            List<double> open_loc8 = new List<double>();
            List<double> high_loc9 = new List<double>();
            List<double> low_loc10 = new List<double>();
            List<double> close_loc11 = new List<double>();
            List<double> volume_loc12 = new List<double>();
            List<double> dateTime_loc13 = new List<double>();

            // Date of the first bar that fed the open column; NaN until a priced bar is seen.
            double preDate_loc16 = double.NaN;

            double reverse_loc17 = PointAndFigureReversalAmount * BoxSize;
            // The first column is the box holding the first price: for 10.3 and a box of 4,
            // floor(2.575) = 2 gives a top of 12 and a bottom of 8.
            double high_loc18 = Math.Floor(mainPrice_loc1[0] / BoxSize) * BoxSize + BoxSize;
            double low_loc19 = high_loc18 - BoxSize;
            double vol_loc20 = 0;
            // True while the open column rises (open at its bottom, close at its top), false while
            // it falls.
            bool isMademinis_loc23 = true;
            for (int i_loc24 = 0; i_loc24 < mainPrice_loc1.Length; i_loc24++)
            {
                double closePrice_loc2 = mainPrice_loc1[i_loc24];

                if (double.IsNaN(mainPrice_loc1[i_loc24]))
                {
                    FutureDates.Add(dateOA_loc7[i_loc24]);
                    continue;
                }
                if (double.IsNaN(preDate_loc16))
                {
                    preDate_loc16 = dateOA_loc7[i_loc24];

                }
                vol_loc20 += volume_loc6[i_loc24];
                if (isMademinis_loc23)
                {
                    // The top grows only when price passes it by more than one box, and then by
                    // whole boxes: from a top of 12, a close of 16 does nothing and 17.5 moves it
                    // up by floor(5.5 / 4) × 4 = 4 to 16.
                    if (closePrice_loc2 > high_loc18 + BoxSize)
                    {
                        high_loc18 += Math.Floor((closePrice_loc2 - high_loc18) / BoxSize) * BoxSize;
                    }
                    else if (closePrice_loc2 < high_loc18 - reverse_loc17)
                    {
                        // Because of the else-if a bar either extends or reverses. A close below
                        // top minus the reversal distance stores the rising column and starts a
                        // falling one a box under the old top, its bottom lowered by whole boxes:
                        // top 16, bottom 8, reversal 12 and a close of 3.9 give top 12 and bottom
                        // 8 − floor(4.1 / 4) × 4 = 4.
                        double newHigh_loc25 = high_loc18 - BoxSize;
                        double newLow_loc26 = low_loc19 - Math.Floor((low_loc19 - closePrice_loc2) / BoxSize) * BoxSize;
                        open_loc8.Add(low_loc19);
                        high_loc9.Add(high_loc18);
                        low_loc10.Add(low_loc19);
                        close_loc11.Add(high_loc18);
                        volume_loc12.Add(vol_loc20);
                        // The reversing bar's volume closes out the stored column, which keeps the
                        // date of its own first bar; the reversing bar's date then starts the new
                        // column.
                        dateTime_loc13.Add(preDate_loc16);
                        low_loc19 = newLow_loc26;
                        high_loc18 = newHigh_loc25;
                        vol_loc20 = 0;
                        preDate_loc16 = dateOA_loc7[i_loc24];
                        isMademinis_loc23 = false;
                    }
                }
                else if (closePrice_loc2 < low_loc19 - BoxSize)
                {
                    // A falling column likewise grows downward by whole boxes only when price is
                    // more than one box under its bottom.
                    low_loc19 -= Math.Floor((low_loc19 - closePrice_loc2) / BoxSize) * BoxSize;
                }
                else if (closePrice_loc2 > low_loc19 + reverse_loc17)
                {
                    // A close above bottom plus the reversal distance stores the falling column
                    // with open at its top and close at its bottom, and starts a rising one a box
                    // above the old bottom with its top moved by whole boxes of close minus top.
                    double newLow_loc27 = low_loc19 + BoxSize;
                    double newHigh_loc28 = high_loc18 + Math.Floor((closePrice_loc2 - high_loc18) / BoxSize) * BoxSize;
                    open_loc8.Add(high_loc18);
                    high_loc9.Add(high_loc18);
                    low_loc10.Add(low_loc19);
                    close_loc11.Add(low_loc19);
                    volume_loc12.Add(vol_loc20);
                    dateTime_loc13.Add(preDate_loc16);
                    low_loc19 = newLow_loc27;
                    high_loc18 = newHigh_loc28;
                    vol_loc20 = 0;
                    preDate_loc16 = dateOA_loc7[i_loc24];
                    isMademinis_loc23 = true;
                }
            }
            // Adds the still-open column whenever at least one priced bar fed it; with no
            // priced bar the result is empty.
            if (!double.IsNaN(preDate_loc16))
            {
                dateTime_loc13.Add(preDate_loc16);
                open_loc8.Add(isMademinis_loc23 ? low_loc19 : high_loc18);
                high_loc9.Add(high_loc18);
                low_loc10.Add(low_loc19);
                close_loc11.Add(isMademinis_loc23 ? high_loc18 : low_loc19);
                volume_loc12.Add(vol_loc20);
            }
            // Only these six series are replaced, each with one entry per column.
            data["DateTime"] = dateTime_loc13.ToArray();
            data["Volume"] = volume_loc12.ToArray();
            data["High"] = high_loc9.ToArray();
            data["Low"] = low_loc10.ToArray();
            data["Open"] = open_loc8.ToArray();
            data["Close"] = close_loc11.ToArray();

        }
        /// <summary>
        /// Uses the same column rules as the Close builder, but the bar's high drives upward moves
        /// and its low downward ones; Close only flags NaN bars and places the first column, and
        /// High, Low, Volume and DateTime share its bar index.
        /// </summary>
        private void AdjustDataBasedOnHighLow(ref Dictionary<string, double[]> data)
        {
            double[] open_loc5 = data["Open"];
            double[] high_loc1 = data["High"];
            double[] low_loc3 = data["Low"];
            double[] close_loc36 = data["Close"];
            double[] volume_loc6 = data["Volume"];
            double[] dateOA_loc7 = data["DateTime"];

            // Returns unchanged if DateTime or Close is empty.
            if (dateOA_loc7.Length == 0 || close_loc36.Length == 0)
            {
                return;
            }
            List<double> open_loc8 = new List<double>();
            List<double> high_loc9 = new List<double>();
            List<double> low_loc10 = new List<double>();
            List<double> close_loc11 = new List<double>();
            List<double> volume_loc12 = new List<double>();
            List<double> dateTime_loc13 = new List<double>();

            double preDate_loc16 = double.NaN;

            double reverse_loc17 = PointAndFigureReversalAmount * BoxSize;
            double high_loc18 = Math.Floor(close_loc36[0] / BoxSize) * BoxSize + BoxSize;
            double low_loc19 = high_loc18 - BoxSize;
            double vol_loc20 = 0;
            bool isMademinis_loc23 = true;
            for (int i_loc24 = 0; i_loc24 < close_loc36.Length; i_loc24++)
            {
                if (double.IsNaN(close_loc36[i_loc24]))
                {
                    FutureDates.Add(dateOA_loc7[i_loc24]);
                    continue;
                }
                if (double.IsNaN(preDate_loc16))
                {
                    preDate_loc16 = dateOA_loc7[i_loc24];
                }
                vol_loc20 += volume_loc6[i_loc24];
                double lowPrice_loc27 = low_loc3[i_loc24];
                double highPrice_loc26 = high_loc1[i_loc24];
                if (isMademinis_loc23)
                {
                    // The high is tested for extension before the low for reversal, so a wide bar
                    // only extends: with top 20, box 4 and reversal 12, a bar with high 25 and low
                    // 7 moves the top to 24 and does not reverse, though 7 is under 8.
                    if (highPrice_loc26 > high_loc18 + BoxSize)
                    {
                        high_loc18 += Math.Floor((highPrice_loc26 - high_loc18) / BoxSize) * BoxSize;
                    }
                    else if (lowPrice_loc27 < high_loc18 - reverse_loc17)
                    {
                        double newHigh_loc28 = high_loc18 - BoxSize;
                        double newLow_loc29 = low_loc19 - Math.Floor((low_loc19 - lowPrice_loc27) / BoxSize) * BoxSize;
                        open_loc8.Add(low_loc19);
                        high_loc9.Add(high_loc18);
                        low_loc10.Add(low_loc19);
                        close_loc11.Add(high_loc18);
                        volume_loc12.Add(vol_loc20);
                        dateTime_loc13.Add(preDate_loc16);
                        low_loc19 = newLow_loc29;
                        high_loc18 = newHigh_loc28;
                        vol_loc20 = 0;
                        preDate_loc16 = dateOA_loc7[i_loc24];
                        isMademinis_loc23 = false;
                    }
                    // Stops here so a bar that just reversed the column is not tested again
                    // against the new falling column.
                    continue;
                }
                // While falling, the low is tested for extension before the high for reversal.
                if (lowPrice_loc27 < low_loc19 - BoxSize)
                {
                    low_loc19 -= Math.Floor((low_loc19 - lowPrice_loc27) / BoxSize) * BoxSize;
                }
                else if (highPrice_loc26 > low_loc19 + reverse_loc17)
                {
                    double newLow_loc30 = low_loc19 + BoxSize;
                    double newHigh_loc31 = high_loc18 + Math.Floor((highPrice_loc26 - high_loc18) / BoxSize) * BoxSize;
                    open_loc8.Add(high_loc18);
                    high_loc9.Add(high_loc18);
                    low_loc10.Add(low_loc19);
                    close_loc11.Add(low_loc19);
                    volume_loc12.Add(vol_loc20);
                    dateTime_loc13.Add(preDate_loc16);
                    low_loc19 = newLow_loc30;
                    high_loc18 = newHigh_loc31;
                    vol_loc20 = 0;
                    preDate_loc16 = dateOA_loc7[i_loc24];
                    isMademinis_loc23 = true;
                }
            }
            // As in the Close builder, the open column is added only if a priced bar was seen.
            if (!double.IsNaN(preDate_loc16))
            {
                dateTime_loc13.Add(preDate_loc16);
                open_loc8.Add(isMademinis_loc23 ? low_loc19 : high_loc18);
                high_loc9.Add(high_loc18);
                low_loc10.Add(low_loc19);
                close_loc11.Add(isMademinis_loc23 ? high_loc18 : low_loc19);
                volume_loc12.Add(vol_loc20);
            }
            data["DateTime"] = dateTime_loc13.ToArray();
            data["Volume"] = volume_loc12.ToArray();
            data["High"] = high_loc9.ToArray();
            data["Low"] = low_loc10.ToArray();
            data["Open"] = open_loc8.ToArray();
            data["Close"] = close_loc11.ToArray();

        }
    }
}
