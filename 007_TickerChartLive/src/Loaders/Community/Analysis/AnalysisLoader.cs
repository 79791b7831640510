/*
 * Wraps each community analysis operation of a remote service in a synchronous call that returns a
 * LoaderResponse. Every public method builds a fresh DataRequest and takes its endpoint name from
 * the shared AnalysisLoaderHttpRequests instance. It adds the current authorization token plus its
 * own parameters, then calls Perform. Afterwards it checks the session-expired flag first, then a
 * null body or a failed request, and only on success deserializes the JSON with Newtonsoft into a
 * typed full-response object. The relevant part of that object is handed to the shared
 * AnalysisLoaderParser or read directly, and exceptions thrown inside the try block are logged and
 * reported as a plain failure rather than propagated.
 */
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Community.Analysis.Response;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;

namespace TickerChartLive.Loaders.Community.Analysis
{
    /// <summary>
    /// Keeps no per-call state: the two helper fields are created once in the constructor and
    /// reused by every method, while each DataRequest lives for a single call, so parameters from
    /// one call never leak into another.
    /// </summary>
    public class AnalysisLoader
    {
        /// <summary>
        /// Supplies the endpoint name each method assigns to DataRequest.MethodName; every method
        /// reads a different property of it.
        /// </summary>
        private AnalysisLoaderHttpRequests analysisLoaderHttpRequests;
        /// <summary>
        /// Turns deserialized response parts into the analysis, analyst, notification, profile and
        /// comment objects returned to callers; the methods returning a Couter string or a bool do
        /// not use it.
        /// </summary>
        private AnalysisLoaderParser analysisLoaderParser;

        /// <summary>
        /// Both helpers are created here, before any method can run, so the methods use them
        /// without null checks; constructing the loader sends no request.
        /// </summary>
        public AnalysisLoader()
        {
            analysisLoaderHttpRequests = new AnalysisLoaderHttpRequests();
            analysisLoaderParser = new AnalysisLoaderParser();
        }

