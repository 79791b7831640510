/*
 * Builds volume profiles for a chart screen, which bin candle volume into price rows, and caches
 * them per caller ID. GetVolumeProfileData returns a caller's cached profiles at once. It starts
 * FetchCandlesData in the background when the request string changes, when more than 30 seconds
 * have passed since the last fetch, or on a caller's first call. The fetch groups candles, builds
 * rows, finds the row with the most volume, marks a value area around it, then stores the result
 * on the UI thread and asks the chart to redraw. A change of company symbol clears the whole
 * cache.
 */
using System;
using System.Collections.Generic;
using Common.Market;
using TickerChartLib.Services.VolumeProfileTypes;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Screens.Chart;

namespace TickerChartLive.Services.VolumeProfiler
{
    public class VolumeProfilerCalculator
    {
        /// <summary>
        /// Supplies the candles, the company symbol and the control whose Invoke moves finished
        /// results onto the UI thread.
        /// </summary>
        private ChartScreen _chartScreen;
        /// <summary>
        /// Exists only so FetchCandlesData can be started asynchronously with BeginInvoke.
        /// </summary>
        private delegate void VolumeProfileCallback(string callerUniqueID, clsVolumeProfileRequestInfo volumeProfileRequest);
        /// <summary>
        /// Keyed by caller ID; each entry holds the request string the profiles were built for and
        /// the profiles themselves.
        /// </summary>
        private Dictionary<string, VolumeProfileData> _volumeProfilesData;
        private string _companySymbol;
        /// <summary>
        /// One timestamp shared by all callers, so a refetch for one caller restarts the 30-second
        /// window for every caller.
        /// </summary>
        private DateTime _lastFetching;

        public VolumeProfilerCalculator(ChartScreen chartScreen)
        {
            _volumeProfilesData = new Dictionary<string, VolumeProfileData>();
            _lastFetching = DateTime.Now;
            _chartScreen = chartScreen;
        }

        public List<VolumeProfilerData> GetVolumeProfileData(string callerUniqueID, string companySymbol, clsVolumeProfileRequestInfo volumeProfileRequest)
        {
            // The first call always clears, since _companySymbol starts as null, unless the symbol
            // passed is also null.
            if (_companySymbol != companySymbol)
            {
                _volumeProfilesData.Clear();
            }

            _companySymbol = companySymbol;

            // Two requests count as the same when their ToString results match.
            var hashKey = volumeProfileRequest.ToString();
            List<VolumeProfilerData> data = null;

            //if the profile data for clientID exists, we check if we have up to date data otherwise we recreate the profiles
            if (_volumeProfilesData.ContainsKey(callerUniqueID))
            {
                data = _volumeProfilesData[callerUniqueID].Data;
                // Refetch when the request changed or the shared timer is older than 30 seconds;
                // otherwise the cached list is returned unchanged.
                if (_volumeProfilesData[callerUniqueID].HashKey != hashKey || (DateTime.Now - _lastFetching).TotalSeconds > 30)
                {
                    // Fire-and-forget: no completion callback is passed, and the result reaches
                    // the cache later through FetchCandlesData's UI-thread update.
                    new VolumeProfileCallback(FetchCandlesData).BeginInvoke(callerUniqueID, volumeProfileRequest, null, null);
                    // A changed request makes the old profiles invalid, so null is returned. An
                    // expired timer alone keeps returning the old profiles while the refresh runs.
                    if (_volumeProfilesData[callerUniqueID].HashKey != hashKey)
                    {
                        _volumeProfilesData[callerUniqueID].Data = null;
                        data = null;
                    }
                    // The timer and hash are updated before the fetch finishes, so repeated calls
                    // with the same request within 30 seconds do not start more fetches.
                    _lastFetching = DateTime.Now;
                    _volumeProfilesData[callerUniqueID].HashKey = hashKey;
                }
            }
            else
            {
                // A new caller gets a placeholder with null Data and receives null until its first
                // fetch stores results; the shared timer is not reset here.
                _volumeProfilesData.Add(callerUniqueID, new VolumeProfileData { HashKey = hashKey });
                new VolumeProfileCallback(FetchCandlesData).BeginInvoke(callerUniqueID, volumeProfileRequest, null, null);
            }

            return data;
        }

