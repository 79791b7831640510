/*
 * Syncs the chart's context menu items with the chart's current state and handles this chart
 * screen's keyboard shortcuts. The menu methods set checks, tick images, visibility, tags and text
 * from chart control properties, the drawings toolbar, broker and authorization services, and the
 * drawing under the mouse. The period and interval shortcuts follow one flow. They check
 * authorization first, then open a modeless dialog seeded from ActiveChartScreen. The dialog's
 * FormClosed handler writes the chosen values back and calls the matching update method only when
 * the result is OK. Other shortcuts forward to undo, redo, custom period or indicator dialogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.ChartControl.ContextMenu;
using TickerChartLive.Views.Dialogs.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Chart
{
    public partial class ChartLiveScreen : ChartScreen, IChartCustomIntervals
    {
        /// <summary>
        /// Clears every FlatContextMenuSubItem in the Y-axis scale dropdown, then checks each one
        /// whose Tag equals the chart's current scale. The check mark therefore follows the scale,
        /// and an item with a null Tag stays unchecked. Dropdown entries of other types are left
        /// untouched.
        /// </summary>
        private void HandleContextMenuYAxisScalesItemsState()
        {
            {
                var withBlock = _ContextMenuChart._MBI_YAxisScale;
                foreach (object item in withBlock.DropDownItems)
                {
                    if (item is FlatContextMenuSubItem)
                    {
                        var subItem = (FlatContextMenuSubItem)item;
                        subItem.Checked = false;

                        // The null test comes before the cast because unboxing a null Tag to the
                        // enum would throw.
                        if (subItem.Tag != null && (TickerChartLib.ScaleType)subItem.Tag == tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale)
                        {
                            subItem.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the price on the broker buy/sell item on every call but hides it and its separator
        /// first. They are shown again only when all four trading conditions hold. The four
        /// show/hide trading items use the theme's tick image as their check mark, or null when the
        /// related flag is off.
        /// </summary>
        private void HandleContextMenuTradingItemsState()
        {
            ChartContextMenuControl iTemContextMenu = _ContextMenuChart;

            iTemContextMenu.ContextMenuSymbol_BrokerBuyAndSell.Price = FormattedPrice;

            iTemContextMenu.ContextMenuSymbol_BrokerBuyAndSell.Visible = false;
            iTemContextMenu.ContextMenuSymbol_BrokerBuyAndSell_Separator.Visible = false;

            // Short-circuit evaluation means the broker is not queried when the symbol has no
            // company info or trading buttons are not authorized.
            if (MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol) != null && AuthorizationService.Instance.IsAuthorized(FeatureType.Trading_AllowTradingActionButtons) 
                && BrokersController.IsConnectedWithBroker() && BrokersController.IsCompanyIsAllowedToTrade(CompanySymbol))
            {
                // The symbol is assigned only on this branch, so a hidden item can keep the symbol
                // from an earlier call.
                iTemContextMenu.ContextMenuSymbol_BrokerBuyAndSell.Symbol = CompanySymbol;
                iTemContextMenu.ContextMenuSymbol_BrokerBuyAndSell.Visible = true;
                iTemContextMenu.ContextMenuSymbol_BrokerBuyAndSell_Separator.Visible = true;
            }

            bool showPositions = IsPositionsShown;
            // The same image goes to both the normal and hover states so the tick does not
            // disappear while the pointer is over the item.
            iTemContextMenu._MBI_AdvanceOptions_ShowHideTradingPositions.ItemImage = showPositions ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            iTemContextMenu._MBI_AdvanceOptions_ShowHideTradingPositions.ItemHoverImage = showPositions ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            bool showOrders = IsOrdersShown;
            iTemContextMenu._MBI_AdvanceOptions_ShowHideTradingOrders.ItemImage = showOrders ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            iTemContextMenu._MBI_AdvanceOptions_ShowHideTradingOrders.ItemHoverImage = showOrders ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            bool showTransactions = IsTransactionShown;
            iTemContextMenu._MBI_AdvanceOptions_ShowHideTradingTransactions.ItemImage = showTransactions ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            iTemContextMenu._MBI_AdvanceOptions_ShowHideTradingTransactions.ItemHoverImage = showTransactions ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            bool showSmartOrders = IsSmartOrdersOnChartShown;
            iTemContextMenu._MBI_AdvanceOptions_ShowHideSmartOrders.ItemImage = showSmartOrders ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            iTemContextMenu._MBI_AdvanceOptions_ShowHideSmartOrders.ItemHoverImage = showSmartOrders ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
        }

        /// <summary>
        /// Mirrors the toolbar's MagnetActive flag into the menu item's Checked state and picks the
        /// matching themed image. Active uses the very-strong magnet image, inactive the no-magnet
        /// one, and hover uses the same image so the item does not change look on hover.
        /// </summary>
        private void HandleContextMenuMagentItemsState()
        {
            _ContextMenuChart._MBI_TechnicalDrawings_Magnet.Checked = _TechnicalDrawingsToolbarControl.MagnetActive;
            if (_TechnicalDrawingsToolbarControl.MagnetActive)
            {
                _ContextMenuChart._MBI_TechnicalDrawings_Magnet.Image = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_VeryStrong;
                _ContextMenuChart._MBI_TechnicalDrawings_Magnet.ItemHoverImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_VeryStrong;
            }
            else
            {
                _ContextMenuChart._MBI_TechnicalDrawings_Magnet.Image = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_Without;
                _ContextMenuChart._MBI_TechnicalDrawings_Magnet.ItemHoverImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_Without;
            }
        }

        /// <summary>
        /// Chooses between the price alert and the drawing (trend) alert. The price alert text is a
        /// translated prefix followed by FormattedPrice. A hit test at the mouse position then
        /// decides the case: the trend alert replaces the price alert only when one non-overlapped
        /// drawing that allows alerts lies under the cursor.
        /// </summary>
        private void HandleContextMenuAlertItemsState()
        {
            {
                var withBlock = _ContextMenuChart;
                withBlock._MBI_Add_Alert.ItemText = TcTextTranslation.ArabizingFormText("Add Alert at Price ", 237) + FormattedPrice;

                // Control.MousePosition is in screen coordinates, so it is converted to
                // ChartWinControl1's client coordinates before the hit test uses it.
                Point mouseControlLocation = tickerChartControl.ChartWinControl1.PointToClient(Control.MousePosition);
                bool isOverlapped = false;
                var baseTechnicalDrawing = tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.GetObjectAt(mouseControlLocation.X, mouseControlLocation.Y, out isOverlapped);
                // Resets to the price-alert case first, clearing the Tag, so a drawing from an
                // earlier menu opening is not left attached to a hidden item.
                withBlock._MBI_Add_TrendAlert.Visible = false;
                withBlock._MBI_Add_TrendAlert.Tag = null;
                withBlock._MBI_Add_Alert.Visible = true;
                if (baseTechnicalDrawing != null && !isOverlapped && baseTechnicalDrawing.IsAllowedToHaveAlert)
                {
                    withBlock._MBI_Add_Alert.Visible = false;
                    withBlock._MBI_Add_TrendAlert.Visible = true;
                    // The Tag carries the hit drawing so the trend alert item knows which drawing
                    // the alert is for.
                    withBlock._MBI_Add_TrendAlert.Tag = baseTechnicalDrawing;
                    // This is an exact type comparison, so a subclass of clsAlertInfo does not
                    // count. The result selects translation text 287 instead of 286 for the item
                    // label.
                    bool isUserAlert = baseTechnicalDrawing.Tag != null && baseTechnicalDrawing.Tag.GetType() == typeof(clsAlertInfo);
                    string trendAlertText = AlertsService.GetTrendDrawingName(baseTechnicalDrawing.GetType().ToString(), baseTechnicalDrawing.InitMethod);
                    withBlock._MBI_Add_TrendAlert.ItemText = string.Format(TcTextTranslation.ArabizingFormText("Add {0} Alert", (isUserAlert ? 287 : 286)), trendAlertText);
                }
            }
        }

        private void HandleContextMenuTradingSessionItemState()
        {
            // Checked follows the chart's current session type, while Enabled comes from
            // IsExtendedSessionAllowed. An extended session that is no longer allowed therefore
            // shows as checked but disabled.
            _ContextMenuChart._MBI_AdvanceOptions_ExtendedTradingSession.Checked = tickerChartControl.ChartWinControl1.TradingSessionType == Common.SessionTradingHours.MarketTradingSessionType.Extended;
             _ContextMenuChart._MBI_AdvanceOptions_ExtendedTradingSession.Enabled = IsExtendedSessionAllowed();
        }

        /// <summary>
        /// Returns false for an index symbol, for a market where extended session is not
        /// authorized, or for a market whose trading sessions have no extended session. Otherwise
        /// it returns true. The market abbreviation taken from the symbol is used for both the
        /// authorization check and the market lookup.
        /// </summary>
        private bool IsExtendedSessionAllowed()
        {
            if (MarketsInfoService.Instance.IsIndex(CompanySymbol))
            {
                return false;
            }

            var marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol);
            if (! AuthorizationService.Instance.IsAuthorized(FeatureType.Chart_ExtendedSession, marketAbrv))
            {
                return false;
            }

            if (! MarketsInfoService.Instance.GetMarketInfoByAbrv(marketAbrv).TradingSessions.HasExtendedSession)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles removal of a custom interval. If the chart currently shows that interval and
        /// repeat, it reloads the data and relabels the interval toolbar. It then removes the first
        /// toolbar entry whose IntervalInfo tag equals the removed one.
        /// </summary>
        public void CustomIntervalIsRemoved(IntervalInfo intervalInfo)
        {
            if (CompanyInterval.Equals(intervalInfo.Interval) && (CompanyIntervalRepeat == intervalInfo.IntervalRepeat))
            {
                UpdateChartData();
                Toolbar_Interval.ItemText = IntervalPeriodMapper.MapIntervalToText(CompanyInterval, CompanyIntervalRepeat);
            }

            foreach (var item in Toolbar_Interval.MenuItems)
            {
                // An exact type match is used, so plain interval entries and subclasses are
                // skipped and never cast.
                if (item.GetType() == typeof(FlatToolBarItemWithRemoveOption))
                {
                    var flatToolBarItemWithRemoveOption = (FlatToolBarItemWithRemoveOption)item;
                    if (((IntervalInfo)(flatToolBarItemWithRemoveOption).Tag).Equals(intervalInfo))
                    {
                        Toolbar_Interval.MenuItems.Remove(flatToolBarItemWithRemoveOption);
                        // Leaving the loop right after Remove is required, because continuing a
                        // foreach over a collection that was just changed would throw on the next
                        // step.
                        break;
                    }
                }
            }
        }

        public override bool ShowChartCenterScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Opens this chart in a new chart center tab. The tab is created from the symbol,
        /// interval, repeat and period (with custom start and end dates) of the CloneProperties
        /// result. The full property set is then assigned to the returned screen, so settings
        /// beyond those tab parameters also carry over.
        /// </summary>
        public override void ViewInChartCenterScreen()
        {
            var properties = (clsChartProperties)clsPropertiesReadWrite.CloneProperties(base.GetProperties());
            ChartCenterScreen chartCenter = ChartCenterScreen.GetInstance(true);
            NewChartCenterTabParams tabParams = new NewChartCenterTabParams(properties.Symbol, properties.Interval, properties.IntervalRepeat, new PeriodInfo(properties.Period, properties.CustomPeriodStartDate, properties.CustomPeriodEndDate));
            ChartScreen chartScreen = chartCenter.ShowChartInNewTab(tabParams);
            chartScreen.Properties = properties;
        }

        public void Receive_Ctrl_Z_Shortcut()
        {
            PostUndo();
        }

        public void Receive_Ctrl_Y_Shortcut()
        {
            PostRedo();
        }

        /// <summary>
        /// Shows the unauthorized message with its reason and stops when period changes are not
        /// allowed. Otherwise it opens the period dialog modeless, owned by this screen, and
        /// applies the result in SelectChartPeriodDialog_FormClosed.
        /// </summary>
        public void Receive_OemPeriod_Shortcut()
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Chart_ChangePeriodControl, out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Chart_ChangePeriodControl, TcAppSharedMethods.MainForm, unAuthorizedFeatureReason);
                return;
            }

            SelectChartPeriodDialog f = new SelectChartPeriodDialog(ActiveChartScreen.PeriodInfo, ActiveChartScreen.CompanyInterval, ActiveChartScreen.CompanyIntervalRepeat);
            f.FormClosed += SelectChartPeriodDialog_FormClosed;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Show(this);
        }

        /// <summary>
        /// Follows the same gate-then-dialog flow as the period shortcut. The interval dialog is
        /// obtained through SelectChartIntervalDialog.Instance, and its result is applied in
        /// SelectChartIntervalDialog_Closed.
        /// </summary>
        public void Receive_Oemcomma_Shortcut()
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Chart_ChangeIntrevalControl, out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Chart_ChangeIntrevalControl, TcAppSharedMethods.MainForm, unAuthorizedFeatureReason);
                return;
            }
            SelectChartIntervalDialog f = SelectChartIntervalDialog.Instance(ActiveChartScreen.CompanyInterval, ActiveChartScreen.CompanyIntervalRepeat);
            f.FormClosed += SelectChartIntervalDialog_Closed;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Show(this);
        }

        /// <summary>
        /// Any result other than OK discards the choice. PeriodInfo is set before
        /// HandleUpdatingChartPeriod so the update sees the new period.
        /// </summary>
        private void SelectChartPeriodDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            SelectChartPeriodDialog chartPeriodDialog = (SelectChartPeriodDialog)sender;
            if (!(chartPeriodDialog.DialogResult == DialogResult.OK)) { return; }
            PeriodInfo = chartPeriodDialog.ChartPeriodInfo;
            HandleUpdatingChartPeriod();
        }

        /// <summary>
        /// Stores the chosen interval and repeat before anything else. If that pair is not among
        /// the available intervals, it is registered as a custom interval before
        /// HandleIntervalChanged runs. For example, a repeat count the list lacks becomes a new
        /// custom entry.
        /// </summary>
        private void SelectChartIntervalDialog_Closed(object sender, FormClosedEventArgs formClosedEventArgs)
        {
            SelectChartIntervalDialog chartIntervaldDialog = (SelectChartIntervalDialog)sender;
            if (!(chartIntervaldDialog.DialogResult == DialogResult.OK)) { return; }
            CompanyInterval = chartIntervaldDialog.Interval;
            CompanyIntervalRepeat = chartIntervaldDialog.IntervalRepeat;

            if (!ChartIntervalsService.Instance.IsCurrentIntervalAvailable(CompanyInterval, CompanyIntervalRepeat))
            {
                ChartIntervalsService.Instance.AddCustomInterval(CompanyInterval, CompanyIntervalRepeat);
            }

            HandleIntervalChanged();
        }

        public void Receive_Alt_G_Shortcut()
        {
            // Reuses the custom period menu handler, passing this screen as the sender and empty
            // event args.
            MBI_CustomPeriod_Click(this, new EventArgs());
        }

        public void Receive_OemQuestion_Shortcut()
        {
            ShowIndicatorsDialog(ChartIndicatorCategory.Favourite);
        }

        public void Oem5_Pressed()
        {
            ShowIndicatorsDialog(ChartTechnicalIndicatorCategory.MovingAverages);
        }
    }

}
