/*
 * Runs the application's login sequence as an ordered chain of steps, and picks the login variant
 * that supplies the login response, flat-file handling and quant strategies. The steps fetch the
 * login info, validate it and load essential data. They then load market categories, streamers and
 * watchlists, start optional tools, log usage counts and show server-sent messages. Last, they
 * refresh the workspace and create the cache folder. Most UI work goes through
 * TcAppSharedMethods.MainForm.Invoke, which runs it synchronously on the UI thread while the
 * sequence waits. The shared IsCancelled flag is checked between steps; validation failures set
 * it, and the exception handlers set it after showing an error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CurrentSubscriptions.Responses;
using TickerChartLive.Loaders.DataStreaming.Responses;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.WatchList;
using TickerChartLive.Loaders.WatchList.Responses;
using TickerChartLive.Recorder.Uploader;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.AmiBroker;
using TickerChartLive.Views.Dialogs.ZenraNix;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Base for each login variant; subclasses supply the login response and two variant-specific
    /// steps, while this class fixes the order of every step.
    /// </summary>
    public abstract class LoginBase
    {
        protected delegate void DelegateAfterRefreshWorkSpace();

        /// <summary>
        /// Shows a message box of a given type; always invoked through MainForm.Invoke so it runs
        /// on the UI thread.
        /// </summary>
        protected DelShowMessage _DelShowMessage;

        /// <summary>
        /// Receives progress text for the login status display, marshalled to the UI thread by
        /// UpdateStatus.
        /// </summary>
        protected DelLoginStatusChanged _DelLoginStatusChanged;

        /// <summary>
        /// Receives a question text, a title and a URL built by InvokeShowMessageWithAction.
        /// </summary>
        protected DelShowMessageWithAction _DelShowMessageWithAction;

        /// <summary>
        /// Filled from the login response by LoadEssentialInfo, then read for its advertisement and
        /// advanced message lists, so it must be loaded before those handlers run.
        /// </summary>
        private LoadEssetionalDataService _LoadEssetionalDataService;

        /// <summary>
        /// Used only at the end of Login to refresh the workspace.
        /// </summary>
        private AfterLoginService _AfterLoginService;

        /// <summary>
        /// Checked by Login between steps and by the message loops; the public setter lets callers
        /// stop the sequence, and failures inside this class set it too.
        /// </summary>
        private bool _IsCancelled;

        /// <summary>
        /// Live mode picks the variant from GlobalFlags.LoginType. A login type with no matching
        /// case falls out of the switch into the same TrendPlus or BackTesting choice used when not
        /// live.
        /// </summary>
        public static LoginBase CreateLoginObject(DelLoginStatusChanged delLoginStatusChanged, DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction)
        {
            if (GlobalFlags.IsLive)
            {
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.Visitor:
                        return new LiveVisitorLogin(delLoginStatusChanged, delShowMessage, delShowMessageWithAction);
                    case AppLoginType.RegisteredUser:
                    case AppLoginType.Retail:
                    case AppLoginType.TickerChartURLPortocol:
                        return new LiveRegisterdLogin(delLoginStatusChanged, delShowMessage, delShowMessageWithAction);
                    case AppLoginType.SubscribedUser:
                        return new LiveSubscribedLogin(delLoginStatusChanged, delShowMessage, delShowMessageWithAction);
                }
            }
            if (GlobalFlags.IsTrendPlus) return new TrendPlusLogin(delLoginStatusChanged, delShowMessage, delShowMessageWithAction);
            return new BackTestingLogin(delLoginStatusChanged, delShowMessage, delShowMessageWithAction);
        }

        /// <summary>
        /// Cancellation is cooperative: setting this does not interrupt a running step, it only
        /// stops Login at its next check.
        /// </summary>
        public bool IsCancelled
        {
            get { return _IsCancelled; }
            set { _IsCancelled = value; }
        }

        /// <summary>
        /// Starts not cancelled and keeps the callbacks and services the variant passes in.
        /// </summary>
        protected LoginBase(DelLoginStatusChanged delLoginStatusChanged, DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction, LoadEssetionalDataService loadEssetionalDataService, AfterLoginService afterLoginService)
        {
            IsCancelled = false;

            this._DelShowMessage = delShowMessage;
            this._DelLoginStatusChanged = delLoginStatusChanged;
            this._DelShowMessageWithAction = delShowMessageWithAction;
            this._LoadEssetionalDataService = loadEssetionalDataService;
            this._AfterLoginService = afterLoginService;
        }

        /// <summary>
        /// Steps run strictly in order because later ones depend on earlier ones; for example, the
        /// advertisement lists exist only after LoadEssentialInfo. Each step is followed by a
        /// cancellation check, so a cancel or a soft validation failure returns quietly without
        /// showing any further error.
        /// </summary>
        public void Login()
        {
            try
            {
                if (IsCancelled) return;
                LogUserLoginType();

                if (IsCancelled) return;
                LoaderResponse<JToken> loaderResponseLoginInfo = GetLoaderResponseLoginInfo();
                if (IsCancelled) return;
                // A missing response or missing data does not throw here; it shows an error and
                // sets IsCancelled, and the check on the next line then ends the login.
                ValidateLoaderResponseHaveData(loaderResponseLoginInfo);

                if (IsCancelled) return;
                UpdateStatus(TcTextTranslation.ArabizingFormText(MessagesTexts.GetListOfSymbols, 9));
                if (IsCancelled) return;
                // A failed response sets IsCancelled and shows the server's errors, so the next
                // check returns before the data is loaded.
                ValidateLoaderResponse(loaderResponseLoginInfo);
                if (IsCancelled) return;
                LoadEssentialInfo(loaderResponseLoginInfo);
                if (IsCancelled) return;
                bool result = LoadMarketsCategoriesAndCompaniesData();
                if (IsCancelled) return;
                // Categories and companies are the one load whose failure is tolerated: if the
                // data file from an earlier run exists, the failure is only logged and login
                // continues with that file; otherwise login fails.
                if (result == false)
                {
                    bool isFileExist = MarketsInfoService.Instance.IsCategoriesAndCompaniesFileExist();
                    if (isFileExist == false) throw new Exception(LogMessagesTexts.FailedWhenLoadCategoriesFilenamesAndCategoriesPaths);
                    ServerLogger.Instance.LogErrorMessageAsNewError(LogMessagesTexts.FailedWhenLoadCategoriesFilenamesAndCategoriesPathsButUseOldFiles);
                }
                // Streamers and both watchlist loads are required, and a false result from any of
                // them throws and is handled by the general catch below.
                result = LoadMarketStreamers();
                if (IsCancelled) return;
                if (result == false) throw new Exception(LogMessagesTexts.FailedWhenLoadMarketsStreamers);
                result = LoadPredefinedWatchlists();
                if (IsCancelled) return;
                if (result == false) throw new Exception(LogMessagesTexts.FailedWhenLoadPredefinedWatchlists);
                result = LoadFollowedPredefinedWatchlists();
                if (IsCancelled) return;
                if (result == false) throw new Exception(LogMessagesTexts.FailedWhenLoadFollowedPredefinedWatchlists);

                StartAmiBroker();
                if (IsCancelled) return;
                StartZenraNix();
                if (IsCancelled) return;

                LogNumberOfFinancialColumnsInMarketWatches();
                if (IsCancelled) return;
                LogNumberOfTechnicalStratgiesInMarketWatches();
                if (IsCancelled) return;
                StatVideoUploader();
                if (IsCancelled) return;
                HandleTradingBuyAndSellVisbility();
                if (IsCancelled) return;
                HandleFlatFilesMaintenance(loaderResponseLoginInfo);
                if (IsCancelled) return;
                HandleQuantStrategies();
                if (IsCancelled) return;

                UpdateStatus(TcTextTranslation.ArabizingFormText(MessagesTexts.BuildingDataStructure, 11));
                if (IsCancelled) return;
                UpdateStatus(TcTextTranslation.ArabizingFormText(MessagesTexts.CreateWorkSpace, 14));
                if (IsCancelled) return;
                HandleAdvertisements();
                if (IsCancelled) return;
                HandleAdvancedMessages();

                if (IsCancelled) return;
                // Cleared before the workspace refresh, which is the last step apart from creating
                // the cache folder.
                LoginService.Instance.CanDisconnect = false;
                _AfterLoginService.RefreshWorkSpace();
                if (IsCancelled) return;
                CreateApplicationCacheFolder();
            }
            catch (CustomBackTestingStrategiesException)
            {
                ShowErrorMessage(TcTextTranslation.ArabizingFormText(MessagesTexts.CreateWorkSpaceInformatinFailed, 23));
                IsCancelled = true;
            }
            catch (CustomLoaderException ex)
            {
                ServerLogger.Instance.LogError(ex);
                ShowErrorMessage(TcTextTranslation.ArabizingFormText(MessagesTexts.LoginFailed, 21));
                IsCancelled = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                ShowErrorMessage(TcTextTranslation.ArabizingFormText(MessagesTexts.LoginFailedDetails, 27));
                IsCancelled = true;
            }
        }

        /// <summary>
        /// Passes the OkButton entry as the question, then the title and the URL entry to the
        /// callback; a missing entry is passed as null.
        /// </summary>
        protected void InvokeShowMessageWithAction(Dictionary<string, string> dic)
        {
            string title = null;
            string url = null;
            if (dic.ContainsKey(MessagesTexts.Title))
            {
                title = dic[MessagesTexts.Title];
                // The URL is read only when a title exists, so without a title no link is passed
                // even if the URL entry is present.
                dic.TryGetValue(MessagesTexts.URLTitle, out url);
            }
            string yesNoQuestion;
            dic.TryGetValue(MessagesTexts.OkButton, out yesNoQuestion);

            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(_DelShowMessageWithAction, yesNoQuestion, title, url);
        }

        /// <summary>
        /// Shows each advertisement as a blocking question box on the UI thread. Cancelling
        /// stops the remaining ones.
        /// </summary>
        protected void HandleAdvertisements()
        {
            foreach (var item in _LoadEssetionalDataService.AdvertisementsMessages)
            {
                var mainForm = TcAppSharedMethods.MainForm;
                mainForm.Invoke(_DelShowMessage, item, MessageBoxType.Info);
                // Checked after each message returns, so the message being shown always finishes
                // and only the rest are skipped.
                if (IsCancelled) break;
            }
        }

        /// <summary>
        /// Each server message is a '|'-separated list of key=value pairs that becomes a
        /// lower-cased key dictionary and one Yes/No box. Choosing Yes opens the URL entry, if it
        /// formats to a non-empty link.
        /// </summary>
        protected void HandleAdvancedMessages()
        {
            foreach (var item in _LoadEssetionalDataService.AdvancedMessages)
            {
                //UserMessage=<enterYourMessageHere>|Title=<EnterTitleIfYouHaveAcceptBTN>|AcceptBtn=<EnterTextYouWantToAppearInSideAcceptBTN> |URLTitle=<EnterTheTextAppearInURLLink>|URL=<EnterYOURURLLinkAddressHere>
                string[] arrData = item.Split('|');
                // Keys are lower-cased and values keep their case. For example "A=x|b=y=z|" gives
                // {"a":"x"}: "b=y=z" splits into three parts and is skipped, and the empty piece
                // after the last '|' is ignored. A key that appears twice makes Add throw, and the
                // exception reaches Login's general catch.
                Dictionary<string, string> dict = new Dictionary<string, string>();
                foreach (var data in arrData)
                {
                    if (!string.IsNullOrEmpty(data))
                    {
                        string[] arrDataParts = data.Split('=');
                        if (arrDataParts.Length == 2)
                        {
                            //<Key> = <Value>
                            dict.Add(arrDataParts[0].ToLower(), arrDataParts[1]);
                        }
                    }
                }
                string inputTitle = null;
                string url = null;
                if (dict.ContainsKey(MessagesTexts.Title))
                {
                    inputTitle = dict[MessagesTexts.Title];
                    url = dict[MessagesTexts.URLTitle];
                }
                if (IsCancelled) break;
                string userMessage;
                dict.TryGetValue(MessagesTexts.YesNoQuestion, out userMessage);
                // Without a usable question entry, the box falls back to the translated default
                // message text.
                string yesNoMessage = string.IsNullOrEmpty(userMessage)
                                          ? TcTextTranslation.ArabizingFormText(MessagesTexts.Message, 11)
                                          : userMessage;

                // This box is shown directly rather than through MainForm.Invoke, and its
                // DialogResult decides whether the link is opened.
                var result = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(yesNoMessage, "", dict[MessagesTexts.OkButton], inputTitle, TcTextTranslation.ArabizingFormText(MessagesTexts.Cancel, 9)), TcAppSharedMethods.MainForm, false);
                string formattedURl = BaseHttp.FormatUrl(url);
                if (!string.IsNullOrEmpty(formattedURl) && result == DialogResult.Yes)
                {
                    OpenLinkInBrowserService.Instance.OpenLinkDirectly(formattedURl);
                }
                if (IsCancelled) break;
            }
        }

        /// <summary>
        /// Supplies the raw login response that every later step reads; each variant decides how it
        /// is fetched.
        /// </summary>
        protected abstract LoaderResponse<JToken> GetLoaderResponseLoginInfo();

        protected abstract void HandleFlatFilesMaintenance(LoaderResponse<JToken> loaderResponseLoginInfo);

        protected abstract void HandleQuantStrategies();

        /// <summary>
        /// Accepts the response only when both the response and its Data are present. Otherwise it
        /// shows the validation error, logs Login_56 and cancels instead of throwing.
        /// </summary>
        private void ValidateLoaderResponseHaveData(LoaderResponse<JToken> loaderResponseLoginInfo)
        {
            if (loaderResponseLoginInfo == null || loaderResponseLoginInfo.Data == null)
            {
                ShowErrorMessage(TcTextTranslation.ArabizingFormText(MessagesTexts.LoginValidationFaild, 8));
                ServerLogger.Instance.LogAction(ServerLogMessageType.Login_56, string.Empty, string.Empty);
                IsCancelled = true;
            }
        }

        /// <summary>
        /// Must run after both validations, because the service reads Data and its message lists
        /// feed HandleAdvertisements and HandleAdvancedMessages.
        /// </summary>
        protected void LoadEssentialInfo(LoaderResponse<JToken> loaderResponseLoginInfo)
        {
            _LoadEssetionalDataService.LoadData(loaderResponseLoginInfo.Data);
        }

        protected void ValidateLoaderResponse(LoaderResponse<JToken> loaderResponseLoginInfo)
        {
            // Data is read before IsSuccess is checked, and on failure it is expected to hold a
            // T_Response object.
            var data = loaderResponseLoginInfo.Data;

            if (loaderResponseLoginInfo.IsSuccess) return;
            // Cancels before showing anything, so Login stops after this method whichever error
            // path is taken.
            IsCancelled = true;
            var jObject = (IDictionary<string, JToken>)data[ProtocolTags.T_Response];
            // Field-level validation errors are mapped into the key scheme
            // InvokeShowMessageWithAction reads: username error as YesNoQuestion, password error
            // as OkButton, IP error as Title, URL error as URLTitle. A response with only an IP
            // error therefore shows a null question with that error as the title.
            if (jObject.Keys.Contains(WebserviceTags.WS_ValidationErrors))
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                var validationErrors = (IDictionary<string, JToken>)jObject[WebserviceTags.WS_ValidationErrors];
                if (validationErrors.Keys.Contains(WebserviceTags.WS_UserNameError))
                    dic.Add(MessagesTexts.YesNoQuestion, ConversionUtils.ToString(data[ProtocolTags.T_Response][WebserviceTags.WS_ValidationErrors][WebserviceTags.WS_UserNameError]));
                if (validationErrors.Keys.Contains(WebserviceTags.WS_PasswordError))
                    dic.Add(MessagesTexts.OkButton, ConversionUtils.ToString(data[ProtocolTags.T_Response][WebserviceTags.WS_ValidationErrors][WebserviceTags.WS_PasswordError]));
                if (validationErrors.Keys.Contains(WebserviceTags.WS_IPAddressError))
                    dic.Add(MessagesTexts.Title, ConversionUtils.ToString(data[ProtocolTags.T_Response][WebserviceTags.WS_ValidationErrors][WebserviceTags.WS_IPAddressError]));
                if (validationErrors.Keys.Contains(WebserviceTags.WS_URLError))
                    dic.Add(MessagesTexts.URLTitle, ConversionUtils.ToString(data[ProtocolTags.T_Response][WebserviceTags.WS_ValidationErrors][WebserviceTags.WS_URLError]));
                InvokeShowMessageWithAction(dic);
                ServerLogger.Instance.LogAction(ServerLogMessageType.Login_56, string.Empty, string.Empty);
                return;
            }
            // Without validation errors, the server's own message replaces the translated generic
            // text when present.
            string errorMessage = TcTextTranslation.ArabizingFormText(MessagesTexts.LoginFailedDetails, 10);
            if (jObject.Keys.Contains(WebserviceTags.WS_Message))
                errorMessage = ConversionUtils.ToString(data[ProtocolTags.T_Response][WebserviceTags.WS_Message]);
            TcAppSharedMethods.MainForm.Invoke(_DelShowMessage, errorMessage, MessageBoxType.Error);
            ServerLogger.Instance.LogAction(ServerLogMessageType.Login_56, string.Empty, string.Empty);
        }

        protected void CreateApplicationCacheFolder()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            // Runs on the UI thread like the other post-login steps; the helper's name indicates
            // an existing folder is left alone.
            mainForm.Invoke(new MethodInvoker(() =>
                {
                    FileUtils.CreateDirectoryIfNotExist(FilesPaths.PATH_APPLICATION_CACHE);
                }));
        }


        /// <summary>
        /// Invoke waits until the UI has applied the status text before the login sequence goes on.
        /// </summary>
        private void UpdateStatus(string message)
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(_DelLoginStatusChanged, new object[] { message });
        }

        private void ShowErrorMessage(string message)
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(_DelShowMessage, message, MessageBoxType.Error);
        }

        protected void StatVideoUploader()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(new MethodInvoker(() =>
                {
                    // Skipped on Mac; the uploader starts only when the ScreenRecorder feature is
                    // authorized.
                    if (GlobalFlags.IsMac) return;

                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.ScreenRecorder))
                    {
                        VideosUploader.Instance.StartUploader();
                    }
                }));
        }

        protected void HandleTradingBuyAndSellVisbility()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(new MethodInvoker(() =>
                {
                    // The tape is shown only when a broker connection exists and the controller
                    // already reports it as visible.
                    if (BrokersController.IsConnectedWithBroker())
                    {
                        if (BrokersController.IsBuySellTapeIsVisible())
                        {
                            BrokersController.ShowBuySellTape();
                        }
                    }
                }));
        }

        /// <summary>
        /// Counts technical-strategy columns across every open market watch and logs the count
        /// after passing it through MathUtils.RoundValue with 10. Without TechnicalStrategy
        /// authorization no column is counted, so 0 is logged.
        /// </summary>
        protected void LogNumberOfTechnicalStratgiesInMarketWatches()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(new MethodInvoker(() =>
            {
                int counter = 0;
                foreach (var item in MDI.Instance.dockPanel.Contents)
                {
                    // Docked contents that are not market watch screens are skipped by the 'as'
                    // cast.
                    var dockContent = item as TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen;
                    if (dockContent != null)
                    {
                        foreach (iGCol column in dockContent.CustomIGrid1.Cols)
                        {
                            if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalStrategy))
                                if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(column.Key))
                                    counter++;
                        }
                    }
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.MarketWatchTechnincalStrategyCounter, MathUtils.RoundValue(counter, 10).ToString(), string.Empty);
            }));
        }

        /// <summary>
        /// Same scan as the technical-strategy count, but it needs no authorization and counts
        /// columns the financial column service recognizes.
        /// </summary>
        protected void LogNumberOfFinancialColumnsInMarketWatches()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(new MethodInvoker(() =>
            {
                int counter = 0;
                foreach (var item in MDI.Instance.dockPanel.Contents)
                {
                    var dockContent = item as TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen;
                    if (dockContent != null)
                    {
                        foreach (iGCol column in dockContent.CustomIGrid1.Cols)
                        {
                            if (FinancialColumnService.Instance.IsFinancialColumn(column.Key))
                                counter++;
                        }
                    }
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.MarketWatchFinancialColumnCounter, MathUtils.RoundValue(counter, 10).ToString(), string.Empty);
            }));
        }

        protected void LogUserLoginType()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(new MethodInvoker(() =>
            {
                // For a Visitor login the stored credentials decide what is logged. Only when both
                // the username and the password are empty or "(none)" is Visitor logged. For
                // example, username "(none)" with password "abc" logs RegisteredUser. Any other
                // login type is logged as is.
                if (GlobalFlags.LoginType == AppLoginType.Visitor)
                {
                    String userName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                    String pass = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword;
                    if (string.IsNullOrEmpty(userName) || userName == "(none)")
                        if (string.IsNullOrEmpty(pass) || pass == "(none)")
                            ServerLogger.Instance.LogAction(ServerLogMessageType.Login_UserLoginType, AppLoginType.Visitor.ToString(), string.Empty);
                        else
                            ServerLogger.Instance.LogAction(ServerLogMessageType.Login_UserLoginType, AppLoginType.RegisteredUser.ToString(), string.Empty);
                    else
                        ServerLogger.Instance.LogAction(ServerLogMessageType.Login_UserLoginType, AppLoginType.RegisteredUser.ToString(), string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Login_UserLoginType, GlobalFlags.LoginType.ToString(), string.Empty);
                }
            }));
        }

        /// <summary>
        /// Needs a non-Mac system, an administrator user and AmiBroker authorization, and the
        /// dialog is created once and kept in TcAppSharedMethods for reuse.
        /// </summary>
        protected void StartAmiBroker()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(new MethodInvoker(() =>
                {
                    if (GlobalFlags.IsMac) return;

                    if (OsUtils.IsAdminstratorUser() && AuthorizationService.Instance.IsAuthorized(FeatureType.AmiBroker))
                    {
                        if (TcAppSharedMethods.AmiBrokerOnDemand == null)
                            TcAppSharedMethods.AmiBrokerOnDemand = new AmiBrokerDialog();
                    }
                }));
        }

        /// <summary>
        /// Has the same gates as StartAmiBroker and also reuses one shared dialog. On-demand
        /// updating starts only when the ZenraNix settings enable it, checked on each call.
        /// </summary>
        protected void StartZenraNix()
        {
            var mainForm = TcAppSharedMethods.MainForm;
            mainForm.Invoke(new MethodInvoker(() =>
            {
                if (GlobalFlags.IsMac) return;

                if (OsUtils.IsAdminstratorUser() && AuthorizationService.Instance.IsAuthorized(FeatureType.ZenraNix))
                {
                    if (TcAppSharedMethods.ZenraNixOnDemand == null)
                        TcAppSharedMethods.ZenraNixOnDemand = new ZenraNixDialog(TcAppSharedMethods.MainForm);
                    if (ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix)
                        TcAppSharedMethods.ZenraNixOnDemand.StartOnDemandZenraNix();
                }
            }));
        }

        /// <summary>
        /// A null response counts as failure; otherwise the loader's IsSuccess is the result, and
        /// Login decides whether the stored file can stand in.
        /// </summary>
        private bool LoadMarketsCategoriesAndCompaniesData()
        {
            LoaderResponse<MarketsCategoriesAndCompaniesResponse> marketsCategoriesAndCompaniesResults = MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread();
            if (marketsCategoriesAndCompaniesResults == null)
                return false;
            return marketsCategoriesAndCompaniesResults.IsSuccess;
        }

        /// <summary>
        /// Returns false for a null response or an unsuccessful one, and Login treats either as
        /// fatal.
        /// </summary>
        private bool LoadMarketStreamers()
        {
            LoaderResponse<List<StreamerResponseBaseInfo>> marketsCategoriesAndCompaniesResults = MarketsStreamersService.Instance.GetMarketsStreamersDataOnThisThread();
            if (marketsCategoriesAndCompaniesResults == null)
                return false;
            return marketsCategoriesAndCompaniesResults.IsSuccess;
        }

        /// <summary>
        /// Same null-or-IsSuccess rule for the predefined watchlists; a false result ends the
        /// login.
        /// </summary>
        private bool LoadPredefinedWatchlists()
        {
            WatchlistResponse<PredefinedWatchlistsResponse> loadPredefinedWatchlistsResult = WatchlistsService.Instance.GetPredefinedWatchlistsOnThisThread();
            if (loadPredefinedWatchlistsResult == null)
                return false;
            return loadPredefinedWatchlistsResult.IsSuccess;
        }

        /// <summary>
        /// Same rule for the followed predefined watchlists, which are loaded last among the
        /// required data.
        /// </summary>
        private bool LoadFollowedPredefinedWatchlists()
        {
            WatchlistResponse<FollowedPredefinedWatchlistsResponse> loadFollowedPredefinedWatchlistsResult =
                WatchlistsService.Instance.GetFollowedPredefinedWatchlistsOnThisThread();
            if (loadFollowedPredefinedWatchlistsResult == null)
                return false;
            return loadFollowedPredefinedWatchlistsResult.IsSuccess;
        }
    }
}
