/*
 * LoginService is a single, lazily created instance that runs the sign-in sequence on a background
 * delegate and sends disconnect requests to the right teardown and dialog. Login authenticates the
 * user unless they are a visitor, may sign in to CYVIVEL when the Alnora package flag is set,
 * loads the market tables and then runs a LoginBase process created for the current mode. It
 * reports each stage through caller-supplied delegates invoked on the main form.
 * _ActiveLoginProcess is the shared state: it is set only while that process runs, and while set
 * it blocks a second Login, lets CancelLogin flag it and makes Disconnect throw. The dialog
 * methods call one another, falling back from the auto dialog to the manual one and back again
 * after a visitor choice.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.AuthorizationSession.Responses;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Http.TCRestSharp;
using TickerChartLive.Loaders.Login.Login;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.GUID;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Dialogs.Login;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Exception used to indicate that there are issues with the custom backTesting strategies
    /// Ex. the file does't exist or it's corrupted
    /// </summary>
    public class CustomBackTestingStrategiesException : Exception
    {
        /// <summary>
        /// Exception used to indicate that there are issues with the custom backTesting strategies
        /// Ex. the file does't exist or it's corrupted
        /// </summary>
        /// <param name="message">message to show to the user</param>
        public CustomBackTestingStrategiesException(string message) : base(message) { }
    }

    /// <summary>
    /// Exception used to indicate that there are issues with the custom loaders
    /// Ex. the file does't exist or it's corrupted
    /// </summary>
    public class CustomLoaderException : Exception
    {
        /// <summary>
        /// Exception used to indicate that there are issues with the custom loaders
        /// Ex. the file does't exist or it's corrupted
        /// </summary>
        /// <param name="message">message to show to the user</param>
        public CustomLoaderException(string message) : base(message) { }
    }

    /// <summary>
    /// Service which responsible for the login operations
    /// </summary>
    public class LoginService
    {
        #region Member Variables

        /// <summary>
        /// Answers the four Get...LoginInfo methods; it is created once in the constructor and
        /// never replaced.
        /// </summary>
        private LoginLoader _loginLoader;

        /// <summary>
        /// Assigned in Login right before the process runs and nulled by LoginOperationEnded once
        /// it returns; Login, CancelLogin and Disconnect all test it.
        /// </summary>
        private LoginBase _ActiveLoginProcess;

        /// <summary>
        /// Backing field for Instance, filled on the first read.
        /// </summary>
        private static LoginService _Instance;

        /// <summary>
        /// Only stored and exposed through CanDisconnect; the constructor starts it as true.
        /// </summary>
        private bool _CanDisconnect;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the one LoginService and creates it on the first read; later reads return the
        /// same object.
        /// </summary>
        public static LoginService Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new LoginService();
                }
                return _Instance;
            }
        }

        public bool CanDisconnect
        {
            get => _CanDisconnect;
            set => _CanDisconnect = value;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so the only way to get a LoginService is through Instance.
        /// </summary>
        private LoginService()
        {
            _loginLoader = new LoginLoader();
            CanDisconnect = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Login the user .
        /// Will use an appropriate login process instance based on the application mode
        /// </summary>
        public void Login(DelLoginStarted delLogin, DelLoginStatusChanged delLoginStatusChanged, DelInvalidCredentials delInvalidCredentials,
                          DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction, DelLoginCancelled delLoginCancelled, DelLoginFinished delLoginFinished)
        {
            // A second Login while a process is still running is logged and reported as cancelled
            // with true. delLoginCancelled is called directly on the caller's thread here, while
            // every other cancellation below passes false through MainForm.Invoke.
            if (_ActiveLoginProcess != null)//check if there is an active login process
            {
                ServerLogger.Instance.LogErrorMessageAsNewError(Resources.LoginInProgress);
                delLoginCancelled(true);
                return;
            }

            //fire the login begin invoke
            new MethodInvoker(
            () =>
            {
                //notify the ui
                TcAppSharedMethods.MainForm.Invoke(delLogin);

                // Set by HandleIsSubscribedToAlnoraPackage when the bank-broker sign-in fails, and
                // then used to skip that market while loading markets.
                bool ignoreSuadiMarket;

                //handel the authenticating wily stuff
                if (GlobalFlags.LoginType != AppLoginType.VISITOR)
                {
                    // A token from the URL protocol is exchanged before authentication. If the
                    // renewed session belongs to another user name, compared ignoring case, that
                    // name replaces the saved one and the saved password is blanked, because the
                    // password belonged to the old name.
                    if (!string.IsNullOrEmpty(TcAppSharedMethods.TokenTakenFromTickerChartURLPortocol))
                    {
                        LoaderResponse<RenewBrowserTempTokenResponseInfo> renewTempResponse = AuthorizationSessionService.Instance.RenewBrowserTempToken(TcAppSharedMethods.TokenTakenFromTickerChartURLPortocol);

                        if (renewTempResponse != null && renewTempResponse.IsSuccess)
                        {
                            if (!string.Equals(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName, renewTempResponse.Data.UserName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // this is an authintecated user so we must update the login settings to have the current user name
                                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName = renewTempResponse.Data.UserName;
                                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = "";
                            }
                        }

                        // Cleared whether or not renewal succeeded, so neither a later Login nor
                        // the token check in ShowLoginDialog sees it again.
                        TcAppSharedMethods.TokenTakenFromTickerChartURLPortocol = null;
                    }

                    //login and see if we can authenticate the user
                    LoaderResponse<bool> loginResponse = AuthorizationSessionService.Instance.LoginInThisThread();

                    // On failure, Data tells the cause apart. True means the credentials were
                    // rejected, and only delInvalidCredentials runs, with no cancel callback.
                    // False means any other error: a message is shown, then
                    // delLoginCancelled(false) runs.
                    if (!loginResponse.IsSuccess)
                    {
                        if (loginResponse.Data)//invalid credentials
                        {
                            TcAppSharedMethods.MainForm.Invoke(delInvalidCredentials);
                        }
                        else//un unknown exception has happen
                        {
                            TcAppSharedMethods.MainForm.Invoke(delShowMessage, TcTextTranslation.ArabizingFormText(Resources.ErrorOccuredInAuthorizedSessionLoader, 8), MessageBoxType.Error);

                            TcAppSharedMethods.MainForm.Invoke(delLoginCancelled, false);
                        }
                        return;
                    }
                }
                else//always to clear the previous authintecation values if needed
                {
                    // Visitors have no token, so any token left from an earlier signed-in session
                    // is dropped.
                    AuthorizationSessionService.Instance.AuthorizationToken = null;
                }

                // Runs for visitors too, but it only acts when the Alnora package flag is set.
                HandleIsSubscribedToAlnoraPackage(out ignoreSuadiMarket);

                //set the logintype if it is not visitor
                if (GlobalFlags.LoginType != AppLoginType.VISITOR)
                {
                    // After a failed broker sign-in the subscription flag is turned off, so the
                    // rest of the session, including Disconnect's CYVIVEL logout, treats the user
                    // as not subscribed.
                    if (ignoreSuadiMarket)
                    {
                        if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage)
                        {
                            CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage = false;
                        }
                    }

                    // Example: a Monthly subscription gives MONTHLY_SUBSCRIPTION, and any other
                    // SubscriptionType value gives THREE_MONTHLY_SUBSCRIPTION. The result is also
                    // saved as LastLoginType.
                    GlobalFlags.LoginType = CurrentSubscriptionsService.Instance.SubcriptionType == SubscriptionType.Monthly ? AppLoginType.MONTHLY_SUBSCRIPTION : AppLoginType.THREE_MONTHLY_SUBSCRIPTION;
                    ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType = GlobalFlags.LoginType;
                }

                //load market data and if it uccessfully loaded
                if (!LoadMarketsData(ignoreSuadiMarket))
                {
                    // Two separate Invoke calls, so the error message has been shown before
                    // cancellation is reported.
                    TcAppSharedMethods.MainForm.Invoke(delShowMessage, TcTextTranslation.ArabizingFormText(Resources.ErrorLoadingMarketTablesPleaseCheckInternetConnection, 27), MessageBoxType.Error);

                    TcAppSharedMethods.MainForm.Invoke(delLoginCancelled, false);
                    return;
                }

                //notify the ui
                TcAppSharedMethods.MainForm.Invoke(delLoginStatusChanged, Resources.LoadingUserInformation);

                //create login process, start it, and disable any loading ui in the process when it is finished
                _ActiveLoginProcess = LoginBase.CreateLoginObject(delLoginStatusChanged, delShowMessage, delShowMessageWithAction);

                // Runs synchronously on this background thread. A CancelLogin call from the UI
                // sets IsCancelled on this same object while it runs.
                _ActiveLoginProcess.Login();

                // Read before LoginOperationEnded nulls the field, because after that the process
                // object can no longer be reached here.
                bool loginProcessIsCancelled = _ActiveLoginProcess.IsCancelled;

                // Cleared before the final UI callback, so handlers of delLoginFinished or
                // delLoginCancelled can call Disconnect or Login without hitting the
                // active-process checks.
                LoginOperationEnded();

                if (loginProcessIsCancelled)
                {
                    TcAppSharedMethods.MainForm.Invoke(delLoginCancelled, false);
                }
                else//otherwise, notify thd ui that we are finished
                {
                    TcAppSharedMethods.MainForm.Invoke(delLoginFinished);
                }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Leaves ignoreSuadiMarket false unless the Alnora package flag is set, CYVIVEL was not
        /// logged in, and it was still not logged in after the CYVIVEL login dialog closed. Only in
        /// that case are the brokers logged out as well.
        /// </summary>
        private void HandleIsSubscribedToAlnoraPackage(out bool ignoreSuadiMarket)
        {
            ignoreSuadiMarket = false;
            bool cyvivelLoginFailed = false;

            //handle the alnora subscription
            if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage)
            {
                // The dialog has to be shown on the UI thread; Invoke waits for it to close, so
                // cyvivelLoginFailed is final when it is read below.
                TcAppSharedMethods.MainForm.Invoke(
                new MethodInvoker(
                () =>
                {
                    // An existing CYVIVEL session skips the dialog entirely and leaves
                    // cyvivelLoginFailed false.
                    if (!CYVIVELService.Instance.IsLoggedIn())//im not already loggedin with cyvivel
                    {
                        CYVIVELLoginDialog dialog = new CYVIVELLoginDialog();
                        dialog.ShowDialog(TcAppSharedMethods.MainForm);

                        //check if i was not successful with the login
                        if (!CYVIVELService.Instance.IsLoggedIn())
                        {
                            cyvivelLoginFailed = true;

                            BrokersController.Logout();
                        }
                    }
                }));

                ignoreSuadiMarket = cyvivelLoginFailed;
            }
        }

        /// <summary>
        /// Load market lists (MarketInfo and SectorInfo tables)
        /// </summary>
        private bool LoadMarketsData(bool isSaudiMarketIgnored)
        {
            // The flag is passed on so the market service can leave out that market. A null
            // response counts as failure, the same as an unsuccessful one.
            var response = MarketsInfoService.Instance.GetMarketsDataOnThisThread(isSaudiMarketIgnored);

            return response != null && response.IsSuccess;
        }

        /// <summary>
        /// Called when user cancelles login, it cancells the running login thread
        /// </summary>
        public void CancelLogin()
        {
            //cancle the login process an close
            if (_ActiveLoginProcess != null)
            {
                // Only raises the flag; the running LoginBase has to observe it. After
                // LoginBase.Login returns, Login reads the flag to choose between
                // delLoginCancelled and delLoginFinished. With no active process the call does
                // nothing.
                _ActiveLoginProcess.IsCancelled = true;
            }
        }

        private void LoginOperationEnded()
        {
            // Called only from Login, once the process has returned.
            _ActiveLoginProcess = null;
        }

        /// <summary>
        /// Shows login dialog to the user
        /// </summary>
        public void ApplicationStartsAsTickerChart()
        {
            // A pending reset clears the saved user name and password once, then clears the flag
            // so the next start does not repeat it.
            if (ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.NeedToResetUserNameAndPassword)
            {
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName = string.Empty;
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = string.Empty;
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.NeedToResetUserNameAndPassword = false;
            }

            // All five broker-connection flags and SeldaBex auto-login are switched off before the
            // first login dialog of this start.
            ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker = false;
            ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker = false;
            ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker = false;
            ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker = false;
            ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker = false;
            ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.AutoLogin = false;

            // An Auto request can still fall through to the manual dialog inside ShowLoginDialog.
            ShowLoginDialog(LoginProcess.Auto);
        }

        /// <summary>
        /// This method automatically sees what's the right login dialog (auto login dialog or login dialog) to show for the user
        /// </summary>
        public void ShowLoginDialog(LoginProcess processType)
        {
            // The auto dialog is shown only when there is a saved password or a URL-protocol
            // token, or for a visitor, who signs in without one; otherwise the request falls back
            // to the manual dialog.
            if (GlobalFlags.IsLive && processType == LoginProcess.Auto)//auto login
            {
                bool needToLogInWithUserCredentials = GlobalFlags.LoginType != AppLoginType.Visitor && string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword);
                bool isTokenTakenFromTickerChartURLPortocol = !string.IsNullOrEmpty(TcAppSharedMethods.TokenTakenFromTickerChartURLPortocol);

                // Example: a non-visitor with no saved password and no URL token gets the manual
                // dialog. The same user holding a token, or any user of the Visitor login type,
                // gets the auto dialog.
                if (needToLogInWithUserCredentials && !isTokenTakenFromTickerChartURLPortocol)
                {
                    ShowLoginDialog(LoginProcess.Manual);
                    return;
                }
                ShowAutoLoginDialog();
                return;
            }

            //manually login
            LoginDialog loginDialog = new LoginDialog();

            // An OK result ends here with nothing further done. Any other result continues only if
            // the user asked for visitor access.
            if (loginDialog.ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
                return;

            if (!loginDialog.NeedToLoginToVisitor)
                return;

            // Either switches to the visitor workspace, or else only marks the login type as
            // VISITOR and saves it. In both cases the auto path is then tried again.
            if (loginDialog.NeedToSwitchToVisitorWorkSpace)
            {
                WorkSpaceService.Manager.SwitchToVisitorWorkSpace();
            }
            else
            {
                GlobalFlags.LoginType = AppLoginType.VISITOR;
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType = AppLoginType.VISITOR;
            }

            ShowLoginDialog(LoginProcess.Auto);

            // Runs only after the nested dialog chain has returned, because every dialog on that
            // chain is modal.
            TcAppSharedMethods.StreamHubUpdate.RefreshStatusStrip();
        }

        /// <summary>
        /// In error mode the given message is put on the dialog before it opens. After it closes, a
        /// request for the full login dialog opens the manual one, and a request to switch to the
        /// visitor workspace goes through DisconnectWithShowLoginDialog as a user-requested
        /// disconnect. Otherwise nothing follows.
        /// </summary>
        private void ShowAutoLoginDialog(bool errorMode = false, string errorMessage = null)
        {
            AutoLoginDialog autoLoginDialog = new AutoLoginDialog();

            if (errorMode)
            {
                autoLoginDialog.ErrorModeMessage = errorMessage;
            }

            autoLoginDialog.ShowDialog(TcAppSharedMethods.MainForm);

            if (autoLoginDialog.NeedToShowLoginDialog)
            {
                ShowLoginDialog(LoginProcess.Manual);
            }
            else if (autoLoginDialog.NeedToSwitchToVisitorWorkSpace)
            {
                DisconnectWithShowLoginDialog(new DisconnectRequestedByUser(false));
            }
        }

        /// <summary>
        /// Each of the four Get...LoginInfo methods returns the LoginLoader response unchanged;
        /// what each request fetches is up to LoginLoader.
        /// </summary>
        public LoaderResponse<JToken> GetLiveLoginInfo()
        {
            return _loginLoader.LoginLive();
        }

        public LoaderResponse<JToken> GetLiveFreemiumLoginInfo()
        {
            return _loginLoader.LoginLiveFreemium();
        }

        public LoaderResponse<JToken> GetBackTestingLoginInfo()
        {
            return _loginLoader.LoginBackTesting();
        }

        public LoaderResponse<JToken> GetTrendPlusLoginInfo()
        {
            return _loginLoader.LoginTrendPlus();
        }

        /// <summary>
        /// In live mode the reason decides which teardown and which dialog follow. Visitors have a
        /// shorter table, in which unlisted reasons only show the login prompt and do not
        /// disconnect. Outside live mode, a missing internet connection only opens the manual
        /// dialog, and otherwise the app just disconnects.
        /// </summary>
        public void DisconnectWithShowLoginDialog(DisconnectReasonParams disconnectReasonParams)
        {

            if (GlobalFlags.IsLive)
            {
                if (GlobalFlags.LoginType == AppLoginType.VISITOR)
                {
                    switch (disconnectReasonParams.Reason)
                    {
                        case DisconnectReason.MarketStreamerConnectionLost:

                            Disconnect(disconnectReasonParams.Reason);
                            ShowAutoLoginDialog(true, TcTextTranslation.ArabizingFormText(Resources.LostConnectionErrorMessage, 6));
                            break;
                        case DisconnectReason.ReConnect:
                            Disconnect(disconnectReasonParams.Reason);
                            ShowLoginDialog(LoginProcess.Auto);
                            break;
                        default:
                            // No Disconnect here, so the visitor session stays connected while the
                            // prompt is shown.
                            FeatureReleatedMessages.ShowLoginMessageDialog(TcAppSharedMethods.MainForm, LoginMessageDialogMode.LoginClicked);
                            break;
                    }
                    return;
                }

                switch (disconnectReasonParams.Reason)
                {
                    case DisconnectReason.DisconnectedByGUID:

                        Disconnect(disconnectReasonParams.Reason);
                        // Disconnect has already run when this cast happens. The caller must pass
                        // DisconnectedByGUIDParams for this reason, or the cast throws
                        // InvalidCastException.
                        DisconnectedByGUIDParams disconnectedByGUIDParams = (DisconnectedByGUIDParams)disconnectReasonParams;

                        if (FenvoVo.Forms.MessageBox.Service.MessageBoxService
                            .ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources.Notice, 0), "", disconnectedByGUIDParams.Message, TcTextTranslation.ArabizingFormText(Resources.PlanScreen, 335), TcTextTranslation.ArabizingFormText(Resources.Cancel, 184))
                          , TcAppSharedMethods.MainForm, false) != DialogResult.Yes)
                        {
                            // Any answer other than Yes, including closing the box, switches to
                            // offline mode. Yes, the button labelled with the plan-screen text,
                            // reopens the auto login path.
                            TcAppSharedMethods.OfflineMode_Activate(null, null);
                        }
                        else
                        {
                            ShowLoginDialog(LoginProcess.Auto);
                        }
                        break;

                    case DisconnectReason.MarketStreamerConnectionLost:

                        Disconnect(disconnectReasonParams.Reason);
                        ShowAutoLoginDialog(true, TcTextTranslation.ArabizingFormText(Resources.LostConnectionErrorMessage, 6));
                        break;

                    // These four reasons share the same steps: full disconnect, then the auto
                    // login path.
                    case DisconnectReason.CYVIVELSessionExpired:
                    case DisconnectReason.TalsaTroSessionExpired:
                    case DisconnectReason.ReConnect:
                    case DisconnectReason.CreateAccount:
                        Disconnect(disconnectReasonParams.Reason);
                        ShowLoginDialog(LoginProcess.Auto);
                        break;

                    // A historical-data failure goes straight to the manual dialog instead of the
                    // auto one.
                    case DisconnectReason.UnableToGetHistoricalDataFromServer:

                        Disconnect(disconnectReasonParams.Reason);
                        ShowLoginDialog(LoginProcess.Manual);
                        break;

                    case DisconnectReason.RequestedByUser:

                        // This cast requires a DisconnectRequestedByUser for this reason.
                        // Declining the confirmation returns before anything is torn down, so the
                        // session stays as it was.
                        if (((DisconnectRequestedByUser)disconnectReasonParams).ShowConfirmDisconnectMessage)
                        {
                            if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                            new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources.Notice, 0), "", TcTextTranslation.ArabizingFormText(Resources.ConfirmClosingWorkSpaceQuestion, 100), TcTextTranslation.ArabizingFormText(Resources.ConfirmCloseWorkspace, 101), TcTextTranslation.ArabizingFormText(Resources.No, 8))
                            , TcAppSharedMethods.MainForm, false) != DialogResult.Yes)
                            {
                                return;
                            }
                        }

                        // Disconnect saves the signed-in workspace first, so it is stored before
                        // the brokers log out, the cloud watchlists are reset and the visitor
                        // workspace replaces it.
                        Disconnect(disconnectReasonParams.Reason);

                        if (BrokersController.IsConnectedWithBroker())
                        {
                            BrokersController.Logout();
                        }

                        Services.Watchlist.WatchlistsService.Instance.ResetClouldWatchlists();
                        WorkSpaceService.Manager.SwitchToVisitorWorkSpace();

                        ShowLoginDialog(LoginProcess.Auto);
                        break;

                    // An invalid workspace also leads to the manual dialog after the disconnect.
                    case DisconnectReason.InvalidWorkSpace:

                        Disconnect(disconnectReasonParams.Reason);
                        ShowLoginDialog(LoginProcess.Manual);
                        break;
                    case DisconnectReason.OfflineMode:
                    case DisconnectReason.ManualLoginConnectButton:
                        // These two reasons are not accepted here and raise an exception.
                        throw new Exception(@"Why would i set the application to login..?!");
                }
            }
            else if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                ShowLoginDialog(LoginProcess.Manual);
            }
            else
            {
                Disconnect(disconnectReasonParams.Reason);
            }
        }

        public delegate void Delegate_DoDisconnect(DisconnectReasonParams disconnectReasonParams);

        /// <summary>
        /// Throws while a login process is still active, so it must not be called before Login has
        /// reached LoginOperationEnded.
        /// </summary>
        public void Disconnect(DisconnectReason reason)
        {
            if (_ActiveLoginProcess != null)
            {
                throw new Exception(@"If this error is shown, this means that an inner operation that's related to login process didn't finish yet..");
            }

            // The steps run in order: the HTTP layer is told about the disconnect, the workspace
            // is saved, historical updates are cancelled and the connection flag is cleared. Then
            // the CYVIVEL session ends for subscribers, historical status is hidden, the GUID
            // timer stops, streaming disconnects and the cloud workspace signs out. The status
            // strip is refreshed last, so it shows the final state.
            RestSharpService.Instance.HandleApplicatonDisconnect(reason);
            WorkSpaceService.Manager.SaveCurrentWorkSpace();
            HistoricalDataService.Instance.CancelUpdateHistoricalData();

            // Once this is false, a later DisconnectWithShowLoginDialog outside live mode takes
            // the branch that shows the manual dialog.
            ApplicationStateService.Instance.IsConnectedToInternet = false;

            //logout cyvivel if the application mode was Riyadct capital and the user bought cyvivel package
            if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage)
            {
                // Skipped when Login turned the flag off after a failed broker sign-in.
                CYVIVELService.Instance.OnSessionExpired(true);
            }

            TcAppSharedMethods.MainForm_StatusBar.HideHistoricalDataState();
            GUIDService.Instance.StopGUIDTimer();

            TcAppSharedMethods.DisconnectFromDataStreamingServer();

            // The cloud workspace sign-out happens only for users authorized for ADVANCED_CHARTS.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ADVANCED_CHARTS))
            {
                Services.CloudWorkSpaces.WorkSpaceOnCloudService.Instance.SignOut();
            }

            TcAppSharedMethods.StreamHubUpdate.RefreshStatusStrip();
        }

        #endregion
    }
}
