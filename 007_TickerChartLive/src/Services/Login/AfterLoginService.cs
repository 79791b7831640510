/*
 * Base class for the steps run after a login, with a subclass's RefreshWorkSpace choosing which
 * steps to call and in what order. Most steps run their work on the main form's UI thread through
 * Control.Invoke, which blocks the caller until the delegate finishes and rethrows any exception
 * it raises back on the calling thread. Many steps first check AuthorizationService for a feature
 * and do nothing when it is missing. Some steps catch errors and log them, so later steps still
 * run; the alert and smart-order steps also show an error dialog; the rest let exceptions reach
 * the caller. One piece of state is shared: CheckTrialUserStrategyCount writes
 * _AllowRefreshWorkSpace and IsAllowedToRefreshWorkSpace reads it, so the first must run before
 * the second.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ADLine;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.HistoricalLiquidity;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.LockableControls;
using TickerChartLive.Services.MarketDepth;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.NumericalReport;
using TickerChartLive.Services.PendingTasks;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive_Properties;
using TickerChartLive.Views.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens.DetailedQuote;
using System.Collections.Generic;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Dialogs.TickerChartUpgrader;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using System.Timers;

namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Holds no per-login data apart from _AllowRefreshWorkSpace. Every helper reaches global
    /// singletons and the shared main form, so the helpers act on application-wide state and must
    /// not be treated as independent units.
    /// </summary>
    public abstract class AfterLoginService
    {
        /// <summary>
        /// Written only inside the authorized branch of CheckTrialUserStrategyCount. It starts as
        /// false and keeps its last value whenever that branch is skipped.
        /// IsAllowedToRefreshWorkSpace reads it.
        /// </summary>
        protected bool _AllowRefreshWorkSpace;

        // Methods
        public abstract void RefreshWorkSpace();

        /// <summary>
        /// Runs on the calling thread, not through Invoke, and has no catch, so any failure goes
        /// straight to the caller.
        /// </summary>
        protected void ResetCurrentWorkspaceValidityChecking()
        {
            WorkSpaceService.Manager.ResetCurrentWorkspaceValidityChecking();
        }

        protected void BrokerControllerLoginInternally()
        {
            // Both conditions must hold. If the user has the order-entry feature but no live
            // broker connection, nothing is done and no error is raised.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.OrdersEntryForm) && BrokersController.IsConnectedWithBroker())
            {
                BrokersController.LoginInternally();
            }
        }

        protected void ReloadWatchlists()
        {
            // Called directly on the calling thread with no error handling.
            WatchlistsService.Instance.HandleWatchlistsAfterLogin();
        }

        protected void WorkSpaceOnCloudLoginInternally()
        {
            try
            {
                // Any exception, including one from the authorization check, is logged and
                // swallowed so the rest of the login sequence can carry on.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.CloudWorkSpaces))
                {
                    WorkSpaceOnCloudService.Instance.LoginInternally();
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void ProcessPendingTasks()
        {
            try
            {
                // The method group is wrapped in a MethodInvoker so the pending tasks run on the
                // UI thread. Because Invoke rethrows exceptions raised inside the delegate, the
                // catch below also covers failures in the tasks themselves.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(PendingTasksService.Instance.ProcessPendingTasks));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected void CheckTrialUserStrategyCount()
        {
            // No catch here, so a failure inside the delegate propagates to the caller through
            // Invoke.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalStrategyBackTesting))
                {
                    // Without the backtesting feature the flag is not touched. For example, on a
                    // first login without the feature it stays false, and
                    // IsAllowedToRefreshWorkSpace will then clear the strategies.
                    _AllowRefreshWorkSpace = cls_StrategyBackTesting_Operation.CheckTrialUserStrategyCount(true);
                }
            }));
        }

        protected void UpdateSubscriptionStatusBar()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // Only the status bar's expiry state is refreshed, and only for users with the
                // subscription-alert feature.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.StatusBar_SubscriptionAlert))
                {
                    TcAppSharedMethods.MainForm_StatusBar.UpdateSubscriptionExpiryState();
                }
            }));
        }

        protected void FillMarkets()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // Runs on the UI thread. An exception is rethrown by Invoke and logged below
                    // instead of stopping the caller.
                    TcAppSharedMethods.FillMarkets();
                }));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void SetDataBaseInUseState()
        {
            // Unlike most neighbours, this runs on the calling thread.
            HistoricalDataService.Instance.SetDataBaseInUseState();
        }

        protected void ReloadCustomIndicatorAsStrategies()
        {
            // Runs for every user and before the server load, so the local handling is in place
            // before any server-side indicators arrive.
            CustomIndicatorAsStrategyService.Instance.HandleAfterLogin();
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.CustomIndicators))
            {
                // The server fetch happens only for users with the custom-indicator feature.
                CustomIndicatorAsStrategyService.Instance.LoadCustomIndicatorsFromServer();
            }
        }

        protected void ReloadCustomColumns()
        {
            // Each Reload method below runs one Init call on the UI thread with no catch. If Init
            // fails, the exception reaches the caller and any later steps the caller would have
            // run are skipped.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                CustomColumnService.Instance.Init();
            }));
        }

        protected void ReloadTechnicalStrategies()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                TechnicalStrategyService.Instance.Init();
            }));
        }

        protected void ReloadChartIntervals()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                ChartIntervalsService.Instance.Init();
            }));
        }

        protected void ReloadFinancialColumns()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // Both services are initialised in a single UI-thread call, columns before
                // indicators. If the first call throws, the second is not reached.
                FinancialColumnService.Instance.Init();
                FinancialIndicatorsService.Instance.Init();
            }));
        }

        protected void ReloadAlerts()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                AlertsService.Instance.Init();
            }));
        }

        protected void ReloadConditionalFormatting()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                ConditionalFormattingService.Instance.Init();
            }));
        }

        protected void ReloadChartIndicators()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                ChartIndicatorsService.Instance.Init();
            }));
        }

        protected void ReloadMetStockFormulas()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // Loaded on the UI thread and uncaught, like the other Reload steps.
                ZenraNixFormulasOperation.Instance.Load();
            }));
        }

        protected void RefreshLockableControls()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // Lets the lockable-controls service react to the new login on the UI thread.
                LockableControlsService.Instance.HandleAfterLogin();
            }));
        }

        protected void LoadLastLoadedWorkspace()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // Switching back to the last loaded workspace requires the FreeSubscription
                    // feature. Errors are logged, not rethrown.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.FreeSubscription))
                    {
                        WorkSpaceService.Manager.SwitchToLastLoadedWorkSpace();
                    }
                }));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void ReLoadFilters()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                MarketWatchFilterService.Instance.Init();
            }));
        }

        protected void ReLoadFreeColumns()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // Init always runs. The server load follows only with the FreeColumns feature,
                // which is the same ordering as the custom indicators.
                FreeColumnsService.Instance.Init();

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.FreeColumns))
                {
                    FreeColumnsService.Instance.LoadFreeColumnsFromServer();
                }
            }));
        }

        protected void AnalysisServiceHandleAfterLogin()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // Calls the analysis service's workspace-refresh handler, not an init. It is
                    // gated and its errors are logged.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.AnalysisService))
                    {
                        AnalysisService.Instance.HandleRefreshWorkSpace();
                    }
                }));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void MarketSummaryServiceInit()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // The market summary topic is started only for users who may view it.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketSummary_View))
                    {
                        MarketSummaryTopicService.Instance.Start();
                    }
                }));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected bool IsAllowedToRefreshWorkSpace()
        {
            // When the flag is false, all backtesting strategies are cleared as a side effect
            // before the method reports false. A false result therefore changes state; it is not a
            // pure query.
            if (!_AllowRefreshWorkSpace)
            {
                cls_StrategyBackTesting_Operation.Instance.ClearAllStrategies();
                return false;
            }

            return true;
        }

        protected void RefreshAlertsWithoutShowingItToUser()
        {
            try
            {
                // Runs on the calling thread. The error dialog below is given MainForm as its
                // owner.
                AlertsService.Instance.RefreshAlertsWithoutShowingItToUser();
            }
            catch (Exception exc)
            {
                // The user gets a translated error dialog before the failure is logged, so a
                // failure is both visible and recorded, and the sequence continues.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Configuration", 0),
                                                                           "",
                                                                           TcTextTranslation.ArabizingFormText("Unable to load Market Scanners", 202)),
                                                 TcAppSharedMethods.MainForm,
                                                 false);
                ServerLogger.Instance.LogError(exc);
            }
        }



        protected void RefreshAlertsHistoryWithoutShowingItToUser()
        {
            try
            {
                // Same pattern as the alerts refresh: a translated error dialog followed by
                // logging, with nothing rethrown.
                AlertsService.Instance.RefreshAlertsHistoryWithoutShowingItToUser();
            }
            catch (Exception exc)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Configuration", 0),
                                                                           "",
                                                                           TcTextTranslation.ArabizingFormText("Unable to load Alerts History", 10)),
                                                 TcAppSharedMethods.MainForm,
                                                 false);
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void RefreshSmartOrdersWithoutShowingItToUser()
        {
            try
            {
                // Smart orders are refreshed only for users with the order-entry feature. An error
                // thrown by the authorization check is also shown and logged.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.OrdersEntryForm))
                {
                    SmartOrdersService.Instance.RefreshSmartOrdersWithoutShowingItToUser();
                }
            }
            catch (Exception exc)
            {
                // The dialog uses the translated alert-loading message rather than a smart-order
                // one.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Configuration", 0),
                                                                           "",
                                                                           TcTextTranslation.ArabizingFormText("Unable to load Alerts", 41)),
                                                 TcAppSharedMethods.MainForm,
                                                 false);
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void ClearCachedDataForADLineIndicator()
        {
            // The cache-clearing method group runs on the UI thread. There is no catch, so a
            // failure stops the caller.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(
                ADLineIndicatorService.Instance.ClearCachedDataForADLineIndicator));
        }

        protected void ClearHistoricalLiquidityIndicatorsCachedData()
        {
            // Same pattern: a UI-thread cache clear with no error handling.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(
                HistoricalLiquidityIndicatorService.Instance.ClearHistoricalLiquidityIndicatorsCachedData));
        }

        protected void ClearCompanyFinancialFieldsIndicatorsData()
        {
            // Resets the company financial indicator data on the UI thread with no catch.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(
                FinancialIndicatorsService.Instance.ResetCompanyFinancialIndicatorsData));
        }

        protected void ShowMessageIfWorkSpaceIsExpiredOrWillExpire()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // The expiry warning is checked only for users with the WorkSpaces feature.
                    // Failures are logged.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaces))
                    {
                        WorkSpaceService.Manager.ShowMessageIfWorkSpaceIsExpiredOrWillExpire();
                    }
                }));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void RestartAllOpenedScreens()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // Restarts every open screen on the UI thread, passing true. Exceptions propagate.
                TcAppSharedMethods.RestartAllOpenedScreens(true);
            }));
        }

        /// <summary>
        /// Runs the CYVIVEL after-login handling only for subscribers to that package who are
        /// already logged in to the service.
        /// </summary>
        protected void HandleCYVIVELPackageAfterLogin()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // Both conditions are read on the UI thread inside the delegate. If either is
                // false, nothing happens.
                if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage && CYVIVELService.Instance.IsLoggedIn())
                {
                    // A fresh response with both flags true and CYVIVELErrorCode.NONE is built
                    // here and passed to AfterLogin together with two true flags and a null last
                    // argument.
                    CYVIVELService.Instance.AfterLogin(new CYVIVELResponse(true, true, CYVIVELErrorCode.NONE), true, true, null);
                }
            }));
        }

        protected void ClearSnapShots()
        {
            // clear snapshots of all topics (as first login -after program restart- topics services were not initiate yet)
            QuotesTopicService.Instance.ClearAllSnapshots();
            // Runs directly on the calling thread with no catch, so a failure in one service
            // leaves the services after it uncleared.
            CurrentMinuteDayTopicService.Instance.ClearAllSnapshots();
            MarketDepthTopicService.Instance.ClearAllSnapshots();
            NumericalReportTopicService.Instance.ClearAllSnapshots();
        }

        protected void ConnectToDataStreamingServer()
        {
            try
            {
                // Called on the calling thread, not through Invoke. Connection errors are logged
                // and swallowed.
                TcAppSharedMethods.ConnectToDataStreamingServer();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        protected void UpdateHistoricalData()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // With backtesting, historical data is refreshed periodically through the strategy
                // operation. Without it, HistoricalDataService runs a single update on a new
                // thread with false.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalStrategyBackTesting))
                {
                    cls_StrategyBackTesting_Operation.Instance.StartPeriodicUpdatingHistoricalData();
                }
                else
                {
                    HistoricalDataService.Instance.UpdateHistoricalDataFromServerOnNewThread(false);
                }
            }));
        }


        protected void UpdateScreens()
        {
            // The authorization check runs on the calling thread; only the toolbar visibility
            // update is marshalled to the UI thread.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.FreeSubscription))
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(MDI.Instance.UpdateToolbarsItemsVisibilityDependingOnSubscribedMarkets));
            }
        }

        protected void ShowWhatsNewGif()
        {
            try
            {
                // Runs on the UI thread. Any failure is logged so it cannot interrupt the login
                // sequence.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(TcAppSharedMethods.ShowWhatsNewGif));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

        }

        protected void SilentCheckForNewUpdate()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // The update check runs only when the OS user is an administrator.
                    if (OsUtils.IsAdminstratorUser())
                    {
                        TickerChartUpgraderDialog.Instance.SilentCheckForNewUpdate();
                    }
                }));
            }
            catch (Exception eex)
            {
                ServerLogger.Instance.LogError(eex);
            }
        }

        protected void CheckForUpdateForCurrentWorkspace()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // The cloud update check needs the CloudWorkSpaces feature, the same gate used
                    // by WorkSpaceOnCloudLoginInternally.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.CloudWorkSpaces))
                    {
                        WorkSpaceOnCloudService.Instance.CheckForUpdateForCurrentWorkspace();
                    }
                }));
            }
            catch (Exception eex)
            {
                ServerLogger.Instance.LogError(eex);
            }
        }


        protected void NotifyUserAboutSharedWorkSpaceIfNeeded()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // The flag is both read and written inside the UI-thread delegate.
                if (WorkSpaceService.Manager.NeedToNotifyUserAboutSharedWorkSpace)
                {
                    MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Unauthorized mode", 68),
                                                                                 "",
                                                                                 TcTextTranslation.ArabizingFormText("You are working in unauthorized mode.", 42)),
                                                                                 TcAppSharedMethods.MainForm,
                                                                                 false);
                    // The flag is cleared only after ShowMessageBox returns, so the warning
                    // appears once each time the flag is set. If ShowMessageBox throws, the flag
                    // stays true and the exception reaches the caller.
                    WorkSpaceService.Manager.NeedToNotifyUserAboutSharedWorkSpace = false;
                }
            }));
        }

        protected void CheckAndProcessPendingFileNeedImport()
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                // The pending strategy import is processed only with the backtesting feature, on
                // the UI thread.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalStrategyBackTesting))
                {
                    cls_StrategyBackTesting_ImportExportStrategies.GetInstance.CheckAndProcessPendingFileNeedImport();
                }
            }));

        }


        protected bool IsWorkspaceFollowCurrentSubscriptionSettings()
        {
            // Any login type other than WithSubscription passes without checks. Only subscription
            // logins are validated against the open screens.
            if (GlobalFlags.LoginType != AppLoginType.WithSubscription)
            {
                return true;
            }

            // Size
            if (TcAppSharedMethods.MainForm_DockPanel.Contents.Count > DockableScreensService.Instance.MaximumAllowedScreens)
            {
                return false;
            }


            // The sets drop duplicate IDs, while the column list keeps repeats, so a column shown
            // in two screens is passed twice.
            HashSet<string> watchlistsIDs = new HashSet<string>();
            List<string> availableColumns = new List<string>();
            HashSet<string> filtersIDs = new HashSet<string>();
            HashSet<string> conditionalFormatsIDs = new HashSet<string>();


            foreach (TCDockContent dockContent in TcAppSharedMethods.MainForm_DockPanel.Contents)
            {
                // Returns false on the first unauthorized screen without collecting anything else.
                if (!dockContent.IsAuthorized)
                {
                    return false;
                }

                string watchlistID = dockContent.GetWatchlistID();
                // Only non-empty IDs that the watchlist service reports as user-made are
                // collected. Other watchlists are not checked.
                if (!string.IsNullOrEmpty(watchlistID) && WatchlistsService.Instance.IsUserMade(watchlistID))
                {
                    watchlistsIDs.Add(watchlistID);
                }

                switch (dockContent.Type)
                {
                    case ScreenType.DetailedQuote:
                        // The cast assumes a DetailedQuote-typed content is a DetailedQuoteScreen.
                        // Any other class would throw InvalidCastException.
                        clsDetailedQuoteProperties detailedQuoteScreenProperties = (clsDetailedQuoteProperties)((DetailedQuoteScreen)dockContent).Properties;

                        string[] essentialColumns = detailedQuoteScreenProperties.EssentialColumns;
                        availableColumns.AddRange(essentialColumns);
                        break;

                    case ScreenType.MarketWatch:
                        // The cast likewise assumes the content is a MarketWatchScreen. All of its
                        // visible columns are added, not only essential ones.
                        clsMarketWatchProperties marketWatchProperties = ((MarketWatchScreen)dockContent).MarketWatchProperties;
                        string[] visibleColumns = marketWatchProperties.VisibleColumns;


                        availableColumns.AddRange(visibleColumns);


                        // A market watch with no filter selected contributes no filter ID.
                        if (marketWatchProperties.ConditionID != Preferences.Preferences.NoFilterId)
                        {
                            filtersIDs.Add(marketWatchProperties.ConditionID);
                        }
                        break;
                }
            }
            // The authorization checks run in a fixed order: watchlists, columns, filters, then
            // conditional formats. The first failure returns false and the later checks are
            // skipped.
            bool isWatchlistsAuthorized = WatchlistsService.Instance.IsWatchlistsAuthorized(watchlistsIDs);
            if (!isWatchlistsAuthorized)
            {
                return false;
            }

            bool isColumnsAuthorized = AvailableColumnsService.Instance.IsColumnsAuthorized(availableColumns);
            if (!isColumnsAuthorized)
            {
                return false;
            }

            bool isFiltersAuthorized = MarketWatchFilterService.Instance.IsFiltersAuthorized(filtersIDs);
            if (!isFiltersAuthorized)
            {
                return false;
            }

            bool isConditionalFormatsAuthorized = ConditionalFormattingService.Instance.IsConditionalFormatsAuthorized(conditionalFormatsIDs);
            if (!isConditionalFormatsAuthorized)
            {
                return false;
            }

            // Reached only when the screen count and every screen and authorization check above
            // pass.
            return true;
        }
    }
}
