/*
 * Keeps one streaming client per market key, starts and stops them together, and routes each topic
 * subscription to the streamer whose market the topic belongs to. AddMarket fills
 * StreamingMarkets, and Start then starts each streamer, subscribes its static topics and replays
 * the topics already recorded in mAllSubscribedSymbols. AddSubscription and RemoveSubscription
 * keep that record and mTopicsHandler in step. Both rely on GroupTopicsAccordingTheirMarket, which
 * asks each topic's stored ITopicService for its market. A five-second timer, enabled by Start and
 * disabled by Stop, lets each streamer handle socket idleness. Shared count loggers decide when a
 * limit warning is shown once on the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.DataStreaming.Streamers;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Loaders.DataStreaming;
using TickerChartLive.Loaders.DataStreaming.Responses;
using TickerChartLive.Services.Markets;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Services.DataStreaming
{
    public class LiveConnectionManager
    {
        /// <summary>
        /// Keys are the streamer's market abbreviation, or that abbreviation plus "_Ind" for
        /// indicator streamers. Only AddMarket adds entries and only Clear removes them; the setter
        /// is used once, by the constructor.
        /// </summary>
        public Dictionary<string, MarketStreamer> StreamingMarkets
        {
            get => mStreamingMarkets;
            private set => mStreamingMarkets = value;
        }

        //All subscriped symbols
        private List<string> mAllSubscribedSymbols;

        /// <summary>
        /// Topic name to the service that parses it; an entry exists for every name in
        /// mAllSubscribedSymbols, and the subscription code indexes it directly, so a topic
        /// missing here throws there; grouping skips it.
        /// </summary>
        private Dictionary<string, ITopicService> mTopicsHandler;
        /// <summary>
        /// The three callbacks are stored as given and handed to every streamer AddMarket creates,
        /// so all streamers report heartbeats, connection changes and log output through the same
        /// delegates.
        /// </summary>
        private StreamHubHeartBeatDelegate mHeartBeatDelegate;
        private StreamHubConnectionDelegate mConnectionChangeDelegate;
        private StreamHubLoggingDelegate mConnectionLogDelegate;
        private Dictionary<string, MarketStreamer> mStreamingMarkets;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, so SocketIdleTimerElapsed does not
        /// run on the UI thread.
        /// </summary>
        private Timer mSocketIdleTimer;
        //To avoid reentrance
        private bool mSocketTimerRunning;

        /// <summary>
        /// Every step sits inside one try, so if one fails the error is only logged and the later
        /// fields stay null.
        /// </summary>
        public LiveConnectionManager(StreamHubConnectionDelegate connectionChangeDelegate,
                                     StreamHubLoggingDelegate connectionLogDelegate,
                                     StreamHubHeartBeatDelegate heartBeatDelegate)
        {
            try
            {
                mHeartBeatDelegate = heartBeatDelegate;
                mConnectionChangeDelegate = connectionChangeDelegate;
                mConnectionLogDelegate = connectionLogDelegate;

                mAllSubscribedSymbols = new List<string>();
                mTopicsHandler = new Dictionary<string, ITopicService>();

                StreamingMarkets = new Dictionary<string, MarketStreamer>();

                // A new System.Timers.Timer starts disabled, so no idle checks run until Start
                // sets Enabled; the interval is 5000 ms.
                mSocketIdleTimer = new Timer();
                mSocketIdleTimer.Elapsed += SocketIdleTimerElapsed;
                mSocketIdleTimer.Interval = 5000;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Because the handler is async void, the timer does not wait for it. The next tick can
        /// fire while a previous pass is still awaiting a streamer, which is why the running flag
        /// is checked first.
        /// </summary>
        private async void SocketIdleTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // A tick that arrives while a pass is in progress returns at once, and that tick's
            // check is skipped rather than queued.
            if (mSocketTimerRunning)
            {
                return;
            }

            mSocketTimerRunning = true;

            try
            {
                // Streamers are awaited one after another, so a slow streamer delays the rest. An
                // exception from one streamer ends the pass for the remaining streamers until the
                // next tick.
                foreach (MarketStreamer market in StreamingMarkets.Values)
                {
                    await market.HandleSocketIdleTimerElabsed();
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged, both locally and through the error channel; the
                // stack trace is not kept.
                ServerLogger.Instance.LogInfoLocally(ex.Message);
                ServerLogger.Instance.LogErrorMessage(ex.Message);
            }
            finally
            {
                // The flag is cleared in finally, after every await, so an exception cannot leave
                // it set and block all later ticks.
                mSocketTimerRunning = false;
            }
        }

        /// <summary>
        /// Add needed markets to live connection manager
        /// </summary>
        /// <param name="streamerResponseInfo"></param>
        public void AddMarket(StreamerResponseBaseInfo streamerResponseInfo)
        {
            try
            {
                // Each handled streamer type maps to its own class, all assignable to
                // MarketStreamer. A Type with no matching case leaves newMarket null, so setting
                // Host throws, the catch logs it, and nothing is added.
                MarketStreamer newMarket = null;

                switch (streamerResponseInfo.Type)
                {
                    case LoaderStreamerType.Market:
                        newMarket = new MarketStreamer(
                        streamerResponseInfo.Abrv,
                        mConnectionChangeDelegate,
                        mConnectionLogDelegate,
                        mHeartBeatDelegate);
                        break;
                    case LoaderStreamerType.GeneralPurpose:
                        newMarket = new GeneralPurposeStreamer(
                        streamerResponseInfo.Abrv,
                        mConnectionChangeDelegate,
                        mConnectionLogDelegate,
                        mHeartBeatDelegate);
                        break;
                    case LoaderStreamerType.Indicator:
                        newMarket = new IndicatorStreamer(
                        streamerResponseInfo.Abrv,
                        mConnectionChangeDelegate,
                        mConnectionLogDelegate,
                        mHeartBeatDelegate);
                        break;
                    case LoaderStreamerType.NumericalReport:
                        newMarket = new NumericalReportStreamer(
                        streamerResponseInfo.Abrv,
                        mConnectionChangeDelegate,
                        mConnectionLogDelegate,
                        mHeartBeatDelegate);
                        break;
                    case LoaderStreamerType.Financial:
                        newMarket = new DataStreamerLiveSessionMarsas(
                        streamerResponseInfo.Abrv,
                        mConnectionChangeDelegate,
                        mConnectionLogDelegate,
                        mHeartBeatDelegate);
                        break;
                }

                newMarket.Host = streamerResponseInfo.Host;
                newMarket.Port = streamerResponseInfo.Port;
                newMarket.Domain = streamerResponseInfo.Domain;
                // The key comes from the created streamer's MarketAbrv rather than straight from
                // the response, because it is the name grouping and Start later use to find the
                // streamer.
                string key = newMarket.MarketAbrv;

                // Indicator streamers get a suffix so they can sit beside a market streamer with
                // the same abbreviation. For example, "ABC" becomes "ABC_Ind".
                if (streamerResponseInfo.Type == LoaderStreamerType.Indicator)
                {
                    key = string.Format("{0}_Ind", key);
                }

                // Dictionary.Add throws on a key that already exists. A second response for the
                // same key is therefore logged and dropped, and the first streamer stays in place.
                StreamingMarkets.Add(key, newMarket);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Start streaming clients and subscribe to the default topics
        /// </summary>
        public void Start()
        {
            try
            {
                // Inactive-topic monitoring begins before any streamer connects, and Stop ends it
                // after the streamers have stopped.
                InactiveTopicsHandler.Instance.StartMonitoring();

                List<string> marketsToStart = new List<string>();

                // In Quant mode the list stays empty, so no streamer is started. The idle timer
                // and the limit check below still run.
                if (!GlobalFlags.IsQuant)
                {
                    // start market streamer , indicator streamers
                    foreach (string tmpMarket in StreamingMarkets.Keys)
                    {
                        if (!marketsToStart.Contains(tmpMarket))
                        {
                            marketsToStart.Add(tmpMarket);
                        }
                    }
                }

                // Wait blocks the calling thread until the task returned by ForEachAsync finishes.
                // Any exception it carries comes out here wrapped in an AggregateException and is
                // logged by the catch.
                AsyncUtils.ForEachAsync(
                    ManualStartStreamer,
                    marketsToStart
                ).Wait();

                // The timer is enabled only after the start attempt, so idle checks never run
                // against streamers that have not yet been asked to start.
                mSocketIdleTimer.Enabled = true;

                // Runs after every streamer has replayed its topics, so the counts it reads
                // include the replayed subscriptions.
                HandleSubscriptionMaximumLimit();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The steps must come in this order: the connection starts first, then the static topics,
        /// and then any topics subscribed earlier are replayed. GroupTopicsAccordingTheirMarket
        /// groups every recorded topic each time and keeps only the entry for this streamer's key.
        /// An indicator key only matches if the market name returned for its topics carries the
        /// same "_Ind" suffix.
        /// </summary>
        private async Task ManualStartStreamer(string tmpMarket, object[] parameters)
        {
            await StreamingMarkets[tmpMarket].ManualStart();

            // subscribe to the default topics
            StreamingMarkets[tmpMarket].SubscribeStaticTopics();

            // split the subscribed topics according to the market
            Dictionary<string, List<string>> splittedTopics =
                GroupTopicsAccordingTheirMarket(mAllSubscribedSymbols);

            // A streamer with no recorded topics of its own gets only its static topics.
            if (splittedTopics.ContainsKey(tmpMarket))
            {
                AddSubscription(StreamingMarkets[tmpMarket], splittedTopics[tmpMarket]);
            }
        }

        /// <summary>
        /// Shows the quote-topic and indicator limit warnings after a start. This is the same check
        /// that the public AddSubscription runs after it adds topics.
        /// </summary>
        private void HandleSubscriptionMaximumLimit()
        {
            if (SubscribedQuoteTopicsCountLogging.Instance
               .AMarketHasReachedMaxLimitOfQuoteTopicsSubscription(out string marketWhichReachedTheLimit))
            {
                // The flag is cleared before the message is built, so later calls do not show the
                // warning again unless the flag is set again.
                if (SubscribedQuoteTopicsCountLogging.Instance.ShowWarningMessage)
                {
                    SubscribedQuoteTopicsCountLogging.Instance.ShowWarningMessage = false;

                    // Invoke runs the dialog on the main form's UI thread and blocks this caller
                    // until the block returns. Because ShowMessageBox is called inside the block,
                    // the wait can last until the dialog is closed, and Start is blocked for that
                    // time.
                    TcAppSharedMethods.MainForm.Invoke(() =>
                    {
                        // The translated text is a format string. It takes the per-market maximum
                        // as {0} and the display name of the market that hit the limit as {1}.
                        string warningMessage = string.Format(
                            TcTextTranslation.ArabizingFormText(
                                TextKeys.MaximumNumberOfAllowedSumbscribedQuotesTopicsHasBeenReached,
                                329),
                                SubscribedQuoteTopicsCountLogging.Instance.MaxAllowedSubscribedQuoteTopicsPerMarket,
                                MarketsInfoService.Instance.GetMarketName(marketWhichReachedTheLimit));

                        MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                                        title: TcTextTranslation.ArabizingFormText(
                                          TextKeys.LBL_WARNING,
                                          0),
                                        note: string.Empty,
                                        message: warningMessage),
                                        TcAppSharedMethods.MainForm);
                    });
                }
            }

            // The indicator warning is checked separately from the quote warning, so both dialogs
            // can appear one after the other.
            if (SubscribedIndicatorsCountLogging.GetInstance.ReachedMaxLimit)
            {
                if (SubscribedIndicatorsCountLogging.GetInstance.NeedShowWarningMessageToUser)
                {
                    SubscribedIndicatorsCountLogging.GetInstance.NeedShowWarningMessageToUser = false;

                    TcAppSharedMethods.MainForm.Invoke(() =>
                    {
                        // The translated indicator text takes only the per-market maximum, with no
                        // market name.
                        string warningMessage = string.Format(
                                      TcTextTranslation.ArabizingFormText(
                                          TextKeys.MAX_INDICATORS_SUBSCRIBED_ERR,
                                          322),
                                          SubscribedIndicatorsCountLogging.GetInstance.MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET);

                        MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                                               title: TcTextTranslation.ArabizingFormText(
                                                   TextKeys.LBL_WARNING,
                                                   0),
                                               note: string.Empty,
                                               message: warningMessage),
                                               TcAppSharedMethods.MainForm);
                    });
                }
            }
        }

        /// <summary>
        /// Stop all markets
        /// </summary>
        public void Stop()
        {
            try
            {
                // Stops the streamers through the same ForEachAsync helper as Start and blocks
                // until it finishes. Unlike Start, the Quant flag is not checked, so every
                // registered streamer is stopped.
                AsyncUtils.ForEachAsync(
                    StopStreamer,
                    StreamingMarkets.Keys
                ).Wait();

                // The timer is disabled after the streamers stop. A tick already in progress can
                // still finish its pass over them.
                mSocketIdleTimer.Enabled = false;
                InactiveTopicsHandler.Instance.StopMonitoring();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// ManualStop is called synchronously. The completed task returned afterwards only
        /// satisfies the delegate shape that ForEachAsync expects.
        /// </summary>
        private Task StopStreamer(string tmpMarket, object[] parameters)
        {
            StreamingMarkets[tmpMarket].ManualStop();

            //We still need the Task to be returned but we are not doing anything async here so
            Task uselessTask = Task.FromResult<int>(0);
            return uselessTask;
        }

        /// <summary>
        /// Used only while replaying topics at start. Every name must have an entry in
        /// mTopicsHandler; grouping only keeps such names. The indexer throws KeyNotFoundException
        /// for a missing name, and then the catch logs it and this streamer gets none of the
        /// topics.
        /// </summary>
        private void AddSubscription(MarketStreamer marketStreamer, List<string> streamerTopics)
        {
            try
            {
                if (streamerTopics.Count > 0)
                {
                    Dictionary<string, ITopicService> topics = new Dictionary<string, ITopicService>();
                    foreach (string topicName in streamerTopics)
                    {
                        // Grouping removes duplicate names within a market, so Add does not throw
                        // on a repeated key here.
                        topics.Add(topicName, mTopicsHandler[topicName]);
                    }
                    marketStreamer.AddSubscription(topics);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Add subscription to a list of symbols
        /// </summary>
        /// <param name="symbols"></param>
        public void AddSubscription(List<StreamerSymbolInfo> symbols)
        {
            try
            {
                //Add it to all markets without any filteration
                List<string> allSymbols = new List<string>();

                // Every requested topic is passed on, including ones subscribed earlier, so a
                // repeated request sends the topic to its streamer again. Only new topics are
                // added to the record.
                foreach (var symbol in symbols)
                {
                    string topic = symbol.Topic;
                    allSymbols.Add(topic);
                    // The first TopicService seen for a topic is the one kept. A later request for
                    // the same topic with a different service does not replace it.
                    if (!mAllSubscribedSymbols.Contains(topic))
                    {
                        mAllSubscribedSymbols.Add(topic);
                        mTopicsHandler.Add(topic, symbol.TopicService);
                    }
                }

                // split the subscribed topics according to the market
                Dictionary<string, List<string>> splittedTopics =
                    GroupTopicsAccordingTheirMarket(allSymbols);

                //Note: below is needed to ignore invalid topics
                foreach (string tmpMarket in splittedTopics.Keys)
                {
                    // Topics whose market has no streamer here are dropped without logging. Topics
                    // whose market could not be found were already logged and left out by
                    // grouping.
                    if (StreamingMarkets.ContainsKey(tmpMarket))
                    {
                        List<string> topics = splittedTopics[tmpMarket];
                        if (topics.Count > 0)
                        {
                            //add the topic name with the needed data
                            Dictionary<string, ITopicService> tmpTopComponents =
                                    new Dictionary<string, ITopicService>();
                            foreach (string topicName in topics)
                            {
                                tmpTopComponents.Add(topicName, mTopicsHandler[topicName]);
                            }

                            StreamingMarkets[tmpMarket].AddSubscription(tmpTopComponents);
                        }
                    }
                }

                // The limit checks run after the streamers have taken the new topics, so they see
                // the updated counts. The warning logic matches HandleSubscriptionMaximumLimit.
                if (SubscribedQuoteTopicsCountLogging.Instance
                    .AMarketHasReachedMaxLimitOfQuoteTopicsSubscription(out string marketWhichReachedTheLimit))
                {
                    if (SubscribedQuoteTopicsCountLogging.Instance.ShowWarningMessage)
                    {
                        SubscribedQuoteTopicsCountLogging.Instance.ShowWarningMessage = false;

                        TcAppSharedMethods.MainForm.Invoke(() =>
                        {
                            string warningMessage = string.Format(
                                TcTextTranslation.ArabizingFormText(
                                    TextKeys.MaximumNumberOfAllowedSumbscribedQuotesTopicsHasBeenReached,
                                    329),
                                    SubscribedQuoteTopicsCountLogging.Instance.MaxAllowedSubscribedQuoteTopicsPerMarket,
                                    MarketsInfoService.Instance.GetMarketName(marketWhichReachedTheLimit));

                            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                                            title: TcTextTranslation.ArabizingFormText(
                                              TextKeys.LBL_WARNING,
                                              0),
                                            note: string.Empty,
                                            message: warningMessage),
                                            TcAppSharedMethods.MainForm);
                        });
                    }
                }

                if (SubscribedIndicatorsCountLogging.GetInstance.ReachedMaxLimit)
                {
                    if (SubscribedIndicatorsCountLogging.GetInstance.NeedShowWarningMessageToUser)
                    {
                        SubscribedIndicatorsCountLogging.GetInstance.NeedShowWarningMessageToUser = false;

                        TcAppSharedMethods.MainForm.Invoke(() =>
                        {
                            string warningMessage = string.Format(
                                          TcTextTranslation.ArabizingFormText(
                                              TextKeys.MAX_INDICATORS_SUBSCRIBED_ERR,
                                              322),
                                              SubscribedIndicatorsCountLogging.GetInstance.MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET);

                            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                                                   title: TcTextTranslation.ArabizingFormText(
                                                       TextKeys.LBL_WARNING,
                                                       0),
                                                   note: string.Empty,
                                                   message: warningMessage),
                                                   TcAppSharedMethods.MainForm);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Remove subscription from list of symbols
        /// </summary>
        /// <param name="symbols"></param>
        public void RemoveSubscription(List<StreamerSymbolInfo> symbols)
        {
            try
            {
                List<string> allSymbols = new List<string>();
                foreach (var symbol in symbols)
                {
                    string topic = symbol.Topic;
                    allSymbols.Add(topic);
                }

                // An empty request returns before grouping or any change to the record.
                if (allSymbols.Count < 1)
                {
                    return;
                }

                // split the subscribed topics according to the market
                Dictionary<string, List<string>> splittedTopics =
                    GroupTopicsAccordingTheirMarket(allSymbols);

                // A topic not stored here is skipped by grouping and not passed to any streamer.
                foreach (string topic in allSymbols)
                {
                    // Handlers are removed only after the grouping above. Grouping needs each
                    // topic's handler to find its market, so removing them first would make it
                    // skip every topic and no streamer would be told to unsubscribe.
                    if (mAllSubscribedSymbols.Contains(topic))
                    {
                        mAllSubscribedSymbols.Remove(topic);
                        mTopicsHandler.Remove(topic);
                    }
                }

                //Note: below is needed to ignore invalid topics
                foreach (string tmpMarket in splittedTopics.Keys)
                {
                    // Markets with no streamer here are skipped. Their topics have already been
                    // removed from the record above.
                    if (StreamingMarkets.ContainsKey(tmpMarket))
                    {
                        List<string> topics = splittedTopics[tmpMarket];
                        if (topics.Count > 0)
                        {
                            StreamingMarkets[tmpMarket].RemoveSubscription(topics);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Function to get classifiy the topics according to their own market.
        /// </summary>
        /// <param name="symbols"> topics to work on</param>
        /// <returns>dictionary that maps the market to topics belonging to this market</returns>
        private Dictionary<string, List<string>> GroupTopicsAccordingTheirMarket(List<string> symbols)
        {
            // Creating the result before the try means that if an exception occurs midway, the
            // logged catch still returns the groups built so far rather than null.
            Dictionary<string, List<string>> splittedMarkets = new Dictionary<string, List<string>>();

            try
            {
                foreach (string topic in symbols)
                {
                    // A topic that cannot be split into parts returns null and is skipped without
                    // logging.
                    string[] topicArray = StringSearchUtil.GetTopicSplittedParts(topic);

                    if (topicArray != null)
                    {
                        // A topic with no stored handler was never subscribed and is skipped.
                        if (!mTopicsHandler.TryGetValue(topic, out ITopicService topicService))
                        {
                            continue;
                        }
                        // The stored service, not the topic text alone, decides the market. For
                        // example, topics "T1" and "T2" whose services both return "ABC" end up as
                        // one entry: "ABC" mapped to ["T1", "T2"].
                        string marketAbrv = topicService.GetMarketAbrvFromTopic(topicArray);

                        if (string.IsNullOrEmpty(marketAbrv))
                        {
                            ServerLogger.Instance.LogErrorMessage("Unable to find market for the given topic: " + topic);
                            continue;
                        }

                        // Each market list is created on the first topic for that market. A topic
                        // listed twice in the input is kept only once per market.
                        if (!splittedMarkets.ContainsKey(marketAbrv))
                        {
                            splittedMarkets.Add(marketAbrv, new List<string>());
                        }

                        if (!splittedMarkets[marketAbrv].Contains(topic))
                        {
                            splittedMarkets[marketAbrv].Add(topic);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return splittedMarkets;
        }

        /// <summary>
        /// Function to be used to get the status of all streaming markets
        /// </summary>
        /// <returns>true, if all markets are connected. False, if one market is not connected</returns>
        public bool AreAllMarketsConnected()
        {
            try
            {
                // The result starts false and becomes true only after a streamer is found
                // connected, so an empty StreamingMarkets returns false. With two streamers,
                // connected and then disconnected, the loop sets true, then false, and stops.
                bool markConnectedStatus = false;
                foreach (string marketAbrv in StreamingMarkets.Keys)
                {
                    // Get market from the dictionary then get its connection status(is connected or not)
                    if (!StreamingMarkets[marketAbrv].IsConnected)
                    {
                        // if the current market is not connected break
                        markConnectedStatus = false;
                        // The first disconnected streamer decides the result, so the remaining
                        // streamers are not checked.
                        break;
                    }

                    // if the current market is not disconnected then the return status is true
                    markConnectedStatus = true;
                }

                // return the market connected status, only true if all markets are connected
                return markConnectedStatus;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception, which is reported as not connected.
            return false;
        }

        /// <summary>
        /// Disposes every streamer and then empties the dictionary. It does not stop the timer or
        /// touch mAllSubscribedSymbols or mTopicsHandler, so markets added later and started again
        /// replay the same topics.
        /// </summary>
        public void Clear()
        {
            foreach (string marketAbrv in StreamingMarkets.Keys)
            {
                // Nothing catches errors here. If a Dispose call throws, the exception reaches the
                // caller, the streamers after it are not disposed, and the dictionary is not
                // cleared.
                StreamingMarkets[marketAbrv].Dispose();
            }
            StreamingMarkets.Clear();
        }
    }
}