        /// <summary>
        /// When started through BeginInvoke this runs on a thread-pool thread. Only the final store
        /// touches the cache, and it runs inside Invoke.
        /// </summary>
        public void FetchCandlesData(string callerUniqueID, clsVolumeProfileRequestInfo volumeProfileRequest)
        {
            var allCandles = _chartScreen.GetVolumeProfileBaseCandles(volumeProfileRequest.FromDate, volumeProfileRequest.ToDate);
            var sessionCandlesList = new List<List<CandleData>>();

            //divide the candles into groups according to their trading periods
            if (volumeProfileRequest.Type == VolumeProfilerType.Session)
            {
                // Session requests get one group per run of candles sharing a calendar day; every
                // other type treats all candles as one group.
                sessionCandlesList.AddRange(GetSessionCandles(allCandles));
            }
            else
            {
                sessionCandlesList.Add(allCandles);
            }

            List<VolumeProfilerData> newVolumeProfileData = new List<VolumeProfilerData>();
            for (int i = 0; i < sessionCandlesList.Count; i++)
            {
                // Empty groups are skipped before any price math, because GetMinAndMaxPrices would
                // leave min at MaxValue and max at MinValue.
                if (sessionCandlesList[i].Count == 0)
                {
                    continue;
                }

                var volumeProfileDataBars = computeVolumeProfileDataBars(sessionCandlesList[i], volumeProfileRequest.RowsLayout, volumeProfileRequest.RowSize);
                // Tick-based layout returns no levels when company info is missing, which yields
                // no rows here.
                if (volumeProfileDataBars.Count == 0)
                {
                    continue;
                }

                var pointOfControlBar = computePointOfControl(volumeProfileDataBars);
                // computePointOfControl returns null only for an empty row list.
                if (pointOfControlBar == null)
                {
                    continue;
                }

                // The row midpoint rounded to three decimals, e.g. a row 10.00–10.05 gives 10.025.
                var pointOfControl = (pointOfControlBar.FromPrice + pointOfControlBar.ToPrice) / 2;
                pointOfControl = Math.Round(pointOfControl * 1000) / 1000;

                // The unrounded midpoint is passed because it lies strictly above FromPrice, which
                // computeValueArea's (FromPrice, ToPrice] test needs to find the row.
                computeValueArea(volumeProfileDataBars, (pointOfControlBar.FromPrice + pointOfControlBar.ToPrice) / 2, volumeProfileRequest.ValueAreaVolume);
                newVolumeProfileData.Add(new VolumeProfilerData
                {
                    PointOfControlBar = pointOfControlBar,
                    PointOfControl = pointOfControl,
                    Bars = volumeProfileDataBars,
                    FromDate = sessionCandlesList[i][0].Date,
                    ToDate = sessionCandlesList[i][sessionCandlesList[i].Count - 1].Date
                });
            }

            var hashKey = volumeProfileRequest.ToString();
            // If the screen has no handle or is disposed, the computed profiles are dropped.
            if (_chartScreen != null && _chartScreen.IsHandleCreated && !_chartScreen.IsDisposed)
            {
                // Invoke blocks this worker until the UI thread has run the store and the redraw
                // request.
                _chartScreen.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                {
                    // If the caller's entry is gone, for example because a symbol change cleared
                    // the cache meanwhile, the result is stored with the request string as its
                    // key.
                    if (_volumeProfilesData.ContainsKey(callerUniqueID))
                    {
                        _volumeProfilesData[callerUniqueID] = new VolumeProfileData { HashKey = hashKey, Data = newVolumeProfileData };
                    }
                    else
                    {
                        _volumeProfilesData.Add(hashKey, new VolumeProfileData { HashKey = hashKey, Data = newVolumeProfileData });
                    }

                    // Cached data only appears on screen after this redraw request.
                    _chartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
                    _chartScreen.Invalidate();
                });
            }
        }