        #region MyAnalysis
        /// <summary>
        /// Loads one page of analyses tied to the current publisher profile; besides the token and
        /// page, the value of PublishChartService.PublisherProfileNickName is sent, read at call
        /// time, so it reflects whatever that service holds at the moment of the call.
        /// </summary>
        public LoaderResponse<List<AnalysisInfo>> MyAnalysis(int pageNumber)
        {
            try
            {
                // A new request per call keeps the parameter set of this call separate from every
                // other call.
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.MyAnalysisHttpRequest;
                // The token is read from the session service on every call rather than cached in
                // the loader, so a token replaced between calls is picked up by the next request.
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("UNREADABLE_NICKNAME_KEY", PublishChartService.PublisherProfileNickName);
                // The page number is passed through unchanged; no range check is made here, so
                // zero or negative values reach the service as given.
                request.Parameters.Add("Page", pageNumber);

                // Perform returns the parsed JSON body, while the outcome flags are read from the
                // request object afterwards, so they are only meaningful after this call.
                JToken response = request.Perform();
                // The session check comes first, so an expired session is reported as expired even
                // when the body is null or the request also failed; for example, IsSessionExpired
                // true yields (false, true, null) whatever response holds. Swapping the two checks
                // would hide expiry behind the generic failure result.
                if (request.IsSessionExpired)
                    return new LoaderResponse<List<AnalysisInfo>>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
                else
                {
                    // The JToken is written back to JSON text with ToString and deserialized into
                    // the typed response; if the body has no Data, dereferencing it throws and the
                    // catch below reports a plain failure.
                    MyAnalysisFullResponse fullResponse = JsonConvert.DeserializeObject<MyAnalysisFullResponse>(response.ToString());
                    // First flag true and second flag false is the only success shape any method
                    // returns; the payload is whatever the parser builds from the list.
                    return new LoaderResponse<List<AnalysisInfo>>(true, false, analysisLoaderParser.ParseMyAnalysisResponse(fullResponse.Data.Analysis));
                }
            }
            catch (Exception ex)
            {
                // Logging is the only handling; execution then falls through to the failure result
                // below.
                ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception, since every path inside the try returns; it matches
            // the non-success result, so callers cannot tell a thrown error from a failed request.
            return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
        }

        #endregion

        #region GetAnalystsByMarketID
        /// <summary>
        /// Fetches the analysts of one market; the market id string is sent as given alongside the
        /// token.
        /// </summary>
        public LoaderResponse<List<AnalystInfo>> GetAnalystsByMarketId(string marketId)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.GetAnalystsByMarketIdHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                // No null or empty check is made on marketId before it is added.
                request.Parameters.Add("MarketId", marketId);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<List<AnalystInfo>>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<List<AnalystInfo>>(false, false, null);
                else
                {
                    // Only Data.MarketAnalysts is read from the typed response, and it goes
                    // through ParseAnalystList, the only analyst-list parser used in this class.
                    MarketAnalystsFullReponse fullResponse = JsonConvert.DeserializeObject<MarketAnalystsFullReponse>(response.ToString());
                    return new LoaderResponse<List<AnalystInfo>>(true, false, analysisLoaderParser.ParseAnalystList(fullResponse.Data.MarketAnalysts));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Exception path result, identical to a failed request.
            return new LoaderResponse<List<AnalystInfo>>(false, false, null);
        }
        #endregion

        #region GetCompanyAnalysis
        /// <summary>
        /// Loads one page of analyses for a company, sorted by the orderBy value the caller
        /// supplies; that value is sent under the order key without any validation here.
        /// </summary>
        public LoaderResponse<List<AnalysisInfo>> GetCompanyAnalysis(string companyId, string orderBy, int page)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.GetCompanyAnalysisHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("CompanyId", companyId);
                request.Parameters.Add("UNREADABLE_ORDER_BY_KEY", orderBy);
                request.Parameters.Add("Page", page);

                // As in every method, the typed response is built only after both checks below
                // have passed.
                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<List<AnalysisInfo>>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
                else
                {
                    // Company results go through ParseCompanyAnalysis, a different parser method
                    // from the one used for market and analyst searches, so a change in one list
                    // format does not affect the other.
                    CompanyAnalysisFullReponse fullResponse = JsonConvert.DeserializeObject<CompanyAnalysisFullReponse>(response.ToString());
                    return new LoaderResponse<List<AnalysisInfo>>(true, false, analysisLoaderParser.ParseCompanyAnalysis(fullResponse.Data.Analysis));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
        }
        #endregion
        #region MarketAnalysis
        /// <summary>
        /// Same request shape as GetCompanyAnalysis, with the same order and page parameters, but
        /// keyed by MarketId instead of CompanyId.
        /// </summary>
        public LoaderResponse<List<AnalysisInfo>> MarketAnalysis(string marketId, string orderBy, int pageNumber)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.MarketAnalysisHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("MarketId", marketId);
                request.Parameters.Add("UNREADABLE_ORDER_BY_KEY", orderBy);
                request.Parameters.Add("Page", pageNumber);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<List<AnalysisInfo>>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
                else
                {
                    // Reads Data.MarketAnalysis, not Data.Analysis, and parses it with
                    // ParseAnalysisSearchResponse, the same parser AnalystAnalysis uses.
                    MarketAnalysisFullReponse fullResponse = JsonConvert.DeserializeObject<MarketAnalysisFullReponse>(response.ToString());
                    return new LoaderResponse<List<AnalysisInfo>>(true, false, analysisLoaderParser.ParseAnalysisSearchResponse(fullResponse.Data.MarketAnalysis));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
        }
        #endregion

        #region AnalystAnalysis
        /// <summary>
        /// Loads one page of analyses by one author; the analystID argument is sent under the
        /// AuthorId key, together with the caller's order value and page.
        /// </summary>
        public LoaderResponse<List<AnalysisInfo>> AnalystAnalysis(string analystID, string orderBy, int pageNumber)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.AnalystAnalysisHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("AuthorId", analystID);
                request.Parameters.Add("UNREADABLE_ORDER_BY_KEY", orderBy);
                request.Parameters.Add("Page", pageNumber);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<List<AnalysisInfo>>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
                else
                {
                    // Same parser as MarketAnalysis, but the list comes from Data.Analysis of
                    // AnalystAnalysisFullResponse, so both response types must yield items that
                    // parser accepts.
                    AnalystAnalysisFullResponse fullResponse = JsonConvert.DeserializeObject<AnalystAnalysisFullResponse>(response.ToString());
                    return new LoaderResponse<List<AnalysisInfo>>(true, false, analysisLoaderParser.ParseAnalysisSearchResponse(fullResponse.Data.Analysis));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
        }
        #endregion

        #region AnalysisFeed
        /// <summary>
        /// Loads one page of the feed; only the token and page are sent, with no market, company or
        /// author filter.
        /// </summary>
        public LoaderResponse<List<AnalysisInfo>> AnalysisFeed(int pageNumber)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.AnalysisFeedHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Page", pageNumber);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<List<AnalysisInfo>>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
                else
                {
                    AnalysisFeedsFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisFeedsFullResponse>(response.ToString());
                    // The feed list lives under Data.Feeds and has its own parser method, separate
                    // from the search and company parsers.
                    return new LoaderResponse<List<AnalysisInfo>>(true, false, analysisLoaderParser.ParseAnalysisFeedResponse(fullResponse.Data.Feeds));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<AnalysisInfo>>(false, false, null);
        }
        #endregion

        #region AnalysisNotification
        /// <summary>
        /// Only the token is sent; the parser turns Data.Notifications into a dictionary keyed by
        /// string, so the result is looked up by key rather than iterated as a list.
        /// </summary>
        public LoaderResponse<Dictionary<string, AnalysisNotificationInfo>> AnalysisNotification()
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.AnalysisNotificationHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<Dictionary<string, AnalysisNotificationInfo>>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<Dictionary<string, AnalysisNotificationInfo>>(false, false, null);
                else
                {
                    AnalysisNotificationsFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisNotificationsFullResponse>(response.ToString());
                    // A null Data throws here and is reported through the catch as a plain
                    // failure.
                    return new LoaderResponse<Dictionary<string, AnalysisNotificationInfo>>(true, false, analysisLoaderParser.ParseAnalysisNotificationResponse(fullResponse.Data.Notifications));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<Dictionary<string, AnalysisNotificationInfo>>(false, false, null);
        }
        #endregion

        #region MarkNotificationsAsRead
        /// <summary>
        /// Marks several notifications in one request; on success the payload is just true, and the
        /// response body is checked only for null, never read.
        /// </summary>
        public LoaderResponse<bool> MarkNotificationsAsRead(List<string> lstNotificationsIdentifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.MarkNotificationsAsReadHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                // The list object itself is the parameter value, sent under the ScreenerIds key; a
                // null or empty list is not rejected here.
                request.Parameters.Add("ScreenerIds", lstNotificationsIdentifier);

                JToken response = request.Perform();
                // Bool-result methods put false in the payload on every failure and true only on
                // success, so the payload always repeats the first flag.
                if (request.IsSessionExpired)
                    return new LoaderResponse<bool>(false, true, false);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<bool>(false, false, false);
                else
                    return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }
        #endregion

        #region LoadPublisherProfileById
        /// <summary>
        /// Fetches one publisher profile by id; Data.Profile is handed to
        /// ParsePublisherProfileResponse to build the returned PublisherProfile.
        /// </summary>
        public LoaderResponse<PublisherProfile> LoadPublisherProfileById(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.LoadPublisherProfileByIdHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                // An expired session returns a null profile with the second flag set, so callers
                // must check the flags before using the payload.
                if (request.IsSessionExpired)
                    return new LoaderResponse<PublisherProfile>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<PublisherProfile>(false, false, null);
                else
                {
                    AuthortProfileInfoFullResponse fullResponse = JsonConvert.DeserializeObject<AuthortProfileInfoFullResponse>(response.ToString());
                    return new LoaderResponse<PublisherProfile>(true, false, analysisLoaderParser.ParsePublisherProfileResponse(fullResponse.Data.Profile));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<PublisherProfile>(false, false, null);
        }
        #endregion

        #region LikeAnalysis
        /// <summary>
        /// Likes one analysis and returns Data.Couter as received, without parsing it to a number.
        /// </summary>
        public LoaderResponse<string> LikeAnalysis(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.LikeAnalysisHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<string>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<string>(false, false, null);
                else
                {
                    // Like, unlike, follow, unfollow and comment up-vote all deserialize into
                    // AnalysisInteractWithCommentFullResponse and read Couter, so a change to that
                    // type affects all five methods.
                    AnalysisInteractWithCommentFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisInteractWithCommentFullResponse>(response.ToString());
                    return new LoaderResponse<string>(true, false, fullResponse.Data.Couter);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<string>(false, false, null);
        }
        #endregion

        #region UnLikeAnalysis
        /// <summary>
        /// Mirror of LikeAnalysis against the unlike endpoint; the same Id key and response shape
        /// are used.
        /// </summary>
        public LoaderResponse<string> UnLikeAnalysis(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.UnLikeAnalysisHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<string>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<string>(false, false, null);
                else
                {
                    AnalysisInteractWithCommentFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisInteractWithCommentFullResponse>(response.ToString());
                    // A response whose Data lacks Couter yields a success result with a null
                    // string rather than a failure.
                    return new LoaderResponse<string>(true, false, fullResponse.Data.Couter);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<string>(false, false, null);
        }
        #endregion

        #region FollowAnalysis
        /// <summary>
        /// Targets an analysis rather than an author, and, unlike FollowAuthor, returns a Couter
        /// string instead of a bool.
        /// </summary>
        public LoaderResponse<string> FollowAnalysis(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.FollowAnalysisHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<string>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<string>(false, false, null);
                else
                {
                    AnalysisInteractWithCommentFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisInteractWithCommentFullResponse>(response.ToString());
                    return new LoaderResponse<string>(true, false, fullResponse.Data.Couter);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<string>(false, false, null);
        }
        #endregion

        #region UnFollowAnalysis
        /// <summary>
        /// Reverses FollowAnalysis with the same request parameters and response shape.
        /// </summary>
        public LoaderResponse<string> UnFollowAnalysis(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.UnFollowAnalysisHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<string>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<string>(false, false, null);
                else
                {
                    AnalysisInteractWithCommentFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisInteractWithCommentFullResponse>(response.ToString());
                    return new LoaderResponse<string>(true, false, fullResponse.Data.Couter);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<string>(false, false, null);
        }
        #endregion

        #region FollowAuthor
        /// <summary>
        /// Follows an author by id through FollowAuthortHttpRequest; only success or failure is
        /// reported, and nothing is read from the body.
        /// </summary>
        public LoaderResponse<bool> FollowAuthor(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.FollowAuthortHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<bool>(false, true, false);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<bool>(false, false, false);
                else
                    return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }
        #endregion

        #region UnFollowAnalyst
        /// <summary>
        /// Counterpart of FollowAuthor through UnFollowAnalystHttpRequest; it uses the same Id key
        /// and bool result shape.
        /// </summary>
        public LoaderResponse<bool> UnFollowAnalyst(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.UnFollowAnalystHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<bool>(false, true, false);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<bool>(false, false, false);
                else
                    return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }
        #endregion

        #region AnalysisComments
        /// <summary>
        /// Loads the comments of one analysis; unlike the list methods, the whole Data object goes
        /// to ParseAnalysisCommentsResponse, so the parser sees every field under Data.
        /// </summary>
        public LoaderResponse<AnalysisCommentsDetails> AnalysisComments(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.AnalysisCommentsHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<AnalysisCommentsDetails>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<AnalysisCommentsDetails>(false, false, null);
                else
                {
                    AnalysisCommentsFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisCommentsFullResponse>(response.ToString());
                    return new LoaderResponse<AnalysisCommentsDetails>(true, false, analysisLoaderParser.ParseAnalysisCommentsResponse(fullResponse.Data));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<AnalysisCommentsDetails>(false, false, null);
        }
        #endregion

        #region AddComment
        /// <summary>
        /// Posts a comment on an analysis; the analysis id goes under AnalysisId while
        /// parentIdentifier goes under Id, the reverse of the other methods, where Id carries the
        /// target itself.
        /// </summary>
        public LoaderResponse<AnalysisCommentInfo> AddComment(string identifier, string comment, string parentIdentifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.AddCommentHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("AnalysisId", identifier);
                // The comment text is sent as given; no length or empty check is made here.
                request.Parameters.Add("CommentContext", comment);
                // parentIdentifier is added even when null, so the request always carries the Id
                // key.
                request.Parameters.Add("Id", parentIdentifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<AnalysisCommentInfo>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<AnalysisCommentInfo>(false, false, null);
                else
                {
                    AnalysisAddCommentFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisAddCommentFullResponse>(response.ToString());
                    // The created comment comes back under Data.Comment and is parsed into the
                    // returned AnalysisCommentInfo, giving callers the server's version of the new
                    // comment.
                    return new LoaderResponse<AnalysisCommentInfo>(true, false, analysisLoaderParser.ParseCommentObjectResponse(fullResponse.Data.Comment));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<AnalysisCommentInfo>(false, false, null);
        }
        #endregion

        #region DeleteComment
        /// <summary>
        /// Deletes a comment by id and reports only success or failure, like the other bool-result
        /// methods.
        /// </summary>
        public LoaderResponse<bool> DeleteComment(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.DeleteCommentHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<bool>(false, true, false);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<bool>(false, false, false);
                else
                    return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }
        #endregion

        #region UpVoteComment
        /// <summary>
        /// Up-votes a comment and, like the analysis interactions, returns Data.Couter as received.
        /// </summary>
        public LoaderResponse<string> UpVoteComment(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = analysisLoaderHttpRequests.UpVoteCommentHttpRequest;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("Id", identifier);

                JToken response = request.Perform();
                if (request.IsSessionExpired)
                    return new LoaderResponse<string>(false, true, null);
                else if (response == null || !request.IsSuccess)
                    return new LoaderResponse<string>(false, false, null);
                else
                {
                    AnalysisInteractWithCommentFullResponse fullResponse = JsonConvert.DeserializeObject<AnalysisInteractWithCommentFullResponse>(response.ToString());
                    return new LoaderResponse<string>(true, false, fullResponse.Data.Couter);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Exception path result, the same as a failed request.
            return new LoaderResponse<string>(false, false, null);
        }
        #endregion
    }
}
