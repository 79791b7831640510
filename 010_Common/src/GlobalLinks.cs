/*
 * Holds the addresses the application calls, in three kinds of storage. Plain public fields and
 * pass-through properties keep their value in the object: the constructor sets most fields to an
 * empty string or a LangUi or LangApi value, while pass-through properties start as null.
 * Dictionary-backed properties read and write a configuration dictionary given to the constructor,
 * inserting a default the first time a missing key is read. Computed properties such as the
 * financial links and CYVIVEL_BaseURL are formatted on every read from a template and another
 * member, so changing that member changes them at once.
 */
using Common.Lang;
using Common.Lang.Storage;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Nothing here is static, so each instance has its own field values. Instances built with the
    /// same dictionary share the values of every dictionary-backed property.
    /// </summary>
    public class GlobalLinks
    {
        /// <summary>
        /// Holds the same object the constructor received. Entries added by GetProperty or
        /// SetProperty are visible to anything else holding that dictionary, and entries placed
        /// there from outside are what the dictionary-backed properties return. Keys are the
        /// property names, written as string literals.
        /// </summary>
        Dictionary<string, string> dicConfigurations;

        /// <summary>
        /// Public fields with no accessor logic. The constructor gives almost all of them a
        /// starting value, so right after construction they read as an empty string or a localized
        /// link rather than null.
        /// </summary>
        public string NewsTitleURL;
        public string AnnouncementsURL;
        public string NewsLatestURL;
        public string ReleaseNotesURL;
        public string HasReleaseNotesURL;
        public string MajorStakeHoldersURL;
        public string Link_RedirectTokenURL;
        public string Link_Community_API_AnalystsByMarket;
        public string Link_Community_API_AnalysisByMarket;
        public string Link_Community_API_AnalysisByAnalyst;
        public string Link_Community_API_AnalysisByCompany;
        public string Link_Community_API_AnalysisFeed;
        public string Link_Community_API_AnalysisNotifications;
        public string Link_Community_API_PublisherProfileInfo;
        public string Link_Community_API_MarkNotificationsAsRead;
        public string Link_Community_API_MyIdeas;
        public string Link_Community_API_LikeAnalysis;
        public string Link_Community_API_UnLikeAnalysis;
        public string Link_Community_API_FollowAnalysis;
        public string Link_Community_API_UnFollowAnalysis;
        public string Link_Community_API_FollowAuthor;
        public string Link_Community_API_UnFollowAnalyst;
        public string Link_Community_API_AnalysisComments;
        public string Link_Community_API_Analysis_AddComment;
        public string Link_Community_API_Analysis_DeleteComment;
        public string Link_Community_API_Analysis_UpVoteComment;
        public string Link_Community_Portal_OpenUrl;
        public string Link_PublishChart_AddIdea;
        public string Link_PublishChart_SavePublisherProfile;
        public string Link_PublishChart_LoadPublisherProfile;
        public string Link_PublishChart_LoadCategories;
        public string Link_PublishChart_CheckIfNickNameExists;
        public string Link_PublishChart_GetTags;
        public string Link_PublishChart_DeleteIdea;
        public string Link_PublishChart_UpdateIdea;
        public string Link_PublishChart_GetIdeaInfo;
        public string Link_PublishChart_CanUpdateIdea;
        public string Link_TickerChartSendingGUIDPage;
        public string Link_TickerChartAnnouncementDetails;
        public string Link_ChartNewsBySectorID;
        public string Link_UploadSecuredMarketWatchPage;
        public string Link_UploadSecuredTradingStrategyFile;
        public string Link_TeamViewerMacExternal;
        public string Link_LiveLoaderData;
        public string Link_TrendPlusLoaderData;
        public string Link_BackTestingLoaderLink;
        public string Link_AuthorizationSession_RenewSession;
        public string Link_AuthorizationSession_Login;
        public string Link_AuthorizationSession_RenewBrowserToken;
        public string Link_StrategyBackTesting_Login;
        public string Link_StrategiesSearchBySymbol;
        public string Link_StrategiesSearchByMarket;
        public string Link_StrategySummary;
        public string Link_CompanyStrategyActionsByStrategy;
        public string Link_StrategyHistoricalData;
        public string Link_CompaniesStrategyDetails;
        public string Link_GetAllStrategies;
        public string Link_CheckIfUserBackTestingStrategyIsLoaded;
        public string Link_LoadBackTestingUserStrategies;
        public string Link_AddNewStrategy_StrategyBackTesting;
        public string Link_DeleteStrategy_StrategyBackTesting;
        public string Link_UpdateStrategy_StrategyBackTesting;
        public string Link_GetStrategyRunningProgress_StrategyBackTesting;
        public string Link_FollowStrategy_StrategyBackTesting;
        public string Link_UnFollowStrategy_StrategyBackTesting;
        public string Link_DownloadTeamViewer;
        public string Link_DownloadWebView2Runtime;
        public string Link_WhatsApp;
        public string Link_Save_StrategyBackTestingAlert;
        public string Link_Delete_StrategyBackTestingAlert;
        public string Link_Get_StrategyBackTestingAlerts;
        public string Link_Get_StrategyBackTesting_StrategyWatch_Events;
        public string Link_AlertsBase;
        public string Link_SmartOrder;
        /// <summary>
        /// The constructor does not assign this field or the next one, so both start as null rather
        /// than as an empty string like their neighbours.
        /// </summary>
        public string Link_UploadWorkSpaceSilently;
        public string Link_HistoricalNumericalAlerts;
        public string Link_HistoricalLiquidity;
        public string Link_WorkSpaceOnCloudBase;
        public string Link_CloudWatchlistsBase;
        /// <summary>
        /// The constructor creates this as an empty dictionary and adds no entries. Indexing a key
        /// that was never added throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> Links_DicDownloadFlatFiles;
        public string Link_ZenraNix_LogFailReason;
        public string Link_ZenraNix_ListFormulas;
        public string Link_ZenraNix_ServerBaseURL;
        public string Link_ZenraNix_JavaServerBaseURL;
        public string CYVIVEL_InfoUrl;
        public string BrokerRegisterAPI;
        public string MarketsDataUrl;
        public string CompaniesAndCategoriesDataUrl;
        public string MarketsStreamersDataUrl;
        public string PredefinedWatchlists;
        public string FollowedPredefinedWatchlists;
        public string SaveFollowingWatchlists;
        /// <summary>
        /// Unlike the three dictionaries that follow, the constructor does not create this one, so
        /// it stays null until something assigns it.
        /// </summary>
        public Dictionary<string, string> ht_Links_HistoricalMaAndBT;
        public Dictionary<string, string> ht_Links_HistoricalPricesLoader;
        public Dictionary<string, string> ht_Links_HistoricalPrices;
        public Dictionary<string, string> ht_Links_HistoricalCompanyTradesPrices;

        /// <summary>
        /// Reads a key and stores a default if the key is missing. The default is saved into the
        /// shared dictionary, so later reads return the stored entry even if the default's source,
        /// such as a LangUi member, would now give something else. Example: the first read of
        /// WebsiteRedirectURL on an empty dictionary adds the key with its literal default and
        /// returns it. A second read finds the key and returns that same entry. A null _Key makes
        /// the dictionary throw ArgumentNullException.
        /// </summary>
        string GetProperty(string _Key, string _DeFaultValue)
        {
            // This check-then-add is what makes a read also write to the dictionary. Without the
            // Add, the indexer below would throw KeyNotFoundException for any key the
            // configuration did not supply.
            if (dicConfigurations.ContainsKey(_Key) == false)
            {
                dicConfigurations.Add(_Key, _DeFaultValue);
            }
            return dicConfigurations[_Key];
        }

        /// <summary>
        /// Adds the key or replaces its value, with the same result as assigning through the
        /// dictionary indexer. Afterwards GetProperty for that key returns _NewValue and no longer
        /// uses its default, even when _NewValue is null.
        /// </summary>
        void SetProperty(string _Key, string _NewValue)
        {
            if (dicConfigurations.ContainsKey(_Key))
            {
                dicConfigurations[_Key] = _NewValue;
            }
            else
            {
                dicConfigurations.Add(_Key, _NewValue);
            }
        }

        /// <summary>
        /// Gives the plain fields their starting values and then keeps the given dictionary for the
        /// dictionary-backed properties. Pass-through properties are not touched here and begin as
        /// null. If a null dictionary is passed, the constructor still completes, but the first
        /// dictionary-backed read throws NullReferenceException.
        /// </summary>
        public GlobalLinks(Dictionary<string, string> _dicConfigurations)
        {
            // Called before any LangUi or LangApi member is read below, so those reads see
            // whatever language state it sets up.
            ParseLanguage.InitLang(LangCode.Api, LangCode.Ui);

            NewsTitleURL = "";
            AnnouncementsURL = "";
            NewsLatestURL = "";
            ReleaseNotesURL = "";
            HasReleaseNotesURL = "";
            MajorStakeHoldersURL = "";
            Link_RedirectTokenURL = "";
            Link_Community_API_AnalystsByMarket = "";
            Link_Community_API_AnalysisByMarket = "";
            Link_Community_API_AnalysisByAnalyst = "";
            Link_Community_API_AnalysisByCompany = "";
            Link_Community_API_AnalysisFeed = "";
            Link_Community_API_AnalysisNotifications = "";
            Link_Community_API_PublisherProfileInfo = "";
            Link_Community_API_MarkNotificationsAsRead = "";
            Link_Community_API_MyIdeas = "";
            Link_Community_API_LikeAnalysis = "";
            Link_Community_API_UnLikeAnalysis = "";
            Link_Community_API_FollowAnalysis = "";
            Link_Community_API_UnFollowAnalysis = "";
            Link_Community_API_FollowAuthor = "";
            Link_Community_API_UnFollowAnalyst = "";
            Link_Community_API_AnalysisComments = "";
            Link_Community_API_Analysis_AddComment = "";
            Link_Community_API_Analysis_DeleteComment = "";
            Link_Community_API_Analysis_UpVoteComment = "";
            Link_Community_Portal_OpenUrl = "";
            Link_PublishChart_AddIdea = "";
            Link_PublishChart_SavePublisherProfile = "";
            Link_PublishChart_LoadPublisherProfile = "";
            Link_PublishChart_LoadCategories = "";
            Link_PublishChart_CheckIfNickNameExists = "";
            Link_PublishChart_GetTags = "";
            Link_PublishChart_DeleteIdea = "";
            Link_PublishChart_UpdateIdea = "";
            Link_PublishChart_GetIdeaInfo = "";
            Link_PublishChart_CanUpdateIdea = "";
            Link_TickerChartSendingGUIDPage = "";
            Link_TickerChartAnnouncementDetails = "";
            Link_ChartNewsBySectorID = "";
            Link_UploadSecuredMarketWatchPage = "";
            Link_UploadSecuredTradingStrategyFile = "";
            Link_TeamViewerMacExternal = "";
            // Loader and session links start from LangUi instead of an empty string. Each field
            // keeps what the LangUi member returned at this moment and is not re-read later.
            Link_LiveLoaderData = LangUi.Url_LiveDataLoaderLink;
            Link_TrendPlusLoaderData = LangUi.Url_TrendPlusDataLoaderLink;
            Link_BackTestingLoaderLink = LangUi.Url_BackTestingLoaderLink;
            Link_AuthorizationSession_RenewSession = LangUi.Url_AuthorizationSession_RenewSessionLink;
            Link_AuthorizationSession_Login = LangUi.Url_AuthorizationSession_LoginLink;
            Link_AuthorizationSession_RenewBrowserToken = LangUi.Url_AuthorizationSession_RenewBrowserSessionTokenLink;
            Link_StrategyBackTesting_Login = "";
            Link_StrategiesSearchBySymbol = "";
            Link_StrategiesSearchByMarket = "";
            Link_StrategySummary = "";
            Link_CompanyStrategyActionsByStrategy = "";
            Link_StrategyHistoricalData = "";
            Link_CompaniesStrategyDetails = "";
            Link_GetAllStrategies = "";
            Link_CheckIfUserBackTestingStrategyIsLoaded = "";
            Link_LoadBackTestingUserStrategies = "";
            Link_AddNewStrategy_StrategyBackTesting = "";
            Link_DeleteStrategy_StrategyBackTesting = "";
            Link_UpdateStrategy_StrategyBackTesting = "";
            Link_GetStrategyRunningProgress_StrategyBackTesting = "";
            // Among the strategy back-testing links, only follow and unfollow start from LangUi
            // values; the rest start empty.
            Link_FollowStrategy_StrategyBackTesting = LangUi.Url_StrategyBackTesting_FollowStrategyLink;
            Link_UnFollowStrategy_StrategyBackTesting = LangUi.Url_StrategyBackTesting_UnFollowStrategyLink;
            Link_DownloadTeamViewer = LangUi.GlobalLink_DownloadTeamViewer;
            Link_DownloadWebView2Runtime = LangUi.GlobalLink_DownloadWebView2Runtime;
            Link_WhatsApp = LangUi.GlobalLink_WhatsApp;
            Link_Save_StrategyBackTestingAlert = "";
            Link_Delete_StrategyBackTestingAlert = "";
            Link_Get_StrategyBackTestingAlerts = "";
            Link_Get_StrategyBackTesting_StrategyWatch_Events = "";
            Link_AlertsBase = "";
            Link_SmartOrder = "";
            Link_HistoricalLiquidity = "";
            Link_WorkSpaceOnCloudBase = "";
            Link_CloudWatchlistsBase = "";
            // Each instance gets its own new empty dictionary, so flat-file entries are never
            // shared between instances.
            Links_DicDownloadFlatFiles = new Dictionary<string, string>();
            Link_ZenraNix_LogFailReason = "";
            Link_ZenraNix_ListFormulas = "";
            Link_ZenraNix_ServerBaseURL = "";
            Link_ZenraNix_JavaServerBaseURL = "";

            // CYVIVEL_InfoUrl and MarketsDataUrl start from LangApi, while BrokerRegisterAPI uses
            // LangUi. All three are read once, here.
            CYVIVEL_InfoUrl = LangApi.Url_CYVIVEL_WebSiteUrl;

            BrokerRegisterAPI = LangUi.Url_BrokerRegisterAPI;

            MarketsDataUrl = LangApi.Url_MarketsData;
            CompaniesAndCategoriesDataUrl = "";
            MarketsStreamersDataUrl = "";
            PredefinedWatchlists = "";
            FollowedPredefinedWatchlists = "";
            SaveFollowingWatchlists = "";
            // Each instance gets its own empty dictionaries for these historical-price links. Of
            // the four such dictionaries, ht_Links_HistoricalMaAndBT is the one left unset.
            ht_Links_HistoricalPricesLoader = new Dictionary<string, string>();
            ht_Links_HistoricalPrices = new Dictionary<string, string>();
            ht_Links_HistoricalCompanyTradesPrices = new Dictionary<string, string>();
                        
            // Until this line runs, dicConfigurations is null. Reading a dictionary-backed
            // property before this point would throw NullReferenceException, which is why the
            // dictionary is assigned last.
            dicConfigurations = _dicConfigurations;
        }

        /// <summary>
        /// A pass-through property over a private field, with no other logic. Like every _pValue
        /// pair in this class, the constructor does not assign it, so it starts as null rather than
        /// an empty string.
        /// </summary>
        public string Link_CheckUserNameIsAlreadyUsed { get { return Link_CheckUserNameIsAlreadyUsed_pValue; } set { Link_CheckUserNameIsAlreadyUsed_pValue = value; } }
        string Link_CheckUserNameIsAlreadyUsed_pValue;

        public string Link_CheckEmailIsAlreadyUsed { get { return Link_CheckEmailIsAlreadyUsed_pValue; } set { Link_CheckEmailIsAlreadyUsed_pValue = value; } }
        string Link_CheckEmailIsAlreadyUsed_pValue;

        public string Link_CheckMobileIsAlreadyUsed { get { return Link_CheckMobileIsAlreadyUsed_pValue; } set { Link_CheckMobileIsAlreadyUsed_pValue = value; } }
        string Link_CheckMobileIsAlreadyUsed_pValue;

        /// <summary>
        /// The account-creation and password-reset links here use the same pass-through form and
        /// also start as null.
        /// </summary>
        public string Link_CreateAccount_SendOTP { get { return Link_CreateAccount_SendOTP_pValue; } set { Link_CreateAccount_SendOTP_pValue = value; } }
        string Link_CreateAccount_SendOTP_pValue;

        public string Link_CreateAccount_VerfiyOTP { get { return Link_CreateAccount_VerfiyOTP_pValue; } set { Link_CreateAccount_VerfiyOTP_pValue = value; } }
        string Link_CreateAccount_VerfiyOTP_pValue;

        public string Link_CreateAccount_AddUser { get { return Link_CreateAccount_AddUser_pValue; } set { Link_CreateAccount_AddUser_pValue = value; } }
        string Link_CreateAccount_AddUser_pValue;

        public string Link_ForgetPassword_SendOTP { get { return Link_ForgetPassword_SendOTP_pValue; } set { Link_ForgetPassword_SendOTP_pValue = value; } }
        string Link_ForgetPassword_SendOTP_pValue;

        public string Link_ForgetPassword_VerifyOTP { get { return Link_ForgetPassword_VerifyOTP_pValue; } set { Link_ForgetPassword_VerifyOTP_pValue = value; } }
        string Link_ForgetPassword_VerifyOTP_pValue;

        public string Link_ForgetPassword_ChangePassword { get { return Link_ForgetPassword_ChangePassword_pValue; } set { Link_ForgetPassword_ChangePassword_pValue = value; } }
        string Link_ForgetPassword_ChangePassword_pValue;

        /// <summary>
        /// Dictionary-backed. The first read of a missing key stores the literal default with its
        /// tokens, such as #USER_ID#, #PROFILE_ID#, #MARKET_ID# and #COMPANY_ID#, left as they are.
        /// Nothing in this class replaces the tokens, so callers receive the template. A value set
        /// through the setter replaces the stored entry until it is set again.
        /// </summary>
        public string Link_Community_Portal { get { return GetProperty("Link_Community_Portal", "https://portal.example/#USER_ID#"); } set { SetProperty("Link_Community_Portal", value); } } // Link_Community_Portal
        public string Link_Community_Portal_PublisherProfile { get { return GetProperty("Link_Community_Portal_PublisherProfile", "https://portal.example/#USER_ID#/u/#PROFILE_ID#"); } set { SetProperty("Link_Community_Portal_PublisherProfile", value); } } // Link_Community_Portal
        public string Link_Community_Portal_CompanyPage { get { return GetProperty("Link_Community_Portal_CompanyPage", "https://portal.example/#USER_ID#/m/#MARKET_ID#/c/#COMPANY_ID#"); } set { SetProperty("Link_Community_Portal_CompanyPage", value); } } // Link_Community_Portal
        public string Link_Community_Portal_MarketPage { get { return GetProperty("Link_Community_Portal_MarketPage", "https://portal.example/#USER_ID#/m/#MARKET_ID#"); } set { SetProperty("Link_Community_Portal_MarketPage", value); } } // Link_Community_Portal
        public string Link_Community_Portal_Ideas { get { return GetProperty("Link_Community_Portal_Ideas", "https://portal.example/#USER_ID#/ideas"); } set { SetProperty("Link_Community_Portal_Ideas", value); } } // Link_Community_Portal_Ideas

        public string Link_CurrentSubscriptions { get { return Link_CurrentSubscriptions_pValue; } set { Link_CurrentSubscriptions_pValue = value; } }
        string Link_CurrentSubscriptions_pValue;

        public string Link_FreeColumnsBase { get { return Link_FreeColumnsBase_pValue; } set { Link_FreeColumnsBase_pValue = value; } }
        string Link_FreeColumnsBase_pValue;

        /// <summary>
        /// Every computed financial link below is built from this base. It starts as null, and
        /// string.Format turns a null base into an empty string, so reading those links before
        /// setting it yields the templates without a base.
        /// </summary>
        public string Link_FinancialStatementsBase { get { return Link_FinancialStatementsBase_pValue; } set { Link_FinancialStatementsBase_pValue = value; } }
        string Link_FinancialStatementsBase_pValue;

        /// <summary>
        /// Rebuilt on each read: string.Format puts Link_FinancialStatementsBase into the {0} slot
        /// of the LangApi template. For example, a base of "B" with a template "{0}/report" gives
        /// "B/report". Changing the base therefore changes all eleven financial links at once. A
        /// template that uses an index beyond {0} makes string.Format throw FormatException.
        /// </summary>
        public string Link_OverviewFinancialFieldsData => string.Format(LangApi.Url_OverviewFinancialFieldsData, Link_FinancialStatementsBase); // Overview Financial Fields Data
        public string Link_FinancialReportFields => string.Format(LangApi.Url_FinancialReportFields, Link_FinancialStatementsBase); // Financial Report List Of Fields
        public string Link_FinancialReportData => string.Format(LangApi.Url_FinancialReportData, Link_FinancialStatementsBase); // Finanacial Report Data
        public string Link_FinancialIndicatorData => string.Format(LangApi.Url_FinancialIndicatorData, Link_FinancialStatementsBase); // Financial Indicator Data
        public string Link_FinancialRatiosData => string.Format(LangApi.Url_FinancialRatiosData, Link_FinancialStatementsBase); // Financial Ratios Data
        public string Link_CompanyManagementData => string.Format(LangApi.Url_CompanyManagementData, Link_FinancialStatementsBase); // Company Management Data
        public string Link_CompanyBoardData => string.Format(LangApi.Url_CompanyBoardData, Link_FinancialStatementsBase); // Company Board Data
        public string Link_CompanyHumanResourcePositions => string.Format(LangApi.Url_CompanyHumanResourcePositions, Link_FinancialStatementsBase); // CompanyHumanResourcePositions
        public string Link_CompanyCorporateActions => string.Format(LangApi.Url_CompanyCorporateActions, Link_FinancialStatementsBase); // Corporate Actions
        public string Link_MarketAvailableFinancialReports => string.Format(LangApi.Url_MarketAvailableFinancialReports, Link_FinancialStatementsBase); // Financial Data Exist
        public string Link_CompanyFinancialReportsMainFieldsData => string.Format(LangApi.Url_CompanyFinancialReportsMainFieldsData, Link_FinancialStatementsBase); // Company Financial Reports Main Fields Data

        public string Link_USAExtendedData { get { return Link_USAExtendedData_pValue; } set { Link_USAExtendedData_pValue = value; } }
        string Link_USAExtendedData_pValue;

        /// <summary>
        /// CYVIVEL_BaseURL is derived from this domain, so setting it changes that base address
        /// right away.
        /// </summary>
        public string CYVIVEL_Domain { get { return CYVIVEL_Domain_pValue; } set { CYVIVEL_Domain_pValue = value; } }
        string CYVIVEL_Domain_pValue;

        /// <summary>
        /// A plain stored value with no property derived from it. Unlike CYVIVEL_Domain, changing
        /// it affects nothing else in this class.
        /// </summary>
        public string CYVIVEL_NotificationStreamer_Domain { get { return CYVIVEL_NotificationStreamer_Domain_pValue; } set { CYVIVEL_NotificationStreamer_Domain_pValue = value; } }
        string CYVIVEL_NotificationStreamer_Domain_pValue;

        /// <summary>
        /// Rebuilt on every read by putting CYVIVEL_Domain into {0} of the LangApi template. A null
        /// domain formats as an empty string, so the template's fixed parts come back without a
        /// host.
        /// </summary>
        public string CYVIVEL_BaseURL => string.Format(LangApi.Url_CYVIVEL_Base, CYVIVEL_Domain);

        /// <summary>
        /// The LorriLix and TalsaTro info and base URLs are plain stored values. None is built from
        /// a domain the way CYVIVEL_BaseURL is, so each is set as a complete string.
        /// </summary>
        public string LorriLix_InfoUrl { get { return LorriLix_InfoUrl_pValue; } set { LorriLix_InfoUrl_pValue = value; } }
        string LorriLix_InfoUrl_pValue;

        public string LorriLix_BaseURL { get { return LorriLix_BaseURL_pValue; } set { LorriLix_BaseURL_pValue = value; } }
        string LorriLix_BaseURL_pValue;

        public string TalsaTro_InfoUrl { get { return TalsaTro_InfoUrl_pValue; } set { TalsaTro_InfoUrl_pValue = value; } }
        string TalsaTro_InfoUrl_pValue;

        public string TalsaTro_BaseURL { get { return TalsaTro_BaseURL_pValue; } set { TalsaTro_BaseURL_pValue = value; } }
        string TalsaTro_BaseURL_pValue;



        // Video Uploader & Recording
        public string Link_VideoUploaderURL { get { return GetProperty("Link_VideoUploaderURL", LangApi.Url_VideoUploader_Base); } set { SetProperty("Link_VideoUploaderURL", value); } }
        /// <summary>
        /// Dictionary-backed with a LangApi default. The LangApi member is read only on the first
        /// get of a missing key and its value is stored, so later gets no longer consult LangApi
        /// for this key.
        /// </summary>
        public string Link_LoadUserVideos { get { return GetProperty("Link_LoadUserVideos", LangApi.Url_VideoUploader_LoadAllUserVideos); } set { SetProperty("Link_LoadUserVideos", value); } }
        /// <summary>
        /// The default is a template holding #VIDEO_ID#, returned with the token still in place.
        /// The thumbnail link below uses the same token.
        /// </summary>
        public string Link_VideoYoutubeLink { get { return GetProperty("Link_VideoYoutubeLink", "https://www.youtube.com/watch?v=#VIDEO_ID#"); } set { SetProperty("Link_VideoYoutubeLink", value); } }
        public string Link_VideoYoutubeThumbnail { get { return GetProperty("Link_VideoYoutubeThumbnail", "https://img.youtube.com/vi/#VIDEO_ID#/hqdefault.jpg"); } set { SetProperty("Link_VideoYoutubeThumbnail", value); } }

        // Utils
        public string IndexCalculationURL { get { return GetProperty("IndexCalculationURL", ""); } set { SetProperty("IndexCalculationURL", value); } }
        /// <summary>
        /// Most utility links default to an empty string. The first read still adds the key with
        /// "", so afterwards the dictionary has an entry with an empty value rather than no entry.
        /// </summary>
        public string ScreenShotBasicURL { get { return GetProperty("ScreenShotBasicURL", ""); } set { SetProperty("ScreenShotBasicURL", value); } }
        public string ServerCheckForUpgradesPath { get { return GetProperty("ServerCheckForUpgradesPath", ""); } set { SetProperty("ServerCheckForUpgradesPath", value); } }
        public string ADLineIndicatorBasicUrl { get { return GetProperty("ADLineIndicatorBasicUrl", ""); } set { SetProperty("ADLineIndicatorBasicUrl", value); } }
        /// <summary>
        /// WebsiteRedirectURL and WebsiteRenewSubscriptionURL are the only links in this group with
        /// a non-empty default.
        /// </summary>
        public string WebsiteRedirectURL { get { return GetProperty("WebsiteRedirectURL", "https://portal.example"); } set { SetProperty("WebsiteRedirectURL", value); } }
        public string WebsiteRenewSubscriptionURL { get { return GetProperty("WebsiteRenewSubscriptionURL", LangUi.WebsiteRenewSubscriptionLink); } set { SetProperty("WebsiteRenewSubscriptionURL", value); } }
        public string WebsiteAccountInformationURL { get { return GetProperty("WebsiteAccountInformationURL", ""); } set { SetProperty("WebsiteAccountInformationURL", value); } }
        public string LiveZenraNixMsgURL { get { return GetProperty("LiveZenraNixMsgURL", ""); } set { SetProperty("LiveZenraNixMsgURL", value); } }
        public string LiveAmiBrokerMsgURL { get { return GetProperty("LiveAmiBrokerMsgURL", ""); } set { SetProperty("LiveAmiBrokerMsgURL", value); } }
        public string LiveExcelMsgURL { get { return GetProperty("LiveExcelMsgURL", ""); } set { SetProperty("LiveExcelMsgURL", value); } }
        public string LiveOtherProgramsMsgURL { get { return GetProperty("LiveOtherProgramsMsgURL", ""); } set { SetProperty("LiveOtherProgramsMsgURL", value); } }
        public string LiveVideoTutorialsURL { get { return GetProperty("LiveVideoTutorialsURL", ""); } set { SetProperty("LiveVideoTutorialsURL", value); } }
        public string WebsiteAccountRewardURL { get { return GetProperty("WebsiteAccountRewardURL", ""); } set { SetProperty("WebsiteAccountRewardURL", value); } }
        public string ImgTechnicalStrategiesURL { get { return GetProperty("ImgTechnicalStrategiesURL", ""); } set { SetProperty("ImgTechnicalStrategiesURL", value); } }
        public string UserFiltersURL { get { return GetProperty("UserFiltersURL", ""); } set { SetProperty("UserFiltersURL", value); } }
        public string UserFilterDeleteURL { get { return GetProperty("UserFilterDeleteURL", ""); } set { SetProperty("UserFilterDeleteURL", value); } }
        public string UserFilterAddURL { get { return GetProperty("UserFilterAddURL", ""); } set { SetProperty("UserFilterAddURL", value); } }

        /// <summary>
        /// The default is a relative file path, not a web address. It is returned as written, so
        /// how it resolves depends on where the caller uses it.
        /// </summary>
        public string Link_Video_ffmbeg_Plugin { get { return GetProperty("Link_Video_ffmbeg_Plugin", @"capture_Plugins\ffmpeg.exe"); } set { SetProperty("Link_Video_ffmbeg_Plugin", value); } }


        /// <summary>
        /// The support, sign-up, password and subscribe links take their defaults from LangApi or
        /// LangUi and follow the same store-on-first-read rule.
        /// </summary>
        public string Link_SendMessageToSupport { get { return GetProperty("Link_SendMessageToSupport", LangApi.Url_SendMessageToSupport); } set { SetProperty("Link_SendMessageToSupport", value); } }

        public string Link_SignUp { get { return GetProperty("Link_SignUp", LangUi.Url_SignUp); } set { SetProperty("Link_SignUp", value); } }

        /// <summary>
        /// The key is spelled Link_ForgetPassowrd. A configuration entry overrides the default only
        /// if its key matches this spelling under the dictionary's comparer.
        /// </summary>
        public string Link_ForgetPassowrd { get { return GetProperty("Link_ForgetPassowrd", LangUi.Url_ForgetPassword); } set { SetProperty("Link_ForgetPassowrd", value); } }

        /// <summary>
        /// The default is a fixed literal with an explicit port rather than a localized value. It
        /// applies unless the configuration already holds this key.
        /// </summary>
        public string Link_ServerLiveDataLoader { get { return GetProperty("Link_ServerLiveDataLoader", "http://203.0.113.10:1987/"); } set { SetProperty("Link_ServerLiveDataLoader", value); } }

        public string Link_Subscribe { get { return GetProperty("Link_Subscribe", LangUi.Url_Subscribe); } set { SetProperty("Link_Subscribe", value); } }

        /// <summary>
        /// The default comes from a LangApi member whose name differs from this property's name,
        /// but the stored key is still Link_DownloadQuant.
        /// </summary>
        public string Link_DownloadQuant { get { return GetProperty("Link_DownloadQuant", LangApi.Url_Quant_RequestHistoricalLiquidity); } set { SetProperty("Link_DownloadQuant", value); } }

        /// <summary>
        /// Like every dictionary-backed property, reading this one adds its key to the
        /// configuration dictionary when the key is absent.
        /// </summary>
        public string Link_TechnicalFunction_ChartDescriptionImage { get { return GetProperty("Link_TechnicalFunction_ChartDescriptionImage", LangUi.Url_TechnicalFunction_ChartDescriptionImage_GIF); } set { SetProperty("Link_TechnicalFunction_ChartDescriptionImage", value); } }

    }
}