        /// <summary>
        /// Splits candles into runs that share the whole-number part of Date, e.g. dates 45000.4,
        /// 45000.6, 45001.2 give two groups. A day that reappears after another day starts a new
        /// group. The -1 seed makes the first candle open a group for any non-negative date.
        /// </summary>
        List<List<CandleData>> GetSessionCandles(List<CandleData> allCandles)
        {
            var sessionDeliniatedCandles = new List<List<CandleData>>();
            int prevSessionDate = -1;

            List<CandleData> sessionCandles = null;
            for (var i = 0; i < allCandles.Count; i++)
            {
                var candleSessionDate = (int) allCandles[i].Date;

                if (candleSessionDate == prevSessionDate)
                {
                    sessionCandles.Add(allCandles[i]);
                }
                else
                {
                    sessionCandles = new List<CandleData>();
                    sessionDeliniatedCandles.Add(sessionCandles);
                    sessionCandles.Add(allCandles[i]);
                    prevSessionDate = candleSessionDate;
                }
            }
            return sessionDeliniatedCandles;
        }

        /// <summary>
        /// Marks the point-of-control row and grows the value area one neighbouring row at a time
        /// until it holds valueAreaVolume percent of all volume. Example: row volumes [10, 30, 50,
        /// 20] at 70 give a target of 77; start at 50, then left 30 versus right 20 picks left, so
        /// 80 stops the loop with rows 1–2 marked.
        /// </summary>
        void computeValueArea(List<VolumeProfilerDataBar> volumeProfilerDataBars, double pointOfControl, int valueAreaVolume)
        {
            const string left = "left";
            const string right = "right";

            VolumeProfilerDataBar pointOfControkBar = null;
            int beginIndex = -1;
            int endIndex = -1;
            for (var i = 0; i < volumeProfilerDataBars.Count; i++)
            {
                // Rows cover (FromPrice, ToPrice], so a price on a boundary belongs to the lower
                // row.
                if (pointOfControl > volumeProfilerDataBars[i].FromPrice && pointOfControl <= volumeProfilerDataBars[i].ToPrice)
                {
                    pointOfControkBar = volumeProfilerDataBars[i];
                    beginIndex = i;
                    endIndex = i;
                    break;
                }
            }

            pointOfControkBar.ValueArea = true;

            double totalVolume = 0;
            foreach (VolumeProfilerDataBar dataBar in volumeProfilerDataBars)
            {
                totalVolume = totalVolume + dataBar.TotalVolume;
            }

            // valueAreaVolume is a whole percentage of the summed row volumes.
            var maxVolume = totalVolume * valueAreaVolume / 100;
            var currentVolume = pointOfControkBar.TotalVolume;

            while (currentVolume < maxVolume)
            {
                // Lower indices are lower prices, so left means the row below the current area.
                var leftBar = beginIndex != 0 ? volumeProfilerDataBars[beginIndex - 1] : null;
                var rightBar = endIndex != volumeProfilerDataBars.Count - 1 ? volumeProfilerDataBars[endIndex + 1] : null;
                string expansionSide = null;
                if (leftBar == null)
                {
                    expansionSide = right;
                }
                else if (rightBar == null)
                {
                    expansionSide = left;
                }
                else
                {
                    // The side with the larger neighbour wins; equal volumes expand to the left.
                    expansionSide = (leftBar.TotalVolume < rightBar.TotalVolume) ? right : left;
                }

                if (expansionSide == right)
                {
                    rightBar.ValueArea = true;
                    endIndex++;
                    currentVolume += rightBar.TotalVolume;
                }
                else if (expansionSide == left)
                {
                    leftBar.ValueArea = true;
                    beginIndex--;
                    currentVolume += leftBar.TotalVolume;
                }
            }
        }

