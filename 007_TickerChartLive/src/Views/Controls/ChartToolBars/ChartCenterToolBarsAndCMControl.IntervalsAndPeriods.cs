using ChartControl4.TechnicalDrawings;
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile;
using ObtaRia;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.TechnicalDrawings;
using ChartControl4;
using TickerChartLib;

using Common;
using Common.ServerLogger;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Dialogs.ChartIntervals;
using TickerChartLive.Views.Dialogs.Chart;

namespace TickerChartLive.Views.Controls.ChartToolBars
{
    public partial class ChartCenterToolBarsAndCMControl
    {
        #region ''''''''''' Methods '''''''''''

        #region --- Private Methods ---

        /// <summary> Removes all the technical drawings </summary>
        private void RemoveAllDrawings()
        {
            // Each active drawing mode is switched off through its own handler before the final
            // delete. The delete at the end runs whatever the state.
            if (chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick)
                this.EraseDrawings();
            // KeepDrawing runs only when locking is on and the toolbar allows keeping drawings.
            if (chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing &&
                chartCenterToolbar.iToolBar.KeepDrawings)
                this.KeepDrawing();
            // HideDrawing runs only when the eye toggle is checked and the toolbar allows hiding.
            if (chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked &&
                chartCenterToolbar.iToolBar.HideDrawings)
                this.HideDrawing();

            // Erase any drawing under any state
            chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.DeleteThisCompanyTechnicalDrawings();
        }

        /// <summary> Removes all the indicators </summary>
        private void RemoveAllIndicators()
        {
            // This removes indicators only from the active chart screen.
            chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Indicators.RemoveAllIndicators();
        }

        #endregion --- Private Methods ---

        #region --- Public Toolbar Handling Methods ---

        /// <summary> Radio buttons will not work automatically, so if the user clicked
        /// on one menu item, he needs to uncheck the others affiliated with it </summary>
        public void ToolBar_Periods_DropDownOpening(object sender, EventArgs eventArgs)
        {
            // With no active chart screen the menu is left as it is.
            if (chartCenter.ActiveChartScreen == null)
                return;

            // Non sub items, such as separators, are skipped by the type test.
            foreach (object ddim in chartCenterToolbar.Button_CompanyPeriods.MenuItems.getDropDownItems())
            {
                // Only FlatToolbarSubItem entries are considered.
                if (ddim is FlatToolbarSubItem)
                {
                    // Only FlatToolbarSubItem entries are cast here.
                    FlatToolbarSubItem ddmi = (FlatToolbarSubItem) ddim;
                    // Every item is cleared so that at most one matching period is checked.
                    ddmi.Checked = false;

                    if (ddmi.Tag != null)
                    {
                        // A tagged item's Tag must be a PeriodInfo. Only the item whose Period
                        // equals the screen's current period ends up checked, because every item
                        // is cleared first.
                        if (((PeriodInfo) ddmi.Tag).Period == chartCenter.ActiveChartScreen.PeriodInfo.Period)
                            ddmi.Checked = true;
                    }
                }
            }

            // Enable states are refreshed each time the menu opens, after the check marks are set.
            this.ValidatePeriodItemsEnableState();
        }

