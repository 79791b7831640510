/*
 * Applies the data section of a login response to process-wide configuration, using one lazily
 * created instance handed out by Instance. LoadData takes the DATA object from the login JSON and
 * passes it to a fixed sequence of handlers. Only after all of them have run does it write the
 * application properties and the shared AppConfiguration to storage, so everything the handlers
 * set is saved in one pass. The overridden HandleExternalUrls reads the EXTERNAL_INFO object and
 * copies each entry as text into the AppConfiguration links or into static members of trading,
 * loader and community classes. It hands a few nested objects to dedicated handlers. Because this
 * state lives in singletons and statics, later readers see whatever the most recent login wrote.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Login-data loader that overrides LoadData and HandleExternalUrls. Every other Handle method
    /// called here is inherited, since none is defined in this class. The private constructor means
    /// Instance is the only way to obtain an object, so at most one exists per process under normal
    /// single-threaded first access.
    /// </summary>
    public class LiveSubscribedLoadEesstionalDataService: LoadEssetionalDataService
    {
        #region Static Fields
        /// <summary>
        /// Stays null until Instance is first read, so no loader is built if login data is never
        /// processed.
        /// </summary>
        private static LiveSubscribedLoadEesstionalDataService mInstance = null;
        #endregion

        #region Properties
        /// <summary>
        /// Builds the instance on the first read and returns that same object on every later read.
        /// Callers can therefore keep the reference or fetch it again and get identical state.
        /// </summary>
        public static LiveSubscribedLoadEesstionalDataService Instance
        {
            get
            {
                // The first-access branch is the only place the private constructor is invoked.
                if (mInstance == null)
                {
                    mInstance = new LiveSubscribedLoadEesstionalDataService();
                }

                return mInstance;

            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Private so that construction goes through Instance. The empty body means all setup comes
        /// from the base constructor.
        /// </summary>
        private LiveSubscribedLoadEesstionalDataService():base()
        {
        }
        #endregion
        #region Load Essential Data Methods
        /// <summary>
        /// Precondition: jsonLoginInfo must carry DATA as a JSON object. If DATA is missing or not
        /// an object, data is null and is passed to every handler in turn. The override of
        /// HandleExternalUrls indexes it directly, and indexing a null reference throws
        /// NullReferenceException. The two persistence calls at the end must stay after all
        /// handlers so that the stored state includes every value applied here.
        /// </summary>
        public override void LoadData(JToken jsonLoginInfo)
        {
            // The as cast keeps only object values. A missing DATA key on a JObject yields null
            // from the indexer, and an array or primitive value also becomes null here instead of
            // throwing.
            JObject data = jsonLoginInfo[AppValuesHashtableKeysMobile.DATA] as JObject;

            HandleProxyServerData(data);

            HandleUserID(data);

            HandleChartDataFromServerState(data);

            HandleLeastEndDateMessage(data);

            HandleSubscriptionNearlyEnds(data);

            HandleSuperUser(data);

            HandleCompaniesFlags(data);

            // Dispatches to the override below. Besides links, it also feeds market tick sizes,
            // last trading dates, alerts history, historical price loader settings and trades
            // history to their own handlers.
            HandleExternalUrls(data);

            // The following handlers each read their own keys from the same data object. They are
            // called in a fixed sequence, and nothing between them checks whether a previous one
            // succeeded; an exception in any of them skips the rest, including the writes at the
            // end.
            HandleSendFiltersToServerState(data);
            HandleNeedNotifyUserAboutSharedWorkSpaceState(data);

            HandleLogUsageEnablityState(data);
            HandleExceptionsLogEnablityState(data);

            HandleSendingGUIDInterval(data);

            HandleMaximumAllowedSubscribedTopicsPerMarket(data);

            HandelTechnicalSupportInfo(data);

            HandelTechnicalSupportContactDetails(data);

            HandleAdvanceMessages(data);

            HandleSimpleMessages(data);

            // Runs after every handler so that the saved application properties contain this
            // login's values. ApplicationProperties is passed by ref, which C# permits only for a
            // field or a ref-returning member. This lets WriteApplicationProperties replace the
            // object stored on the state service, not just modify it.
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties);
            // Persists AppConfiguration, including the Links values assigned in
            // HandleExternalUrls. Moving this call before that handler would save links from
            // before this login.
            Common.AppConfiguration.GetInstance.WriteToFile();
        }

        /// <summary>
        /// Each entry is read from EXTERNAL_INFO by key and converted with ConversionUtils.ToString
        /// before assignment, so links are stored as text whatever their JSON type. A key absent
        /// from the object makes the JObject indexer return null, and that null is what ToString
        /// receives. Every assignment runs unconditionally, so a link the server omits overwrites
        /// any value held from an earlier login instead of keeping it.
        /// </summary>
        protected override void HandleExternalUrls(JObject data)
        {
            // Null when EXTERNAL_INFO is missing or not an object. Every line below dereferences
            // this variable, so the method requires the object to be present.
            JObject ExternalInfoData = data[AppValuesHashtableKeysMobile.EXTERNAL_INFO] as JObject;

            // Property names and key names do not always match. For example,
            // MarketsStreamersDataUrl is filled from STREAMER_COMPANIES_INFO, so search by key
            // constant when tracing where a value comes from.
            Common.AppConfiguration.GetInstance.Links.CompaniesAndCategoriesDataUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.COMPANIES_AND_CATEGORIES_DATA_URL]);

            Common.AppConfiguration.GetInstance.Links.MarketsStreamersDataUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.STREAMER_COMPANIES_INFO]);

            // Predefined and followed watchlist locations, plus the endpoint for saving followed
            // lists, each read from its own key.
            Common.AppConfiguration.GetInstance.Links.PredefinedWatchlists = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.PREDEFINED_WATCHLISTS]);
            Common.AppConfiguration.GetInstance.Links.FollowedPredefinedWatchlists = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.FOLLOWED_PREDEFINED_WATCHLISTS]);

            Common.AppConfiguration.GetInstance.Links.SaveFollowingWatchlists = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.SAVE_FOLLOWING_WATCHLISTS]);

            Common.AppConfiguration.GetInstance.Links.Link_RedirectTokenURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.REDIRECT_URL]);
            Common.AppConfiguration.GetInstance.Links.Link_CurrentSubscriptions = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CURRENT_SUBSCRIPTIONS]);

            Common.AppConfiguration.GetInstance.Links.Link_FreeColumnsBase = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_FREE_COLUMNS]);
            Common.AppConfiguration.GetInstance.Links.Link_FinancialStatementsBase = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_FINANCIAL_STATEMENTS]);

            // Website pages for redirect, renewal, account information and rewards. These are four
            // independent values, not derived from a common base.
            Common.AppConfiguration.GetInstance.Links.WebsiteRedirectURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.WEBSITE_REDIRECT_URL]);
            Common.AppConfiguration.GetInstance.Links.WebsiteRenewSubscriptionURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.WEBSITE_RENEW_SUBSCRIPTION_URL]);
            Common.AppConfiguration.GetInstance.Links.WebsiteAccountInformationURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.WEBSITE_ACCOUNT_INFO_URL]);
            Common.AppConfiguration.GetInstance.Links.WebsiteAccountRewardURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.WEBSITE_ACCOUNT_REWARD_URL]);

            // Account-related pages such as subscribe, sign up, forgotten password and support
            // messaging, each read from its own key. Link_ForgetPassowrd is spelled as the
            // property is declared.
            Common.AppConfiguration.GetInstance.Links.Link_Subscribe = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SUBSCRIBE]);
            Common.AppConfiguration.GetInstance.Links.Link_SignUp = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SIGNUP]);
            Common.AppConfiguration.GetInstance.Links.Link_ForgetPassowrd = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_FORGOT_PASSWORD]);
            Common.AppConfiguration.GetInstance.Links.Link_SendMessageToSupport = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SEND_MESSAGE_TO_SUPPORT]);
            Common.AppConfiguration.GetInstance.Links.Link_ServerLiveDataLoader = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SERVER_DATA_LOADER]);
            // Message and tutorial links for each external-program integration. Each reads a
            // separate key, so one integration's link can change without affecting the others.
            Common.AppConfiguration.GetInstance.Links.LiveZenraNixMsgURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LIVE_ZENRANIX_MSG_URL]);
            Common.AppConfiguration.GetInstance.Links.LiveAmiBrokerMsgURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LIVE_AMI_BROKER_MSG_URL]);
            Common.AppConfiguration.GetInstance.Links.LiveExcelMsgURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LIVE_EXCEL_MSG_URL]);
            Common.AppConfiguration.GetInstance.Links.LiveOtherProgramsMsgURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LIVE_OTHER_PROGRAMS_MSG_URL]);
            Common.AppConfiguration.GetInstance.Links.LiveVideoTutorialsURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LIVE_VIDEO_TUTORIALS_URL]);
            Common.AppConfiguration.GetInstance.Links.ImgTechnicalStrategiesURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.IMG_TECHNICAL_STRATEGIES_URL]);
            Common.AppConfiguration.GetInstance.Links.Link_TechnicalFunction_ChartDescriptionImage = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.TECHNICAL_FUNCTION_CHART_DESCRIPTION_IMG]);

            // The user filter list, add and delete endpoints are stored separately, so each
            // operation can point to a different address.
            Common.AppConfiguration.GetInstance.Links.UserFiltersURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.USER_FILTERS_URL]);
            Common.AppConfiguration.GetInstance.Links.UserFilterAddURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.USER_FILTER_ADD_URL]);
            Common.AppConfiguration.GetInstance.Links.UserFilterDeleteURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.USER_FILTER_DELETE_URL]);

            Common.AppConfiguration.GetInstance.Links.MajorStakeHoldersURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.MAJOR_STAKEHOLDERS_URl]);

            Common.AppConfiguration.GetInstance.Links.NewsTitleURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.NEWS_TITLE_URL]);

            // Tick sizes arrive as text under MARKETS_TICK_SIZE. That string goes through
            // HandleMarketsTickSize, and the string it returns is what
            // MarketTickSize.LoadFromJsonString parses. MarketTickSize is therefore reloaded on
            // every login from this key.
            string marketsTickSizeJson = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.MARKETS_TICK_SIZE]);
            TickerChartLive.Services.Market.MarketTickSize.Instance.LoadFromJsonString(HandleMarketsTickSize(marketsTickSizeJson));

            Common.AppConfiguration.GetInstance.Links.Link_TickerChartSendingGUIDPage = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SENDING_GUID_PAGE]);

            // Announcement and news endpoints: the announcement list, the latest news,
            // announcement details and news by sector ID.
            Common.AppConfiguration.GetInstance.Links.AnnouncementsURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.ANNOUNCEMENTS_URL]);
            Common.AppConfiguration.GetInstance.Links.NewsLatestURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_NEWS_LATEST]);
            Common.AppConfiguration.GetInstance.Links.Link_TickerChartAnnouncementDetails = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_ANNOUNCEMENT_DETAILS]);
            Common.AppConfiguration.GetInstance.Links.Link_ChartNewsBySectorID = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CHART_NEWS_BY_SECTOR_ID]);

            Common.AppConfiguration.GetInstance.Links.IndexCalculationURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.INDEX_CALCULATION_URL]);

            // Unlike the links, this entry is taken as a nested object. The as cast turns a
            // missing or non-object value into null, and that null reaches
            // HandleLastTradingDatePerMarket unchanged.
            HandleLastTradingDatePerMarket(ExternalInfoData[AppValuesHashtableKeysMobile.LAST_TRADING_DATE_PER_MARKET_URL] as JObject);

            Common.AppConfiguration.GetInstance.Links.Link_TeamViewerMacExternal = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_TEAMVIEWER_MAC_EXTERNAL]);

            Common.AppConfiguration.GetInstance.Links.Link_DownloadQuant = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_DOWNLOAD_QUANT]);

            Common.AppConfiguration.GetInstance.Links.Link_UploadSecuredMarketWatchPage = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_UPLOAD_SECURED_MARKET_WATCH_PAGES]);

            Common.AppConfiguration.GetInstance.Links.ScreenShotBasicURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SCREENSHOT_URL]);

            // Alerts history is also a nested object, null when absent or not an object. It is
            // handled before Link_AlertsBase and Link_SmartOrder are assigned, so if that handler
            // reads either link it sees the value from before this call.
            HandleAlertsHistory(ExternalInfoData[AppValuesHashtableKeysMobile.TICKETCHART_ALERTS] as JObject);
            Common.AppConfiguration.GetInstance.Links.Link_AlertsBase = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_ALERTS_BASE]);
            Common.AppConfiguration.GetInstance.Links.Link_SmartOrder = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SMART_ORDER_BASE]);

            // Historical price loader and trades history settings are nested objects passed to
            // their own handlers. Each handler receives null when its key is absent or not an
            // object.
            HandleHistoricalPricesLoader(ExternalInfoData[AppValuesHashtableKeysMobile.HISTORICAL_PRICE_LOADER_JSON] as JObject);

            HandleTradesHistory(ExternalInfoData[AppValuesHashtableKeysMobile.TRADES_HISTORY_JSON] as JObject);

            // Upgrade-check path, historical liquidity and indicator base URL, stored as text like
            // the links above.
            Common.AppConfiguration.GetInstance.Links.ServerCheckForUpgradesPath = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.CHECK_FOR_UPDATES]);

            Common.AppConfiguration.GetInstance.Links.Link_HistoricalLiquidity = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.HISTORICAL_LIQUIDITY]);

            Common.AppConfiguration.GetInstance.Links.ADLineIndicatorBasicUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.INDICATOR_AD_LINE]);

            Common.AppConfiguration.GetInstance.Links.ReleaseNotesURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.RELEASE_NOTES]);
            // HasReleaseNotesURL is stored as a string from its own key and is not converted to a
            // flag here.
            Common.AppConfiguration.GetInstance.Links.HasReleaseNotesURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.HAS_RELEASE_NOTES]);

            Common.AppConfiguration.GetInstance.Links.Link_HistoricalNumericalAlerts = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_HISTORICAL_NUMERICAL_ALERTS]);


            #region Trading
            // Trading endpoints are stored in static members of the service and loader classes
            // rather than in Links. They are shared process-wide and stay in effect until the next
            // login overwrites them.
            TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioBaseUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_NORDEVIO_BASE_URL]);
            TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioAuthorizationUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_NORDEVIO_AUTHORIZATION_URL]);
            TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioTokenUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_NORDEVIO_TOKEN_URL]);
            TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioConnectionLoggingUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_NORDEVIO_CONNECTION_LOGGING_URL]);
            TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioNotificationsStreamerDomain = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_NORDEVIO_NOTIFICATIONS_STREAMER]);



            // The paper trading base and info URLs come from two keys, so the info page is not
            // derived from the base URL.
            TickerChartLive.Services.Trading.PaperTrading.PaperTradingService.PaperTradingBaseUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_PAPER_TRADING_BASE_URL]);
            TickerChartLive.Services.Trading.PaperTrading.PaperTradingService.PaperTradingInfoUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_PAPER_TRADING_INFO_URL]);

            TickerChartLive.Services.Trading.Nordevio.NordevioService.NordevioInfoUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_NORDEVIO_INFO_URL]);

            TickerChartLive.Loaders.Trading.SeldaBex.SeldaBexDataLoader.SeldaBexInfoUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_SELDABEX_INFO_URL]);

            TickerChartLive.Services.Trading.TradeStation.TradeStationService.TradeStationInfoUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_TRADESTATION_INFO_URL]);
            // The production and simulation base URLs come from separate keys, and both are set on
            // every login regardless of which mode is later used.
            TickerChartLive.Loaders.Trading.TradeStation.PropertyValues.BaseUrlProduction = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_TRADESTATION_BASE_URL]);
            TickerChartLive.Loaders.Trading.TradeStation.PropertyValues.BaseUrlSimulation = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_TRADESTATION_SIMULATION_BASE_URL]);

            Common.AppConfiguration.GetInstance.Links.TalsaTro_InfoUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_TALSATRO_INFO]);
            Common.AppConfiguration.GetInstance.Links.TalsaTro_BaseURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_TALSATRO_BASE]);
            // The refresh interval is read as a token, rendered as text by
            // ConversionUtils.ToString, then converted by ConversionUtils.ToInt. A JSON number and
            // a numeric JSON string therefore both reach ToInt as text, and whatever ToInt returns
            // for a missing key is stored as the interval.
            TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.AutoRefreshIntervalInSeconds = Common.ConversionUtils.ToInt(Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.NOTIFICATION_INTERUPTION_SECS]));

            Common.AppConfiguration.GetInstance.Links.LorriLix_InfoUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_LORRILIX_INFO]);
            Common.AppConfiguration.GetInstance.Links.LorriLix_BaseURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_LORRILIX_BASE]);
            // Same two-step text-then-int conversion, but from a different key than the interval
            // above, so the two services can refresh at different rates.
            TickerChartLive.Services.Trading.LorriLix.LorriLixService.AutoRefreshIntervalInSeconds = Common.ConversionUtils.ToInt(Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.NOTIFICATION_INTERUPTION_JAZIRACAPITAL_INTERVAL]));
            #endregion

            #region Users Videos
            // User video endpoints, including the uploader, the per-user video list, video link
            // and thumbnail templates, and the plugin location.
            Common.AppConfiguration.GetInstance.Links.Link_VideoUploaderURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_VIDEO_UPLOADER_URL]);
            Common.AppConfiguration.GetInstance.Links.Link_LoadUserVideos = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_LOAD_USER_VIDEOS]);
            Common.AppConfiguration.GetInstance.Links.Link_VideoYoutubeLink = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_VIDEO_YouTube]);
            Common.AppConfiguration.GetInstance.Links.Link_VideoYoutubeThumbnail = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_VIDEO_YouTubeThumbnail]);
            Common.AppConfiguration.GetInstance.Links.Link_Video_ffmbeg_Plugin = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_VIDEO_FFMBEG]);
            #endregion

            #region Workspaces
            // Silent workspace upload endpoint, kept separate from the cloud workspace base below.
            Common.AppConfiguration.GetInstance.Links.Link_UploadWorkSpaceSilently = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_UPLOAD_WORKSAPCE_SILENTLY]);
            #endregion

            #region Templates
            // Base addresses for cloud-stored workspaces and watchlists.
            Common.AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_WORK_SPACEON_CLOUD_BASE]);
            Common.AppConfiguration.GetInstance.Links.Link_CloudWatchlistsBase = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CLOUD_WATCHLISTS_BASE]);
            #endregion

            #region ZenraNix
            // ZenraNix endpoints: two server bases, the formula list and the failure-logging
            // address, each from its own key.
            Common.AppConfiguration.GetInstance.Links.Link_ZenraNix_ServerBaseURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_ZENRANIX_BASE_URL]);
            Common.AppConfiguration.GetInstance.Links.Link_ZenraNix_ListFormulas = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_ZENRANIX_LIST_FORMULAS]);
            Common.AppConfiguration.GetInstance.Links.Link_ZenraNix_JavaServerBaseURL = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_ZENRANIX_JAVASERVER_BASE_URL]);
            Common.AppConfiguration.GetInstance.Links.Link_ZenraNix_LogFailReason = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_ZENRANIX_LOG_FAIL_REASON]);
            #endregion
            #region Publish Chart URLs
            // This is a display value, not a link. The publisher nickname goes into a static on
            // PublishChartService, where all users of that class share it until the next login
            // replaces it.
            TickerChartLive.Services.Community.PublishChart.PublishChartService.PublisherProfileNickName = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.PUBLISHER_NICK_NAME]);

            // Community portal pages, such as the open URL, portal root, ideas, publisher profile,
            // company and market pages, each read from a separate key.
            Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_OpenUrl = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_PORTAL_OPEN_URL]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_Portal = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_PORTAL]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_PORTAL_MY_IDEAS]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_PublisherProfile = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_PORTAL_PUBLISHER_PROFILE]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_PORTAL_COMPANY_PAGE]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_MarketPage = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_PORTAL_MARKET_PAGE]);

            // Publish-chart endpoints. Properties say Idea where keys say ANALYSIS; for example,
            // Link_PublishChart_AddIdea comes from LINK_COMMUNITY_PORTAL_ADD_ANALYSIS, and
            // DeleteIdea comes from LINK_DELETE_ANALYSIS.
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_AddIdea = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_PORTAL_ADD_ANALYSIS]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_SavePublisherProfile = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_PUBLISH_CHART_SAVE_PUBLISHER_PROFILE]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_LoadPublisherProfile = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_PUBLISH_CHART_LOAD_PUBLISHER_PROFILE]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_CheckIfNickNameExists = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_PUBLISH_CHART_CHECK_IF_NICKNAME_EXISTS]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_LoadCategories = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_LOAD_CATEGORIES]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_GetTags = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_GET_TAGS]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_GetIdeaInfo = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_GET_ANALYSIS_INFO]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_CanUpdateIdea = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CAN_UPDATE_ANALYSIS]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_UpdateIdea = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_UPDATE_PUBLISH_CHART_GALLERY_IDEA]);
            Common.AppConfiguration.GetInstance.Links.Link_PublishChart_DeleteIdea = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_DELETE_ANALYSIS]);

            // Community API endpoints for analysts by market, analysis notifications, marking
            // notifications read, and the user's own ideas.
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_AnalystsByMarket = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_GET_ANALYSTS_BY_MARKET]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisNotifications = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_GET_ANALYSIS_NOTIEICATIONS]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_MarkNotificationsAsRead = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_MARK_NOTIFICATIONS_AS_READ]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_MyIdeas = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_MY_IDEAS]);

            // Analysis listings by market, company and analyst, plus the feed and publisher info.
            // AnalysisByAnalyst is filled from the BY_PUBLISHER key.
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByMarket = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_GET_ANALYSIS_BY_MARKET]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByCompany = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_GET_ANALYSIS_BY_COMPANY]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisByAnalyst = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_GET_ANALYSIS_BY_PUBLISHER]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisFeed = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_GET_ANALYSIS_FEED]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_PublisherProfileInfo = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_GET_PUBLISH_CHART_PUBLISHER_INFO]);

            // Like, follow and unfollow endpoints, each action in its own property. FollowAuthor
            // and UnFollowAnalyst both map to PUBLISHER keys despite their differing names.
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_LikeAnalysis = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_ADD_ANALYSIS_LIKE]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_UnLikeAnalysis = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_DELETE_ANALYSIS_LIKE]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_FollowAnalysis = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_FOLLOW_ANALYSIS_SERIES]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_UnFollowAnalysis = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_UNFOLLOW_ANALYSIS_SERIES]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_FollowAuthor = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_FOLLOW_PUBLISHER]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_UnFollowAnalyst = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_UNFOLLOW_PUBLISHER]);


            // Comment endpoints for listing, adding, deleting and up-voting comments on an
            // analysis.
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisComments = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_ANALYSIS_COMMENTS]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_AddComment = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_ANALYSIS_ADD_COMMENT]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_DeleteComment = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_ANALYSIS_DELETE_COMMENT]);
            Common.AppConfiguration.GetInstance.Links.Link_Community_API_Analysis_UpVoteComment = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_COMMUNITY_API_ANALYSIS_UPVOTE_COMMENT]);

            #endregion

            // Extended data link, read from its own key and stored as text like the rest.
            Common.AppConfiguration.GetInstance.Links.Link_USAExtendedData = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_USA_EXTENDED_DATA]);


            // Sign-up availability checks for username, email and mobile number, each with its own
            // endpoint.
            Common.AppConfiguration.GetInstance.Links.Link_CheckUserNameIsAlreadyUsed = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CHECK_IF_USERNAME_EXISTS]);
            Common.AppConfiguration.GetInstance.Links.Link_CheckEmailIsAlreadyUsed = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CHECK_IF_EMAIL_EXISTS]);
            Common.AppConfiguration.GetInstance.Links.Link_CheckMobileIsAlreadyUsed = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CHECK_IF_MOBILE_EXISTS]);

            // Account-creation endpoints for sending an OTP, verifying it and adding the user,
            // stored as three separate links.
            Common.AppConfiguration.GetInstance.Links.Link_CreateAccount_SendOTP = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CREATEACCOUNT_deliver_otp]);
            Common.AppConfiguration.GetInstance.Links.Link_CreateAccount_VerfiyOTP = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CREATEACCOUNT_check_otp]);
            Common.AppConfiguration.GetInstance.Links.Link_CreateAccount_AddUser = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_CREATEACCOUNT_create_user]);

            // Forgotten-password endpoints for sending an OTP, verifying it and changing the
            // password. This is the last set of assignments; LoadData saves configuration only
            // after this method returns.
            Common.AppConfiguration.GetInstance.Links.Link_ForgetPassword_SendOTP = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_FORGETPASSWORD_deliver_otp]);
            Common.AppConfiguration.GetInstance.Links.Link_ForgetPassword_VerifyOTP = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_FORGETPASSWORD_check_otp]);
            Common.AppConfiguration.GetInstance.Links.Link_ForgetPassword_ChangePassword = Common.ConversionUtils.ToString(ExternalInfoData[AppValuesHashtableKeysMobile.LINK_FORGETPASSWORD_change_user_password]);


        }


        #endregion
    }
}
