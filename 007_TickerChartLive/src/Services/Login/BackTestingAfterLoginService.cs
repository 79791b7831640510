/*
 * Finishes workspace setup after a back-testing login. RefreshWorkSpace marks the app as online
 * and runs the base class's reset and reload steps in a fixed order. The screen restart and
 * pending-task steps run only when IsAllowedToRefreshWorkSpace agrees. The streaming connection
 * and update checks are then started on a background thread, so the caller does not wait for them.
 * A failure in the foreground steps shows an error box, disconnects and is logged; a failure in
 * the background steps is only logged.
 */
#region

using System;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;

#endregion

namespace TickerChartLive.Services.Login
{
    public class BackTestingAfterLoginService : AfterLoginService
    {
        #region Singleton

        /// <summary>
        /// Created lazily on the first read of Instance and reused after that, so all callers share
        /// one service and whatever state the base class holds.
        /// </summary>
        private static BackTestingAfterLoginService _instance;
        public static BackTestingAfterLoginService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new BackTestingAfterLoginService();

                return _instance;
            }
        }

        private BackTestingAfterLoginService()
        {
        }

        #endregion

        #region Methods

        public override void RefreshWorkSpace()
        {
            try
            {
                ApplicationStateService.Instance.IsConnectedToInternet = true;
                // Set before the reload steps and before the IsAllowedToRefreshWorkSpace check
                // further down.
                _AllowRefreshWorkSpace = true;
                ClearSnapShots();
                ResetCurrentWorkspaceValidityChecking();
                ReloadWatchlists();
                CheckTrialUserStrategyCount();
                UpdateSubscriptionStatusBar();
                FillMarkets();
                SetDataBaseInUseState();

                // Gates the more costly steps: indicator caches are cleared and opened screens
                // restarted only when the base class allows a refresh.
                if (IsAllowedToRefreshWorkSpace())
                {
                    ClearCachedDataForADLineIndicator();
                    ClearHistoricalLiquidityIndicatorsCachedData();
                    RestartAllOpenedScreens();
                    ProcessPendingTasks();
                    // BeginInvoke queues AfterRefreshWorkSpace on a thread-pool thread and returns
                    // at once. Exceptions from that work never reach the catch block below;
                    // AfterRefreshWorkSpace handles them itself.
                    new Action(AfterRefreshWorkSpace).BeginInvoke(null, null);
                }
            }
            catch (Exception ex)
            {
                // A failure in any foreground step above lands here: the user gets a translated
                // error box on the main form, the session is ended with
                // UnableToGetHistoricalDataFromServer, and the exception is logged.
                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"LblMessage.Text", 0), "", TcTextTranslation.ArabizingFormText(@"ApplicationIsUnableToGetAccountInformationFromTheServerPleaseContactCustomerServices.Text", 24)), TcAppSharedMethods.MainForm, false);
                LoginService.Instance.Disconnect(DisconnectReason.UnableToGetHistoricalDataFromServer);
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on the background thread started by RefreshWorkSpace. If one step throws, the steps
        /// after it are skipped and the error is only logged, so the login itself stays up.
        /// </summary>
        private void AfterRefreshWorkSpace()
        {
            try
            {
                ConnectToDataStreamingServer();
                // Set only after ConnectToDataStreamingServer returns. If that call throws,
                // CanDisconnect keeps its earlier value.
                LoginService.Instance.CanDisconnect = true;
                UpdateHistoricalData();
                ShowWhatsNewGif();
                SilentCheckForNewUpdate();
                CheckAndProcessPendingFileNeedImport();
            }catch(Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        #endregion
    }
}