        /// <summary> Radio buttons will not work automatically, so if the user clicked
        /// on one menu item, he needs to uncheck the others affiliated with it </summary>
        public void ToolBar_Intervals_DropDownOpening(object sender, EventArgs e)
        {
            // With no screen, the interval menu is neither rebuilt nor synced.
            if (chartCenter.ActiveChartScreen == null)
                return;

            // The items are rebuilt first so that custom intervals that were added or removed
            // appear before the check marks are synced.
            chartCenterToolbar.FillIntervalsItems();

            // The list is read after it has been rebuilt.
            foreach (object ddim in chartCenterToolbar.Button_CompanyIntervals.MenuItems.getDropDownItems())
            {
                // Only separators are skipped. Every other drop-down item must be a
                // FlatToolbarSubItem for the cast below.
                if (ddim.GetType() == typeof(FlatMenuStripSeparator))
                    continue;

                // Items with no Tag stay unchecked.
                FlatToolbarSubItem ddmi = (FlatToolbarSubItem) ddim;
                // The item is cleared before testing for a match.
                ddmi.Checked = false;

                // Untagged items stay unchecked.
                if (ddmi.Tag != null)
                {
                    // The Tag must be an IntervalInfo.
                    IntervalInfo intervalInfo = (IntervalInfo) ddmi.Tag;

                    // Both the interval and its repeat count must match. Entries that share an
                    // Interval but differ in IntervalRepeat are separate menu items, and only the
                    // one matching both gets checked.
                    if (intervalInfo.Interval == chartCenter.ActiveChartScreen.CompanyInterval &&
                        intervalInfo.IntervalRepeat == chartCenter.ActiveChartScreen.CompanyIntervalRepeat)
                        ddmi.Checked = true;
                }
            }
        }

        /// <summary> Radio buttons will not work automatically, so if the user clicked
        /// on one menu item, he needs to uncheck the others affiliated with it </summary>
        public void PriceStyles_DropDownOpening(object sender, EventArgs e)
        {
            // With no active chart screen the check marks are left as they are.
            if (chartCenter.ActiveChartScreen == null)
                return;

            // Every style is cleared first. A price style with no case below leaves nothing
            // checked.
            chartCenterToolbar.ToolbarMenu_PriceStyles_Bar.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_Candle.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_Equivolume.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_HeikenAshi.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_Kagi.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_Line.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_MacleodCandle.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_MacleodEquivolume.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_PointFigure.Checked = false;
            chartCenterToolbar.ToolbarMenu_PriceStyles_RenkoBox.Checked = false;

            // The check mark follows the chart's actual render type, not the last item clicked.
            TickerChartLib.StockRenderType selectedPriceStyle = chartCenter.ActiveChartScreen.TickerChartControl.ChartControlProperties.Chart_PriceStyle_Type;
            // Each render type maps to exactly one menu item.
            switch (selectedPriceStyle)
            {
                case TickerChartLib.StockRenderType.Bar:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_Bar.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.Candle:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_Candle.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.Equivolume:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_Equivolume.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.HeikenAshi:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_HeikenAshi.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.Kagi:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_Kagi.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.Line:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_Line.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.MacleodCandle:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_MacleodCandle.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.MacleodEquivolume:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_MacleodEquivolume.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.PointFigure:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_PointFigure.Checked = true;
                    break;

                case TickerChartLib.StockRenderType.Renko:
                    chartCenterToolbar.ToolbarMenu_PriceStyles_RenkoBox.Checked = true;
                    break;
            }
        }

        #endregion --- Public Toolbar Handling Methods ---

        #region --- Public Context Menu Handling Methods ---

        /// <summary> Triggered when the right mouse button is clicked </summary>
        private void RightMouseButtonClicked(object sender, EventArgs eventArgs)
        {
            // Attach the chart context menu if it has not been created or attached yet
            if (!chartCenterContextMenu.LazyContextMenuChart.IsValueCreated ||
                chartCenter.ActiveChartScreen.TickerChartControl.ContextMenuStrip == null)
            {
                // This reads ContextMenuChart, which creates the lazy menu on first use. The
                // IsValueCreated test must come before that access, or it would always be true.
                // The menu is attached again whenever the chart has no ContextMenuStrip.
                chartCenter.ActiveChartScreen.TickerChartControl.ContextMenuStrip = chartCenterContextMenu.ContextMenuChart;
            }
        }

