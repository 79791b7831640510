/*
 * Supplies chart indicators with per-bar liquidity series: inflow, outflow and net, each as value
 * or volume. It builds them from historical liquidity rows plus live updates. The first call for a
 * symbol and source interval stores a null placeholder under the request key, registers an
 * interval-market topic if none exists, and starts a background fetch, returning all NaN
 * meanwhile. When the fetch ends, the main form's thread either stores the rows and rebinds the
 * charts that asked during loading, or drops the key and releases the topic if no other request
 * still needs it. Later calls bucket the stored rows into the chart's bars by an integer record ID
 * and read one field per bar.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    /// <summary>
    /// Singleton that turns historical liquidity rows into per-bar series for chart indicators.
    /// Request data is keyed by "symbol-interval" and topic subscriptions by "interval-market". Only
    /// the pending buffer is locked: the background fetch only reads the server and pops the pending
    /// buffer, and all other state changes after a fetch are posted back to the main form's thread.
    /// </summary>
    public class HistoricalLiquidityIndicatorService : IHistoricalLiquiditySubscriber {
        private static HistoricalLiquidityIndicatorService _instance;

        /// <summary>
        /// To be cheking if the data has come for mode or not
        /// if no data has been come then we store it into PendingRecords
        /// to merge it later with the next response for the historical data
        /// </summary>
        private Dictionary<string, List<ChartHistoricalLiquidityRecordInfo>> _pendingRecords;

        /// <summary>
        /// Loaded rows per request key "symbol-interval", with the interval as produced by
        /// EnumIntervalToString. A null value marks a fetch in flight. An absent key means never
        /// requested, failed or cleared, and live updates for it are ignored.
        /// </summary>
        private Dictionary<string, HistoricalLiquidityRecordsCollection> _requestsData;

        /// <summary>
        /// Charts that asked for a request key before its data arrived. Each is rebound once the
        /// fetch stores data, and the list is dropped when the fetch ends either way.
        /// </summary>
        private Dictionary<string, List<ChartScreen>> _failedRequestsWaitingCharts;

        /// <summary>
        /// this item will store all the registered topics united between interval and market
        /// intervalid-market
        /// </summary>
        private Dictionary<string, SubscribedSymbolInterval> _registeredTopics;


        /// <summary>
        /// Symbols of the registered topics as of the last LiquidityDetails call; null until that
        /// method first runs.
        /// </summary>
        private HashSet<string> _symbols;

        /// <summary>
        /// Creates the single instance on first access; its constructor registers it as a topic
        /// subscriber.
        /// </summary>
        public static HistoricalLiquidityIndicatorService Instance {
            get {
                if (_instance == null)
                    _instance = new HistoricalLiquidityIndicatorService();

                return _instance;
            }
        }

        #region Ctor
        private HistoricalLiquidityIndicatorService() {

            _pendingRecords = new Dictionary<string, List<ChartHistoricalLiquidityRecordInfo>>();
            _requestsData = new Dictionary<string, HistoricalLiquidityRecordsCollection>();
            _failedRequestsWaitingCharts = new Dictionary<string, List<ChartScreen>>();
            _registeredTopics = new Dictionary<string, SubscribedSymbolInterval>();
           
            // Registers this object with the topic service once; afterwards RegisterSymbol,
            // UnRegisterSymbol and the cache clear only call SubscribedTopicsUpdated.
            HistoricalLiquidityTopicService.Instance.RegisterSubscriber(this);
        }
        #endregion

        #region Interface

        /// <summary>
        /// Only for chart indicators
        /// </summary>
        public double[] GetHistoricalLiquidityInValue(ChartScreen callerChartScreen, string companySymbol, EnumIntervals companyInterval, int intervalRepeat,
            double[] arrRefData) {
            // Each public getter differs only in the field read. All return an array the length of
            // arrRefData, with NaN for bars that have no matching row or while data is
            // unavailable.
            return GetHistoricalLiquidityData(callerChartScreen, companySymbol, companyInterval, intervalRepeat, arrRefData, HistoricalLiquidityIndicatorDataType.InValue);
        }

        /// <summary>
        /// Only for chart indicators
        /// </summary>
        public double[] GetHistoricalLiquidityOutValue(ChartScreen callerChartScreen, string companySymbol, EnumIntervals companyInterval, int intervalRepeat,
          double[] arrRefData) {
            return GetHistoricalLiquidityData(callerChartScreen, companySymbol, companyInterval, intervalRepeat, arrRefData, HistoricalLiquidityIndicatorDataType.OutValue);
        }

        /// <summary>
        /// Only for chart indicators
        /// </summary>
        public double[] GetHistoricalLiquidityInVolume(ChartScreen callerChartScreen, string companySymbol, EnumIntervals companyInterval, int intervalRepeat,
          double[] arrRefData) {
            return GetHistoricalLiquidityData(callerChartScreen, companySymbol, companyInterval, intervalRepeat, arrRefData, HistoricalLiquidityIndicatorDataType.InVolume);
        }

        /// <summary>
        /// Only for chart indicators
        /// </summary>
        public double[] GetHistoricalLiquidityOutVolume(ChartScreen callerChartScreen, string companySymbol, EnumIntervals companyInterval, int intervalRepeat,
          double[] arrRefData) {
            return GetHistoricalLiquidityData(callerChartScreen, companySymbol, companyInterval, intervalRepeat, arrRefData, HistoricalLiquidityIndicatorDataType.OutVolume);
        }

        /// <summary>
        /// Only for chart indicators
        /// </summary>
        public double[] GetHistoricalLiquidityNetValue(ChartScreen callerChartScreen, string companySymbol, EnumIntervals companyInterval, int intervalRepeat,
          double[] arrRefData) {
            return GetHistoricalLiquidityData(callerChartScreen, companySymbol, companyInterval, intervalRepeat, arrRefData, HistoricalLiquidityIndicatorDataType.NetValue);
        }

        /// <summary>
        /// Only for chart indicators
        /// </summary>
        public double[] GetHistoricalLiquidityNetVolume(ChartScreen callerChartScreen, string companySymbol, EnumIntervals companyInterval,
            int intervalRepeat, double[] arrRefData) {
            return GetHistoricalLiquidityData(callerChartScreen, companySymbol, companyInterval, intervalRepeat, arrRefData, HistoricalLiquidityIndicatorDataType.NetVolume);
        }


        /// <summary>
        /// Returns at once in every case without waiting for the server: NaN-filled until the
        /// request key holds loaded rows, then one value per reference date. Example: a 10-minute
        /// chart maps to MINUTE5, so key "SYM-5M" is fetched, and the 10:05 and 10:10 rows fall
        /// into the same 10-minute bar and are summed.
        /// </summary>
        private double[] GetHistoricalLiquidityData(ChartScreen callerChartScreen, string companySymbol, EnumIntervals companyInterval,
            int intervalRepeat, double[] arrRefData, HistoricalLiquidityIndicatorDataType dataIndicatorType) {
            // Offline, unauthorized for the symbol's market, or an excluded symbol: no request is
            // made and no caller is queued.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return NullData(arrRefData);

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DynamicHeatMapHistory, StringSearchUtil.GetMarketAbrvFromSymbol(companySymbol)))
                return NullData(arrRefData);

            if (companySymbol == null ||
                companySymbol.EndsWith("<excluded-suffix-1>") ||
                companySymbol.EndsWith("<excluded-suffix-2>"))
                return NullData(arrRefData);

            // Several chart intervals share one source interval (see
            // MapChartIntervalToHistLiqInterval), so their charts share one request key and one
            // fetch.
            HistoricalLiquidity_Interval historicalLiquidityInterval = MapChartIntervalToHistLiqInterval(companyInterval, intervalRepeat);
            string requestKey = GetRequestKey(companySymbol, historicalLiquidityInterval);
            HistoricalLiquidityRecordsCollection singleRequestData;
            if (_requestsData.ContainsKey(requestKey)) {
                singleRequestData = _requestsData[requestKey];
                if (singleRequestData == null) {
                    // the request is not completed yet so keep the caller until the request is completed
                    if (_failedRequestsWaitingCharts.ContainsKey(requestKey) && !_failedRequestsWaitingCharts[requestKey].Contains(callerChartScreen))
                        _failedRequestsWaitingCharts[requestKey].Add(callerChartScreen);

                    return NullData(arrRefData);
                }

                List<ChartHistoricalLiquidityRecordInfo> historicalLiquidityRows = singleRequestData.GetHistoricalLiquidityRows();
                // Sums the source rows into one row per chart bar, so a coarser bar (for example
                // 45 minutes from 15-minute rows) carries the total flow.
                List<ChartHistoricalLiquidityRecordInfo> historicalLiquidityCandleEntities = GroupDataByInterval(companySymbol, companyInterval, intervalRepeat, historicalLiquidityRows);
                // Keys are integer record IDs stored as doubles. Seeding every bar with NaN leaves
                // bars without a row as NaN, and lets the ContainsKey test skip rows outside the
                // charted range. Add requires each reference date to give a distinct record ID,
                // since a repeat throws.
                Dictionary<double, double> records = new Dictionary<double, double>();

                for (int i = 0; i < arrRefData.Length; i++) {
                    int recordId = GetRecordID(arrRefData[i], companyInterval, intervalRepeat);
                    records.Add(recordId, double.NaN);
                }

                for (int i = 0; i < historicalLiquidityCandleEntities.Count; i++) {
                    ChartHistoricalLiquidityRecordInfo candle = historicalLiquidityCandleEntities[i];
                    int recordID = GetRecordID(candle.OADate, companyInterval, intervalRepeat);
                    if (records.ContainsKey(recordID)) {
                        switch (dataIndicatorType) {
                            case HistoricalLiquidityIndicatorDataType.InValue:
                                records[recordID] = candle.InflowValue;
                                break;
                            case HistoricalLiquidityIndicatorDataType.OutValue:
                                records[recordID] = candle.OutflowValue;
                                break;
                            case HistoricalLiquidityIndicatorDataType.InVolume:
                                records[recordID] = candle.InflowVolume;
                                break;
                            case HistoricalLiquidityIndicatorDataType.OutVolume:
                                records[recordID] = candle.OutflowVolume;
                                break;
                            case HistoricalLiquidityIndicatorDataType.NetValue:
                                records[recordID] = candle.NetValue;
                                break;
                            case HistoricalLiquidityIndicatorDataType.NetVolume:
                                records[recordID] = candle.NetVolume;
                                break;
                        }
                    }
                }

                // The ID is recomputed with the same overload as in the seeding loop, so every
                // lookup hits a seeded key.
                double[] result = new double[arrRefData.Length];
                for (int i = 0; i < arrRefData.Length; i++) {
                    int recordID = GetRecordID(arrRefData[i], companyInterval, intervalRepeat);
                    result[i] = records[recordID];
                }

                return result;
            }

            // The null placeholder claims the key before the fetch starts. Further calls then take
            // the waiting branch instead of starting a second fetch, and live updates for the key
            // go to the pending buffer.
            _requestsData.Add(requestKey, null);

            // A list can already exist here, for instance after
            // ClearHistoricalLiquidityIndicatorsCachedData, which empties _requestsData but not
            // this dictionary; the caller is added once.
            if (_failedRequestsWaitingCharts.ContainsKey(requestKey)) {
                if (!_failedRequestsWaitingCharts[requestKey].Contains(callerChartScreen))
                    _failedRequestsWaitingCharts[requestKey].Add(callerChartScreen);
            } else
                _failedRequestsWaitingCharts.Add(requestKey, new List<ChartScreen> { callerChartScreen });

            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
            // Without company info the topic's market is unknown, so the placeholder and waiting
            // list are rolled back and a later call tries again.
            if (companyInfo == null) {
                _requestsData.Remove(requestKey);
                _failedRequestsWaitingCharts.Remove(requestKey);
                return NullData(arrRefData);
            }
            // Registration comes before the fetch, so any live update delivered during the load
            // finds the null placeholder and is buffered.
            RegisterSymbol(companyInfo, historicalLiquidityInterval);
            FetchHistoricalDataDelegate fetchHistoricalDataDelegate = FetchHistoricalDataAndBindData;
            // Delegate BeginInvoke runs the fetch on a thread-pool thread; no callback is given
            // and this call returns immediately.
            fetchHistoricalDataDelegate.BeginInvoke(companySymbol, historicalLiquidityInterval, null, null);
            return NullData(arrRefData);
        }

        /// <summary>
        /// A new array of the same length as arrRefData with every element NaN.
        /// </summary>
        private double[] NullData(double[] arrRefData) {
            var result = new double[arrRefData.Length];
            for (int i = 0; i < arrRefData.Length; i++) {
                result[i] = double.NaN;

            }
            return result;
        }
        #endregion

        /// <summary>
        /// Topics are keyed by interval and market, not by symbol: HOUR1 in market M gives "60-M".
        /// The first symbol registered for a pair is stored and later reported by LiquidityDetails;
        /// later symbols of that pair return here unchanged.
        /// </summary>
        private void RegisterSymbol(CompanyRowInfo companyRowInfo, HistoricalLiquidity_Interval historicalLiquidityInterval) {
            string symboldIntervalAndMarketKey = string.Format("{0}-{1}", EnumIntervalToString(historicalLiquidityInterval), companyRowInfo.Market.Abrv);
            if (_registeredTopics.ContainsKey(symboldIntervalAndMarketKey)) {
                return;
            }
            _registeredTopics.Add(symboldIntervalAndMarketKey, new SubscribedSymbolInterval(companyRowInfo.Symbol, historicalLiquidityInterval));
            // The topic service is notified only when the set actually changes.
            HistoricalLiquidityTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// Counterpart of RegisterSymbol; in this class it is called only after IsTopicStillUsed
        /// finds no other request for the same interval and market.
        /// </summary>
        private void UnRegisterSymbol(CompanyRowInfo companyRowInfo, HistoricalLiquidity_Interval historicalLiquidityInterval) {
            string symboldIntervalAndMarketKey = string.Format("{0}-{1}", EnumIntervalToString(historicalLiquidityInterval), companyRowInfo.Market.Abrv);
            if (!_registeredTopics.ContainsKey(symboldIntervalAndMarketKey)) {
                return;
            }

            _registeredTopics.Remove(symboldIntervalAndMarketKey);
            HistoricalLiquidityTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// Empties topics (with one change notice), loaded data and the pending buffer. Waiting
        /// chart lists are kept. A fetch still running then finds its key gone and discards its
        /// result, unless a new request has recreated the key. Live updates for cleared keys are
        /// ignored until charts request again.
        /// </summary>
        public void ClearHistoricalLiquidityIndicatorsCachedData() {
            if (_registeredTopics != null) {
                _registeredTopics.Clear();
                HistoricalLiquidityTopicService.Instance.SubscribedTopicsUpdated(this);
            }

            if (_requestsData != null)
                _requestsData.Clear();

            if (_pendingRecords != null) {
                lock (_pendingRecords) {
                    _pendingRecords.Clear();
                }
            }
        }

        /// <summary>
        /// Locked because the background fetch pops this buffer while live updates push to it.
        /// </summary>
        private void PushToPending(string key, ChartHistoricalLiquidityRecordInfo newRecord) {
            lock (_pendingRecords) {
                List<ChartHistoricalLiquidityRecordInfo> recordList;
                if (_pendingRecords.ContainsKey(key)) {
                    recordList = _pendingRecords[key];
                } else {
                    recordList = new List<ChartHistoricalLiquidityRecordInfo>();
                    _pendingRecords.Add(key, recordList);
                }
                recordList.Add(newRecord);
            }
        }

        /// <summary>
        /// Removes and returns the key's buffered rows, or a new empty list, so callers iterate
        /// without a null check and each buffered row is handed out once.
        /// </summary>
        private List<ChartHistoricalLiquidityRecordInfo> PopFromPending(string key) {
            lock (_pendingRecords) {
                if (_pendingRecords.ContainsKey(key)) {
                    var result = _pendingRecords[key];
                    _pendingRecords.Remove(key);
                    return result;
                }
            }

            return new List<ChartHistoricalLiquidityRecordInfo>();
        }

        /// <summary>
        /// Request keys are "symbol-interval", so the symbol is whatever precedes the suffix.
        /// Example: for HOUR1 the suffix is "-60", and key "ABC-60" gives symbol "ABC"; the topic
        /// counts as used if ABC's market abbreviation matches. Suffixes "-5" and "-5M", or "-1"
        /// and "-1M", don't collide because EndsWith compares the whole suffix.
        /// </summary>
        private bool IsTopicStillUsed(CompanyRowInfo companyRowInfo, HistoricalLiquidity_Interval historicalLiquidityInterval) {
            string suffix = "-" + EnumIntervalToString(historicalLiquidityInterval);
            foreach (string key in _requestsData.Keys) {
                if (!key.EndsWith(suffix))
                    continue;
                CompanyRowInfo info = MarketsInfoService.Instance.GetCompanyInfo(key.Substring(0, key.Length - suffix.Length));
                if (info != null && Equals(info.Market.Abrv, companyRowInfo.Market.Abrv))
                    return true;
            }
            return false;
        }


        private delegate void FetchHistoricalDataDelegate(string symbol, HistoricalLiquidity_Interval historicalLiquidityInterval);
        private void FetchHistoricalDataAndBindData(string symbol, HistoricalLiquidity_Interval historicalLiquidityInterval) {
            HistoricalLiquidityRecordsCollection requestData = GetHistoricalLiquidityDataWithHandlingTheFailing(symbol, historicalLiquidityInterval);
            // Control.BeginInvoke posts the delegate to the main form's thread and returns without
            // waiting, so the pool thread finishes right after.
            ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate {
                string requestKey = GetRequestKey(symbol, historicalLiquidityInterval);

                // Success counts only if the key still exists; if a cache clear removed it
                // meanwhile, the data is dropped through the failure path below.
                if (requestData != null && _requestsData.ContainsKey(requestKey)) {
                    // update request data
                    _requestsData[requestKey] = requestData;
                    // This second pop catches live rows buffered after the fetch thread's own pop
                    // but before this post ran. These rows are added without the last-date check
                    // made in GetHistoricalDataFromServer.
                    foreach (ChartHistoricalLiquidityRecordInfo pendingRecord in PopFromPending(requestKey))
                        requestData.AddHistoricalLiquidityRow(pendingRecord);

                    // refresh all the charts waiting for this request
                    if (_failedRequestsWaitingCharts.ContainsKey(requestKey)) {
                        foreach (ChartScreen chartScreen in _failedRequestsWaitingCharts[requestKey]) {
                            // Each waiting chart is rebound once, then the list is dropped so
                            // later calls no longer queue charts for this key.
                            chartScreen.ChartContent.ChartWinControl1.BindData();
                        }
                        _failedRequestsWaitingCharts.Remove(requestKey);
                    }
                    return;
                }

                // On failure or a discarded result, removing the key lets the next indicator call
                // start a fresh fetch.
                if (_requestsData.ContainsKey(requestKey))
                    _requestsData.Remove(requestKey);

                if (_failedRequestsWaitingCharts.ContainsKey(requestKey))
                    _failedRequestsWaitingCharts.Remove(requestKey);

                CompanyRowInfo companyInfoFormdata = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                // The topic stays registered when another loaded or loading request with this
                // interval is in the same market, since IsTopicStillUsed scans the remaining keys.
                if (companyInfoFormdata == null || IsTopicStillUsed(companyInfoFormdata, historicalLiquidityInterval))
                    return;

                UnRegisterSymbol(companyInfoFormdata, historicalLiquidityInterval);
            }));
        }

        /// <summary>
        /// Up to five attempts, ending early on data or on an expired session, which is not
        /// retried. The waits after each failure are 2, 3, 4, 5 and 6 seconds, including one after
        /// the last attempt: 20 s in all, blocking only the pool thread.
        /// </summary>
        private HistoricalLiquidityRecordsCollection GetHistoricalLiquidityDataWithHandlingTheFailing(string symbol,
            HistoricalLiquidity_Interval historicalLiquidityInterval) {
            int numberOfReTries = 0;
            while (numberOfReTries < 5) {
                bool isSessionExpired;
                HistoricalLiquidityRecordsCollection historicalLiquidityData = GetHistoricalDataFromServer(symbol, historicalLiquidityInterval,
                    out isSessionExpired);
                // got the data successfully
                if (historicalLiquidityData != null)
                    return historicalLiquidityData;

                if (isSessionExpired) {
                    return null;
                }

                numberOfReTries++;
                Thread.Sleep((numberOfReTries + 1) * 1000);
            }

            return null;
        }

        /// <summary>
        /// Requests rows starting three years before the server's current date with the time
        /// stripped. isSessionExpired is set only from a failed reply.
        /// </summary>
        private HistoricalLiquidityRecordsCollection GetHistoricalDataFromServer(string symbol,
            HistoricalLiquidity_Interval historicalLiquidityInterval, out bool isSessionExpired) {
            isSessionExpired = false;
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
                return null;

            DateTime serverDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            HistoricalLiquidityRequestInfo historicalRequestInfo = new HistoricalLiquidityRequestInfo(
                            companyInfo, historicalLiquidityInterval, serverDate.AddYears(-3));
            LoaderResponse<List<ChartHistoricalLiquidityRecordInfo>> chartCompanyHistoricalLiquidityReply = HistoricalLiquidityService.Instance.GetChartCompanyHistoricalLiquidityData(historicalRequestInfo);
            if (!chartCompanyHistoricalLiquidityReply.IsSuccess || chartCompanyHistoricalLiquidityReply.Data == null) {
                isSessionExpired = chartCompanyHistoricalLiquidityReply.IsSessionExpired;
                return null;
            }

            List<ChartHistoricalLiquidityRecordInfo> historicRecords = chartCompanyHistoricalLiquidityReply.Data;

            // Only the newest historical row is compared, so a buffered live row is skipped only
            // when its OADate equals that row's. With no history, every buffered row is kept.
            ChartHistoricalLiquidityRecordInfo lastHistoricalRecord = historicRecords.Count > 0 ? historicRecords[historicRecords.Count - 1] : null;

            string requestKey = GetRequestKey(symbol, historicalLiquidityInterval);
            // Popped on the fetch thread so rows that arrived during the request are merged before
            // the collection is built.
            List<ChartHistoricalLiquidityRecordInfo> pendingRecordsOfTheSameHistoryRequest = PopFromPending(requestKey);

            for (int i = 0; i < pendingRecordsOfTheSameHistoryRequest.Count; i++) {
                if (lastHistoricalRecord == null || !IsRecordExist(lastHistoricalRecord, pendingRecordsOfTheSameHistoryRequest[i])) {
                    historicRecords.Add(pendingRecordsOfTheSameHistoryRequest[i]);
                }
            }
            return new HistoricalLiquidityRecordsCollection(historicRecords);
        }

        #region Utility Methods

        /// <summary>
        /// Uses exact double equality of OADates, so two rows in the same bar with different times
        /// are not treated as the same.
        /// </summary>
        public static bool IsRecordExist(ChartHistoricalLiquidityRecordInfo lastHistoricalRecord, ChartHistoricalLiquidityRecordInfo newRecord) {
            double lastHistoricalDateOADate = lastHistoricalRecord.OADate;
            return lastHistoricalDateOADate.Equals(newRecord.OADate);
        }

        /// <summary>
        /// Picks the source interval whose rows are then summed into chart bars. Minute charts of
        /// 5, 10 and 20 use MINUTE5, 15 and 45 use MINUTE15, and 30, 60 and 240 map directly. Any
        /// other minute count, for example 2 or 120, falls to MINUTE1. Month, quarter and year all
        /// use monthly rows, and unlisted intervals use daily rows.
        /// </summary>
        private static HistoricalLiquidity_Interval MapChartIntervalToHistLiqInterval(EnumIntervals interval, int intervalRepeat) {
            switch (interval) {
                case EnumIntervals.Minute: {
                        switch (intervalRepeat) {
                            case 5:
                            case 10:
                            case 20:
                                return HistoricalLiquidity_Interval.MINUTE5;

                            case 15:
                            case 45:
                                return HistoricalLiquidity_Interval.MINUTE15;

                            case 30:
                                return HistoricalLiquidity_Interval.MINUTE30;

                            case 60:
                                return HistoricalLiquidity_Interval.HOUR1;

                            case 240:
                                return HistoricalLiquidity_Interval.HOUR4;

                            default:
                                return HistoricalLiquidity_Interval.MINUTE1;
                        }
                    }
                case EnumIntervals.Day:
                    return HistoricalLiquidity_Interval.Day;

                case EnumIntervals.Week:
                    return HistoricalLiquidity_Interval.Week;

                case EnumIntervals.Month:
                case EnumIntervals.Quarter:
                case EnumIntervals.Year:
                    return HistoricalLiquidity_Interval.month;
                default:
                    return HistoricalLiquidity_Interval.Day;
            }
        }

        /// <summary>
        /// Example: symbol "ABC" with HOUR4 gives "ABC-240". PushLiquidityRealTimeUpdates builds
        /// the same shape from an update's topic mode, so that mode must use these interval strings
        /// to match.
        /// </summary>
        private static string GetRequestKey(string symbol, HistoricalLiquidity_Interval historicalLiquidityInterval) {
            return string.Format("{0}-{1}", symbol, EnumIntervalToString(historicalLiquidityInterval));
        }

        /// <summary>
        /// Inverse of EnumIntervalToString; any other text, including null, throws.
        /// </summary>
        public static HistoricalLiquidity_Interval StringIntervalToEnumInterval(string interval) {
            if (interval != null) {
                switch (interval) {
                    case "1":
                        return HistoricalLiquidity_Interval.Day;

                    case "5":
                        return HistoricalLiquidity_Interval.Week;

                    case "1MN":
                        return HistoricalLiquidity_Interval.month;

                    case "240":
                        return HistoricalLiquidity_Interval.HOUR4;

                    case "60":
                        return HistoricalLiquidity_Interval.HOUR1;

                    case "30":
                        return HistoricalLiquidity_Interval.MINUTE30;

                    case "15":
                        return HistoricalLiquidity_Interval.MINUTE15;

                    case "5M":
                        return HistoricalLiquidity_Interval.MINUTE5;

                    case "1M":
                        return HistoricalLiquidity_Interval.MINUTE1;
                }
            }

            throw new Exception("invalid interval enum: " + interval);
        }

        /// <summary>
        /// Returns null for an interval not listed.
        /// </summary>
        public static string EnumIntervalToString(HistoricalLiquidity_Interval currentInterval) {
            try {
                switch (currentInterval) {
                    case HistoricalLiquidity_Interval.Day:
                        return "1";

                    case HistoricalLiquidity_Interval.Week:
                        return "5";

                    case HistoricalLiquidity_Interval.month:
                        return "1MN";

                    case HistoricalLiquidity_Interval.HOUR4:
                        return "240";

                    case HistoricalLiquidity_Interval.HOUR1:
                        return "60";

                    case HistoricalLiquidity_Interval.MINUTE30:
                        return "30";

                    case HistoricalLiquidity_Interval.MINUTE15:
                        return "15";

                    case HistoricalLiquidity_Interval.MINUTE5:
                        return "5M";

                    case HistoricalLiquidity_Interval.MINUTE1:
                        return "1M";
                }
            } catch (Exception ex) {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Buckets rows by the chart bar's record ID. A repeated ID merges through
        /// UpdateRecordValue, so a later row in the list folds into the bucket of the earlier one.
        /// The source interval passed on is recomputed from the chart interval at each merge.
        /// </summary>
        public List<ChartHistoricalLiquidityRecordInfo> GroupDataByInterval(string symbol, EnumIntervals interval, int intervalRepeat,
           List<ChartHistoricalLiquidityRecordInfo> historicalRecords) {
            Dictionary<double, ChartHistoricalLiquidityRecordInfo> records = new Dictionary<double, ChartHistoricalLiquidityRecordInfo>();
            for (int i = 0; i < historicalRecords.Count; i++) {
                int recordID = GetRecordID(historicalRecords[i].DateTime, historicalRecords[i].OADate, interval, intervalRepeat);
                if (records.ContainsKey(recordID)) {
                    HistoricalLiquidity_Interval historicalLiquidityInterval = MapChartIntervalToHistLiqInterval(interval, intervalRepeat);
                    ChartHistoricalLiquidityRecordInfo updatedRecord = UpdateRecordValue(symbol, historicalLiquidityInterval, records[recordID], historicalRecords[i]);
                    if (updatedRecord != null)
                        records[recordID] = updatedRecord;
                } else {
                    records.Add(recordID, historicalRecords[i]);
                }
            }

            return new List<ChartHistoricalLiquidityRecordInfo>(records.Values);
        }

        /// <summary>
        /// Adds the six flow fields; the merged row takes the newer row's DateTime and
        /// InflowPercent as they are, with no recomputed percent. Example: inflow values 100 and 50
        /// give 150, and the percent is the second row's.
        /// </summary>
        private static ChartHistoricalLiquidityRecordInfo UpdateRecordValue(string symbol, HistoricalLiquidity_Interval historicalLiquidityInterval, ChartHistoricalLiquidityRecordInfo oldRecord, ChartHistoricalLiquidityRecordInfo newRecord) {
            double inflowValue = oldRecord.InflowValue + newRecord.InflowValue;
            double inflowVolume = oldRecord.InflowVolume + newRecord.InflowVolume;
            double OutflowValue = oldRecord.OutflowValue + newRecord.OutflowValue;
            double OutflowVolume = oldRecord.OutflowVolume + newRecord.OutflowVolume;
            double netValue = oldRecord.NetValue + newRecord.NetValue;
            double netVolume = oldRecord.NetVolume + newRecord.NetVolume;

            return new ChartHistoricalLiquidityRecordInfo(symbol, historicalLiquidityInterval,
                newRecord.DateTime, inflowValue, inflowVolume, OutflowValue, OutflowVolume, newRecord.InflowPercent, netValue, netVolume);
        }

        /// <summary>
        /// Chart reference dates arrive as OADates; converting them keeps them on the same ID scale
        /// as the rows.
        /// </summary>
        private static int GetRecordID(double oaDate, EnumIntervals interval, int intervalRepeat) {
            return GetRecordID(DateTime.FromOADate(oaDate), oaDate, interval, intervalRepeat);
        }

        /// <summary>
        /// Maps a time to an integer bar ID at chart resolution, so times in one chart bar share an
        /// ID. intervalRepeat is ignored for Day, Quarter, Year and for the minute counts 1, 5, 15,
        /// 30 and 60.
        /// </summary>
        private static int GetRecordID(DateTime dateTime, double oaDate, EnumIntervals interval, int intervalRepeat) {
            int intOADate = (int)oaDate;
            DateTime zonedDateTime = dateTime;
            int recordID = intOADate;

            switch (interval) {
                case EnumIntervals.Minute: {
                        // Other minute counts, such as 240, use the same minus-one-minute
                        // bucketing as 10 and 20, with intervalRepeat as the width: 13:00 becomes
                        // 12:59, and 779 / 240 = 3.
                        if (intervalRepeat == 1 || intervalRepeat == 5 || intervalRepeat == 15 || intervalRepeat == 30 || intervalRepeat == 60) {
                            // Exact-time IDs: OADate times 10000 resolves about 8.6 seconds, so
                            // each bar time keeps its own ID; these intervals rely on the source
                            // rows already being at the chart's interval. Example: OADate D + 0.5
                            // gives D*10000 + 5000, which fits in int while the OADate stays below
                            // about 214748.
                            recordID = (int)(zonedDateTime.ToOADate() * 10000);
                        } else if (intervalRepeat == 10) {
                            // Day number times 1000, plus the bucket of the time shifted back one
                            // minute. Times 10:01 through 10:10 give 600/10 through 609/10, all
                            // bucket 60. A stamp at exactly midnight keeps its day number but
                            // lands in bucket 143, the day's last.
                            recordID = (intOADate * 1000) + ((int)zonedDateTime.AddMinutes(-1).TimeOfDay.TotalMinutes / 10);
                        } else if (intervalRepeat == 20) {
                            recordID = (intOADate * 1000) + ((int)zonedDateTime.AddMinutes(-1).TimeOfDay.TotalMinutes / 20);
                        } else if (intervalRepeat == 45) {
                            // Shifting forward 15 minutes makes 45-minute buckets start at 0:30,
                            // 1:15, 2:00 and so on. So 9:30 gives 585/45 = 13 and 10:14 gives
                            // 629/45 = 13, while 10:15 gives 630/45 = 14.
                            recordID = (intOADate * 1000) + ((int)zonedDateTime.AddMinutes(15).TimeOfDay.TotalMinutes / 45);
                        } else
                            recordID = (intOADate * 1000) + ((int)zonedDateTime.AddMinutes(-1).TimeOfDay.TotalMinutes / intervalRepeat);
                    }
                    break;
                case EnumIntervals.Day:
                    recordID = intOADate;
                    break;
                case EnumIntervals.Week:
                    // OADate day 0 is a Saturday, so weekly buckets run Saturday to Friday. With
                    // intervalRepeat 2 they span 14 days counted from day 0.
                    recordID = intOADate / (7 * intervalRepeat);
                    break;
                case EnumIntervals.Month:
                    // Months counted from year 0, grouped by intervalRepeat. Since Year*12 is
                    // divisible by 3, a repeat of 3 groups months into calendar quarters.
                    recordID = (zonedDateTime.Year * 12 + zonedDateTime.Month - 1) / intervalRepeat;
                    break;
                case EnumIntervals.Quarter:
                    // The ID is the year times 100 plus the quarter's first month: month 5 gives
                    // ceil(5/3) = 2, then 2*3 - 2 = 4, so the ID is Year*100 + 4. The month comes
                    // from ConversionUtils.ParseOADate of the day number, the year from dateTime.
                    DateTime date = ConversionUtils.ParseOADate(intOADate);
                    int monthInQuarter = (int)Math.Ceiling(date.Month / 3f);
                    monthInQuarter = (monthInQuarter * 3) - 2;
                    recordID = (zonedDateTime.Year * 100) + monthInQuarter;
                    break;
                case EnumIntervals.Year:
                    recordID = zonedDateTime.Year;
                    break;
            }

            return recordID;
        }
        #endregion
        public HashSet<string> Symbols {
            get {
                return _symbols;
            }
        }

        /// <summary>
        /// Rebuilds _symbols and returns one symbol-interval pair per registered topic, so the list
        /// holds at most one symbol per interval and market.
        /// </summary>
        public List<LiquidityForSpecificInterval> LiquidityDetails() {
            List<LiquidityForSpecificInterval> results = new List<LiquidityForSpecificInterval>();
            _symbols = new HashSet<string>();
            foreach (var subscribedSymbolInterval in _registeredTopics.Values) {
                _symbols.Add(subscribedSymbolInterval.CompanySymbol);
                results.Add(new LiquidityForSpecificInterval(subscribedSymbolInterval.CompanySymbol, subscribedSymbolInterval.Interval));
            }

            return results;
        }

        /// <summary>
        /// Updates for keys never requested are dropped, updates for in-flight keys are buffered,
        /// and the rest are appended to the loaded collection. An exception is logged and ends
        /// processing of the remaining updates in the batch.
        /// </summary>
        public void PushLiquidityRealTimeUpdates(List<LiquidityStreamerMessageInfo> updates) {
            try {
                foreach (var update in updates) {
                    if (string.IsNullOrEmpty(update.Company.Symbol))
                        continue;

                    string marketCode = update.Topic.Mode;
                    string symbol = update.Company.Symbol;
                    // Symbol plus the update's topic mode matches a request key only when the mode
                    // is one of EnumIntervalToString's strings.
                    string requestKey = string.Format("{0}-{1}", symbol, marketCode);

                    if (_requestsData.ContainsKey(requestKey) == false)
                        continue;

                    ChartHistoricalLiquidityRecordInfo newRecord = new ChartHistoricalLiquidityRecordInfo(update);

                    HistoricalLiquidityRecordsCollection wrapper = _requestsData[requestKey];

                   
                    // Null means the fetch is still running; the row is buffered and merged when
                    // the fetch completes.
                    if ( wrapper == null) {


                        PushToPending(requestKey, newRecord);

                        continue;
                    }

                    wrapper.AddHistoricalLiquidityRow(newRecord);
                }
            } catch (Exception ex) {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Symbol and interval of a registered topic
        /// </summary>
        private class SubscribedSymbolInterval {
            public string CompanySymbol { get; private set; }

            public HistoricalLiquidity_Interval Interval { get; private set; }

            public SubscribedSymbolInterval(string companySymbol, HistoricalLiquidity_Interval interval) {
                CompanySymbol = companySymbol;
                Interval = interval;
            }
        }
    }

  
}
