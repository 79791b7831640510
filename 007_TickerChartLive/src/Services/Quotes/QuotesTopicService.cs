/*
 * Streamed server messages for quote-related topics are turned into per-symbol field updates,
 * which are enriched with calculated columns and delivered to registered screens on the UI thread.
 * ServerPushRealTime picks a parser by topic prefix and hands the parsed maps to the
 * QuoteDispatcher. The dispatcher and the snapshot manager both call back into
 * PushRealTimeDataRecievedFromDispatcher. That method filters, calculates and groups the updates,
 * using symbol and column sets that BuildAllUsedSymbolsAndCalculatedColumns rebuilds whenever a
 * subscriber registers, unregisters or changes its topics. Start creates every collaborator and
 * loads the saved snapshot, so it has to run before the members that use those fields.
 */
using ChartControl4;
using Common;
using Common.Market;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.MarketReports;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Screens.MarketReport;
using TickerChartLive.Views.ToolTips.MarketWatch;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// Lazily created singleton. Each registered screen gets a QuotesSubscriberInfo that tracks its
    /// symbols, columns, filter and the streamer topics it holds.
    /// </summary>
    public class QuotesTopicService : ITopicService
    {
        private static QuotesTopicService _instance;
        /// <summary>
        /// The private constructor makes this the only way to get an instance. It is created on
        /// first read and does no setup until Start is called.
        /// </summary>
        public static QuotesTopicService Instance
        {
            get { return _instance ?? (_instance = new QuotesTopicService()); }
        }

        /// <summary>
        /// Union of the symbol sets reported by every registered subscriber. The push path drops
        /// any update whose symbol is not in this set. The set is replaced as a whole by
        /// BuildAllUsedSymbolsAndCalculatedColumns and never edited in place.
        /// </summary>
        private HashSet<string> _topicFields;
        /// <summary>
        /// Technical strategy columns used by any subscriber, keyed by column key. Each ColumnInfo
        /// carries its formula so the push path can recalculate the value.
        /// </summary>
        private ConcurrentDictionary<string, ColumnInfo> _allStrategiesColumns;
        /// <summary>
        /// Custom columns used by any subscriber, with their formula info attached. They are
        /// recalculated after financial and strategy columns on every push.
        /// </summary>
        private ConcurrentDictionary<string, ColumnInfo> _allCustomColumnsColumns;
        /// <summary>
        /// Financial columns used by any subscriber, with their formula attached. They are the
        /// first calculated group evaluated on each push.
        /// </summary>
        private ConcurrentDictionary<string, ColumnInfo> _allFinancialColumnColumns;
        private QuotesSnapshotManager _snapshotManager;
        private SubscriptionManager _subscriptionManager;
        private QuoteDispatcher _realTimeQuotesDispatcher;
        private QuotesServerMessagesParser _quotesServerMessagesParser;
        /// <summary>
        /// Registered screens mapped to their per-subscriber state. The key set decides who can
        /// receive pushed updates.
        /// </summary>
        private ConcurrentDictionary<IQuotesSubscriber, QuotesSubscriberInfo> _registeredSubscribers;


        private QuotesTopicService()
        {
        }

        /// <summary>
        /// Every field is replaced here, so calling Start a second time drops all registered
        /// subscribers and column sets. The snapshot manager and the dispatcher both receive the
        /// same push callback. The parser shares the snapshot manager, and the saved snapshot is
        /// read only after all collaborators exist.
        /// </summary>
        public void Start()
        {
            _topicFields = new HashSet<string>();
            _allStrategiesColumns = new ConcurrentDictionary<string, ColumnInfo>();
            _allCustomColumnsColumns = new ConcurrentDictionary<string, ColumnInfo>();
            _allFinancialColumnColumns = new ConcurrentDictionary<string, ColumnInfo>();
            _snapshotManager = new QuotesSnapshotManager(PushRealTimeDataRecievedFromDispatcher);
            _subscriptionManager = new SubscriptionManager();
            _realTimeQuotesDispatcher = new QuoteDispatcher(PushRealTimeDataRecievedFromDispatcher);
            _quotesServerMessagesParser = new QuotesServerMessagesParser(_snapshotManager);
            _registeredSubscribers = new ConcurrentDictionary<IQuotesSubscriber, QuotesSubscriberInfo>();
            _snapshotManager.ReadSnapshot();
        }

        /// <summary>
        /// Persists the snapshot that Start loaded, so it can be read back on the next Start.
        /// </summary>
        public void Stop()
        {
            _snapshotManager.WriteSnapshot();
        }

        /// <summary>
        /// The first matching prefix wins, so the order of these checks matters. A topic starting
        /// with "MarketScopeTechnicalSignal" never reaches the later checks. Strategy-stat,
        /// technical strategy, custom column and financial column topics all share one handler. A
        /// topic that matches none of the prefixes, including "Q:", is silently ignored.
        /// </summary>
        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            if (topic.StartsWith("MarketScopeTechnicalSignal"))
            {
                ServerPushMarketTechnicalSignalsRealTime(topic, data);
                return;
            }

            if (topic.StartsWith("StrategyStat"))
            {
                ServerPushTechnicalStrategyRealTime(topic, data);
                return;
            }

            if (topic.StartsWith(FreeColumnsService.FreeColumnTopicMode))
            {
                ServerPushFreeColumnsRealTime(topic, data);
                return;
            }

            if (topic.StartsWith(TechnicalStrategyService.TechnicalStrategyTopicMode) || topic.StartsWith(CustomColumnService.CustomColumnTopicMode))
            {
                ServerPushTechnicalStrategyRealTime(topic, data);
                return;
            }

            if (topic.StartsWith(FinancialColumnService.FinancialColumnTopicMode))
            {
                ServerPushTechnicalStrategyRealTime(topic, data);
                return;
            }

            if (topic.StartsWith("Q:"))
            {
                ServerPushQuoteRealTime(topic, data);
                return;
            }
        }

        /// <summary>
        /// A quote message parses to a single field map and is queued under the full topic string.
        /// The other push paths queue one map per symbol the parser returns.
        /// </summary>
        public void ServerPushQuoteRealTime(string topic, Dictionary<string, string> data)
        {
            Dictionary<string, FieldInfo> parsedData = _quotesServerMessagesParser.ParseQuoteMessage(topic, data);
            _realTimeQuotesDispatcher.AddMessage(topic, parsedData);
        }

        /// <summary>
        /// The topic parts are read as mode at index 0, column at 1 and symbol at 2, the same
        /// layout BuildSubscriptionTopics uses. There are three paths: USA static topics, columns
        /// that are static on the server (optionally merged with a client-side indicator parse),
        /// and plain formula-based strategies. Every resulting symbol map is then queued on the
        /// dispatcher.
        /// </summary>
        public void ServerPushTechnicalStrategyRealTime(string topic, Dictionary<string, string> data)
        {
            Dictionary<string, Dictionary<string, FieldInfo>> parsedData = null;

            string[] splittedParts = StringSearchUtil.GetTopicSplittedParts(topic);
            // The USA static check takes the symbol part and the mode part. When it matches, the
            // column part is not consulted at all.
            if (StaticColumnsService.Instance.IsUSAStaticTopic(splittedParts[2], splittedParts[0]))
            {
                parsedData = _quotesServerMessagesParser.ParseUSASupportResistanceMessage(splittedParts, data);
            }
            else
            {
                // The server topic column is converted to the name that the static-column and
                // strategy-equation lookups expect.
                string column = DataStreaming.Utils.ConvertTechnicalIndicatorTopicTo_Prv(splittedParts[1]);
                if (StaticColumnsService.Instance.IsStaticColumnOnServer(column))
                {
                    string indicatorName = StaticColumnsService.Instance.GetClientKey(column);
                    // Static server columns are parsed under the client key, not under the column
                    // name from the topic.
                    parsedData = _quotesServerMessagesParser.ParseStaticColumnMessage(splittedParts, indicatorName, data);

                    // For a column that is static on the server and also an indicator on the
                    // client, a second parse with the strategy equation produces extra fields.
                    // Those fields are merged into the static result, symbol by symbol.
                    if (StaticColumnsService.Instance.IsIndicatorOnClient(column))
                    {
                        string formula = DataStreaming.Utils.GetStrategyEquation(column);
                        Dictionary<string, Dictionary<string, FieldInfo>> parsedData2 = _quotesServerMessagesParser.ParseTechnicalStrategyMessage(splittedParts, formula, data);
                        IEnumerator<string> enumerator = parsedData2.Keys.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            string symbol = enumerator.Current;
                            if (!parsedData.ContainsKey(symbol))
                            {
                                // A symbol that appears only in the strategy parse gets an empty
                                // map first, so its fields can be copied in.
                                parsedData.Add(symbol, new Dictionary<string, FieldInfo>());
                            }
                            IEnumerator<KeyValuePair<string, FieldInfo>> enumerator2 = parsedData2[symbol].GetEnumerator();
                            while (enumerator2.MoveNext())
                            {
                                KeyValuePair<string, FieldInfo> field = enumerator2.Current;
                                // Dictionary.Add requires the two parses to produce different
                                // field keys for the same symbol, because a repeated key throws
                                // instead of overwriting.
                                parsedData[symbol].Add(field.Key, field.Value);
                            }
                        }
                    }
                }
                else
                {
                    string formula = DataStreaming.Utils.GetStrategyEquation(column);
                    parsedData = _quotesServerMessagesParser.ParseTechnicalStrategyMessage(splittedParts, formula, data);
                }
            }

            // Each symbol is queued as its own dispatcher message, keyed by symbol rather than by
            // the original topic.
            IEnumerator<string> enumerator3 = parsedData.Keys.GetEnumerator();
            while (enumerator3.MoveNext())
            {
                string symbol2 = enumerator3.Current;
                _realTimeQuotesDispatcher.AddMessage(symbol2, parsedData[symbol2]);
            }
        }

        /// <summary>
        /// Free-column messages can cover several symbols, and each symbol's fields are queued
        /// separately.
        /// </summary>
        public void ServerPushFreeColumnsRealTime(string topic, Dictionary<string, string> data)
        {
            Dictionary<string, Dictionary<string, FieldInfo>> parsedData = _quotesServerMessagesParser.ParseFreeColumnMessage(topic, data);
            IEnumerator<string> enumerator = parsedData.Keys.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string symbol = enumerator.Current;
                _realTimeQuotesDispatcher.AddMessage(symbol, parsedData[symbol]);
            }
        }

        /// <summary>
        /// Market technical signal messages are split per symbol in the same way as free columns.
        /// </summary>
        public void ServerPushMarketTechnicalSignalsRealTime(string topic, Dictionary<string, string> data)
        {
            Dictionary<string, Dictionary<string, FieldInfo>> parsedData = _quotesServerMessagesParser.ParseMarketTechnicalSignalsMessage(topic, data);
            IEnumerator<string> enumerator = parsedData.Keys.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string symbol = enumerator.Current;
                _realTimeQuotesDispatcher.AddMessage(symbol, parsedData[symbol]);
            }
        }

        /// <summary>
        /// Registering the same subscriber twice does nothing. The order of steps matters.
        /// FetchInitialData fills the subscriber's symbols and columns, the shared sets are then
        /// rebuilt so the push path accepts its symbols, and only then are streamer topics
        /// subscribed.
        /// </summary>
        public void RegisterSubscriber(IQuotesSubscriber subscriber)
        {
            if (_registeredSubscribers.ContainsKey(subscriber))
            {
                return;
            }

            _registeredSubscribers.TryAdd(subscriber, new QuotesSubscriberInfo(subscriber, _subscriptionManager, _snapshotManager));
            _registeredSubscribers[subscriber].FetchInitialData();
            BuildAllUsedSymbolsAndCalculatedColumns();
            _registeredSubscribers[subscriber].SubscribeTopics();
        }

        /// <summary>
        /// An unregistered subscriber is ignored. Topics are released while its info is still in
        /// the registry, and the shared sets are rebuilt afterwards so its symbols and calculated
        /// columns stop being processed.
        /// </summary>
        public void UnRegisterSubscriber(IQuotesSubscriber subscriber)
        {
            if (!_registeredSubscribers.ContainsKey(subscriber))
            {
                return;
            }

            _registeredSubscribers[subscriber].UnsubscribeTopics();
            QuotesSubscriberInfo quotesSubscriberInfo;
            _registeredSubscribers.TryRemove(subscriber, out quotesSubscriberInfo);
            BuildAllUsedSymbolsAndCalculatedColumns();
        }

        /// <summary>
        /// Same refresh order as registration, but SubscribedTopicsChanged diffs the old and new
        /// topic sets instead of subscribing everything again. Unknown screens are ignored.
        /// </summary>
        public void SubscribedTopicsUpdated(IQuotesSubscriber screen)
        {
            if (!_registeredSubscribers.ContainsKey(screen))
            {
                return;
            }

            _registeredSubscribers[screen].FetchInitialData();
            BuildAllUsedSymbolsAndCalculatedColumns();
            _registeredSubscribers[screen].SubscribedTopicsChanged();
        }

        /// <summary>
        /// Maps split topic parameters to a market key. The first matching rule wins, and null
        /// means no rule matched. The USA check and the later branches read index 2, so they need
        /// at least three parts. Example: ["ConstructedChart", x, "ABC"] returns
        /// "ConstructedChart:ABC".
        /// </summary>
        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            if (topicParams[0] == "LocalMarketWatchRealTimeSubscriber")
            {
                return "LocalMarketWatch";
            }

            if (topicParams[0] == Constants.HISTORICAL_DATA_TOPIC_PARAM)
            {
                return Constants.HISTORICAL_DATA_TOPIC_PARAM;
            }

            if (topicParams[0] == Constants.FREE_COLUMNS_TOPIC_PARAM)
            {
                return Constants.FREE_COLUMNS_TOPIC_PARAM;
            }

            if (StaticColumnsService.Instance.IsUSAStaticTopic(topicParams[2], topicParams[0]))
            {
                return USATechnicalIndicatorService.UsaStaticTopicMode;
            }

            if (topicParams[0] == "ConstructedChart")
            {
                return "ConstructedChart:" + topicParams[2];
            }

            if (topicParams[0] == "InstantDetailedQuoteColumnRealtimeSubsciber")
            {
                return topicParams[2];
            }

            return null;
        }


        /// <summary>
        /// Only an exact runtime type match counts, so subclasses of the tooltip are not refreshed.
        /// The loop stops after the first match, so at most one subscriber is updated.
        /// </summary>
        public void InstantDetaieldQuoteSubscribedTopicsUpdated()
        {
            IEnumerator<IQuotesSubscriber> enumerator = _registeredSubscribers.Keys.GetEnumerator();
            while (enumerator.MoveNext())
            {
                IQuotesSubscriber subscriber = enumerator.Current;
                if (subscriber.GetType() == typeof(MarketWatchInstantDetailedQuoteToolTip))
                {
                    SubscribedTopicsUpdated(subscriber);
                    break;
                }
            }
        }

        public void ClearAllSnapshots()
        {
            _snapshotManager.ClearAllSnapshots();
        }

        public void ClearSnapshot(string key)
        {
            _snapshotManager.ClearSnapshot(key);
        }

        /// <summary>
        /// Two passes over all subscribers. The first collects calculated columns by type and
        /// attaches their formulas. The second unions every subscriber's symbol set. The results
        /// are built in new collections and swapped in at the end, so a reader holding an old
        /// reference keeps a complete set rather than one being filled.
        /// </summary>
        private void BuildAllUsedSymbolsAndCalculatedColumns()
        {
            ConcurrentDictionary<string, ColumnInfo> customColumnColumnInfos = new ConcurrentDictionary<string, ColumnInfo>();
            ConcurrentDictionary<string, ColumnInfo> allStrategyColumnInfos = new ConcurrentDictionary<string, ColumnInfo>();
            ConcurrentDictionary<string, ColumnInfo> financialColumnInfos = new ConcurrentDictionary<string, ColumnInfo>();

            IEnumerator<QuotesSubscriberInfo> enumerator = _registeredSubscribers.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                IEnumerator<ColumnInfo> columnsEnumerator = enumerator.Current.Columns.Values.GetEnumerator();
                while (columnsEnumerator.MoveNext())
                {
                    ColumnInfo column = columnsEnumerator.Current;
                    ColumnType type = column.Type;
                    // This nested if tree works like a switch on the column type. Base quote,
                    // free, static and market-signal columns fall through untouched.
                    if (type != ColumnType.TechnicalStrategy)
                    {
                        if (type != ColumnType.CustomColumn)
                        {
                            if (type == ColumnType.FinancialColumn)
                            {
                                // When several subscribers share a column key, TryAdd keeps the
                                // first ColumnInfo. The formula is still looked up and set on
                                // every subscriber's ColumnInfo object.
                                financialColumnInfos.TryAdd(column.Key, column);
                                column.FinancialColumnFormula = FinancialColumnService.Instance.GetFinancialColumn(column.Key);
                            }
                        }
                        else
                        {
                            customColumnColumnInfos.TryAdd(column.Key, column);
                            column.CustomColumnFormula = CustomColumnService.Instance.GetCustomColumnInfo(column.Key);
                        }
                    }
                    else
                    {
                        allStrategyColumnInfos.TryAdd(column.Key, column);
                        column.TechnicalStrategyFormula = TechnicalStrategyService.Instance.GetTechnicalStrategy(column.Key);
                    }
                }
            }

            // Second pass: GetAllTopics returns each subscriber's symbol set, and their union
            // becomes the filter used by the push path.
            HashSet<string> newFields = new HashSet<string>();
            IEnumerator<QuotesSubscriberInfo> enumerator2 = _registeredSubscribers.Values.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                IEnumerator<string> enumerator3 = enumerator2.Current.GetAllTopics().GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    string topic = enumerator3.Current;
                    newFields.Add(topic);
                }
            }

            // The four fields are assigned one after another, so a concurrent push can briefly see
            // new symbols alongside old column sets.
            _topicFields = newFields;
            _allStrategiesColumns = allStrategyColumnInfos;
            _allCustomColumnsColumns = customColumnColumnInfos;
            _allFinancialColumnColumns = financialColumnInfos;
        }

        /// <summary>
        /// Synchronized locks on this instance, so calls coming from the dispatcher and from the
        /// snapshot manager run one at a time. The method filters updates to known symbols and
        /// snapshots, adds calculated fields to each update, builds per-subscriber messages, and
        /// hands delivery to the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PushRealTimeDataRecievedFromDispatcher(Dictionary<string, Dictionary<string, FieldInfo>> serverUpdates, IQuotesSubscriber subscriber)
        {
            // A registered subscriber argument limits delivery to that subscriber. A null or
            // unregistered subscriber sends the update to every registered one.
            List<QuotesSubscriberInfo> allTargetSubscribers;
            if (subscriber != null && _registeredSubscribers.ContainsKey(subscriber))
            {
                allTargetSubscribers = new List<QuotesSubscriberInfo>
                {
                    _registeredSubscribers[subscriber]
                };
            }
            else
            {
                allTargetSubscribers = _registeredSubscribers.Values.ToList();
            }

            Dictionary<QuotesSubscriberInfo, List<QuoteMessage>> sendData = new Dictionary<QuotesSubscriberInfo, List<QuoteMessage>>();
            IEnumerator<KeyValuePair<string, Dictionary<string, FieldInfo>>> enumerator = serverUpdates.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<string, Dictionary<string, FieldInfo>> topicUpdate = enumerator.Current;
                // The symbol is built from parts 1 and 2, and the mode part is dropped. Example:
                // parts ["Q", "X", "Y"] give "X:Y", which is the form kept in _topicFields and in
                // the snapshot manager.
                string[] splittedParts = StringSearchUtil.GetTopicSplittedParts(topicUpdate.Key);
                string symbol = string.Format("{0}:{1}", splittedParts[1], splittedParts[2]);
                Dictionary<string, FieldInfo> fieldsMap = topicUpdate.Value;
                // An update with a null map, or for a symbol no subscriber listed, is dropped
                // here. An update whose symbol has no snapshot is dropped at the next check.
                if (fieldsMap != null && _topicFields.Contains(symbol))
                {
                    ConcurrentDictionary<string, FieldInfo> fullSnapShot = _snapshotManager.GetSnapshot(symbol);
                    if (fullSnapShot != null)
                    {
                        // Money-flow values are recomputed only when the update carries "C" or
                        // "CV". Any other update leaves them unchanged.
                        if (fieldsMap.ContainsKey("C") || fieldsMap.ContainsKey("CV"))
                        {
                            CalculateAndAddMoneyFlowFields(symbol, fieldsMap, fullSnapShot);
                        }

                        // Calculated values are written back into fieldsMap itself. Financial
                        // columns run first, then technical strategies, then custom columns, so
                        // each later group's need-update check and calculation can see the fields
                        // added by the earlier groups.
                        IEnumerator<ColumnInfo> enumerator2 = _allFinancialColumnColumns.Values.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            ColumnInfo columnInfo = enumerator2.Current;
                            if (FinancialColumnService.Instance.IsFinancialColumnFieldsNeedUpdates(columnInfo.FinancialColumnFormula, fieldsMap))
                            {
                                FieldInfo financialColCalculatedValue = FinancialColumnService.Instance.GetFinancialColumnCalculatedField(
                                    columnInfo.Key, columnInfo.FinancialColumnFormula, fullSnapShot, symbol);
                                // The indexer overwrites a value the server already sent for this
                                // key, and Add inserts a new one.
                                if (fieldsMap.ContainsKey(columnInfo.Key))
                                {
                                    fieldsMap[columnInfo.Key] = financialColCalculatedValue;
                                }
                                else
                                {
                                    fieldsMap.Add(columnInfo.Key, financialColCalculatedValue);
                                }
                            }
                        }

                        enumerator2 = _allStrategiesColumns.Values.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            ColumnInfo columnInfo2 = enumerator2.Current;
                            if (TechnicalStrategyService.Instance.IsTechnicalStrategyFieldsNeedUpdates(columnInfo2.TechnicalStrategyFormula, fieldsMap))
                            {
                                FieldInfo tsCalculatedValue = TechnicalStrategyService.Instance.GetTechnicalStrategyCalculatedField(
                                    columnInfo2.Key, columnInfo2.TechnicalStrategyFormula, fullSnapShot, symbol);
                                if (fieldsMap.ContainsKey(columnInfo2.Key))
                                {
                                    fieldsMap[columnInfo2.Key] = tsCalculatedValue;
                                }
                                else
                                {
                                    fieldsMap.Add(columnInfo2.Key, tsCalculatedValue);
                                }
                            }
                        }

                        enumerator2 = _allCustomColumnsColumns.Values.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            ColumnInfo columnInfo3 = enumerator2.Current;
                            if (CustomColumnService.Instance.IsCustomColumnFieldsNeedUpdates(columnInfo3.CustomColumnFormula, fieldsMap))
                            {
                                FieldInfo ccCalculatedValue = CustomColumnService.Instance.GetCustomColumnCalculatedField(
                                    columnInfo3.Key, columnInfo3.CustomColumnFormula, fullSnapShot, symbol);
                                if (fieldsMap.ContainsKey(columnInfo3.Key))
                                {
                                    fieldsMap[columnInfo3.Key] = ccCalculatedValue;
                                }
                                else
                                {
                                    fieldsMap.Add(columnInfo3.Key, ccCalculatedValue);
                                }
                            }
                        }

                        // Only subscribers whose symbol set contains this symbol get a message.
                        // Each one receives only the fields of this update that match its own
                        // column keys.
                        IEnumerator<QuotesSubscriberInfo> enumerator3 = allTargetSubscribers.GetEnumerator();
                        while (enumerator3.MoveNext())
                        {
                            QuotesSubscriberInfo subscriberInfo = enumerator3.Current;
                            if (subscriberInfo.GetAllTopics().Contains(symbol))
                            {
                                Dictionary<string, FieldInfo> toSendFields = (from colKey in subscriberInfo.Columns.Keys
                                                                              where fieldsMap.ContainsKey(colKey)
                                                                              select colKey).ToDictionary((string colKey) => colKey, (string colKey) => fieldsMap[colKey]);
                                // A filtered subscriber also gets the filter result as a string
                                // field under the filter's quote field id. This happens only when
                                // the filter reports a change for this symbol.
                                if (subscriberInfo.HasFilter())
                                {
                                    CustomFilterInfo customFilter = MarketWatchFilterService.Instance.GetCustomFilter(subscriberInfo.CustomFilterID());
                                    if (customFilter != null)
                                    {
                                        CustomFilterInfo.MarketWatchFilterCalculatedValue customFilterValue = customFilter.CalculateFilter(symbol, fieldsMap, fullSnapShot);
                                        if (customFilterValue != CustomFilterInfo.MarketWatchFilterCalculatedValue.Unchanged)
                                        {
                                            string filterFieldID = MarketWatchFilterService.Instance.GetFilterQuoteFieldID(subscriberInfo.CustomFilterID());
                                            string filterValueText = ConversionUtils.ToString((int)customFilterValue);
                                            FieldInfo customFilterValueField = new FieldInfo(FieldType.String, filterFieldID, filterValueText);
                                            // Add throws if the subscriber also has a column with
                                            // the same key as the filter field id and that key is
                                            // in this update.
                                            toSendFields.Add(filterFieldID, customFilterValueField);
                                        }
                                    }
                                }

                                // Messages with no fields are skipped. Each subscriber's messages
                                // are collected into one list so the whole batch is delivered in
                                // one call.
                                if (toSendFields.Count > 0)
                                {
                                    if (!sendData.ContainsKey(subscriberInfo))
                                    {
                                        sendData.Add(subscriberInfo, new List<QuoteMessage>());
                                    }
                                    sendData[subscriberInfo].Add(new QuoteMessage(symbol, toSendFields, fullSnapShot));
                                }
                            }
                        }
                    }
                }
            }

            // BeginInvoke queues delivery on the main form's thread and returns at once, so the
            // lock is released before subscribers process their updates. The closure holds
            // sendData, so a subscriber that unregisters before the queued call runs still
            // receives this batch.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
            {
                IEnumerator<KeyValuePair<QuotesSubscriberInfo, List<QuoteMessage>>> enumerator4 = sendData.GetEnumerator();
                while (enumerator4.MoveNext())
                {
                    KeyValuePair<QuotesSubscriberInfo, List<QuoteMessage>> subscriberMessages = enumerator4.Current;
                    subscriberMessages.Key.Subscriber().PushQuoteUpdates(subscriberMessages.Value);
                }
            }));
        }

        /// <summary>
        /// Treats C as the bid-side size and CV as the ask-side size of the last tick. A side
        /// missing from the update falls back to the snapshot value, or to 0. From these it derives
        /// SImbalance = bid − ask, ASize = bid / ask and BSImpact = bid share of the total × 100.
        /// Example: C=30 and CV=10 give 20, 3 and 75.
        /// </summary>
        private void CalculateAndAddMoneyFlowFields(string symbol, Dictionary<string, FieldInfo> update, ConcurrentDictionary<string, FieldInfo> fullSnapShot)
        {
            double avgOrderSize = 0;
            double orderImbalance = 0;
            double sizeBIDInLastTick = 0;
            double sizeASKInLastTick = 0;
            double buyersAndSellers = 0;
            // When C is present it is always taken from the update. CV comes from the update when
            // sent, otherwise from the snapshot.
            if (update.ContainsKey("C"))
            {
                sizeBIDInLastTick = update["C"].DoubleValue;
                if (update.ContainsKey("CV"))
                {
                    sizeASKInLastTick = update["CV"].DoubleValue;
                }
                else if (fullSnapShot.ContainsKey("CV"))
                {
                    sizeASKInLastTick = fullSnapShot["CV"].DoubleValue;
                }
                buyersAndSellers = sizeBIDInLastTick + sizeASKInLastTick;
            }
            else if (update.ContainsKey("CV"))
            {
                if (update.ContainsKey("C"))
                {
                    sizeBIDInLastTick = update["C"].DoubleValue;
                }
                else if (fullSnapShot != null && fullSnapShot.ContainsKey("C"))
                {
                    sizeBIDInLastTick = fullSnapShot["C"].DoubleValue;
                }
                sizeASKInLastTick = update["CV"].DoubleValue;

                buyersAndSellers = sizeBIDInLastTick + sizeASKInLastTick;
            }

            // A zero total means no volume, and the else branch stores neutral values instead of
            // dividing by it.
            if (buyersAndSellers != 0)
            {
                // ASize stays 0 when the ask size is zero, which avoids a division by zero.
                // Example: C=30 and CV=0 give ASize 0 and BSImpact 100.
                if (sizeASKInLastTick != 0)
                {
                    avgOrderSize = sizeBIDInLastTick / sizeASKInLastTick;
                }

                double Diff = sizeBIDInLastTick - sizeASKInLastTick;
                if (buyersAndSellers != 0)
                {
                    orderImbalance = sizeBIDInLastTick / buyersAndSellers * 100;
                }

                FieldInfo fieldInfo;
                // A value already sent by the server is left alone. Otherwise the snapshot's
                // FieldInfo is updated in place and the same object is placed into the update, so
                // the snapshot and the outgoing message share it.
                if (!update.ContainsKey("SImbalance"))
                {
                    if (fullSnapShot.ContainsKey("SImbalance"))
                    {
                        fieldInfo = fullSnapShot["SImbalance"];
                        fieldInfo.UpdateValue(ConversionUtils.ToString(Diff), symbol);
                    }
                    else
                    {
                        fieldInfo = new FieldInfo(FieldType.Double, "SImbalance", ConversionUtils.ToString(Diff), symbol);
                        fullSnapShot.TryAdd("SImbalance", fieldInfo);
                    }
                    update.Add("SImbalance", fieldInfo);
                }

                FieldInfo fieldInfo2;
                // Same reuse rule as SImbalance. The ratio is stored as text through
                // ConversionUtils.ToString.
                if (!update.ContainsKey("ASize"))
                {
                    if (fullSnapShot.ContainsKey("ASize"))
                    {
                        fieldInfo2 = fullSnapShot["ASize"];
                        fieldInfo2.UpdateValue(ConversionUtils.ToString(avgOrderSize), symbol);
                    }
                    else
                    {
                        fieldInfo2 = new FieldInfo(FieldType.Double, "ASize", ConversionUtils.ToString(avgOrderSize), symbol);
                        fullSnapShot.TryAdd("ASize", fieldInfo2);
                    }
                    update.Add("ASize", fieldInfo2);
                }

                // BSImpact is the bid percentage of total volume. Example: C=10 and CV=30 give 25.
                if (!update.ContainsKey("BSImpact"))
                {
                    FieldInfo fieldInfo3;
                    if (fullSnapShot.ContainsKey("BSImpact"))
                    {
                        fieldInfo3 = fullSnapShot["BSImpact"];
                        fieldInfo3.UpdateValue(ConversionUtils.ToString(orderImbalance), symbol);
                    }
                    else
                    {
                        fieldInfo3 = new FieldInfo(FieldType.Double, "BSImpact", ConversionUtils.ToString(orderImbalance), symbol);
                        fullSnapShot.TryAdd("BSImpact", fieldInfo3);
                    }
                    update.Add("BSImpact", fieldInfo3);
                }
            }
            else
            {
                // With zero total volume the values are reset to SImbalance 0, ASize 0 and
                // BSImpact 50, meaning an even split. They are reset rather than left stale from
                // an earlier tick.
                if (!update.ContainsKey("SImbalance"))
                {
                    FieldInfo fieldInfo4;
                    if (fullSnapShot.ContainsKey("SImbalance"))
                    {
                        fieldInfo4 = fullSnapShot["SImbalance"];
                        fieldInfo4.UpdateValue("0", symbol);
                    }
                    else
                    {
                        fieldInfo4 = new FieldInfo(FieldType.Double, "SImbalance", "0", symbol);
                        fullSnapShot.TryAdd("SImbalance", fieldInfo4);
                    }
                    update.Add("SImbalance", fieldInfo4);
                }

                if (!update.ContainsKey("ASize"))
                {
                    FieldInfo fieldInfo5;
                    if (fullSnapShot.ContainsKey("ASize"))
                    {
                        fieldInfo5 = fullSnapShot["ASize"];
                        fieldInfo5.UpdateValue("0", symbol);
                    }
                    else
                    {
                        fieldInfo5 = new FieldInfo(FieldType.Double, "ASize", "0", symbol);
                        fullSnapShot.TryAdd("ASize", fieldInfo5);
                    }
                    update.Add("ASize", fieldInfo5);
                }

                if (!update.ContainsKey("BSImpact"))
                {
                    FieldInfo fieldInfo6;
                    if (fullSnapShot.ContainsKey("BSImpact"))
                    {
                        fieldInfo6 = fullSnapShot["BSImpact"];
                        fieldInfo6.UpdateValue("50", symbol);
                    }
                    else
                    {
                        fieldInfo6 = new FieldInfo(FieldType.Double, "BSImpact", "50", symbol);
                        fullSnapShot.TryAdd("BSImpact", fieldInfo6);
                    }
                    update.Add("BSImpact", fieldInfo6);
                }
            }
        }

        /// <summary>
        /// May return null when the snapshot manager has no entry for the symbol. The push path
        /// checks for that case.
        /// </summary>
        public ConcurrentDictionary<string, FieldInfo> GetCompanySnapshot(string symbol)
        {
            return _snapshotManager.GetSnapshot(symbol);
        }

        /// <summary>
        /// A DP field whose OriginalValue text passes ConversionUtils.IsNumeric is returned as its
        /// DoubleValue. Non-numeric text gives 0.0.
        /// </summary>
        public double GetCompanyDailyChangePercent(string symbol)
        {
            ConcurrentDictionary<string, FieldInfo> fields = GetCompanySnapshot(symbol);
            string dailyChangeText = string.Empty;
            if (fields != null && fields.ContainsKey("DP"))
            {
                dailyChangeText = fields["DP"].OriginalValue;
            }

            double result = 0.0;
            if (ConversionUtils.IsNumeric(dailyChangeText))
            {
                result = fields["DP"].DoubleValue;
            }

            return result;
        }

        /// <summary>
        /// Per-subscriber state. It holds the symbol set from QuoteSymbols (exposed through
        /// GetAllTopics), the typed columns, the filter id, and the streamer topic strings it
        /// currently holds. The topic set is diffed when the subscriber's topics change.
        /// </summary>
        private class QuotesSubscriberInfo : ITopicSubscriberInfo
        {
            private IQuotesSubscriber _subscriber;
            private SubscriptionManager _subscriptionManager;
            private QuotesSnapshotManager _snapshotManager;
            private QuotesSubscriberTopicsExtractor _topicsExtractor;
            /// <summary>
            /// Streamer topic strings currently subscribed for this subscriber. It starts empty, is
            /// replaced by SubscribeTopics and SubscribedTopicsChanged, and is cleared by
            /// UnsubscribeTopics.
            /// </summary>
            private HashSet<string> _allTopicFields;
            /// <summary>
            /// Holds the result of QuoteSymbols, and GetAllTopics returns this set.
            /// </summary>
            private HashSet<string> _allColumns;
            private ConcurrentDictionary<string, ColumnInfo> _columns;
            /// <summary>
            /// Filter id taken from QuoteFilterID. HasFilter decides whether it counts as an active
            /// filter.
            /// </summary>
            private string _nqCustomFilterID;

            public IQuotesSubscriber Subscriber()
            {
                return _subscriber;
            }

            private void SetSubscriber(IQuotesSubscriber value)
            {
                _subscriber = value;
            }

            public HashSet<string> GetAllTopics()
            {
                return _allColumns;
            }

            public void SetAllColumns(HashSet<string> value)
            {
                _allColumns = value;
            }

            public ConcurrentDictionary<string, ColumnInfo> Columns
            {
                get
                {
                    return _columns;
                }
                set
                {
                    _columns = value;
                }
            }

            public string CustomFilterID()
            {
                return _nqCustomFilterID;
            }

            public void SetCustomFilterID(string value)
            {
                _nqCustomFilterID = value;
            }

            /// <summary>
            /// Only collaborators are stored here. Columns and the symbol set stay null until
            /// FetchInitialData runs.
            /// </summary>
            public QuotesSubscriberInfo(IQuotesSubscriber subscriber, SubscriptionManager subscriptionManager, QuotesSnapshotManager snapshotManager)
            {
                SetSubscriber(subscriber);
                _subscriptionManager = subscriptionManager;
                _snapshotManager = snapshotManager;
                _topicsExtractor = new QuotesSubscriberTopicsExtractor();
                _allTopicFields = new HashSet<string>();
            }

            /// <summary>
            /// Column set = the subscriber's real-time columns, plus the variables of its filter
            /// formula, plus the variables of any custom columns among them. Each column is then
            /// classified by BuildColumns. Adding filter and custom-column variables means the
            /// fields those formulas read are subscribed and can be passed on.
            /// </summary>
            public void FetchInitialData()
            {
                SetCustomFilterID(Subscriber().QuoteFilterID());
                SetAllColumns(Subscriber().QuoteSymbols());
                HashSet<string> columns = Subscriber().QuoteRealTimeColumns();
                if (HasFilter())
                {
                    string formula = MarketWatchFilterService.Instance.ConditionMathFormula(CustomFilterID());
                    if (!string.IsNullOrEmpty(formula))
                    {
                        // ConditionalFunctionEvaluator reports the variables the formula uses, and
                        // those are added to the subscribed columns.
                        HashSet<string> filterColumns = new HashSet<string>(new ConditionalFunctionEvaluator(formula).CheckFormulaVariables());
                        columns.UnionWith(filterColumns);
                    }
                }

                // The expansion runs once, so custom columns are expanded one level only. A
                // variable that is itself a custom column is classified but its own variables are
                // not added.
                columns.UnionWith(ExtractCustomColumnColumns(columns));
                Columns = BuildColumns(columns);
            }

            /// <summary>
            /// Collects the Variables of every column that CustomColumnService recognises as a
            /// custom column. Other columns add nothing.
            /// </summary>
            private HashSet<string> ExtractCustomColumnColumns(HashSet<string> columns)
            {
                HashSet<string> customColumnInfo = new HashSet<string>();
                IEnumerator<string> enumerator = columns.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string column = enumerator.Current;
                    if (CustomColumnService.Instance.IsCustomColumn(column))
                    {
                        customColumnInfo.UnionWith(new HashSet<string>(CustomColumnService.Instance.GetCustomColumnInfo(column).Variables));
                    }
                }
                return customColumnInfo;
            }

            /// <summary>
            /// The checks run in a fixed order and the first match wins, with BaseQuote as the
            /// default. Example: a name recognised both as a custom column and as a technical
            /// strategy becomes CustomColumn.
            /// </summary>
            private ConcurrentDictionary<string, ColumnInfo> BuildColumns(HashSet<string> columns)
            {
                ConcurrentDictionary<string, ColumnInfo> newColumns = new ConcurrentDictionary<string, ColumnInfo>();
                IEnumerator<string> enumerator = columns.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string column = enumerator.Current;
                    ColumnType type = ColumnType.BaseQuote;
                    if (CustomColumnService.Instance.IsCustomColumn(column))
                    {
                        type = ColumnType.CustomColumn;
                    }
                    else if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(column))
                    {
                        type = ColumnType.TechnicalStrategy;
                    }
                    else if (FinancialColumnService.Instance.IsFinancialColumn(column))
                    {
                        type = ColumnType.FinancialColumn;
                    }
                    else if (FreeColumnsService.Instance.IsFreeColumn(column))
                    {
                        type = ColumnType.FreeColumn;
                    }
                    else if (StaticColumnsService.Instance != null && StaticColumnsService.Instance.IsStaticColumnOnClient(column))
                    {
                        type = ColumnType.StaticColumn;
                    }
                    else if (column == "MarketScopeTechnicalSignals" || column == "MarketVolumeTechnicalSignals")
                    {
                        type = ColumnType.MarketScopeTechnicalSignals;
                    }
                    ColumnInfo columnInfo = new ColumnInfo(column, type);
                    if (!newColumns.ContainsKey(column))
                    {
                        newColumns.TryAdd(column, columnInfo);
                    }
                }
                return newColumns;
            }

            /// <summary>
            /// A null or empty id, or "NQ_CF_NONE", means the subscriber has no filter.
            /// </summary>
            public bool HasFilter()
            {
                if (!string.IsNullOrEmpty(CustomFilterID()) && CustomFilterID() != "NQ_CF_NONE")
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Recomputes the subscriber's streamer topics and applies only the difference. Removed
            /// topics are unsubscribed and their snapshots cleared first. Then the new set is
            /// stored, snapshots for all current symbols are sent, and finally the added topics are
            /// subscribed.
            /// </summary>
            public void SubscribedTopicsChanged()
            {
                HashSet<string> oldAllTopicFields = _allTopicFields;
                HashSet<string> newAllTopicFields = _topicsExtractor.ExtractAllTopics(this.GetAllTopics(), Columns, CustomFilterID());
                // Market report screens also need one market-scope topic per authorised market for
                // their time strategy. These are added only when the strategy's caption is one of
                // the subscriber's columns.
                if (Subscriber() is MarketReportsScreen)
                {
                    TechnicalStrategyInfo strategyInfo = ((MarketReportsScreen)Subscriber()).GetMarketReportTimeStartegy();
                    if (Columns.ContainsKey(strategyInfo.Caption))
                    {
                        List<MarketRowInfo>.Enumerator enumerator = WatchlistsService.Instance.GetAllMarkets().GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            MarketRowInfo marketRowInfo = enumerator.Current;
                            if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketScopeTechnicalStrategyTimeStat, marketRowInfo.Abrv))
                            {
                                // Example: first unique indicator "X" and market abbreviation "M"
                                // give "MS:X_H:M". StrategyUniqueIndicators must have at least one
                                // element.
                                string newField = string.Format("MS:{0}_H:{1}", strategyInfo.StrategyUniqueIndicators[0], marketRowInfo.Abrv);
                                newAllTopicFields.Add(newField);
                            }
                        }
                    }
                }
                // Except is lazy, but it reads only the local old and new sets. Reassigning
                // _allTopicFields below does not change these results.
                IEnumerable<string> unsubscribedFields = oldAllTopicFields.Except(newAllTopicFields);
                IEnumerable<string> newSubscribedFields = newAllTopicFields.Except(oldAllTopicFields);
                if (unsubscribedFields.Count() > 0)
                {
                    List<StreamerSymbolInfo> unsubscribedTopics = BuildSubscriptionTopics(new HashSet<string>(unsubscribedFields));
                    // The subscription manager returns the topics whose snapshots should be
                    // dropped, and those are passed to DeleteSnapshot.
                    List<StreamerSymbolInfo> fieldsToDeleteSnapshot = _subscriptionManager.UnsubscribeTopics(unsubscribedTopics);
                    DeleteSnapshot(fieldsToDeleteSnapshot);
                }
                _allTopicFields = newAllTopicFields;
                // Snapshots are sent for every current symbol, not only the new ones, so the
                // screen is fully refreshed.
                SendSnapshot(Subscriber(), this.GetAllTopics());
                if (newSubscribedFields.Count() > 0)
                {
                    _subscriptionManager.SubscribeTopics(BuildSubscriptionTopics(new HashSet<string>(newSubscribedFields)));
                }
            }

            /// <summary>
            /// Used on first registration. All extracted topics are subscribed and then recorded,
            /// so a later diff or unsubscribe knows what is held.
            /// </summary>
            public void SubscribeTopics()
            {
                HashSet<string> fields = _topicsExtractor.ExtractAllTopics(this.GetAllTopics(), this.Columns, CustomFilterID());
                _subscriptionManager.SubscribeTopics(BuildSubscriptionTopics(fields));
                _allTopicFields = fields;
            }

            /// <summary>
            /// Nothing is sent when no topics are held. Clearing afterwards means a second call
            /// does nothing.
            /// </summary>
            public void UnsubscribeTopics()
            {
                if (_allTopicFields.Count > 0)
                {
                    _subscriptionManager.UnsubscribeTopics(BuildSubscriptionTopics(_allTopicFields));
                    _allTopicFields.Clear();
                }
            }

            /// <summary>
            /// Each topic is split into mode, column and symbol parts. Example: parts ["Q", "X",
            /// "Y"] give Mode "Q" and Symbol "X:Y". Every entry is built with the service
            /// singleton.
            /// </summary>
            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<string> topics)
            {
                List<StreamerSymbolInfo> list = new List<StreamerSymbolInfo>();
                IEnumerator<string> enumerator = topics.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string[] splittedParts = StringSearchUtil.GetTopicSplittedParts(enumerator.Current);
                    string mode = splittedParts[0];
                    string column = splittedParts[1];
                    string symbol = splittedParts[2];
                    StreamerSymbolInfo streamerSymbolInfo = new StreamerSymbolInfo(QuotesTopicService.Instance);
                    streamerSymbolInfo.Symbol = column + ":" + symbol;
                    streamerSymbolInfo.Mode = mode;
                    list.Add(streamerSymbolInfo);
                }
                return list;
            }

            /// <summary>
            /// Snapshot keys carry a "Q:" prefix. Example: symbol "X:Y" is requested as "Q:X:Y".
            /// </summary>
            private void SendSnapshot(IQuotesSubscriber subscriber, HashSet<string> symbols)
            {
                HashSet<string> fields = new HashSet<string>();
                IEnumerator<string> enumerator = symbols.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string symbol = enumerator.Current;
                    fields.Add("Q:" + symbol);
                }
                _snapshotManager.SendSnapshot(fields, subscriber);
            }

            /// <summary>
            /// Topics in "MarketScopeTechnicalSignal" mode are skipped. The others have their
            /// symbol trimmed by TrimAbbreviation and cleared from the snapshot manager. The
            /// visited set makes sure each trimmed symbol is cleared only once, even when several
            /// topics map to it.
            /// </summary>
            private void DeleteSnapshot(List<StreamerSymbolInfo> needToUnsubscribeTopics)
            {
                HashSet<string> visitedSymbols = new HashSet<string>();
                IEnumerator<StreamerSymbolInfo> enumerator = needToUnsubscribeTopics.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    StreamerSymbolInfo streamerTopic = enumerator.Current;
                    if (streamerTopic.Mode != "MarketScopeTechnicalSignal")
                    {
                        string symbol = StringSearchUtil.TrimAbbreviation(streamerTopic.Symbol);
                        if (!visitedSymbols.Contains(symbol))
                        {
                            _snapshotManager.ClearSnapshot(symbol);
                            visitedSymbols.Add(symbol);
                        }
                    }
                }
            }
        }
    }
}
