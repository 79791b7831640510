/*
 * Handles the live chart screen's toolbar and menu events: turning replay-bars mode on and off,
 * the advanced-options and indicator menus, the technical-drawings toolbar, and interval and
 * period selection. Feature-gated actions first ask AuthorizationService and, if refused, show a
 * message and return without changing anything. Interval and period changes follow one pattern:
 * set CompanyInterval/CompanyIntervalRepeat or PeriodInfo, let IntervalPeriodMapper adjust the
 * other, refresh the toolbar captions, then call UpdateChartData, often with a zoom reset. Replay
 * state is flipped in one place, HandleReplayBarsCheckedValueChanged, which both the menu click
 * and the pre-update handler call. The customIntervalRemoved flag links the remove-custom-interval
 * click to the next interval click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using TickerChartLive.Views.Dialogs.Chart;
using TickerChartLive.Views.Dialogs.ChartIntervals;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Chart
{
    public partial class ChartLiveScreen : ChartScreen, IChartCustomIntervals
    {

        /// <summary>
        /// Runs when the replay panel toggles between play and pause. While paused, drawing, volume
        /// profile, undo/redo, the symbol box and moving averages are enabled. While playing, they
        /// are disabled and the chart is flagged as replaying, so the user cannot edit the chart
        /// while bars advance.
        /// </summary>
        private void PlayPauseReplayBarsStateChanged(object sender, EventArgs e)
        {
            var inPausedMode = tickerChartControl.ReplayBarsPanelControl.InPausedMode;
            tickerChartControl.ChartWinControl1.IsCurrentlyReplayingBars = !inPausedMode;
            Toolbar_TechnicalDrawings.Enabled = inPausedMode;
            Toolbar_VolumeProfile.Enabled = inPausedMode;
            Toolbar_Redo.Enabled = inPausedMode;
            Toolbar_Undo.Enabled = inPausedMode;
            AutoCompleteTextBox.Enabled = inPausedMode;
            Toolbar_MovingAverages.Enabled = inPausedMode;

            // Only a visible drawings toolbar holder is updated; a hidden one keeps whatever
            // Enabled state it had and is not re-enabled when replay pauses.
            if (_ToolBarManager.GetHolder(_TechnicalDrawingsToolbarControl).Visible)
            {
                _ToolBarManager.GetHolder(_TechnicalDrawingsToolbarControl).Enabled =
                    inPausedMode;
            }
        }

        /// <summary>
        /// Replay requires ReplayBar authorization. The toggle flips the menu item's Checked value,
        /// and the branch below then reads the new value to decide whether to enter or leave replay
        /// mode.
        /// </summary>
        private void MBI_ReplayBars_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            var isAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.ReplayBar,
                out unAuthorizedFeatureReason);
            if (!isAuthorized)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ReplayBar, this,
                    unAuthorizedFeatureReason);
                return;
            }

            // The toggle must run before Checked is read, because it inverts Checked. Reading it
            // first would enter replay when the user meant to leave it.
            HandleReplayBarsCheckedValueChanged();
            if (Toolbar_AdvanceOptions_ReplayBars.Checked)
            {
                tickerChartControl.TickerChartChartControl_ReplayBars.EnterReplayBarsMode();
            }
            else
            {
                // After leaving replay, UpdateChartData reloads the data, since replay mode had
                // the chart stepping through bars.
                tickerChartControl.TickerChartChartControl_ReplayBars.ExitReplayBarsMode();
                UpdateChartData();
            }
        }

        /// <summary>
        /// Inverts the replay menu check and sets the UI to match: the replay panel is shown while
        /// on, and period, interval, indicator, price-style, advanced-options, publish and
        /// zoom/space controls are disabled while on and enabled while off. It does not enter or
        /// exit replay mode itself; each caller does that after calling it.
        /// </summary>
        private void HandleReplayBarsCheckedValueChanged()
        {
            var newReplayBarsState =
                !Toolbar_AdvanceOptions_ReplayBars.Checked;

            Toolbar_AdvanceOptions_ReplayBars.Checked = newReplayBarsState;
            // Logs StopReplayBars when the new state is off and StartReplayBars when it is on.
            ServerLogger.Instance.LogAction(
                !newReplayBarsState
                    ? ServerLogMessageType.StopReplayBars
                    : ServerLogMessageType.StartReplayBars, "", "");
            tickerChartControl.ReplayBarsPanelControl.Visible = newReplayBarsState;
            Toolbar_PublishIdea.Enabled = !newReplayBarsState;
            Toolbar_Interval.Enabled = !newReplayBarsState;
            Toolbar_Period.Enabled = !newReplayBarsState;
            Toolbar_Indicators.Enabled = !newReplayBarsState;
            Toolbar_AdvanceOptions.Enabled = !newReplayBarsState;
            Toolbar_PriceStyle.Enabled = !newReplayBarsState;

            tickerChartControl.BtnRemoveSpace.Enabled = !newReplayBarsState;
            tickerChartControl.BtnAddSpace.Enabled = !newReplayBarsState;
            tickerChartControl.BtnZoom.Enabled = !newReplayBarsState;
            tickerChartControl.BtnZoomReset.Enabled = !newReplayBarsState;
            tickerChartControl.BtnZoomOut.Enabled = !newReplayBarsState;
            tickerChartControl.BtnZoomIn.Enabled = !newReplayBarsState;
            // The Y-axis plus sign is hidden during replay together with the zoom and spacing
            // buttons.
            tickerChartControl.ChartWinControl1.ShowYAxisPlusSign = !newReplayBarsState;
        }

        /// <summary>
        /// Evaluated each time the advanced-options pop-up shows, so the trading settings item
        /// follows the current broker connection and the extended-session item follows the current
        /// permission.
        /// </summary>
        private void ItemBeforePopUpShow(object sender, EventArgs eventArgs)
        {
            Toolbar_AdvanceOptions_TradingSettings.Visible =
                BrokersController.IsConnectedWithBroker() &&
                BrokersController.ShowPositionsAndOrdersOnChart();
            Toolbar_AdvanceOptions_ExtendedSession.Enabled =
                IsExtendedSessionAllowed();
        }

        /// <summary>
        /// For each show/hide item, the tick images are cleared first and set again only if that
        /// layer is shown. Without the reset, an item that was ticked earlier would keep its tick
        /// after the layer was hidden. The transactions and smart-orders items also recompute their
        /// visibility from the broker on each opening.
        /// </summary>
        private void ToolbarTradingSettings_DropDownOpening(object sender, EventArgs eventArgs)
        {
            Toolbar_AdvanceOptions_ShowHidePositions.ItemImage = null;
            Toolbar_AdvanceOptions_ShowHidePositions.ItemHoverImage = null;
            if (IsPositionsShown)
            {
                Toolbar_AdvanceOptions_ShowHidePositions.ItemImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                Toolbar_AdvanceOptions_ShowHidePositions.ItemHoverImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }

            Toolbar_AdvanceOptions_ShowHideOrders.ItemImage = null;
            Toolbar_AdvanceOptions_ShowHideOrders.ItemHoverImage = null;
            if (IsOrdersShown)
            {
                Toolbar_AdvanceOptions_ShowHideOrders.ItemImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                Toolbar_AdvanceOptions_ShowHideOrders.ItemHoverImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }

            Toolbar_AdvanceOptions_ShowHideTransactions.Visible =
                BrokersController.ShowTransactionsOnChart();
            Toolbar_AdvanceOptions_ShowHideTransactions.ItemImage = null;
            Toolbar_AdvanceOptions_ShowHideTransactions.ItemHoverImage = null;
            if (IsTransactionShown)
            {
                Toolbar_AdvanceOptions_ShowHideTransactions.ItemImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                Toolbar_AdvanceOptions_ShowHideTransactions.ItemHoverImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }

            Toolbar_AdvanceOptions_ShowHideSmartOrders.Visible =
                BrokersController.IsSmartOrderSupported() &&
                BrokersController.ShowSmartOrdersOnChart();
            Toolbar_AdvanceOptions_ShowHideSmartOrders.ItemImage = null;
            Toolbar_AdvanceOptions_ShowHideSmartOrders.ItemHoverImage = null;
            if (IsSmartOrdersOnChartShown)
            {
                Toolbar_AdvanceOptions_ShowHideSmartOrders.ItemImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                Toolbar_AdvanceOptions_ShowHideSmartOrders.ItemHoverImage =
                    ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }
        }

        /// <summary>
        /// Rebuilds the indicators menu from scratch on every opening: favourite indicators, then a
        /// separator only if there is at least one favourite, then the three fixed category menus,
        /// a separator and View All. For example, two favourites give item, item, separator,
        /// technical, financial, comparison, separator, View All. With no favourites, the list
        /// starts directly with the category menus.
        /// </summary>
        private void ReloadMostUsedIndicators()
        {
            var mostUsedIndicators = ChartIndicatorsService.Instance.GetFavoriteIndicators();
            // The clear is needed because this runs on every opening; without it, favourites and
            // fixed items would be appended again each time.
            Toolbar_Indicators.MenuItems.Clear();
            foreach (var indicatorInfo in mostUsedIndicators)
            {
                var toolMenuItem = AddToolBarSubItem(Toolbar_Indicators,
                    indicatorInfo.Name,
                    indicatorInfo.NameWithParam, MBI_Indicator_Activate);
                var isAuthorizedIndicator =
                    ChartIndicatorsService.Instance.IsAuthorizedIndicator(
                        indicatorInfo.NameWithParam);
                // Only Item2 of the authorization tuple is used here, as the item's FeatureType.
                // Unauthorized favourites are still listed.
                toolMenuItem.FeatureType = isAuthorizedIndicator.Item2;
            }

            if (mostUsedIndicators.Count > 0)
            {
                Toolbar_Indicators.AddSeparator();
            }

            Toolbar_Indicators.MenuItems.Add(Toolbar_TechnicalIndicators);
            Toolbar_Indicators.MenuItems.Add(Toolbar_FinancialIndicators);
            Toolbar_Indicators.MenuItems.Add(Toolbar_ComparisonIndicators);

            Toolbar_Indicators.AddSeparator();

            Toolbar_Indicators.MenuItems.Add(Toolbar_ViewAllIndicators);
        }

        /// <summary>
        /// Creates the toolbar manager over chartPanel, using the screen's RightToLeft setting, and
        /// builds the drawings toolbar. Any exception is logged and swallowed, so the screen still
        /// opens; if the constructor throws, _ToolBarManager stays unset.
        /// </summary>
        private void BuildToolbars()
        {
            try
            {
                _ToolBarManager = new ToolBarManager(chartPanel, this, RightToLeft);
                BuildToolbarTechnicalDrawings();
                _ToolBarManager.InvalidateDockAreas();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Clears existing holders, so a rebuild does not stack a second drawings toolbar. It then
        /// creates the drawings toolbar control, wires each of its click events to the screen's
        /// handlers, and docks it using the saved dock style in a single line and column at index
        /// 0.
        /// </summary>
        private void BuildToolbarTechnicalDrawings()
        {
            _ToolBarManager.ClearHolders();
            _TechnicalDrawingsToolbarControl =
                new TechnicalDrawingsToolbarControl(false, false);
            _TechnicalDrawingsToolbarControl.TechnicalDrawings_Click += MBI_TechnicalDrawings_Click;
            _TechnicalDrawingsToolbarControl.KeepDrawing_Click += MBI_KeepDrawing_Click;
            _TechnicalDrawingsToolbarControl.LockDrawing_Click += MBI_LockDrawing_Click;
            _TechnicalDrawingsToolbarControl.HideDrawing_Click += MBI_HideDrawing_Click;
            _TechnicalDrawingsToolbarControl.CancelDrawingOperation_Click +=
                MBI_CancelDrawingOperation_Click;
            _TechnicalDrawingsToolbarControl.RemoveDrawings_Click += MBI_RemoveDrawings_Click;
            _TechnicalDrawingsToolbarControl.RemoveIndicators_Click += MBI_RemoveIndicators_Click;
            _TechnicalDrawingsToolbarControl.RemoveDrawingsAndIndicators_Click +=
                MBI_RemoveDrawingsAndIndicators_Click;
            _TechnicalDrawingsToolbarControl.ObjectTree_Click += MBI_objectTree_Click;
            _TechnicalDrawingsToolbarControl.MeasureCandle_Click += MBI_MeasureCandle_Click;
            _TechnicalDrawingsToolbarControl.EraseDrawings_Click += MBI_EraseDrawings_Click;
            _TechnicalDrawingsToolbarControl.Magnet_Click += MBI_Magnet_Click;
            _TechnicalDrawingsToolbarControl.CrossHair_Click += MBI_CrossHair_Click;

            Controls.Add(_TechnicalDrawingsToolbarControl);

            var lineHolder = new LineHolder(0);
            // Docking uses the style stored in _ChartLiveProperties, so the toolbar comes back on
            // the side where it was last docked.
            var toolbarDockHolder = _ToolBarManager.AddControl(_TechnicalDrawingsToolbarControl,
                _ChartLiveProperties.TechnicalDrawingsToolBarDockStyle);
            toolbarDockHolder.IsMouseDoubleClickAllowed = false;
            toolbarDockHolder.ToolbarTitle = TcTextTranslation.ArabizingFormText("Technical Drawings", 222);
            // The holder allows only left and right borders.
            toolbarDockHolder.AllowedBorders =
                AllowedBorders.Left | AllowedBorders.Right;
            toolbarDockHolder.LineHolder = lineHolder;
            toolbarDockHolder.Tag = "TechnicalDrawings";
            var columnHolder = new ColumnHolder(0, toolbarDockHolder, 0);
            // BarSize is taken from the control's current width, so the control's size must
            // already be settled at this point.
            toolbarDockHolder.Control.BarSize = toolbarDockHolder.Control.ActualSize.Width;
            toolbarDockHolder.ColumnHolder = columnHolder;
            // The line, column and holder are linked both ways: the holder knows its line and
            // column, and the line holds the column.
            lineHolder.AddColumn(columnHolder);

            // Redraws the preferred dock area after the layout objects are attached.
            toolbarDockHolder.PreferredDockedArea.InvaildateArea();
        }

        /// <summary>
        /// Runs when the chart control asks for an update. It copies the interval, repeat and
        /// period from the control into the screen, refreshes both captions and reloads. Unlike
        /// HandleIntervalChanged, it does not adjust the period to the interval and does not reset
        /// zoom.
        /// </summary>
        private void TickerChartChartControl1_UpdateChartRequisted(object sender, EventArgs e)
        {
            CompanyInterval = tickerChartControl.CompanyInterval;
            CompanyIntervalRepeat = tickerChartControl.CompanyIntervalRepeat;
            PeriodInfo = new PeriodInfo(tickerChartControl.CompanyPeriod, tickerChartControl.CustomPeriodStartDate,
                tickerChartControl.CustomPeriodEndDate);
            Toolbar_Period.ItemText = PeriodInfo.PeriodCaption;
            Toolbar_Interval.ItemText =
                IntervalPeriodMapper.MapIntervalToText(CompanyInterval, CompanyIntervalRepeat);
            UpdateChartData();
        }

        /// <summary>
        /// Only refreshes PeriodInfo from the chart control; captions and chart data are left as
        /// they are.
        /// </summary>
        public void TickerChartChartControl1_UpdateChartPeriodInfoRequested(object sender, EventArgs e)
        {
            PeriodInfo = new PeriodInfo(tickerChartControl.CompanyPeriod, tickerChartControl.CustomPeriodStartDate,
                tickerChartControl.CustomPeriodEndDate);
        }

        /// <summary>
        /// Syncs three advanced-options check marks from ChartControlProperties. Extended session
        /// is checked only when the session type is exactly Extended. Failures are logged instead
        /// of thrown.
        /// </summary>
        protected internal override void OnChartPropertiesUpdated(EventArgs args)
        {
            try
            {
                Toolbar_AdvanceOptions_ShowCompanyAnnouncement.Checked =
                    ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation;
                Toolbar_AdvanceOptions_SessionBreaks.Checked =
                    ChartControlProperties.Show_Session_Breaks;
                Toolbar_AdvanceOptions_ExtendedSession.Checked =
                    (ChartControlProperties.TradingSessionType ==
                     Common.SessionTradingHours.MarketTradingSessionType.Extended);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Undo and redo follow the chart control's history. PlayPauseReplayBarsStateChanged also
        /// writes these two flags, so whichever handler runs last decides their state.
        /// </summary>
        private void TickerChartChartControl1_UndoRedoStateChanged(object sender, EventArgs e)
        {
            Toolbar_Redo.Enabled = tickerChartControl.CanRedo();
            Toolbar_Undo.Enabled = tickerChartControl.CanUndo();
        }

        /// <summary>
        /// Inverts ShowOverlayVolume rather than setting it to false, then copies the result to the
        /// menu check so the two match.
        /// </summary>
        private void OverlayVolumeRemoved(object sender, EventArgs eventArgs)
        {
            tickerChartControl.ShowOverlayVolume = !tickerChartControl.ShowOverlayVolume;
            Toolbar_AdvanceOptions_OverlayVolume.Checked =
                tickerChartControl.ShowOverlayVolume;
        }

        /// <summary>
        /// The base handler runs first. If it or any FormClosing subscriber cancels, the screen
        /// stays open, so handlers and the context menu are left alive. Otherwise the data-update
        /// handlers are detached and the context menu is disposed if it exists.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
            {
                return;
            }

            BeforeUpdateData -= ChartScreen_BeforeUpdateData;
            AfterUpdateData -= ChartScreen_AfterUpdateData;
            _ContextMenuChart?.Dispose();
        }

        /// <summary>
        /// After drawings load, the toolbar mirrors the chart state; HideDrawings is the inverse of
        /// DrawingsVisibility.
        /// </summary>
        private void DrawingsLoaded(object sender, EventArgs e)
        {
            _TechnicalDrawingsToolbarControl.HideDrawings =
                !tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsVisibility;
            _TechnicalDrawingsToolbarControl.LockDrawings =
                tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked;
        }

        /// <summary>
        /// Before a data reload, active replay is turned off so new data is not loaded while bars
        /// are replaying. This depends on the replay menu item being checked whenever the chart is
        /// replaying, because the call inverts the check rather than clearing it. Errors are
        /// logged.
        /// </summary>
        public void ChartScreen_BeforeUpdateData(object sender, EventArgs e)
        {
            try
            {
                if (tickerChartControl.ChartWinControl1.InReplayingMode)
                {
                    HandleReplayBarsCheckedValueChanged();
                    tickerChartControl.TickerChartChartControl_ReplayBars.ExitReplayBarsMode();
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Refreshes the data box after a reload, but only if one exists and has not been disposed.
        /// </summary>
        public void ChartScreen_AfterUpdateData(object sender, EventArgs e)
        {
            try
            {
                if (_DataBoxScreen == null || _DataBoxScreen.IsDisposed)
                {
                    return;
                }

                _DataBoxScreen.RefreshData();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// The ContextMenuStrip is assigned only while _ContextMenuChartLazy has no value yet; once
        /// the lazy value exists, later clicks leave the assignment as it is.
        /// </summary>
        private void RightMouseButtonClicked(object sender, MouseEventArgs e)
        {
            if (!_ContextMenuChartLazy.IsValueCreated)
            {
                tickerChartControl.ContextMenuStrip = _ContextMenuChart;
            }
        }

        /// <summary>
        /// Cancels the menu when no symbol is loaded. Otherwise it copies the current drawing,
        /// magnet and crosshair states into the menu, then captures the price under the cursor
        /// before the item states are set.
        /// </summary>
        private void ChartLiveContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(CompanySymbol))
            {
                e.Cancel = true;
                return;
            }

            _ContextMenuChart.KeepDrawing =
                tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing;
            _ContextMenuChart.HideDrawing =
                tickerChartControl.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked;
            _ContextMenuChart.EraseDrawing =
                tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick;
            _ContextMenuChart.LockDrawing =
                tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked;
            _ContextMenuChart.MagnetActive = tickerChartControl.MagnetActive;
            _ContextMenuChart.SyncTechnicalDrawingsAndCrossHair =
                tickerChartControl.SyncTechnicalDrawingsAndCrossHair;
            // The cursor price is rounded to the tick size first. FormattedPrice is then built
            // from that rounded value, so the two lines must stay in this order.
            CurrentPrice = RoundAccordingToTickSize(tickerChartControl.GetPriceAtCursor());
            FormattedPrice = ToStringFormattedAccordingToDecimalPlaces(CurrentPrice, 5, 2);
            HandleContextMenuItemsState();
        }

        /// <summary>
        /// Reloading on each opening keeps the favourites list in step with changes made elsewhere.
        /// </summary>
        private void MBI_IndicatorsBeforeOpening(object sender, EventArgs e)
        {
            ReloadMostUsedIndicators();
        }

        /// <summary>
        /// Rebuilds the compare-with submenu on each opening: general index, sector index, a
        /// separator, then company index.
        /// </summary>
        private void MBI_AdvanceOptions_CompareWith_DropDownOpening(object sender, EventArgs e)
        {
            Toolbar_AdvanceOptions_CompareWith.DropDownItems.Clear();
            Toolbar_AdvanceOptions_CompareWith.DropDownItems.Add(
                Toolbar_AdvanceOptions_CompareWith_GeneralIndex);
            Toolbar_AdvanceOptions_CompareWith.DropDownItems.Add(
                Toolbar_AdvanceOptions_CompareWith_SectorIndex);
            Toolbar_AdvanceOptions_CompareWith.AddSeparator();
            Toolbar_AdvanceOptions_CompareWith.DropDownItems.Add(
                Toolbar_AdvanceOptions_CompareWith_CompanyIndex);
        }

        /// <summary>
        /// A custom-interval removal sets customIntervalRemoved. The next interval click consumes
        /// the flag and returns without changing the interval, so a removal does not also select
        /// that interval. Null senders and untagged items are ignored. Only custom intervals
        /// require Intraday authorization.
        /// </summary>
        private void MBI_Interval_Click(object sender, EventArgs e)
        {
            if (customIntervalRemoved)
            {
                customIntervalRemoved = false;
                return;
            }

            if (sender == null)
            {
                return;
            }

            if (((ToolStripItem)sender).Tag == null)
            {
                return;
            }

            // The Tag must hold an IntervalInfo; any other object throws InvalidCastException
            // here, and this handler does not catch it.
            var interval = (IntervalInfo)((ToolStripItem)sender).Tag;
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            if (interval.IsCustomInterval &&
                !AuthorizationService.Instance.IsAuthorized(FeatureType.Intraday,
                    out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Intraday, this,
                    unAuthorizedFeatureReason);
                return;
            }

            // Logged as the interval and its repeat joined by a hyphen.
            ServerLogger.Instance.LogAction(ServerLogMessageType.ChangedChartInterval,
                ConversionUtils.ToString(interval.Interval) + "-" +
                ConversionUtils.ToString(interval.IntervalRepeat), "");
            CompanyInterval = interval.Interval;
            CompanyIntervalRepeat = interval.IntervalRepeat;
            HandleIntervalChanged();
        }

        /// <summary>
        /// Updates the interval caption, asks the mapper for a period that suits the new interval,
        /// and replaces PeriodInfo only when that period differs. It then reloads and resets zoom.
        /// The period is adjusted before UpdateChartData, so the reload uses the adjusted period.
        /// </summary>
        private void HandleIntervalChanged()
        {
            Toolbar_Interval.ItemText =
                IntervalPeriodMapper.MapIntervalToText(CompanyInterval, CompanyIntervalRepeat);
            var appropriatePeriod =
                IntervalPeriodMapper.GetAppropriatePeriod(PeriodInfo, CompanyInterval,
                    CompanyIntervalRepeat);
            // The period items' enabled state is rechecked for the new interval even when the
            // period itself stays the same.
            ValidateToolBarPeriodItemsEnableState();
            if (!appropriatePeriod.Equals(PeriodInfo))
            {
                PeriodInfo = appropriatePeriod;
                Toolbar_Period.ItemText = PeriodInfo.PeriodCaption;
            }

            UpdateChartData();
            tickerChartControl.TickerChartControl_Zoom.ResetZoom();
        }

        /// <summary>
        /// Requires Intraday authorization. It sets customIntervalRemoved before removing, so the
        /// interval click that follows is swallowed by MBI_Interval_Click. The sender must be a
        /// FlatMenuSubItem whose Tag is an IntervalInfo.
        /// </summary>
        private void MBI_RemoveCustomIntervalClick(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            var isAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.Intraday,
                out unAuthorizedFeatureReason);
            if (!isAuthorized)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Intraday, this,
                    unAuthorizedFeatureReason);
                return;
            }

            customIntervalRemoved = true;
            var valueTuple = (IntervalInfo)((FlatMenuSubItem)sender).Tag;
            ChartIntervalsService.Instance.RemoveCustomInterval(valueTuple);
        }

        /// <summary>
        /// Shows the custom interval dialog and, on OK, maps the custom unit to a general chart
        /// interval and computes the repeat from both dialog values. It then adjusts the period,
        /// stores the interval as a custom one and reloads. Unlike HandleIntervalChanged, it does
        /// not reset zoom.
        /// </summary>
        private void MBI_CustomInterval_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            var isAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.Intraday,
                out unAuthorizedFeatureReason);
            if (!isAuthorized)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Intraday, this,
                    unAuthorizedFeatureReason);
                return;
            }

            var chartCustomIntervalDialog = new ChartCustomIntervalDialog();
            if (chartCustomIntervalDialog.ShowDialog(this) == DialogResult.OK)
            {
                var customInterval = chartCustomIntervalDialog.CustomInterval;
                var customIntervalRepeat = chartCustomIntervalDialog.CustomIntervalRepeat;
                CompanyInterval = ChartIntervalsService.Instance
                    .MapCustomIntervalIntoGeneralChartInterval(customInterval);
                CompanyIntervalRepeat =
                    ChartIntervalsService.Instance.GetChartIntervalRepeat(customInterval,
                        customIntervalRepeat);
                // The caption comes from the custom interval and the computed repeat, not from
                // IntervalPeriodMapper as for built-in intervals.
                var customIntervalCaption = ChartIntervalsService.Instance
                    .GetCustomIntervalCaption(customInterval, CompanyIntervalRepeat);
                Toolbar_Interval.ItemText = customIntervalCaption;
                var appropriatePeriod =
                    IntervalPeriodMapper.GetAppropriatePeriod(PeriodInfo, CompanyInterval,
                        CompanyIntervalRepeat);
                ValidateToolBarPeriodItemsEnableState();
                // The text is "Interval:" followed by the interval enum name, a hyphen and the
                // repeat.
                var text = "Interval:" + CompanyInterval.ToString() + "-" +
                           ConversionUtils.ToString(CompanyIntervalRepeat);
                // Toolbar senders log a ChangedChartInterval action and context-menu senders log a
                // ChartContextMenuAction; any other sender logs nothing, but the interval change
                // still applies.
                if (sender is FlatToolbarSubItem)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangedChartInterval,
                        text, "");
                }
                else if (sender is FlatContextMenuSubItem)
                {
                    ServerLogger.Instance.LogAction(
                        ServerLogMessageType.ChartContextMenuAction, text, "");
                }

                if (!appropriatePeriod.Equals(PeriodInfo))
                {
                    PeriodInfo = appropriatePeriod;
                    Toolbar_Period.ItemText = PeriodInfo.PeriodCaption;
                }

                // The custom interval is saved only after the dialog returns OK.
                ChartIntervalsService.Instance.AddCustomInterval(CompanyInterval,
                    CompanyIntervalRepeat);
                UpdateChartData();
                Toolbar_Interval.Invalidate();
            }
        }

        /// <summary>
        /// Applies a preset period from the item's Tag and reloads through
        /// HandleUpdatingChartPeriod. Unlike a custom period, the interval is not adjusted here.
        /// Null senders and untagged items are ignored, and any exception, including a Tag that is
        /// not a PeriodInfo, is logged.
        /// </summary>
        private void MBI_Period_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                if (((ToolStripItem)sender).Tag == null)
                {
                    return;
                }

                var periodInfo = (PeriodInfo)((ToolStripItem)sender).Tag;
                ServerLogger.Instance.LogAction(
                    ServerLogMessageType.ChangedChartPeriod,
                    periodInfo.Period.ToString(), "");
                PeriodInfo = periodInfo;
                HandleUpdatingChartPeriod();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Resets zoom, reloads with the current PeriodInfo, then refreshes the period caption. It
        /// relies on PeriodInfo already being set by the caller.
        /// </summary>
        public void HandleUpdatingChartPeriod()
        {
            tickerChartControl.TickerChartControl_Zoom.ResetZoom();
            UpdateChartData();
            Toolbar_Period.ItemText = PeriodInfo.PeriodCaption;
        }

        /// <summary>
        /// Requires CustomPeriod authorization. The dialog opens with the current start and end
        /// dates. Cancelling, or confirming a period equal to the current one, returns without a
        /// reload. Otherwise the interval is adjusted to the new period before UpdateChartData, so
        /// the reload uses both new values.
        /// </summary>
        private void MBI_CustomPeriod_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            var isAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.CustomPeriod,
                out unAuthorizedFeatureReason);
            if (!isAuthorized)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CustomPeriod, this,
                    unAuthorizedFeatureReason);
                return;
            }

            var dateRangeSelectionDlg =
                new ChartCustomPeriodDialog(PeriodInfo.StartDate, PeriodInfo.EndDate);
            if (dateRangeSelectionDlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            if (PeriodInfo.Equals(dateRangeSelectionDlg.PeriodInfo))
            {
                return;
            }

            PeriodInfo = dateRangeSelectionDlg.PeriodInfo;
            Toolbar_Period.ItemText = PeriodInfo.PeriodCaption;
            UpdateChartInterval();
            UpdateChartData();
            Toolbar_Period.Invalidate();
            tickerChartControl.TickerChartControl_Zoom.ResetZoom();
        }

        /// <summary>
        /// Asks the mapper for an interval suited to the current period and applies it only when
        /// its Interval differs. Because only Interval is compared, a result with the same Interval
        /// but a different repeat is ignored; for example, a current repeat of 1 stays 1 even if
        /// the mapper returns 5 for the same interval.
        /// </summary>
        private void UpdateChartInterval()
        {
            var currentChartInterval =
                new IntervalInfo(CompanyInterval, CompanyIntervalRepeat, false);
            var appropriateInterval =
                IntervalPeriodMapper.GetAppropriateInterval(PeriodInfo, currentChartInterval);
            if (appropriateInterval.Interval.Equals(CompanyInterval))
            {
                return;
            }

            Toolbar_Interval.ItemText = appropriateInterval.IntervalCaption;
            CompanyInterval = appropriateInterval.Interval;
            CompanyIntervalRepeat = appropriateInterval.IntervalRepeat;
            // After an interval change, the period items' enabled state is rechecked against the
            // new interval.
            ValidateToolBarPeriodItemsEnableState();
        }
    }
}
