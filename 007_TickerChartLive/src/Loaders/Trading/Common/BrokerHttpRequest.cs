/*
 * Sends the broker user registration as an HTTP POST with a JSON body and parses the reply into a
 * JToken. RegisterBrokerUserHttpRequest reads its values from the args dictionary that
 * BrokerDataLoader builds. It splits them between a request parameter, the JSON body and the
 * Authorization value, sends the request and hands the reply text to ToJson. Any exception, such
 * as an absent key or an unparsable reply, is logged and turns into null, which BrokerDataLoader
 * reports as a failed registration.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.Trading.Common
{
    public static class BrokerHttpRequest
    {
        public static JToken RegisterBrokerUserHttpRequest(Dictionary<string, object> args)
        {
            try
            {
                // The endpoint comes from AppConfiguration, and the body is serialized JSON to
                // match the JSON content type.
                HttpDataRequest httpRequest = new HttpDataRequest();
                httpRequest.BaseURL = AppConfiguration.GetInstance.Links.BrokerRegisterAPI;
                httpRequest.RequestMethod = RequestMethod.POST;
                httpRequest.ContentType = RequestContentType.JSON;
                // The hashed value goes through Params instead of the JSON body. Each args lookup
                // uses the indexer, so an absent key throws KeyNotFoundException and lands in the
                // catch.
                httpRequest.Params.Add(new clsHttpRequestParamsInfo(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0001\u0008\u0008\u0009\u0001\u000F\u0007\u0008\u0006\u0009\u000F\u0008\u0009\u0009\u0009\u0003"), ConversionUtils.ToString(args[TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0001\u0008\u0008\u0009\u0001\u000F\u0007\u0008\u0006\u0009\u000F\u0008\u0009\u0009\u0009\u0003")])));

                // Each value passes through ConversionUtils.ToString, so the body carries these
                // fields as strings.
                Dictionary<string, object> postData = new Dictionary<string, object>
                {
                    { TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0006\u0001\u0004\u0006\u0009\u000D\u0001\u0008\u0009\u0001\u0004"), ConversionUtils.ToString(args[TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0006\u0001\u0004\u0006\u0009\u000D\u0001\u0008\u0009\u0001\u0004")]) },
                    { TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u000A\u000E\u000A\u000B\u0009\u000D\u0004\u000F\u0007\u0008\u0006\u0008\u000A\u000F\u0009\u0008\u0006\u0001\u0008\u000E\u0002\u000A\u0009\u0008"), ConversionUtils.ToString(args[TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u000A\u000E\u000A\u000B\u0009\u000D\u0004\u000F\u0007\u0008\u0006\u0008\u000A\u000F\u0009\u0008\u0006\u0001\u0008\u000E\u0002\u000A\u0009\u0008")]) },
                    { TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u000A\u0008\u000C\u0004\u0009\u000A\u0008\u0006\u000F\u0001\u0002\u0002\u0003\u0004\u0001\u0002\u000F\u0009\u0008\u0006\u0004\u0009\u000A\u000F\u0005\u0009\u000C\u0003"), ConversionUtils.ToString(args[TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u000A\u0008\u000C\u0004\u0009\u000A\u0008\u0006\u000F\u0001\u0002\u0002\u0003\u0004\u0001\u0002\u000F\u0009\u0008\u0006\u0004\u0009\u000A\u000F\u0005\u0009\u000C\u0003")]) }
                };

                // The optional flag is turned into a string and back with Convert.ToBoolean, so
                // the JSON holds a boolean rather than text; a string it cannot parse throws, and
                // the method returns null.
                if (args.ContainsKey(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0008\u0009\u0002\u000A\u0008\u000F\u0002\u0004\u0004\u000B\u0008\u0009")))
                {
                    postData.Add(TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0008\u0009\u0002\u000A\u0008\u000F\u0002\u0004\u0004\u000B\u0008\u0009"), Convert.ToBoolean(ConversionUtils.ToString(args[TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0008\u0009\u0002\u000A\u0008\u000F\u0002\u0004\u0004\u000B\u0008\u0009")])));
                }

                httpRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings
                {
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                });

                // The session's authorization token travels in the Authorization value rather than
                // in the body.
                httpRequest.Authorization = ConversionUtils.ToString(args[TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU("\u0004\u000B\u0003\u000F\u0004\u000F\u000C\u000F\u0009\u0005\u0009\u0006\u0004")]);

                return ToJson(httpRequest.Send());
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
                return null;
            }
        }

        /// <summary>
        /// Returns null for a null or empty reply. Text that is not valid JSON makes JToken.Parse
        /// throw, and the caller's catch turns that into null too.
        /// </summary>
        static JToken ToJson(string data)
        {
            JToken resultJson = null;

            if (!string.IsNullOrEmpty(data))
            {
                resultJson = JToken.Parse(data);
            }

            return resultJson;
        }

    }
}
