/*
 * Routes brokerage notifications from the streaming hub to CYVIVELService, choosing the path by
 * topic suffix. Order and position topics become portfolio refresh requests. Cash-account topics
 * are parsed field by field into a balance update for the matching portfolio. Its static
 * subscription covers only the orders topic, and on reconnect it clears host and port and takes
 * the notification domain from CYVIVELService. Any failure while handling a message is logged with
 * the stored payload and swallowed.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Loaders.Trading.CYVIVEL.Responses;
using StreamHub;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.DataStreaming.Streamers;

namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// Receives brokerage notifications and routes order, cash-account and position updates to
    /// CYVIVELService.
    /// </summary>
    public class CYVIVELNotificationsStreamer : GeneralPurposeStreamer
    {
        #region Properties

        public override StreamerType Type { get { return StreamerType.CYVIVEL; } }

        #endregion

        #region Ctor & Stream updates

        /// <summary>
        /// Passes the market and the connection, logging and heartbeat callbacks straight to the
        /// base streamer; this class sets up no state of its own.
        /// </summary>
        public CYVIVELNotificationsStreamer(string market, StreamHubConnectionDelegate connectionChangeDelegate, StreamHubLoggingDelegate connectionLogDelegate, StreamHubHeartBeatDelegate heartBeatDelegate) :
            base(market, connectionChangeDelegate, connectionLogDelegate, heartBeatDelegate)
        {
        }
        /// <summary>
        /// Called by the base streamer for each update; topics outside the notifier service name
        /// are ignored, and the topic suffix picks one of three branches.
        /// </summary>
        protected override void OnMarketUpdate(string topic, JSONPayload data)
        {
            try
            {
                if (topic.StartsWith(MarketNotification.NotifierServiceName))
                {
                    // The stored field holds the notification body as JSON text, and every branch
                    // below reads its data from it.
                    var stored_field = data.GetField(MarketNotification.StoredField);

                    ALNORAServerLogger.Instance.LogInfoLocally("CYVIVEL Notification arrived. Topic: " + topic);
                    ALNORAServerLogger.Instance.LogInfoLocally("CYVIVEL Notification Data: " + stored_field);

                    // Order notifications carry nothing read here: the service is told only that
                    // orders changed.
                    if (topic.EndsWith(CBCStreamHubService.ORDERS))
                    {
                        var updateInfo = new CYVIVELNotificationUpdateInfo(CYVIVELNotificationUpdateType.Orders);
                        CYVIVELService.Instance.HandlePortfolioNotificationsRecieved(updateInfo);
                    }
                    else if (topic.EndsWith(CBCStreamHubService.CBCACOUNT))
                    {
                        // Parsed as a generic token because each balance field is read by name
                        // through a constant rather than through a typed response.
                        var tokenIndex = Newtonsoft.Json.Linq.JToken.Parse(stored_field);
                        JToken token = tokenIndex;
                        token = tokenIndex;
                        var accountCode = Common.ConversionUtils.ToString(token[CYVIVELConstants.CashAccountCode]);
                        // Maps the cash account code to a portfolio; an unmapped account gives
                        // null, and the notification is dropped with only the arrival lines above
                        // logged.
                        var portfolioId = CYVIVELService.Instance.GetPortfolioIdByCashAccountCode(accountCode);

                        if (portfolioId == null)
                        {
                            return;
                        }

                        // Each balance is copied only when its paired IsZero flag converts to
                        // false, and the matching Update flag marks it as changed. For example, if
                        // the buying power IsZero flag reads true, BuyingPower keeps its default
                        // and UpdateBuyingPower stays false, so that value is not marked.
                        var updateInfo = new CYVIVELCashBalanceNotificationInfo();
                        updateInfo.PortfolioId = portfolioId;

                        if (!Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(token[CYVIVELConstants.FieldBuyingPowerIsZero])))
                        {
                            updateInfo.BuyingPower = Common.ConversionUtils.ToDouble(token[CYVIVELConstants.FieldBuyingPower]);
                            updateInfo.UpdateBuyingPower = true;
                        }

                        if (!Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(token[CYVIVELConstants.FieldCashBalanceIsZero])))
                        {
                            updateInfo.CashBalance = Common.ConversionUtils.ToDouble(token[CYVIVELConstants.FieldCashBalance]);
                            updateInfo.UpdateCashBalance = true;
                        }

                        if (!Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(token[CYVIVELConstants.FieldBookedAmountIsZero])))
                        {
                            updateInfo.BookedAmount = Common.ConversionUtils.ToDouble(token[CYVIVELConstants.FieldBookedAmount]);
                            updateInfo.UpdateBookedAmount = true;
                        }

                        if (!Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(token[CYVIVELConstants.FieldBlockedAmountIsZero])))
                        {
                            updateInfo.BlockedAmount = Common.ConversionUtils.ToDouble(token[CYVIVELConstants.FieldBlockedAmount]);
                            updateInfo.UpdateBlockedAmount = true;
                        }

                        if (!Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(token[CYVIVELConstants.FieldUnderSettlementIsZero])))
                        {
                            updateInfo.UnderSettlement = Common.ConversionUtils.ToDouble(token[CYVIVELConstants.FieldUnderSettlement]);
                            updateInfo.UpdateUnderSettlement = true;
                        }

                        if (!Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(token[CYVIVELConstants.FieldAvailableForCashOutIsZero])))
                        {
                            updateInfo.AvailableForCashOut = Common.ConversionUtils.ToDouble(token[CYVIVELConstants.FieldAvailableForCashOut]);
                            updateInfo.UpdateAvailableForCashOut = true;
                        }

                        // One call per notification, carrying every field marked above.
                        CYVIVELService.Instance.HandleCashAccountNotification(updateInfo);
                    }
                    else if (topic.EndsWith(CBCStreamHubService.POSITIONS))
                    {
                        // Position notifications are deserialized into the typed response only to
                        // get the security account code, which is passed with the refresh request.
                        var updateObj = Newtonsoft.Json.JsonConvert.DeserializeObject<CYVIVELNotificationUpdateResponse>(stored_field);
                        var updateInfo = new CYVIVELNotificationUpdateInfo(updateObj.SecurityAccountCode, CYVIVELNotificationUpdateType.Positions);
                        CYVIVELService.Instance.HandlePortfolioNotificationsRecieved(updateInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the payload read through the STORED constant; the update is dropped and the
                // exception does not reach the base streamer.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, string.Format("CYVIVEL notification error: {0}", data.GetField(StreamerCommunicationConstants.STORED)));
            }
        }
        /// <summary>
        /// Registers only the orders topic, with no topic service attached; the base class's
        /// AddSubscription does the subscribing.
        /// </summary>
        public override void SubscribeStaticTopics()
        {
            Dictionary<string, ITopicService> topics = new Dictionary<string, ITopicService>();
            topics.Add(CBCStreamHubService.ORDERS, null);

            AddSubscription(topics);
        }
        /// <summary>
        /// Clears host and port, sets the domain from CYVIVELService and returns true in every
        /// case.
        /// </summary>
        protected override bool OnMarketRequestNewHostPortDomain()
        {
            Host = string.Empty;
            Port = string.Empty;

            Domain = CYVIVELService.CYVIVELNotificationsStreamerDomain;

            return true;
        }

        #endregion
    }
}
