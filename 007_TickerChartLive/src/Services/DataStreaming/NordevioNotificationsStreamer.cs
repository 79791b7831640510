/*
 * Receives Nordevio portfolio notifications from the streaming hub and passes decoded messages to
 * NordevioService. Messages reporting an authentication failure or an expired token trigger a
 * resubscription through the service after a five-second pause, at most three times in a row. The
 * retry counter goes back to zero when a non-empty notification arrives. Its static subscription
 * is the service's notifications topic, and on reconnect it clears host and port and uses the
 * service's notification domain.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TickerChartLive.Services.Trading.Nordevio;
using Newtonsoft.Json;
using StreamHub;
using TickerChartLive.Services.DataStreaming.Streamers;

namespace TickerChartLive.Services.DataStreaming
{
    public class NordevioNotificationsStreamer : GeneralPurposeStreamer
    {
        #region Properties

        public override StreamerType Type { get { return StreamerType.Nordevio; } }
        /// <summary>
        /// Counts consecutive auth-failure resubscriptions; only a non-empty notification message
        /// resets it.
        /// </summary>
        private int authFailAttempts = 0;

        #endregion

        #region Ctor & Stream updates

        public NordevioNotificationsStreamer(string market, StreamHubConnectionDelegate connectionChangeDelegate, StreamHubLoggingDelegate connectionLogDelegate, StreamHubHeartBeatDelegate heartBeatDelegate) :
            base(market, connectionChangeDelegate, connectionLogDelegate, heartBeatDelegate)
        {
        }
        /// <summary>
        /// Updates outside the notifications service domain are ignored; within it, an auth-failure
        /// message is handled first and ends the call.
        /// </summary>
        protected override void OnMarketUpdate(string topic, JSONPayload data)
        {
            try
            {
                if (topic.StartsWith(NordevioService.NotificationsServiceDomain))
                {
                    #region Authentication fail

                    if (data.HasField(StreamerCommunicationConstants.MESSAGE))
                    {
                        string messageField = data.GetField(StreamerCommunicationConstants.MESSAGE);
                        // The message is lowercased before it is compared with the three failure
                        // constants.
                        string messageFieldLowerCase = messageField.ToLower();
                        if (messageFieldLowerCase == StreamerCommunicationConstants.MESSAGE_USER_AUTH_FAIL ||
                            messageFieldLowerCase == StreamerCommunicationConstants.MESSAGE_UNAUTHORIZED_CONNECTION ||//unauthorized
                            messageFieldLowerCase == StreamerCommunicationConstants.MESSAGE_TOKEN_EXP)
                        {
                            // Each failure is logged three times: as an exception, with the topic
                            // and message, and with the full JSON payload.
                            Common.ServerLogger.ServerLogger.Instance.LogError(new Exception(string.Format("Nordevio auth failure({0}) siutation: Starting for subscribe again.", authFailAttempts)));
                            Common.ServerLogger.ServerLogger.Instance.LogErrorMessage(string.Format("Nordevio auth failure({0}) siutation: Detected topic({1}) and data({2}).", authFailAttempts, topic, messageField));
                            Common.ServerLogger.ServerLogger.Instance.LogErrorMessage(string.Format("Nordevio auth failure({0}) siutation: Detected json data({1})", authFailAttempts, data.ToJsonString()));

                            // Trace: failures seen with the count at 0, 1 and 2 each pause and
                            // resubscribe, raising it to 3; a fourth failure is logged and returns
                            // without resubscribing, and retries resume only after a notification
                            // resets the count.
                            if (authFailAttempts == 3)
                            {
                                // Give up
                                return;
                            }

                            // Blocks the thread delivering this update for five seconds before
                            // resubscribing.
                            Thread.Sleep(5000);  // 5 seconds
                            authFailAttempts += 1;
                            NordevioService.Instance.UpdateSubscribedPortfolioTopics();
                            return;
                        }
                    }

                    #endregion

                    #region Notification

                    if (data.HasField(StreamerCommunicationConstants.MSG))
                    {
                        var msg = data.GetField(StreamerCommunicationConstants.MSG);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            // A received notification clears the failure count, so a later auth
                            // failure gets three fresh retries.
                            if (authFailAttempts > 0)
                                authFailAttempts = 0;

                            // A message that deserializes to null is skipped; malformed JSON
                            // throws and is logged by the handler below.
                            var msgData = JsonConvert.DeserializeObject<NordevioNotificationResponse>(msg);
                            if (msgData != null)
                                NordevioService.Instance.NordevioPortfolioNotificationRecieved(msgData);
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Logged twice, once with the exception and once as a message holding its text;
                // the update is dropped.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, string.Format("Nordevio notification error: {0}", data.GetField(StreamerCommunicationConstants.STORED)));
                Common.ServerLogger.ServerLogger.Instance.LogErrorMessage(string.Format("Nordevio notification error(data field {0}): {1}", data.GetField(StreamerCommunicationConstants.STORED), ex.ToString()));
            }
        }
        /// <summary>
        /// Registers only the notifications topic, with no topic service attached.
        /// </summary>
        public override void SubscribeStaticTopics()
        {
            Dictionary<string, ITopicService> topics = new Dictionary<string, ITopicService>();
            topics.Add(NordevioService.NotificationsTopic, null);
            AddSubscription(topics);
        }
        /// <summary>
        /// Clears host and port, sets the domain from NordevioService and returns true in every
        /// case.
        /// </summary>
        protected override bool OnMarketRequestNewHostPortDomain()
        {
            Host = string.Empty;
            Port = string.Empty;
            Domain = NordevioService.NordevioNotificationsStreamerDomain;

            return true;
        }

        #endregion
    }
}
