/*
 * Runs the after-login workspace refresh for registered live users. RefreshWorkSpace calls a fixed
 * sequence of inherited reload and cache-clearing steps on the caller's thread, and then checks
 * whether the workspace matches the current subscription. If it does not, a dialog is shown on the
 * main form's thread. Choosing OK opens the subscribe link, stops the refresh, and leads to a
 * disconnect through the browser callback. Otherwise the refresh finishes by restarting screens
 * and starts AfterRefreshWorkSpace in the background, which connects to streaming, updates data
 * and logs any exception. One instance is created on first access to Instance.
 */
using System;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Login;
using TickerChartLive.Views.Dialogs.Watchlist;

namespace TickerChartLive.Services.Login
{
    public class LiveRegisterdAfterLoginService : AfterLoginService
    {
        private static LiveRegisterdAfterLoginService instance;
        public static LiveRegisterdAfterLoginService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LiveRegisterdAfterLoginService();
                }
                return instance;
            }
        }

        /// <summary>
        /// Lets AfterRefreshWorkSpace be started asynchronously through the delegate's BeginInvoke.
        /// </summary>
        private delegate void AfterRefreshWorkSpaceDelegate();

        private LiveRegisterdAfterLoginService()
            : base()
        {

        }

        public override void RefreshWorkSpace()
        {
            // Starts as true, and only the OK choice in the invalid-workspace dialog sets it to
            // false.
            bool loadingWorkSpaceSuccess = true;
            ApplicationStateService.Instance.IsConnectedToInternet = true;
            LoadLastLoadedWorkspace();
            ClearSnapShots();
            ReloadWatchlists();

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
            MarketSummaryServiceInit();
            ClearCachedDataForADLineIndicator();
            ClearHistoricalLiquidityIndicatorsCachedData();
            ClearCompanyFinancialFieldsIndicatorsData();

            // Control.Invoke waits for the dialog lambda to finish, so the check that follows sees
            // any change to loadingWorkSpaceSuccess. If the dialog is closed without OK, the
            // refresh goes on with the current workspace.
            if (!IsWorkspaceFollowCurrentSubscriptionSettings())
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                {
                    if (new InvalidWorkspaceDialog().ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
                    {
                        OpenLinkInBrowserService.Instance.OpenWebsiteLink(AppConfiguration.GetInstance.Links.Link_Subscribe,
                            OpenWebsiteSubscribeURLOnNewThreadCallBack
                            );
                        loadingWorkSpaceSuccess = false;
                    }
                }));
            }

            if (!loadingWorkSpaceSuccess)
            {
                return;
            }

            RestartAllOpenedScreens();
            ProcessPendingTasks();
            RefreshLockableControls();

            // BeginInvoke returns at once and its result is never collected. Any failure in the
            // follow-up work is therefore seen only through the logging in AfterRefreshWorkSpace.
            AfterRefreshWorkSpaceDelegate afterRefresh = AfterRefreshWorkSpace;
            afterRefresh.BeginInvoke(null, null);
        }

        /// <summary>
        /// Ignores isSuccess and always disconnects with invalid-workspace parameters, which shows
        /// the login dialog again.
        /// </summary>
        public void OpenWebsiteSubscribeURLOnNewThreadCallBack(bool isSuccess)
        {
            LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectedByInvalidWorkSpaceParams());
        }

        private void AfterRefreshWorkSpace()
        {
            try
            {
                ConnectToDataStreamingServer();
                // Disconnecting is allowed only after the streaming connection call returns. If
                // that call throws, this line and the steps after it are skipped and the error is
                // logged.
                LoginService.Instance.CanDisconnect = true;
                BrokerControllerLoginInternally();
                UpdateHistoricalData();
                UpdateScreens();

                ShowWhatsNewGif();
                SilentCheckForNewUpdate();
                if (CurrentSubscriptionsService.Instance.IsNewUserProfile)
                {
                    // This code runs on a background thread, so the dialog is marshalled onto the
                    // main form's thread.
                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                    {
                        new PredefinedWatchlistsDialog().ShowDialog();
                    }));
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


    }
}
