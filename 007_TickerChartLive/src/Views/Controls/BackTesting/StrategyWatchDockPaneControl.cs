/*
 * Hosts a backtesting layout inside one dock panel: a strategy watch screen as the document, a
 * chart screen docked beside it, and a toolbar above them. The panel registers itself with the
 * backtesting operation singleton as a watchlist subscriber when built and unregisters when
 * disposed. Real-time pushes from that singleton are forwarded to the watch screen on the main
 * form's thread. Picking a strategy clears the chart, queues an `AsyncWorker` request that fetches
 * the strategy's actions, and marshals the result back to the UI thread to draw them. The layout
 * persists through `Properties`: the getter snapshots the dock layout XML and screen settings, and
 * the setter reloads the XML, where `GetContentFromPersistString` recreates each screen and
 * attaches it through the `StrategyWatch` and `ChartScreen` setters. `Reset` and most handlers
 * dereference those two screens, so one of `LoadDefaultPage` or the `Properties` setter has to run
 * before them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using FenvoVo;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLib.TickerForm;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.DockContentCreator;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ToolbarExpansionState = TickerChartDocking.Docking.AutoHideToolbarExpansionState;

namespace TickerChartLive.Views.Controls.BackTesting
{
    /// <summary> ***************************** Description *********************
    /// * Name    : Strategy Watchlist Dock Pane
    /// * 
    /// * Program description :
    /// * This is the control to display The strategies performances
    /// * 
    /// ***************************  End Description **********************
    /// </summary>
    ///
    public class StrategyWatchDockPaneControl : DockPanel, IStrategyBackTesting_Watchlist
    {
        #region private members

        /// <summary>
        /// Set by `Strategy_StrategyChanged` and read by `ShowInChartScreenClicked`; it stays null
        /// until the first strategy change.
        /// </summary>
        private string _currentStrategyId;

        internal BackTestingDockPanelToolBarControl toolbarControl;

        internal FlatToolbarItem autohideToolBarEditBackTestingStrategies;
        private StrategyBackTestingStrategyWatchScreen _strategyWatchScreen;
        private ChartLiveBackTestingScreen _strategyChartScreen;
        /// <summary>
        /// Replaced wholesale by `SetProperties` and `LoadDefaultPage`. `GetProperties` fills this
        /// same instance in place and returns it rather than building a new object.
        /// </summary>
        public TickerChartLive_Properties.clsBackTesting_DockPanel_StrategiesWatch_Properties _Properties;
        /// <summary>
        /// Handed to `LoadFromXml`, which calls it once per saved dock content to turn a persist
        /// string back into a screen.
        /// </summary>
        private DeserializeDockContent m_deserializeDockContent;
        private IContainer components;

        #endregion

        public StrategyWatchDockPaneControl(DockPanelType dockPanelType)
            : base(dockPanelType)
        {
            // Any exception is logged and swallowed, so a failure part-way leaves the panel partly
            // configured rather than aborting its creation.
            try
            {
                m_deserializeDockContent = GetContentFromPersistString;
                this.toolbarControl = new BackTestingDockPanelToolBarControl();

                ActiveAutoHideContent = null;
                Dock = DockStyle.Fill;
                DockPaddingLeft = 0;
                DockPaddingRight = 0;
                Padding = new Padding(0, 4, 0, 4);

                ToolbarVisibility =
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility;

                DockBackColor = ObtaRia.Main.CurrentTheme.DockPanelBackColor;
                DockInternalBorderColor = ObtaRia.Main.CurrentTheme.DockPanelInternalBorderColor;

                DocumentStyle = DocumentStyle.DockingWindow;
                BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

                toolbarControl.Dock = DockStyle.Top;

                toolbarControl.VideoTutorialItem.Url = VideoTutorialID.BackTesting;
                toolbarControl.RefreshRequested += CustomToolbar1_RefreshRequested;
                toolbarControl.CustomeToolbarWatchListsControl.WatchlistSelected += HandleWatchlistSelected;
                toolbarControl.CustomAutoCompleteTextBoxHost.ItemSelected += AutoComplete_ItemSelected;


                toolbarControl.ItemSeparator1ExportList.Visible = false;
                toolbarControl.ItemComboBoxColumns.Visible = false;
                toolbarControl.ItemSeparator1.Visible = false;
                toolbarControl.tsSeparatorSort.Visible = false;
                toolbarControl.ItemSeparator2ConsoleReport.Visible = false;
                toolbarControl.ItemDropDownReportsType.Visible = false;


                // 
                // _toolbarControl
                // 
                this.toolbarControl.Location = new System.Drawing.Point(0, 0);
                this.toolbarControl.Name = "_toolbarControl";
                this.toolbarControl.Padding = new Padding(5);
                this.toolbarControl.Size = new System.Drawing.Size(794, 30);
                this.toolbarControl.TabIndex = 16;
                this.toolbarControl.TabStop = true;
                this.toolbarControl.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;


                // The toolbar goes into the document window's own controls, so with `Dock = Top`
                // it sits above the docked screens inside the document area.
                this._DockWindows[DockState.Document].Controls.Add(toolbarControl);

                //Toolbar item 
                autohideToolBarEditBackTestingStrategies =
                    this.toolbarControl.InsertMenuItem(
                        index: 0,
                        txt: TcTextTranslation.ArabizingFormText("Edit Backtesting Strategies", 28),
                        toolTipText: "",
                        img: ObtaRia.Main.CurrentTheme.AutoHideToolbar_StrategyWatch_Image,
                        pTag: null,
                        eventH: AutoHideToolBar_EditWatchStrategies_ItemClick);
                // The edit item was inserted at index 0 and this separator at index 1, so both sit
                // before the toolbar's existing items.
                toolbarControl.InsertSeparator(1);


                // Paired with `RemoveWatchlistSubscriber` in `OnDisposed`, wired just below, so
                // the singleton stops pushing to this panel once it is disposed.
                cls_StrategyBackTesting_Operation.Instance.RegisterWatchlistSubscriber(this);

                Disposed += OnDisposed;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Forwards only the symbol to the watch screen. `StrategyWatch` must already be assigned,
        /// or this throws.
        /// </summary>
        private void AutoComplete_ItemSelected(CompanyRowInfo company)
        {
            StrategyWatch.SetSelectedSymbol(company.Symbol);
        }


        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            cls_StrategyBackTesting_Operation.Instance.RemoveWatchlistSubscriber(this);
        }


        #region public members


        /// <summary>
        /// The setter expects a non-null screen. It makes it a document-only tab without close or
        /// auto-link buttons and subscribes six of its events to this panel's handlers.
        /// </summary>
        public StrategyBackTestingStrategyWatchScreen StrategyWatch
        {
            get
            {
                return _strategyWatchScreen;
            }
            set
            {
                _strategyWatchScreen = value;
                _strategyWatchScreen.AutoLinkButtonVisible = false;
                _strategyWatchScreen.CloseButtonVisible = false;
                _strategyWatchScreen.DockAreas = DockAreas.Document;

                _strategyWatchScreen.StrategyLoadReportRequested += StrategyWatch_LoadReportRequested;
                _strategyWatchScreen.StrategyChanged += Strategy_StrategyChanged;
                _strategyWatchScreen.ShowStrategiesPerformanceRequested += StrategyWatch_ShowStrategiesPerformanceRequested;
                _strategyWatchScreen.ShowComanyPerformanceRequested += StrategyWatch_ShowComanyPerformanceRequested;
                _strategyWatchScreen.ShowChartRequested += StrategyWatch_ShowChartRequested;
                _strategyWatchScreen.ShowStrategyHistoryRequested += StrategyWatch_ShowStrategyHistoryRequested;
            }
        }



        /// <summary>
        /// Expects a non-null screen. It is set up as a document-only tab, and its request to show
        /// a symbol in a chart is routed to `ShowInChartScreenClicked`.
        /// </summary>
        public ChartLiveBackTestingScreen ChartScreen
        {
            get
            {
                return _strategyChartScreen;
            }
            set
            {
                _strategyChartScreen = value;
                _strategyChartScreen.AutoLinkButtonVisible = false;
                _strategyChartScreen.CloseButtonVisible = false;
                _strategyChartScreen.DockAreas = DockAreas.Document;

                _strategyChartScreen.ShowInChartClicked += ShowInChartScreenClicked;
             
            }
        }


        /// <summary>
        /// Being used to "Save project functions/Reload saved project functions.
        /// </summary>                
        [Browsable(false)]
        [ReadOnly(true)]
        [Bindable(false)]
        public TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                // The cast means only the strategies-watch properties type is accepted; any other
                // subclass of `clsProperties` raises an `InvalidCastException`.
                SetProperties((TickerChartLive_Properties.clsBackTesting_DockPanel_StrategiesWatch_Properties)value);
            }
        }

        #region private methods

        /// <summary>
        /// Snapshots the current dock layout as XML together with both screens' properties and the
        /// toolbar's watchlist and sector. If a step throws, the error is logged and the partly
        /// updated object is still returned.
        /// </summary>
        private TickerChartLive_Properties.clsBackTesting_DockPanel_StrategiesWatch_Properties GetProperties()
        {
            try
            {
                _Properties.PageLayout = SaveAsXml();
                _Properties.StrategyWatchProperties = StrategyWatch.Properties;
                _Properties.ChartProperties = ChartScreen.Properties;
                _Properties.WatchListId = this.toolbarControl.WatchlistId;
                _Properties.SectorId = this.toolbarControl.SectorId;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return _Properties;
        }

        private void SetProperties(TickerChartLive_Properties.clsBackTesting_DockPanel_StrategiesWatch_Properties lProperties)
        {
            try
            {
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme
                    != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    // // need to set colors first then set the properties
                    lProperties.SetThemeColors();
                }

                // This must be assigned before `LoadFromXml`, because
                // `GetContentFromPersistString` compares the saved window GUIDs against these
                // properties while the layout is rebuilt.
                _Properties = lProperties;

                // A blank or whitespace-only layout skips restoration, so no screens are recreated
                // from XML.
                if (!string.IsNullOrEmpty(_Properties.PageLayout.Trim()))
                {
                    this.LoadFromXml(_Properties.PageLayout, m_deserializeDockContent);
                }

                // Both calls dereference `StrategyWatch`, so they rely on the layout restore above
                // having attached a watch screen.
                ApplyPropertiesToScreens();
                Reset();
            }

            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Pushes the stored watchlist and sector ids into both the toolbar and the watch screen so
        /// they start out agreeing.
        /// </summary>
        private void ApplyPropertiesToScreens()
        {
            toolbarControl.WatchlistId = this._Properties.WatchListId;
            toolbarControl.SectorId = this._Properties.SectorId;
            StrategyWatch.WatchListId = this._Properties.WatchListId;
            StrategyWatch.SectorId = _Properties.SectorId;
        }

        #endregion

        /// <summary>
        /// Persist strings have the form `name|guid`: "Name|G1" splits into a screen name used to
        /// create the content and a window GUID, and any other number of parts yields null. When
        /// the GUID matches the saved watch or chart properties, that screen gets those settings
        /// and is attached through the matching setter. Other GUIDs are returned untouched. Errors,
        /// including a null screen from the creation helper, are logged and return null.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            try
            {
                var parts = persistString.Split('|');
                if (parts.Length != 2)
                {
                    return null;
                }
                var screenName = parts[0];
                TCDockContent screenId = DockContentCreationHelper.Instance.GetDockContent(screenName, null, DockState.Unknown);
                screenId.DockAreas = DockAreas.Document;
                ((IScreen)screenId).WindowGUID = parts[1];

                if (parts[1] == this._Properties.StrategyWatchProperties.WindowGUID)
                {
                    screenId.SetTabProperties((TickerChartLive_Properties.clsTabProperties)this._Properties.StrategyWatchProperties);
                    ((IScreen)screenId).Properties = this._Properties.StrategyWatchProperties;
                    this.StrategyWatch = (StrategyBackTestingStrategyWatchScreen)screenId;
                }
                else if (parts[1] == this._Properties.ChartProperties.WindowGUID)
                {
                    screenId.SetTabProperties((TickerChartLive_Properties.clsTabProperties)this._Properties.ChartProperties);
                    ((IScreen)screenId).Properties = this._Properties.ChartProperties;
                    this.ChartScreen = (ChartLiveBackTestingScreen)screenId;
                }

                return screenId;
            }

            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Discards the current contents and rebuilds the default layout from default properties.
        /// The watch screen is shown as the document and the chart docked beside its pane at a 0.4
        /// share, on the left for Arabic and on the right otherwise.
        /// </summary>
        public void LoadDefaultPage()
        {
            try
            {
                ClearContents();
                this._Properties = TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsBackTesting_DockPanel_StrategiesWatch_Properties))
                    as TickerChartLive_Properties.clsBackTesting_DockPanel_StrategiesWatch_Properties;

                ChartScreen = new ChartLiveBackTestingScreen();
                StrategyWatch = new StrategyBackTestingStrategyWatchScreen();



                this.StrategyWatch.Show(this, DockState.Document);
                ChartScreen.Show(StrategyWatch.Pane, GlobalFlags.IsArabic ? DockAlignment.Left : DockAlignment.Right, 0.4);
                ChartScreen.AutoHideToolbarExpansionState = ToolbarExpansionState.SmallDimensions;
                ApplyPropertiesToScreens();
                // This runs after `ApplyPropertiesToScreens`, so when the toolbar has watchlists,
                // the first item's `Tag` overrides the default watchlist id on the watch screen.
                if (this.toolbarControl.CustomeToolbarWatchListsControl.MenuItems.Count() > 0)
                {
                    _strategyWatchScreen.WatchListId = ConversionUtils.ToString(this.toolbarControl.CustomeToolbarWatchListsControl.MenuItems.getAt(0).Tag);
                }
                Reset();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Logs the toolbar action, then reloads the watch screen's data.
        /// </summary>
        private void CustomToolbar1_RefreshRequested(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.BT_ToolbarRefresh);

            Reset();

        }

        /// <summary>
        /// The toolbar reads back from the watch screen rather than taking the argument directly,
        /// so it shows the watchlist and the sector id the screen actually holds.
        /// </summary>
        private void HandleWatchlistSelected(string watchlistId)
        {
            StrategyWatch.WatchListId = watchlistId;
            toolbarControl.WatchlistId = StrategyWatch.WatchListId;
            toolbarControl.SectorId = StrategyWatch.SectorId;
            Reset();
        }

        #endregion

        #region ExpressPurchase events

        /// <summary>
        /// Logs the action, then reloads only when `EditWatchStrategies` returns true.
        /// </summary>
        private void AutoHideToolBar_EditWatchStrategies_ItemClick(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.BT_AutoHideToolbarEditWatchLists);

                if (this.StrategyWatch.EditWatchStrategies())
                {
                    Reset();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Nothing happens until a chart screen exists. The chart is emptied for the new strategy
        /// right away, and the fetch runs through `AsyncWorker` under a key built from the chart's
        /// window GUID.
        /// </summary>
        private void Strategy_StrategyChanged(string symbol, string strategyId, string interval)
        {
            try
            {
                if (ChartScreen != null)
                {
                    ChartScreen.EmptyScreen(strategyId);
                    _currentStrategyId = strategyId;
                    var requestId = ChartScreen.WindowGUID + "-ChartBackTestingData";
                    var request = new clsRequestInfo(requestId);
                    request.MethodName = GetDataForChart;
                    // The layout must match what `GetDataForChart` reads: index 0 is this panel,
                    // then symbol, strategy id, interval, and a period fixed at one year.
                    request.Parameters = new object[] { this, symbol, strategyId, interval, TickerChartLive_Properties.EnumPeriods.Year_1 };
                    request.Completed += null;
                    AsyncWorker.GetInstance.AddRequest(requestId, request);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region StrategyWatch events


        /// <summary>
        /// The dialog takes its watchlist and sector from the toolbar and its symbol from the chart
        /// screen, so `ChartScreen` must be set.
        /// </summary>
        private void StrategyWatch_ShowStrategiesPerformanceRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            StrategyBackTestingDialog.ShowStrategyPerformance(
                this.toolbarControl.WatchlistId,
                this.toolbarControl.SectorId,
                ChartScreen.CompanySymbol,
                interval,
                strategyWatchlistId,
                strategyId);
        }


        /// <summary>
        /// Unlike the other dialogs, the history view needs no watchlist, sector or symbol, only
        /// the interval and the two ids.
        /// </summary>
        private void StrategyWatch_ShowStrategyHistoryRequested(string interval, string strategywatchlistid, string strategyid)
        {
            StrategyBackTestingDialog.ShowStrategyHistory(
                interval, strategywatchlistid, strategyid);
        }


        private void StrategyWatch_ShowChartRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            try
            {
                // Uses the same toolbar and chart inputs as the performance dialogs. Unlike those,
                // any failure here is logged instead of propagating.
                StrategyBackTestingDialog.ShowChat(
                    this.toolbarControl.WatchlistId,
                    this.toolbarControl.SectorId,
                    ChartScreen.CompanySymbol,
                    interval,
                    strategyWatchlistId,
                    strategyId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void StrategyWatch_ShowComanyPerformanceRequested(string interval, string strategyWatchlistId, string strategyId)
        {
            StrategyBackTestingDialog.ShowCompanyPerformance(
                this.toolbarControl.WatchlistId,
                this.toolbarControl.SectorId,
                ChartScreen.CompanySymbol,
                interval,
                strategyWatchlistId,
                strategyId);
        }

        #endregion StrategyWatch events

        #region ChartScreen events

        /// <summary>
        /// Queued by `Strategy_StrategyChanged` and executed by `AsyncWorker`. The server fetch
        /// happens here, and `BeginInvoke` hands the result to the main form's thread, where the
        /// strategy indicators are set before the actions are drawn.
        /// </summary>
        private void GetDataForChart(object[] parameters)
        {
            try
            {
                var symbol = (string)parameters[1];
                var strategyId = (string)parameters[2];
                var interval = (string)parameters[3];
                var period = (TickerChartLive_Properties.EnumPeriods)parameters[4];

                var res = cls_StrategyBackTesting_Operation.Instance.GetActionsFromServer(symbol, strategyId, interval, period);

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    ChartScreen.SetStrategyIndicators(strategyId);
                    ChartScreen.SetActions(symbol, interval, period, res);
                }));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        /// <summary>
        /// Loading a report clears the chart with an empty strategy id, so the chart shows nothing
        /// until a strategy is picked again.
        /// </summary>
        private void StrategyWatch_LoadReportRequested()
        {
            try
            {
                if (ChartScreen != null)
                {
                    ChartScreen.EmptyScreen(string.Empty);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        #endregion ChartScreen events

        /// <summary>
        /// Called when the chart screen asks to show a symbol in a chart
        /// </summary>
        /// <param name="symbol"></param>
        private void ShowInChartScreenClicked(string symbol)
        {
            try
            {
                // The strategy id is the one from the last strategy change and stays null if no
                // strategy has been picked yet.
                StrategyBackTestingDialog.ShowChat(
                    this.toolbarControl.WatchlistId,
                    this.toolbarControl.SectorId,
                    symbol,
                    toolbarControl.Interval,
                    "1 D",
                    this._currentStrategyId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        #endregion ExpressPurchase events

        /// <summary>
        /// Re-syncs the toolbar selection from the stored properties rather than from the watch
        /// screen.
        /// </summary>
        public void UpdateToolBarSelectedItemsText()
        {
            try
            {
                this.toolbarControl.WatchlistId = this._Properties.WatchListId;
                this.toolbarControl.SectorId = this._Properties.SectorId;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only delegates to the watch screen, so it requires `StrategyWatch` to be assigned.
        /// </summary>
        public void Reset()
        {
            this.StrategyWatch.Reset();
        }

        /// <summary>
        /// Queues the update on the main form's thread without waiting. The null check covers data
        /// that arrives before a watch screen is attached.
        /// </summary>
        public void PushRealTimeData(string topic, Dictionary<string, string> fields)
        {
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
            {
                // in the main thread
                if (StrategyWatch != null)
                {
                    StrategyWatch.PushRealTimeData(topic, fields);
                }

            }));
        }


        /// <summary>
        /// If the watch screen has no watchlist yet, the toolbar's first watchlist item is chosen.
        /// The toolbar is then synced to the screen's watchlist and sector.
        /// </summary>
        public void ReFillMarkets()
        {
            try
            {
                if (string.IsNullOrEmpty(_strategyWatchScreen.WatchListId) && toolbarControl.CustomeToolbarWatchListsControl.MenuItems.Count() > 0)
                {
                    _strategyWatchScreen.WatchListId = ConversionUtils.ToString(this.toolbarControl.CustomeToolbarWatchListsControl.MenuItems.getAt(0).Tag);
                }
                this.toolbarControl.WatchlistId = _strategyWatchScreen.WatchListId;
                this.toolbarControl.SectorId = _strategyWatchScreen.SectorId;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new Container();
        }
        #endregion
    }



}