        /// <summary> Triggered when the context menu is opened </summary>
        public void ContextMenuChart_Opening(object sender, EventArgs e)
        {
            // Extract the price at the current cursor
            chartCenter.ActiveChartScreen.CurrentPrice =
                chartCenter.ActiveChartScreen.RoundAccordingToTickSize(chartCenter.ActiveChartScreen.TickerChartControl.GetPriceAtCursor());

            // This formats CurrentPrice after it has been rounded to the tick size. The rounding
            // step above must therefore run first.
            chartCenter.ActiveChartScreen.FormattedPrice =
                chartCenter.ActiveChartScreen.TickerChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToDecimalPlaces(chartCenter.ActiveChartScreen.CurrentPrice, 5, 2);

            // The menu's toggle items mirror the live drawing state each time the menu opens. This
            // way a change made from the toolbar is reflected in the menu.
            chartCenterContextMenu.ContextMenuChart.KeepDrawing = chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing;
            chartCenterContextMenu.ContextMenuChart.HideDrawing = chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked;
            chartCenterContextMenu.ContextMenuChart.EraseDrawing = chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick;
            chartCenterContextMenu.ContextMenuChart.LockDrawing = chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLocked;
            chartCenterContextMenu.ContextMenuChart.MagnetActive = chartCenter.ActiveChartScreen.TickerChartControl.MagnetActive;
            chartCenterContextMenu.ContextMenuChart.SyncTechnicalDrawingsAndCrossHair = chartCenter.ActiveChartScreen.TickerChartControl.SyncTechnicalDrawingsAndCrossHair;

            // This runs after all toggle properties are copied, so item states are computed from
            // the current values.
            this.HandleContextMenuItemsState();
        }

        #endregion --- Public Context Menu Handling Methods ---

        #region --- Event Handlers ---

        /// <summary> Handles the event, in which the Volume Profile Fixed Range is clicked </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Occurred event</param>
        public void MBI_VolumeProfileFixedRange_Clicked(object sender, EventArgs e)
        {
            // The source is judged only by the sender type. Anything that is not a FlatToolbarItem
            // is logged as a context menu click. The log entry is written even when no chart
            // screen is active.
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.DrawToolVolumeProfileFixedRange_Toolbar_Clicked);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.DrawToolVolumeProfileFixedRange_Context_Clicked);

            // Nothing is drawn if the screen is missing or disposed. The click has already been
            // logged by this point.
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
                return;

