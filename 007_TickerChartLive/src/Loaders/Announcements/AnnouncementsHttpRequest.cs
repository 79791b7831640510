/*
 * Builds the announcements HTTP request from an argument dictionary, sends it and parses the text
 * reply into JSON. Six keys are optional and are added as query parameters only when present.
 * CompanyName and SBID are always read and sent, so callers must supply both. Each value goes
 * through ConversionUtils.ToString before it becomes a parameter, and the string returned by
 * HttpDataRequest.Send is handed to ToJson.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Http;
using Common;

namespace TickerChartLive.Loaders.Announcements
{
    public class AnnouncementsHttpRequest
    {
        #region GetAnnouncementsHttpRequest
        public JToken GetAnnouncementsHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.AnnouncementsURL;
            // The caller's key MarketAbr is sent under the server name NewsMarketID, while the
            // other optional keys keep their own names.
            if (args.ContainsKey("MarketAbr"))
                request.Params.Add(new clsHttpRequestParamsInfo("NewsMarketID", ConversionUtils.ToString(args["MarketAbr"])));

            if (args.ContainsKey("arabic"))
                request.Params.Add(new clsHttpRequestParamsInfo("arabic", ConversionUtils.ToString(args["arabic"])));

            if (args.ContainsKey("GetBy"))
                request.Params.Add(new clsHttpRequestParamsInfo("GetBy", ConversionUtils.ToString(args["GetBy"])));

            if (args.ContainsKey("Page"))
                request.Params.Add(new clsHttpRequestParamsInfo("Page", ConversionUtils.ToString(args["Page"])));

            if (args.ContainsKey("year"))
                request.Params.Add(new clsHttpRequestParamsInfo("year", ConversionUtils.ToString(args["year"])));

            if (args.ContainsKey("month"))
                request.Params.Add(new clsHttpRequestParamsInfo("month", ConversionUtils.ToString(args["month"])));

            // These two are read without a ContainsKey check, so a missing CompanyName or SBID
            // throws KeyNotFoundException. CompanyName is sent as NewsCompanyID.
            request.Params.Add(new clsHttpRequestParamsInfo("NewsCompanyID", ConversionUtils.ToString(args["CompanyName"])));
            request.Params.Add(new clsHttpRequestParamsInfo("SBID", ConversionUtils.ToString(args["SBID"])));

            //Response
            string response = request.Send();

            return ToJson(response);
        }
        #endregion

        #region ToJson
        /// <summary>
        /// A null or empty reply returns null without parsing, and malformed JSON makes
        /// JToken.Parse throw out of this method.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken jToken = null;
            if (!string.IsNullOrEmpty(data))
            {
                jToken = JToken.Parse(data);
            }
            return jToken;
        }
        #endregion
    }
}
