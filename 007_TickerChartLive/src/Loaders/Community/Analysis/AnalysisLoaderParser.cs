/*
 * Turns deserialized community-analysis responses into the app's own models: analysis items,
 * analysts, notifications, publisher profiles and comment threads. Each public list parser runs
 * its array through ParseAnalysisInfoResponse and keeps only items that come back non-null. An
 * item is dropped when its company cannot be resolved through MarketsInfoService or when its
 * result type is not recognised. Notifications reuse the same item parser for their embedded
 * analysis, and comments are grouped by nesting level into a SortedDictionary. The class holds no
 * state, so its methods can be called in any order.
 */
using Common;
using Common.Market;
using TickerChartLive.Loaders.Community.Analysis.Response;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using System;
using System.Collections.Generic;

namespace TickerChartLive.Loaders.Community.Analysis
{
    /// <summary>
    /// Stateless mapper: every method builds new model objects from its input and changes neither
    /// the input nor any shared field.
    /// </summary>
    public class AnalysisLoaderParser
    {
        #region Public Methods

        /// <summary>
        /// Parse the <see cref="MarketAnalysisResponse"/> from JSON to
        /// a list of <see cref="AnalysisInfo"/>
        /// </summary>
        /// <param name="myAnalysisResponse">
        /// Array of <see cref="AnalysisInfoResponse"/>
        /// </param>
        /// <returns></returns>
        public List<AnalysisInfo> ParseMyAnalysisResponse(AnalysisInfoResponse[] myAnalysisResponse)
        {
            // The result keeps the input order, minus the items the item parser rejects; three
            // input items with one unresolvable company give a list of two.
            List<AnalysisInfo> marketAnalysis = new List<AnalysisInfo>();

            // Reads Length with no null check, so the array must be non-null here; an empty array
            // gives an empty list.
            for (int i = 0; i < myAnalysisResponse.Length; i++)
            {
                AnalysisInfo analysisInfo = ParseAnalysisInfoResponse(myAnalysisResponse[i]);
                if (analysisInfo != null)
                {
                    marketAnalysis.Add(analysisInfo);
                }
            }

            return marketAnalysis;
        }

        /// <summary>
        /// Yields one AnalystInfo per response element, in the same order, copying only Name and
        /// NickName; no element is filtered out.
        /// </summary>
        public List<AnalystInfo> ParseAnalystList(MarketAnalystsInfoResponse[] responseAnalysts)
        {
            List<AnalystInfo> publishers = new List<AnalystInfo>();

            // Each element is dereferenced directly, so the array and all of its elements must be
            // non-null.
            for (int index = 0; index < responseAnalysts.Length; index++)
            {
                AnalystInfo analystInfo = new AnalystInfo();
                analystInfo.Name = responseAnalysts[index].Name;
                analystInfo.NickName = responseAnalysts[index].NickName;
                publishers.Add(analystInfo);
            }

            return publishers;
        }

        /// <summary>
        /// Parse the <see cref="CompanyAnalysisResponse"/> from JSON to
        /// a list of <see cref="AnalysisInfo"/>
        /// </summary>
        /// <param name="companyAnalysisResponse">
        /// Array of <see cref="AnalysisInfoResponse"/>
        /// </param>
        /// <returns></returns>
        public List<AnalysisInfo> ParseCompanyAnalysis(AnalysisInfoResponse[] companyAnalysisResponse)
        {
            List<AnalysisInfo> companyAnalysis = new List<AnalysisInfo>();

            // A null or empty array gives an empty list rather than null, so callers can enumerate
            // the result without checking it.
            if (companyAnalysisResponse != null && companyAnalysisResponse.Length > 0)
            {
                for (int index = 0; index < companyAnalysisResponse.Length; index++)
                {
                    AnalysisInfoResponse analysisInfoResponse = companyAnalysisResponse[index];
                    AnalysisInfo analysisInfo = ParseAnalysisInfoResponse(analysisInfoResponse);
                    if (analysisInfo != null)
                    {
                        companyAnalysis.Add(analysisInfo);
                    }
                }
            }

            return companyAnalysis;
        }


