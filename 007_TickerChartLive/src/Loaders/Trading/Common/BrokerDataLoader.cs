/*
 * Registers a user of a named broker with the server in one call. RegisterBrokerUser fills a
 * DataRequest with the broker name, the broker username, an MD5 hash built from both, the current
 * authorization token, the application language and, when given, an expiry flag. It then performs
 * the request and turns the JSON reply into a BrokerRegisterUserResponse through
 * ParseResponseToObject. A null reply and any exception thrown along the way both end in the same
 * failure object, built from false, null and false.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Trading.Common.Responses;
using TickerChartLive.Services.AuthorizationSession;
namespace TickerChartLive.Loaders.Trading.Common
{
    public static class BrokerDataLoader
    {
        /// <summary>
        /// isTILAExpired is sent only when it has a value, so passing null leaves that parameter
        /// out of the request instead of sending false.
        /// </summary>
        public static BrokerRegisterUserResponse RegisterBrokerUser(string brokerName, string borokerUsername, bool? isTILAExpired = null)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = BrokerHttpRequest.RegisterBrokerUserHttpRequest;
                // The hash covers a format string filled with brokerName and borokerUsername, and
                // its hex text is lowercased before being added, so the same pair always gives the
                // same value.
                dataRequest.Parameters.Add(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0001\u0008\u0008\u0009\u0001\u000F\u0007\u0008\u0006\u0009\u000F\u0008\u0009\u0009\u0009\u0003"), CryptographyUtils.ComputeMD5(string.Format(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0006\u0002\u000F\u0009\u0008\u0006\u0001\u0008\u000E\u0002\u000A\u0009\u0008\u0006\u0005\u0008\u000A\u0002\u000A\u0008\u0006"), brokerName,
                    borokerUsername)).ToLower());
                dataRequest.Parameters.Add(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0004\u000B\u0003\u000F\u0004\u000F\u000C\u000F\u0009\u0005\u0009\u0006\u0004"),
                    AuthorizationSessionService.Instance.AuthorizationToken);
                // The session token also under "token", the entry the request is sent only with
                // (BaseDataRequest.Perform).
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0006\u0001\u0004\u0006\u0009\u000D\u0001\u0008\u0009\u0001\u0004"), brokerName);
                dataRequest.Parameters.Add(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u000A\u000E\u000A\u000B\u0009\u000D\u0004\u000F\u0007\u0008\u0006\u0008\u000A\u000F\u0009\u0008\u0006\u0001\u0008\u000E\u0002\u000A\u0009\u0008"),
                    borokerUsername);
                // The language is lowercased; if the language string were null, this line would
                // throw and the call would end in the catch below.
                dataRequest.Parameters.Add(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u000A\u0008\u000C\u0004\u0009\u000A\u0008\u0006\u000F\u0001\u0002\u0002\u0003\u0004\u0001\u0002\u000F\u0009\u0008\u0006\u0004\u0009\u000A\u000F\u0005\u0009\u000C\u0003"),
                    GlobalFlags.ApplicationLanguageString.ToLower());

                if (isTILAExpired != null)
                {
                    dataRequest.Parameters.Add(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0008\u0009\u0002\u000A\u0008\u000F\u0002\u0004\u0004\u000B\u0008\u0009"), isTILAExpired.Value);
                }

                // Every parameter must be added before Perform, since the request is sent from
                // what the collection holds at this point.
                var response = dataRequest.Perform();

                if (response == null)
                    return new BrokerRegisterUserResponse(false, null, false);

                // Malformed JSON makes DeserializeObject throw, which lands in the catch below, is
                // logged, and returns the failure object.
                return ParseResponseToObject<BrokerRegisterUserResponse>(response.ToString());
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }

            return new BrokerRegisterUserResponse(false, null, false);
        }

        private static T ParseResponseToObject<T>(string response)
        {
            return JsonConvert.DeserializeObject<T>(response);
        }
    }
}
