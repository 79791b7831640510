/*
 * Specialises the market streamer for non-price topics such as announcements, user and market
 * analysis, alerts, back-testing alerts and paper-trading notifications. Each incoming update is
 * routed to the matching service by its topic prefix, and any other topic goes back to the base
 * handler. Subscription replaces the stock list with a topic set built from the current user name,
 * the watchlist markets and the user's feature authorizations. Every key added is filtered again
 * against the authorization rules before it reaches the base AddSubscription.
 */
using System;
using System.Collections.Generic;

using StreamHub;

using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Trading.PaperTrading;
using FeatureType = Common.FeatureType;
using Common;

namespace TickerChartLive.Services.DataStreaming.Streamers
{
    /// <summary>
    /// Reports StreamerType.GeneralPurpose, so BaseStreamer.Restart uses its default give-up path
    /// and simply stops the socket.
    /// </summary>
    public class GeneralPurposeStreamer : MarketStreamer
    {
        #region Streamer Type
        public override StreamerType Type
        {
            get { return StreamerType.GeneralPurpose; }
        }
        #endregion Streamer Type

        #region Start/Restart/Stop
        public GeneralPurposeStreamer(string market, StreamHubConnectionDelegate connectionChangeDelegate, StreamHubLoggingDelegate connectionLogDelegate, StreamHubHeartBeatDelegate heartBeatDelegate)
            : base(market, connectionChangeDelegate, connectionLogDelegate, heartBeatDelegate)
        {
            clsAmp._ampSig();
        }
        #endregion Start/Restart/Stop