        /// <summary>
        /// Parse the <see cref="MarketAnalysisResponse"/> from JSON to
        /// a list of <see cref="AnalysisInfo"/>
        /// </summary>
        /// <param name="marketAnalysisResponse">
        /// Array of <see cref="AnalysisInfoResponse"/>
        /// </param>
        /// <returns></returns>
        public List<AnalysisInfo> ParseAnalysisSearchResponse(AnalysisInfoResponse[] marketAnalysisResponse)
        {
            List<AnalysisInfo> analysisResult = new List<AnalysisInfo>();

            // Same filtering as the company parser: a null or empty array gives an empty list, and
            // rejected items are left out while order is kept.
            if (marketAnalysisResponse != null && marketAnalysisResponse.Length > 0)
            {
                for (int index = 0; index < marketAnalysisResponse.Length; index++)
                {
                    AnalysisInfoResponse analysisInfoResponse = marketAnalysisResponse[index];
                    AnalysisInfo analysisInfo = ParseAnalysisInfoResponse(analysisInfoResponse);
                    if (analysisInfo != null)
                    {
                        analysisResult.Add(analysisInfo);
                    }
                }
            }

            return analysisResult;
        }

        /// <summary>
        /// Parse the <see cref="AnalysisInfoResponse[]"/> from JSON to
        /// a list of <see cref="AnalysisInfo"/>
        /// </summary>
        /// <param name="feedsResponse">
        /// Array of <see cref="AnalysisInfoResponse"/>
        /// </param>
        /// <returns></returns>
        public List<AnalysisInfo> ParseAnalysisFeedResponse(AnalysisInfoResponse[] feedsResponse)
        {
            List<AnalysisInfo> analysisFeeds = new List<AnalysisInfo>();

            // Feed items go through the same per-item rules, so a feed entry whose company is
            // unknown to the markets service is silently left out.
            if (feedsResponse != null && feedsResponse.Length > 0)
            {
                for (int index = 0; index < feedsResponse.Length; index++)
                {
                    AnalysisInfoResponse analysisInfoResponse = feedsResponse[index];
                    AnalysisInfo analysisInfo = ParseAnalysisInfoResponse(analysisInfoResponse);
                    if (analysisInfo != null)
                    {
                        analysisFeeds.Add(analysisInfo);
                    }
                }
            }

            return analysisFeeds;
        }

