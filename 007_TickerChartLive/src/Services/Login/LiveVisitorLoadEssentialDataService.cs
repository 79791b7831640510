/*
 * Reads the ServerOptions block of a visitor's JSON login response and copies each setting into
 * state shared across the application: the authorization session, the Links table of the
 * application configuration, the market tick size table, and static properties on several service
 * and loader classes. One lazily created instance is reached through Instance. LoadData takes the
 * ServerOptions object once and passes that same object to nineteen handlers in a fixed order;
 * only the server date and external URL handlers are defined in this class. HandleExternalUrls
 * does most of the work: it reads the ExternalUrls object, assigns one value per key, and in
 * between hands nested tick size, last trading date and history data to inherited handlers.
 * Nothing is returned, and each assignment overwrites whatever an earlier LoadData call stored.
 */
namespace TickerChartLive.Services.Login
{
    using System;

    using Common;

    using Newtonsoft.Json.Linq;

    using TickerChartLive.Services.AuthorizationSession;
    using TickerChartLive.Services.Market;

    /// <summary>
    /// Acts as the service responsible of loading the essential data required by the ticker for visitors
    /// </summary>
    public class LiveVisitorLoadEssentialDataService : LoadEssetionalDataService
    {
        #region Singleton

        /// <summary>
        /// Backing field for Instance. It stays null until the first read of Instance creates the
        /// object, and nothing in this class ever sets it back to null.
        /// </summary>
        private static LiveVisitorLoadEssentialDataService instance;

