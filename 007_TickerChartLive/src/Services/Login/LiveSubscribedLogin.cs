/*
 * Sets up three login variants (live-subscribed, back-testing and TrendPlus) as LoginBase
 * subclasses. Each passes the base class its own singleton pair of essential-data service and
 * after-login service, and fetches its login info through a different LoginService call. The live
 * variant turns the per-market flat-file entries in the login response into one batch update of
 * market download info. The back-testing variant checks the strategy package and may import the
 * user's strategies. The TrendPlus essential-data service copies response fields into application
 * properties and configuration, then saves both. The after-login services rebuild the workspace
 * synchronously and then start a second stage asynchronously for streaming, historical data and
 * update checks.
 */
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.Login
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Login for the live-subscribed mode, whose only mode-specific work is the flat-file
    /// maintenance step.
    /// </summary>
    public class LiveSubscribedLogin : LoginBase
    {
        /// <summary>
        /// Binds this login to the live-subscribed essential-data and after-login singletons, so
        /// every instance shares the same two services.
        /// </summary>
        public LiveSubscribedLogin(DelLoginStatusChanged delLoginStatusChanged, DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction)
            : base(delLoginStatusChanged, delShowMessage, delShowMessageWithAction, LiveSubscribedLoadEesstionalDataService.Instance, LiveSubscribedAfterLoginService.Instance)
        {
        }

        protected override LoaderResponse<JToken> GetLoaderResponseLoginInfo()
        {
            return LoginService.Instance.GetLiveLoginInfo();
        }

        /// <summary>
        /// Builds one MarketFlatFileUpdateObject per known market found in the response and sends
        /// them all in a single call to MarketsInfoService.
        /// </summary>
        protected override void HandleFlatFilesMaintenance(LoaderResponse<JToken> loaderResponseLoginInfo)
        {
            // The token under the two nested keys is serialized back to text and read as a map
            // from market ID to url/size info; an empty map gives an empty update list.
            Dictionary<string, FlatFileResponseInfo> flatFiles = JsonConvert.DeserializeObject<Dictionary<string, FlatFileResponseInfo>>(loaderResponseLoginInfo.Data[""][""].ToString());
            List<MarketFlatFileUpdateObject> updateObjects = new List<MarketFlatFileUpdateObject>();
            // Keys are the market IDs as the server sent them; each is resolved to local market
            // info before it can be used.
            foreach (string marketID in flatFiles.Keys)
            {
                FlatFileResponseInfo flatFileInfo = flatFiles[marketID];
                Common.Market.MarketRowInfo marketInfo = MarketsInfoService.Instance.GetMarketInfoByID(marketID);
                // Markets whose entry is JSON null, and IDs unknown to MarketsInfoService, get no
                // update object, so their stored download info is left as it was.
                if (flatFileInfo != null && marketInfo != null)
                {
                    // The update is keyed by the market's abbreviation rather than the server's
                    // ID, and url and size are passed through unchanged as strings.
                    updateObjects.Add(new MarketFlatFileUpdateObject(marketInfo.Abrv, flatFileInfo.Url, flatFileInfo.Size));
                }
            }
            // Called even when no entry qualified, in which case the list is empty.
            MarketsInfoService.Instance.UpdateMarketFlatFileInfo(updateObjects);
        }

        /// <summary>
        /// Live mode has no quant-strategy step, so this override does nothing.
        /// </summary>
        protected override void HandleQuantStrategies()
        {
        }
    }

    /// <summary>
    /// Target shape for one market's entry in the flat-file map; Newtonsoft fills it by the
    /// lower-case JSON names below.
    /// </summary>
    public class FlatFileResponseInfo
    {
        private string url;
        private string size;

        /// <summary>
        /// Bound to the JSON key "url"; a missing key leaves the property null.
        /// </summary>
        [JsonProperty("url")]
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        /// <summary>
        /// Kept as a string, so the size is never parsed or validated here.
        /// </summary>
        [JsonProperty("size")]
        public string Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }
    }

    /// <summary>
    /// Login for the strategy back-testing mode; it skips flat-file maintenance and instead runs
    /// the quant-strategy checks and import.
    /// </summary>
    public class BackTestingLogin : LoginBase
	{
		public BackTestingLogin(DelLoginStatusChanged delLoginStatusChanged, DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction)
		    : base(delLoginStatusChanged, delShowMessage, delShowMessageWithAction, BackTestingLoadEsstionalDataService.Instance, BackTestingAfterLoginService.Instance)
		{
		}

		protected override LoaderResponse<JToken> GetLoaderResponseLoginInfo()
		{
			return LoginService.Instance.GetBackTestingLoginInfo();
		}

		/// <summary>
		/// Back-testing mode keeps no flat files, so this override does nothing.
		/// </summary>
		protected override void HandleFlatFilesMaintenance(LoaderResponse<JToken> loaderResponseLoginInfo)
		{
		}

		/// <summary>
		/// Fetches the back-testing user ID, stops the login if there is none, then loads server
		/// strategies and watchlists, and imports the user's own strategies only when the trial
		/// rules allow and the login is still active.
		/// </summary>
		protected override void HandleQuantStrategies()
		{
			// Must run before the UserID check below, because that check reads the value this call
			// fetches.
			TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetStrategyBackTestingUserID();
			// A null or empty ID means the account has no strategy package; the exception
			// propagates out of this method, and nothing after it runs.
			if (string.IsNullOrEmpty(TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.UserID))
			{
				throw new Exception(string.Format("You have no Quantitative Strategies Package; therefore you cannot run your strategies at the moment, ", TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName));
			}
			// The server strategy list and the watchlists are loaded even when the import below is
			// skipped.
			TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetAllStrategiesFromServer();
			// The user's strategy watchlists, which the strategies screen filters its rows by.
			TickerChartLive.Services.BackTesting.cls_StrategiesWatchlistOperation.Instance.Init();
			// True means the user's strategies may be imported; only the trial-user rule below can
			// clear it.
			bool flag = true;
			// For trial users only: the import is blocked when their own strategy count is above
			// USER_STRATEGIES_COUNT_LIMIT, or when they have neither own nor followed strategies.
			// For example, a trial user with 0 own and 0 followed is skipped, while one with 0 own
			// and 2 followed is imported. Non-trial users always pass.
			if (TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.IsBackTesting_TrialUser && (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.UserStrategiesCount > TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT || (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.UserStrategiesCount == 0 && TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.FollowedStrategiesCount == 0)))
			{
				flag = false;
			}
			// A login cancelled meanwhile skips both the status text and the import, though the
			// earlier loading has already happened.
			if (!base.IsCancelled)
			{
				if (flag)
				{
					// The status delegate is called through the main form's Invoke with the
					// translated text as its one argument, so the status label is updated on the
					// form's thread from the login's thread.
					TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(this._DelLoginStatusChanged, new object[1]
					{
						TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Importing your Strategies ....", 22)
					});
					// Runs after the status text is shown, so the user sees the message while the
					// strategies load.
					TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.LoadUserStrategies();
				}
			}
		}
	}

    /// <summary>
    /// Essential-data loader for TrendPlus logins: it applies the "data" object of the login
    /// response to the application's state and then saves that state.
    /// </summary>
    public class TrendPluEssentailData : LoadEssetionalDataService
    {

        private static TrendPluEssentailData _Instance = null;

        /// <summary>
        /// Created lazily on first access; each later access returns the same instance.
        /// </summary>
        public static TrendPluEssentailData Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new TrendPluEssentailData();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to obtain the loader.
        /// </summary>
        private TrendPluEssentailData() { }

        /// <summary>
        /// Runs the handlers in a fixed order on the same "data" object, then writes the
        /// application properties and the configuration file last, so the saved copies include
        /// every value changed by this response.
        /// </summary>
        public override void LoadData(JToken jsonLoginInfo)
        {
            // If "data" is missing or not an object this is null, and the handlers that index into
            // it will throw.
            JObject jsonEssentialData = jsonLoginInfo["data"] as JObject;

            HandleUserID(jsonEssentialData);
            HandleLeastEndDateMessage(jsonEssentialData);
            HandleSubscriptionNearlyEnds(jsonEssentialData);
            HandleMarketsSubscriptionType(jsonEssentialData);
            HandleExternalUrls(jsonEssentialData);
            HandleLogUsageEnablityState(jsonEssentialData);
            HandleExceptionsLogEnablityState(jsonEssentialData);
            HandleSendingGUIDInterval(jsonEssentialData);
            HandelTechnicalSupportInfo(jsonEssentialData);
            HandelTechnicalSupportContactDetails(jsonEssentialData);
            HandleAdvanceMessages(jsonEssentialData);
            HandleSimpleMessages(jsonEssentialData);
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties);
            AppConfiguration.GetInstance.WriteToFile();
        }

        /// <summary>
        /// Passes the "MarketsSubscriptionType" object, or null if it is absent, to the
        /// subscriptions service, which handles the TrendPlus form of that response.
        /// </summary>
        private void HandleMarketsSubscriptionType(JObject data)
        {
            JObject jsonMarketsSubscriptionTypeItem = data["MarketsSubscriptionType"] as JObject;
            TickerChartLive.Services.CurrentSubscriptions.CurrentSubscriptionsService.Instance.HandleTrendPlusMarketsSubscriptionTypeResponse(jsonMarketsSubscriptionTypeItem);
        }

		/// <summary>
		/// Copies each URL from the response's "Urls" object into AppConfiguration.Links, mostly
		/// under a property of the same or a similar name. The two nested objects are handed to
		/// their own handlers.
		/// </summary>
		protected override void HandleExternalUrls(JObject data)
		{
			// "Urls" must be an object; if it is missing, jObject is null and the first lookup
			// below throws.
			JObject jObject = data["Urls"] as JObject;
			AppConfiguration.GetInstance.Links.WebsiteRedirectURL = ConversionUtils.ToString(jObject["WebsiteRedirectURL"]);
			AppConfiguration.GetInstance.Links.Link_RedirectTokenURL = ConversionUtils.ToString(jObject["Link_RedirectTokenURL"]);
			// The same response key feeds both this link and WebsiteRenewSubscriptionURL on the
			// next line.
			AppConfiguration.GetInstance.Links.Link_CurrentSubscriptions = ConversionUtils.ToString(jObject["WebsitePriceRequiredURL"]);
			AppConfiguration.GetInstance.Links.WebsiteRenewSubscriptionURL = ConversionUtils.ToString(jObject["WebsitePriceRequiredURL"]);
			AppConfiguration.GetInstance.Links.WebsiteAccountInformationURL = ConversionUtils.ToString(jObject["WebsiteAccRequiredURL"]);
			AppConfiguration.GetInstance.Links.Link_Subscribe = ConversionUtils.ToString(jObject["WebsiteHelpURL"]);
			AppConfiguration.GetInstance.Links.LiveZenraNixMsgURL = ConversionUtils.ToString(jObject["ImportZenraNixFilesMsgToTickerChartLiveURL"]);
			AppConfiguration.GetInstance.Links.LiveAmiBrokerMsgURL = ConversionUtils.ToString(jObject["ImportExportPlugInToAmiBrokerTickerChartLiveURL"]);
			AppConfiguration.GetInstance.Links.LiveOtherProgramsMsgURL = ConversionUtils.ToString(jObject["ImportOtherFinantialProgramsMsgToTickerChartLiveURL"]);
			AppConfiguration.GetInstance.Links.LiveVideoTutorialsURL = ConversionUtils.ToString(jObject["VideoTutorialsTickerChartLiveURL"]);
			AppConfiguration.GetInstance.Links.WebsiteAccountRewardURL = ConversionUtils.ToString(jObject["WebsiteAccountRewardURL"]);
			AppConfiguration.GetInstance.Links.NewsTitleURL = ConversionUtils.ToString(jObject["NewsTitleURL"]);
			AppConfiguration.GetInstance.Links.Link_TickerChartSendingGUIDPage = ConversionUtils.ToString(jObject["SendingGUIDTickerChartLivePageURL"]);
			AppConfiguration.GetInstance.Links.AnnouncementsURL = ConversionUtils.ToString(jObject["AnnouncementsURL"]);
			AppConfiguration.GetInstance.Links.NewsLatestURL = ConversionUtils.ToString(jObject["NewsLatestURL"]);
			AppConfiguration.GetInstance.Links.Link_TickerChartAnnouncementDetails = ConversionUtils.ToString(jObject["Link_TickerChartAnnouncementDetails"]);
			AppConfiguration.GetInstance.Links.Link_ChartNewsBySectorID = ConversionUtils.ToString(jObject["Link_ChartNewsBySectorID"]);
			AppConfiguration.GetInstance.Links.Link_TeamViewerMacExternal = ConversionUtils.ToString(jObject["Link_TeamViewerMacExternal"]);
			AppConfiguration.GetInstance.Links.ScreenShotBasicURL = ConversionUtils.ToString(jObject["ScreenShotBasicURL"]);
			// These two sub-objects are passed on as is, or as null when absent or not objects;
			// their handlers decide how to apply them.
			HandleHistoricalPricesLoader(jObject["HistoricalPricesLoader"] as JObject);
			HandleTradesHistory(jObject["FolioPortofolioTradesHistory"] as JObject);
			AppConfiguration.GetInstance.Links.ServerCheckForUpgradesPath = ConversionUtils.ToString(jObject["ServerCheckForUpgradesPath"]);
			AppConfiguration.GetInstance.Links.Link_CloudWatchlistsBase = ConversionUtils.ToString(jObject["Link_CloudWatchlistsBase"]);
			AppConfiguration.GetInstance.Links.ADLineIndicatorBasicUrl = ConversionUtils.ToString(jObject["ADLineIndicatorInfoBasicURL"]);
			AppConfiguration.GetInstance.Links.ReleaseNotesURL = ConversionUtils.ToString(jObject["ReleaseNotesURL"]);
			AppConfiguration.GetInstance.Links.HasReleaseNotesURL = ConversionUtils.ToString(jObject["HasReleaseNotesURL"]);
			AppConfiguration.GetInstance.Links.Link_VideoUploaderURL = ConversionUtils.ToString(jObject["Link_VideoUploaderURL"]);
			AppConfiguration.GetInstance.Links.Link_LoadUserVideos = ConversionUtils.ToString(jObject["Link_LoadUserVideos"]);
			AppConfiguration.GetInstance.Links.Link_VideoYoutubeLink = ConversionUtils.ToString(jObject["Link_VideoYoutubeLink"]);
			AppConfiguration.GetInstance.Links.Link_VideoYoutubeThumbnail = ConversionUtils.ToString(jObject["Link_VideoYoutubeThumbnail"]);
			AppConfiguration.GetInstance.Links.Link_Video_ffmbeg_Plugin = ConversionUtils.ToString(jObject["Link_Video_ffmbeg_Plugin"]);
			AppConfiguration.GetInstance.Links.Link_ServerLiveDataLoader = ConversionUtils.ToString(jObject["Link_ServerLiveDataLoader"]);
			AppConfiguration.GetInstance.Links.Link_SendMessageToSupport = ConversionUtils.ToString(jObject["Link_SendMessageToSupport"]);
			AppConfiguration.GetInstance.Links.Link_SignUp = ConversionUtils.ToString(jObject["Link_SignUp"]);
			AppConfiguration.GetInstance.Links.Link_ForgetPassowrd = ConversionUtils.ToString(jObject["Link_ForgetPassowrd"]);
			AppConfiguration.GetInstance.Links.Link_HistoricalLiquidity = ConversionUtils.ToString(jObject["Link_HistoricalLiquidity"]);
			AppConfiguration.GetInstance.Links.Link_AlertsBase = ConversionUtils.ToString(jObject["Link_AlertsBase"]);
			// Not a link: the publisher nickname is stored on PublishChartService, not in
			// AppConfiguration.
			TickerChartLive.Services.Community.PublishChart.PublishChartService.PublisherProfileNickName = ConversionUtils.ToString(jObject["PublisherProfileNickName"]);
			AppConfiguration.GetInstance.Links.Link_Community_Portal_OpenUrl = ConversionUtils.ToString(jObject["Link_Community_Portal_OpenUrl"]);
			// Link_Community_Portal and Link_Community_Portal_Ideas both take the value of
			// "Link_Community_Portal_IdeasWeb".
			AppConfiguration.GetInstance.Links.Link_Community_Portal = ConversionUtils.ToString(jObject["Link_Community_Portal_IdeasWeb"]);
			AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas = ConversionUtils.ToString(jObject["Link_Community_Portal_IdeasWeb"]);
			AppConfiguration.GetInstance.Links.Link_Community_Portal_PublisherProfile = ConversionUtils.ToString(jObject["Link_Community_Portal_PublisherProfile"]);
			AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage = ConversionUtils.ToString(jObject["Link_Community_Portal_CompanyPage"]);
			AppConfiguration.GetInstance.Links.Link_Community_Portal_MarketPage = ConversionUtils.ToString(jObject["Link_Community_Portal_MarketPage"]);
			// From here on, the PublishChart link properties read response keys with the
			// "Link_Community_Portal_" prefix, so property and key names differ.
			AppConfiguration.GetInstance.Links.Link_PublishChart_AddIdea = ConversionUtils.ToString(jObject["Link_Community_Portal_AddIdea"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_SavePublisherProfile = ConversionUtils.ToString(jObject["Link_Community_Portal_SavePublisherProfile"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_LoadPublisherProfile = ConversionUtils.ToString(jObject["Link_Community_Portal_LoadPublisherProfile"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_CheckIfNickNameExists = ConversionUtils.ToString(jObject["Link_Community_Portal_CheckIfNickNameExists"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_LoadCategories = ConversionUtils.ToString(jObject["Link_Community_Portal_LoadCategories"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_GetTags = ConversionUtils.ToString(jObject["Link_Community_Portal_GetTags"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_GetIdeaInfo = ConversionUtils.ToString(jObject["Link_Community_Portal_GetIdeaInfoForEdit"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_CanUpdateIdea = ConversionUtils.ToString(jObject["Link_Community_Portal_CanUpdateIdea"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_UpdateIdea = ConversionUtils.ToString(jObject["Link_Community_Portal_UpdateIdea"]);
			AppConfiguration.GetInstance.Links.Link_PublishChart_DeleteIdea = ConversionUtils.ToString(jObject["Link_Community_Portal_DeleteIdea"]);
			AppConfiguration.GetInstance.Links.Link_Community_API_AnalystsByMarket = ConversionUtils.ToString(jObject["Link_Community_API_AnalystsByMarket"]);
			AppConfiguration.GetInstance.Links.Link_Community_API_AnalysisNotifications = ConversionUtils.ToString(jObject["Link_Community_API_AnalysisNotifications"]);
			AppConfiguration.GetInstance.Links.Link_Community_API_MarkNotificationsAsRead = ConversionUtils.ToString(jObject["Link_Community_API_MarkNotificationsAsRead"]);
		}
	}

	/// <summary>
	/// Login for TrendPlus mode; it pairs the TrendPlus essential-data loader with the TrendPlus
	/// after-login service and has no flat-file or quant-strategy step.
	/// </summary>
	public class TrendPlusLogin : LoginBase
	{
		public TrendPlusLogin(DelLoginStatusChanged delLoginStatusChanged, DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction)
		    : base(delLoginStatusChanged, delShowMessage, delShowMessageWithAction, TrendPluEssentailData.Instance, TrendPlusAfterLoginService.Instance)
		{
		}

		protected override LoaderResponse<JToken> GetLoaderResponseLoginInfo()
		{
			return LoginService.Instance.GetTrendPlusLoginInfo();
		}

		/// <summary>
		/// Both mode-specific steps are empty for TrendPlus.
		/// </summary>
		protected override void HandleFlatFilesMaintenance(LoaderResponse<JToken> loaderResponseLoginInfo)
		{
		}

		protected override void HandleQuantStrategies()
		{
		}
	}

	/// <summary>
	/// After-login workflow for the live-subscribed mode. It rebuilds the workspace on the calling
	/// thread, then runs the network-heavy steps asynchronously.
	/// </summary>
	public class LiveSubscribedAfterLoginService : AfterLoginService
	{
		private static LiveSubscribedAfterLoginService _Instance;

		/// <summary>
		/// Created lazily on first access; each later access returns the same instance.
		/// </summary>
		public static LiveSubscribedAfterLoginService Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new LiveSubscribedAfterLoginService();
				}
				return _Instance;
			}
		}

		private LiveSubscribedAfterLoginService()
		{
		}

		/// <summary>
		/// Steps run in this order and any exception here propagates to the caller, since this
		/// method has no catch. The workspace is loaded before watchlists, markets and screen data
		/// are reloaded, and opened screens restart only after all of those reloads.
		/// </summary>
		public override void RefreshWorkSpace()
		{
			// Marked connected first, because the reload steps that follow run on the assumption
			// of a live connection.
			TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet = true;
			ResetCurrentWorkspaceValidityChecking();
			WorkSpaceOnCloudLoginInternally();
			LoadLastLoadedWorkspace();
			ClearSnapShots();
			ReloadWatchlists();
			UpdateSubscriptionStatusBar();
			FillMarkets();
			SetDataBaseInUseState();
			ReloadMetStockFormulas();
			ReloadChartIndicators();
			ReloadChartIntervals();
			ReloadCustomIndicatorAsStrategies();
			ReLoadFreeColumns();
			ReLoadFilters();
			ReloadCustomColumns();
			ReloadTechnicalStrategies();
			ReloadFinancialColumns();
			ReloadAlerts();
			ReloadConditionalFormatting();
			AnalysisServiceHandleAfterLogin();
			MarketSummaryServiceInit();
			RefreshAlertsWithoutShowingItToUser();
			RefreshAlertsHistoryWithoutShowingItToUser();
			RefreshSmartOrdersWithoutShowingItToUser();
			ClearCachedDataForADLineIndicator();
			ClearHistoricalLiquidityIndicatorsCachedData();
			ClearCompanyFinancialFieldsIndicatorsData();
			ShowMessageIfWorkSpaceIsExpiredOrWillExpire();
			RestartAllOpenedScreens();
			HandleCYVIVELPackageAfterLogin();
			ProcessPendingTasks();
			RefreshLockableControls();
			// Starts AfterRefreshWorkSpace asynchronously and returns without waiting. Because no
			// callback or EndInvoke is used, that method must catch its own exceptions.
			new AfterRefreshWorkSpaceDelegate(AfterRefreshWorkSpace).BeginInvoke(null, null);
		}

		/// <summary>
		/// Second, asynchronous stage: connect to streaming, then broker, historical data, screens
		/// and update checks. The first exception stops the remaining steps and is only logged.
		/// </summary>
		private void AfterRefreshWorkSpace()
		{
			try
			{
				ConnectToDataStreamingServer();
				// Set only after the streaming connection call returns; if that call throws,
				// CanDisconnect is not set by this method.
				LoginService.Instance.CanDisconnect = true;
				BrokerControllerLoginInternally();
				UpdateHistoricalData();
				UpdateScreens();
				ShowWhatsNewGif();
				SilentCheckForNewUpdate();
				CheckForUpdateForCurrentWorkspace();
				NotifyUserAboutSharedWorkSpaceIfNeeded();
			}
			catch (Exception exception)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}

		/// <summary>
		/// Parameterless delegate type whose BeginInvoke is used to start the asynchronous stage.
		/// </summary>
		private delegate void AfterRefreshWorkSpaceDelegate();
	}

    /// <summary>
    /// After-login workflow for TrendPlus. It runs a shorter reload list than the live service and
    /// handles its own failures.
    /// </summary>
    public class TrendPlusAfterLoginService : AfterLoginService
    {
        private static TrendPlusAfterLoginService _Instance = null;

        public static TrendPlusAfterLoginService Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new TrendPlusAfterLoginService();
                }
                return _Instance;
            }
        }

        private TrendPlusAfterLoginService() { }

		/// <summary>
		/// Unlike the live service, any exception during the reloads is caught here: the user sees
		/// an error box, the session is disconnected and the error is logged.
		/// </summary>
		public override void RefreshWorkSpace()
		{
			try
			{
				TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet = true;
				ClearSnapShots();
				ResetCurrentWorkspaceValidityChecking();
                ReloadWatchlists();
				UpdateSubscriptionStatusBar();
				FillMarkets();
				SetDataBaseInUseState();
				AnalysisServiceHandleAfterLogin();
				RefreshAlertsWithoutShowingItToUser();
				RefreshAlertsHistoryWithoutShowingItToUser();
				ClearCachedDataForADLineIndicator();
				ClearHistoricalLiquidityIndicatorsCachedData();
				RestartAllOpenedScreens();
				ProcessPendingTasks();
				// The asynchronous stage is started only if every reload above succeeded.
				new AfterRefreshWorkSpaceDelegate(AfterRefreshWorkSpace).BeginInvoke(null, null);
			}
			catch (Exception exception)
			{
				// The message box is shown before Disconnect, so the user sees why the session
				// ends.
				FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("EHREEEE - Unable to load your workspace, make sure your subscription is valid at the moment.", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("WebServices_UnableToLoadWorkSpace", 24)), TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm, false);
				LoginService.Instance.Disconnect(DisconnectReason.UnableToGetHistoricalDataFromServer);
				Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}

		/// <summary>
		/// Asynchronous stage for TrendPlus: streaming, historical data and update checks only,
		/// with no broker login or screen updates. Failures are logged and stop the remaining
		/// steps.
		/// </summary>
		private void AfterRefreshWorkSpace()
        {
            try
            {
                ConnectToDataStreamingServer();
                // As in the live service, this is reached only after ConnectToDataStreamingServer
                // returns without throwing.
                LoginService.Instance.CanDisconnect = true;
                UpdateHistoricalData();
                ShowWhatsNewGif();
                SilentCheckForNewUpdate();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private delegate void AfterRefreshWorkSpaceDelegate();
    }
}