        /// <summary>
        /// Parse the array of <see cref="AnalysisNotificationInfoResponse"/> from JSON to
        /// a dictionary of <see cref="AnalysisNotificationInfo"/>
        /// </summary>
        /// <param name="notificationsResponse">
        /// Array of <see cref="AnalysisNotificationInfoResponse"/>
        /// </param>
        /// <returns></returns>
        public Dictionary<string, AnalysisNotificationInfo> ParseAnalysisNotificationResponse(AnalysisNotificationInfoResponse[] notificationsResponse)
        {
            // Notifications are keyed by their Identifier, so callers can look a notification up
            // directly by id.
            Dictionary<string, AnalysisNotificationInfo> notifications = new Dictionary<string, AnalysisNotificationInfo>();
            if (notificationsResponse != null && notificationsResponse.Length > 0)
            {
                for (int index = 0; index < notificationsResponse.Length; index++)
                {
                    AnalysisNotificationInfoResponse analysisNotificationInfoResponse = notificationsResponse[index];

                    // Initialize the list item structure
                    AnalysisNotificationInfo analysisNotification = new AnalysisNotificationInfo();
                    analysisNotification.Identifier = analysisNotificationInfoResponse.Identifier;
                    analysisNotification.AvatarURL = analysisNotificationInfoResponse.Avatar;
                    // The text must match a month/day/year pattern with no leading zeros and a
                    // 12-hour clock followed by an AM/PM designator.
                    analysisNotification.CreatedAt = ConversionUtils.ParseExactToDateTime(analysisNotificationInfoResponse.Created, "M/d/yyyy h:mm:ss tt");
                    analysisNotification.AuthorNickName = analysisNotificationInfoResponse.NickName;
                    analysisNotification.AuthorName = analysisNotificationInfoResponse.ProfileName;

                    // The type is lowercased before comparison, so any casing of the four known
                    // names matches; NotificationType must be non-null for ToLower to run.
                    string notificationType = analysisNotificationInfoResponse.NotificationType.ToLower();
                    if (notificationType == "ideafollow")
                    {
                        analysisNotification.AnalysisNotificationType = AnalysisNotificationType.IdeaFollow;
                    }
                    else if (notificationType == "idealike")
                    {
                        analysisNotification.AnalysisNotificationType = AnalysisNotificationType.IdeaLike;
                    }
                    else if (notificationType == "ideacomment")
                    {
                        analysisNotification.AnalysisNotificationType = AnalysisNotificationType.IdeaComment;
                    }
                    else if (notificationType == "userfollow")
                    {
                        analysisNotification.AnalysisNotificationType = AnalysisNotificationType.UserFollow;
                    }
                    else
                    {
                        // A notification with any other type is skipped completely: it is not
                        // added to the dictionary, and the read flag and user type are never
                        // mapped for it.
                        continue;
                    }

                    analysisNotification.Read = analysisNotificationInfoResponse.Read;

                    // User type is also lowercased here, unlike in ParseAnalysisInfoResponse; a
                    // value other than analyst or user leaves UserType at its default.
                    string userType = analysisNotificationInfoResponse.UserType.ToLower();
                    if (userType == "analyst")
                    {
                        analysisNotification.UserType = UserType.Analyst;
                    }
                    else if (userType == "user")
                    {
                        analysisNotification.UserType = UserType.User;
                    }

                    // The embedded analysis goes through the same item parser, which can return
                    // null; the notification is still kept, with a null AnalysisInfo.
                    if (analysisNotificationInfoResponse.AnalysisInfo != null)
                    {
                        analysisNotification.AnalysisInfo = ParseAnalysisInfoResponse(analysisNotificationInfoResponse.AnalysisInfo);
                    }

                    // Dictionary.Add throws ArgumentException if another notification in the array
                    // has already added the same Identifier.
                    notifications.Add(analysisNotification.Identifier, analysisNotification);
                }
            }

            return notifications;
        }