        #region Event Handlings
        /// <summary>
        /// The prefixes are tested in order and the first match wins, so a topic that starts with
        /// two of them goes to the earlier branch. Exceptions are logged here and not passed back
        /// into the socket's update callback.
        /// </summary>
        protected override void OnMarketUpdate(string topic, JSONPayload data)
        {
            try
            {
                if (topic.StartsWith(AnnouncementTopicService.ANNOUNCEMENT_TOPIC))
                {
                    AnnouncementsService.Instance.PushRealTime(topic, data);
                }
                else if (topic.StartsWith(AnalysisTopicService.USER_ANALYSIS_TOPIC))
                {
                    AnalysisService.Instance.PushRealTimeUserAnalysis(topic, data);
                }
                else if (topic.StartsWith(AnalysisTopicService.ALL_ANALYSIS_TOPIC))
                {
                    Community.Analysis.AnalysisService.Instance.PushRealTimeAnalysis(topic, data);
                }
                else if (topic.StartsWith(AlertsTopicService.GLOBAL_ALERTS_TOPIC))
                {
                    AlertsService.Instance.PushRealTimeAlerts(topic, data);
                }
                else if (topic.StartsWith(BackTestingAlertTopicService.GLOBAL_BACKTESTINGALERTS_TOPIC))
                {
                    clsStrategyBackTestingAlertsOperation.Instance.PushRealTimeAlerts(topic, data);
                }
                else if (topic.Contains(PaperTradingTopicService.PT_NOTIFICATIONS_TOPIC))
                {
                    PaperTradingService.Instance.PushRealTimeNotifications(topic, data);
                }
                else
                {
                    // Unmatched topics fall through to MarketStreamer's handling.
                    base.OnMarketUpdate(topic, data);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion Event Handlings

        #region StreamHandle Subscription
        /// <summary>
        /// Any stock topics currently held are removed first, so only the general-purpose set stays
        /// subscribed.
        /// </summary>
        public override void SubscribeStaticTopics()
        {
            List<string> stocksListKeys = GetStocksList();
            if (stocksListKeys.Count != 0)
            {
                RemoveSubscription(stocksListKeys);
            }

            AddSubscription(GetGeneralPurposeTopics());
        }

        /// <summary>
        /// Builds topic keys with null topic services; each optional key is added only when its
        /// feature is authorized. If any step throws, the error is logged and the keys added before
        /// it are still returned.
        /// </summary>
        private Dictionary<string, ITopicService> GetGeneralPurposeTopics()
        {
            Dictionary<string, ITopicService> generalPurposeTopics = new Dictionary<string, ITopicService>();
            try
            {
                generalPurposeTopics.Add(AnnouncementTopicService.ANNOUNCEMENT_TOPIC, null);

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.MyAnnouncementStream))
                {
                    // The user name is trimmed and upper-cased, so " abc " gives
                    // "/ANNOUNCEMENT/ABC".
                    generalPurposeTopics.Add("/ANNOUNCEMENT/" + ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.Trim().ToUpper(), null);
                }

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.GlobalAnalysis))
                {
                    generalPurposeTopics.Add("/GlobalAnalysis/" + ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.Trim().ToUpper(), null);
                }
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.UserAnalysis))
                {
                    generalPurposeTopics.Add(AnalysisTopicService.USER_ANALYSIS_TOPIC + "/" + ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.Trim().ToUpper(), null);
                }
                // Each watchlist market can add two analysis keys, one with a "/" before the
                // abbreviation and one without. Dictionary.Add throws on a repeated key, which
                // ends the build early.
                foreach (Common.Market.MarketRowInfo info in WatchlistsService.Instance.GetAllMarkets())
                {
                    string marketAbrv = info.Abrv;
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.SectorAlert))
                    {
                        generalPurposeTopics.Add(AnalysisTopicService.ALL_ANALYSIS_TOPIC + "/" + marketAbrv, null);
                    }
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketAnalysis))
                    {
                        generalPurposeTopics.Add(AnalysisTopicService.ALL_ANALYSIS_TOPIC + marketAbrv, null);
                    }
                }

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.SectorAlert))
                {
                    generalPurposeTopics.Add(AlertsTopicService.GLOBAL_ALERTS_TOPIC, null);
                }

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketAnalysis))
                {
                    generalPurposeTopics.Add(AnalysisTopicService.USER_ANALYSIS_TOPIC + ApplicationStateService.Instance.UserID, null);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return generalPurposeTopics;
        }
        /// <summary>
        /// Filters the requested keys. A key can match several prefixes and must pass every
        /// matching authorization check; one failed check skips it. An empty input reaches the base
        /// with an empty dictionary.
        /// </summary>
        public override void AddSubscription(Dictionary<string, ITopicService> symbols)
        {
            Dictionary<string, ITopicService> subscribedSymbols = new Dictionary<string, ITopicService>();
            foreach (string key in symbols.Keys)
            {
                if (key.StartsWith(AlertsTopicService.ALERT_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.BackTestingAlert) == false)
                    {
                        continue;
                    }
                }
                // Literal prefix checked separately from the service constants; keys starting with
                // it need GlobalAnalysis.
                if (key.StartsWith("/GLOBAL"))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.GlobalAnalysis) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(PaperTradingTopicService.GLOBAL_PT_NOTIFICATIONS_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.PaperTradingNotificationsStream) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(PaperTradingTopicService.PT_NOTIFICATIONS_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.UserAnalysis) == false)
                    {
                        continue;
                    }
                }
                // Without a leading slash this literal matches only keys that start with
                // "ANNOUNCEMENT" itself.
                if (key.StartsWith("ANNOUNCEMENT"))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.AnnouncementStream) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(BackTestingAlertTopicService.BACKTESTINGALERTS_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.BackTestingAlert) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(BackTestingAlertTopicService.GLOBAL_BACKTESTINGALERTS_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.GlobalAnalysis) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(AlertsTopicService.GLOBAL_ALERTS_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.SectorAlert) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(AnalysisTopicService.ALL_ANALYSIS_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketAnalysis) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(AnalysisTopicService.MY_ANALYSIS_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketAnalysis) == false)
                    {
                        continue;
                    }
                }
                if (key.StartsWith(AnnouncementTopicService.ANNOUNCEMENT_TOPIC))
                {
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.MyAnnouncementStream) == false)
                    {
                        continue;
                    }
                }
                // The key keeps the topic service it was requested with, null included.
                subscribedSymbols.Add(key, symbols[key]);
            }
            base.AddSubscription(subscribedSymbols);
        }
        #endregion StreamHandle Subscription
    }
}
