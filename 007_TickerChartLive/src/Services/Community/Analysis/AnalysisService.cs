/*
 * Gives the application one lazily created entry point for community analysis: the list of
 * analysts, feeds, the user's own analysis, comments, likes, follows, notifications and opening
 * shared charts. A single AnalysisLoader makes every server request and is shared with two
 * handlers, one for today's analysis and one for notifications. Most request methods hand the
 * loader call to a thread-pool thread through a delegate's BeginInvoke. Results then go either to
 * the caller's callback, posted through MainForm.BeginInvoke to the UI thread, or to the
 * registered subscriber lists, which are called on the worker thread itself. The notification
 * handler keeps notifications sorted newest first and tracks their read state after the server
 * confirms it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Common;
using Common.Market;
using System;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Services.Markets;
using TickerChartLive.Loaders.Community.Analysis;
using TickerChartLive.Views.Dialogs.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Views.Screens.ChartCenter;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Services.Community.Analysis
{
    /// <summary>
    /// Reached only through Instance. The private constructor creates the loader and both handlers,
    /// and every other member reads or delegates to that shared state.
    /// </summary>
    public class AnalysisService
    {
        private int analysisCommentsMaximumLevel;
        /// <summary>
        /// Comment limits for callers, namely the nesting depth and the text length. Only the
        /// constructor sets them, to 4, 500 and 4, and nothing in this class checks comment text
        /// against them.
        /// </summary>
        public int AnalysisCommentsMaximumLevel
        {
            get { return analysisCommentsMaximumLevel; }
            private set { analysisCommentsMaximumLevel = value; }
        }
        private int analysisCommentMaximumLength;
        public int AnalysisCommentMaximumLength
        {
            get { return analysisCommentMaximumLength; }
            private set { analysisCommentMaximumLength = value; }
        }
        private int analysisCommentMinimumLength;
        public int AnalysisCommentMinimumLength
        {
            get { return analysisCommentMinimumLength; }
            private set { analysisCommentMinimumLength = value; }
        }

        /// <summary>
        /// One loader serves this class and both handlers, so every analysis request goes through
        /// the same object.
        /// </summary>
        private AnalysisLoader analysisLoader;

        private static AnalysisService instance;
        /// <summary>
        /// The instance is built on first read, and the constructor runs once for it. Call Init
        /// afterwards to reset the handlers' state.
        /// </summary>
        public static AnalysisService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AnalysisService();
                }
                return instance;
            }
        }

        private AnalysisServiceNotificationHandler 
            analysisNotificationsHandler;

        private AnalysisServiceTodayAnalysisHandler 
            analysisTodayAnalysisHandler;

        /// <summary>
        /// The handler swaps in a new list on Init and on every successful refresh, so a reference
        /// kept from an earlier read shows the old notifications. Read this property again after a
        /// refresh.
        /// </summary>
        public List<AnalysisNotificationInfo> LstAnalysisNotifications
        {
            get
            {
                return analysisNotificationsHandler.LstAnalysisNotifications;
            }
        }

        /// <summary>
        /// Receives analysis state changes. Each subscriber here is also registered with the
        /// today-analysis handler.
        /// </summary>
        private List<IAnalysisSubscriber> subscribers;
        private List<IMyAnalysisSubscriber> myAnalysisSubscribers;
        private List<IAnalysisFeedSubscriber> analysisFeedSubscribers;
        /// <summary>
        /// The loader has to exist before the two handlers, because each one keeps the loader it is
        /// given.
        /// </summary>
        private AnalysisService()
        {
            AnalysisCommentsMaximumLevel = 4;
            AnalysisCommentMaximumLength = 500;
            AnalysisCommentMinimumLength = 4;

            subscribers = new List<IAnalysisSubscriber>();
            myAnalysisSubscribers = new List<IMyAnalysisSubscriber>();
            analysisFeedSubscribers = new List<IAnalysisFeedSubscriber>();

            analysisLoader = new AnalysisLoader();

            analysisTodayAnalysisHandler =
                new AnalysisServiceTodayAnalysisHandler(analysisLoader);

            analysisNotificationsHandler =
                new AnalysisServiceNotificationHandler(analysisLoader);
        }

        /// <summary>
        /// The notification handler's Init replaces its list with an empty one, so notifications
        /// already loaded are dropped without any subscriber being told.
        /// </summary>
        public void Init()
        {
            analysisTodayAnalysisHandler.Init();
            analysisNotificationsHandler.Init();
        }

        /// <summary>
        /// The notification handler reloads from the server on the calling thread, so this blocks
        /// until that request ends.
        /// </summary>
        public void HandleRefreshWorkSpace()
        {
            analysisTodayAnalysisHandler.HandleRefreshWorkSpace();
            analysisNotificationsHandler.HandleRefreshWorkSpace();
        }

        /// <summary>
        /// Runs synchronously, with no thread of its own. Subscribers get the start,
        /// per-notification and completed calls on the caller's thread.
        /// </summary>
        public void RefreshAnalysisNotifications()
        {
            analysisNotificationsHandler.RefreshAnalysisNotifications();
        }

        public void HandleMDIClosing()
        {
            analysisTodayAnalysisHandler.WriteAnalysisToFile();
        }

        public string GetCompanyLastAnalysisTitle(string symbol)
        {
            return analysisTodayAnalysisHandler.
                GetCompanyLastAnalysisTitle(symbol);
        }

        public void MarkCompanyAnalysisAsViewed(string symbol)
        {
            analysisTodayAnalysisHandler.
                MarkCompanyAnalysisAsViewed(symbol);
        }

        public NewsStatus GetCompanyAnalysisStatusForMarketWatch(string symbol)
        {
            return analysisTodayAnalysisHandler.
                GetCompanyAnalysisStatusForMarketWatch(symbol);   
        }

        public void MarkAllNotificationsAsRead()
        {
            analysisNotificationsHandler.MarkNotificationsAsRead();
        }

        public string GetUnreadNotificationCountAsString()
        {
            return analysisNotificationsHandler.
                GetUnreadNotificationCountAsString();
        }

        /// <summary>
        /// The topic and payload are not read. Any update triggers a full reload of the
        /// notifications on the pushing thread.
        /// </summary>
        public void PushRealTimeUserAnalysis(string topic, StreamHub.JSONPayload update)
        {
            analysisNotificationsHandler.
                PushRealTimeUserAnalysis(topic, update);
        }

        public void PushRealTimeAnalysis(string topic, StreamHub.JSONPayload update)
        {
            analysisTodayAnalysisHandler.
                PushRealTimeAnalysis(topic, update);
        }

        /// <summary>
        /// Returns null when MarketsInfoService does not know the symbol. Otherwise it builds the
        /// name in the current language plus the market symbol in brackets. For example, the name
        /// "Acme" with SymbolWithoutAbrv "ACM" gives "Acme (ACM)". The name comes from the
        /// analysis, while the bracketed symbol comes from the looked-up company.
        /// </summary>
        public string GetAnalysisSymbolFormatted(AnalysisInfo analysisInfo)
        {
            var companyInfo =
                Markets.MarketsInfoService.Instance.GetCompanyInfo(analysisInfo.CompanyInfo.Symbol);

            if (companyInfo == null)
            {
                return null;
            }

            var symbol = (GlobalFlags.IsArabic) ?
                analysisInfo.CompanyInfo.ArabicName: analysisInfo.CompanyInfo.Name;

            symbol += string.Format(" ({0})", companyInfo.SymbolWithoutAbrv);

            // When the UI is Arabic, this keeps the name and the bracketed symbol in right-to-left
            // order.
            symbol = TextUtils.
                InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, symbol);

            return symbol;
        }

        #region Get Analysts List

        public delegate void DelegateFillAnalystsCallBack(List<AnalystInfo> lstAnalysts);

        private delegate void DelegateGetAnalystsListOnNewThread(
            string marketId,
            DelegateFillAnalystsCallBack callBack);

        /// <summary>
        /// Returns at once. The request runs on a thread-pool thread, and the callback later runs
        /// on the UI thread.
        /// </summary>
        public void GetAnalystsList(
            string marketId,
            DelegateFillAnalystsCallBack callBack)
        {
            // A delegate's BeginInvoke queues the call on the thread pool. The two nulls mean
            // there is no completion callback and no state object.
            new DelegateGetAnalystsListOnNewThread(GetAnalystsListOnNewThread).
                BeginInvoke(
                marketId,
                callBack,
                null,
                null);
        }

        private void GetAnalystsListOnNewThread(
            string marketId,
            DelegateFillAnalystsCallBack callBack)
        {
            // Starting with an empty list means a failed request still reaches the callback, as an
            // empty list instead of null.
            var lstAnalysts = new List<AnalystInfo>();

            var response = analysisLoader.GetAnalystsByMarketId(marketId);

            if (response.IsSuccess)
            {
                lstAnalysts = response.Data;
            }
            // The list is wrapped in an object array so that it is passed as the callback's single
            // argument. MainForm.BeginInvoke runs the callback on the UI thread.
            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { lstAnalysts });
        }
        #endregion

        #region Get Analysis Feed

        private delegate void DelegateRefreshAnalysisFeedOnNewThread(int pageNumber);

        /// <summary>
        /// The feed subscribers hear the start on the calling thread before the request is queued.
        /// The refreshed list reaches them later from the worker thread.
        /// </summary>
        public void RefreshAnalysisFeed(int pageNumber = 1)
        {
            HandleStartRefreshingAnalysisFeed();

            new DelegateRefreshAnalysisFeedOnNewThread(RefreshAnalysisFeedOnNewThread).
                BeginInvoke(
                pageNumber,
                null,
                null);
        }

        private void RefreshAnalysisFeedOnNewThread(int pageNumber)
        {
            var lstAnalysisFeed = new List<AnalysisInfo>();

            var response = analysisLoader.AnalysisFeed(pageNumber);

            if (response.IsSuccess)
            {
                lstAnalysisFeed = response.Data;
            }

            // This runs on the worker thread and is not marshalled, so feed subscribers that touch
            // controls have to switch to the UI thread themselves.
            HandleAnalysisFeedRefreshed(lstAnalysisFeed);
        }
        #endregion

        #region Get Market analysis
        public delegate void DelegateGetAnalysisSearchCallBack(List<AnalysisInfo> lstAnalysis);

        private delegate void DelegateGetMarketAnalysisOnNewThread(string marketId,
            string orderBy,
            int pageNumber,
            DelegateGetAnalysisSearchCallBack callBack);

        /// <summary>
        /// The market ID, sort order and page are passed to the loader unchanged. A failed request
        /// gives the callback an empty list on the UI thread.
        /// </summary>
        public void GetMarketAnalysis(
            string marketId,
            string orderBy,
            int pageNumber,
            DelegateGetAnalysisSearchCallBack callBack)
        {
            new DelegateGetMarketAnalysisOnNewThread(GetMarketAnalysisOnNewThread).
                BeginInvoke(marketId,
                    orderBy,
                    pageNumber,
                    callBack,
                    null,
                    null);
        }

        private void GetMarketAnalysisOnNewThread(string marketId,
            string orderBy,
            int pageNumber,
            DelegateGetAnalysisSearchCallBack callBack)
        {
            var lst = new List<AnalysisInfo>();

            var response = analysisLoader.MarketAnalysis(marketId,
                orderBy,
                pageNumber);

            if (response.IsSuccess)
            {
                lst = response.Data;
            }

            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { lst });
        }
        #endregion

        #region Get Analyst analysis

        public delegate void DelegateAnalysisByAnalystCallBack(
            List<AnalysisInfo> lstAnalysis);

        private delegate void DelegateGetAnalystAnalysisOnNewThread(string analystID,
            string orderBy,
            int pageNumber,
            DelegateAnalysisByAnalystCallBack callBack);

        /// <summary>
        /// This works the same way as GetMarketAnalysis, but the request is keyed by analyst ID
        /// instead of market ID.
        /// </summary>
        public void GetAnalystAnalysis(
            string analystID,
            string orderBy,
            int pageNumber,
            DelegateAnalysisByAnalystCallBack callBack)
        {
            new DelegateGetAnalystAnalysisOnNewThread(GetAnalystAnalysisOnNewThread).
                BeginInvoke(analystID,
                    orderBy,
                    pageNumber,
                    callBack,
                    null,
                    null);
        }

        private void GetAnalystAnalysisOnNewThread(string analystID,
            string orderBy,
            int pageNumber,
            DelegateAnalysisByAnalystCallBack callBack)
        {
            var lst = new List<AnalysisInfo>();

            var response = analysisLoader.AnalystAnalysis(analystID,
                orderBy,
                pageNumber);

            if (response.IsSuccess)
            {
                lst = response.Data;
            }

            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { lst });
        }
        #endregion

        #region Refresh My Analysis

        private delegate void DelegateRefreshMyAnalysisOnNewThread(int pageNumber);

        /// <summary>
        /// This mirrors RefreshAnalysisFeed. The start notice goes out on the calling thread, and
        /// the result goes to the my-analysis subscribers from the worker thread.
        /// </summary>
        public void RefreshMyAnalysis(int pageNumber = 1)
        {
            HandleStartRefreshingMyAnalysis();

            new DelegateRefreshMyAnalysisOnNewThread(RefreshMyAnalysisOnNewThread).
                BeginInvoke(
                pageNumber,
                null,
                null);
        }

        private void RefreshMyAnalysisOnNewThread(int pageNumber)
        {
            var lstMyAnalysis = new List<AnalysisInfo>();

            var response = analysisLoader.MyAnalysis(pageNumber);

            if (response.IsSuccess)
            {
                lstMyAnalysis = response.Data;
            }
            // Subscribers are called on the worker thread. A failed request hands them an empty
            // list.
            HandleMyAnalysisRefreshed(lstMyAnalysis);
        }
        #endregion

        #region Load Company Analysis

        public delegate void DelegateGetCompanyAnalysisCallBack(List<AnalysisInfo> lstAnalysis);

        private delegate void DelegateGetCompanyAnalysisOnNewThread(
            string companyId,
            string orderBy,
            int pageNumber,
            DelegateGetCompanyAnalysisCallBack callBack);

        /// <summary>
        /// The loader request runs right here on the calling thread and blocks it. Only the
        /// callback is posted to the UI thread, so it runs after this method returns, even when the
        /// caller is the UI thread.
        /// </summary>
        public void GetCompanyAnalysisOnNewThread(
            string companyId,
            string orderBy,
            int pageNumber,
            DelegateGetCompanyAnalysisCallBack callBack)
        {
            var lstAnalysis = new List<AnalysisInfo>();

            var response = analysisLoader.GetCompanyAnalysis(
                companyId,
                orderBy,
                pageNumber);
            if (response.IsSuccess)
            {
                lstAnalysis = response.Data;
            }
            TcAppSharedMethods.MainForm.BeginInvoke(
                    callBack, new object[] { lstAnalysis });
        }
        #endregion

        #region Like Analysis
        public delegate void DelegateLikeAnalysisCallBack(
            LoaderResponse<string> response);

        private delegate void DelegateLikeAnalysisOnNewThread(string identifier);

        /// <summary>
        /// Fire-and-forget: the loader's response is discarded and no callback is raised, so the UI
        /// gets no word of success or failure.
        /// </summary>
        public void LikeAnalysis(string identifier)
        {
            new DelegateLikeAnalysisOnNewThread(LikeAnalysisOnNewThread).
                BeginInvoke(
                identifier,
                    null,
                    null);
        }

        /// <summary>
        /// Because this is public, it can also be called directly to like synchronously on the
        /// current thread.
        /// </summary>
        public void LikeAnalysisOnNewThread(string identifier)
        {
            analysisLoader.LikeAnalysis(identifier);
        }
        #endregion

        #region UnLike Analysis

        public delegate void DelegateUnLikeAnalysisCallBack(
            LoaderResponse<string> response);

        private delegate void DelegateUnLikeAnalysisOnNewThread(string identifier);

        /// <summary>
        /// Like LikeAnalysis, this sends the request on a pool thread and drops its result.
        /// </summary>
        public void UnLikeAnalysis(string identifier)
        {
            new DelegateUnLikeAnalysisOnNewThread(UnLikeAnalysisOnNewThread).
                BeginInvoke(
                identifier,
                    null,
                    null);
        }

        private void UnLikeAnalysisOnNewThread(string identifier)
        {
            analysisLoader.UnLikeAnalysis(identifier);
        }
        #endregion

        #region Follow analysis

        private delegate void DelegateFollowAnalysisOnNewThread(string identifier);

        /// <summary>
        /// This and the next three follow/unfollow methods share one shape. Each queues a single
        /// loader call on a pool thread and ignores the outcome.
        /// </summary>
        public void FollowAnalysis(string identifier)
        {
            new DelegateFollowAnalysisOnNewThread(FollowAnalysisOnNewThread).
                BeginInvoke(
                identifier,
                    null,
                    null);
        }

        private void FollowAnalysisOnNewThread(string identifier)
        {
            analysisLoader.FollowAnalysis(identifier);
        }
        #endregion

        #region UnFollow Analysis

        private delegate void DelegateUnFollowAnalysisOnNewThread(string identifier);

        public void UnFollowAnalysis(string identifier)
        {
            new DelegateUnFollowAnalysisOnNewThread(UnFollowAnalysisOnNewThread).
                BeginInvoke(
                identifier,
                    null,
                    null);
        }

        private void UnFollowAnalysisOnNewThread(string identifier)
        {
            analysisLoader.UnFollowAnalysis(identifier);
        }
        #endregion

        #region Follow Author

        private delegate void DelegateFollowAuthorOnNewThread(string identifier);

        /// <summary>
        /// The identifier goes to the loader's FollowAuthor unchanged. Whether it names an author
        /// or an analysis is not checked here.
        /// </summary>
        public void FollowAuthor(string identifier)
        {
            new DelegateFollowAuthorOnNewThread(FollowAuthorOnNewThread).
                BeginInvoke(
                identifier,
                    null,
                    null);
        }

        private void FollowAuthorOnNewThread(string identifier)
        {
            analysisLoader.FollowAuthor(identifier);
        }
        #endregion

        #region UnFollow Analyst

        private delegate void DelegateUnFollowAnalystOnNewThread(string identifier);

        public void UnFollowAnalyst(string identifier)
        {
            new DelegateUnFollowAnalystOnNewThread(UnFollowAnalystOnNewThread).
                BeginInvoke(
                identifier,
                    null,
                    null);
        }

        private void UnFollowAnalystOnNewThread(string identifier)
        {
            analysisLoader.UnFollowAnalyst(identifier);
        }
        #endregion

        #region Get Analysis Comments

        public delegate void DelegateGetAnalysisCommentsCallBack(
            LoaderResponse<AnalysisCommentsDetails> comments);

        private delegate void DelegateGetAnalysisCommentsOnNewThread(
            string identifier,
            DelegateGetAnalysisCommentsCallBack callBack);

        /// <summary>
        /// The callback receives the whole LoaderResponse, not a default list, so it has to check
        /// IsSuccess and Data itself.
        /// </summary>
        public void GetAnalysisComments(
            string identifier,
            DelegateGetAnalysisCommentsCallBack callBack)
        {
            new DelegateGetAnalysisCommentsOnNewThread(GetAnalysisCommentsOnNewThread).
                BeginInvoke(
                    identifier,
                    callBack,
                    null,
                    null);
        }

        private void GetAnalysisCommentsOnNewThread(
            string identifier,
            DelegateGetAnalysisCommentsCallBack callBack)
        {
            var commentsDetails = analysisLoader.AnalysisComments(identifier);

            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { commentsDetails });
        }
        #endregion

        #region AddComment

        public delegate void DelegateAddCommentCallBack(LoaderResponse<AnalysisCommentInfo> commentInfo);

        private delegate void DelegateAddCommentOnNewThread(
            string identifier,
            string text,
            string parentIdentifier,
            DelegateAddCommentCallBack callBack);

        /// <summary>
        /// The text and parentIdentifier reach the loader unchanged. The limits in
        /// AnalysisCommentMinimumLength and AnalysisCommentMaximumLength are not applied here.
        /// </summary>
        public void AddComment(
            string identifier,
            string text,
            string parentIdentifier,
            DelegateAddCommentCallBack callBack)
        {
            new DelegateAddCommentOnNewThread(AddCommentOnNewThread).
                BeginInvoke(
                    identifier,
                    text,
                    parentIdentifier,
                    callBack,
                    null,
                    null);
        }

        private void AddCommentOnNewThread(
            string identifier,
            string text,
            string parentIdentifier,
            DelegateAddCommentCallBack callBack)
        {
            var commentInfo = analysisLoader.AddComment(
                identifier,
                text,
                parentIdentifier);

            // The full response, including failures, is posted to the UI thread for the callback
            // to inspect.
            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { commentInfo });
        }
        #endregion

        #region Delete Comment
        public delegate void DelegateDeleteCommentCallBack(
            LoaderResponse<bool> respone);

        private delegate void DelegateDeleteCommentOnNewThread(
            string identifier,
            DelegateDeleteCommentCallBack callBack);

        /// <summary>
        /// The callback gets the LoaderResponse of bool unchanged on the UI thread, and failure
        /// handling is left to it.
        /// </summary>
        public void DeleteComment(
            string identifier,
            DelegateDeleteCommentCallBack callBack)
        {
            new DelegateDeleteCommentOnNewThread(DeleteCommentOnNewThread).
                BeginInvoke(
                    identifier,
                    callBack,
                    null,
                    null);
        }

        private void DeleteCommentOnNewThread(
            string identifier,
            DelegateDeleteCommentCallBack callBack)
        {
            var response = analysisLoader.DeleteComment(identifier);

            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { response });
        }
        #endregion

        #region Vote Comment
        public delegate void DelegateUpVoteCommentCallBack(
            LoaderResponse<string> response);

        private delegate void DelegateUpVoteCommentOnNewThread(
            string identifier,
            DelegateUpVoteCommentCallBack callBack);

        /// <summary>
        /// This follows the pattern of DeleteComment. The server's string response goes to the
        /// callback as it is.
        /// </summary>
        public void UpVoteComment(
            string identifier,
            DelegateUpVoteCommentCallBack callBack)
        {
            new DelegateUpVoteCommentOnNewThread(UpVoteCommentOnNewThread).
                BeginInvoke(
                    identifier,
                    callBack,
                    null,
                    null);
        }
        private void UpVoteCommentOnNewThread(
            string identifier,
            DelegateUpVoteCommentCallBack callBack)
        {
            var response = analysisLoader.UpVoteComment(identifier);

            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { response });
        }
        #endregion

        /// <summary>
        /// Maps each notification type to UI text. ArabizingFormText gets the English text and a
        /// control ID for the localized version. Types without a case return null, so callers must
        /// handle null.
        /// </summary>
        public static string TranslateAnalysisNotificationType(
            AnalysisNotificationType analysisNotificationType)
        {
            switch (analysisNotificationType)
            {
                case AnalysisNotificationType.IdeaComment:
                    return TcTextTranslation.ArabizingFormText(
                        "IdeaComment", (int)AppControlsID.AnalysisNotificationTypeNameIDeaComment);
                case AnalysisNotificationType.IdeaLike:
                    return TcTextTranslation.ArabizingFormText(
                        "IdeaLike", (int)AppControlsID.AnalysisNotificationTypeNameIDeaLike);
                case AnalysisNotificationType.IdeaFollow:
                    return TcTextTranslation.ArabizingFormText(
                            "IdeaFollow", (int)AppControlsID.AnalysisNotificationTypeNameIDeaFollow);
                case AnalysisNotificationType.UserFollow:
                    return TcTextTranslation.ArabizingFormText(
                            "UserFollow", (int)AppControlsID.AnalysisNotificationTypeNameUserFollow);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only Analyst and User have text. Any other user type returns null.
        /// </summary>
        public static string TranslateAnalysisUserType(
            UserType userType)
        {
            switch (userType)
            {
                case UserType.Analyst:
                    return TcTextTranslation.ArabizingFormText(
                        "Analyst", (int)AppControlsID.UserTypeAnalyst);
                case UserType.User:
                    return TcTextTranslation.ArabizingFormText(
                        "User", (int)AppControlsID.UserTypeUser);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Idea and IdeaUpdates are the only result types with text. Anything else returns null.
        /// </summary>
        public static string TranslateAnalysisResultType(
            AnalysisResultType resultType)
        {
            switch (resultType)
            {
                case AnalysisResultType.Idea:
                    return TcTextTranslation.ArabizingFormText("Idea", (int)AppControlsID.AnalysisResultIDeaTypeName);
                case AnalysisResultType.IdeaUpdates:
                    return TcTextTranslation.ArabizingFormText("IdeaUpdates", (int)AppControlsID.AnalysisResultIDeaUpdatesTypeName);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Public and Private are localized. Other access types return null.
        /// </summary>
        public static string TranslateAnalysisAccessType(
            AnalysisAccessType accessType)
        {
            switch (accessType)
            {
                case AnalysisAccessType.Public:
                    return TcTextTranslation.ArabizingFormText("Public", (int)AppControlsID.AnalysisAccessTypePublicName);
                case AnalysisAccessType.Private:
                    return TcTextTranslation.ArabizingFormText("Private", (int)AppControlsID.AnalysisAccessTypePrivateName);
                default:
                    return null;
            }
        }

        public delegate void DelegateGetPublisherProfilerByIdOnNewThread_CallBack(bool success, PublisherProfile publisherProfile);

        private delegate void DelegatePublisherProfilerById(
            string identifier,
            DelegateGetPublisherProfilerByIdOnNewThread_CallBack callBack);

        /// <summary>
        /// Queued on a pool thread. The callback gets IsSuccess and Data as two separate arguments
        /// on the UI thread.
        /// </summary>
        public void GetPublisherProfileByIdOnNewThread(
            string identifier,
            DelegateGetPublisherProfilerByIdOnNewThread_CallBack callBack)
        {
            new DelegatePublisherProfilerById(PublisherProfilerById).
                BeginInvoke(identifier,
                    callBack,
                    null,
                    null);
        }
        private void PublisherProfilerById(
            string identifier,
            DelegateGetPublisherProfilerByIdOnNewThread_CallBack callBack)
        {
            var response = analysisLoader.LoadPublisherProfileById(identifier);

            // Data is passed even when the request failed, so the callback should test the success
            // flag before using the profile.
            TcAppSharedMethods.MainForm.BeginInvoke(
                callBack, new object[] { response.IsSuccess, response.Data });
        }


        /// <summary>
        /// The interval and its repeat count go to IntervalPeriodMapper, which produces the display
        /// text.
        /// </summary>
        public static string GetAnalysisIntervalAsString(AnalysisInfo analysisInfo)
        {
            return IntervalPeriodMapper.MapIntervalToText(
                analysisInfo.Interval, analysisInfo.IntervalRepeat);
        }

        /// <summary>
        /// Despite the name, this runs on the calling thread. A Live app with a normal login opens
        /// the URL directly. Any other app type or login type goes through a redirect via the
        /// configured community-portal login link.
        /// </summary>
        public void PrepareLinkToOpenCommunityPortalOnNewThread(string url)
        {
            if (GlobalFlags.AppType == AppType.Live &&
                GlobalFlags.LoginType == AppLoginType.Normal)
            {
                OpenLinkInBrowserService.Instance.OpenWebsiteLink(url);
            }
            else
            {
                var loginUrl = AppConfiguration.GetInstance
                        .Links.Link_Community_Portal_OpenUrl;

                OpenLinkInBrowserService.Instance.OpenLinkRedirect(url, loginUrl);
            }
        }

        /// <summary>
        /// Stops, with an unauthorized message owned by the main form, when community charts are
        /// not authorized. Otherwise it shows the download dialog modally over owner. Anything but
        /// OK ends quietly, and OK opens the downloaded file in the chart center or through the
        /// general chart-file handler.
        /// </summary>
        public void OpenAnalysisChartFromLink(
            IWin32Window owner,
            AnalysisInfo analysisInfo,
            bool onChartCenter)
        {
            UnAuthorizedFeatureReason unAuthReason;
            if (!AuthorizationService.Instance.
                IsAuthorized(FeatureType.CommunityCharts, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(
                    FeatureType.CommunityCharts, TcAppSharedMethods.MainForm, unAuthReason);
                return;
            }

            var downloadDialog = new DownloadAnalysisChartFileDialog(analysisInfo);

            var dialogResult = downloadDialog.ShowDialog(owner);

            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            if (onChartCenter)
            {
                ChartCenterScreen.Instance.OpenICHRFile(downloadDialog.ChartFilePath);
            }
            else
            {
                TickerChartFilesService.HandleOpeningICHRFile(
                    downloadDialog.ChartFilePath);
            }
        }

        /// <summary>
        /// Returns true without asking when the disclaimer is switched off and was last shown at
        /// most 30 whole days ago. Otherwise it asks, and the answer decides the result. For
        /// example, 31 days since the last view gives Days = 31 &gt; 30, so the question is shown
        /// again, while 30 days and 23 hours gives 30, so it is not.
        /// </summary>
        public static bool IsUserApprovedToTheConditionsOfUsingTheAnalysisScreens()
        {
            var showDisclaimerMsg =
                 ApplicationStateService.Instance.
                 ApplicationProperties.GeneralSettings.
                 ShowDisclaimerMsgToAnalysis;

            if (!showDisclaimerMsg)
            {
                var days =
                    (DateTime.Now -
                    ApplicationStateService.Instance.
                    ApplicationProperties.GeneralSettings.
                    LastTimeViewDisclaimerMsg).Days;

                if (days > 30)
                {
                    showDisclaimerMsg = true;
                }
            }

            if (!showDisclaimerMsg)
            {
                return true;
            }

            // The timestamp is saved before the question appears, so answering No also restarts
            // the 30-day count.
            ApplicationStateService.Instance.ApplicationProperties.
                GeneralSettings.LastTimeViewDisclaimerMsg = DateTime.Now;

            var messageBoxParams = new YesNoQuestionMessageBoxParams(
                TcTextTranslation.ArabizingFormText(
                "Attention", (int)AppControlsID.AttentionTittle),
                string.Empty,
                TcTextTranslation.ArabizingFormText(
                "Yes", (int)AppControlsID.AttentionMessageBoxYes),
                TcTextTranslation.ArabizingFormText(
                "No", (int)AppControlsID.AttentionMessageBoxNo),
                TcTextTranslation.ArabizingFormText(
                "Do not show message again", (int)AppControlsID.AttentionMessageBoxDoNotShowAgain),
                true,
                false);

            // Closing the box or answering No both return false, and the disclaimer setting is
            // left as it was.
            if (MessageBoxService.ShowMessageBox(
                messageBoxParams, TcAppSharedMethods.MainForm) != DialogResult.Yes)
            {
                return false;
            }

            // The flag is read back from the params after the box closes. When it is true, the
            // disclaimer stops being shown until the 30 days have passed.
            ApplicationStateService.Instance.
                ApplicationProperties.GeneralSettings.ShowDisclaimerMsgToAnalysis =
                !messageBoxParams.ShowDoNotShowMessageAgainOption;

            return true;
        }
        #region Subscribers methods

        /// <summary>
        /// The subscriber is added only once here. It is passed to the today-analysis handler on
        /// every call, even when already registered.
        /// </summary>
        public void RegisterSubscriber(IAnalysisSubscriber subscriber)
        {
            if (!subscribers.Contains(subscriber))
            {
                subscribers.Add(subscriber);
            }

            analysisTodayAnalysisHandler.RegisterSubscriber(subscriber);
        }

        public void RemoveSubscriber(IAnalysisSubscriber subscriber)
        {
            if (subscribers.Contains(subscriber))
            {
                subscribers.Remove(subscriber);
            }

            analysisTodayAnalysisHandler.RemoveSubscriber(subscriber);
        }

        /// <summary>
        /// Notification subscribers live only in the notification handler. This class keeps no list
        /// of them.
        /// </summary>
        public void RegisterAnalysisNotificationsSubscriber(
            IAnalysisNotificationsSubscriber subscriber)
        {
            analysisNotificationsHandler.RegisterSubscriber(subscriber);
        }

        public void RemoveAnalysisNotificationsSubscriber(
            IAnalysisNotificationsSubscriber subscriber)
        {
            analysisNotificationsHandler.RemoveSubscriber(subscriber);
        }

        public void RegisterMyAnalysisSubscriber(IMyAnalysisSubscriber subscriber)
        {
            if (!myAnalysisSubscribers.Contains(subscriber))
            {
                myAnalysisSubscribers.Add(subscriber);
            }
        }

        public void RemoveMyAnalysisSubscriber(IMyAnalysisSubscriber subscriber)
        {
            if (myAnalysisSubscribers.Contains(subscriber))
            {
                myAnalysisSubscribers.Remove(subscriber);
            }
        }

        /// <summary>
        /// These loops walk the live list. A subscriber that registers or removes itself inside the
        /// callback changes the list mid-enumeration, and List then throws
        /// InvalidOperationException.
        /// </summary>
        public void HandleStartRefreshingMyAnalysis()
        {
            foreach (var subscriber in myAnalysisSubscribers)
            {
                subscriber.StartRefreshingMyAnalysis();
            }
        }

        /// <summary>
        /// Called from the worker thread by RefreshMyAnalysisOnNewThread, so subscribers run there.
        /// </summary>
        public void HandleMyAnalysisRefreshed(List<AnalysisInfo> lstMyAnalysis)
        {
            foreach (var subscriber in myAnalysisSubscribers)
            {
                subscriber.MyAnalysisRefreshed(lstMyAnalysis);
            }
        }

        public void RegisterAnalysisFeedSubscriber(IAnalysisFeedSubscriber subscriber)
        {
            if (!analysisFeedSubscribers.Contains(subscriber))
            {
                analysisFeedSubscribers.Add(subscriber);
            }
        }

        public void RemoveAnalysisFeedSubscriber(IAnalysisFeedSubscriber subscriber)
        {
            if (analysisFeedSubscribers.Contains(subscriber))
            {
                analysisFeedSubscribers.Remove(subscriber);
            }
        }

        public void HandleStartRefreshingAnalysisFeed()
        {
            foreach (var subscriber in analysisFeedSubscribers)
            {
                subscriber.StartRefreshingAnalysisFeedMode();
            }
        }

        /// <summary>
        /// Called from the worker thread by RefreshAnalysisFeedOnNewThread, and the list is passed
        /// on to every feed subscriber unchanged.
        /// </summary>
        public void HandleAnalysisFeedRefreshed(List<AnalysisInfo> lstAnalysisFeed)
        {
            foreach (var subscriber in analysisFeedSubscribers)
            {
                subscriber.AnalysisFeedRefreshed(lstAnalysisFeed);
            }
        }

        /// <summary>
        /// Runs synchronously on the caller's thread for every registered analysis subscriber.
        /// </summary>
        public void AnalysisStateChanged(AnalysisInfo updatedAnalysis)
        {
            foreach (var subscriber in subscribers)
            {
                subscriber.AnalysisStateUpdated(updatedAnalysis);
            }
        }
        #endregion
    }
}

namespace TickerChartLive.Services.Community.Analysis
{
    /// <summary>
    /// Keeps the user's analysis notifications, loaded from the server newest first, and tells
    /// the notification subscribers about them and about their being read.
    /// </summary>
    public class AnalysisServiceNotificationHandler
    {
        /// <summary>
        /// The loader handed in by AnalysisService, the same one the service uses for its own
        /// requests.
        /// </summary>
        private AnalysisLoader _loader;
        private List<IAnalysisNotificationsSubscriber> _subscribers;
        /// <summary>
        /// Sorted newest first after each successful refresh. Read flags are set here only after
        /// the server accepts them.
        /// </summary>
        private List<AnalysisNotificationInfo> _lstAnalysisNotifications;

        public List<AnalysisNotificationInfo> LstAnalysisNotifications
        {
            get { return _lstAnalysisNotifications; }
        }

        public AnalysisServiceNotificationHandler(AnalysisLoader loader)
        {
            _subscribers = new List<IAnalysisNotificationsSubscriber>();
            _lstAnalysisNotifications = new List<AnalysisNotificationInfo>();
            _loader = loader;
        }

        /// <summary>
        /// Drops all held notifications, and no subscriber is told.
        /// </summary>
        public void Init()
        {
            _lstAnalysisNotifications = new List<AnalysisNotificationInfo>();
        }

        /// <summary>
        /// A reloaded workspace gets the notifications afresh.
        /// </summary>
        public void HandleRefreshWorkSpace()
        {
            RefreshAnalysisNotifications();
        }

        /// <summary>
        /// Loads the notifications from the server and hands each to the subscribers; those a
        /// subscriber asks to mark as read are marked on the server. A failed load keeps the
        /// notifications already held.
        /// </summary>
        public void RefreshAnalysisNotifications()
        {
            try
            {
                // Subscriber loops go over a copy, so a subscriber may register or remove itself
                // during a callback without breaking the loop.
                foreach (IAnalysisNotificationsSubscriber subscriber in _subscribers.ToArray())
                {
                    subscriber.LoadingAnalysisNotificationsStarted();
                }

                // The server returns notifications keyed by string. Only the values are used, and
                // the order comes from the sort below.
                LoaderResponse<Dictionary<string, AnalysisNotificationInfo>> response = _loader.AnalysisNotification();
                if (response.IsSuccess && response.Data != null)
                {
                    List<AnalysisNotificationInfo> notifications = new List<AnalysisNotificationInfo>(response.Data.Values);
                    // Comparing second to first sorts by CreatedAt descending. For example, A at
                    // 10:00 and B at 11:00 end up ordered B, A.
                    notifications.Sort((first, second) => second.CreatedAt.CompareTo(first.CreatedAt));
                    // The held list is replaced only after a successful load. A failure leaves the
                    // previous notifications and read flags in place.
                    _lstAnalysisNotifications = notifications;

                    List<string> lstToMarkAsRead = new List<string>();
                    foreach (AnalysisNotificationInfo notification in notifications)
                    {
                        foreach (IAnalysisNotificationsSubscriber subscriber in _subscribers.ToArray())
                        {
                            bool needToMarkAsRead;
                            subscriber.NewNotification(notification, out needToMarkAsRead);
                            // An identifier is collected once even when several subscribers ask
                            // for it. Notifications already read are skipped.
                            if (needToMarkAsRead && !notification.Read && !lstToMarkAsRead.Contains(notification.Identifier))
                            {
                                lstToMarkAsRead.Add(notification.Identifier);
                            }
                        }
                    }

                    // When nothing was collected, MarkAsRead returns without calling the server.
                    // When the server refuses, the local read flags stay unchanged.
                    MarkAsRead(lstToMarkAsRead);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a subscriber, is logged and swallowed.
                // The remaining notifications are then not delivered, and nothing is marked as
                // read.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Completion is sent after success, failure or an exception alike, so every
                // Started call is matched by a Completed call.
                foreach (IAnalysisNotificationsSubscriber subscriber in _subscribers.ToArray())
                {
                    subscriber.LoadingAnalysisNotificationCompleted();
                }
            }
        }

        /// <summary>
        /// Marks every unread notification as read on the server; once it succeeds they are read
        /// here too and the subscribers are told.
        /// </summary>
        public void MarkNotificationsAsRead()
        {
            List<string> lstUnread = new List<string>();
            foreach (AnalysisNotificationInfo notification in _lstAnalysisNotifications)
            {
                if (!notification.Read)
                {
                    lstUnread.Add(notification.Identifier);
                }
            }

            // With no unread notifications, MarkAsRead returns false, so subscribers are not told
            // and no request is made.
            if (MarkAsRead(lstUnread))
            {
                foreach (IAnalysisNotificationsSubscriber subscriber in _subscribers.ToArray())
                {
                    subscriber.HandleAllNotificationsMarkedAsRead();
                }
            }
        }

        /// <summary>
        /// Counts the held notifications whose Read flag is false, using the flags that the latest
        /// refresh and MarkAsRead left.
        /// </summary>
        public string GetUnreadNotificationCountAsString()
        {
            int count = 0;
            foreach (AnalysisNotificationInfo notification in _lstAnalysisNotifications)
            {
                if (!notification.Read)
                {
                    count++;
                }
            }
            return ConversionUtils.ToString(count);
        }

        /// <summary>
        /// An update on the user's analysis topic means new notifications: they are loaded again.
        /// </summary>
        public void PushRealTimeUserAnalysis(string topic, StreamHub.JSONPayload update)
        {
            RefreshAnalysisNotifications();
        }

        public void RegisterSubscriber(IAnalysisNotificationsSubscriber subscriber)
        {
            if (!_subscribers.Contains(subscriber))
            {
                _subscribers.Add(subscriber);
            }
        }

        public void RemoveSubscriber(IAnalysisNotificationsSubscriber subscriber)
        {
            // List.Remove returns false for a subscriber that is not registered, so removing twice
            // does no harm.
            _subscribers.Remove(subscriber);
        }

        /// <summary>
        /// Returns false for an empty list, without calling the server, or when the server fails.
        /// For example, with ids ["a","b"] and a successful response, the held notifications a and
        /// b get Read = true and true is returned.
        /// </summary>
        private bool MarkAsRead(List<string> lstIdentifiers)
        {
            if (lstIdentifiers.Count == 0)
            {
                return false;
            }

            LoaderResponse<bool> response = _loader.MarkNotificationsAsRead(lstIdentifiers);
            if (!response.IsSuccess)
            {
                return false;
            }

            foreach (AnalysisNotificationInfo notification in _lstAnalysisNotifications)
            {
                if (lstIdentifiers.Contains(notification.Identifier))
                {
                    notification.Read = true;
                }
            }
            return true;
        }
    }
}
