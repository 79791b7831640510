/*
 * Hosts four back-testing screens (strategy, companies, chart and actions) in one dock panel, with
 * a toolbar across the top of the document area. Toolbar choices are written into the strategy
 * screen and trigger its report. Each screen's events then drive the next one: a strategy choice
 * loads the companies report, a company choice loads the actions report, and actions are drawn on
 * the chart. Layout and per-screen settings are saved into one properties object and restored from
 * it, and restored screens are matched to their saved settings by window GUID. The panel registers
 * with two singleton operations when built and unregisters when disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive_Properties;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using System.Windows.Forms;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using Common;
using TickerChartLive.Services.BackTesting;
using FenvoVo.CustomControls;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.DockContentCreator;
using ToolbarExpansionState = TickerChartDocking.Docking.AutoHideToolbarExpansionState;

namespace TickerChartLive.Views.Controls.BackTesting
{

    public class StrategiesPerformanceDockPanelControl : DockPanel, IStrategyBackTesting_Watchlist, IStrategyWatchlistSubscriber
    {
        /// <summary>
        /// The four hosted screens. Assign them through the matching properties, not these fields,
        /// because the property setters are what hook each screen's events to this panel.
        /// </summary>
        StrategyBackTestingStrategyScreen strategyScreen = default(StrategyBackTestingStrategyScreen);
        StrategyBackTestingCompaniesScreen companyScreen = default(StrategyBackTestingCompaniesScreen);
        ChartLiveBackTestingScreen chartScreen = default(ChartLiveBackTestingScreen);
        StrategyBackTestingActionsScreen actionsScreen = default(StrategyBackTestingActionsScreen);
        /// <summary>
        /// One instance is reused. GetProperties writes into it and returns it, and
        /// GetContentFromPersistString reads saved window GUIDs from it, so it must hold the saved
        /// properties before a layout is loaded.
        /// </summary>
        public clsBackTesting_DockPanel_StrategiesPerformance_Properties _Properties = default(clsBackTesting_DockPanel_StrategiesPerformance_Properties);
        /// <summary>
        /// Built once in the constructor and passed to LoadFromXml, so the docking library calls
        /// GetContentFromPersistString for each saved window.
        /// </summary>
        private DeserializeDockContent deserializeDockContent;
        internal BackTestingDockPanelToolBarControl toolBar;

        /// <summary>
        /// Sets the panel's look from the current theme, wires each toolbar event to a handler that
        /// updates the strategy screen, places the toolbar in the document area and registers with
        /// the two operations. Any exception is logged and not rethrown.
        /// </summary>
        public StrategiesPerformanceDockPanelControl(DockPanelType dockPanelType) : base(dockPanelType)
        {
            try
            {
                this.deserializeDockContent = new DeserializeDockContent(this.GetContentFromPersistString);
                this.toolBar = new BackTestingDockPanelToolBarControl();
                this.ActiveAutoHideContent = null;
                this.Dock = DockStyle.Fill;
                this.DockPaddingLeft = 0;
                this.DockPaddingRight = 0;
                this.Padding = new Padding(0, 4, 0, 4);

                // Whether the auto-hide toolbar shows is taken from the main form settings.
                this.ToolbarVisibility = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility;
                this.DockBackColor = ObtaRia.Main.CurrentTheme.DockPanelBackColor;
                this.DockInternalBorderColor = ObtaRia.Main.CurrentTheme.DockPanelInternalBorderColor;
                this.DocumentStyle = DocumentStyle.DockingWindow;
                this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

                this.toolBar.Dock = DockStyle.Top;

                toolBar.VideoTutorialButton.Url = global::Common.VideoTutorialID.Backtesting_Strategy;
                // Each toolbar handler below writes the new choice into the strategy screen and,
                // except for the refresh and symbol handlers, reloads its report.
                this.toolBar.StrategyTypeChanged += Strategy_MBI_SelectedValueChanged;
                toolBar.PeriodChanged += Period_MBI_SelectedValueChanged;
                toolBar.RefreshRequested += CustomToolbar1_RefreshRequested;
                toolBar.WatchlistsButton.WatchlistSelected += HandleWatchlistSelected;
                toolBar.IntervalChanged += IntervalChanged;
                toolBar.AutoCompleteTextBox.ItemSelected += AutoComplete_ItemSelected;

                this.toolBar.Location = new System.Drawing.Point(0, 0);
                this.toolBar.Name = ".DockPanel.Toolbar";
                this.toolBar.Padding = new System.Windows.Forms.Padding(5);
                this.toolBar.Size = new System.Drawing.Size(794, 30);
                this.toolBar.TabIndex = 16;
                this.toolBar.TabStop = true;
                this.toolBar.RightToLeft = (global::Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No);

                // The toolbar goes into the Document dock window's controls, docked to the top, so
                // it sits above the document screens.
                this._DockWindows[(DockState.Document)].Controls.Add(this.toolBar);

                // Registration makes this panel receive ReFillMarkets and UpdateWatchlistInfo
                // calls. It is paired with the removal in OnDisposed.
                cls_StrategyBackTesting_Operation.Instance.RegisterWatchlistSubscriber(this);
                cls_StrategiesWatchlistOperation.Instance.RegisterSubscriber(this);

                // Unregistering on dispose keeps the singletons from calling into a disposed
                // panel.
                this.Disposed += this.OnDisposed;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            cls_StrategyBackTesting_Operation.Instance.RemoveWatchlistSubscriber(this);
            cls_StrategiesWatchlistOperation.Instance.RemoveSubscriber(this);
        }

        /// <summary>
        /// Assigning a screen hides its auto-link and close buttons, limits it to the document area
        /// and subscribes this panel to its requests. This is what connects a new or restored
        /// screen to the panel.
        /// </summary>
        public StrategyBackTestingStrategyScreen Strategy
        {
            get { return this.strategyScreen; }
            set
            {
                this.strategyScreen = value;
                this.strategyScreen.AutoLinkButtonVisible = false;
                this.strategyScreen.CloseButtonVisible = false;
                this.strategyScreen.DockAreas = TickerChartDocking.Docking.DockAreas.Document;

                this.strategyScreen.StrategyLoadReportRequested += this.Strategy_LoadReportRequested;
                this.strategyScreen.StrategyChanged += this.Strategy_StrategyChanged;
                this.strategyScreen.ShowComanyPerformanceRequested += this.Strategy_ShowCompanyPerformanceRequested;
                this.strategyScreen.ShowChartRequested += this.Strategy_ShowChartRequested;
                this.strategyScreen.ShowStrategyHistoryRequested += this.Strategy_ShowStrategyHistoryRequested;
            }
        }

        /// <summary>
        /// Same setup as Strategy. The company screen's CompanyChanged event feeds the actions
        /// screen.
        /// </summary>
        public StrategyBackTestingCompaniesScreen Company
        {
            get { return this.companyScreen; }
            set
            {
                this.companyScreen = value;
                this.companyScreen.AutoLinkButtonVisible = false;
                this.companyScreen.CloseButtonVisible = false;
                this.companyScreen.DockAreas = TickerChartDocking.Docking.DockAreas.Document;
                this.companyScreen.LoadReportRequested += this.Company_LoadReportRequested;
                this.companyScreen.CompanyChanged += this.Company_CompanyChanged;
                this.companyScreen.ShowChartRequested += this.Company_ShowChartRequested;
                this.companyScreen.ShowComanyPerformanceRequested += this.Company_ShowCompanyPerformanceRequested;
            }
        }

        /// <summary>
        /// The chart screen raises only one event here, ShowInChartClicked, which opens a chart
        /// dialog.
        /// </summary>
        public ChartLiveBackTestingScreen ChartScreen
        {
            get { return this.chartScreen; }
            set
            {

                this.chartScreen = value;
                this.chartScreen.AutoLinkButtonVisible = false;
                this.chartScreen.CloseButtonVisible = false;
                this.chartScreen.DockAreas = TickerChartDocking.Docking.DockAreas.Document;

                this.chartScreen.ShowInChartClicked += this.ShowInChartScreenClicked;
            }
        }

        /// <summary>
        /// The actions screen's LoadActionsOnChart event is what places strategy actions on the
        /// chart screen.
        /// </summary>
        public StrategyBackTestingActionsScreen Actions
        {
            get { return this.actionsScreen; }
            set
            {
                this.actionsScreen = value;
                this.actionsScreen.AutoLinkButtonVisible = false;
                this.actionsScreen.CloseButtonVisible = false;
                this.actionsScreen.DockAreas = TickerChartDocking.Docking.DockAreas.Document;
                this.actionsScreen.LoadReportRequested += this.Actions_LoadReportRequested;
                this.actionsScreen.LoadActionsOnChart += this.Actions_LoadActionsOnChart;
            }
        }

        /// <summary>
        /// The setter casts to the strategies-performance properties type before SetProperties
        /// runs, so a value of another type throws InvalidCastException to the caller instead of
        /// being logged.
        /// </summary>
        public clsProperties Properties
        {
            get { return this.GetProperties(); }
            set { this.SetProperties((clsBackTesting_DockPanel_StrategiesPerformance_Properties)value); }
        }

        /// <summary>
        /// Collects the layout XML, each screen's own properties and the current toolbar and screen
        /// selections into the shared properties object. If a step throws, the error is logged and
        /// the object comes back with only the earlier fields updated.
        /// </summary>
        private clsBackTesting_DockPanel_StrategiesPerformance_Properties GetProperties()
        {
            try
            {
                // The layout XML stores each window's persist string, which
                // GetContentFromPersistString later splits into type name and GUID.
                this._Properties.PageLayout = this.SaveAsXml();
                this._Properties.StrategyProperties = this.Strategy.Properties;
                this._Properties.CompaniesProperties = this.Company.Properties;
                this._Properties.ChartProperties = this.ChartScreen.Properties;
                this._Properties.ActionsProperties = this.Actions.Properties;

                this._Properties.StrategyId = this.Strategy.SelectedStrategy;
                this._Properties.StrategyWatchlistID = this.toolBar.StrategyWatchlistId;
                this._Properties.Interval = this.toolBar.Interval;
                this._Properties.Period = this.toolBar.Period;
                this._Properties.SelectedSymbol = this.Company.SelectedSymbol;
                this._Properties.WatchListId = this.toolBar.WatchlistId;
                this._Properties.SectorId = this.toolBar.SectorId;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return this._Properties;
        }

        /// <summary>
        /// Order matters here. The object is stored before LoadFromXml because the deserialize
        /// callback matches window GUIDs against it. ApplyPropertiesToScreens runs after the layout
        /// load because it needs the screens that the load creates.
        /// </summary>
        private void SetProperties(clsBackTesting_DockPanel_StrategiesPerformance_Properties lProperties)
        {
            try
            {
                // Theme colors are recomputed only when the saved screen theme differs from the
                // current theme.
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    lProperties.SetThemeColors();
                }
                this._Properties = lProperties;
                // A layout that is empty or only whitespace skips the layout load, but the stored
                // values are still applied to whatever screens already exist.
                if (!string.IsNullOrEmpty(this._Properties.PageLayout.Trim()))
                    this.LoadFromXml(this._Properties.PageLayout, this.deserializeDockContent);
                this.ApplyPropertiesToScreens();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Expects a persist string of the form "TypeName|WindowGUID". For example, "A|g1" splits
        /// into two parts and is accepted, while "A|g1|x" gives three parts and returns null. The
        /// content is built from the type name, and its GUID is compared with the four saved screen
        /// GUIDs. The first match gets that screen's tab properties and settings and is assigned
        /// through the property setter, so its events are wired. A GUID that matches none is still
        /// returned, but without saved settings or event wiring. Any exception is logged and null
        /// is returned.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            try
            {
                string[] contents = persistString.Split(new char[] {
                    '|'
                });
                // Exactly two parts are accepted; any other count returns null before any content
                // is created.
                const int CONTENT_EXPECTED_SIZE = 2;
                if ((contents.Length != CONTENT_EXPECTED_SIZE))
                    return null;
                int i = 0;
                string typeName = contents[i];
                // The content is created from the type name alone, with no owner and an unknown
                // dock state, and is then limited to the document area.
                TCDockContent dockContent = DockContentCreationHelper.Instance.GetDockContent(typeName, null, DockState.Unknown);
                dockContent.DockAreas = TickerChartDocking.Docking.DockAreas.Document;

                ((global::TickerChartLive.Services.Screens.IScreen)dockContent).WindowGUID = contents[++i];

                // contents[1] is the same GUID that was just set on the screen.
                if ((contents[1] == this._Properties.StrategyProperties.WindowGUID))
                {
                    // The double cast through object lets the saved screen properties be passed as
                    // the tab properties type and the content be cast to the concrete screen type.
                    dockContent.SetTabProperties((clsTabProperties)(object)this._Properties.StrategyProperties);
                    ((global::TickerChartLive.Services.Screens.IScreen)dockContent).Properties = this._Properties.StrategyProperties;
                    this.Strategy = (StrategyBackTestingStrategyScreen)(object)dockContent;
                }
                else if ((contents[1] == this._Properties.CompaniesProperties.WindowGUID))
                {
                    dockContent.SetTabProperties((clsTabProperties)(object)this._Properties.CompaniesProperties);
                    ((global::TickerChartLive.Services.Screens.IScreen)dockContent).Properties = this._Properties.CompaniesProperties;
                    this.Company = (StrategyBackTestingCompaniesScreen)(object)dockContent;
                }
                else if ((contents[1] == this._Properties.ChartProperties.WindowGUID))
                {
                    dockContent.SetTabProperties((clsTabProperties)(object)this._Properties.ChartProperties);
                    ((global::TickerChartLive.Services.Screens.IScreen)dockContent).Properties = this._Properties.ChartProperties;
                    this.ChartScreen = (ChartLiveBackTestingScreen)(object)dockContent;
                }
                else if ((contents[1] == this._Properties.ActionsProperties.WindowGUID))
                {
                    dockContent.SetTabProperties((clsTabProperties)(object)this._Properties.ActionsProperties);
                    ((global::TickerChartLive.Services.Screens.IScreen)dockContent).Properties = this._Properties.ActionsProperties;
                    this.Actions = (StrategyBackTestingActionsScreen)(object)dockContent;
                }
                return dockContent;
            }
            catch (Exception ex)
            {

                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds the default layout from scratch: clears the current contents, loads the default
        /// properties, creates the four screens, docks them, applies settings and starts the report
        /// chain from the strategy screen.
        /// </summary>
        public void LoadDefaultPage()
        {
            try
            {
                this.ClearContents();
                // Replaces the shared properties with defaults before the screens are created, so
                // ApplyPropertiesToScreens below pushes default values.
                this._Properties = (clsBackTesting_DockPanel_StrategiesPerformance_Properties)(clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsBackTesting_DockPanel_StrategiesPerformance_Properties)));

                // Screens are assigned through the properties so each gets its event wiring before
                // being shown.
                this.Actions = new StrategyBackTestingActionsScreen();
                this.ChartScreen = new ChartLiveBackTestingScreen();
                this.Company = new StrategyBackTestingCompaniesScreen();
                this.Strategy = new StrategyBackTestingStrategyScreen();

                this.Strategy.Show(this, DockState.Document);
                // The company screen takes half of the strategy pane's area, docked to the left
                // when the UI is Arabic and to the right otherwise.
                this.Company.Show(this.Strategy.Pane, (global::Common.GlobalFlags.IsArabic ? DockAlignment.Left : DockAlignment.Right), 0.5);
                // The chart takes the lower half of the company screen's area, so each of them
                // fills a quarter of the panel.
                this.ChartScreen.Show(this.Company.Pane, DockAlignment.Bottom, 0.5);
                // The actions screen is first shown as a document and then moved into the chart's
                // pane with Fill, so it becomes a tab beside the chart.
                this.Actions.Show(ChartScreen.DockPanel, DockState.Document);
                this.Actions.DockTo(ChartScreen.Pane, DockStyle.Fill, 1);

                // When the watchlist menu has items, the first item's Tag becomes the strategy
                // screen's watchlist id.
                if (toolBar.WatchlistsButton.MenuItems.Count() > 0)
                    this.Strategy.WatchListId = ConversionUtils.ToString(toolBar.WatchlistsButton.MenuItems.getAt(0).Tag);
                this.ApplyPropertiesToScreens();

                // Activating the chart and setting it as the pane's active content puts the chart
                // tab in front of the actions tab.
                this.ChartScreen.Activate();
                this.ChartScreen.Pane.ActiveContent = this.ChartScreen;

                // Loading the strategy report starts the chain that fills the companies, actions
                // and chart screens through their events.
                this.Strategy.LoadReport();

                this.ChartScreen.AutoHideToolbarExpansionState = ToolbarExpansionState.Last;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Copies the stored selections to the toolbar and then to the strategy screen, and the
        /// stored symbol to the company screen. It has no null checks, so all screens must exist
        /// before it is called.
        /// </summary>
        void ApplyPropertiesToScreens()
        {
            this.toolBar.StrategyWatchlistId = this._Properties.StrategyWatchlistID;
            this.toolBar.Interval = this._Properties.Interval;
            this.toolBar.Period = this._Properties.Period;
            // The period list depends on the interval, so it is rebuilt after the stored interval
            // is set, before the sector and watchlist are set.
            this.toolBar.ReFillPeriods(this.toolBar.Interval);
            this.toolBar.SectorId = this._Properties.SectorId;
            this.toolBar.WatchlistId = this._Properties.WatchListId;

            this.Strategy.SelectedStrategy = this._Properties.StrategyId;
            this.Strategy.StrategyWatchlistID = this._Properties.StrategyWatchlistID;
            this.Strategy.Interval = this._Properties.Interval;
            this.Strategy.Period = this._Properties.Period;
            this.Strategy.SectorId = this._Properties.SectorId;
            this.Strategy.WatchListId = this._Properties.WatchListId;

            this.Company.SelectedSymbol = this._Properties.SelectedSymbol;
        }

        /// <summary>
        /// The toolbar rebuilds its strategy watchlist menu and returns the id to select. That id
        /// is given to the strategy screen before the screen resets itself. Errors are logged.
        /// </summary>
        public void Reset()
        {
            try
            {
                this.Strategy.StrategyWatchlistID = this.toolBar.FillStrategyWatchlists();
                ((global::TickerChartLive.Services.Screens.IScreen)(this.Strategy)).Reset();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Strategy Screen Events

        /// <summary>
        /// When the strategy report reloads, the company and actions results depend on the old
        /// report, so both are cleared. This happens only when the company, actions and chart
        /// screens all exist.
        /// </summary>
        private void Strategy_LoadReportRequested()
        {
            try
            {
                if (((this.Company != null) 
                            && (this.Actions != null) 
                            && (this.ChartScreen != null)))
                {
                    this.Company.EmptyScreen();
                    this.Actions.EmptyScreen();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Passes the chosen strategy and its interval, period, watchlist and sector to the company
        /// screen and loads that report, the second step of the chain.
        /// </summary>
        private void Strategy_StrategyChanged(string strategyID, string interval, EnumPeriods period, string watchlistId,
            string sectorId)
        {
            try
            {
                if ((this.Company != null))
                {
                    this.Company.Interval = interval;
                    this.Company.Period = period;
                    this.Company.WatchListId = watchlistId;
                    this.Company.SectorId = sectorId;
                    this.Company.SelectedStrategyIdentifier = strategyID;
                    this.Company.LoadReport();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Companies Screen Events

        /// <summary>
        /// A new company report makes the shown actions stale, so the actions screen is cleared.
        /// This happens only when both the actions and chart screens exist.
        /// </summary>
        private void Company_LoadReportRequested()
        {
            try
            {
                if (((this.Actions != null) && (this.ChartScreen != null)))
                {
                    this.Actions.EmptyScreen();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Passes the chosen symbol, interval, period and strategy to the actions screen and loads
        /// its report, the third step of the chain.
        /// </summary>
        private void Company_CompanyChanged(string symbol, string interval, EnumPeriods period, string strategyId)
        {
            try
            {
                if ((this.Actions != null))
                {
                    this.Actions.Symbol = symbol;
                    this.Actions.Interval = interval;
                    this.Actions.Period = period;
                    this.Actions.SelectedStrategyIdentifier = strategyId;
                    this.Actions.LoadReport();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Actions Screen Events
        /// <summary>
        /// The chart is cleared for the strategy currently selected on the actions screen.
        /// </summary>
        private void Actions_LoadReportRequested()
        {
            try
            {
                if ((this.ChartScreen != null))
                    this.ChartScreen.EmptyScreen(this.Actions.SelectedStrategyIdentifier);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Strategy indicators are set before the actions, so the chart already has the strategy's
        /// indicators when the action markers are added for the symbol, interval and period.
        /// </summary>
        private void Actions_LoadActionsOnChart(string strategyId, string symbol, string interval, EnumPeriods period, List<cls_StrategyAction_Info> actions)
        {
            try
            {
                if ((this.ChartScreen != null))
                {
                    this.ChartScreen.SetStrategyIndicators(strategyId);
                    this.ChartScreen.SetActions(symbol, interval, period, actions);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Opens the chart dialog for the clicked symbol, using the toolbar's watchlist, sector,
        /// interval and strategy watchlist and the strategy selected on the company screen.
        /// </summary>
        private void ShowInChartScreenClicked(string symbol)
        {
            try
            {
                    StrategyBackTestingDialog.ShowChat(this.toolBar.WatchlistId, this.toolBar.SectorId, symbol, this.toolBar.Interval,
                        this.toolBar.StrategyWatchlistId, this.Company.SelectedStrategyIdentifier);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Has no try/catch, so an exception goes back to the strategy screen that raised the
        /// event.
        /// </summary>
        private void Strategy_ShowStrategyHistoryRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            StrategyBackTestingDialog.ShowStrategyHistory(interval, strategyWatchlistId, strategyId);
        }

        /// <summary>
        /// The symbol comes from the chart screen's current company. The interval, strategy
        /// watchlist and strategy come from the event.
        /// </summary>
        private void Strategy_ShowChartRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            try
            {
                StrategyBackTestingDialog.ShowChat(this.toolBar.WatchlistId, this.toolBar.SectorId, this.ChartScreen.CompanySymbol, interval, strategyWatchlistId, strategyId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Has no try/catch. It takes its symbol from the chart screen, like
        /// Strategy_ShowChartRequested.
        /// </summary>
        private void Strategy_ShowCompanyPerformanceRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            StrategyBackTestingDialog.ShowCompanyPerformance(this.toolBar.WatchlistId, this.toolBar.SectorId, this.ChartScreen.CompanySymbol, interval, strategyWatchlistId, strategyId);
        }
        /// <summary>
        /// The company screen supplies the watchlist, sector and symbol. The interval, strategy
        /// watchlist and strategy come from the toolbar and the company screen's selection.
        /// </summary>
        private void Company_ShowCompanyPerformanceRequested(string watchlistId, string sectorId, string symbol)
        {
            StrategyBackTestingDialog.ShowCompanyPerformance(watchlistId, sectorId, symbol, this.toolBar.Interval, this.toolBar.StrategyWatchlistId, this.Company.SelectedStrategyIdentifier);
        }
        /// <summary>
        /// Same sources as Company_ShowCompanyPerformanceRequested, but it opens the chart dialog
        /// and logs errors.
        /// </summary>
        private void Company_ShowChartRequested(string watchlistId, string sectorId, string symbol)
        {
            try
            {
                StrategyBackTestingDialog.ShowChat(watchlistId, sectorId, symbol, this.toolBar.Interval, this.toolBar.StrategyWatchlistId, this.Company.SelectedStrategyIdentifier);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Toolbar Event Handlers

        /// <summary>
        /// The toolbar reads the watchlist and sector back from the strategy screen after setting
        /// them, so it shows what the screen kept. Then the report reloads. Has no try/catch.
        /// </summary>
        void HandleWatchlistSelected(string watchlistId)
        {
            this.Strategy.WatchListId = watchlistId;
            toolBar.WatchlistId = Strategy.WatchListId;
            toolBar.SectorId = Strategy.SectorId;
            this.Strategy.LoadReport();
        }
        
        /// <summary>
        /// The sender must be a FlatToolbarSubItem whose Tag holds the strategy watchlist id. Any
        /// other sender throws inside the try and is logged.
        /// </summary>
        void Strategy_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.Strategy.StrategyWatchlistID = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
                ServerLogger.Instance.LogAction(ServerLogMessageType.Backtesting_Message_Toolbar_ChangeStrategy, this.Strategy.StrategyWatchlistID, "");
                this.Strategy.LoadReport();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A refresh is logged and then rebuilds the strategy watchlist menu through Reset.
        /// </summary>
        void CustomToolbar1_RefreshRequested(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Backtesting_Message_Toolbar_Refresh, "", "");
            this.Reset();
        }

        /// <summary>
        /// Changing the interval rebuilds both the period list and the strategy watchlist menu.
        /// Each call returns the value to select, and that value goes to the strategy screen. The
        /// new interval is set before the report loads.
        /// </summary>
        void IntervalChanged(string intervalName)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Backtesting_Message_Toolbar_ChangeInterval,intervalName, "");

                this.Strategy.Period = this.toolBar.ReFillPeriods(intervalName);
                this.Strategy.StrategyWatchlistID = this.toolBar.FillStrategyWatchlists();
                this.Strategy.Interval = intervalName;
                this.Strategy.LoadReport();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        void Period_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The `as` cast gives null for any sender that is not a FlatToolbarSubItem, so
                // reading Tag then throws inside the try and the error is logged. The Tag must
                // hold an EnumPeriods value.
                this.Strategy.Period = (EnumPeriods)(sender as FlatToolbarSubItem).Tag;
                ServerLogger.Instance.LogAction(ServerLogMessageType.Backtesting_Message_Toolbar_ChangePeriod, System.Convert.ToString(this.Strategy.Period), "");
                this.Strategy.LoadReport();
                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only the company screen's selected symbol changes; no report is reloaded here.
        /// </summary>
        void AutoComplete_ItemSelected(CompanyRowInfo company)
        {
            this.Company.SetSeletedSymbol(company.Symbol);
        }
        #endregion

        #region IStrategyBackTesting_Watchlist Implementation
        /// <summary>
        /// Called through the watchlist interface. If the strategy screen has no watchlist yet and
        /// the menu has items, the first item's Tag is used. The toolbar is then synced to the
        /// screen's watchlist and sector.
        /// </summary>
        public void ReFillMarkets()
        {
            try
            {
                if (String.IsNullOrEmpty(this.Strategy.WatchListId) && toolBar.WatchlistsButton.MenuItems.Count() > 0)
                    this.Strategy.WatchListId = ConversionUtils.ToString(toolBar.WatchlistsButton.MenuItems.getAt(0).Tag);
                this.toolBar.WatchlistId = this.Strategy.WatchListId;
                this.toolBar.SectorId = this.Strategy.SectorId;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region IStrategyWatchlistSubscriber Implementation

        /// <summary>
        /// The strategy watchlist menu is always rebuilt, and the id it returns is used unless
        /// setAsCurrentWatchlist is true and the panel is visible. In that case the given
        /// watchlistID is selected. The toolbar is synced to the final id and the report reloads.
        /// </summary>
        public void UpdateWatchlistInfo(string watchlistID, bool setAsCurrentWatchlist)
        {
            try
            {
                this.Strategy.StrategyWatchlistID = this.toolBar.FillStrategyWatchlists();
                if (setAsCurrentWatchlist && this.Visible)
                    this.Strategy.StrategyWatchlistID = watchlistID;
                this.toolBar.StrategyWatchlistId = this.Strategy.StrategyWatchlistID;
                this.Strategy.LoadReport();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
    }
}
