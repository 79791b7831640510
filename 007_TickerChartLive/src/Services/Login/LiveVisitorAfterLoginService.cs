/*
 * Finishes workspace setup after a live visitor login. RefreshWorkSpace reloads every workspace
 * item in sequence on the caller's thread: watchlists, formulas, indicators, intervals, columns,
 * filters, strategies, alerts and formatting. It then clears indicator caches, restarts opened
 * screens and processes pending tasks. The streaming connection, historical update and screen
 * update follow on a background thread. Unlike the back-testing variant, no step here is gated,
 * and foreground exceptions are not caught.
 */
#region

using System;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;

#endregion

namespace TickerChartLive.Services.Login
{
    public class LiveVisitorAfterLoginService : AfterLoginService
    {
        #region Singleton

        /// <summary>
        /// Created lazily on the first read of Instance; later reads return the same object.
        /// </summary>
        private static LiveVisitorAfterLoginService _instance;
        public static LiveVisitorAfterLoginService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new LiveVisitorAfterLoginService();

                return _instance;
            }
        }

        private LiveVisitorAfterLoginService()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// There is no try/catch here, so an exception from any reload step goes to the caller, and
        /// the steps after it, including the background work, do not run.
        /// </summary>
        public override void RefreshWorkSpace()
        {
            ApplicationStateService.Instance.IsConnectedToInternet = true;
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
            RestartAllOpenedScreens();
            ProcessPendingTasks();
            RefreshLockableControls();

            // Returns at once. AfterRefreshWorkSpace continues on a thread-pool thread while the
            // caller goes on.
            new Action(AfterRefreshWorkSpace).BeginInvoke(null, null);
        }

        private void AfterRefreshWorkSpace()
        {
            try
            {
                ConnectToDataStreamingServer();
                // Reached only if ConnectToDataStreamingServer did not throw, so CanDisconnect
                // becomes true only after the streaming connection attempt has returned.
                LoginService.Instance.CanDisconnect = true;
                UpdateHistoricalData();
                UpdateScreens();
                ShowWhatsNewGif();
                SilentCheckForNewUpdate();
            }catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }
        #endregion
    }
}
