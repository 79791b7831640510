/*
 * Hosts a strategy back-testing history view as a docking panel. A toolbar sits on top, a strategy
 * watchlist dialog docks to one side, and a chart screen and a historical-data grid are document
 * contents. Toolbar events (interval, period, watchlist, strategy type, refresh) push values into
 * the grid screen and the watchlist dialog, which then reload the report. The report's events
 * clear and refill the chart, and a vertical-line annotation keeps the selected grid row and chart
 * clicks in step. Settings round-trip through Properties, restoring the layout XML and rebinding
 * the screens. Either LoadDefaultPage or SetProperties must run before the event handlers, because
 * they dereference the screens and the dialog without null checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.DockContentCreator;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Controls.BackTesting.ChartAnnotations;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using TickerChartLive.Views.Screens.TickerChartDockContent;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyHistoryDockPanelControl : DockPanel, IStrategyBackTesting_Watchlist, IStrategyWatchlistSubscriber
    {
        /// <summary>
        /// Replaced each time BuildStrategyWatchlist runs, which closes the previous dialog first.
        /// Most handlers below use it directly, so they rely on BuildStrategyWatchlist having run
        /// already.
        /// </summary>
        internal StrategyBackTestingStrategyWatchlistDialog _StrategyWatchlistDialog;
        StrategyBackTestingHistoricalDataScreen _StrategyBackTestingHistoricalDataScreen;
        ChartStrategyHistoricalDataScreen _ChartScreen;
        /// <summary>
        /// GetProperties writes into this same instance and returns it, so callers receive the
        /// object the panel keeps, not a copy made by this class.
        /// </summary>
        public TickerChartLive_Properties.clsBackTesting_DockPanel_StrategyHistory_Properties _Properties;
        /// <summary>
        /// Kept as a field so LoadFromXml can map each saved persist string back to a screen
        /// through GetContentFromPersistString.
        /// </summary>
        DeserializeDockContent m_deserializeDockContent;

        /// <summary>
        /// Built in the ChartScreen setter and bound to that chart. It carries dates both ways
        /// between chart clicks and grid rows.
        /// </summary>
        ChartAnnotations.VerticalLineAnnotationControl _VerticalLineAnnotation;

        #region Controls

        internal BackTestingDockPanelToolBarControl CustomToolbar1;

        #endregion

        /// <summary>
        /// The watchlist docks on the right in Arabic layouts and on the left otherwise, matching
        /// BuildStrategyWatchlist, so the width reads and writes the matching dock portion. The
        /// getter casts to int, which drops any fractional part.
        /// </summary>
        public int WatchListWidth
        {
            get { return (int)(Common.GlobalFlags.IsArabic ? this.DockRightPortion : DockLeftPortion); }
            set
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.DockRightPortion = value;
                }
                else
                {
                    this.DockLeftPortion = value;
                }
            }
        }

        /// <summary>
        /// All setup is inside one try block. If a step throws, the error is logged and the rest of
        /// the setup is skipped, leaving the panel partly built.
        /// </summary>
        public StrategyHistoryDockPanelControl(DockPanelType dockPanelType)
            : base(dockPanelType)
        {
            try
            {
                m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);

                CustomToolbar1 = new BackTestingDockPanelToolBarControl();
                CustomToolbar1.Dock = DockStyle.Top;
                CustomToolbar1.CommonClients.Url = Common.VideoTutorialID.BacktestingHistorical;
                CustomToolbar1.Location = new System.Drawing.Point(0, 0);
                CustomToolbar1.Name = "CustomToolbar1";
                CustomToolbar1.Padding = new Padding(5);
                CustomToolbar1.Size = new System.Drawing.Size(794, 30);
                CustomToolbar1.TabIndex = 16;
                CustomToolbar1.TabStop = true;
                CustomToolbar1.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
                // Each toolbar change is routed to a handler below that updates the grid screen
                // and/or the watchlist dialog and reloads.
                CustomToolbar1.IntervalChanged += new BackTestingDockPanelToolBarControl.IntervalFlatToolbarItem_IntervalChangedEventHandler(IntervalChanged);
                CustomToolbar1.StrategyTypeChanged += new EventHandler(Strategy_MBI_SelectedValueChanged);
                CustomToolbar1.WatchlistsFlatToolbarItemControl.WatchlistSelected += HandleWatchlistSelected;
                CustomToolbar1.RefreshRequested += new EventHandler(CustomToolbar1_RefreshRequested);
                CustomToolbar1.PeriodChanged += new EventHandler(Period_MBI_SelectedValueChanged);
                // The backtest and lab-mode buttons are hidden on this panel.
                CustomToolbar1.ToolStripButtonBacktest.Visible = false;
                CustomToolbar1.ToolStripButtonLabMode.Visible = false;

                this.ActiveAutoHideContent = null;
                this.Dock = DockStyle.Fill;
                this.DockPaddingLeft = 0;
                this.DockPaddingRight = 0;
                this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
                ToolbarVisibility = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility;

                this.DockBackColor = ObtaRia.Main.CurrentTheme.DockPanelBackColor;
                this.DockInternalBorderColor = ObtaRia.Main.CurrentTheme.DockPanelInternalBorderColor;
                this.DocumentStyle = TickerChartDocking.Docking.DocumentStyle.DockingWindow;

                this.Controls.Add(CustomToolbar1);

                // Both registrations are undone in OnDisposed, so the two singletons stop
                // referring to this panel once it is disposed.
                cls_StrategyBackTesting_Operation.Instance.RegisterWatchlistSubscriber(this);
                cls_StrategiesWatchlistOperation.Instance.RegisterSubscriber(this);

                this.Disposed += new EventHandler(OnDisposed);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        void OnDisposed(object sender, EventArgs eventArgs)
        {
            cls_StrategyBackTesting_Operation.Instance.RemoveWatchlistSubscriber(this);
            cls_StrategiesWatchlistOperation.Instance.RemoveSubscriber(this);
        }


        /// <summary>
        /// Every assignment hides the auto-link and close buttons, limits the screen to the
        /// document area and subscribes the three handlers that link the grid to the chart.
        /// </summary>
        public StrategyBackTestingHistoricalDataScreen HistoricalData
        {
            get { return _StrategyBackTestingHistoricalDataScreen; }
            set
            {
                _StrategyBackTestingHistoricalDataScreen = value;
                _StrategyBackTestingHistoricalDataScreen.AutoLinkButtonVisible = false;
                _StrategyBackTestingHistoricalDataScreen.CloseButtonVisible = false;
                _StrategyBackTestingHistoricalDataScreen.DockAreas = TickerChartDocking.Docking.DockAreas.Document;
                _StrategyBackTestingHistoricalDataScreen.LoadReportRequested += new StrategyBackTestingHistoricalDataScreen.StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler(HistoricalData_LoadReportRequested);
                _StrategyBackTestingHistoricalDataScreen.StrategyDataChanged += new StrategyBackTestingHistoricalDataScreen.StrategyBackTesting_HistoricalData_StrategyDataChangedHandler(HistoricalData_StrategyDataChanged);
                _StrategyBackTestingHistoricalDataScreen.RowChanged += new StrategyBackTestingHistoricalDataScreen.StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler(HistoricalData_RowChanged);
            }
        }

        /// <summary>
        /// Every assignment creates a new vertical-line annotation bound to the new chart's
        /// tckchrtLive. The annotation's clicks then drive grid row selection.
        /// </summary>
        internal ChartStrategyHistoricalDataScreen ChartScreen
        {
            get { return _ChartScreen; }
            set
            {
                _ChartScreen = value;
                _ChartScreen.AutoLinkButtonVisible = false;
                _ChartScreen.CloseButtonVisible = false;
                _ChartScreen.DockAreas = TickerChartDocking.Docking.DockAreas.Document;
                this._VerticalLineAnnotation = new ChartAnnotations.VerticalLineAnnotationControl(ChartScreen.tckchrtLive);
                this._VerticalLineAnnotation.OnChartClick += _VerticalLineAnnotation_OnChartClick;
            }
        }

        #region Properties

        public TickerChartLive_Properties.clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((TickerChartLive_Properties.clsBackTesting_DockPanel_StrategyHistory_Properties)value); }
        }

        #endregion

        /// <summary>
        /// the following function will return all settings of the current dock panel
        /// </summary>
        TickerChartLive_Properties.clsBackTesting_DockPanel_StrategyHistory_Properties GetProperties()
        {
            try
            {
                // The layout XML is captured first. SetProperties feeds it back to LoadFromXml,
                // which resolves each saved content through GetContentFromPersistString.
                _Properties.PageLayout = SaveAsXml();

                _Properties.ChartProperties = ChartScreen.Properties;
                _Properties.HistoricalDataProperties = HistoricalData.Properties;

                _Properties.StrategyId = _StrategyWatchlistDialog.SelectedStrategy;
                _Properties.StrategyWatchlistId = CustomToolbar1.StrategyWatchlistId;
                _Properties.Interval = CustomToolbar1.Interval;
                _Properties.Period = CustomToolbar1.Period;
                _Properties.WatchlistId = CustomToolbar1.WatchlistId;
                _Properties.SectorId = CustomToolbar1.SectorId;

                // Starts as false. The width is recorded whenever a dialog object exists, but
                // visibility is true only for a live dialog docked left or right, not auto-hidden.
                _Properties.IsStrategiesWatchlistVisible = false;
                if (this._StrategyWatchlistDialog != null)
                {
                    _Properties.StrategiesWatchlistWidth = WatchListWidth;
                    if (!_StrategyWatchlistDialog.IsDisposed)
                    {
                        _Properties.IsStrategiesWatchlistVisible = _StrategyWatchlistDialog.DockState == DockState.DockLeft || _StrategyWatchlistDialog.DockState == DockState.DockRight;
                    }
                }
                else
                {
                    _Properties.IsStrategiesWatchlistVisible = false;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
            // If a step throws, the object is returned with only the fields assigned before the
            // failure updated.
            return _Properties;
        }

        void SetProperties(TickerChartLive_Properties.clsBackTesting_DockPanel_StrategyHistory_Properties lProperties)
        {
            try
            {
                // Saved colours are re-themed when the stored screen theme differs from the
                // current general theme.
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    lProperties.SetThemeColors();
                }

                _Properties = lProperties;
                // An empty or whitespace layout skips the restore, leaving whatever contents the
                // panel already holds.
                if (!string.IsNullOrEmpty(_Properties.PageLayout.Trim()))
                {
                    this.LoadFromXml(_Properties.PageLayout, m_deserializeDockContent);
                }

                // Needs HistoricalData, and it dereferences _Properties, so the layout restore or
                // an earlier load must have set the screens.
                ApplyPropertiesToScreens();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Expects "type|GUID". A string such as "a|b|c" splits into three parts and returns null.
        /// For "T|G1", a screen of type T is created with WindowGUID G1; if G1 equals the stored
        /// chart GUID, it becomes ChartScreen with the chart properties.
        /// </summary>
        IDockContent GetContentFromPersistString(string persistString)
        {
            try
            {
                string[] parsedStrings = persistString.Split(new char[] { '|' });
                if (parsedStrings.Length != 2)
                {
                    return null;
                }

                string gettedType = parsedStrings[0];
                // The screen is created from its type name, and the saved GUID is reassigned so
                // the next SaveAsXml and the stored properties still match.
                TCDockContent DockContent = DockContentCreationHelper.Instance.GetDockContent(gettedType, null, DockState.Unknown);
                DockContent.DockAreas = DockAreas.Document;
                ((IScreen)DockContent).WindowGUID = parsedStrings[1];
                // The GUID decides which field the screen fills. A content matching neither GUID
                // is still returned, but without properties and without being bound to a field.
                if (parsedStrings[1] == _Properties.ChartProperties.WindowGUID)
                {
                    DockContent.SetTabProperties((TickerChartLive_Properties.clsTabProperties)_Properties.ChartProperties);
                    ((IScreen)DockContent).Properties = _Properties.ChartProperties;
                    ChartScreen = ((ChartStrategyHistoricalDataScreen)DockContent);
                }
                else if (parsedStrings[1] == _Properties.HistoricalDataProperties.WindowGUID)
                {
                    DockContent.SetTabProperties((TickerChartLive_Properties.clsTabProperties)_Properties.HistoricalDataProperties);
                    ((IScreen)DockContent).Properties = _Properties.HistoricalDataProperties;
                    HistoricalData = ((StrategyBackTestingHistoricalDataScreen)DockContent);
                }
                return DockContent;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
            return null;
        }

        public void LoadDefaultPage()
        {
            try
            {
                // Removes existing contents before the default properties and fresh screens are
                // set up.
                this.ClearContents();

                this._Properties = (TickerChartLive_Properties.clsBackTesting_DockPanel_StrategyHistory_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsBackTesting_DockPanel_StrategyHistory_Properties));

                HistoricalData = new StrategyBackTestingHistoricalDataScreen();
                ChartScreen = new ChartStrategyHistoricalDataScreen();

                ChartScreen.Show(this, DockState.Document);
                // The grid is placed below the chart inside the chart's pane, taking half of it
                // (0.50).
                HistoricalData.Show(ChartScreen.Pane, TickerChartDocking.Docking.DockAlignment.Bottom, 0.50);

                ApplyPropertiesToScreens();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void ApplyPropertiesToScreens()
        {
            // The dialog must be built first, because the next line sets SelectedStrategy on the
            // dialog instance this call creates.
            BuildStrategyWatchlist(_Properties.IsStrategiesWatchlistVisible, _Properties.StrategiesWatchlistWidth, _Properties.Interval, _Properties.StrategyWatchlistId);
            _StrategyWatchlistDialog.SelectedStrategy = _Properties.StrategyId;

            CustomToolbar1.StrategyWatchlistId = _Properties.StrategyWatchlistId;
            CustomToolbar1.Interval = _Properties.Interval;
            CustomToolbar1.Period = _Properties.Period;
            CustomToolbar1.SectorId = _Properties.SectorId;
            CustomToolbar1.WatchlistId = _Properties.WatchlistId;
            // Rebuilds the period choices for the restored interval. The return value, used as the
            // new period in IntervalChanged, is ignored here, so the stored period is left as set
            // above.
            CustomToolbar1.ReFillPeriods(CustomToolbar1.Interval);

            HistoricalData.Period = _Properties.Period;
            HistoricalData.SectorId = _Properties.SectorId;
            HistoricalData.WatchListId = _Properties.WatchlistId;
            HistoricalData.Interval = _Properties.Interval;
        }

        void HistoricalData_RowChanged(string date)
        {
            // Only strings of exactly the pattern's length (10 characters) are parsed; for
            // example, an 8-character date without zero padding is ignored.
            if (string.IsNullOrEmpty(date) || date.Length != "yyyy-MM-dd".Length)
            {
                return;
            }

            double doubleDate;
            DateTime dateTime = Common.ConversionUtils.ParseExactToDateTime(date, "yyyy-MM-dd");
            // Converts to an OLE Automation date, a double counting days from 30 Dec 1899, which
            // is the value the annotation uses to place the line.
            doubleDate = dateTime.ToOADate();

            this._VerticalLineAnnotation.SetVerticalLine(doubleDate);
        }

        /// <summary>
        /// Reverse direction: the clicked chart date selects the matching grid row.
        /// </summary>
        void _VerticalLineAnnotation_OnChartClick(object sender, CustomChartClickEventArgs e)
        {
            HistoricalData.SetRowSelectedAtDate(e.DoubleDate);
        }

        public void Reset()
        {
            try
            {
                // The toolbar refills its strategy watchlists and returns the id the dialog should
                // show. The dialog is reset before its SelectedStrategy is read, so the report
                // loads for the strategy chosen after the reset.
                _StrategyWatchlistDialog.StrategyWatchlistId = CustomToolbar1.FillStrategyWatchlists();
                _StrategyWatchlistDialog.Reset();

                HistoricalData.SelectedStrategyIdentifier = _StrategyWatchlistDialog.SelectedStrategy;
                HistoricalData.LoadReport();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Closes any existing dialog, then builds a new one. isVisible picks docked or auto-hide,
        /// language picks the side, and the width is applied after Show so the dock portion exists.
        /// </summary>
        public void BuildStrategyWatchlist(bool isVisible, int chartWatchListWidth, string interval, string strategyWatchlist)
        {
            try
            {
                if (this._StrategyWatchlistDialog != null)
                {
                    this._StrategyWatchlistDialog.DockHandler.Close();
                }

                _StrategyWatchlistDialog = new StrategyBackTestingStrategyWatchlistDialog();
                _StrategyWatchlistDialog.Interval = interval;
                _StrategyWatchlistDialog.StrategyWatchlistId = strategyWatchlist;
                // Limited to the side docks, with end-user docking off, so the user cannot drag it
                // into the document area.
                _StrategyWatchlistDialog.DockAreas = TickerChartDocking.Docking.DockAreas.DockLeft | TickerChartDocking.Docking.DockAreas.DockRight;
                _StrategyWatchlistDialog.AllowEndUserDocking = false;
                _StrategyWatchlistDialog.DockHandler.Focusable = false;
                _StrategyWatchlistDialog.StrategyChanged += new StrategyBackTestingStrategyWatchlistDialog.StrategyBackTesting_Strategy_StrategyChangedEventHandler(StrategyWatchlist_StrategyChanged);
                _StrategyWatchlistDialog.ShowStrategiesPerformanceRequested += StrategyWatchlist_ShowStrategiesPerformanceRequested;
                _StrategyWatchlistDialog.ShowComanyPerformanceRequested += new StrategyBackTestingStrategyWatchlistDialog.ShowComanyPerformanceRequestedEventHandler(StrategyWatchlist_ShowCompanyPerformanceRequested);
                _StrategyWatchlistDialog.ShowChartRequested += new StrategyBackTestingStrategyWatchlistDialog.ShowChartRequestedEventHandler(StrategyWatchlist_ShowChartRequested);
                if (Common.GlobalFlags.IsArabic)
                {
                    _StrategyWatchlistDialog.Show(this, isVisible ? TickerChartDocking.Docking.DockState.DockRight : TickerChartDocking.Docking.DockState.DockRightAutoHide);
                }
                else
                {
                    _StrategyWatchlistDialog.Show(this, isVisible ? TickerChartDocking.Docking.DockState.DockLeft : TickerChartDocking.Docking.DockState.DockLeftAutoHide);
                }

                WatchListWidth = chartWatchListWidth;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void StrategyWatchlist_StrategyChanged(string strategyId)
        {
            try
            {
                // Guarded because the dialog can raise this before a grid screen has been
                // assigned.
                if (this.HistoricalData != null)
                {
                    HistoricalData.SelectedStrategyIdentifier = strategyId;
                    HistoricalData.LoadReport();
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void HistoricalData_LoadReportRequested()
        {
            try
            {
                if (this._ChartScreen != null)
                {
                    // The chart is emptied when a report load starts, so earlier strategy data is
                    // not left showing while the new data arrives through StrategyDataChanged.
                    this._ChartScreen.EmptyChart();
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void HistoricalData_StrategyDataChanged(string strategyId, string interval, List<cls_StrategyHistoricalData_Info> listStrategyHistoricalDataInfo)
        {
            try
            {
                if (this._ChartScreen != null)
                {
                    // The grid reports the interval as a string, and the chart takes an
                    // IntervalInfo, so it is converted here.
                    IntervalInfo intervalInfo = Services.BackTesting.cls_StrategyBackTesting_Operation.StringToInterval(interval);
                    _ChartScreen.StrategyDataChanged(strategyId, intervalInfo, listStrategyHistoricalDataInfo);
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void StrategyWatchlist_ShowChartRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            try
            {
                // Combines the toolbar's watchlist and sector and the chart's current symbol with
                // the dialog's interval, strategy watchlist and strategy.
                StrategyBackTestingDialog.ShowChat(CustomToolbar1.WatchlistId, CustomToolbar1.SectorId, ChartScreen.CompanySymbol, interval, strategyWatchlistId, strategyId);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void StrategyWatchlist_ShowStrategiesPerformanceRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            // Same arguments as the chart request, without its try/catch, so an exception here
            // reaches the caller.
            StrategyBackTestingDialog.ShowStrategyPerformance(CustomToolbar1.WatchlistId, CustomToolbar1.SectorId, ChartScreen.CompanySymbol, interval, strategyWatchlistId, strategyId);
        }

        void StrategyWatchlist_ShowCompanyPerformanceRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            StrategyBackTestingDialog.ShowCompanyPerformance(CustomToolbar1.WatchlistId, CustomToolbar1.SectorId, ChartScreen.CompanySymbol, interval, strategyWatchlistId, strategyId);
        }

        void Strategy_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is the toolbar sub-item, whose Tag holds the strategy watchlist id.
                // The dialog is told after the id is set so it reloads for the new one.
                this._StrategyWatchlistDialog.StrategyWatchlistId = Common.ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
                ServerLogger.Instance.LogAction(ServerLogMessageType.BackTestSelStrategyPackItemClicked, _StrategyWatchlistDialog.StrategyWatchlistId, "");
                this._StrategyWatchlistDialog.StrategyTypeChanged();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void CustomToolbar1_RefreshRequested(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.BackTestReloadClicked, "", "");
            // A refresh is logged and then does a full Reset: refill the watchlists, reset the
            // dialog and reload the report.
            Reset();
        }

        void Period_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The sub-item's Tag holds an EnumPeriods value. The report is reloaded after the
                // new period is set.
                HistoricalData.Period = (TickerChartLive_Properties.EnumPeriods)((FlatToolbarSubItem)sender).Tag;
                ServerLogger.Instance.LogAction(ServerLogMessageType.BackTestPeriodChanged, HistoricalData.Period.ToString(), "");
                HistoricalData.LoadReport();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        private void IntervalChanged(string intervalName)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.BackTestIntervalChanged, intervalName, "");
                // The order matters. The periods are refilled for the new interval and the
                // returned period is applied, then the strategy watchlists are refilled. Both
                // screens get the interval, and the dialog is reset last so it reloads with the
                // new interval and watchlist id.
                HistoricalData.Period = CustomToolbar1.ReFillPeriods(intervalName);
                _StrategyWatchlistDialog.StrategyWatchlistId = CustomToolbar1.FillStrategyWatchlists();
                HistoricalData.Interval = intervalName;
                _StrategyWatchlistDialog.Interval = intervalName;
                _StrategyWatchlistDialog.Reset();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        void HandleWatchlistSelected(string watchlistId)
        {
            HistoricalData.WatchListId = watchlistId;
            // The toolbar reads the values back from the grid screen, so the sector shown is
            // whatever the screen holds after taking the new watchlist id.
            CustomToolbar1.WatchlistId = HistoricalData.WatchListId;
            CustomToolbar1.SectorId = HistoricalData.SectorId;
            HistoricalData.LoadReport();
        }

        public void ReFillMarkets()
        {
            try
            {
                // With no watchlist set, the first menu item's Tag is used. With an empty menu,
                // the id stays empty.
                if (string.IsNullOrEmpty(this.HistoricalData.WatchListId) && CustomToolbar1.WatchlistsFlatToolbarItemControl.MenuItems.Count() > 0)
                {
                    this.HistoricalData.WatchListId = Common.ConversionUtils.ToString(CustomToolbar1.WatchlistsFlatToolbarItemControl.MenuItems.getAt(0).Tag);
                }

                CustomToolbar1.WatchlistId = this.HistoricalData.WatchListId;
                CustomToolbar1.SectorId = this.HistoricalData.SectorId;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        public void UpdateWatchlistInfo(string watchlistID, bool setAsCurrentWatchlist)
        {
            try
            {
                // The watchlists are refilled first. The given id overrides the default only when
                // requested and the panel is visible; the toolbar then mirrors the dialog's final
                // id, and the dialog reloads.
                _StrategyWatchlistDialog.StrategyWatchlistId = CustomToolbar1.FillStrategyWatchlists();
                if (setAsCurrentWatchlist && this.Visible)
                {
                    _StrategyWatchlistDialog.StrategyWatchlistId = watchlistID;
                }
                CustomToolbar1.StrategyWatchlistId = _StrategyWatchlistDialog.StrategyWatchlistId;
                _StrategyWatchlistDialog.StrategyTypeChanged();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }
    }
}
