/*
 * Keeps per-symbol, time-keyed collections of full-day and full-minute bar records from streamed
 * messages, and passes each accepted record to the ZenraNix chart singleton on the UI thread when
 * its market has real-time authorization. Start builds the authorization map, resubscribes the
 * topics of markets found in flat files, then empties both caches. Each push is routed by topic
 * prefix to one of two insert methods, which parse the message, store or replace entries by
 * DateTime, and queue UI work. Readers get the cached list for a symbol and interval, or a new
 * empty list. Start must run before any push is handled, because the map read by the queued
 * callbacks is only created there.
 */
using Common;
using Common.Market;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.ZenraNix;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Watchlist;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database
{
    public class FullDayFullMinuteTopicService : ITopicService
    {
        /// <summary>
        /// Created on first read of Instance and reused for every later read.
        /// </summary>
        private static FullDayFullMinuteTopicService _instance;
        public static FullDayFullMinuteTopicService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FullDayFullMinuteTopicService();
                }
                return _instance;
            }
        }

        private SubscriptionManager _subscriptionManager;
        private FullDayFullMinuteMessagesParser _parser;
        /// <summary>
        /// Symbol maps to a SortedList keyed by bar DateTime, whose values are
        /// FullDayFullMinuteStreamerMessageInfo records; the full-minute dictionary below has the
        /// same shape.
        /// </summary>
        private ConcurrentDictionary<string, SortedList> _symbolsFullDayBarData;
        private ConcurrentDictionary<string, SortedList> _symbolsFullMinuteBarData;
        /// <summary>
        /// Market abbreviation maps to whether the RealTimeDataZenranix feature is authorized for
        /// that market; this map is rebuilt on every Start.
        /// </summary>
        private Dictionary<string, bool> _isMarketRealtimeData;

        /// <summary>
        /// The private constructor leaves the authorization map null, so it is only set once Start
        /// runs.
        /// </summary>
        private FullDayFullMinuteTopicService()
        {
            _subscriptionManager = new SubscriptionManager();

            _parser = new FullDayFullMinuteMessagesParser();
            _symbolsFullDayBarData = new ConcurrentDictionary<string, SortedList>();
            _symbolsFullMinuteBarData = new ConcurrentDictionary<string, SortedList>();
        }

        #region ITopicService Members

        public void Start()
        {
            // A new map replaces the old one, and Add throws ArgumentException if GetAllMarkets
            // returns the same abbreviation twice.
            _isMarketRealtimeData = new Dictionary<string, bool>();
            foreach (MarketRowInfo market in WatchlistsService.Instance.GetAllMarkets())
            {
                _isMarketRealtimeData.Add(market.Abrv, AuthorizationService.Instance.IsAuthorized(FeatureType.RealTimeDataZenranix, market.Abrv));
            }

            // Both calls build the topic list from the current markets, so the unsubscribe covers
            // markets present now, not necessarily those subscribed before.
            UnsubscribeTopics();
            SubscribeTopics();

            // The caches are emptied after resubscribing, so readers get empty lists until new
            // pushes arrive.
            _symbolsFullDayBarData.Clear();
            _symbolsFullMinuteBarData.Clear();
        }
        public void Stop()
        {
            // Failures are logged and not rethrown, so Stop itself does not throw.
            try
            {
                UnsubscribeTopics();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            // The prefixes match the Mode strings set in BuildSubscriptionTopics; topics with
            // neither prefix are ignored.
            if (topic.StartsWith("fdfd_"))
            {
                InsertFullDayData(data);
            }
            else if (topic.StartsWith("fdfm_"))
            {
                InsertFullMinuteData(data);
            }
        }

        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            // Needs at least three elements; a shorter array throws IndexOutOfRangeException.
            return topicParams[2];
        }

        public void SubscribeTopics()
        {
            List<StreamerSymbolInfo> allTopics = BuildSubscriptionTopics();
            _subscriptionManager.SubscribeTopics(allTopics);
        }

        public void UnsubscribeTopics()
        {
            List<StreamerSymbolInfo> allTopics = BuildSubscriptionTopics();

            _subscriptionManager.UnsubscribeTopics(allTopics);

        }

        /// <summary>
        /// Adds two entries per qualifying market, fdfd then fdfm, each using the market
        /// abbreviation as Symbol; three markets with two in flat files give four entries.
        /// </summary>
        public List<StreamerSymbolInfo> BuildSubscriptionTopics()
        {
            List<MarketRowInfo> markets = WatchlistsService.Instance.GetAllMarkets();

            List<StreamerSymbolInfo> toBeSubscribedTopics = new List<StreamerSymbolInfo>();
            foreach (MarketRowInfo market in markets)
            {
                if (HistoricalDataService.Instance.IsMarketExistInFlatFiles(market.Abrv))
                {
                    string symbol = market.Abrv;

                    StreamerSymbolInfo fullDayFullMinuteTopicInfo = new StreamerSymbolInfo(FullDayFullMinuteTopicService.Instance);
                    fullDayFullMinuteTopicInfo.Mode = "fdfd";
                    fullDayFullMinuteTopicInfo.Symbol = symbol;
                    toBeSubscribedTopics.Add(fullDayFullMinuteTopicInfo);

                    fullDayFullMinuteTopicInfo = new StreamerSymbolInfo(FullDayFullMinuteTopicService.Instance);
                    fullDayFullMinuteTopicInfo.Mode = "fdfm";
                    fullDayFullMinuteTopicInfo.Symbol = symbol;
                    toBeSubscribedTopics.Add(fullDayFullMinuteTopicInfo);
                }
            }

            return toBeSubscribedTopics;
        }

        private void InsertFullDayData(Dictionary<string, string> data)
        {
            try
            {
                // Messages with fewer than eight fields are dropped without logging.
                if (data.Count >= 8)
                {
                    foreach (FullDayFullMinuteStreamerMessageInfo fullDayFullMinuteMessageInfo in _parser.GetFullDayParsedMessage(data))
                    {
                        SortedList sortedList;
                        // The first record for a symbol creates its list and registers it in the
                        // dictionary.
                        if (_symbolsFullDayBarData.ContainsKey(fullDayFullMinuteMessageInfo.CompanyInfo.Symbol))
                        {
                            sortedList = _symbolsFullDayBarData[fullDayFullMinuteMessageInfo.CompanyInfo.Symbol];
                        }
                        else
                        {
                            sortedList = new SortedList();
                            _symbolsFullDayBarData.TryAdd(fullDayFullMinuteMessageInfo.CompanyInfo.Symbol, sortedList);
                        }
                        // A record with an existing DateTime replaces the stored one but takes
                        // over the stored record's CompanyInfo first.
                        if (!sortedList.ContainsKey(fullDayFullMinuteMessageInfo.DateTime))
                        {
                            sortedList.Add(fullDayFullMinuteMessageInfo.DateTime, fullDayFullMinuteMessageInfo);
                        }
                        else
                        {
                            fullDayFullMinuteMessageInfo.CompanyInfo = ((FullDayFullMinuteStreamerMessageInfo)sortedList[fullDayFullMinuteMessageInfo.DateTime]).CompanyInfo;
                            sortedList[fullDayFullMinuteMessageInfo.DateTime] = fullDayFullMinuteMessageInfo;
                        }


                        // The UI thread runs the callback later, so authorization is checked
                        // against the map as it is then; markets missing from the map are skipped.
                        TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (_isMarketRealtimeData.ContainsKey(fullDayFullMinuteMessageInfo.CompanyInfo.Market.Abrv)
                                    && _isMarketRealtimeData[fullDayFullMinuteMessageInfo.CompanyInfo.Market.Abrv])
                                {
                                    TickerChart_ZenraNix.Instance.AddFullDayRecord(fullDayFullMinuteMessageInfo);
                                }
                            }));
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        private void InsertFullMinuteData(Dictionary<string, string> data)
        {
            // Needs nine fields; this method has no try/catch, so parser or lookup exceptions
            // reach the caller.
            if (data.Count >= 9)
            {

                foreach (FullDayFullMinuteStreamerMessageInfo fullDayFullMinuteMessageInfo in _parser.GetFullMinuteParsedMessage(data))
                {
                    SortedList sortedList;
                    // The list is registered before the validity check, so a symbol whose records
                    // are all invalid still gets an empty list.
                    if (_symbolsFullMinuteBarData.ContainsKey(fullDayFullMinuteMessageInfo.CompanyInfo.Symbol))
                    {
                        sortedList = _symbolsFullMinuteBarData[fullDayFullMinuteMessageInfo.CompanyInfo.Symbol];
                    }
                    else
                    {
                        sortedList = new SortedList();
                        _symbolsFullMinuteBarData.TryAdd(fullDayFullMinuteMessageInfo.CompanyInfo.Symbol, sortedList);
                    }
                    // Invalid records are neither stored nor sent to the chart.
                    if (fullDayFullMinuteMessageInfo.IsValid)
                    {
                        if (!sortedList.ContainsKey(fullDayFullMinuteMessageInfo.DateTime))
                        {
                            sortedList.Add(fullDayFullMinuteMessageInfo.DateTime, fullDayFullMinuteMessageInfo);
                        }
                        else
                        {
                            // As with full-day data, a repeated minute keeps the stored
                            // CompanyInfo and replaces the rest of the record.
                            fullDayFullMinuteMessageInfo.CompanyInfo = ((FullDayFullMinuteStreamerMessageInfo)sortedList[fullDayFullMinuteMessageInfo.DateTime]).CompanyInfo;
                            sortedList[fullDayFullMinuteMessageInfo.DateTime] = fullDayFullMinuteMessageInfo;
                        }

                        TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (_isMarketRealtimeData.ContainsKey(fullDayFullMinuteMessageInfo.CompanyInfo.Market.Abrv)
                                && _isMarketRealtimeData[fullDayFullMinuteMessageInfo.CompanyInfo.Market.Abrv])
                            {
                                TickerChart_ZenraNix.Instance.AddFullMinuteRecord(fullDayFullMinuteMessageInfo);
                            }
                        }));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Any interval other than FULLMINUTE returns full-day data.
        /// </summary>
        public SortedList GetRealTimeFullDayFullMinuteData(string symbol, EnumIntervals interval)
        {
            if (interval == EnumIntervals.FULLMINUTE)
            {
                return GetFullMinuteData(symbol);
            }
            return GetFullDayData(symbol);
        }

        private SortedList GetFullDayData(string symbol)
        {
            if (_symbolsFullDayBarData.ContainsKey(symbol))
            {
                // Returns the cached list itself, so the caller sees records added later by the
                // insert methods.
                return _symbolsFullDayBarData[symbol];
            }
            // The empty list is not stored, so later inserts for this symbol do not appear in it.
            return new SortedList();
        }

        private SortedList GetFullMinuteData(string symbol)
        {
            if (_symbolsFullMinuteBarData.ContainsKey(symbol))
            {
                return _symbolsFullMinuteBarData[symbol];
            }
            return new SortedList();
        }
    }
}
