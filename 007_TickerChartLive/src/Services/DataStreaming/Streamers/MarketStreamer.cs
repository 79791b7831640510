/*
 * Keeps one market's set of streaming topic subscriptions and passes live updates from the base
 * streamer to the service registered for each topic. AddSubscription and RemoveSubscription check
 * and split each topic, apply per-market quote and indicator subscription limits, and rewrite
 * indicator topics into a converted form. Each then sends only the new or removed topics to the
 * stream hub, when there is one. The subscribed list and the topic-to-service map change together,
 * so updates reach only topics added here. Connection events run on the main form's thread, and a
 * lost connection triggers a disconnect that shows the login dialog.
 */
using Common;
using Common.ServerLogger;
using StreamHub;
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.DataStreaming.Streamers
{
    public class MarketStreamer : BaseStreamer
	{
		/// <summary>
		/// Topics in the form sent to the hub, after any indicator conversion, with no duplicates;
		/// GetStocksList returns this list itself, so callers see later changes.
		/// </summary>
		private List<string> _subscribedSymbols;

		/// <summary>
		/// Maps each subscribed topic to the service that gets its updates; AddSubscription and
		/// RemoveSubscription add and remove keys in step with _subscribedSymbols.
		/// </summary>
		private Dictionary<string, ITopicService> _topicsServices;

        private StreamHubHeartBeatDelegate _heartBeatDelegate;

        private StreamHubConnectionDelegate _connectionChangeDelegate;

        private StreamHubLoggingDelegate _connectionLogDelegate;
		
		public override StreamerType Type
		{
			get
			{
				return StreamerType.Market;
			}
		}
		
		public MarketStreamer(string marketAbrv, StreamHubConnectionDelegate connectionChangeDelegate, StreamHubLoggingDelegate connectionLogDelegate, StreamHubHeartBeatDelegate heartBeatDelegate) : base(marketAbrv)
		{
            bw.ajz.adtl();
			this._subscribedSymbols = new List<string>();
            this._topicsServices = new Dictionary<string, ITopicService>();
            this._heartBeatDelegate = heartBeatDelegate;
            this._connectionChangeDelegate = connectionChangeDelegate;
            this._connectionLogDelegate = connectionLogDelegate;
		}
		
		public List<string> GetStocksList()
		{
			return this._subscribedSymbols;
		}
		
		protected override void OnMarketHeartBeat()
		{
            // Called with no null check, so the constructor must be given a heartbeat delegate.
            this._heartBeatDelegate.Invoke();
		}
		
		protected override void OnMarketUpdate(string topic, JSONPayload data)
		{
            try
            {
                // Updates for topics with no entry in the map are dropped silently.
                if (this._topicsServices.ContainsKey(topic))
                {
                    this._topicsServices[topic].ServerPushRealTime(topic, data.GetFields());
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so one failing service does not break the
                // streamer's update callback.
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
		}
		
		protected override void OnMarketConnectionEstablished()
		{
			try
			{
                // The second test holds whenever Type is Market, so this streamer reports the
                // connection even without the Indicators feature.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.Indicators) || this.Type == StreamerType.Market)
				{
                    // Invoke on the main form runs the delegate on its thread and waits for it,
                    // passing true as the connected flag.
                    TcAppSharedMethods.MainForm.Invoke(this._connectionChangeDelegate, true);
				}
			}
			catch (Exception ex)
			{
                ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		
		protected override void OnMarketConnectionLost()
		{
			try
			{
                // The disconnect runs on the main form's thread with MarketStreamerConnectionLost
                // as the reason, so the login dialog is shown from the thread that owns the form.
                LoginService.Delegate_DoDisconnect method = new LoginService.Delegate_DoDisconnect(LoginService.Instance.DisconnectWithShowLoginDialog);
                TcAppSharedMethods.MainForm.Invoke(method, new object[]
				{
                    new DisconnectReasonParams(DisconnectReason.MarketStreamerConnectionLost)
				});
			}
			catch (Exception ex)
			{
                ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		
        public virtual void SubscribeStaticTopics()
		{
            Dictionary<string, ITopicService> dictionary = new Dictionary<string, ITopicService>();
            // Builds one static topic from a fixed prefix plus this market's abbreviation and
            // registers it with no topic service.
            dictionary.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101611389) + base.MarketAbrv, null);
			this.AddSubscription(dictionary);
		}

        protected override void OnMarketConnectionLog(string msg)
        {
            TcAppSharedMethods.MainForm.Invoke(this._connectionLogDelegate, msg);
        }

        protected override bool OnMarketRequestNewHostPortDomain()
        {
            // Reloads every market's streamer info and looks for this streamer's abbreviation in
            // it. Returns false if the load fails or the market is not found, and true after
            // copying the new Host, Port and Domain.
            Loaders.Base.LoaderResponse<List<Loaders.DataStreaming.Responses.StreamerResponseBaseInfo>> loaderResponse = MarketsStreamersService.Instance.RefreshMarketsStreamersData();
            if (loaderResponse ==  null || !loaderResponse.IsSuccess)
            {
                ServerLogger.Instance.LogInfoLocally(bv.ajj.tE1kD1vbB(169260964 ^ 168812350) + base.MarketAbrv);
                return false;
            }
            Loaders.DataStreaming.Responses.StreamerResponseBaseInfo streamerResponseBaseInfo = (from curStreamer in loaderResponse.Data
                where curStreamer.Abrv == base.MarketAbrv
                select curStreamer).FirstOrDefault<Loaders.DataStreaming.Responses.StreamerResponseBaseInfo>();
            if (streamerResponseBaseInfo != null)
            {
                this.Host = streamerResponseBaseInfo.Host;
                this.Port = streamerResponseBaseInfo.Port;
                this.Domain = streamerResponseBaseInfo.Domain;
                return true;
            }
            return false;
        }

        public virtual void AddSubscription(Dictionary<string, ITopicService> symbols)
		{
			List<string> list = new List<string>();
            Dictionary<string, ITopicService>.KeyCollection.Enumerator enumerator = symbols.Keys.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    string currentTopic = enumerator.Current;
                    // Invalid topics are skipped before splitting, because the parts below are
                    // read by index 0 to 2: identifier, indicator value and market abbreviation.
                    if (!Utils.IsValidTopic(currentTopic))
                        continue;

                    // The caller's key is kept because currentTopic may be rewritten below, and
                    // the service is looked up in symbols by its original key.
                    string orgiginalStockParam = currentTopic;
                    string[] topicValues = StringSearchUtil.GetTopicSplittedParts(currentTopic);
                    string topicIdentifier = topicValues[0];
                    string indicatorValue = topicValues[1];
                    string marketAbrv = topicValues[2];

                    // The quote limit applies only when super-user mode is off and the identifier
                    // matches one fixed value; companies in the derivatives market are never
                    // counted or limited.
                    if (!ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ActivateSuperUser && topicIdentifier == bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104198057))
                    {
                        string compId = string.Format(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288139623), indicatorValue, marketAbrv);

                        if (!MarketsInfoService.Instance.IsCompanyInDerivativesMarket(compId))
                        {
                            // Once this market has reached its quote-topic limit, the topic is
                            // skipped without being subscribed; otherwise the request is counted
                            // against the market.
                            if (SubscribedQuoteTopicsCountLogging.Instance.ThisMarketHasReachedMaxLimitOfQuoteTopicsSubscription(marketAbrv))
                            {
                                continue;
                            }
                            SubscribedQuoteTopicsCountLogging.Instance.AddRequest(marketAbrv, indicatorValue);
                        }
                    }

                    // Indicator streamers also apply a global indicator limit, except for USA
                    // static topics; historical technical columns are neither counted nor limited.
                    if (this.Type == StreamerType.Indicator && !StaticColumnsService.Instance.IsUSAStaticTopic(marketAbrv, topicIdentifier))
                    {
                        if (!Utils.IsHistoricalTechnicalColumn(topicValues[1]))
                        {
                            if (SubscribedIndicatorsCountLogging.GetInstance.ReachedMaxLimit)
                            {
                                continue;
                            }
                            SubscribedIndicatorsCountLogging.GetInstance.AddRequest(marketAbrv, indicatorValue);
                        }

                        // Topics without a fixed prefix get their indicator part converted and are
                        // rebuilt from identifier, converted value and market, so they are stored
                        // and sent in that form.
                        if (!currentTopic.StartsWith(bv.ajj.tE1kD1vbB(-596274364 ^ -596838926)))
                        {
                            currentTopic = Utils.ConvertTechnicalIndicatorTopicTo_Points(topicValues[1]);
                            currentTopic = string.Format(bv.ajj.tE1kD1vbB(473488126 ^ 471970338), topicValues[0], currentTopic, topicValues[2]);
                        }
                    }

                    // Skips topics already subscribed or already queued in this call, so repeats
                    // in the input or across calls never reach the hub twice.
                    if (!this._subscribedSymbols.Contains(currentTopic) && !list.Contains(currentTopic))
                    {
                        list.Add(currentTopic);
                        this._topicsServices.Add(currentTopic, symbols[orgiginalStockParam]);
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }

            if (list.Count > 0)
			{
                // With no hub yet, the topics are still recorded locally, and
                // ResubscribeStocksList can send them later.
                if (this._StreamHub != null)
				{
					this._StreamHub.AddSubscription(list);
				}
				this._subscribedSymbols.AddRange(list);
			}
		}
		
		public void RemoveSubscription(List<string> symbols)
		{
			List<string> list = new List<string>();
            List<string>.Enumerator enumerator = symbols.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    string currentTopic = enumerator.Current;
                    if (!Utils.IsValidTopic(currentTopic))
                        continue;

                    string[] topicValues = StringSearchUtil.GetTopicSplittedParts(currentTopic);
                    string orgiginalTopic = currentTopic;
                    string topicIdentifier = topicValues[0];
                    string indicatorValue = topicValues[1];
                    string marketAbrv = topicValues[2];

                    // Quote counts are decremented under the same super-user and identifier test
                    // used when adding.
                    if (!ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ActivateSuperUser && topicIdentifier == bv.ajj.tE1kD1vbB(1367462090 ^ 1368578980))
                    {
                        SubscribedQuoteTopicsCountLogging.Instance.RemoveRequest(marketAbrv, indicatorValue);
                    }

                    if (this.Type == StreamerType.Indicator && !StaticColumnsService.Instance.IsUSAStaticTopic(marketAbrv, topicIdentifier))
                    {
                        SubscribedIndicatorsCountLogging.GetInstance.RemoveRequest(marketAbrv, indicatorValue);

                        // Uses the same conversion as AddSubscription, so the rebuilt topic
                        // matches the stored key; if the two differ, the topic is never found and
                        // stays subscribed.
                        if (!orgiginalTopic.StartsWith(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20485964)))
                        {
                            orgiginalTopic = Utils.ConvertTechnicalIndicatorTopicTo_Points(indicatorValue);
                            orgiginalTopic = string.Format(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250118889), topicIdentifier, orgiginalTopic, marketAbrv);
                        }
                    }

                    // Only topics that are actually subscribed are removed from the hub, the list
                    // and the service map.
                    if (this._subscribedSymbols.Contains(orgiginalTopic) && !list.Contains(orgiginalTopic))
                    {
                        list.Add(orgiginalTopic);
                        this._topicsServices.Remove(orgiginalTopic);
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }

            if (list.Count > 0)
            {
                if (this._StreamHub != null)
                {
                    this._StreamHub.RemoveSubscription(list);
                }

                foreach (string topic in list)
                    this._subscribedSymbols.Remove(topic);
            }
        }

        protected override void ResubscribeStocksList()
		{
			// Sends every tracked topic to the hub as a removal and then again as an addition, and
			// leaves the local list and service map unchanged.
			this._StreamHub.RemoveSubscription(this._subscribedSymbols);
			this._StreamHub.AddSubscription(this._subscribedSymbols);
		}
	}
}
