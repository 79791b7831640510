/*
 * Builds the Market category of a vertical tools toolbar: a single column of image buttons divided
 * by horizontal separators, where each button opens one dockable market screen. InitDesign creates
 * every button with a theme image, a translated caption and a feature type, and stacks the
 * controls top-down by giving each one the Bottom of the control created just before it as its
 * top. Each click handler builds a screen-parameters object and hands it to
 * DockableScreensService.Instance.OpenDockableWindow. UpdateLocationsAccordingToAvailableMarkets
 * checks the followed predefined watchlists for a TASI market and shows or hides the shareholders
 * button and its separator to match. It then re-stacks the whole column from zero and stores the
 * total height in DefaultHeight, so it must run after InitDesign has created the fields it reads.
 */
using System.Linq;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Screens.Alerts;
using TickerChartLive.Views.Screens.AnalysisCenter;
using TickerChartLive.Views.Screens.AnnouncementsCenter;
using TickerChartLive.Views.Screens.BigTrades;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData;
using TickerChartLive.Views.Screens.MarketPreOpen;
using TickerChartLive.Views.Screens.MarketReport;
using TickerChartLive.Views.Screens.MarketScope;
using TickerChartLive.Views.Screens.MarketTrades;
using TickerChartLive.Views.Screens.ShareHolders;
using TickerChartLive.Views.Screens.TechnicalSignals;
using TickerChartLive.Views.Screens.TechnicalStrategyReports;
using TickerChartLive.Views.Screens.IndexAnalysis;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ToolsToolBar
{
    /// <summary>
    /// Stacks its buttons vertically from InitDesign and can later re-stack them in
    /// UpdateLocationsAccordingToAvailableMarkets; the base class supplies InitButton,
    /// InitSeperator and DefaultHeight.
    /// </summary>
    public class ToolbarToolsControl_Market : ToolbarToolsControl_CategoryBase
    {
        /// <summary>
        /// Passes the dock style and width straight to the base and creates no controls, so every
        /// button and separator field stays null until InitDesign runs.
        /// </summary>
        public ToolbarToolsControl_Market(DockStyle dockStyle, int width)
            : base(dockStyle, width)
        {
        }

        /// <summary>
        /// Fields are declared in stacking order, each button followed by the separator drawn
        /// beneath it; separator numbers do not follow that order, so pair a separator with a
        /// button by its position here, not by its number.
        /// </summary>
        private ImagedButton _oMarketChartCenter;
        private CustomHorizentalSeparator _mnuSeparator22;
        private ImagedButton _oMarketWatch;
        private CustomHorizentalSeparator _mnuSeparator1;
        private ImagedButton _oIndexAnalysis;
        private CustomHorizentalSeparator _mnuSeparator2;
        private ImagedButton _omnuMarketScope;
        private CustomHorizentalSeparator _mnuSeparator21;
        private ImagedButton _omnuMarket_PreOpen;
        private CustomHorizentalSeparator _mnuSeparator23;
        private ImagedButton _omnuMarket_Trades;
        private CustomHorizentalSeparator _mnuSeparator3;
        private ImagedButton _omnuMarket_BigTrades;
        private CustomHorizentalSeparator _mnuSeparator4;
        private ImagedButton _omnuMarket_Movers;
        private CustomHorizentalSeparator _mnuSeparator13;
        private ImagedButton _omnuMarket_TechnicalReport;
        private CustomHorizentalSeparator _mnuSeparator6;
        private ImagedButton _omnuMarket_TechnicalSignals;
        private CustomHorizentalSeparator _mnuSeparator9;
        private ImagedButton _omnuMarket_Financial;
        private CustomHorizentalSeparator _mnuSeparator18;
        private ImagedButton _omnuMarket_AlertsLog;
        private CustomHorizentalSeparator _mnuSeparator15;
        /// <summary>
        /// The shareholders button and the separator after it are the only controls whose
        /// visibility this class changes after creation.
        /// </summary>
        private ImagedButton _omnuMarket_ShareHolders;
        private CustomHorizentalSeparator _mnuSeparator16;
        private ImagedButton _omnuMarket_AnnouncementsCenter;
        private CustomHorizentalSeparator _mnuSeparator17;
        /// <summary>
        /// Last control in the column; no separator follows it, and the final layout height is
        /// taken from its Bottom.
        /// </summary>
        private ImagedButton _omnuMarket_AnalysisCenter;

        /// <summary>
        /// Creates and adds every control in column order, and each block reads the Bottom of the
        /// control made before it. The blocks must therefore stay in this order: moving one ahead
        /// of its predecessor would read a null field. Calling this again would add a second set of
        /// controls and handlers rather than reuse these.
        /// </summary>
        protected override void InitDesign()
        {
            #region Market ChartCenter

            {
                // The first button starts at top 0; InitButton receives the theme image, the top
                // position, the translated caption and the feature type.
                _oMarketChartCenter = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ChartCenter, 0, TcTextTranslation.ArabizingFormText(U.MarketsList, 39), FeatureType.ChartCenter);
                _oMarketChartCenter.Click += ChartCenter_Click;
                Controls.Add(_oMarketChartCenter);
            }

            #endregion

            #region MarketWatch

            {
                // Each separator's top is the previous button's Bottom, and the next button's top
                // is that separator's Bottom. For example, a 40-pixel button ending at 40 followed
                // by a 2-pixel separator puts the market watch button at 42.
                _mnuSeparator22 = InitSeperator(_oMarketChartCenter.Bottom);
                Controls.Add(_mnuSeparator22);

                _oMarketWatch = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketWatch, _mnuSeparator22.Bottom, TcTextTranslation.ArabizingFormText(U.Watchlists, 21), FeatureType.MarketWatch);
                _oMarketWatch.Click += MarketWatch_Click;
                Controls.Add(_oMarketWatch);
            }

            #endregion

            #region IndexAnalysis

            {
                _mnuSeparator1 = InitSeperator(_oMarketWatch.Bottom);
                Controls.Add(_mnuSeparator1);

                _oIndexAnalysis = InitButton(ObtaRia.Main.CurrentTheme.IndexAnalysis_LargeImage, _mnuSeparator1.Bottom, TcTextTranslation.ArabizingFormText(U.IndexAnalysis, 1), FeatureType.IndexAnalysis);
                _oIndexAnalysis.Click += IndexAnalysis_Click;
                Controls.Add(_oIndexAnalysis);
            }

            #endregion

            #region Market Scope

            {
                _mnuSeparator2 = InitSeperator(_oIndexAnalysis.Bottom);
                Controls.Add(_mnuSeparator2);

                _omnuMarketScope = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketScope, _mnuSeparator2.Bottom, TcTextTranslation.ArabizingFormText(U.MarketScope, 46), FeatureType.MarketScope);
                _omnuMarketScope.Click += MarketScope_Click;
                Controls.Add(_omnuMarketScope);
            }

            #endregion

            #region Market PreOpen

            {
                _mnuSeparator21 = InitSeperator(_omnuMarketScope.Bottom);
                Controls.Add(_mnuSeparator21);

                _omnuMarket_PreOpen = InitButton(ObtaRia.Main.CurrentTheme.Market_PreOpen_LargeImage, _mnuSeparator21.Bottom, TcTextTranslation.ArabizingFormText(U.PreOpen, 0), FeatureType.MarketPreOpen);
                _omnuMarket_PreOpen.Click += MarketPreOpen_Click;
                Controls.Add(_omnuMarket_PreOpen);
            }

            #endregion

            #region Market Trades

            {
                _mnuSeparator23 = InitSeperator(_omnuMarket_PreOpen.Bottom);
                Controls.Add(_mnuSeparator23);

                _omnuMarket_Trades = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketTrades, _mnuSeparator23.Bottom, TcTextTranslation.ArabizingFormText(U.AnalysisCenter_MarketTransactions, 48), FeatureType.MarketTransactions);
                _omnuMarket_Trades.Click += MarketTrades_Click;
                Controls.Add(_omnuMarket_Trades);
            }

            #endregion

            #region BigTrades

            {
                _mnuSeparator3 = InitSeperator(_omnuMarket_Trades.Bottom);
                Controls.Add(_mnuSeparator3);

                _omnuMarket_BigTrades = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_BigTrades, _mnuSeparator3.Bottom, TcTextTranslation.ArabizingFormText(U.AnalysisCenter_BigTransactions, 49), FeatureType.BigTransactions);
                _omnuMarket_BigTrades.Click += BigTrades_Click;
                Controls.Add(_omnuMarket_BigTrades);
            }

            #endregion

            #region Market Movers

            {
                _mnuSeparator4 = InitSeperator(_omnuMarket_BigTrades.Bottom);
                Controls.Add(_mnuSeparator4);

                _omnuMarket_Movers = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers, _mnuSeparator4.Bottom, TcTextTranslation.ArabizingFormText(U.MarketScope_MarketMovers, 40), FeatureType.MarketMovers);
                _omnuMarket_Movers.Click += MarketMovers_Click;
                Controls.Add(_omnuMarket_Movers);
            }

            #endregion

            #region Separator

            {
                // From here on the separator and the button sit in separate regions, but the chain
                // is unchanged: the technical-report button below takes its top from this
                // separator's Bottom.
                _mnuSeparator13 = InitSeperator(_omnuMarket_Movers.Bottom);
                Controls.Add(_mnuSeparator13);
            }

            #endregion

            #region TechnicalReport

            {
                _omnuMarket_TechnicalReport = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, _mnuSeparator13.Bottom, TcTextTranslation.ArabizingFormText(U.AlgorithmTechnicalStrategyReports, 116), FeatureType.AlgoTechnicalStrategyReports);
                _omnuMarket_TechnicalReport.Click += TechnicalStrategyReports_Click;
                Controls.Add(_omnuMarket_TechnicalReport);
            }

            #endregion

            #region Separator

            {
                _mnuSeparator6 = InitSeperator(_omnuMarket_TechnicalReport.Bottom);
                Controls.Add(_mnuSeparator6);
            }

            #endregion

            #region TechnicalSignals

            {
                _omnuMarket_TechnicalSignals = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalSignals, _mnuSeparator6.Bottom, TcTextTranslation.ArabizingFormText(U.ScannerTechnicalSignals, 128), FeatureType.ScannerTechnicalSignals);
                _omnuMarket_TechnicalSignals.Click += MarketScopeTechnicalSignals_Click;
                Controls.Add(_omnuMarket_TechnicalSignals);
            }

            #endregion

            #region Separator

            {
                _mnuSeparator9 = InitSeperator(_omnuMarket_TechnicalSignals.Bottom);
                Controls.Add(_mnuSeparator9);
            }

            #endregion

            #region Financial

            {
                _omnuMarket_Financial = InitButton(ObtaRia.Main.CurrentTheme.FinancialReportsToolBarIcon, _mnuSeparator9.Bottom, TcTextTranslation.ArabizingFormText(U.AnalysisCenter_MarketFinancial, 182), FeatureType.MarketFinancialStatements);
                _omnuMarket_Financial.Click += MarketFinancialData_Click;
                Controls.Add(_omnuMarket_Financial);
            }

            #endregion

            #region Separator

            {
                _mnuSeparator18 = InitSeperator(_omnuMarket_Financial.Bottom);
                Controls.Add(_mnuSeparator18);
            }

            #region MarketLog

            {
                // This block also creates the separator beneath the alerts-log button, and the
                // shareholders button then uses that separator's Bottom as its top.
                _omnuMarket_AlertsLog = InitButton(ObtaRia.Main.CurrentTheme.AlertWatch_24, _mnuSeparator18.Bottom, TcTextTranslation.ArabizingFormText(U.AlertsLogOnFloor, 147), FeatureType.AlertsLog);
                _omnuMarket_AlertsLog.Click += AlertsLog_Click;
                Controls.Add(_omnuMarket_AlertsLog);

                _mnuSeparator15 = InitSeperator(_omnuMarket_AlertsLog.Bottom);
                Controls.Add(_mnuSeparator15);
            }

            #endregion

            #endregion

            #region Share Holders

            {
                // Created whatever the available markets; only
                // UpdateLocationsAccordingToAvailableMarkets hides it, depending on whether a TASI
                // market is present.
                _omnuMarket_ShareHolders = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ShareHolders, _mnuSeparator15.Bottom, TcTextTranslation.ArabizingFormText(U.ShareHolders, 107), FeatureType.MarketShareHolders);
                _omnuMarket_ShareHolders.Click += MarketShareHolders_Click;
                Controls.Add(_omnuMarket_ShareHolders);

                _mnuSeparator16 = InitSeperator(_omnuMarket_ShareHolders.Bottom);
                Controls.Add(_mnuSeparator16);
            }

            #endregion

            #region Announcements Center

            {
                // In this first layout the announcements button always sits below the shareholders
                // separator; only the later re-stack can move it up when the shareholders slot is
                // skipped.
                _omnuMarket_AnnouncementsCenter = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter, _mnuSeparator16.Bottom, TcTextTranslation.ArabizingFormText(U.AnnouncementsCenter, 51), FeatureType.AnnouncementsCenter);
                _omnuMarket_AnnouncementsCenter.Click += AnnouncementsCenter_Click;
                Controls.Add(_omnuMarket_AnnouncementsCenter);

                _mnuSeparator17 = InitSeperator(_omnuMarket_AnnouncementsCenter.Bottom);
                Controls.Add(_mnuSeparator17);
            }

            #endregion

            #region Market Analysis

            {
                // Last button in the column; nothing is stacked below it.
                _omnuMarket_AnalysisCenter = InitButton(ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_AnalysisCenter, _mnuSeparator17.Bottom, TcTextTranslation.ArabizingFormText(U.AnalysisCenter, 181), FeatureType.AnalysisCenter);
                _omnuMarket_AnalysisCenter.Click += AnalysisCenter_Click;
                Controls.Add(_omnuMarket_AnalysisCenter);
            }

            #endregion
        }

        #region Event Handlers

        #region Market Watch

        /// <summary>
        /// Opens market watch as a document tab on the default watchlist, with auto-link color One;
        /// the other handlers follow the same build-params-then-open pattern.
        /// </summary>
        private void MarketWatch_Click(object sender, System.EventArgs e)
        {
            // The default watchlist ID is looked up at click time, so a change to the default is
            // picked up on the next click.
            var scrPrams = new MarketWatchScreenParams
            {
                DockState = DockState.Document,
                WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID(),
                AutoLink = AutoLinkColor.One
            };

            // How the window is created or shown is left entirely to the dockable screens service;
            // this handler keeps no reference to the result.
            DockableScreensService.Instance.OpenDockableWindow(scrPrams);
        }

        #endregion

        #region Index Analysis

        /// <summary>
        /// The params object is passed with no properties set, so the screen opens with whatever
        /// defaults its params type carries.
        /// </summary>
        private void IndexAnalysis_Click(object sender, System.EventArgs e)
        {
            var indexAnalysisScreenParams = new IndexAnalysisScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(indexAnalysisScreenParams);
        }

        #endregion

        #region Market Scope

        /// <summary>
        /// Same pattern as the other handlers, with default market scope parameters and no dock
        /// state set here.
        /// </summary>
        private void MarketScope_Click(object sender, System.EventArgs e)
        {
            var marketScopeScreenParams = new MarketScopeScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(marketScopeScreenParams);
        }

        #endregion

        #region MarketPreOpen

        /// <summary>
        /// Opens the pre-open screen with default parameters.
        /// </summary>
        private void MarketPreOpen_Click(object sender, System.EventArgs e)
        {
            var marketPreOpenScreenParams = new MarketPreOpenScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(marketPreOpenScreenParams);
        }

        #endregion

        #region Market Trades (Data Listing)

        /// <summary>
        /// Opens the market trades screen with default parameters.
        /// </summary>
        private void MarketTrades_Click(object sender, System.EventArgs e)
        {
            var marketTradesScreenParams = new MarketTradesScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(marketTradesScreenParams);
        }

        #endregion

        #region BigTrades

        /// <summary>
        /// Opens the big trades screen with default parameters.
        /// </summary>
        private void BigTrades_Click(object sender, System.EventArgs e)
        {
            var bigTradesScreenParams = new BigTradesScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(bigTradesScreenParams);
        }

        #endregion

        #region Market Movers

        /// <summary>
        /// Market movers has no params type of its own here; it opens the market reports screen
        /// with the gainers report type preselected.
        /// </summary>
        private void MarketMovers_Click(object sender, System.EventArgs e)
        {
            var marketMoversScreenParams = new MarketReportsScreenParams
            {
                MarketReportType = MarketReport_Type.AnalysisCenterGainers
            };

            DockableScreensService.Instance.OpenDockableWindow(marketMoversScreenParams);
        }

        #endregion

        #region TechnicalReports

        /// <summary>
        /// Opens as a document tab with the RSI-over-50 crossover report preselected, while the
        /// market watch handler is the only other one that sets a dock state.
        /// </summary>
        private void TechnicalStrategyReports_Click(object sender, System.EventArgs e)
        {
            var technicalStrategyReports = new TechnicalStrategyReportsScreenParams
            {
                DockState = DockState.Document,
                ReportType = TechnicalReportType.AnalysisCenterRSIOver50CrossOver
            };

            DockableScreensService.Instance.OpenDockableWindow(technicalStrategyReports);
        }

        #endregion

        #region MarketScope TechnicalSignals

        /// <summary>
        /// Opens the technical signals screen with default parameters.
        /// </summary>
        private void MarketScopeTechnicalSignals_Click(object sender, System.EventArgs e)
        {
            var technicalSignalsScreenParams = new TechnicalSignalsScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(technicalSignalsScreenParams);
        }

        #endregion

        #region MarketFinancialData

        /// <summary>
        /// Opens the market financial data screen with default parameters.
        /// </summary>
        private void MarketFinancialData_Click(object sender, System.EventArgs e)
        {
            var technicalReportsScreenParams = new MarketFinancialDataScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(technicalReportsScreenParams);
        }

        #endregion

        #region AlertsLog

        /// <summary>
        /// Opens the alerts log screen with default parameters.
        /// </summary>
        private void AlertsLog_Click(object sender, System.EventArgs e)
        {
            var alertsLogScreenParams = new AlertsLogScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(alertsLogScreenParams);
        }

        #endregion

        #region MarketShareHolders

        /// <summary>
        /// Reachable only while the shareholders button is visible, which depends on a TASI market
        /// being available.
        /// </summary>
        private void MarketShareHolders_Click(object sender, System.EventArgs e)
        {
            var shareHoldersScreenParams = new ShareHoldersScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(shareHoldersScreenParams);
        }

        #endregion

        #region AnalysisCenter

        /// <summary>
        /// Opens the analysis center with default parameters.
        /// </summary>
        private void AnalysisCenter_Click(object sender, System.EventArgs e)
        {
            var analysisCenterScreenParams = new AnalysisCenterScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(analysisCenterScreenParams);
        }

        #endregion

        #region ChartCenter

        /// <summary>
        /// Handler for the top button in the column; it opens the chart center with default
        /// parameters.
        /// </summary>
        private void ChartCenter_Click(object sender, System.EventArgs e)
        {
            var chartCenterScreenParams = new ChartCenterScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(chartCenterScreenParams);
        }

        #endregion

        #region AnnouncementsCenter

        /// <summary>
        /// Opens the announcements center with default parameters.
        /// </summary>
        private void AnnouncementsCenter_Click(object sender, System.EventArgs e)
        {
            var announcementsCenterScreenParams = new AnnouncementsCenterScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(announcementsCenterScreenParams);
        }

        #endregion

        #endregion

        /// <summary>
        /// Supplies U.Market to the base class as this category's tag.
        /// </summary>
        protected override string GetTag()
        {
            return U.Market;
        }

        /// <summary>
        /// Reads the announcements button's Bottom as laid out in InitDesign, so it needs
        /// InitDesign to have created that button first.
        /// </summary>
        protected override int GetDefaultHeight()
        {
            return _omnuMarket_AnnouncementsCenter.Bottom;
        }

        /// <summary>
        /// Re-stacks the whole column from zero and updates DefaultHeight, and it reads the fields
        /// InitDesign creates, so it must run after InitDesign. Every control's top is set from the
        /// running position and the position then advances to that control's Bottom. This keeps the
        /// spacing identical to InitDesign while letting the shareholders slot drop out.
        /// </summary>
        public void UpdateLocationsAccordingToAvailableMarkets()
        {
            // Only followed predefined watchlists count; unfollowed ones are dropped before they
            // are turned into market info.
            var availableMarkets = WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed().ToMarketsInfo();
            // Exact string match on the abbreviation "TASI"; if no followed market matches, or the
            // list is empty, the result is false and the shareholders controls are hidden.
            var hasTASISharehodlerInAvailableMarkets = availableMarkets.Where(curMarket => curMarket.Abrv == "TASI").Any();

            // The button and its separator share one flag, so they are always shown or hidden
            // together.
            _omnuMarket_ShareHolders.Visible = hasTASISharehodlerInAvailableMarkets;
            _mnuSeparator16.Visible = hasTASISharehodlerInAvailableMarkets;

            // Locations
            int curLocation;
            // Starting from 0 makes the result independent of wherever the controls were placed
            // before.
            curLocation = 0;

            // Market Center
            _oMarketChartCenter.Top = curLocation;
            // With a 40-pixel button, for example, the chart center spans 0 to 40 and the next
            // separator starts at 40.
            curLocation = _oMarketChartCenter.Bottom;

            _mnuSeparator22.Top = curLocation;
            curLocation = _mnuSeparator22.Bottom;

            // MarketWatch
            _oMarketWatch.Top = curLocation;
            curLocation = _oMarketWatch.Bottom;

            _mnuSeparator1.Top = curLocation;
            curLocation = _mnuSeparator1.Bottom;

            // IndexAnalysis
            _oIndexAnalysis.Top = curLocation;
            curLocation = _oIndexAnalysis.Bottom;

            _mnuSeparator2.Top = curLocation;
            curLocation = _mnuSeparator2.Bottom;

            // Market Scope
            _omnuMarketScope.Top = curLocation;
            curLocation = _omnuMarketScope.Bottom;

            _mnuSeparator21.Top = curLocation;
            curLocation = _mnuSeparator21.Bottom;

            // Market PreOpen
            _omnuMarket_PreOpen.Top = curLocation;
            curLocation = _omnuMarket_PreOpen.Bottom;

            _mnuSeparator23.Top = curLocation;
            curLocation = _mnuSeparator23.Bottom;

            // Market Trades
            _omnuMarket_Trades.Top = curLocation;
            curLocation = _omnuMarket_Trades.Bottom;

            _mnuSeparator3.Top = curLocation;
            curLocation = _mnuSeparator3.Bottom;

            // Big Trades
            _omnuMarket_BigTrades.Top = curLocation;
            curLocation = _omnuMarket_BigTrades.Bottom;

            _mnuSeparator4.Top = curLocation;
            curLocation = _mnuSeparator4.Bottom;

            // Market Movers
            _omnuMarket_Movers.Top = curLocation;
            curLocation = _omnuMarket_Movers.Bottom;

            _mnuSeparator13.Top = curLocation;
            curLocation = _mnuSeparator13.Bottom;

            // TechnicalReport
            _omnuMarket_TechnicalReport.Top = curLocation;
            curLocation = _omnuMarket_TechnicalReport.Bottom;

            _mnuSeparator6.Top = curLocation;
            curLocation = _mnuSeparator6.Bottom;

            // Market TechnicalSignals
            _omnuMarket_TechnicalSignals.Top = curLocation;
            curLocation = _omnuMarket_TechnicalSignals.Bottom;

            _mnuSeparator9.Top = curLocation;
            curLocation = _mnuSeparator9.Bottom;

            // Market Financial
            _omnuMarket_Financial.Top = curLocation;
            curLocation = _omnuMarket_Financial.Bottom;

            _mnuSeparator18.Top = curLocation;
            curLocation = _mnuSeparator18.Bottom;

            // Market Alert Log
            _omnuMarket_AlertsLog.Top = curLocation;
            curLocation = _omnuMarket_AlertsLog.Bottom;

            _mnuSeparator15.Top = curLocation;
            curLocation = _mnuSeparator15.Bottom;

            // When no TASI market is available, the shareholders button gets no slot, so every
            // control below it moves up by at least that button's height.
            if (hasTASISharehodlerInAvailableMarkets)
            {
                // Market ShareHolder
                _omnuMarket_ShareHolders.Top = curLocation;
                curLocation = _omnuMarket_ShareHolders.Bottom;

                _mnuSeparator16.Top = curLocation;
                curLocation = _mnuSeparator16.Bottom;
            }

            _mnuSeparator16.Top = curLocation;
            curLocation = _mnuSeparator16.Bottom;

            // The announcements button takes whatever position the optional shareholders step left
            // in curLocation.
            _omnuMarket_AnnouncementsCenter.Top = curLocation;
            curLocation = _omnuMarket_AnnouncementsCenter.Bottom;

            _mnuSeparator17.Top = curLocation;
            curLocation = _mnuSeparator17.Bottom;

            // Final button; its Bottom becomes the column's total height.
            _omnuMarket_AnalysisCenter.Top = curLocation;
            curLocation = _omnuMarket_AnalysisCenter.Bottom;

            // Storing the running position here lets the base class size the category to the full
            // re-stacked column, including the analysis center button.
            DefaultHeight = curLocation;
        }

        #region Component Designer Generated Code

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the designer components container and sets font-based auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose; the finalizer path
            // skips straight to the base.
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            // The base always runs so that it can release the controls and resources it owns.
            base.Dispose(disposing);
        }

        #endregion
        
    }
}