        /// <summary>
        /// The only valid and allowed instance to use of <see cref="LiveVisitorLoadEssentialDataService"/> class
        /// </summary>
        public static LiveVisitorLoadEssentialDataService Instance
        {
            get
            {
                // The object is built only on first access, and every later read finds this field
                // set and skips creation. This check and the private constructor are the only way
                // an instance comes into being.
                if (instance == null)
                {
                    // The private constructor does no work, so creating the instance here changes
                    // no state. Every setting is written later, when LoadData runs.
                    instance = new LiveVisitorLoadEssentialDataService();
                }

                // Every call after the first returns the object stored on the first call, so the
                // handlers always run against one shared instance.
                return instance;
            }
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initialize a new instance from this class
        /// </summary>
        private LiveVisitorLoadEssentialDataService()
        {
        }

        #endregion

        /// <summary>
        /// Loads the data from the given JSON login information
        /// </summary>
        /// <param name="jsonLoginInfo">The object representing the login information in JSON format</param>
        public override void LoadData(JToken jsonLoginInfo)
        {
            // The as cast gives null, without throwing, when ServerOptions is missing or holds
            // something other than a JSON object, such as an array or a string. That null still
            // reaches all nineteen handlers below. Both handlers defined in this class index into
            // their argument directly, so they would throw NullReferenceException on it. The
            // handlers run in the listed order, so one that throws stops every handler after it,
            // and those settings keep their previous values.
            var serverConfigurationTable = jsonLoginInfo["ServerOptions"] as JObject;

            // 1.   Proxy server configuration
            this.HandleProxyServerData(serverConfigurationTable);

            // 2.   User id
            this.HandleUserID(serverConfigurationTable);

            // 3.   ChartDataFromServer                             
            this.HandleChartDataFromServerState(serverConfigurationTable);

            // 4.   ServerCurrentDate
            this.HandleServerCurrentDate(serverConfigurationTable);

            // 5.   LeastEndDateMessage
            this.HandleLeastEndDateMessage(serverConfigurationTable);

            // 6.   SubscriptionNearlyEnds
            this.HandleSubscriptionNearlyEnds(serverConfigurationTable);

            // 7.   Super/Nor user
            this.HandleSuperUser(serverConfigurationTable);

            // 8.   Companies Flags (Loads the personalized prefix images and its postition)
            this.HandleCompaniesFlags(serverConfigurationTable);

            // 9.   External urls
            this.HandleExternalUrls(serverConfigurationTable);

            // 10.  SendFiltersToServer
            this.HandleSendFiltersToServerState(serverConfigurationTable);

            // 11.  Notify User About SharedWorkSpace
            this.HandleNeedNotifyUserAboutSharedWorkSpaceState(serverConfigurationTable);

            // 12. LogUsageEnablityState
            this.HandleLogUsageEnablityState(serverConfigurationTable);

            // 13.  ExceptionsLogEnablityState
            this.HandleExceptionsLogEnablityState(serverConfigurationTable);

            // 14.  SendingGUIDInterval
            this.HandleSendingGUIDInterval(serverConfigurationTable);

            // 15.  MaximumAllowedSubscribedTopicsPerMarket
            this.HandleMaximumAllowedSubscribedTopicsPerMarket(serverConfigurationTable);

            // 16   TechnicalSupportEmail
            this.HandelTechnicalSupportInfo(serverConfigurationTable);

            // 17  TechnicalSupportContactMail,TechnicalSupportContactPhoneNumber
            this.HandelTechnicalSupportContactDetails(serverConfigurationTable);

            // 18.  Advance Messages
            this.HandleAdvanceMessages(serverConfigurationTable);

            // 19.  Simple Messages
            this.HandleSimpleMessages(serverConfigurationTable);
        }

        /// <summary>
        /// Reads ServerCurrentDate from the ServerOptions table. A fresh CurrentServerDateInfo
        /// replaces the session's previous one on every call, so no field left from an earlier
        /// login carries over. The value is then handed over in its string form through StringDate.
        /// </summary>
        private void HandleServerCurrentDate(JObject data)
        {
            // This must come before the next line. The StringDate assignment goes through the
            // CurrentServerDate property, so it lands on the object created here and not on an
            // earlier one, and never on a null.
            AuthorizationSessionService.Instance.CurrentServerDate = new CurrentServerDateInfo();
            // If the key is absent, the JObject string indexer returns null. StringDate then
            // receives whatever ConversionUtils.ToString produces for null.
            AuthorizationSessionService.Instance.CurrentServerDate.StringDate = ConversionUtils.ToString(data["ServerCurrentDate"]);
        }

        /// <summary>
        /// Handles the external website urls of the ticker
        /// </summary>
        /// <param name="data">The object which holds the external websites urls</param>
        protected override void HandleExternalUrls(JObject data)
        {
            // A missing or non-object ExternalUrls entry gives null here, and the first indexer
            // access below then throws NullReferenceException, so no link in this method gets
            // assigned. A key that is merely absent inside a valid object does not throw, because
            // the JObject string indexer returns null for it.
            var tableExternalUrls = data["ExternalUrls"] as JObject;

            // Each line reads one key and overwrites one property of the shared Links object, so a
            // value from an earlier login is replaced even when the new response omits the key.
            // Property names and JSON keys do not always match: this property ends in Url and its
            // key does not. Renaming either side therefore needs a check of the other.
            AppConfiguration.GetInstance.Links.CompaniesAndCategoriesDataUrl = ConversionUtils.ToString(tableExternalUrls["CompaniesAndCategoriesData"]);
            AppConfiguration.GetInstance.Links.MarketsStreamersDataUrl = ConversionUtils.ToString(tableExternalUrls["MarketsStreamersData"]);
            AppConfiguration.GetInstance.Links.PredefinedWatchlists = ConversionUtils.ToString(tableExternalUrls["PredefinedWatchlists"]);
            AppConfiguration.GetInstance.Links.FollowedPredefinedWatchlists = ConversionUtils.ToString(tableExternalUrls["FollowedPredefinedWatchlists"]);
            AppConfiguration.GetInstance.Links.SaveFollowingWatchlists = ConversionUtils.ToString(tableExternalUrls["SaveFollowingWatchlists"]);
            AppConfiguration.GetInstance.Links.Link_RedirectTokenURL = ConversionUtils.ToString(tableExternalUrls["Link_RedirectTokenURL"]);
            AppConfiguration.GetInstance.Links.Link_CurrentSubscriptions = ConversionUtils.ToString(tableExternalUrls["Link_CurrentSubscriptions"]);
            AppConfiguration.GetInstance.Links.Link_FreeColumnsBase = ConversionUtils.ToString(tableExternalUrls["Link_FreeColumnsBase"]);
            AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase = ConversionUtils.ToString(tableExternalUrls["Link_FinancialStatementsBase"]);
            AppConfiguration.GetInstance.Links.WebsiteRedirectURL = ConversionUtils.ToString(tableExternalUrls["WebsiteRedirectURL"]);
            AppConfiguration.GetInstance.Links.WebsiteRenewSubscriptionURL = ConversionUtils.ToString(tableExternalUrls["WebsiteRenewSubscriptionURL"]);
            AppConfiguration.GetInstance.Links.WebsiteAccountInformationURL = ConversionUtils.ToString(tableExternalUrls["WebsiteAccountInformationURL"]);
            AppConfiguration.GetInstance.Links.WebsiteAccountRewardURL = ConversionUtils.ToString(tableExternalUrls["WebsiteAccountRewardURL"]);
            AppConfiguration.GetInstance.Links.Link_Subscribe = ConversionUtils.ToString(tableExternalUrls["Link_Subscribe"]);
            AppConfiguration.GetInstance.Links.Link_SignUp = ConversionUtils.ToString(tableExternalUrls["Link_SignUp"]);
            AppConfiguration.GetInstance.Links.Link_ForgetPassowrd = ConversionUtils.ToString(tableExternalUrls["Link_ForgetPassword"]);
            AppConfiguration.GetInstance.Links.Link_SendMessageToSupport = ConversionUtils.ToString(tableExternalUrls["Link_SendMessageToSupport"]);
            AppConfiguration.GetInstance.Links.Link_ServerLiveDataLoader = ConversionUtils.ToString(tableExternalUrls["Link_ServerLiveDataLoader"]);
            AppConfiguration.GetInstance.Links.LiveZenraNixMsgURL = ConversionUtils.ToString(tableExternalUrls["LiveZenraNixMsgURL"]);
            AppConfiguration.GetInstance.Links.LiveAmiBrokerMsgURL = ConversionUtils.ToString(tableExternalUrls["LiveAmiBrokerMsgURL"]);
            AppConfiguration.GetInstance.Links.LiveExcelMsgURL = ConversionUtils.ToString(tableExternalUrls["LiveExcelMsgURL"]);
            AppConfiguration.GetInstance.Links.LiveOtherProgramsMsgURL = ConversionUtils.ToString(tableExternalUrls["LiveOtherProgramsMsgURL"]);
            AppConfiguration.GetInstance.Links.LiveVideoTutorialsURL = ConversionUtils.ToString(tableExternalUrls["LiveVideoTutorialsURL"]);
            AppConfiguration.GetInstance.Links.ImgTechnicalStrategiesURL = ConversionUtils.ToString(tableExternalUrls["ImgTechnicalStrategiesURL"]);
            AppConfiguration.GetInstance.Links.Link_TechnicalFunction_ChartDescriptionImage = ConversionUtils.ToString(tableExternalUrls["Link_TechnicalFunction_ChartDescriptionImage"]);
            AppConfiguration.GetInstance.Links.UserFiltersURL = ConversionUtils.ToString(tableExternalUrls["UserFiltersURL"]);
            AppConfiguration.GetInstance.Links.UserFilterDeleteURL = ConversionUtils.ToString(tableExternalUrls["UserFilterDeleteURL"]);
            AppConfiguration.GetInstance.Links.UserFilterAddURL = ConversionUtils.ToString(tableExternalUrls["UserFilterAddURL"]);
            AppConfiguration.GetInstance.Links.MajorStakeHoldersURL = ConversionUtils.ToString(tableExternalUrls["MajorStakeHoldersURL"]);
            AppConfiguration.GetInstance.Links.NewsTitleURL = ConversionUtils.ToString(tableExternalUrls["NewsTitleURL"]);

            // The tick sizes come as a single string under MarketsTickSize, not as a nested
            // object. The string first goes through the inherited HandleMarketsTickSize, and the
            // value that call returns is what MarketTickSize loads.
            string tickSizes = ConversionUtils.ToString(tableExternalUrls["MarketsTickSize"]);
            // This rebuilds the shared tick size table partway through the link assignments. If
            // loading throws, every link assigned after this line keeps its value from the
            // previous login.
            MarketTickSize.Instance.LoadFromJsonString(this.HandleMarketsTickSize(tickSizes));

            // The assignments resume here. Everything from this line to the end depends on the
            // tick size load above completing without an exception.
            AppConfiguration.GetInstance.Links.Link_TickerChartSendingGUIDPage = ConversionUtils.ToString(tableExternalUrls["Link_TickerChartSendingGUIDPage"]);
            AppConfiguration.GetInstance.Links.AnnouncementsURL = ConversionUtils.ToString(tableExternalUrls["AnnouncementsURL"]);
            AppConfiguration.GetInstance.Links.NewsLatestURL = ConversionUtils.ToString(tableExternalUrls["NewsLatestURL"]);
            AppConfiguration.GetInstance.Links.Link_TickerChartAnnouncementDetails = ConversionUtils.ToString(tableExternalUrls["Link_TickerChartAnnouncementDetails"]);
            AppConfiguration.GetInstance.Links.Link_ChartNewsBySectorID = ConversionUtils.ToString(tableExternalUrls["Link_ChartNewsBySectorID"]);
            AppConfiguration.GetInstance.Links.IndexCalculationURL = ConversionUtils.ToString(tableExternalUrls["IndexCalculationURL"]);
            // LastTradingDatePerMarket is a nested object keyed per market, not a string. If the
            // key is missing or holds another JSON type, the as cast passes null to the inherited
            // handler, and the outcome then depends on that handler.
            this.HandleLastTradingDatePerMarket(tableExternalUrls["LastTradingDatePerMarket"] as JObject);

            AppConfiguration.GetInstance.Links.Link_TeamViewerMacExternal = ConversionUtils.ToString(tableExternalUrls["Link_TeamViewerMacExternal"]);
            AppConfiguration.GetInstance.Links.Link_DownloadQuant = ConversionUtils.ToString(tableExternalUrls["Link_DownloadQuant"]);
            AppConfiguration.GetInstance.Links.Link_UploadSecuredMarketWatchPage = ConversionUtils.ToString(tableExternalUrls["Link_UploadSecuredMarketWatchPage"]);
            AppConfiguration.GetInstance.Links.ScreenShotBasicURL = ConversionUtils.ToString(tableExternalUrls["ScreenShotBasicURL"]);
            AppConfiguration.GetInstance.Links.Link_AlertsBase = ConversionUtils.ToString(tableExternalUrls["Link_AlertsBase"]);
            AppConfiguration.GetInstance.Links.Link_SmartOrder = ConversionUtils.ToString(tableExternalUrls["Link_SmartOrder"]);
            // The three history entries are nested objects, handed to inherited handlers the same
            // way. Each handler receives null if its entry is missing or is not an object.
            this.HandleAlertsHistory(tableExternalUrls["Link_HistoricalAlerts"] as JObject);
            this.HandleHistoricalPricesLoader(tableExternalUrls["Link_HistoricalPricesLoader"] as JObject);
            this.HandleTradesHistory(tableExternalUrls["Link_HistoricalTrades"] as JObject);
            // Plain string copies resume after the nested handlers. Their values do not depend on
            // what those handlers did, only on those handlers not throwing.
            AppConfiguration.GetInstance.Links.ServerCheckForUpgradesPath = ConversionUtils.ToString(tableExternalUrls["ServerCheckForUpgradesPath"]);
            AppConfiguration.GetInstance.Links.Link_HistoricalLiquidity = ConversionUtils.ToString(tableExternalUrls["Link_HistoricalLiquidity"]);
            AppConfiguration.GetInstance.Links.ADLineIndicatorBasicUrl = ConversionUtils.ToString(tableExternalUrls["ADLineIndicatorBasicUrl"]);
            AppConfiguration.GetInstance.Links.ReleaseNotesURL = ConversionUtils.ToString(tableExternalUrls["ReleaseNotesURL"]);
            AppConfiguration.GetInstance.Links.HasReleaseNotesURL = ConversionUtils.ToString(tableExternalUrls["HasReleaseNotesURL"]);
            AppConfiguration.GetInstance.Links.Link_HistoricalNumericalAlerts = ConversionUtils.ToString(tableExternalUrls["Link_HistoricalNumericalAlerts"]);

            // These endpoints go to static properties on a trading service class rather than to
            // Links. They are shared by every user of that class and are overwritten on each
            // LoadData call, so code reading them before login sees whatever they held before.
            Services.Trading.Nordevio.NordevioService.NordevioBaseUrl = ConversionUtils.ToString(tableExternalUrls["NordevioBaseUrl"]);
            Services.Trading.Nordevio.NordevioService.NordevioAuthorizationUrl = ConversionUtils.ToString(tableExternalUrls["NordevioAuthorizationUrl"]);
            Services.Trading.Nordevio.NordevioService.NordevioTokenUrl = ConversionUtils.ToString(tableExternalUrls["NordevioTokenUrl"]);
            Services.Trading.Nordevio.NordevioService.NordevioConnectionLoggingUrl = ConversionUtils.ToString(tableExternalUrls["NordevioConnectionLoggingUrl"]);
            Services.Trading.Nordevio.NordevioService.NordevioNotificationsStreamerDomain = ConversionUtils.ToString(tableExternalUrls["NordevioNotificationsStreamerDomain"]);
            Services.Trading.Nordevio.NordevioService.NordevioInfoUrl = ConversionUtils.ToString(tableExternalUrls["NordevioInfoUrl"]);

            // These are stored statically in the same way as the block above. Any code reading
            // them must run after LoadData to see this login's values.
            Services.Trading.PaperTrading.PaperTradingService.PaperTradingBaseUrl = ConversionUtils.ToString(tableExternalUrls["PaperTradingBaseUrl"]);
            Services.Trading.PaperTrading.PaperTradingService.PaperTradingInfoUrl = ConversionUtils.ToString(tableExternalUrls["PaperTradingInfoUrl"]);

            Services.Trading.TradeStation.TradeStationService.TradeStationInfoUrl = ConversionUtils.ToString(tableExternalUrls["TradeStationInfoUrl"]);

            // For this provider and the next, the info and base URLs go to Links, while the
            // refresh interval goes to a static property on the provider's service class. A change
            // to one provider therefore touches two places.
            AppConfiguration.GetInstance.Links.TalsaTro_InfoUrl = ConversionUtils.ToString(tableExternalUrls["TalsaTro_InfoUrl"]);
            AppConfiguration.GetInstance.Links.TalsaTro_BaseURL = ConversionUtils.ToString(tableExternalUrls["TalsaTro_BaseUrl"]);
            // This is the only kind of value in the method that is converted beyond text. The
            // token is first turned into a string by ConversionUtils.ToString and then into an
            // integer by ConversionUtils.ToInt. The result goes to a property whose name states
            // seconds. How empty or non-numeric text is treated is decided inside ToInt.
            Services.Trading.TalsaTro.TalsaTroService.AutoRefreshIntervalInSeconds = ConversionUtils.ToInt(ConversionUtils.ToString(tableExternalUrls["TalsaTro_AutoRefreshIntervalInSeconds"]));

            AppConfiguration.GetInstance.Links.LorriLix_InfoUrl = ConversionUtils.ToString(tableExternalUrls["LorriLix_InfoUrl"]);
            AppConfiguration.GetInstance.Links.LorriLix_BaseURL = ConversionUtils.ToString(tableExternalUrls["LorriLix_BaseUrl"]);
            // This uses the same two-step conversion as the interval above, written to the second
            // provider's static interval property.
            Services.Trading.LorriLix.LorriLixService.AutoRefreshIntervalInSeconds = ConversionUtils.ToInt(ConversionUtils.ToString(tableExternalUrls["LorriLix_AutoRefreshIntervalInSeconds"]));

            // This URL is kept as a static property on a data loader class, not on a service or on
            // Links. Code that needs it has to read it from that loader.
            Loaders.Trading.SeldaBex.SeldaBexDataLoader.SeldaBexInfoUrl = ConversionUtils.ToString(tableExternalUrls["SeldaBexInfoUrl"]);

            // The video upload, listing and thumbnail links are plain string copies like the rest.
            // They are grouped here only by key.
            AppConfiguration.GetInstance.Links.Link_VideoUploaderURL = ConversionUtils.ToString(tableExternalUrls["Link_VideoUploaderURL"]);
            AppConfiguration.GetInstance.Links.Link_LoadUserVideos = ConversionUtils.ToString(tableExternalUrls["Link_LoadUserVideos"]);
            AppConfiguration.GetInstance.Links.Link_VideoYoutubeLink = ConversionUtils.ToString(tableExternalUrls["Link_VideoYoutubeLink"]);
            AppConfiguration.GetInstance.Links.Link_VideoYoutubeThumbnail = ConversionUtils.ToString(tableExternalUrls["Link_VideoYoutubeThumbnail"]);
            AppConfiguration.GetInstance.Links.Link_Video_ffmbeg_Plugin = ConversionUtils.ToString(tableExternalUrls["Link_Video_ffmbeg_Plugin"]);
            // The workspace and cloud watchlist base links that follow are also overwritten on
            // every call, even when the server omits them.
            AppConfiguration.GetInstance.Links.Link_UploadWorkSpaceSilently = ConversionUtils.ToString(tableExternalUrls["Link_UploadWorkSpaceSilently"]);
            AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase = ConversionUtils.ToString(tableExternalUrls["Link_WorkSpaceOnCloudBase"]);
            AppConfiguration.GetInstance.Links.Link_CloudWatchlistsBase = ConversionUtils.ToString(tableExternalUrls["Link_CloudWatchlistsBase"]);
            AppConfiguration.GetInstance.Links.Link_ZenraNix_ServerBaseURL = ConversionUtils.ToString(tableExternalUrls["Link_ZenraNix_ServerBaseURL"]);
            AppConfiguration.GetInstance.Links.Link_ZenraNix_ListFormulas = ConversionUtils.ToString(tableExternalUrls["Link_ZenraNix_ListFormulas"]);
            AppConfiguration.GetInstance.Links.Link_ZenraNix_JavaServerBaseURL = ConversionUtils.ToString(tableExternalUrls["Link_ZenraNix_JavaServerBaseURL"]);
            AppConfiguration.GetInstance.Links.Link_ZenraNix_LogFailReason = ConversionUtils.ToString(tableExternalUrls["Link_ZenraNix_LogFailReason"]);

            // The publisher nickname is a user-facing value, not a URL, yet it is read from the
            // same ExternalUrls object. It is stored statically on the chart publishing service,
            // so the next login replaces it.
            Services.Community.PublishChart.PublishChartService.PublisherProfileNickName = ConversionUtils.ToString(tableExternalUrls["PublisherProfileNickName"]);
            // The community portal and publishing links are copied one key to one property. Each
            // key string on the right is exactly what the server response must contain for the
            // property to get a non-null source.
            AppConfiguration.GetInstance.Links.Link_Community_Portal_OpenUrl = ConversionUtils.ToString(tableExternalUrls["Link_Community_Portal_OpenUrl"]);
            AppConfiguration.GetInstance.Links.Link_Community_Portal = ConversionUtils.ToString(tableExternalUrls["Link_Community_Portal"]);
            AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas = ConversionUtils.ToString(tableExternalUrls["Link_Community_Portal_Ideas"]);
            AppConfiguration.GetInstance.Links.Link_Community_Portal_PublisherProfile = ConversionUtils.ToString(tableExternalUrls["Link_Community_Portal_PublisherProfile"]);
            AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage = ConversionUtils.ToString(tableExternalUrls["Link_Community_Portal_CompanyPage"]);
            AppConfiguration.GetInstance.Links.Link_Community_Portal_MarketPage = ConversionUtils.ToString(tableExternalUrls["Link_Community_Portal_MarketPage"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_AddIdea = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_AddIdea"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_SavePublisherProfile = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_SavePublisherProfile"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_LoadPublisherProfile = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_LoadPublisherProfile"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_CheckIfNickNameExists = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_CheckIfNickNameExists"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_LoadCategories = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_LoadCategories"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_GetTags = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_GetTags"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_GetIdeaInfo = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_GetIdeaInfo"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_CanUpdateIdea = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_CanUpdateIdea"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_UpdateIdea = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_UpdateIdea"]);
            AppConfiguration.GetInstance.Links.Link_PublishChart_DeleteIdea = ConversionUtils.ToString(tableExternalUrls["Link_PublishChart_DeleteIdea"]);
            // In the community API block, the key on the right decides which value a property
            // receives, even where the property name on the left reads differently. Any rename
            // must be traced through both the response and every reader of the property.
            AppConfiguration.GetInstance.Links.Link_Community_API_AnalystsByMarket = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_AnalystsByMarket"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisNotifications = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_AnalysisNotifications"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_MarkNotificationsAsRead = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_MarkNotificationsAsRead"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_MyIdeas = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_MyIdeas"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByMarket = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_AnalysisByMarket"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByCompany = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_AnalysisByCompany"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByAnalyst = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_AnalysisByAnalyst"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisFeed = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_AnalysisFeed"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_PublisherProfileInfo = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_PublisherProfileInfo"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_LikeAnalysis = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_LikeAnalysis"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_UnLikeAnalysis = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_UnLikeAnalysis"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_FollowAnalysis = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_FollowAnalysis"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_UnFollowAnalysis = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_UnFollowAnalysis"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_FollowAuthor = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_FollowAnalyst"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_UnFollowAnalyst = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_UnFollowAnalyst"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisComments = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_AnalysisComments"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_AddComment = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_Analysis_AddComment"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_DeleteComment = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_Analysis_DeleteComment"]);
            AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_UpVoteComment = ConversionUtils.ToString(tableExternalUrls["Link_Community_API_Analysis_UpVoteComment"]);

            // This is a single extended data link, read and stored like the others.
            AppConfiguration.GetInstance.Links.Link_USAExtendedData = ConversionUtils.ToString(tableExternalUrls["Link_USAExtendedData"]);

            // The three lookup links check whether a user name, an email address or a mobile
            // number is already taken. The account creation and password reset steps follow them.
            AppConfiguration.GetInstance.Links.Link_CheckUserNameIsAlreadyUsed = ConversionUtils.ToString(tableExternalUrls["Link_CheckUserNameIsAlreadyUsed"]);
            AppConfiguration.GetInstance.Links.Link_CheckEmailIsAlreadyUsed = ConversionUtils.ToString(tableExternalUrls["Link_CheckEmailIsAlreadyUsed"]);
            AppConfiguration.GetInstance.Links.Link_CheckMobileIsAlreadyUsed = ConversionUtils.ToString(tableExternalUrls["Link_CheckMobileIsAlreadyUsed"]);

            // Account creation is split into three endpoints, for sending a one-time password,
            // verifying it and adding the user. All three are stored independently, so the server
            // must supply each one.
            AppConfiguration.GetInstance.Links.Link_CreateAccount_SendOTP = ConversionUtils.ToString(tableExternalUrls["Link_CreateAccount_SendOTP"]);
            AppConfiguration.GetInstance.Links.Link_CreateAccount_VerfiyOTP = ConversionUtils.ToString(tableExternalUrls["Link_CreateAccount_VerfiyOTP"]);
            AppConfiguration.GetInstance.Links.Link_CreateAccount_AddUser = ConversionUtils.ToString(tableExternalUrls["Link_CreateAccount_AddUser"]);

            // Password reset mirrors the same three-step layout: sending a one-time password,
            // verifying it and changing the password.
            AppConfiguration.GetInstance.Links.Link_ForgetPassword_SendOTP = ConversionUtils.ToString(tableExternalUrls["Link_ForgetPassword_SendOTP"]);
            AppConfiguration.GetInstance.Links.Link_ForgetPassword_VerifyOTP = ConversionUtils.ToString(tableExternalUrls["Link_ForgetPassword_VerifyOTP"]);
            // This is the last assignment. Reaching it means no indexer access or nested handler
            // above threw, although every key the server left out still wrote the result of
            // converting null.
            AppConfiguration.GetInstance.Links.Link_ForgetPassword_ChangePassword = ConversionUtils.ToString(tableExternalUrls["Link_ForgetPassword_ChangePassword"]);
        }
    }
}