        /// <summary>
        /// Builds one row per pair of adjacent levels, so n levels give n−1 rows. Candles closing
        /// at or above their open count as green and the rest as red, each side rounded to a whole
        /// number. Single-price candles sitting exactly on a level are then added.
        /// </summary>
        List<VolumeProfilerDataBar> computeVolumeProfileDataBars(List<CandleData> candles, VolumeProfilRowsLayout rowsLayout, int rowSize)
        {
            var levels = GetProfileLevels(candles, rowsLayout, rowSize);
            var volumeProfileDataBars = new List<VolumeProfilerDataBar>();

            for (var i = 1; i < levels.Count; i++)
            {
                var fromPrice = levels[i - 1];
                var toPrice = levels[i];
                double greenVolume = computeVolume(candles, fromPrice, toPrice, (candleData) => candleData.Close >= candleData.Open);
                double redVolume = computeVolume(candles, fromPrice, toPrice, (candleData) => candleData.Close < candleData.Open);

                var totalVolume = redVolume + greenVolume;

                var profilerDataBar = new VolumeProfilerDataBar
                {
                    FromPrice = levels[i - 1],
                    ToPrice = levels[i],
                    GreenVolume = greenVolume,
                    RedVolume = redVolume,
                    TotalVolume = totalVolume,
                    ValueArea = false
                };
                volumeProfileDataBars.Add(profilerDataBar);
            }
            applyDashCandlesOnBoundariesToBars(levels, candles, volumeProfileDataBars);
            return volumeProfileDataBars;
        }

        /// <summary>
        /// computeVolumeFromCandle uses strict comparisons, so a candle with High equal to Low
        /// sitting exactly on a level is counted in no row. This step sums such candles per level
        /// and adds that volume to an adjacent row.
        /// </summary>
        void applyDashCandlesOnBoundariesToBars(List<double> levels, List<CandleData> candles, List<VolumeProfilerDataBar> bars)
        {
            var volumeOfAllBoundaryLevels = new List<volumeLookupClass>();
            for (var i = 0; i < levels.Count; i++)
            {
                var curLevelPrice = levels[i];
                var curLevelTotalVolume = 0.0;
                for (var j = 0; j < candles.Count; j++)
                {
                    curLevelTotalVolume += candles[j].High == candles[j].Low && candles[j].High == curLevelPrice ? candles[j].Volume : 0;
                }
                volumeOfAllBoundaryLevels.Add(new volumeLookupClass { Index = i, Volume = curLevelTotalVolume});
            }

            // Levels are sorted by boundary volume, largest first. The order matters because each
            // addition raises a row's TotalVolume, which later comparisons use. Levels with zero
            // volume add nothing.
            volumeOfAllBoundaryLevels.Sort((a, b) => (int)(b.Volume - a.Volume));

            for (var j = 0; j < volumeOfAllBoundaryLevels.Count; j++)
            {
                var curInd = volumeOfAllBoundaryLevels[j].Index;
                // Level i is where bars[i-1] ends and bars[i] begins. The first level has no bar
                // before it, and the last level, index bars.Count, has no bar after it.
                var curUpperBar = curInd == 0 ? null : bars[curInd - 1];
                var curLowerBar = curInd == bars.Count ? null : bars[curInd];
                // The volume goes to the adjacent row with the smaller TotalVolume, with ties
                // going to bars[curInd]. It is added as green whatever the candles' direction.
                var differenceBar = curUpperBar == null ? curLowerBar :  (curLowerBar == null ? curUpperBar : (curUpperBar.TotalVolume < curLowerBar.TotalVolume ? curUpperBar : curLowerBar));
                differenceBar.GreenVolume += volumeOfAllBoundaryLevels[j].Volume;
                differenceBar.TotalVolume += volumeOfAllBoundaryLevels[j].Volume;
            }
        }
        /// <summary>
        /// Pairs a level index with its boundary volume so sorting keeps the index.
        /// </summary>
        class volumeLookupClass
        {
            int _index;
            double _volume;