            Bitmap theBitMap = (Bitmap)ObtaRia.Main.CurrentTheme.VolumeProfile_FixedRange;
            // The init method is passed by nameof so that renaming it stays in step with this
            // call. The fixed range icon comes from the current theme.
            MBI_TechnicalDrawings_Click(typeof(VolumeProfileObject), nameof(VolumeProfileObject.VolumeProfileInit), theBitMap, null);
        }

        /// <summary> Handles the event, in which the Volume Profile Visible Range is clicked </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Occurred event</param>
        public void MBI_VolumeProfileVisibleRange_Clicked(object sender, EventArgs e)
        {
            // Clicks are logged as coming from the toolbar or the context menu, by sender type.
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.DrawToolVolumeProfileVisibleRange_Toolbar_Clicked);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.DrawToolVolumeProfileVisibleRange_Context_Clicked);

            // Nothing happens on a missing or disposed screen.
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
                return;

            // The visible range profile is handled by the chart screen itself, not through the
            // drawing path.
            chartCenter.ActiveChartScreen.VolumeProfileVisibleRange_Clicked(sender, e);
        }

        /// <summary> Handles the event, in which the Volume Profile Intraday Session is clicked </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Occurred event</param>
        public void MBI_VolumeProfileIntradaySession_Clicked(object sender, EventArgs e)
        {
            // Clicks are logged as coming from the toolbar or the context menu, by sender type.
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.DrawToolVolumeProfileIntradaySession_Toolbar_Clicked);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.DrawToolVolumeProfileIntradaySession_Context_Clicked);

            // Nothing happens on a missing or disposed screen.
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
                return;

            // The intraday session profile is delegated to the chart screen.
            chartCenter.ActiveChartScreen.VolumeProfileIntradaySession_Clicked(sender, e);
        }

        /// <summary> Handles the event, in which the Publish Idea is clicked </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Occurred event</param>
        public void MBI_PublishIdea_Click(object sender, EventArgs e)
        {
            // The toolbar or context menu source is logged before the screen check.
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.PublishIdea_Toolbar_Clicked);
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.PublishIdea_Context_Clicked);

            // Nothing happens on a missing or disposed screen.
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
                return;

            // Publishing is handled by the chart screen.
            chartCenter.ActiveChartScreen.HandlePublishChartIconClicked();
        }

        /// <summary> Triggered when an interval button is cliked </summary>
        public void MBI_Interval_Click(object sender, EventArgs e)
        {
            // In case we already handled remove action for custom interval
            if (isStockInfoExpanded)
            {
                // The flag is raised by MBI_RemoveCustomIntervalClick just before this handler
                // runs for the same click. It is cleared here so that only that one click is
                // swallowed. Without this, removing a custom interval would also switch the chart
                // to the interval being removed.
                isStockInfoExpanded = false;
                return;
            }

            // A null sender or a sub item without a Tag is ignored. Senders of other types pass
            // through to the null check after the cast.
            if (sender == null)
                return;

            // A Tag is required only for the two sub item types.
            if (sender is FlatToolbarSubItem)
            {
                if (((FlatToolbarSubItem)sender).Tag == null)
                    return;
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (((FlatContextMenuSubItem)sender).Tag == null)
                    return;
            }

            // This stays null unless the sender is one of the two sub item types.
            IntervalInfo newIntervalInfo = null;

            // The Tag must be an IntervalInfo, or the cast throws.
            if (sender is FlatToolbarSubItem)
                newIntervalInfo = (IntervalInfo)((FlatToolbarSubItem)sender).Tag;
            else if (sender is FlatContextMenuSubItem)
                newIntervalInfo = (IntervalInfo)((FlatContextMenuSubItem)sender).Tag;

            // This catches senders that are neither sub item type, since newIntervalInfo is then
            // still null.
            if (newIntervalInfo == null)
                return;

            // Logging and the update happen only for a live chart screen.
            if (chartCenter.ActiveChartScreen == null || chartCenter.ActiveChartScreen.IsDisposed)
                return;

            // Logging
            if (sender is FlatToolbarSubItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.Intervals_Toolbar_Clicked, ConversionUtils.ToString(newIntervalInfo.Interval) + "_" + ConversionUtils.ToString(newIntervalInfo.IntervalRepeat), "");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.Intervals_Context_Clicked, ConversionUtils.ToString(newIntervalInfo.Interval) + "_" + ConversionUtils.ToString(newIntervalInfo.IntervalRepeat), "");

            // Update the Chart Interval
            chartCenter.ActiveChartScreen.CompanyInterval = newIntervalInfo.Interval;
            // Both values are set before HandleIntervalChanged, which reads them to build the
            // caption and choose the period.
            chartCenter.ActiveChartScreen.CompanyIntervalRepeat = newIntervalInfo.IntervalRepeat;

            // The caption, the period adjustment, the data reload and the zoom reset all run in
            // that order. The reload must follow any period change.
            this.HandleIntervalChanged();
        }

        /// <summary> Handles the logic of the changing chart interval </summary>
        public void HandleIntervalChanged()
        {
            // Update the Interval drop down text
            UpdateValueInMenuItemText(chartCenterToolbar.Button_CompanyIntervals, IntervalPeriodMapper.MapIntervalToText(chartCenter.ActiveChartScreen.CompanyInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat));

            // Since the period depends on the interval, then we need to update the PERIOD according to the INTERVAL
            PeriodInfo appropriatePeriod = IntervalPeriodMapper.GetAppropriatePeriod(chartCenter.ActiveChartScreen.PeriodInfo, chartCenter.ActiveChartScreen.CompanyInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat);

            // Update the state of the PERIOD items
            ValidatePeriodItemsEnableState();

            // The period is replaced only when the mapper returns one that differs by Equals.
            // Otherwise the user's period and its caption stay unchanged.
            if (!appropriatePeriod.Equals(chartCenter.ActiveChartScreen.PeriodInfo))
            {
                // Change the chart PERIOD value
                chartCenter.ActiveChartScreen.PeriodInfo = appropriatePeriod;

                // Update the PERIOD drop down text
                UpdateValueInMenuItemText(chartCenterToolbar.Button_CompanyPeriods, IntervalPeriodMapper.MapPeriodToText(appropriatePeriod.Period));
            }

            // Update the chart data
            chartCenter.ActiveChartScreen.UpdateChartData();

            // Reset zoom
            chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Zoom.ResetZoom();
        }

        /// <summary> Remove custom item clicked </summary>
        public void MBI_RemoveCustomIntervalClick(object sender, EventArgs e)
        {
            // Skip menu item click handling
            isStockInfoExpanded = true;

            // The flag must be set before the removal so that the interval click which follows
            // sees it and returns at once. The Tag is expected to be an IntervalInfo.
            IntervalInfo intervalInfo = (IntervalInfo)((FlatMenuSubItem)sender).Tag;
            ChartIntervalsService.Instance.RemoveCustomInterval(intervalInfo);
        }

        /// <summary> Triggered when a custom interval button is cliked </summary>
        public void MBI_CustomInterval_Click(object sender, EventArgs e)
        {
            ChartCustomIntervalDialog form = new ChartCustomIntervalDialog();
            // Nothing changes unless the dialog returns OK. The chart screen is checked again
            // after the dialog closes, since it may have been closed meanwhile.
            if (form.ShowDialog(chartCenter) == DialogResult.OK)
            {
                // The dialog result is dropped if the screen closed while the dialog was open. The
                // button is still repainted.
                if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
                {
                    ChartCustomIntervals customInterval = form.CustomInterval;
                    // This is the raw repeat from the dialog. It is converted by the service
                    // before it is stored.
                    int customIntervalRepeat = form.CustomIntervalRepeat;

                    // Update the Chart Interval
                    chartCenter.ActiveChartScreen.CompanyInterval = ChartIntervalsService.Instance.MapCustomIntervalIntoGeneralChartInterval(customInterval);
                    // The stored repeat comes from the service rather than straight from the
                    // dialog. The caption below is built from this stored value, so it must be
                    // computed after it.
                    chartCenter.ActiveChartScreen.CompanyIntervalRepeat = ChartIntervalsService.Instance.GetChartIntervalRepeat(customInterval, customIntervalRepeat);

                    // This caption is used both for the drop-down text and as the logged value.
                    string customIntervalCaption = ChartIntervalsService.Instance.GetCustomIntervalCaption(customInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat);

                    // Update the Interval drop down text
                    UpdateValueInMenuItemText(chartCenterToolbar.Button_CompanyIntervals, customIntervalCaption);

                    // Logging
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Intervals_Toolbar_Clicked, customIntervalCaption, "");

                    // Since the period depends on the interval, then we need to update the PERIOD according to the INTERVAL
                    PeriodInfo intervalAppropriatePeriod = IntervalPeriodMapper.GetAppropriatePeriod(chartCenter.ActiveChartScreen.PeriodInfo, chartCenter.ActiveChartScreen.CompanyInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat);

                    // Update the state of the PERIOD items
                    ValidatePeriodItemsEnableState();

                    // This mirrors HandleIntervalChanged: the period is swapped only when it no
                    // longer fits the new interval.
                    if (!intervalAppropriatePeriod.Equals(chartCenter.ActiveChartScreen.PeriodInfo))
                    {
                        // Change the chart PERIOD value
                        chartCenter.ActiveChartScreen.PeriodInfo = intervalAppropriatePeriod;

                        // Update the PERIOD drop down text
                        UpdateValueInMenuItemText(chartCenterToolbar.Button_CompanyPeriods, IntervalPeriodMapper.MapPeriodToText(intervalAppropriatePeriod.Period));
                    }

                    // Add a new custom interval
                    ChartIntervalsService.Instance.AddCustomInterval(chartCenter.ActiveChartScreen.CompanyInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat);

                    // Update the chart data
                    chartCenter.ActiveChartScreen.UpdateChartData();
                }

                // Make sure to update the view
                chartCenterToolbar.Button_CompanyIntervals.Invalidate();
            }
        }

        /// <summary> Triggered when the company bar button is cliked </summary>
        public void MBI_ShowCompanySummaryBar_Click(object sender, EventArgs eventArgs)
        {
            // This flips the stored setting and then copies it to the bar, so the two always
            // agree. There is no null check here, so an active chart screen is required.
            chartCenter.ActiveChartScreen.ChartControlProperties.ShowCompanySummaryBar = !chartCenter.ActiveChartScreen.ChartControlProperties.ShowCompanySummaryBar;
            // The bar's visibility always follows the stored flag.
            chartCenter.ActiveChartScreen.CompanySummaryBar.Visible = chartCenter.ActiveChartScreen.ChartControlProperties.ShowCompanySummaryBar;

            // Handle logging
            if (chartCenter.ActiveChartScreen.CompanySummaryBar.Visible)
                ServerLogger.Instance.LogAction(ServerLogMessageType.CompanySummaryBar_Shown, "Context");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.CompanySummaryBar_Hidden, "Context");

            // Always reset the chart
            chartCenter.ActiveChartScreen.ResetChart(false);
        }

        /// <summary> Triggered when a period button is cliked </summary>
        public void MBI_Period_Click(object sender, EventArgs e)
        {
            // The same guards as the interval handler apply: a null sender or a missing Tag is
            // ignored.
            if (sender == null)
                return;

            // A Tag is required only for the two sub item types.
            if (sender is FlatToolbarSubItem)
            {
                if (((FlatToolbarSubItem)sender).Tag == null)
                    return;
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (((FlatContextMenuSubItem)sender).Tag == null)
                    return;
            }

            // The screen is checked after the Tag checks. The Tag must be a PeriodInfo, and it is
            // used both for logging and as the new period.
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                // Retrive the selected period information
                PeriodInfo appropriatePeriod = null;
                // Sub item types are distinguished again here so that logging can name the source.
                if (sender is FlatToolbarSubItem)
                    appropriatePeriod = (PeriodInfo)((FlatToolbarSubItem)sender).Tag;
                else if (sender is FlatContextMenuSubItem)
                    appropriatePeriod = (PeriodInfo)((FlatContextMenuSubItem)sender).Tag;

                // Logging
                if (sender is FlatToolbarSubItem)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Periods_Toolbar_Clicked, appropriatePeriod.Period.ToString(), "");
                else if (sender is FlatContextMenuSubItem)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Periods_Context_Clicked, appropriatePeriod.Period.ToString(), "");

                // Update the chart PERIOD value
                chartCenter.ActiveChartScreen.PeriodInfo = appropriatePeriod;

                // Update the chart's drop down text and data according to the new changes
                this.HandleUpdatingChartPeriod();
            }
        }

        // Handle all the logic of updating chart period
        public void HandleUpdatingChartPeriod()
        {
            // Update the Period drop down text
            UpdateValueInMenuItemText(chartCenterToolbar.Button_CompanyPeriods, chartCenter.ActiveChartScreen.PeriodInfo.PeriodCaption);

            // Update the chart data
            chartCenter.ActiveChartScreen.UpdateChartData();

            // Reset zoom
            chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Zoom.ResetZoom();
        }

        /// <summary> Triggered when a period button is cliked </summary>
        public void MBI_CustomPeriod_Click(object sender, EventArgs e)
        {
            // Show a period dialog
            if (chartCenter.ActiveChartScreen == null)
                return;

            // A disposed screen cannot host the dialog's result.
            if (chartCenter.ActiveChartScreen.IsDisposed)
                return;

            // The dialog is seeded with the current period's start and end dates.
            ChartCustomPeriodDialog form = new ChartCustomPeriodDialog(chartCenter.ActiveChartScreen.PeriodInfo.StartDate, chartCenter.ActiveChartScreen.PeriodInfo.EndDate);
            // A cancelled dialog leaves the period untouched. An unchanged result also returns
            // before any reload.
            if (form.ShowDialog(chartCenter) != DialogResult.OK)
                return;
            
            // Update the chart data only it refrences different data
            if (chartCenter.ActiveChartScreen.PeriodInfo.Equals(form.PeriodInfo))
                return;

            // Update the chart PERIOD value
            chartCenter.ActiveChartScreen.PeriodInfo = form.PeriodInfo;

            // Update the Chart PERIOD in the GUI
            UpdateValueInMenuItemText(chartCenterToolbar.Button_CompanyPeriods, chartCenter.ActiveChartScreen.PeriodInfo.PeriodCaption);

            // PERIOD and INTERVAL always entwine, and depend on each other
            this.ValidateChartInterval();

            // Update the chart data
            chartCenter.ActiveChartScreen.UpdateChartData();

            // Reset zoom
            chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Zoom.ResetZoom();
        }

        /// <summary> The chart INTERVAL depends on the selected PERIOD, so
        /// when the user selects a new period, then we need to make sure
        /// to change the INTERVAL as well </summary>
        private void ValidateChartInterval()
        {
            // The current interval and repeat are wrapped so the mapper can keep them if they suit
            // the new period.
            IntervalInfo intervalInfo = new IntervalInfo(chartCenter.ActiveChartScreen.CompanyInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat, false);
            // The mapper picks an interval that fits the new period.
            IntervalInfo appropriateInterval = IntervalPeriodMapper.GetAppropriateInterval(chartCenter.ActiveChartScreen.PeriodInfo, intervalInfo);

            // Only Interval is compared. If the mapper returns the same Interval with a different
            // repeat, the current repeat is kept and nothing is updated.
            if (appropriateInterval.Interval.Equals(chartCenter.ActiveChartScreen.CompanyInterval))
                return;

            // Update the chart INTERVAL value
            chartCenter.ActiveChartScreen.CompanyInterval = appropriateInterval.Interval;
            // Interval and repeat are always assigned together so that the text and the data load
            // see a consistent pair.
            chartCenter.ActiveChartScreen.CompanyIntervalRepeat = appropriateInterval.IntervalRepeat;

            // Update the Interval drop down text
            UpdateValueInMenuItemText(chartCenterToolbar.Button_CompanyIntervals, IntervalPeriodMapper.MapIntervalToText(chartCenter.ActiveChartScreen.CompanyInterval, chartCenter.ActiveChartScreen.CompanyIntervalRepeat));

            // Update the state of the PERIOD items
            ValidatePeriodItemsEnableState();
        }

        /// <summary> Triggered when a technical drawing button is cliked </summary>
        public void MBI_TechnicalDrawings_Click(object sender, EventArgs e)
        {
            // A null sender or a missing Tag is ignored.
            if (sender == null)
                return;

            // A Tag is required only for the two sub item types.
            if (sender is FlatToolbarSubItem)
            {
                if (((FlatToolbarSubItem)sender).Tag == null)
                    return;
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (((FlatContextMenuSubItem)sender).Tag == null)
                    return;
            }

            // The Tag must be a clsTechnicalDrawingParams. It supplies the drawing type, the init
            // method, the icon and the object tag.
            clsTechnicalDrawingParams TechnicalDrawingParams = null;
            // The Tag is read from whichever sub item type raised the click.
            if (sender is FlatToolbarSubItem)
                TechnicalDrawingParams = (clsTechnicalDrawingParams)((FlatToolbarSubItem)sender).Tag;
            else if (sender is FlatContextMenuSubItem)
                TechnicalDrawingParams = (clsTechnicalDrawingParams)((FlatContextMenuSubItem)sender).Tag;

            // This is reached with null when the sender is neither sub item type.
            if (TechnicalDrawingParams == null)
                return;

            // Logging
            ServerLogger.Instance.LogAction(ServerLogMessageType.Drawings_Toolbar_Clicked, TechnicalDrawingParams.ObjectType.Name, "");

            // Initialize a new technical drawing
            Image theImage = TechnicalDrawingsConfigurations.Instance.GetDrawingInfo(TechnicalDrawingParams).Image;
            // The configured image is cast to Bitmap, so it must actually be a Bitmap.
            this.AddTechnicalDrawing(TechnicalDrawingParams.ObjectType, TechnicalDrawingParams.InitMethod, (Bitmap)theImage, TechnicalDrawingParams.ObjectTag);
        }

        /// <summary> Triggered when an indicator is clicked </summary>
        public void MBI_Indicator_Activate(object sender, EventArgs e)
        {
            // The logged name is the sender's string with its first 13 characters dropped. A
            // string shorter than 13 characters throws ArgumentOutOfRangeException. A toolbar
            // sender uses the FlatToolbarSubItem Tag, and any other sender is cast to
            // FlatContextMenuSubItem.
            if (chartCenter.ActiveChartScreen != null)
            {
                // Logging
                ServerLogger.Instance.LogAction(ServerLogMessageType.DefaultIndicator_Clicked, ConversionUtils.ToString(sender).Substring(13));

                // Add an indicator
                if (sender is FlatToolbarSubItem)
                    chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectArea(ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag));
                else
                    chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectArea(ConversionUtils.ToString(((FlatContextMenuSubItem)sender).Tag));
            }
        }

        /// <summary> Handles the opening of a default indicators builder based on the ChartToolBar choice </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Occurred event</param>
        public void MBI_IndicatorsBuilder_Activate(object sender, EventArgs e)
        {
            // The builder opens with an empty name against the active screen only.
            if (chartCenter.ActiveChartScreen != null)
                chartCenter.ActiveChartScreen.OpenIndicatorBuilderScreen(chartCenter, string.Empty, true);
        }

        /// <summary> Triggered when a simple10 button is cliked </summary>
        public void MBI_Simple10_Activate(object sender, EventArgs e)
        {
            // This is logged before the screen check, so a click with no chart is still recorded.
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.SimpleMovingAverage_Toolbar_Clicked, "Toolbar");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.SimpleMovingAverage_Context_Clicked, "Context");

            // The indicator is added to the main area by its fixed name.
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
                chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Simple10");
        }

        /// <summary> Triggered when a simple20 button is cliked </summary>
        public void MBI_Simple20_Activate(object sender, EventArgs e)
        {
            // The log entry is the same as for the 10 period average. Only the indicator name
            // differs.
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.SimpleMovingAverage_Toolbar_Clicked, "Toolbar");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.SimpleMovingAverage_Context_Clicked, "Context");

            // The indicator is added only for a live chart screen.
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
                chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Simple20");
        }

        /// <summary> Triggered when a simple35 button is cliked </summary>
        public void MBI_Simple35_Activate(object sender, EventArgs e)
        {
            // The log entry is the same as for the other simple averages. Only the indicator name
            // differs.
            if (sender is FlatToolbarItem)
                ServerLogger.Instance.LogAction(ServerLogMessageType.SimpleMovingAverage_Toolbar_Clicked, "Toolbar");
            else
                ServerLogger.Instance.LogAction(ServerLogMessageType.SimpleMovingAverage_Context_Clicked, "Context");

            // The indicator is added only for a live chart screen.
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
                chartCenter.ActiveChartScreen.TickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("Simple35");
        }
        #endregion --- Event Handlers ---

        #endregion ''''''''''' Methods '''''''''''
    }
}
