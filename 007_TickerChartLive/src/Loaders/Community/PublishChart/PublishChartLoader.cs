/*
 * Wraps the community publishing calls: publishing and updating chart ideas, saving and loading
 * the publisher profile, checking nick names, fetching categories and tags, and checking, reading
 * and deleting ideas. Each public method builds a fresh DataRequest, sets its method name from the
 * request-name holder and its parameters, calls Perform once, and then maps the request's success
 * and session-expired flags plus the returned JSON into a loader response. Every call reads the
 * current authorization token from the session singleton at call time, and every method catches
 * any exception, logs it and returns a plain failure with the session-expired flag false. JSON
 * bodies are either read inline or handed to the parser object, and the loader keeps no state
 * between calls.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Community.PublishChart
{
    /// <summary>
    /// Stateless apart from its two helper objects, so its methods can be called in any order, and
    /// each call is one independent request.
    /// </summary>
    public class PublishChartLoader
    {
        /// <summary>
        /// Supplies only the method-name strings assigned to DataRequest.MethodName; no request is
        /// sent through this object itself.
        /// </summary>
        private PublishChartLoaderHttpRequests publishChartLoaderHttpRequests;
        /// <summary>
        /// Turns response JObjects into profile, category, tag and idea-info models for the methods
        /// that do not read the JSON inline.
        /// </summary>
        private PublishChartLoaderParser publishChartLoaderParser;

        /// <summary>
        /// Each loader instance creates and owns its own request-name holder and parser.
        /// </summary>
        public PublishChartLoader()
        {
            publishChartLoaderHttpRequests = new PublishChartLoaderHttpRequests();
            publishChartLoaderParser = new PublishChartLoaderParser();
        }

        /// <summary>
        /// Returns the new idea's permalink on success; the last constructor argument is true only
        /// when the server rejected the related idea URL, so the caller can tell that case apart
        /// from other failures.
        /// </summary>
        public LoaderResponse_PublishChart PublishChart(PublishChartInfo publishChartInfo)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.PublishChartHttpRequest;

                // The token is read when the request is built, so a token replaced after sign-in
                // is picked up by the next call without recreating the loader.
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("appID", "dCVT-KSfhb_");
                dataRequest.Parameters.Add("isUpdate", false);
                dataRequest.Parameters.Add("ideaTitle", publishChartInfo.Title);
                dataRequest.Parameters.Add("symbolID", publishChartInfo.companyID);
                // The related-symbol list always holds exactly one entry, the chart's own company
                // ID, which is also sent as symbolID.
                dataRequest.Parameters.Add("lstRelatedSymbolIDs", new List<string> { publishChartInfo.companyID });
                // Access type is sent as the lower-cased enum name, and ideaIsLocked is derived
                // from it: Private gives "private" and true, while any other value gives false.
                dataRequest.Parameters.Add("accessType", publishChartInfo.AccessType.ToString().ToLower());
                dataRequest.Parameters.Add("ideaIsLocked", publishChartInfo.AccessType == AccessType.Private);
                dataRequest.Parameters.Add("relatedIdeaURL", publishChartInfo.RelatedIdeaURL);
                dataRequest.Parameters.Add("youtubeURL", publishChartInfo.YoutubeVideoURL);
                dataRequest.Parameters.Add("ideaDescription", publishChartInfo.Description);
                dataRequest.Parameters.Add("platform", publishChartInfo.Platform);
                // The file paths for the thumbnail, chart JSON and persisted chart are passed as
                // parameters. They are passed as paths, not file contents; the thumbnail is the
                // idea's main and preview image.
                dataRequest.Parameters.Add("mainImagePath", publishChartInfo.ChartBitmapFilePath);
                dataRequest.Parameters.Add("previewImagePath", publishChartInfo.ChartBitmapFilePath);
                // These flags are passed through from the caller unchanged; the loader does not
                // inspect the chart to compute them.
                dataRequest.Parameters.Add("containsUnsupportedStuff", publishChartInfo.ContainsUnsupportedStuff);
                dataRequest.Parameters.Add("chartStateFilePath", publishChartInfo.ChartJsonFilePath);
                dataRequest.Parameters.Add("containsCustomIndicators", publishChartInfo.ContainsCustomIndicators);
                dataRequest.Parameters.Add("chartPresentBinary", publishChartInfo.ChartPersistorFilePath);
                dataRequest.Parameters.Add("categories", publishChartInfo.Categories);
                dataRequest.Parameters.Add("lstRelatedTagIDs", publishChartInfo.Tags);
                // What no code gives a value for is left to the server.
                dataRequest.Parameters.Add("isMainImageUsed", false);
                dataRequest.Parameters.Add("isPreviewImageUsed", false);
                dataRequest.Parameters.Add("ideaIsLockedEarlier", false);
                dataRequest.Parameters.Add("ideaLinkedSubTitle", "");
                dataRequest.Parameters.Add("symbolDetails", "");

                // Defaults used when the interval is not one of the six cases below; such charts
                // are sent as "day" with a repeat of "1", and their IntervalRepeat is ignored.
                string intervalType = "day";
                string intervalRepeat = "1";
                // Each listed interval maps to a server word and sends IntervalRepeat as text; for
                // example kMinutes with IntervalRepeat 5 sends "minute" and "5", and kPeriodic is
                // sent as "volume".
                switch (publishChartInfo.Intervals)
                {
                    case EnumIntervals.kMinutes:
                        intervalType = "minute";
                        intervalRepeat = ConversionUtils.ToString(publishChartInfo.IntervalRepeat);
                        break;
                    case EnumIntervals.kSeconds:
                        intervalType = "second";
                        intervalRepeat = ConversionUtils.ToString(publishChartInfo.IntervalRepeat);
                        break;
                    case EnumIntervals.kTicks:
                        intervalType = "tick";
                        intervalRepeat = ConversionUtils.ToString(publishChartInfo.IntervalRepeat);
                        break;
                    case EnumIntervals.kPeriodic:
                        intervalType = "volume";
                        intervalRepeat = ConversionUtils.ToString(publishChartInfo.IntervalRepeat);
                        break;
                    case EnumIntervals.kRenko:
                        intervalType = "renko";
                        intervalRepeat = ConversionUtils.ToString(publishChartInfo.IntervalRepeat);
                        break;
                    case EnumIntervals.kKagi:
                        intervalType = "kagi";
                        intervalRepeat = ConversionUtils.ToString(publishChartInfo.IntervalRepeat);
                        break;
                }
                dataRequest.Parameters.Add("intervalType", intervalType);
                dataRequest.Parameters.Add("intervalRepeat", intervalRepeat);

                // The returned JObject is the only source of the permalink or the error code read
                // below.
                var jObjectResponse = dataRequest.Perform();

                // Checked before the null and success test, so an expired session is reported as
                // such even when no body came back.
                if (dataRequest.IsSessionExpired)
                    return new LoaderResponse_PublishChart(false, true, null, false);

                if (jObjectResponse == null || !dataRequest.IsSuccess)
                {
                    // Short-circuit order matters: the error field is read only when a body
                    // exists, and the match against the fixed code ignores case; any other error
                    // leaves the flag false.
                    var isInvalidRelatedIdeaUrl = jObjectResponse != null && jObjectResponse["error"] != null && ConversionUtils.ToString(jObjectResponse["error"]).Equals("essTsRi", StringComparison.InvariantCultureIgnoreCase);
                    return new LoaderResponse_PublishChart(false, false, null, isInvalidRelatedIdeaUrl);
                }

                // If results or permalink is missing, Newtonsoft's indexer yields null and the
                // second index throws; the catch below then turns that into a plain failure.
                return new LoaderResponse_PublishChart(true, false, ConversionUtils.ToString(jObjectResponse["results"]["permalink"]), false);
            }
            catch (Exception exception)
            {
                // Logged exceptions fall through to the final return, which never reports an
                // expired session or an invalid related URL.
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse_PublishChart(false, false, null, false);
        }

        /// <summary>
        /// The returned bool value is true only on success; on failure the session-expired flag is
        /// passed on from the request so callers can prompt for a new sign-in.
        /// </summary>
        public LoaderResponse<bool> SavePublisherProfile(PublisherProfile publisherProfile)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.SavePublisherProfileHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                // The same fixed key value that the categories and idea-info calls send.
                dataRequest.Parameters.Add("appID", "dCVT-KSfhb_");
                dataRequest.Parameters.Add("publisherNickName", publisherProfile.NickName);
                dataRequest.Parameters.Add("name", publisherProfile.Name);
                dataRequest.Parameters.Add("publisherExperience", publisherProfile.Experiences);
                dataRequest.Parameters.Add("email", publisherProfile.Email);
                dataRequest.Parameters.Add("mobile", publisherProfile.Mobile);
                dataRequest.Parameters.Add("website", publisherProfile.Website);
                dataRequest.Parameters.Add("twitter", publisherProfile.Twitter);
                dataRequest.Parameters.Add("facebook", publisherProfile.Facebook);
                dataRequest.Parameters.Add("youtube", publisherProfile.Youtube);
                dataRequest.Parameters.Add("snapChat", publisherProfile.SnapChat);
                // The profile picture goes under the "file" key alongside the text fields in the
                // same request.
                dataRequest.Parameters.Add("file", publisherProfile.ProfilePicture);

                // The response body is discarded; only IsSuccess decides the result.
                dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);

                return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// The session-expired flag is read only when the request failed; a successful request
        /// always reports it as false.
        /// </summary>
        public LoaderResponse<PublisherProfile> LoadPublisherProfile()
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.LoadPublisherProfileHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);

                var jObjectResponse = dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<PublisherProfile>(false, dataRequest.IsSessionExpired, null);

                // Whatever the parser builds from the body, including its handling of a missing or
                // partial profile, is returned as the success value.
                return new LoaderResponse<PublisherProfile>(true, false, publishChartLoaderParser.ParseLoadPublisherProfileResponse(jObjectResponse));
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<PublisherProfile>(false, false, null);
        }

        /// <summary>
        /// The parsed dictionary maps keys to lists of strings as built by the parser; on failure
        /// the value is null.
        /// </summary>
        public LoaderResponse<Dictionary<string, List<string>>> GetPublishChartCategories()
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.GetPublishChartCategoriesHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("appID", "dCVT-KSfhb_");

                var jObjectResponse = dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<Dictionary<string, List<string>>>(false, dataRequest.IsSessionExpired, null);

                return new LoaderResponse<Dictionary<string, List<string>>>(true, false, publishChartLoaderParser.ParseGetPublishChartCategoriesResponse(jObjectResponse));
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<Dictionary<string, List<string>>>(false, false, null);
        }

        /// <summary>
        /// The returned value is true only when the server's results.exists reads as "true" in any
        /// letter case.
        /// </summary>
        public LoaderResponse<bool> CheckIfNickNameExists(string nickName)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.CheckIfNickNameExistsHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("nickName", nickName);

                var jObjectResponse = dataRequest.Perform();

                // A missing body ends the call here with null instead of a LoaderResponse, so this
                // outcome must be handled separately from failure.
                if (jObjectResponse == null)
                    return null;

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);

                // Compares the text form, so a value whose text is "True" or "TRUE" counts as true
                // and any other text counts as false.
                var result = string.Equals(ConversionUtils.ToString(jObjectResponse["results"]["exists"]), "true", StringComparison.InvariantCultureIgnoreCase);

                return new LoaderResponse<bool>(true, false, result);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// The key is sent as given and the tag list comes from the parser; on failure the value is
        /// null.
        /// </summary>
        public LoaderResponse<List<string>> GetTags(string key)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.GetTagsHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("key", key);

                var jObjectResponse = dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<List<string>>(false, dataRequest.IsSessionExpired, null);

                return new LoaderResponse<List<string>>(true, false, publishChartLoaderParser.ParseGetTagsResponse(jObjectResponse));
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<List<string>>(false, false, null);
        }

        /// <summary>
        /// Mirrors PublishChart's result mapping, but on success the link slot carries the idea's
        /// Name rather than a value read from the server.
        /// </summary>
        public LoaderResponse_PublishChart UpdateIdea(UpdatePublishChartInfo updatedIdeaInfo)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.UpdateIdeaHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("appID", "dCVT-KSfhb_");
                // The idea is identified to the server by the model's Name, the same value
                // GetIdeaInfo and CanUpdateIdea send as ideaID.
                dataRequest.Parameters.Add("ideaID", updatedIdeaInfo.Name);
                dataRequest.Parameters.Add("ideaTitle", updatedIdeaInfo.Title);
                // Unlike publish, only the editable fields are resent; the chart files and interval
                // are not.
                dataRequest.Parameters.Add("ideaDescription", updatedIdeaInfo.Description);
                dataRequest.Parameters.Add("youtubeURL", updatedIdeaInfo.YoutubeVideoURL);
                dataRequest.Parameters.Add("relatedIdeaURL", updatedIdeaInfo.RelatedIdeaURL);
                // Same mapping as in publishing: lower-cased enum name, locked only for Private.
                dataRequest.Parameters.Add("accessType", updatedIdeaInfo.AccessType.ToString().ToLower());
                dataRequest.Parameters.Add("ideaIsLocked", updatedIdeaInfo.AccessType == AccessType.Private);
                dataRequest.Parameters.Add("categories", updatedIdeaInfo.Categories);
                dataRequest.Parameters.Add("lstRelatedTagIDs", updatedIdeaInfo.Tags);
                // What no code gives a value for is left to the server.
                dataRequest.Parameters.Add("lstRelatedSymbolIDs", new List<string>());
                dataRequest.Parameters.Add("ideaLinkedSubTitle", "");

                var jObjectResponse = dataRequest.Perform();

                // Session expiry is tested first for the same reason as in publishing, and the
                // related-URL error code is read the same way below.
                if (dataRequest.IsSessionExpired)
                    return new LoaderResponse_PublishChart(false, true, null, false);

                if (jObjectResponse == null || !dataRequest.IsSuccess)
                {
                    var isInvalidRelatedIdeaUrl = jObjectResponse != null && jObjectResponse["error"] != null && ConversionUtils.ToString(jObjectResponse["error"]).Equals("essTsRi", StringComparison.InvariantCultureIgnoreCase);
                    return new LoaderResponse_PublishChart(false, false, null, isInvalidRelatedIdeaUrl);
                }

                // Nothing is read from a successful body, so a success response without results
                // does not throw here.
                return new LoaderResponse_PublishChart(true, false, updatedIdeaInfo.Name, false);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse_PublishChart(false, false, null, false);
        }

        /// <summary>
        /// Reads results.canUpdate and treats only text equal to "true", ignoring case, as
        /// permission; any other text gives false.
        /// </summary>
        public LoaderResponse<bool> CanUpdateIdea(string ideaName)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.CanUpdateIdeaHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("ideaID", ideaName);

                var jObjectResponse = dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);

                // Unlike CheckIfNickNameExists, no null check guards the body here, so an absent
                // body on success throws and ends in the logged failure.
                var result = string.Equals(ConversionUtils.ToString(jObjectResponse["results"]["canUpdate"]), "true", StringComparison.InvariantCultureIgnoreCase);

                return new LoaderResponse<bool>(true, false, result);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// The parsed UpdatePublishChartInfo is the same type UpdateIdea takes, so a caller can
        /// load an idea, edit its fields and send it back.
        /// </summary>
        public LoaderResponse<UpdatePublishChartInfo> GetIdeaInfo(string ideaName)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.GetIdeaInfoHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("ideaID", ideaName);
                dataRequest.Parameters.Add("appID", "dCVT-KSfhb_");

                var jObjectResponse = dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<UpdatePublishChartInfo>(false, dataRequest.IsSessionExpired, null);

                return new LoaderResponse<UpdatePublishChartInfo>(true, false, publishChartLoaderParser.ParseGetIdeaInfoResponse(jObjectResponse));
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<UpdatePublishChartInfo>(false, false, null);
        }

        /// <summary>
        /// This call sends the idea under the "id" key, where the other idea calls use "ideaID";
        /// only IsSuccess decides the result, and the body is ignored.
        /// </summary>
        public LoaderResponse<bool> DeleteIdea(string ideaName)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.MethodName = publishChartLoaderHttpRequests.DeleteIdeaHttpRequest;

                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("id", ideaName);

                dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);

                return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return new LoaderResponse<bool>(false, false, false);
        }
    }
}
