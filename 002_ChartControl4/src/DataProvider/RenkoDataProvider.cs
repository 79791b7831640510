/*
 * Converts a bar series into Renko bricks of BoxSize. AdjustData fixes BoxSize, from
 * GetATRPriceChange in ATR mode, then builds bricks either from closes or from highs and lows.
 * Each builder tracks the last brick's bounds and adds one row per whole box that price moves
 * beyond them, then writes the rows back into the dictionary, keeping at most 20000 rows.
 * PriceTypeCharacteristics shows the settings as text.
 */
using System;
using System.Collections.Generic;
using TickerChartLib;
using ArabizingTextHelper = ChartControl4.FormTextLocalizer;


namespace ChartControl4.DataProvider
{
    public class RenkoDataProvider : ChartDataProvider
    {
        private TickerChartLib.PriceSource _renkoPriceSource;
        private RenkoSourceType _renkoMethod;
        private int _renkoATRInterval;

        public TickerChartLib.PriceSource RenkoPriceSource
        {
            get
            {
                return _renkoPriceSource;
            }
            set { _renkoPriceSource = value; }
        }

        public RenkoSourceType RenkoMethod
        {
            get
            {
                return _renkoMethod;
            }
            set
            {
                _renkoMethod = value;
            }
        }

        public int RenkoATRInterval
        {
            get
            {
                return _renkoATRInterval;
            }
            set { _renkoATRInterval = value; }
        }

        public override string PriceTypeCharacteristics
        {
            get
            {
                // ATR mode uses a different text key and shows the ATR interval with " days";
                // other modes show BoxSize.
                if (RenkoMethod == RenkoSourceType.ATR)
                {
                    return ArabizingTextHelper.ArabizingFormText("Main_Chart_Renko_CategoriesAtr_Tooltip_Text", 73) + " : " + RenkoPriceSource.ToString() + " , "
                        + RenkoMethod.ToString() + " " + RenkoATRInterval.ToString()+" days";
                }
                else
                {
                    return ArabizingTextHelper.ArabizingFormText("Main_Chart_Renko_Categories_Tooltip_Text", 73) + " : " + RenkoPriceSource.ToString() + " , "
                        + RenkoMethod.ToString() + " " + BoxSize.ToString() + ".default";
                }
            }
        }
        internal RenkoDataProvider(TickerChartChartControl_Data chartControlData) : base(chartControlData)
        {
            ArabizingHelper.ArabizatingStringHandler();
            // Defaults are a fixed box size of 4 built from closes; the ATR interval of 10 is used
            // only when RenkoMethod is ATR.
            BoxSize = 4;
            RenkoPriceSource = TickerChartLib.PriceSource.Close;
            RenkoMethod = RenkoSourceType.Points;
            RenkoATRInterval = 10;
        }

        protected override void AdjustData(ref Dictionary<string, double[]> data)
        {
            if (RenkoMethod == RenkoSourceType.ATR)
            {
                // Must run before the builders, which read BoxSize at every step.
                BoxSize = GetATRPriceChange(RenkoATRInterval, data);
            }
            // Any price source other than Close or OHLC leaves data unchanged.
            switch (RenkoPriceSource)
            {
                case TickerChartLib.PriceSource.Close:
                    AdjustDataBasedOnClose(ref data);
                    return;
                case TickerChartLib.PriceSource.OHLC:
                    AdjustDataBasedOnOHLC(ref data);
                    return;
            }
        }

