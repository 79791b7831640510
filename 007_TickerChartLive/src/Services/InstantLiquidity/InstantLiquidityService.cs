/*
 * Hands historical instant-liquidity requests to its loader. It also turns a trade time string
 * into the label of the interval bucket that contains it. InstantLiquidityRecordInfo calls
 * GetGroupedTime on the shared instance to set each row's time, and the key for non-table rows.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.InstantLiquidity;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TimeAndSale;

namespace TickerChartLive.Services.InstantLiquidity
{
    public class InstantLiquidityService
    {
        #region Members

        private static InstantLiquidityService instance;
        private InstantLiquidityLoader loader;

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access and reused after that, together with its single loader.
        /// </summary>
        public static InstantLiquidityService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new InstantLiquidityService();
                }

                return instance;
            }
        }
        #endregion

        #region Constructor

        private InstantLiquidityService()
        {

            loader = new InstantLiquidityLoader();
        }

        #endregion

        public LoaderResponse<List<InstantLiquidityRecordInfo>> GetHistoricalInstantLiquidityData(InstantLiquidityRequestInfo requsetInfo)
        {
            // Passes the request straight to the loader and returns the loader's response.
            return loader.GetHistoricalInstantLiquidityData(requsetInfo);
        }
       
        public String GetGroupedTime(string time, TickerChartLive_Properties.InstantLiquidity_Interval type)
        {
            var timeFull = ConversionUtils.ParseExactToDateTime(time, TickerChartLive_Properties.TimeAndSale_Level2.TimeFormat);
            // Seconds are dropped first, so every time within the same minute maps to the same
            // bucket.
            timeFull = timeFull.AddSeconds(-1 * timeFull.Second);

            // Each case moves forward to the next multiple of the interval, counted on the minute
            // of the hour. A time already on a boundary still moves a full interval: 10:05:20 with
            // FiveMinutes gives 10:05, then 5 - 0 = 5, so 10:10. OneHour adds 60 - minute, which
            // reaches the top of the next hour. Any interval not listed leaves the time with only
            // its seconds stripped.
            switch (type)
            {
                // OneMinute always adds one minute, e.g. 10:07:45 becomes 10:08.
                case TickerChartLive_Properties.InstantLiquidity_Interval.OneMinute: timeFull = timeFull.AddMinutes(1); break;
                case TickerChartLive_Properties.InstantLiquidity_Interval.FiveMinutes: timeFull = timeFull.AddMinutes(5 - timeFull.Minute % 5); break;
                case TickerChartLive_Properties.InstantLiquidity_Interval.TenMinutes: timeFull = timeFull.AddMinutes(10 - timeFull.Minute % 10); break;
                case TickerChartLive_Properties.InstantLiquidity_Interval.FifteenMinutes: timeFull = timeFull.AddMinutes(15 - timeFull.Minute % 15); break;
                case TickerChartLive_Properties.InstantLiquidity_Interval.TwentyMinutes: timeFull = timeFull.AddMinutes(20 - timeFull.Minute % 20); break;
                case TickerChartLive_Properties.InstantLiquidity_Interval.ThirtyMinutes: timeFull = timeFull.AddMinutes(30 - timeFull.Minute % 30); break;
                case TickerChartLive_Properties.InstantLiquidity_Interval.OneHour: timeFull = timeFull.AddMinutes(60 - timeFull.Minute % 60); break;
            }

            // The label uses the instant-liquidity parser's time format, not the time-and-sale
            // format the input was parsed with.
            return ConversionUtils.ToString(timeFull, TickerChartLive_Properties.InstantLiquidity_Parser.TimeFormat);
        }
    }
}