        /// <summary>
        /// Parse <see cref="AuthorProfileInfoResponse"/> from JSON to
        /// a <see cref="PublisherProfile"/>
        /// </summary>
        /// <param name="profileResponse"></param>
        /// <returns></returns>
        public PublisherProfile ParsePublisherProfileResponse(AuthorProfileInfoResponse profileResponse)
        {
            // Initialize the list item structure
            PublisherProfile publisherProfile = new PublisherProfile();
            // Plain field copy with a few renames: Bio becomes Experiences, Topics becomes
            // NumberOfIdeas and Avatar becomes ProfilePictureUrl; profileResponse must be
            // non-null.
            publisherProfile.Identifier = profileResponse.Identifier;
            publisherProfile.NickName = profileResponse.NickName;
            publisherProfile.Name = profileResponse.Name;
            publisherProfile.Experiences = profileResponse.Bio;
            publisherProfile.NumberOfFollowers = profileResponse.Followers;
            publisherProfile.NumberOfIdeas = profileResponse.Topics;
            publisherProfile.ReputationPoints = profileResponse.ReputationPoints;
            publisherProfile.Following = profileResponse.Following;
            publisherProfile.Website = profileResponse.Website;
            publisherProfile.Email = profileResponse.Email;
            publisherProfile.Mobile = profileResponse.Mobile;
            publisherProfile.Twitter = profileResponse.Twitter;
            publisherProfile.Facebook = profileResponse.Facebook;
            publisherProfile.Youtube = profileResponse.Youtube;
            publisherProfile.SnapChat = profileResponse.Snapchat;
            publisherProfile.ProfilePictureUrl = profileResponse.Avatar;

            return publisherProfile;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Parse <see cref="AnalysisInfoResponse"/> to
        /// a <see cref="AnalysisInfo"/>
        /// </summary>
        /// <param name="analysisInfoResponse"></param>
        /// <returns></returns>
        private AnalysisInfo ParseAnalysisInfoResponse(AnalysisInfoResponse analysisInfoResponse)
        {
            // Initialize the list item structure
            AnalysisInfo analysisInfo = new AnalysisInfo();

            // A null, empty or unrecognised access type leaves AccessType at its default and does
            // not reject the item.
            string accessType = analysisInfoResponse.AccessType;
            if (!string.IsNullOrEmpty(accessType))
            {
                switch (accessType.ToLower())
                {
                    case "public":
                        analysisInfo.AccessType = AnalysisAccessType.Public;
                        break;
                    case "private":
                        analysisInfo.AccessType = AnalysisAccessType.Private;
                        break;
                    // Only the access type is lenient this way; an unknown result type further
                    // down rejects the whole item.
                    default:
                        break;
                }
            }

            analysisInfo.AvatarURL = analysisInfoResponse.Avatar;
            analysisInfo.ChartFileUrl = analysisInfoResponse.ChartFileUrl;
            analysisInfo.NumberOfComments = analysisInfoResponse.Comments;

            // The top-level CompanyID string takes precedence; the nested CompanyInfo object is
            // consulted only when that string is null or empty.
            PublishedIdeaCompanyInfo publishedCompanyInfo = null;
            if (!string.IsNullOrEmpty(analysisInfoResponse.CompanyID))
            {
                publishedCompanyInfo = GetAnalysisCompanyInfo(analysisInfoResponse.CompanyID);
            }
            else
            {
                if (analysisInfoResponse.CompanyInfo != null)
                {
                    publishedCompanyInfo = GetAnalysisCompanyInfo(analysisInfoResponse.CompanyInfo.CompanyID);
                }
            }

            // An item whose company the markets service cannot resolve is rejected here, before
            // any further fields are read, and every caller then drops it.
            if (publishedCompanyInfo == null)
            {
                return null;
            }

            analysisInfo.CompanyInfo = publishedCompanyInfo;
            // Uses the same month/day/year 12-hour date format as notifications and comments.
            analysisInfo.CreatedAt = ConversionUtils.ParseExactToDateTime(analysisInfoResponse.Created, "M/d/yyyy h:mm:ss tt");
            analysisInfo.Description = analysisInfoResponse.Description;
            analysisInfo.Followed = analysisInfoResponse.Followed;
            analysisInfo.NumberOfFollowers = analysisInfoResponse.Followers;
            analysisInfo.Liked = analysisInfoResponse.Liked;
            analysisInfo.NumberOfLikes = analysisInfoResponse.Likes;
            analysisInfo.Name = analysisInfoResponse.Name;
            analysisInfo.AuthorNickName = analysisInfoResponse.NickName;
            analysisInfo.AuthorName = analysisInfoResponse.ProfileName;

            string resultType = analysisInfoResponse.ResultType;

            // A null or empty result type leaves ResultType at its default and keeps the item;
            // only a non-empty value outside the two known names rejects it.
            if (!string.IsNullOrEmpty(resultType))
            {
                switch (resultType.ToLower())
                {
                    case "idea":
                        analysisInfo.ResultType = AnalysisResultType.Idea;
                        break;
                    case "ideaupdate":
                        analysisInfo.ResultType = AnalysisResultType.IdeaUpdates;
                        break;
                    default:
                        // Returning null here discards the partly filled object, so an analysis
                        // with an unrecognised result type never reaches any list or notification.
                        return null;
                }
            }

            analysisInfo.ThumbnailURL = analysisInfoResponse.Thumbnail;
            analysisInfo.FullSizeThumbnailURL = analysisInfoResponse.ThumbnailFull;
            analysisInfo.Title = analysisInfoResponse.Title;
            analysisInfo.UnRead = analysisInfoResponse.UnRead;
            analysisInfo.UpdateText = analysisInfoResponse.UpdatedText;
            analysisInfo.URL = analysisInfoResponse.Url;

            string intervalName = analysisInfoResponse.IntervalName;
            string intervalRepeat = analysisInfoResponse.IntervalRepeat;
            // Name and repeat are converted together; when the mapper reports failure, Interval
            // and IntervalRepeat both keep their defaults and the item is still returned.
            if (IntervalPeriodMapper.TryParseIntervalForAnalysis(intervalName, intervalRepeat, out TickerChartLive_Properties.EnumIntervals analysisInterval, out int period))
            {
                analysisInfo.Interval = analysisInterval;
                analysisInfo.IntervalRepeat = period;
            }

            string userType = analysisInfoResponse.UserType;
            if (!string.IsNullOrEmpty(userType))
            {
                // Matched exactly as received, with no lowercasing, so only lowercase analyst or
                // user set UserType; any other value leaves it at its default.
                switch (userType)
                {
                    case "analyst":
                        analysisInfo.UserType = UserType.Analyst;
                        break;
                    case "user":
                        analysisInfo.UserType = UserType.User;
                        break;
                    default:
                        break;
                }
            }

            analysisInfo.VideoURL = analysisInfoResponse.VideoUrl;
            analysisInfo.NumberOfViews = analysisInfoResponse.Views;

            return analysisInfo;
        }

        /// <summary>
        /// Parse <see cref="AnalysisCommentsResponse"/> from JSON to
        /// a <see cref="AnalysisCommentsDetails"/>
        /// </summary>
        /// <param name="commentsPesponse"></param>
        /// <returns></returns>
        public AnalysisCommentsDetails ParseAnalysisCommentsResponse(AnalysisCommentsResponse commentsPesponse)
        {
            // Outer key is the comment's nesting level and inner key is its Identifier;
            // SortedDictionary makes enumeration run from the lowest level up, whatever order the
            // comments arrive in.
            SortedDictionary<int, Dictionary<string, AnalysisCommentInfo>> allComments = new SortedDictionary<int, Dictionary<string, AnalysisCommentInfo>>();
            for (int i = 0; i < commentsPesponse.Comments.Length; i++)
            {
                AnalysisCommentResponse commmentResponse = commentsPesponse.Comments[i];
                if (commmentResponse != null)
                {
                    AnalysisCommentInfo commentInfo = ParseCommentObjectResponse(commmentResponse);
                    // Worked example: comments A at level 0, B at level 1 and C at level 0 give
                    // {0: {A, C}, 1: {B}}; null entries in the array are skipped before this
                    // point.
                    if (!allComments.ContainsKey(commentInfo.Level))
                    {
                        Dictionary<string, AnalysisCommentInfo> newLevelComments = new Dictionary<string, AnalysisCommentInfo>();
                        newLevelComments.Add(commentInfo.Identifier, commentInfo);
                        allComments.Add(commentInfo.Level, newLevelComments);
                    }
                    else
                    {
                        // the key exists
                        Dictionary<string, AnalysisCommentInfo> existingLevel = allComments[commentInfo.Level];
                        // A repeated Identifier within a level keeps the first comment and ignores
                        // later ones. The write-back below only stores the same dictionary
                        // reference again.
                        if (!existingLevel.ContainsKey(commentInfo.Identifier))
                        {
                            existingLevel.Add(commentInfo.Identifier, commentInfo);
                        }
                        // update the dictionary
                        allComments[commentInfo.Level] = existingLevel;
                    }
                }
            }
            // The sorted, level-grouped dictionary is handed to AnalysisCommentsDetails as is;
            // commentsPesponse and its Comments array must be non-null for the loop above.
            AnalysisCommentsDetails analysisCommentsDetails = new AnalysisCommentsDetails(allComments);
            return analysisCommentsDetails;
        }

        /// <summary>
        /// Parse <see cref="AnalysisCommentResponse"/> from JSON to
        /// <see cref="AnalysisCommentInfo"/>
        /// </summary>
        /// <param name="commentResponse"></param>
        /// <returns></returns>
        public AnalysisCommentInfo ParseCommentObjectResponse(AnalysisCommentResponse commentResponse)
        {
            AnalysisCommentInfo analysisCommentInfo = new AnalysisCommentInfo();

            analysisCommentInfo.AvatarURL = commentResponse.AvatarURL;
            analysisCommentInfo.Text = commentResponse.Comment;
            // Comment timestamps use the same month/day/year 12-hour format as analyses and
            // notifications.
            analysisCommentInfo.CreatedAt = ConversionUtils.ParseExactToDateTime(commentResponse.CreatedAt, "M/d/yyyy h:mm:ss tt");
            analysisCommentInfo.Identifier = commentResponse.Identifier;
            analysisCommentInfo.Level = commentResponse.Level;
            analysisCommentInfo.AuthorName = commentResponse.AuthorName;
            analysisCommentInfo.AuthorNickName = commentResponse.AuthorNickName;
            analysisCommentInfo.ParentIdentifier = commentResponse.ParentIdentifier;
            analysisCommentInfo.UpVotes = commentResponse.UpVotes;
            // The flags arrive as strings. A case-insensitive "true" gives true, so "TRUE" is
            // true, while "1", "yes", null or empty all give false.
            analysisCommentInfo.UpVoted = !string.IsNullOrEmpty(commentResponse.UpVoted) && commentResponse.UpVoted.Equals("true", StringComparison.OrdinalIgnoreCase);
            analysisCommentInfo.IsDeleted = !string.IsNullOrEmpty(commentResponse.IsDeleted) && commentResponse.IsDeleted.Equals("true", StringComparison.OrdinalIgnoreCase);

            string userType = commentResponse.UserType;

            // Unlike the other parsers, this match expects capitalised Analyst or User; any other
            // value, including null, leaves UserType at its default.
            switch (userType)
            {
                case "Analyst":
                    analysisCommentInfo.UserType = UserType.Analyst;
                    break;
                case "User":
                    analysisCommentInfo.UserType = UserType.User;
                    break;
            }

            // When the author name is empty, both name and nickname are replaced with
            // PublishChartService.PublisherProfileNickName, overwriting any nickname the response
            // carried.
            if (string.IsNullOrEmpty(analysisCommentInfo.AuthorName))
            {
                analysisCommentInfo.AuthorName = analysisCommentInfo.AuthorNickName = PublishChartService.PublisherProfileNickName;
            }

            return analysisCommentInfo;
        }

        /// <summary>
        /// gets an analysis' company info given its id
        /// </summary>
        /// <param name="companyID">
        /// the analysis' company id
        /// </param>
        /// <returns>
        /// <see cref="PublishedIdeaCompanyInfo"/> if found; otherwise null
        /// </returns>
        private PublishedIdeaCompanyInfo GetAnalysisCompanyInfo(string companyID)
        {
            // Lookup goes through the MarketsInfoService singleton, so the result depends on which
            // companies that service currently holds.
            CompanyRowInfo companyinfo = Services.Markets.MarketsInfoService.Instance.GetCompanyInfoById(companyID);
            // A plain reference check: CompanyRowInfo has no overloaded == operator.
            if (companyinfo == null)
                return null;

            // Copies id, symbol, English name and Arabic name into a new object, so the returned
            // value shares no reference with the market row.
            PublishedIdeaCompanyInfo companyInfo = new PublishedIdeaCompanyInfo();
            companyInfo.CompanyId = companyinfo.CompanyID;
            companyInfo.Symbol = companyinfo.Symbol;
            companyInfo.Name = companyinfo.Name;
            companyInfo.ArabicName = companyinfo.ArabicName;

            return companyInfo;
        }
        #endregion
    }
}