        /// <summary>
        /// Builds bricks from closes. NaN closes are not added to FutureDates here; their dates are
        /// kept and appended after the bricks as rows whose prices and volume are NaN. Returns
        /// unchanged when there are no dates.
        /// </summary>
        private void AdjustDataBasedOnClose(ref Dictionary<string, double[]> data)
        {
            double[] openPrice_loc1 = data["Open"];
            double[] mainPriceFromChat_loc3 = data["Close"];
            double[] lowPrice_loc4 = data["Low"];
            double[] highPrice_loc5 = data["High"];
            double[] volume_loc6 = data["Volume"];
            double[] dateOA_loc7 = data["DateTime"];
            if (dateOA_loc7.Length == 0)
            {
                return;
            }
            List<double> open_loc8 = new List<double>();
            List<double> high_loc9 = new List<double>();
            List<double> low_loc10 = new List<double>();
            List<double> close_loc11 = new List<double>();
            List<double> volume_loc12 = new List<double>();
            List<double> dateTime_loc13 = new List<double>();

            List<double> dateOATime_loc14 = new List<double>();

            // The first range is seeded from the first open, not the first close. With open 21 and
            // box 4 the range is 20 to 24, so the first up brick needs a close above 24 and the
            // first down brick a close below 20.
            double high_loc15 = Math.Floor(openPrice_loc1[0] / BoxSize) * BoxSize + BoxSize;
            double low_loc16 = high_loc15 - BoxSize;
            double vol_loc17 = 0;

            for (int i_loc18 = 0; i_loc18 < dateOA_loc7.Length; i_loc18++)
            {
                if (double.IsNaN(mainPriceFromChat_loc3[i_loc18]))
                {
                    dateOATime_loc14.Add(dateOA_loc7[i_loc18]);
                    continue;
                }
                vol_loc17 += volume_loc6[i_loc18];
                double mainPrice_loc22 = mainPriceFromChat_loc3[i_loc18];
                // After any brick, low_loc16 holds the last brick's top and high_loc15 its bottom,
                // whichever way the brick went. A close more than one box above the top adds
                // trunc((close - top) / BoxSize) up bricks.
                if (mainPrice_loc22 - low_loc16 > BoxSize)
                {
                    DateTime dateTime = DateTime.FromOADate(dateOA_loc7[i_loc18]);
                    // From the seed range 20 to 24, a close of 30 gives trunc(10 / 4) = 2 bricks,
                    // 20→24 and 24→28, leaving top 28 and bottom 24.
                    int pointNumber = (int)Math.Truncate((mainPrice_loc22 - low_loc16) / BoxSize);
                    for (int i = 0; i < pointNumber; i++)
                    {
                        high_loc15 = low_loc16;
                        low_loc16 = low_loc16 + BoxSize;
                        close_loc11.Add(low_loc16);
                        open_loc8.Add(high_loc15);
                        high_loc9.Add(low_loc16);
                        low_loc10.Add(high_loc15);
                        // Every brick made from one bar records that bar's whole accumulated
                        // volume.
                        volume_loc12.Add(vol_loc17);
                        dateTime_loc13.Add(dateTime.ToOADate());
                        // Each further brick from the same bar is dated one second later, so rows
                        // from one bar keep distinct, rising times.
                        dateTime = dateTime.AddSeconds(1);
                    }
                    vol_loc17 = 0;
                }
                else
                if (high_loc15 - mainPrice_loc22 > BoxSize)
                {
                    // Down bricks need a close more than one box below the last bottom. From top
                    // 28 and bottom 24, a close of 15 gives trunc(9 / 4) = 2 bricks, 24→20 and
                    // 20→16.
                    DateTime dateTime = DateTime.FromOADate(dateOA_loc7[i_loc18]);
                    int pointNumber = (int)Math.Truncate((high_loc15 - mainPrice_loc22) / BoxSize);
                    for (int i = 0; i < pointNumber; i++)
                    {
                        low_loc16 = high_loc15;
                        high_loc15 = high_loc15 - BoxSize;
                        close_loc11.Add(high_loc15);
                        open_loc8.Add(low_loc16);
                        high_loc9.Add(low_loc16);
                        low_loc10.Add(high_loc15);
                        volume_loc12.Add(vol_loc17);
                        dateTime_loc13.Add(dateTime.ToOADate());
                        dateTime = dateTime.AddSeconds(1);
                    }
                    vol_loc17 = 0;
                }
            }
            // Future rows go after all bricks, so they stay at the end and survive the trim below.
            for (int i = 0; i < dateOATime_loc14.Count; i++)
            {
                dateTime_loc13.Add(dateOATime_loc14[i]);
                close_loc11.Add(double.NaN);
                low_loc10.Add(double.NaN);
                open_loc8.Add(double.NaN);
                high_loc9.Add(double.NaN);
                volume_loc12.Add(double.NaN);
            }
            int maxPoint_loc23 = 20000;
            // Keeps the newest 20000 rows by removing the same count from the front of every list,
            // which keeps the six series aligned; for example, 20500 rows lose the first 500.
            if (dateTime_loc13.Count > maxPoint_loc23)
            {
                int removeNumber = dateTime_loc13.Count - maxPoint_loc23;
                high_loc9.RemoveRange(0, removeNumber);
                open_loc8.RemoveRange(0, removeNumber);
                low_loc10.RemoveRange(0, removeNumber);
                close_loc11.RemoveRange(0, removeNumber);
                dateTime_loc13.RemoveRange(0, removeNumber);
                volume_loc12.RemoveRange(0, removeNumber);
            }
            data["DateTime"] = dateTime_loc13.ToArray();
            data["Volume"] = volume_loc12.ToArray();
            data["High"] = high_loc9.ToArray();
            data["Low"] = low_loc10.ToArray();
            data["Open"] = open_loc8.ToArray();
            data["Close"] = close_loc11.ToArray();

        }
        /// <summary>
        /// Applies the same brick rules, but a bar's High tests for up bricks and its Low for down
        /// bricks. NaN closes add their dates to FutureDates and add no rows. Returns unchanged
        /// when Open is empty.
        /// </summary>
        private void AdjustDataBasedOnOHLC(ref Dictionary<string, double[]> data)
        {
            double[] openPrice_loc1 = data["Open"];
            double[] close_loc45 = data["Close"];
            double[] high_loc3 = data["High"];
            double[] low_loc4 = data["Low"];
            double[] volume_loc5 = data["Volume"];
            double[] dateOA_loc6 = data["DateTime"];
            if (openPrice_loc1.Length == 0)
            {
                return;
            }

            List<double> open_loc7 = new List<double>();
            List<double> high_loc8 = new List<double>();
            List<double> low_loc9 = new List<double>();
            List<double> close_loc10 = new List<double>();
            List<double> volume_loc11 = new List<double>();
            List<double> dateTime_loc12 = new List<double>();

            double high_loc14 = Math.Floor(openPrice_loc1[0] / BoxSize) * BoxSize + BoxSize;
            double low_loc15 = high_loc14 - BoxSize;
            double vol_loc16 = 0;

            for (int i_loc17 = 0; i_loc17 < dateOA_loc6.Length; i_loc17++)
            {
                if (double.IsNaN(close_loc45[i_loc17]))
                {
                    FutureDates.Add(dateOA_loc6[i_loc17]);
                    continue;
                }
                vol_loc16 += volume_loc5[i_loc17];
                double lowPrice_loc21 = low_loc4[i_loc17];
                double highPrice_loc20 = high_loc3[i_loc17];
                // Up bricks are tested first, so a bar whose range is wide enough both ways adds
                // only up bricks.
                if (highPrice_loc20 - low_loc15 > BoxSize)
                {
                    DateTime dateTime = DateTime.FromOADate(dateOA_loc6[i_loc17]);
                    int pointNumber = (int)Math.Truncate((highPrice_loc20 - low_loc15) / BoxSize);
                    for (int i = 0; i < pointNumber; i++)
                    {
                        high_loc14 = low_loc15;
                        low_loc15 = low_loc15 + BoxSize;
                        open_loc7.Add(high_loc14);
                        close_loc10.Add(low_loc15);
                        high_loc8.Add(low_loc15);
                        low_loc9.Add(high_loc14);
                        volume_loc11.Add(vol_loc16);
                        dateTime_loc12.Add(dateTime.ToOADate());
                        dateTime = dateTime.AddSeconds(1);
                    }
                    vol_loc16 = 0;
                }
                else if (high_loc14 - lowPrice_loc21 > BoxSize)
                {
                    DateTime dateTime = DateTime.FromOADate(dateOA_loc6[i_loc17]);
                    int pointNumber = (int)Math.Truncate((high_loc14 - lowPrice_loc21) / BoxSize);
                    for (int i = 0; i < pointNumber; i++)
                    {
                        low_loc15 = high_loc14;

                        high_loc14 = high_loc14 - BoxSize;
                        open_loc7.Add(low_loc15);
                        close_loc10.Add(high_loc14);
                        high_loc8.Add(low_loc15);
                        low_loc9.Add(high_loc14);
                        volume_loc11.Add(vol_loc16);
                        dateTime_loc12.Add(dateTime.ToOADate());
                        dateTime = dateTime.AddSeconds(1);
                    }
                    vol_loc16 = 0;
                }
            }
            // Applies the same 20000-row trim as the close-based builder, here with no NaN rows at
            // the end.
            int maxPoint_loc22 = 20000;
            if (dateTime_loc12.Count > maxPoint_loc22)
            {
                int removeNumber = dateTime_loc12.Count - maxPoint_loc22;
                low_loc9.RemoveRange(0, removeNumber);
                high_loc8.RemoveRange(0, removeNumber);
                open_loc7.RemoveRange(0, removeNumber);
                close_loc10.RemoveRange(0, removeNumber);
                dateTime_loc12.RemoveRange(0, removeNumber);
                volume_loc11.RemoveRange(0, removeNumber);
            }
            data["DateTime"] = dateTime_loc12.ToArray();
            data["Volume"] = volume_loc11.ToArray();
            data["High"] = high_loc8.ToArray();
            data["Low"] = low_loc9.ToArray();
            data["Open"] = open_loc7.ToArray();
            data["Close"] = close_loc10.ToArray();

        }
    }
}
