/*
 * Shows back-testing results on a docked chart screen that takes its symbol, interval string,
 * period and strategy actions from callers instead of its own toolbar inputs. SetActions applies
 * those values, InstantUpdateChartData queues an async historical-data request, and each
 * AfterUpdateData event redraws the stored actions as annotations. StrategyId tracks the strategy
 * on display, and its setter calls the virtual StrategyChanged hook. EmptyScreen clears areas,
 * annotations and data when another strategy is chosen. isLoading is set in the constructor and
 * cleared in SetProperties, and while it is set EmptyScreen does nothing.
 */
using Common.AsyncWorker;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.BackTesting.ChartAnnotations;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using ObtaRia;
using static TickerChartLive_Properties.clsPropertiesReadWrite;

namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// The context menu hides its open-in-tab item only when the instance's exact type is
    /// ChartLiveBackTestingStrategyChartScreen.
    /// </summary>
    public class ChartLiveBackTestingScreen : ChartLiveScreen
    {
        public ChartLiveBackTestingScreen()
        {
            try
            {
                // Set before anything else so EmptyScreen calls are ignored until SetProperties
                // has restored saved state.
                isLoading = true;
                InitializeComponent();
                // Default properties are read as the back-testing type, then copied into a
                // chart-live properties object so the base screen receives its own property type.
                _backTestingProperties = (clsBackTesting_Screen_ChartLiveBackTesting_Properties)ReadDefaultProperties(typeof(clsBackTesting_Screen_ChartLiveBackTesting_Properties));
                LoadDefaultProperties(_backTestingProperties);

                DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;

                // Draws strategy actions over tickerChartControl, so the chart control must
                // already exist at this point.
                _ActionAnnotation = new ActionAnnotationControl(tickerChartControl);

                // After every data update the current actions are reapplied, keeping the
                // annotations aligned with the newly loaded bars.
                AfterUpdateData += MDI_Child_Chart_Live_BackTesting_AfterUpdateData;

                SetControlsProperties();

                this.Disposed += ChartLiveBackTestingScreen_Disposed;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void ChartLiveBackTestingScreen_Disposed(object sender, EventArgs e)
        {
            // Detaching the handler means a request that completes after disposal no longer calls
            // PushHistoricalData on this screen.
            if (_historicalDataRequest != null)
                _historicalDataRequest.Completed -= PushHistoricalData;
        }

        /// <summary>
        /// Called from the StrategyId setter on every assignment, including null from EmptyScreen
        /// and values equal to the current one.
        /// </summary>
        protected virtual void StrategyChanged() { }

        private clsBackTesting_Screen_ChartLiveBackTesting_Properties _backTestingProperties;
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties(value); }
        }

        public override clsProperties GetProperties()
        {
            try
            {
                // Base chart properties are copied into the back-testing object first, so saved
                // state holds both the chart settings and StrategyId. If an exception occurs, the
                // partly filled object is still returned.
                CopyObject(base.GetProperties(), _backTestingProperties);

                _backTestingProperties.StrategyId = StrategyId;                
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            return _backTestingProperties;
        }
        public override void SetProperties(clsProperties lProperties)
        {
            try
            {
                // Theme colors on the incoming properties are refreshed when the stored screen
                // theme differs from the current theme.
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme
                    != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    ((clsTabProperties)lProperties).SetThemeColors();
                }

                // A properties object of another type throws here. The exception is logged, the
                // previous properties are kept, and isLoading stays true.
                _backTestingProperties = (clsBackTesting_Screen_ChartLiveBackTesting_Properties)lProperties;
                LoadDefaultProperties(_backTestingProperties);

                // Writes the field rather than StrategyId, so restoring saved state does not raise
                // StrategyChanged.
                _StrategyId = _backTestingProperties.StrategyId;
                isLoading = false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void LoadDefaultProperties(clsProperties properties)
        {
            // A fresh object on each call, so the base screen gets a separate copy of the shared
            // members.
            var obj = new clsChartLiveProperties();
            CopyObject(properties, obj);
            base.SetProperties(obj);
        }

        private void SetControlsProperties()
        {
            // These inputs are hidden because symbol, interval and period come from SetActions.
            Toolbar_Interval.Visible = false;
            Toolbar_Interval_Seperator.Visible = false;
            Toolbar_Period.Visible = false;
            Toolbar_Period_Seperator.Visible = false;
            AutoCompleteTextBox.Visible = false;
            _AutoCompleteTextBox_Seperator.Visible = false;
        }
        private void MDI_Child_Chart_Live_BackTesting_AfterUpdateData(object sender, EventArgs e)
        {
            try
            {
                // _CurrentActions is null until SetActions or EmptyScreen assigns it.
                if (_CurrentActions != null)
                    _ActionAnnotation.SetActions(_CurrentActions);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected ActionAnnotationControl _ActionAnnotation;
        protected bool isLoading;

        #region Close Chart

        protected string _StrategyId;
        /// <summary>
        ///Use StrategyId to keep track of all opened charts!
        ///Do not set _StrategyId directly, setting StrategyId also notifies StrategyChanged.
        ///</summary>
        public string StrategyId
        {
            get { return _StrategyId; }
            set
            {
                _StrategyId = value;
                StrategyChanged();
            }
        }

        /// <summary>
        /// Clear all exisiting studies on the screen
        /// use this function if the Dialog Backtesting is seleted and is still not completed or
        /// If there is no actions on the chart right now
        /// </summary>
        public virtual void EmptyScreen(string strategyId)
        {
            // Example: with strategyId "A" and StrategyId null the screen is cleared; with both
            // null or empty, or with "A" and "A", nothing changes. Clearing also happens for a new
            // non-empty id, leaving StrategyId null.
            if (isLoading) return;
            if (string.IsNullOrEmpty(strategyId) && string.IsNullOrEmpty(StrategyId)) return;

            if (string.Equals(strategyId, StrategyId)) return;

            // Assigned through the property so StrategyChanged is raised.
            StrategyId = null;

            RemoveAllAreasExceptTheMainArea();

            // An empty list rather than null, so later AfterUpdateData events keep the annotations
            // cleared.
            _CurrentActions = new List<cls_StrategyAction_Info>();
            ///delete actions annotations
            _ActionAnnotation.SetActions(_CurrentActions);

            CompanySymbol = null;

            _DataPackets.Clear();
            // An empty data provider followed by BindData leaves the chart with no bars.
            tickerChartControl.ChartWinControl1.DataProvider = TickerChartLib.DataProvider.CommonDataProvider.Empty;
            tickerChartControl.ChartWinControl1.BindData();

            ///delete all HighLows, MultiLines, PriceLines and Emoticons
            UpdateChartData();
        }

        protected void RemoveAllAreasExceptTheMainArea()
        {
            // Areas are copied into a list first, because removing areas while enumerating
            // Chart.Areas would change the collection being enumerated.
            List<TickerChartLib.FormulaArea> areas = new List<TickerChartLib.FormulaArea>();
            foreach (TickerChartLib.FormulaArea area in tickerChartControl.ChartWinControl1.Chart.Areas)
                areas.Add(area);


            foreach (TickerChartLib.FormulaArea area in areas)
            {
                if (IsMainArea(area))
                {
                    // Iterates backwards so RemoveAt does not shift indexes still to be visited.
                    // Only the time candle and time line formulas are kept. Packages and Formulas
                    // are removed at the same index, so they must stay aligned.
                    for (int i = area.Formulas.Count - 1; i > -1; i--)
                        if (area.Formulas[i].FullName != "cls_Formula_TimeCandle" && area.Formulas[i].FullName != "cls_Formula_TimeLine")
                        {
                            area.Packages.RemoveAt(i);
                            area.Formulas.RemoveAt(i);
                            area.SelectedData = null;
                            tickerChartControl.ChartWinControl1.NeedRedraw();
                        }
                }
                else
                {
                    // Non-main areas are removed by selecting each one and letting the indicators
                    // control remove the selected area.
                    tickerChartControl.ChartWinControl1.Chart.SelectedArea = area;
                    tickerChartControl.TickerChartControl_Indicators.RemoveSelectedArea();
                }
            }
        }
        private bool IsMainArea(TickerChartLib.FormulaArea area)
        {
            // An area is main if any formula data renders as a candle or hollow candle, or is
            // named cls_Formula_TimeCandle (case-insensitive), or if any formula has that name.
            for (int i = 0; i < area.FormulaDataArray.Count; i++)
            {
                if (area.FormulaDataArray[i].RenderType == TickerChartLib.FormulaRenderType.Candle
                    || area.FormulaDataArray[i].RenderType == TickerChartLib.FormulaRenderType.HollowCandle
                    || string.Equals(area.FormulaDataArray[i].Name, "cls_Formula_TimeCandle", StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            for (int i = 0; i < area.Formulas.Count; i++)
            {
                if (string.Equals(area.Formulas[i].Name, "cls_Formula_TimeCandle", StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Close Chart
        
        public void SetStrategyIndicators(string strategyId)
        {
            // The same strategy returns early, so its indicators are not requested again.
            if (StrategyId == strategyId)
            {
                return;
            }
            
            StrategyId = strategyId;
            // The strategy's chart indicators are fetched, mapped to chart indicators and queued
            // in IndicatorsToAdd.
            IndicatorsToAdd = GetChartMappedIndicatorsToBeAdded(cls_StrategyBackTesting_Operation.GetIndicatorsForChart(strategyId));
        }

        protected List<cls_StrategyAction_Info> _CurrentActions;
        public void SetActions(string symbol, string interval, EnumPeriods period, List<cls_StrategyAction_Info> actions)
        {
            // Stored before the data request so the AfterUpdateData handler finds them when the
            // data arrives.
            _CurrentActions = actions;
            IntervalInfo intervalInfo = cls_StrategyBackTesting_Operation.StringToInterval(interval);

            CompanyInterval = intervalInfo.Interval;
            CompanyIntervalRepeat = intervalInfo.IntervalRepeat;
            // Example: moving from one period to another replaces PeriodInfo and resets zoom;
            // passing the same period keeps the current zoom.
            if (PeriodInfo.Period != period)
            {
                PeriodInfo = new PeriodInfo(period);
                tickerChartControl.TickerChartControl_Zoom.ResetZoom();
            }
            CompanySymbol = symbol;
            
            // The symbol is set last, and then a single data request covers all the changes.
            InstantUpdateChartData();
        }

        /// <summary>
        /// this method is used to update the chart after changing the indicators, zoom, etc(settings)
        /// </summary>
        public void InstantUpdateChartData()
        {
            base.UpdateWindowTitle();
            InstantUpdateChartData(CompanySymbol);
        }
        private void InstantUpdateChartData(string newSymbol)
        {
            try
            {
                BeforeUpdateChartData(newSymbol);

                // Detaching the previous request means only the newest request pushes its data
                // into the chart.
                if (_historicalDataRequest != null)
                    _historicalDataRequest.Completed -= PushHistoricalData;

                // The key is derived from WindowGUID, so each window queues its requests under its
                // own key.
                string requestKey = WindowGUID + "_requestsubscribe";
                _historicalDataRequest = new clsRequestInfo(requestKey);
                _historicalDataRequest.Completed -= PushHistoricalData;
                // The worker runs SubscribeAndGetHistoricalData with no parameters, and its
                // Completed event is handled by PushHistoricalData.
                _historicalDataRequest.MethodName = SubscribeAndGetHistoricalData;
                _historicalDataRequest.Parameters = new string[] { };
                _historicalDataRequest.Completed += PushHistoricalData;
                AsyncWorker.GetInstance.AddRequest(requestKey, _historicalDataRequest);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
        
        clsRequestInfo _historicalDataRequest;

        #region Context Menu Chart

        FlatContextMenuSubItem _openChartInTabMenuItem;
        FlatMenuStripSeparator _openChartInTabSeparator;
        protected override void OnChartContextMenuCreated()
        {
            _openChartInTabSeparator = new FlatMenuStripSeparator();

            _openChartInTabMenuItem = _ContextMenuChart.CreateMenuItem(_ContextMenuChart, TcTextTranslation.ArabizingFormText("Open Chart in tab", 16), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_OpenChartImage, null, MBI_ViewIn_DockPanelChart_Click);
            //New button added to context menu
            this._ContextMenuChart.Opening += this.ContextMenuChart_Opening;
            // Inserting the separator first and then the item at index 0 puts the item at the top
            // with the separator below it.
            this._ContextMenuChart.MenuItems.Insert(0, _openChartInTabSeparator);
            this._ContextMenuChart.MenuItems.Insert(0, _openChartInTabMenuItem);

            //To ignore interval and period in backtesting chart
            _ContextMenuChart._MBI_Interval.Visible = false;
            _ContextMenuChart._MBI_Period.Visible = false;
            _ContextMenuChart._MBI_IntervalPeriod_Separator.Visible = false;
        }
        private void ContextMenuChart_Opening(object sender, CancelEventArgs cancelEventArgs)
        {
            try
            {
                if (_openChartInTabSeparator != null && _openChartInTabMenuItem != null)
                {
                    // Exact type comparison: instances of other types, including other subclasses,
                    // keep the item visible.
                    if (GetType() == typeof(ChartLiveBackTestingStrategyChartScreen))
                    {
                        _openChartInTabSeparator.Visible = false;
                        _openChartInTabMenuItem.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        public delegate void ShowInChartClickedEventHandler(string symbol);

        public event ShowInChartClickedEventHandler ShowInChartClicked;
        private void MBI_ViewIn_DockPanelChart_Click(object sender, EventArgs e)
        {
            // Passes the current symbol, which is null after EmptyScreen, to subscribers.
            ShowInChartClicked?.Invoke(CompanySymbol);
        }

        #endregion Context Menu Chart
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; the base class then
            // releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Market Watch_ChartLive";
        }

        #endregion
    }
}