            public int Index { get => _index; set => _index = value; }
            public double Volume { get => _volume; set => _volume = value; }
        }

        /// <summary>
        /// Sums each matching candle's share inside the row and rounds the sum to a whole number.
        /// </summary>
        double computeVolume(List<CandleData> candles, double fromPrice, double toPrice, Func<CandleData, bool> includeFn)
        {
            var totalEqualDivisionVolume = 0.0;
            for (var j = 0; j < candles.Count; j++)
            {
                if (includeFn(candles[j]))
                {
                    var partialVolume = computeVolumeFromCandle(candles[j], fromPrice, toPrice);
                    // A candle whose range rounds to zero slices divides by zero and produces NaN,
                    // which is skipped.
                    if (!double.IsNaN(partialVolume))
                    {
                        totalEqualDivisionVolume += partialVolume;
                    }
                }
            }

            return Math.Round(totalEqualDivisionVolume);
        }

        /// <summary>
        /// Spreads a candle's volume evenly over its range in 0.001 slices and returns the slices
        /// that overlap the row. Example: low 10.00, high 10.10 and volume 1000 give 100 slices of
        /// 10; a row 10.05–10.20 overlaps 50 slices, so 500.
        /// </summary>
        double computeVolumeFromCandle(CandleData candleData, double fromPrice, double toPrice)
        {
            var lowPrice = candleData.Low;
            var highPrice = candleData.High;

            // Overlap is strict, so a candle that only touches a row edge adds nothing.
            if (fromPrice < highPrice && lowPrice < toPrice)
            {
                // A zero-range candle strictly inside the row contributes all its volume.
                if (highPrice == lowPrice)
                {
                    return candleData.Volume;
                }

                var smallestPricePartitionsCount = Math.Round((highPrice - lowPrice) / 0.001);
                var partitionVolume = candleData.Volume / smallestPricePartitionsCount;
                var maxLowPrice = Math.Max(fromPrice,lowPrice);
                var relevantSmallestPartitionsCount = Math.Round((Math.Min(toPrice, highPrice) - maxLowPrice) / 0.001);

                return relevantSmallestPartitionsCount * partitionVolume;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Every layout except NumberOfRows uses tick-based levels. Callers must pass at least one
        /// candle.
        /// </summary>
        List<double> GetProfileLevels(List<CandleData> candles, VolumeProfilRowsLayout rowsLayout, int rowSize)
        {
            var minPrice = double.MaxValue;
            var maxPrice = double.MinValue;
            List<double> levels;

            GetMinAndMaxPrices(candles, out minPrice, out maxPrice);

            if (rowsLayout != VolumeProfilRowsLayout.NumberOfRows)
            {
                levels = GetProfileLevelsByTicks(minPrice, maxPrice, rowSize);
            }
            else
            {
                levels = GetProfileLevelsByNumber(minPrice, maxPrice, rowSize);
            }

            // With NumberOfRows and every price equal, e.g. 5.00, the row count becomes 0 and
            // levels is [5.00]; adding 5.01 keeps one row to fill.
            if (levels.Count == 1)
            {
                levels.Add(levels[0] + 0.01);
            }

            return levels;
        }

        void GetMinAndMaxPrices(List<CandleData> candles, out double minPrice, out double maxPrice)
        {
            minPrice = double.MaxValue;
            maxPrice = double.MinValue;

            foreach (var candleData in candles)
            {
                minPrice = Math.Min(minPrice, candleData.Low);
                maxPrice = Math.Max(maxPrice, candleData.High);
            }
        }

        /// <summary>
        /// The row count is rowSize capped at the number of 0.01 steps in the range, with equal
        /// steps rounded to three decimals. Example: min 10.00, max 10.05, rowSize 20 give 5 rows,
        /// so levels 10.00, 10.01 … 10.05.
        /// </summary>
        List<double> GetProfileLevelsByNumber(double minPrice, double maxPrice, int rowSize)
        {
            int levelsCount = (int)Math.Min(rowSize, Math.Round((maxPrice - minPrice) / 0.01));
            double stepToIncreaseLevel = (maxPrice - minPrice) / levelsCount;
            var levels = new List<double>();
            levels.Add(minPrice);
            for (int i = 0; i < levelsCount; i++)
            {
                var nextLevel = levels[levels.Count - 1] + stepToIncreaseLevel;
                levels.Add(nextLevel);
            }
            for (int i = 0; i < levels.Count; i++)
            {
                levels[i] = Math.Round(levels[i] * 1000) / 1000;
            }
            return levels;
        }

        List<double> GetProfileLevelsByTicks(double minPrice, double maxPrice, int rowSize)
        {
            // Uses the chart screen's current symbol, not the symbol passed to
            // GetVolumeProfileData.
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(_chartScreen.CompanySymbol);
            if (companyInfo == null)
            {
                return new List<double>();
            }

            var levels = new List<double>();
            var currentPrice = minPrice;
            // Each step goes up by rowSize ticks, capped at maxPrice, and maxPrice itself is
            // added as the last level. A tick size of zero or less would make this loop forever.
            while (currentPrice < maxPrice)
            {
                levels.Add(currentPrice);
                var prevPrice = currentPrice;
                currentPrice = GetProfileLevelByTick(companyInfo, prevPrice, maxPrice, rowSize);
            }
            // Each step is capped at maxPrice, so the loop ends exactly on it and this adds it
            // once; the top row may be narrower. Example: 10.00 to 10.25 in 0.1 steps gives 10.00,
            // 10.10, 10.20, 10.25.
            levels.Add(maxPrice);

            return levels;
        }

        /// <summary>
        /// The tick size depends on the market and current price, but is forced to 1.0 for indexes.
        /// The step is tick size times rowSize, rounded to three decimals and capped at maxPrice.
        /// </summary>
        double GetProfileLevelByTick(CompanyRowInfo companyInfo, double curPrice, double maxPrice, int rowSize)
        {
            var tickSize = MarketTickSize.Instance.GetVolumeProfileLevelPriceAccrodingToTickSize(companyInfo.Market.Abrv, curPrice);
            if (companyInfo.IsIndex == "1")
            {
                tickSize = 1.0;
            }
            double orderSize = tickSize * rowSize;
            return Math.Min(Math.Round((curPrice + orderSize) * 1000) / 1000, maxPrice);
        }

        /// <summary>
        /// Returns the first row, and therefore the lowest-priced one, with the largest
        /// TotalVolume; null only when the list is empty.
        /// </summary>
        VolumeProfilerDataBar computePointOfControl(List<VolumeProfilerDataBar> volumeProfileDataBars)
        {
            double maxVolume = double.MinValue;
            for (int i = 0; i < volumeProfileDataBars.Count; i++)
            {
                maxVolume = Math.Max(maxVolume, volumeProfileDataBars[i].TotalVolume);
            }
            VolumeProfilerDataBar pointOfControl = null;
            for (int i = 0; i < volumeProfileDataBars.Count; i++)
            {
                if (volumeProfileDataBars[i].TotalVolume == maxVolume)
                {
                    pointOfControl = volumeProfileDataBars[i];
                    break;
                }
            }

            return pointOfControl;
        }

        /// <summary>
        /// One cache entry. Data is null until a fetch stores results or after a request change
        /// discards them.
        /// </summary>
        class VolumeProfileData
        {
            private string _hashKey;
            private List<VolumeProfilerData> _data;

            public string HashKey { get => _hashKey; set => _hashKey = value; }
            public List<VolumeProfilerData> Data { get => _data; set => _data = value; }
        }
    }
}
