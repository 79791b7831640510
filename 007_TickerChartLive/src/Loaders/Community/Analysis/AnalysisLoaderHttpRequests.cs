/*
 * Wraps the community analysis calls behind one method each. Every method reads its inputs from
 * the args dictionary by fixed keys and fills a new HttpDataRequest with a configured link, the
 * token and a JSON content type. It then hands the response text to ToJson. Links come from
 * AppConfiguration.GetInstance.Links, and most are completed with String.Format, so each argument
 * list must match the placeholders of its configured string. Read calls leave the request method
 * as it is, while like, follow, comment, vote and mark-as-read calls switch to POST; only marking
 * notifications read and adding a comment attach a JSON body. The class holds no fields, so
 * nothing carries over from one call to the next.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Http;
using Common;

namespace TickerChartLive.Loaders.Community.Analysis
{
    /// <summary>
    /// Each method builds one HttpDataRequest from args and sends it synchronously. Every method
    /// reads args["token"], and a missing key throws KeyNotFoundException before any
    /// request is made. The result is the parsed JSON, or null when nothing came back.
    /// </summary>
    public class AnalysisLoaderHttpRequests
    {
        /// <summary>
        /// Reads args["Page"] before args["token"], so when both keys are missing the page lookup
        /// is the one that throws KeyNotFoundException.
        /// </summary>
        public JToken MyAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // The format arguments go in the order Page, PageSize. They must follow the
            // placeholder order of the configured link, and this order differs between the
            // endpoints in this class. The loader gives no page size: the server's is used.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_MyIdeas, ConversionUtils.ToString(args["Page"]), "");
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            // Send runs only after the link, authorization and content type are set, because those
            // properties shape the request it sends.
            var data = dataRequest.Send();
            // A null reply returns null at once. An empty body passes this check and ToJson also
            // turns it into null, while a body that is not valid JSON makes JToken.Parse throw.
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken GetAnalystsByMarketIdHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // This link is filled with MarketId alone, so it must hold exactly one placeholder,
            // {0}; a higher index such as {1} would make String.Format throw FormatException.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_AnalystsByMarket, ConversionUtils.ToString(args["MarketId"]));
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken GetCompanyAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // The order is Page, PageSize, CompanyId. The company id comes last, unlike the market
            // request where the id comes first. The loader gives no page size: the server's is used.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByCompany, ConversionUtils.ToString(args["Page"]), "", ConversionUtils.ToString(args["CompanyId"]));
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken MarketAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // This link takes MarketId, PageSize, Page. The page arguments come in the reverse
            // order of the company and analyst links, so keep it in step with the configured
            // format string. The loader gives no page size: the server's is used.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByMarket, ConversionUtils.ToString(args["MarketId"]), "", ConversionUtils.ToString(args["Page"]));
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken AnalystAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // The order is Page, PageSize, AuthorId, matching the company request's layout. The
            // loader gives no page size: the server's is used.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByAnalyst, ConversionUtils.ToString(args["Page"]), "", ConversionUtils.ToString(args["AuthorId"]));
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken AnalysisFeedHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // No loader gives a publisher group: the server's is used.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisFeed, "");
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken AnalysisNotificationHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // The link is used as it stands without String.Format, so any braces in it are sent
            // literally and no argument other than the token is read.
            dataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisNotifications;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            // This null check must come before the Replace below, which would throw
            // NullReferenceException on a null string.
            if (data == null) return null;
            // The rename runs on the raw text before parsing, so the parsed token carries Data
            // where the reply had Items. It is a plain, case-sensitive text replace over the whole
            // body, so every occurrence changes, including one inside a longer key or a string
            // value.
            data = data.Replace("Items", "Data");
            return ToJson(data);
        }
        public JToken MarkNotificationsAsReadHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            dataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_Community_API_MarkNotificationsAsRead;
            // POST is needed here because the screener ids travel in the request body rather than
            // in the link.
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            Dictionary<string, List<string>> postData = new Dictionary<string, List<string>>();
            // The cast requires a List<string>; any other type throws InvalidCastException before
            // the request is sent, and a missing key throws KeyNotFoundException.
            postData.Add("ScreenerIds", (List<string>)args["ScreenerIds"]);

            dataRequest.PostData = Newtonsoft.Json.JsonConvert.SerializeObject(postData, new Newtonsoft.Json.JsonSerializerSettings { StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeNonAscii });
            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken LoadPublisherProfileByIdHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // The profile id is the only placeholder value, so the link is expected to hold {0}
            // and nothing beyond it.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_PublisherProfileInfo, ConversionUtils.ToString(args["Id"]));
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken LikeAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_LikeAnalysis, ConversionUtils.ToString(args["Id"]));
            // No PostData is set, so this POST carries no body from here; the analysis id travels
            // only in the link. The unlike, follow and unfollow calls below follow the same
            // pattern.
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken UnLikeAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_UnLikeAnalysis, ConversionUtils.ToString(args["Id"]));
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken FollowAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_FollowAnalysis, ConversionUtils.ToString(args["Id"]));
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken UnFollowAnalysisHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_UnFollowAnalysis, ConversionUtils.ToString(args["Id"]));
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken FollowAuthortHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // This reads args["Id"] just like the analysis follow call, so only the configured
            // link tells an author follow apart from an analysis follow.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_FollowAuthor, ConversionUtils.ToString(args["Id"]));
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken UnFollowAnalystHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // The analyst id comes from args["Id"], the same key the author follow call uses.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_UnFollowAnalyst, ConversionUtils.ToString(args["Id"]));
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken AnalysisCommentsHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // This is a read, so the request method is left unchanged; the analysis id is the only
            // value in the link.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisComments, ConversionUtils.ToString(args["Id"]));
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken AddCommentHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // String.Format gets no arguments here, so the link must hold no placeholders, or
            // FormatException is thrown. Doubled braces in it still collapse to single ones.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_AddComment);
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            Dictionary<string, string> postData = new Dictionary<string, string>();
            // Unlike the link values elsewhere, these three use a direct string cast, so a
            // non-string value throws InvalidCastException. args["Id"] is sent as ParentId.
            postData.Add("ParentId", (string)args["Id"]);
            postData.Add("AnalysisId", (string)args["AnalysisId"]);
            postData.Add("CommentContext", (string)args["CommentContext"]);

            // For example, Id "7", AnalysisId "42" and text "Hi" give a body holding
            // "ParentId":"7", "AnalysisId":"42" and "CommentContext":"Hi", with non-ASCII text
            // escaped as in the notification call.
            dataRequest.PostData = Newtonsoft.Json.JsonConvert.SerializeObject(postData, new Newtonsoft.Json.JsonSerializerSettings { StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeNonAscii });
            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken DeleteCommentHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // Deleting goes out as a POST with no body, so the comment id in the link is the only
            // thing that names the comment.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_DeleteComment, ConversionUtils.ToString(args["Id"]));
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        public JToken UpVoteCommentHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest dataRequest = new HttpDataRequest();
            // As with delete, the vote is a bodiless POST keyed only by the comment id in the
            // link.
            dataRequest.BaseURL = String.Format(AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_UpVoteComment, ConversionUtils.ToString(args["Id"]));
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            dataRequest.ContentType = RequestContentType.JSON;

            var data = dataRequest.Send();
            if (data == null) return null;
            return ToJson(data);
        }
        /// <summary>
        /// Every method funnels its reply through here. Null and empty text both give null without
        /// parsing, so callers see the same result for a missing reply and an empty one.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken result = null;
            // Only null and the empty string are skipped; text made of whitespace alone reaches
            // JToken.Parse, which throws JsonReaderException, as it does for any text that is not
            // valid JSON.
            if (!string.IsNullOrEmpty(data))
                result = JToken.Parse(data);

            return result;
        }
    }
}
