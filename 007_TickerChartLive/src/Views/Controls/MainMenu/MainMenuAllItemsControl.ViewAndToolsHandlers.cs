/*
 * Handles activation of main-menu and submenu items by turning each click into one of three
 * outcomes: opening a dockable screen through DockableScreensService with a freshly built params
 * object, showing a modal dialog owned by this menu or by the main form, or starting a separate
 * action such as Quant or the community portal. Many handlers first pass through gates, and where
 * both appear, feature authorization is checked before internet connectivity. Most handlers also
 * record a usage action with ServerLogger, choosing a submenu or header log type from the sender's
 * type. Shared state is read only through static services, flags and singletons.
 */
using System;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.FlatMenu;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Dialogs.CustomColumn;
using TickerChartLive.Views.Dialogs.FinancialColumn;
using TickerChartLive.Views.Dialogs.FreeColumns;
using TickerChartLive.Views.Dialogs.TechnicalStrategy;
using TickerChartLive.Views.Screens.AnnouncementsCenter;
using TickerChartLive.Views.Screens.FollowTickerChartCommunity;
using TickerChartLive.Views.Screens.TechnicalStrategyReports;
using TickerChartLive_Properties;
using System.Net;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.FreeColumns;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        #region Menu Items Completed Actions

        /// <summary>
        /// Runs a two-dialog chain: the user first picks a back-testing strategy, its StrategyId is
        /// handed to the add/edit alert dialog, and alerts are refreshed only when both dialogs
        /// return OK. For example, OK on the picker followed by Cancel on the editor leaves the
        /// alerts untouched. Being offline shows no error box; the manual login dialog opens
        /// instead.
        /// </summary>
        private void MBI_AddBackTestingAlert_Activate(object sender, EventArgs e)
        {
            // Any exception from the gates or either dialog is logged to the server and swallowed,
            // so a failure here does not escape the menu event.
            try
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                // The action is logged before the permission check, so attempts that are then
                // refused still appear in the server log.
                ServerLogger.Instance.LogAction(ServerLogMessageType.watch_header_add_alert);

                // A connected user can still be refused by this back-testing permission flag; the
                // refusal message comes from the alerts operation singleton, not from this
                // handler.
                if (!cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
                {
                    clsStrategyBackTestingAlertsOperation.Instance.Show_NotAllowed_AddAlert_Message();
                    return;
                }

                SelectBackTestingStrategyDialog selectBackTestingStrategyDialog = new SelectBackTestingStrategyDialog();
                DialogResult dialog_result = selectBackTestingStrategyDialog.ShowDialog(this);

                if (dialog_result == DialogResult.OK)
                {
                    // StrategyId is read only on an OK result, so a cancelled picker never reaches
                    // the editor dialog.
                    string SelectedBackTestingStrategy = selectBackTestingStrategyDialog.StrategyId;
                    AddEditStrategyBackTestingAlertDialog addEditStrategyBackTestingAlertDialog = new AddEditStrategyBackTestingAlertDialog(SelectedBackTestingStrategy);
                    DialogResult result = addEditStrategyBackTestingAlertDialog.ShowDialog(this);

                    if (result == DialogResult.OK)
                    {
                        // Refresh runs only on the editor's OK result; a cancelled edit leaves the
                        // current alerts as they were.
                        clsStrategyBackTestingAlertsOperation.Instance.RefreshAlerts();
                    }
                }
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            }
        }

        /// <summary>
        /// Opens the chart center as a dockable window. The sender test tells a submenu click from
        /// a header click: a FlatMenuSubItem records the submenu log type, and any other sender,
        /// including null, records the header type. The same pattern recurs in many handlers below,
        /// so adding a new menu entry means choosing both log types.
        /// </summary>
        private void MBIChartCenter_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.chart_center_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.chart_center_header);
            }

            DockableScreensService.Instance.OpenDockableWindow(new Screens.ChartCenter.ChartCenterScreenParams());
        }

        private void MBI_Quant_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.quant_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.quant_header);
            }

            // Quant is started through the shared methods helper instead of as a dockable screen,
            // so it gets no params object.
            TcAppSharedMethods.RunQuant();
        }

        /// <summary>
        /// Opens the community portal only for users authorized for the community website feature;
        /// a refused user sees the reason returned by the authorization check, shown over the main
        /// form, and no action is logged.
        /// </summary>
        private void MBI_Community_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = new UnAuthorizedFeatureReason();

            ///Check Authorization
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.community_website, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.community_website, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }

            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.community_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.community_header);
            }

            try
            {
                // The configured portal link is a format string whose {0} placeholder receives the
                // page key; a link without a placeholder is used unchanged, and a malformed one
                // throws a FormatException that the catch below logs.
                string url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal, "community_homepage");
                // The formatted URL is handed to AnalysisService for opening; only exceptions
                // raised synchronously by this call can reach the catch.
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception er)
            {
                ServerLogger.Instance.LogError(er);
            }
        }

        private void MBIIndexAnalysis_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.index_analysis_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.index_analysis_header);
            }

            // The index analysis screen opens with a params object left at its defaults.
            DockableScreensService.Instance.OpenDockableWindow(new Screens.IndexAnalysis.IndexAnalysisScreenParams());
        }

        private void MBIMarketPreOpen_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.market_pre_open_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.market_pre_open_header);
            }

            DockableScreensService.Instance.OpenDockableWindow(new Screens.MarketPreOpen.MarketPreOpenScreenParams());
        }

        /// <summary>
        /// The five market report handlers share one params type and differ only in
        /// MarketReportType, which selects the report; unlike most handlers here they log no
        /// action.
        /// </summary>
        private void MBI_MarketGainers_Activate(object sender, EventArgs e)
        {
            // A new params object is built per click, so a setting made on one report request is
            // not carried into the next.
            Screens.MarketReport.MarketReportsScreenParams screenParam = new Screens.MarketReport.MarketReportsScreenParams();
            screenParam.MarketReportType = MarketReport_Type.gainers;

            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        private void MBI_MarketLosers_Activate(object sender, EventArgs e)
        {
            Screens.MarketReport.MarketReportsScreenParams screenParam = new Screens.MarketReport.MarketReportsScreenParams();
            screenParam.MarketReportType = MarketReport_Type.losers;

            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        private void MBI_MarketActiveVolume_Activate(object sender, EventArgs e)
        {
            Screens.MarketReport.MarketReportsScreenParams screenParam = new Screens.MarketReport.MarketReportsScreenParams();
            screenParam.MarketReportType = MarketReport_Type.active_volume;

            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        private void MBI_MarketActiveValue_Activate(object sender, EventArgs e)
        {
            Screens.MarketReport.MarketReportsScreenParams screenParam = new Screens.MarketReport.MarketReportsScreenParams();
            screenParam.MarketReportType = MarketReport_Type.active_value;

            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        private void MBI_MarketActiveTrades_Activate(object sender, EventArgs e)
        {
            Screens.MarketReport.MarketReportsScreenParams screenParam = new Screens.MarketReport.MarketReportsScreenParams();
            screenParam.MarketReportType = MarketReport_Type.active_trades;

            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        /// <summary>
        /// Logs the same action whether the click came from a header or a submenu, since the sender
        /// is not inspected.
        /// </summary>
        private void MBI_ShareHolders_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.market_shareholders);

            Screens.ShareHolders.ShareHoldersScreenParams screenParams = new Screens.ShareHolders.ShareHoldersScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void MBI_MarketAlarms_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.market_alarms_header_sub_menu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.market_alarms_header);
            }

            // The alarms item opens the MarketScope screen with default params.
            DockableScreensService.Instance.OpenDockableWindow(new Screens.MarketScope.MarketScopeScreenParams());
        }

        /// <summary>
        /// Back-testing alerts center: offline users get the manual login dialog rather than an
        /// error box, and the action is logged only once connectivity is confirmed.
        /// </summary>
        private void MBI_BackTestingStrategy_AlertsCenter_Activate(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.backtesting_alerts_center_header);

            try
            {
                // The dialog is a shared instance, so reopening it shows the same form again; a
                // form shown with ShowDialog is hidden rather than disposed when closed, which is
                // what allows this reuse.
                StrategyBackTestingAlertsCenterDialog strategyBackTestingAlertsCenterDialog = StrategyBackTestingAlertsCenterDialog.Instance;
                strategyBackTestingAlertsCenterDialog.ShowDialog(this);
            }
            catch (Exception error)
            {
                // Failures while showing the dialog are logged and swallowed.
                ServerLogger.Instance.LogError(error);
            }
        }

        /// <summary>
        /// The alerts center requires the common alerts authorization; a refused user sees the
        /// reason and nothing is logged. This handler has no try/catch, so an exception from the
        /// shared dialog propagates out of the menu event.
        /// </summary>
        private void MBI_AlertsCenter_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = new UnAuthorizedFeatureReason();

            ///Check Authorization
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.alerts_common, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.alerts_common, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }

            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.alerts_center_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.alerts_center_header);
            }

            // Like the back-testing alerts center, this dialog is a shared instance reused on each
            // opening, owned by this menu while modal.
            AlertsCenterDialog alertDialog = AlertsCenterDialog.Instance;
            alertDialog.ShowDialog(this);
        }

        /// <summary>
        /// The action is logged before the branch below, so it is recorded whichever presentation
        /// is used.
        /// </summary>
        private void MBI_AlertsLog_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.alerts_log_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.alerts_log_header);
            }

            try
            {
                // With the TrendPlus flag set, the log is a new modal dialog owned by the main
                // form on each click; otherwise it opens as a dockable screen. Both paths share
                // the catch, which logs and swallows failures.
                if (GlobalFlags.IsTrendPlus)
                {
                    AlertsLogDialog alertsLogDialog = new AlertsLogDialog();
                    alertsLogDialog.ShowDialog(TcAppSharedMethods.MainForm);
                }
                else
                {
                    DockableScreensService.Instance.OpenDockableWindow(new Screens.Alerts.AlertsLogScreenParams());
                }
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            }
        }

        private void MBI_AllMarketTrades_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.market_trades_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.market_trades_header);
            }

            // The market trades screen opens with default params after the sender-based logging.
            DockableScreensService.Instance.OpenDockableWindow(new Screens.MarketTrades.MarketTradesScreenParams());
        }

        private void BI_BigTRades_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.big_trades_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.big_trades_header);
            }

            // The big trades screen opens with default params after the sender-based logging.
            DockableScreensService.Instance.OpenDockableWindow(new Screens.BigTrades.BigTradesScreenParams());
        }

        /// <summary>
        /// Column and strategy dialogs share one gate order: authorization first, then
        /// connectivity, then logging, so a refused or offline attempt is never logged. Offline
        /// users get a translated error box over the main form, not the login dialog used by the
        /// back-testing items.
        /// </summary>
        private void MBI_SpecialColumn_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = new UnAuthorizedFeatureReason();

            ///Check Authorization
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.special_column, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.special_column, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                // The same error box call, with the same two translated texts and arguments, is
                // repeated in the free column, technical strategy, financial column and analysis
                // center handlers, so a change to this message must be made in each of them.
                MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مقدور لا", 0),
                            "", TcTextTranslation.ArabizingFormText("حاليًا ذلك تنفيذ", 6)),
                            TcAppSharedMethods.MainForm, false);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.columns_special_header);

            // A new dialog instance is created per click, unlike the shared alerts center dialogs,
            // and its result is not read.
            CustomColumnDialog dialog = new CustomColumnDialog();
            dialog.ShowDialog(this);
        }

        /// <summary>
        /// Same gate order as the special column handler, checked against the free columns feature.
        /// </summary>
        private void MBI_FreeColumn_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = new UnAuthorizedFeatureReason();

            ///Check Authorization
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.free_columns, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.free_columns, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مقدور لا", 0),
                            "", TcTextTranslation.ArabizingFormText("حاليًا ذلك تنفيذ", 6)),
                            TcAppSharedMethods.MainForm, false);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.columns_free_header);

            FreeColumnDialog dialog = new FreeColumnDialog();
            dialog.ShowDialog(this);
        }

        /// <summary>
        /// Same gate order as the column handlers, checked against the technical strategy feature;
        /// the dialog's result is not read.
        /// </summary>
        private void MBI_TechnicalStrategy_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = new UnAuthorizedFeatureReason();

            ///Check Authorization
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.technical_strategy, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.technical_strategy, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مقدور لا", 0),
                            "", TcTextTranslation.ArabizingFormText("حاليًا ذلك تنفيذ", 6)),
                            TcAppSharedMethods.MainForm, false);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.technical_strategy);

            TechnicalStrategyDialog strategyDialog = new TechnicalStrategyDialog();
            strategyDialog.ShowDialog(this);
        }

        /// <summary>
        /// Same gate order as the column handlers, checked against the financial column feature.
        /// </summary>
        private void MBI_FinancialColumn_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = new UnAuthorizedFeatureReason();

            ///Check Authorization
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.financial_column, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.financial_column, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مقدور لا", 0),
                            "", TcTextTranslation.ArabizingFormText("حاليًا ذلك تنفيذ", 6)),
                            TcAppSharedMethods.MainForm, false);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.columns_financial_header);

            FinancialColumnDialog dialog = new FinancialColumnDialog();
            dialog.ShowDialog(this);
        }

        /// <summary>
        /// Back-testing strategies editor: offline users are sent to the manual login dialog. The
        /// dialog's result is ignored; after it closes, its NeedRefresh flag alone decides whether
        /// all opened screens are restarted, so the restart does not depend on whether the user
        /// pressed OK.
        /// </summary>
        private void MBI_AddEdit_StrategyBackTestingStrategies_Activate(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.backtesting_strategies_center_header);

            AddEditStrategyBackTestingStrategiesDialog addEditStrategyBackTestingStrategyDialog = new AddEditStrategyBackTestingStrategiesDialog();
            addEditStrategyBackTestingStrategyDialog.ShowDialog(this);

            if (addEditStrategyBackTestingStrategyDialog.NeedRefresh)
            {
                // The restart is called with false, passed through as given.
                TcAppSharedMethods.RestartAllOpenedScreens(false);
            }
        }

        /// <summary>
        /// Each technical report handler builds TechnicalStrategyReportsScreenParams, sets
        /// DockState explicitly to Document before opening, and lets ReportType alone select which
        /// report appears.
        /// </summary>
        private void MBI_TechnicalStrategyReports_MA_Report_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.technical_indicators_header);

            TechnicalStrategyReportsScreenParams screenParam = new TechnicalStrategyReportsScreenParams();
            screenParam.DockState = TickerChartDocking.Docking.DockState.Document;
            screenParam.ReportType = TechnicalReportType.Moving_Average_90_Report;
            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        /// <summary>
        /// Unlike its neighbouring report handlers, this one logs no action before opening.
        /// </summary>
        private void MBI_TechnicalStrategyReports_Ichemoko_Reprot_Activate(object sender, EventArgs e)
        {
            TechnicalStrategyReportsScreenParams screenParam = new TechnicalStrategyReportsScreenParams();
            screenParam.DockState = TickerChartDocking.Docking.DockState.Document;
            screenParam.ReportType = TechnicalReportType.Ichimoku_90_Report;
            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        private void MBI_TechnicalStrategyReports_TechnicalSignals_Report_Activate(object sender, EventArgs e)
        {
            // Logged with the technical signals type, then opened with the same Document dock
            // state as the other reports.
            ServerLogger.Instance.LogAction(ServerLogMessageType.technical_signals_header);

            TechnicalStrategyReportsScreenParams screenParam = new TechnicalStrategyReportsScreenParams();
            screenParam.DockState = TickerChartDocking.Docking.DockState.Document;
            screenParam.ReportType = TechnicalReportType.TechnicalSignals_Report;
            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        private void MBI_TechnicalStrategyReports_OverBought_OverSold_Report_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.overBought_overSold_header);

            TechnicalStrategyReportsScreenParams screenParam = new TechnicalStrategyReportsScreenParams();
            screenParam.DockState = TickerChartDocking.Docking.DockState.Document;
            screenParam.ReportType = TechnicalReportType.Over_Bought_And_Over_Sold_Report;
            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        private void MBI_TechnicalStrategyReports_IndicatorStatus_Report_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.indicator_status_header);

            TechnicalStrategyReportsScreenParams screenParam = new TechnicalStrategyReportsScreenParams();
            screenParam.DockState = TickerChartDocking.Docking.DockState.Document;
            screenParam.ReportType = TechnicalReportType.Technical_Signals_For_User_Added_Indicators;
            DockableScreensService.Instance.OpenDockableWindow(screenParam);
        }

        /// <summary>
        /// Conditional formatting checks authorization only; there is no connectivity gate, and the
        /// action is logged after a successful check.
        /// </summary>
        private void MBI_ConditionalFormatting_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = new UnAuthorizedFeatureReason();

            ///Check Authorization
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.conditional_formatting, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.conditional_formatting, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.conditional_formatting);

            Views.Dialogs.ConditionalFormatting.ConditionalFormattingDialog dialog = new Views.Dialogs.ConditionalFormatting.ConditionalFormattingDialog();
            dialog.ShowDialog(this);
        }

        private void MBI_Announcement_Center_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.announcement_center_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.announcement_center_header);
            }

            DockableScreensService.Instance.OpenDockableWindow(new AnnouncementsCenterScreenParams());
        }

        /// <summary>
        /// Logging happens first, before any gate, so attempts blocked later in TrendPlus mode are
        /// still recorded.
        /// </summary>
        private void MBI_AnalysisCenter_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.analysis_center_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.analysis_center_header);
            }

            // In TrendPlus mode the analysis center is a modal dialog guarded by connectivity and
            // by the user's approval of the usage conditions; in the other mode it opens as a
            // dockable screen with neither check.
            if (GlobalFlags.IsTrendPlus)
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مقدور لا", 0),
                                "", TcTextTranslation.ArabizingFormText("حاليًا ذلك تنفيذ", 6)),
                                TcAppSharedMethods.MainForm, false);
                    return;
                }

                // When approval is not given the handler returns without showing anything of its
                // own.
                if (!AnalysisService.IsUserApprovedToTheConditionsOfUsingTheAnalysisScreens())
                {
                    return;
                }

                Views.Dialogs.AnalysisCenter.AnalysisCenterDialog dialog = new Views.Dialogs.AnalysisCenter.AnalysisCenterDialog();
                // The dialog is created per click and owned by the main form, not by this menu.
                dialog.ShowDialog(TcAppSharedMethods.MainForm);
            }
            else
            {
                DockableScreensService.Instance.OpenDockableWindow(new Screens.AnalysisCenter.AnalysisCenterScreenParams());
            }
        }

        private void MBI_Follow_TickerChart_Community(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.follow_community_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.follow_community_header);
            }

            // The follow community screen opens with default params after the sender-based
            // logging.
            DockableScreensService.Instance.OpenDockableWindow(new FollowTickerChartCommunityScreenParams());
        }

        private void MBI_MarketScope_TechnicalSignals_Activate(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.follow_community_header_submenu);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.market_scope_technical_signals_header);
            }

            // The technical signals screen opens with default params after the sender-based
            // logging.
            DockableScreensService.Instance.OpenDockableWindow(new Screens.TechnicalSignals.TechnicalSignalsScreenParams());
        }
        #endregion
    }
}
