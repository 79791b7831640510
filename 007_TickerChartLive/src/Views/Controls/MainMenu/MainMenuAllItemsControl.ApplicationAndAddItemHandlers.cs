/*
 * Event handlers for the main menu: drop-down and before-show handlers recompute the visibility
 * and enabled state of items each time a menu opens, and activate handlers open dockable screens,
 * dialogs or files. Most screen openers build a screen-params object for the symbol from
 * TcAppSharedMethods.GetDefaultActiveSymbol() and pass it to
 * DockableScreensService.Instance.OpenDockableWindow. Gated actions call AuthorizationService
 * first and, when refused, show the unauthorized message and return before logging or doing
 * anything else. Most handlers wrap their work in try/catch and send exceptions to ServerLogger
 * instead of letting them reach the UI.
 */
using System.Windows.Forms;
using Common;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ApplicationMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TechnicalStrategyTemplate;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Dialogs.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.UploadFilterEquation;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.InstantLiquidity;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive_Properties;
using ChartCenterScreen = TickerChartLive.Views.Screens.ChartCenter.ChartCenterScreen;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        /// <summary>
        /// Opens the financial data screen for the default active symbol; like the other
        /// expression-bodied openers below, it writes no action log entry.
        /// </summary>
        private void MainMenuViewItem_FinancialReports_Click(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        /// <summary>
        /// Runs on every opening, so the items follow the current login and connection state rather
        /// than the state at startup.
        /// </summary>
        private void MainMenuMyAccountItem_DropDownOpening(object sender, System.EventArgs e)
        {
            // Connect and Disconnect are exact opposites, so exactly one of them is visible for
            // any LoginType.
            _MainMenuMyAccountItem_Connect.Visible = GlobalFlags.LoginType == AppLoginType.NotLogged;
            _MainMenuMyAccountItem_Disconnect.Visible = GlobalFlags.LoginType != AppLoginType.NotLogged;
            _MainMenuMyAccountItem_Connect.ItemText = TcTextTranslation.ArabizingFormText("CONNECT TO TICKERCHART SERVERS", 9);
            _MainMenuMyAccountItem_Disconnect.ItemText = TcTextTranslation.ArabizingFormText("DISCONNECT FROM SERVER", 10);
            // Worked cases: authorized and connected shows OfflineMode and ReConnect and hides
            // OnlineMode; authorized and disconnected shows OnlineMode and hides OfflineMode and
            // ReConnect; unauthorized hides both mode items and shows ReConnect.
            bool IsVisible_GoOnline =
                AuthorizationService.Instance.IsAuthorized(FeatureType.ModeSwitching) &&
                !ApplicationStateService.Instance.IsConnectedToInternet;
            _MainMenuMyAccountItem_OfflineMode.Visible =
                AuthorizationService.Instance.IsAuthorized(FeatureType.ModeSwitching) &&
                ApplicationStateService.Instance.IsConnectedToInternet;
            _MainMenuMyAccountItem_OnlineMode.Visible = IsVisible_GoOnline;
            // ReConnect is tied to the go-online flag, not to the login state, so it is also shown
            // when mode switching is not authorized.
            _MainMenuMyAccountItem_ReConnect.Visible = !IsVisible_GoOnline;
        }

        private void MainMenuSettingsItem_DropDownOpening(object sender, System.EventArgs eventArgs)
        {
            // Close-all is enabled only when the main dock panel holds at least one content
            // window.
            _MainMenuSettingsItem_CloseAllWindows.Enabled = TcAppSharedMethods.MainForm_DockPanel.Contents.Count > 0;
            // Called on every opening, so the market summary entries are rebuilt each time the
            // settings menu opens.
            FillAvailableMarketSummaries();
        }

        private void MainMenuHelpItem_DropDownOpening(object sender, System.EventArgs e)
        {
            // Any exception here is only logged, so the menu still opens with whatever states were
            // set before the failure.
            try
            {
                // When the feature is not authorized, these items are left in whatever state they
                // already had.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatchFilter))
                {
                    _MainMenuHelpItem_UploadFilterEquation.Visible = MarketWatchFilterService.Instance.CanSendFiltersToServer;
                    // Enabled needs both server support and at least one custom filter that is not
                    // secured; with zero such filters the item is visible but disabled.
                    _MainMenuHelpItem_UploadFilterEquation.Enabled = MarketWatchFilterService.Instance.CanSendFiltersToServer && MarketWatchFilterService.Instance.NotSecuredCustomFilters().Count > 0;
                }
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalStrategyTemplate))
                {
                    // The template items are also shown whenever GlobalFlags.inVisualStudio()
                    // returns true, even if NeedToShowStrategyTemplate() says no.
                    bool Visible = TechnicalStrategyTemplateService.NeedToShowStrategyTemplate() || Common.GlobalFlags.inVisualStudio();
                    _MainMenuHelpItem_TechnicaStrategyTemplates.Visible = Visible;
                    // The separator follows the same flag so it is never left stranded next to a
                    // hidden item.
                    _MainMenuHelpItem_TechnicaStrategyTemplates_seperator.Visible = Visible;
                }
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        private void MBI_ToolsMenu_BeforeShow(object sender, System.EventArgs e)
        {
            // Outside TrendPlus the alert items are not touched by this handler.
            if (Common.GlobalFlags.IsTrendPlus)
            {
                _MainMenuToolsItem_Alerts.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts);
                _MainMenuViewItem_Alerts_Log.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsLog);
            }

        }

        /// <summary>
        /// Recomputes the application menu on each show: it first forces the page and workspace
        /// items off, then turns each one back on only if its own condition holds.
        /// </summary>
        private void MBI_ApplicationMenu_BeforeShow(object sender, System.EventArgs e)
        {
            try
            {
                // If this block throws, the resets below are skipped and the items keep the states
                // from the previous opening.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.OnlineWorkSpace))
                {
                    bool IsSecuredWorkspace = WorkSpaceService.IsSecuredWorkSpace;
                    _MainMenuApplicationItem_SaveCloudWorkSpace.Enabled = !IsSecuredWorkspace;
                    LocalCloudWorkSpaceFileInfo LocalCloudWorkSpaceInfo = WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile();
                    // Update is enabled only when the cloud workspace info file reads back as a
                    // non-null object with a non-empty Name.
                    _MainMenuApplicationItem_UpdateCloudWorkSpace.Enabled = LocalCloudWorkSpaceInfo != null && !string.IsNullOrEmpty(LocalCloudWorkSpaceInfo.Name);
                }

                // Resetting to false first is what keeps a stale true from an earlier opening;
                // without it an item would stay enabled after its file or windows went away.
                _MainMenuApplicationItem_ReloadWorkSpace.Enabled = false;
                _MainMenuApplicationItem_ReloadPage.Enabled = false;
                _MainMenuApplicationItem_SavePage.Enabled = false;
                _MainMenuApplicationItem_SavePageAs.Enabled = false;
                _MainMenuApplicationItem_CloseAllWindows.Enabled = false;


                // These two calls run on every opening, before the checks below read page and
                // workspace state.
                TcAppSharedMethods.Maintain_LastLoadedPages();
                TcAppSharedMethods.SetLastLoadedWorkSpaces();


                // Reload page needs TrendPlus, a non-empty PagePath on the chart center singleton,
                // and a file that still exists at that path.
                if (Common.GlobalFlags.IsTrendPlus && !string.IsNullOrEmpty(ChartCenterScreen.Instance._Properties.PagePath) &&
               System.IO.File.Exists(ChartCenterScreen.Instance._Properties.PagePath))
                {
                    _MainMenuApplicationItem_ReloadPage.Enabled = true;
                }

                // Save, Save As and Close All share one condition: at least one window docked in
                // the main dock panel.
                if (TcAppSharedMethods.MainForm_DockPanel.Contents.Count > 0)
                {
                    _MainMenuApplicationItem_SavePage.Enabled = true;
                    _MainMenuApplicationItem_CloseAllWindows.Enabled = true;
                    _MainMenuApplicationItem_SavePageAs.Enabled = true;
                }

                // Reload workspace is enabled only when the original tar path is set and the file
                // exists on disk at the moment the menu opens.
                if (!string.IsNullOrEmpty(Common.WorkSpaceUtils.GetOriginalTarPath) && System.IO.File.Exists(Common.WorkSpaceUtils.GetOriginalTarPath))
                {
                    _MainMenuApplicationItem_ReloadWorkSpace.Enabled = true;
                }
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        private void OnHelpImageClick_NewWorkSpace(object sender, System.EventArgs e)
        {
            // Starts the workspaces tutorial video from the media library.
            Common.MediaLibrary.GetInstance.StartTutorialVideo(Common.VideoTutorialID.WorkSpaces, true);
        }

        /// <summary>
        /// Close-all activate handler; refusal shows a message against the main form and returns
        /// before the action is logged.
        /// </summary>
        private void MBI_CloseAll_Activate(object sender, System.EventArgs e)
        {
            Common.UnAuthorizedFeatureReason reason;
            if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.CloseAll, out reason)))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(
                    FeatureType.CloseAll,
                    TcAppSharedMethods.MainForm,
                    reason);
                return;
            }
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CloseAllWindows);
            try
            {
                // Errors while closing are only logged, so some screens may remain open after a
                // failure.
                TcAppSharedMethods.CloseAll_OpenedScreens();
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        private void MBI_DownloadMissingMarketsFlatFiles_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MaintenanceTools_RequestMissingMarketFlatFiles);
            // Logs the request first, then hands the flat-file maintenance request to
            // HistoricalDataService without any authorization check.
            HistoricalDataService.Instance.FlatFilesMaintenanceProcessRequested();
        }

        private void MBI_AboutTickerChart_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.OpenAboutTickerChart);
            try
            {
                AboutTickerChartDialog dlg = new AboutTickerChartDialog();
                // Shown modally with this control as owner; the dialog is created fresh on each
                // click.
                dlg.ShowDialog(this);
            }
            catch (System.Exception err_msg)
            {

                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        /// <summary>
        /// Guarded by the same MarketWatchFilter feature that the help drop-down checks before
        /// showing this item.
        /// </summary>
        private void MBI_UploadFilterEquation_Activate(object sender, System.EventArgs e)
        {
            Common.UnAuthorizedFeatureReason reason;
            if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatchFilter, out reason)))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketWatchFilter, TcAppSharedMethods.MainForm, reason);
                return;
            }
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MaintenanceTools_RequestUploadMarketWatchFilterEquationsToCloud);
            try
            {
                // A new modal dialog instance on each activation; exceptions from construction or
                // display are logged.
                UploadFilterEquationDialog dlg = new UploadFilterEquationDialog();
                dlg.ShowDialog(this);
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        private void MBI_TechnicalStrategyTemplates_Activate(object sender, System.EventArgs e)
        {
            // No authorization check here; visibility of this item is handled in the help
            // drop-down.
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyTemplates_Open);
            try
            {
                TechnicalStrategyTemplatesDialog dlg = new TechnicalStrategyTemplatesDialog();
                dlg.ShowDialog(this);
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        private void MBI_ApplicationProperties_Activate(object sender, System.EventArgs e)
        {
            // The sender's type picks the log entry: an ApplicationMenuSubItem logs the
            // application-menu open, and any other sender logs the options-menu open.
            if (sender is ApplicationMenuSubItem)
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.OpenApplicationSettings);
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.OpenApplicationSettingsFromOptionsmenu);
            // Both paths open the same settings dialog on the general settings tab.
            TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.GeneralSettings);
        }

        private void MBI_Exit_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CloseApplication);
            try
            {
                // Closing the main form is what ends the application; exceptions raised during
                // closing are logged rather than shown.
                TcAppSharedMethods.MainForm.Close();
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        /// <summary>
        /// Rebuilds the watch list submenu each time it is about to show, so newly created or
        /// deleted watch lists appear.
        /// </summary>
        private void MBI_AddMarketWatch_BeforeShow(object sender, System.EventArgs e)
        {
            try
            {
                FillMainMenuWatchListSubMenu();
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }
        /// <summary>
        /// Shared handler for the watch list submenu: an item whose Tag is empty means create a new
        /// watch list, and any other Tag is taken as an existing watch list ID.
        /// </summary>
        private void MarketSelect_Activated(object sender, System.EventArgs e)
        {
            Common.UnAuthorizedFeatureReason reason;
            // The item's own text is compared with the translated caption.
            if (((GenericMenuItem)sender).ItemText == TcTextTranslation.ArabizingFormText("NEW WATCH LIST...", 23))
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.AddWatch_NewMarketWatchList);
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketWatchList_NewDock);
            try
            {
                // Tag is converted with ConversionUtils.ToString and then tested with
                // IsNullOrEmpty, so both a missing Tag and an empty one lead to the create path.
                string watchlistID = Common.ConversionUtils.ToString(((ToolStripItem)sender).Tag);
                if (string.IsNullOrEmpty(watchlistID))
                {
                    // Only the create path needs AddMarketWatchFolder authorization; opening an
                    // existing list is not gated here, and the action has already been logged
                    // either way.
                    if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.AddMarketWatchFolder, out reason)))
                    {
                        FeatureReleatedMessages.ShowUnAuthorizedMessage(
                            FeatureType.AddMarketWatchFolder,
                            TcAppSharedMethods.MainForm,
                            reason);
                        return;
                    }
                    // An empty ID after the dialog, for example after the user cancels, ends the
                    // handler without opening a window.
                    watchlistID = WatchlistsService.Instance.CreateNewWatchlistWithDialog(TcAppSharedMethods.MainForm, null);
                    if (string.IsNullOrEmpty(watchlistID))
                        return;
                }
                // Each activation opens a new market watch window docked as a document with yellow
                // auto-link, bound to the chosen or newly created list.
                MarketWatchScreenParams mktWatchParams = new MarketWatchScreenParams();
                mktWatchParams.AutoLink = AutoLinkColor.Yellow;
                mktWatchParams.DockState = DockState.Document;
                mktWatchParams.WatchlistID = watchlistID;
                DockableScreensService.Instance.OpenDockableWindow(mktWatchParams);
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }

        /// <summary>
        /// Opens a chart saved to a file after checking ChartFromFile authorization.
        /// </summary>
        private void MBI_ChartFromFile_Activate(object sender, System.EventArgs e)
        {
            Common.UnAuthorizedFeatureReason reason;
            if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.ChartFromFile, out reason)))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ChartFromFile, TcAppSharedMethods.MainForm, reason);
                return;
            }
            string FilePath;
            // The dialog starts in the last chart directory when one is stored and otherwise on
            // the user's desktop.
            if (Common.FileUtils.TryOpenFileUsingOpenFileDialog(
                this,
                TcTextTranslation.ArabizingFormText("Open Chart From File", 113),
                Common.AppConfiguration.GetInstance.MdiChartDir != null && !string.IsNullOrEmpty(Common.AppConfiguration.GetInstance.MdiChartDir)
                ? Common.AppConfiguration.GetInstance.MdiChartDir
                : Common.FilesPaths.UserDeskTopPath,
                string.Format("Chart Files (*.{0})|*.{0}", Common.FilesPaths.ICHR_EXTENSION),
                out FilePath))
            {
                // Logging and the rest happen only when the dialog returns a file; cancelling does
                // nothing.
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartFromFile);
                // The chosen file's folder is stored so the next open dialog starts there.
                Common.AppConfiguration.GetInstance.MdiChartDir = System.IO.Path.GetDirectoryName(FilePath);
                TickerChartFilesService.HandleOpeningICHRFile(FilePath);
            }
        }

        /// <summary>
        /// Logs, then creates a chart in one of two ways depending on the edition flag.
        /// </summary>
        private void MBI_ChartNew_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CreateNew_ChartWindow);
            // Under TrendPlus the chart becomes a new tab in the chart center singleton instead of
            // a separate dockable window.
            if (Common.GlobalFlags.IsTrendPlus)
            {
                ChartCenterScreen.Instance.ShowChartInNewTab();
            }
            else
            {
                DockableScreensService.Instance.OpenDockableWindow(new ChartScreenParams(
                    TcAppSharedMethods.GetDefaultActiveSymbol()));
            }
        }

        /// <summary>
        /// Opens a screen of this type for the default active symbol without logging or
        /// authorization checks, as do the similar one-line openers below.
        /// </summary>
        private void MBI_MyScreen_Activate(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new MyScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        private void MBI_TimeSale_Activate(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        /// <summary>
        /// Order-based and price-based market depth use separate params types and so open different
        /// screens.
        /// </summary>
        private void MBI_MarketDepth_Order_Activate(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new MarketDepthByOrdersScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        private void MBI_MarketDepth_Price_Activate(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new MarketDepthByPriceScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        private void MBI_DetailedQuote_Activate(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new DetailedQuoteScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        /// <summary>
        /// The three trade summary handlers differ only in their log entry and in
        /// CompanyTradeSummaryType, which is set after construction and before the window opens.
        /// </summary>
        private void MBI_TimeSaleSummaryByTrades_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TradesSummaryByTrades_NewScreen);
            CompanyTradesSummaryScreenParams ScreenParams = new CompanyTradesSummaryScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol());
            // TRADES_NO selects the summary by number of trades.
            ScreenParams.CompanyTradeSummaryType = CompanyTradeSummary_Type.TRADES_NO;
            DockableScreensService.Instance.OpenDockableWindow(ScreenParams);
        }

        private void MBI_TimeSaleSummaryByVolume_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TradesSummaryByVolume_NewScreen);
            CompanyTradesSummaryScreenParams ScreenParams = new CompanyTradesSummaryScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol());
            // Volume selects the summary by traded volume.
            ScreenParams.CompanyTradeSummaryType = CompanyTradeSummary_Type.Volume;
            DockableScreensService.Instance.OpenDockableWindow(ScreenParams);
        }

        private void MBI_TimeSaleSummaryByValue_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TradesSummaryByValue_NewScreen);
            CompanyTradesSummaryScreenParams ScreenParams = new CompanyTradesSummaryScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol());
            // Value selects the summary by traded value.
            ScreenParams.CompanyTradeSummaryType = CompanyTradeSummary_Type.Value;
            DockableScreensService.Instance.OpenDockableWindow(ScreenParams);
        }

        /// <summary>
        /// The two instant liquidity handlers differ only in InstantLiquidityType, Time here and
        /// Price in the next one; neither writes a log entry.
        /// </summary>
        private void MBI_InstantLiquidityByTime_Activate(object sender, System.EventArgs e)
        {
            InstantLiquidityScreenParams ScreenParams = new InstantLiquidityScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol());
            ScreenParams.InstantLiquidityType = InstantLiquidity_Type.Time;
            DockableScreensService.Instance.OpenDockableWindow(ScreenParams);
        }

        private void MBI_InstantLiquidityByPrice_Activate(object sender, System.EventArgs e)
        {
            InstantLiquidityScreenParams ScreenParams = new InstantLiquidityScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol());
            ScreenParams.InstantLiquidityType = InstantLiquidity_Type.Price;
            DockableScreensService.Instance.OpenDockableWindow(ScreenParams);
        }

        private void MBI_HistoricalLiquidity_Activate(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new HistoricalLiquidityScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        /// <summary>
        /// Announcements and company analysis log an action before opening, while the strategy
        /// report opener between them does not.
        /// </summary>
        private void MBI_CompanyAnnouncements_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.AddAnnouncements_NewScreen);
            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnnouncementsScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));
        }

        private void MBI_CompanyStrategyReport_Activate(object sender, System.EventArgs e) =>
            DockableScreensService.Instance.OpenDockableWindow(new CompanyStrategyReportsScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));

        private void MBI_CompanyAnalysis_Activate(object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.AdvancedStudy_NewScreen);
            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnalysisScreenParams(TcAppSharedMethods.GetDefaultActiveSymbol()));
        }

        /// <summary>
        /// All three trading strategy handlers share the same guard: with no internet connection
        /// the manual login dialog is shown and nothing is logged or opened.
        /// </summary>
        private void MBI_AddTradingStrategy_Activate(object sender, System.EventArgs e)
        {
            try
            {
                if (!(ApplicationStateService.Instance.IsConnectedToInternet))
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CreateTradingStrategy_ChartWindow);
                AddEditStrategyBackTestingStrategiesDialog dlg = new AddEditStrategyBackTestingStrategiesDialog();
                // AddNewColumn is set before ShowDialog so the dialog opens ready to add a new
                // strategy.
                dlg.AddNewColumn = true;
                dlg.ShowDialog(this);
                // When the dialog reports NeedRefresh, every opened screen is restarted with false
                // passed to RestartAllOpenedScreens.
                if (dlg.NeedRefresh)
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }
        /// <summary>
        /// Exports one strategy picked from a selection dialog.
        /// </summary>
        private void MBI_SaveTradingStrategyAsFile_Activate(object sender, System.EventArgs e)
        {
            try
            {
                if (!(ApplicationStateService.Instance.IsConnectedToInternet))
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ExportTradingStrategy_liveChart);
                SelectBackTestingStrategyDialog dlog = new SelectBackTestingStrategyDialog();
                // Only the user's own strategies are offered for export.
                dlog.ShowUserStrategiesOnly = true;
                // Any result other than OK, including cancel, ends the handler before exporting.
                if (dlog.ShowDialog(this) != DialogResult.OK)
                    return;
                cls_StrategyBackTesting_ImportExportStrategies.GetInstance.ExportTradingStrategy(dlog.StrategyId);
            }
            catch (System.Exception err_msg)
            {
                // Unlike the other handlers, a failure here is also shown to the user in an error
                // message box over the main form before it is logged.
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("ErrorMessageBoxParams", 1),
                        string.Empty,
                        TcTextTranslation.ArabizingFormText("Error In Exporting Trading Strategy", 21)),
                    TcAppSharedMethods.MainForm);
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }
        /// <summary>
        /// Import needs a connection; when connected the import helper singleton does the rest, and
        /// its exceptions are only logged.
        /// </summary>
        private void MBI_OpenTradingStrategyFile_Activate(object sender, System.EventArgs e)
        {
            try
            {
                if (!(ApplicationStateService.Instance.IsConnectedToInternet))
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ImportTradingStrategy_liveChart);
                cls_StrategyBackTesting_ImportExportStrategies.GetInstance.ImportTradingStrategy();
            }
            catch (System.Exception err_msg)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err_msg);
            }
        }
    }
}
