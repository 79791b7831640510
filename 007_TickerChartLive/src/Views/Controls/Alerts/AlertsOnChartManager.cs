/*
 * Draws alert price lines on one chart screen and lets the user hover, drag, right-click and
 * double-click them. The constructor subscribes to the chart control's paint, mouse, data-binding
 * and indicator events. BuildAlerts turns the alerts service's alerts for this symbol into one
 * marker per matching chart area, and Render paints them over the chart bitmap. The mouse handlers
 * share a set of fields: MouseDown selects a line and enters designing mode, MouseMove hovers or
 * moves the line and snaps its price, and MouseUp reports the new price through AlertChanged.
 * Context-menu and double-click actions are passed on to subscribers through the public events,
 * and Dispose detaches the chart and screen handlers the constructor added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ChartControl4;
using Common;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Dialogs.Trading;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using TickerChartLib;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Alerts
{
    /// <summary>
    /// One instance belongs to one ChartScreen and holds handlers on its chart control, so Dispose
    /// has to be called before the screen is dropped or rebound, or the old markers keep painting
    /// and hit-testing.
    /// </summary>
    public class AlertsOnChartManager
    {

        #region Contructors

        public AlertsOnChartManager(ChartScreen chartScreen)
        {
            //Initialize color palette
            _toolTipForeColor = Main.CurrentTheme.AlertOnChart_ToolTip_ForeColor;
            _toolTipBackColor = Main.CurrentTheme.AlertOnChart_ToolTip_BackColor;
            _toolTipBorderColor = Main.CurrentTheme.AlertOnChart_ToolTip_BorderColor;
            _chartStrings = string.Empty;
            _alertOnChart = new List<AlertOnChartControl>();
            _mouseLocationForSelectedLine = Point.Empty;

            //Initialize required semi static members
            _chartScreen = chartScreen;
            // The chart control is cached because every later subscription, hit test, price
            // conversion and redraw goes through it.
            _chartControl = chartScreen.tickerChartControl;
            //Events Handlers
            _chartControl.ChartWinControl1.ExtraPaint += ChartWinControl1_NativePaint;
            _chartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _chartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _chartControl.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
            _chartControl.ChartWinControl1.MouseLeave += ChartWinControl1_MouseLeave;
            _chartControl.ChartWinControl1.MouseDoubleClick += ChartWinControl1_MouseDoubleClick;
            _chartControl.ChartWinControl1.AfterBindData += ChartWinControl1_AfterBindData;
            _chartScreen.AlertsOnChartPropertiesChangedEvent += AlertsOnChartScreenPropertiesChanged;
            // The hit-info hook lets the chart report alert lines as in-place hits, which the
            // mouse handlers require before they act.
            _chartControl.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;
            _chartControl.TickerChartControl_Indicators.IndicatorAdded += IndicatorAdd;
            _chartControl.TickerChartControl_Indicators.IndicatorRemoved += IndicatorRemoved;
            _chartScreen.AfterUpdateData += ChartScreenOnAfterUpdateData;

            //Create ContextMenu
            BuildContextMenu();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Sets the hit type to Inplace when the point lies on an alert line or smart-order image,
        /// so that MouseMove, MouseDown and MouseDoubleClick, which check for Inplace, go on to
        /// handle it. Because &amp;&amp; binds tighter than ||, replay mode returns no matter what
        /// is selected, while designing mode returns only when no alert is being dragged.
        /// </summary>
        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            if (_chartControl.ChartWinControl1.Designing && _selectedAlertOnChart == null ||
                _chartControl.ChartWinControl1.InReplayingMode)
            {
                return;
            }

            float lineY;
            int lineIndex;
            bool isMouseOverImageRect;
            // Only whether a marker is found matters here; the line Y, line index and image flag
            // that come back are thrown away.
            if (GetObjectAt(new Point((int)e.HitInfo.X, (int)e.HitInfo.Y), out lineY, out lineIndex,out isMouseOverImageRect) != null)
            {
                e.HitInfo.HitType = FormulaHitType.Inplace;
            }
        }

        /// <summary>
        /// Detaches every handler the constructor subscribed and clears the markers. The redraw
        /// after that paints a chart with no alert lines.
        /// </summary>
        public void Dispose()
        {
            _chartControl.ChartWinControl1.ExtraPaint -= ChartWinControl1_NativePaint;
            _chartControl.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _chartControl.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _chartControl.ChartWinControl1.MouseDown -= ChartWinControl1_MouseDown;
            _chartControl.ChartWinControl1.MouseLeave -= ChartWinControl1_MouseLeave;
            _chartControl.ChartWinControl1.MouseDoubleClick -= ChartWinControl1_MouseDoubleClick;
            _chartControl.ChartWinControl1.AfterBindData -= ChartWinControl1_AfterBindData;
            _chartScreen.AlertsOnChartPropertiesChangedEvent -= AlertsOnChartScreenPropertiesChanged;
            _chartControl.ChartWinControl1.Chart.GetHitInfoEvent -= ChartOnGetHitInfoEvent;
            _chartControl.TickerChartControl_Indicators.IndicatorAdded -= IndicatorAdd;
            _chartControl.TickerChartControl_Indicators.IndicatorRemoved -= IndicatorRemoved;            
            _chartScreen.AfterUpdateData -= ChartScreenOnAfterUpdateData;
            _alertOnChart.Clear();
            _chartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// Sends the change through the AfterBindData check, so the rebuild happens only if the
        /// joined area strings differ from the last build. The null event args are not read by that
        /// handler.
        /// </summary>
        private void IndicatorAdd(object sender, FormulaArea indicatorArea)
        {
            ChartWinControl1_AfterBindData(sender, null);
        }

        private void IndicatorRemoved(object sender)
        {
            ChartWinControl1_AfterBindData(sender, null);
        }

        /// <summary>
        /// Does nothing unless the AlertsOnChart feature is authorized. The flag chooses between
        /// refreshing every chart manager through the service and refreshing only the screen that
        /// raised the event.
        /// </summary>
        private void AlertsOnChartScreenPropertiesChanged(ChartScreen chartScreen,
            bool isApplyToAllChart)
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsOnChart))
            {
                if (isApplyToAllChart)
                {
                    AlertsService.Instance.RefreshChartManagers();
                }
                else
                {
                    AlertsService.Instance.RefreshAlertsOnChart(chartScreen);
                }
            }
        }

        /// <summary>
        /// Rebuilds on every data update, without the area-signature check that AfterBindData uses.
        /// </summary>
        private void ChartScreenOnAfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildAlerts();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the marker list from scratch. It clears first, so each early return (no symbol,
        /// alerts hidden, not authorized) leaves the chart with no markers, and the finally block
        /// repaints in every case, including an exception. Only alerts with exactly one symbol that
        /// equals the chart's symbol, and that the service says can be shown, get markers.
        /// </summary>
        private void BuildAlerts()
        {
            try
            {
                _alertOnChart.Clear();

                if (string.IsNullOrEmpty(_chartControl.CompanySymbol))
                    return;

                if (!_chartScreen.IsAlertOnChartShown)
                    return;

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsOnChart))
                    return;

                // The comma-joined area strings act as a layout signature that AfterBindData
                // compares against. It is stored only after the three guards pass, so while the
                // alerts are hidden or unauthorized the old signature stays in place.
                _chartStrings = string.Join(",", _chartControl.ChartWinControl1.Chart.AreaToStrings());
                foreach (var alert in AlertsService.Instance.Alerts.GetChartSupportedTechnicalAlerts(_chartScreen.WindowGUID))
                {
                    // For example, an alert with symbols {A, B} or with no symbols is skipped, and
                    // so is one whose single symbol differs from the chart's symbol.
                    if (alert.Symbols.Length <= 0 || alert.Symbols.Length > 1 || alert.Symbols[0] != _chartControl.CompanySymbol)
                        continue;
                    var equation = (TechnicalAlertEquation)alert.EquationDescriptionInfo;
                    List<double> tags;
                    // The tags list returned here becomes the marker's AlertPrices. MouseMove
                    // writes dragged prices into that list by line index.
                    if (!AlertsService.Instance.CanShowAlertOnChart(alert, out tags))
                        continue;

                    //Find indicators
                    List<string> indicators = AlertsService.GetAlertIndicatorsForChart(alert);


                    // An alert with no indicators is drawn on the main price area.
                    if (indicators.Count == 0)
                    {
                        //Get Main Area
                        AlertOnChartControl alertOnChart = CreateAlertOnChart(alert, _chartControl.ChartWinControl1.Chart.MainArea.AreaID, tags, _toolTipForeColor, _toolTipBackColor, _toolTipBorderColor, Main.CurrentTheme.XXSmallFont.NonResizableFont);
                        _alertOnChart.Add(alertOnChart);
                    }
                    else if (indicators.Count >= 1)
                    {
                        //Only the first indicator is shown
                        foreach (FormulaArea area in _chartControl.ChartWinControl1.Chart.Areas)
                        {
                            foreach (FormulaBase formula in area.Formulas)
                            {
                                // The name is upper-cased before the prefix test, and only "TCI "
                                // with a trailing space is removed. For example, "Tci RSI" becomes
                                // "TCI RSI" and then "RSI", while "TCIRSI" keeps its prefix.
                                string formulaName = formula.CreateName.ToUpper();
                                if (formulaName.StartsWith("TCI"))
                                {
                                    //Support naming from product 3.x
                                    formulaName = formulaName.Replace("TCI ", "");
                                }

                                // The comparison ignores case, so the indicator names from the
                                // service do not need to be upper-case.
                                if (formulaName.Equals(indicators[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    //Get current area
                                    AlertOnChartControl alertOnChart = CreateAlertOnChart(alert, area.AreaID, tags, _toolTipForeColor, _toolTipBackColor, _toolTipBorderColor, Main.CurrentTheme.XXSmallFont.NonResizableFont);
                                    _alertOnChart.Add(alertOnChart);
                                }
                            }
                        }
                    }


                }
            }
            finally
            {
                // The redraw sits in finally so that even an early return repaints the chart and
                // erases markers from the previous build.
                _chartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Creates one marker tied back to this manager and the chart control, copies in the alert,
        /// area, prices and tooltip styling, and chooses the tooltip text. When a smart order is
        /// linked, the text adds the order's side and quantity in parentheses after the alert
        /// message and HaveSmartOrder is set.
        /// </summary>
        private AlertOnChartControl CreateAlertOnChart(clsAlertInfo tag, string areaID, List<double> prices, Color toolTipForeColor, Color toolTipBackColor, Color toolTipBorderColor, Font toolTipFont)
        {
            AlertOnChartControl alertOnChart = new AlertOnChartControl(this, _chartControl);
            alertOnChart.AlertInfo = tag;
            alertOnChart.AreaID = areaID;
            alertOnChart.AlertPrices = prices;
            alertOnChart.ToolTipForeColor = toolTipForeColor;
            alertOnChart.ToolTipBackColor = toolTipBackColor;
            alertOnChart.ToolTipBorderColor = toolTipBorderColor;
            alertOnChart.ToolTipFont = toolTipFont;
            //Check if alert have been done
            var smartOrder = SmartOrdersService.Instance.GetSmartOrderByAlertId(tag.ID);
            // For example, an alert that is achieved and not expired gives !(true && true), which
            // is false, so the plain message is used even when a smart order exists. An alert that
            // is achieved and expired gives !(true && false), which is true, so the smart-order
            // text is used.
            if (!(tag.IsAchived && !tag.IsExpired) && smartOrder != null)
            {
                alertOnChart.HaveSmartOrder = true;
                // The inner format joins the translated side and the quantity. The outer format
                // places that text in parentheses after the alert message.
                var series = String.Format(TcTextTranslation.ArabizingFormText("{0} {1}", 19), SmartOrdersService.TranslateSmartOrderSide(smartOrder.OrderSide),smartOrder.Quantity);
                alertOnChart.ToolTipText = String.Format(TcTextTranslation.ArabizingFormText("{0} ({1})", 187), tag.Message, series);
            }
            else
            {
                alertOnChart.ToolTipText = String.Format(TcTextTranslation.ArabizingFormText("{0}", 172), tag.Message);
            }
            return alertOnChart;
        }

        /// <summary>
        /// Flags every marker with this alert ID, which can be several when the alert matched
        /// several areas. MouseDown will not start a drag on a flagged marker, and a double-click
        /// on its line does nothing. No redraw is requested here.
        /// </summary>
        public void SetAlertOnChartInDeletingState(string alertId)
        {
            foreach (AlertOnChartControl alertOnChart in _alertOnChart)
            {
                if (alertOnChart.AlertInfo.ID != alertId) continue;
                alertOnChart.InDeletingState = true;
            }
        }

        /// <summary>
        /// Handles three cases. When nothing is dragged and the chart reports no in-place hit,
        /// hover is cleared and a redraw is made only if something had been hovered. During a drag,
        /// the pointer Y becomes the selected line's price. Otherwise, the IsMouseHover flag is
        /// updated on each marker whose hover state changed.
        /// </summary>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            bool needRedraw = false;
            if (_chartControl.ChartWinControl1.Designing && _selectedAlertOnChart == null)
            {
                return;
            }

            // While the chart itself is dragging, alert hover and movement are suspended.
            if (_chartControl.ChartWinControl1.IsDragging)
            {
                return;
            }

            if (_selectedAlertOnChart == null && _chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Inplace)
            {
                // needRedraw is worked out before ResetCurrentState, because the reset sets
                // _mouseHoveredAlert to null.
                needRedraw = _mouseHoveredAlert != null;
                ResetCurrentState();
                if (needRedraw)
                {
                    _chartControl.ChartWinControl1.NeedRedraw();
                }
                return;
            }

            // The previous hover and line Y are kept to detect a change after the new hit test.
            AlertOnChartControl oldHoverAlert = _mouseHoveredAlert;
            float oldLineY = _mouseLocationLineY;
            _mouseHoveredAlert = null;
            _mouseLocationLineY = float.NaN;
            _lineIndex = -1;
            _isMouseOverTraderImage = false;

            //Get Hover alert
            _mouseHoveredAlert = GetObjectAt(e.Location, out _mouseLocationLineY, out _lineIndex, out _isMouseOverTraderImage);
           
            // The latch is set when the pointer, with no button pressed, rests on a marker. It is
            // cleared, with a forced redraw, when the hovered marker or its line Y changes.
            if (e.Button == MouseButtons.None && _mouseHoveredAlert != null && !_isClickNumberOne)
            {
                _isClickNumberOne = true;
            }
            
            if (_mouseHoveredAlert == null || oldHoverAlert != _mouseHoveredAlert
                || _mouseLocationLineY == float.NaN ||  oldLineY != _mouseLocationLineY)
            {
                if (_isClickNumberOne)
                {
                    _isClickNumberOne = false;
                    needRedraw = true;
                }
            }

            if (_selectedAlertOnChart != null)
            {
                // If the connection drops in the middle of a drag, the drag is abandoned: a
                // message is shown, the selection is dropped and designing mode is switched off.
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection Fail.", 0), "", TcTextTranslation.ArabizingFormText("Network is currently disconnected. Please check your internet connection.", 171)), _chartScreen, false);
                    _selectedAlertOnChart = null;
                    _chartControl.ChartWinControl1.Designing = false;
                    ResetCurrentState();
                }
                else if (_selectedAlertOnChart.Area == null)
                {
                    _selectedAlertOnChart = null;
                }
                else
                {
                    // Dragging mode starts only once the pointer has left its MouseDown position,
                    // so a click without movement is not treated as a drag.
                    if (_mouseLocationForSelectedLine != e.Location)
                    {
                        _selectedAlertOnChart.InDraggingMode = true;
                    }

                    // MouseYLocationToRect is the offset between the click and the line, recorded
                    // at MouseDown, so the line keeps its distance from the pointer. For example,
                    // clicking 2 px below a line at Y=100 gives an offset of 2, so a pointer at
                    // Y=150 puts the line at Y=148.
                    float linePosY = e.Y - _selectedAlertOnChart.MouseYLocationToRect;
                    double price;
                    price = _selectedAlertOnChart.Area.AxisY.GetValueFromY(linePosY);
                    if (_selectedAlertOnChart.Area == _chartControl.ChartWinControl1.Chart.MainArea)
                    {
                        // Only the main price area snaps to the market tick size, while indicator
                        // areas keep the raw axis value. For example, with tick 0.05, a price of
                        // 10.12 has a remainder of 0.02, which is below 0.025, so it becomes
                        // 10.10. A price of 10.14 has a remainder of 0.04, so it becomes 10.15.
                        double tickSize = MarketTickSize.Instance.GetTickSize(GetMarketAbrv(), price);
                        double modTickSize;
                        modTickSize = price % tickSize;
                        //round to the nearest tick 
                        if (modTickSize < tickSize / 2)
                            price = price - modTickSize;
                        else
                            price = price + (tickSize - modTickSize);
                    }

                    // The axis value is multiplied by the area's MultiplyFactor before it is
                    // stored. It goes in at the line index that MouseDown chose, and Draw and
                    // MouseUp later read it from there.
                    _selectedAlertOnChart.AlertPrices[_selectedAlertOnChart.HoverLineIndex] = price * _selectedAlertOnChart.Area.AxisY.MultiplyFactor;
                }
                needRedraw = true;
            }
            else
            {
                // Only markers whose hover state actually changes are updated and cause a redraw.
                // A newly hovered marker records the pointer location and line index, and a marker
                // that loses hover is reset to Point.Empty and -1.
                foreach (AlertOnChartControl alertOnChart in _alertOnChart)
                {
                    bool isMouseHover = alertOnChart == _mouseHoveredAlert;
                    if (alertOnChart.IsMouseHover == isMouseHover)
                        continue;
                    alertOnChart.IsMouseHover = isMouseHover;
                    if (alertOnChart.IsMouseHover)
                    {
                        alertOnChart.MouseLocation = e.Location;
                        alertOnChart.HoverLineIndex = _lineIndex;
                    }
                    else
                    {
                        alertOnChart.MouseLocation = Point.Empty;
                        alertOnChart.HoverLineIndex = -1;
                    }
                    needRedraw = true;
                }
            }

            if (needRedraw)
                _chartControl.ChartWinControl1.NeedRedraw();
        }

        private AlertOnChartControl GetObjectAt(Point location, out float lineY, out int lineIndex,out bool isMouseOverImageRect)
        {
            isMouseOverImageRect = false;
            for (int alertIterator = _alertOnChart.Count - 1; alertIterator >= 0; alertIterator--)
            {
                var currentAlert = _alertOnChart[alertIterator];
                for (int lineIterator = 0; lineIterator < currentAlert.LinesY.Count; lineIterator ++)
                {
                    // The image test sits inside the line loop, so a marker with no lines is never
                    // tested for its image, and its hit always reports the first line.
                    if (!currentAlert.SmartOrderImageRect.IsEmpty && currentAlert.SmartOrderImageRect.Contains(location))
                    {
                        isMouseOverImageRect = true;
                        lineY = currentAlert.LinesY[lineIterator];
                        lineIndex = lineIterator;
                        return currentAlert;
                    }

                    if (Math.Abs(currentAlert.LinesY[lineIterator] - location.Y) < 3f)
                    {
                        if (AlertsOnChartProperties.ExtendLine ||
                            location.X <= currentAlert.Area.Canvas.ClipRect.Width &&
                            location.X >= currentAlert.Area.Canvas.ClipRect.Width - 12)
                        {
                            lineY = currentAlert.LinesY[lineIterator];
                            lineIndex = lineIterator;
                            return currentAlert;
                        }
                    }
                }
            }

            // On a miss the outputs get the same NaN and -1 values that ResetCurrentState uses.
            lineY = float.NaN;
            lineIndex = -1;
            return null;
        }

        /// <summary>
        /// Finishes an interaction. After a drag, designing mode ends, and the new price is either
        /// reported through AlertOnChartChanged or the markers are rebuilt when the line did not
        /// move. After a right-click, the context menu opens over the hit marker. Both paths then
        /// reset the shared state and replay MouseMove so hover matches the pointer again.
        /// </summary>
        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            //Exit clause when designing.
            if (_chartControl.ChartWinControl1.Designing && _selectedAlertOnChart == null)
            { 
                return;
            }
            //When user moving an alert
            if (_selectedAlertOnChart != null)
            {
                _chartControl.ChartWinControl1.Designing = false;

                //If user want to re-render the chart.
                if (_selectedAlertOnChart.Area == null)
                {
                    _selectedAlertOnChart = null;
                    BuildAlerts();
                    return;
                }
                var alert = _selectedAlertOnChart.AlertInfo;
                // The dragged price, which already includes the axis MultiplyFactor, is rounded
                // for the symbol's market before it is reported.
                double newPrice = alert.Symbols[0].RoundAccordingToMarket(_selectedAlertOnChart.AlertPrices[_selectedAlertOnChart.HoverLineIndex]);
                //Add 1 because the first price are always the "lavel" price.
                int priceIndex = _selectedAlertOnChart.HoverLineIndex + 1;
                var tag = (TechnicalAlertEquation)alert.EquationDescriptionInfo;
                // The stored parameter value is taken as the original price. Its Y position is
                // compared with where the line was released to decide whether the drag changed
                // anything.
                var oldPrice = (double)tag.FunctionParameters[priceIndex].IndicatorValue;
                float mouseLocationY = _selectedAlertOnChart.Area.AxisY.CalcY(oldPrice);
                // Any difference at all between the release line Y and the old price's Y counts as
                // a change. When they match, BuildAlerts throws away the temporary value written
                // during the drag.
                if (Math.Abs(e.Y - _selectedAlertOnChart.MouseYLocationToRect - mouseLocationY) > 0)
                {
                    if (AlertOnChartChanged != null)
                    {
                        AlertOnChartChanged(_chartScreen, alert, newPrice, priceIndex);
                        _chartControl.ApplyCurrentCursor(ChartCursor.Default);
                    }
                }
                else
                {
                    BuildAlerts();
                }
            }
            //When the mouse is right clicked
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                float lineY;
                int lineIndex;
                bool isMouseOverImageRect;
                var alertOnChart = GetObjectAt(e.Location, out lineY, out lineIndex, out isMouseOverImageRect);
                // The point is converted from the chart control's coordinates through screen
                // coordinates to the chart screen's client coordinates, because the menu is shown
                // relative to the chart screen.
                Point location = _chartScreen.PointToClient(_chartControl.PointToScreen(e.Location));
                // The menu's Opening check and its click handlers act on _mouseHoveredAlert, so it
                // is set to the right-clicked marker before the menu is shown.
                _mouseHoveredAlert = alertOnChart;
                if (alertOnChart != null)
                {
                    ShowContextMenu(location);

                }
            }
            ResetCurrentState();
            // Passing the same mouse args to MouseMove recomputes hover and redraws right after
            // the reset.
            ChartWinControl1_MouseMove(null, e);
        }

        #region Builders

        /// <summary>
        /// Builds the menu with Pause, Edit and Delete items that are always shown, followed by
        /// smart-order items and the Smart Orders centre item, which Opening shows or hides for
        /// each alert.
        /// </summary>
        private void BuildContextMenu()
        {
            _contextMenu = new InternalFlatContextMenu();
            _contextMenu.Opening += ContextMenuOnOpening;
            _contextMenu.Closing += ContextMenuOnClosing;

            _menuItemPause = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Pause", 123), Main.CurrentTheme.AlertPausedIcon, null, ContextMenu_Pause_Click);
            _menuItemEdit = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Alert", 121), Main.CurrentTheme.AlertsCenter_Small_Edit, null, ContextMenu_Edit_Click);
            _menuItemDelete = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete Alert", 122), Main.CurrentTheme.AlertsCenter_Small_Delete, null, ContextMenu_Delete_Click);

            _menuItemSeparator1 = _contextMenu.AddSeparator();

            _menuItemAddSmartOrder = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Add Smart Order", 12), Main.CurrentTheme.AlertsCenter_Add, null, ContextMenu_AddSmartOrder_Click);
            _menuItemEditSmartOrder = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Smart Order", 20), Main.CurrentTheme.AlertsCenter_Small_Edit, null, ContextMenu_EditSmartOrder_Click);
            _menuItemDeleteSmartOrder = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete Smart Order", 21), Main.CurrentTheme.AlertsCenter_Small_Delete, null, ContextMenu_DeleteSmartOrder_Click);

            _menuItemSeparator2 = _contextMenu.AddSeparator();

            _menuItemSmartOrdersCenter = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Smart Orders", 0), Main.CurrentTheme.SmartOrder_16, null, ContextMenu_SmartOrdersCenter_Click);

        }

        /// <summary>
        /// Clears the flag on the marker that Opening set, so it no longer draws as having its menu
        /// open.
        /// </summary>
        private void ContextMenuOnClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (_mouseHoveredAlert != null)
            {
                _mouseHoveredAlert.IsContextMenuShown = false;
            }
        }

        /// <summary>
        /// Cancels the menu when no marker is hovered. Otherwise it hides every smart-order item
        /// and then shows some of them again. None are shown when the alert may not have a smart
        /// order or is achieved, expired or paused. Add is shown when no order exists, Edit and
        /// Delete when one does, and the Smart Orders centre item and separators in both of those
        /// cases.
        /// </summary>
        private void ContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            if (_mouseHoveredAlert == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }
            _mouseHoveredAlert.IsContextMenuShown = true;
            var smartOrder = SmartOrdersService.Instance.GetSmartOrderByAlertId(_mouseHoveredAlert.AlertInfo.ID);

            _menuItemSeparator1.Visible = false;
            _menuItemAddSmartOrder.Visible = false;
            _menuItemEditSmartOrder.Visible = false;
            _menuItemDeleteSmartOrder.Visible = false;
            _menuItemSeparator2.Visible = false;
            _menuItemSmartOrdersCenter.Visible = false;

            if (!SmartOrdersService.Instance.IsAlertAllowedToHaveSmartOrder(_mouseHoveredAlert.AlertInfo))
                return;
            if (_mouseHoveredAlert.AlertInfo.IsAchived ||
                _mouseHoveredAlert.AlertInfo.IsExpired ||
                _mouseHoveredAlert.AlertInfo.IsPaused)
                return;

            if (smartOrder == null)
            {
                _menuItemSeparator1.Visible = true;
                _menuItemAddSmartOrder.Visible = true;
                _menuItemSeparator2.Visible = true;
                _menuItemSmartOrdersCenter.Visible = true;
            }
            else
            {
                _menuItemSeparator1.Visible = true;
                _menuItemEditSmartOrder.Visible = true;
                _menuItemDeleteSmartOrder.Visible = true;
                _menuItemSeparator2.Visible = true;
                _menuItemSmartOrdersCenter.Visible = true;
            }
        }

        #endregion

        #region Context Menu Events

        /// <summary>
        /// Pause, Edit and Delete do no work here. Each one passes the screen and the hovered alert
        /// to its subscribers and does nothing when no one is subscribed.
        /// </summary>
        private void ContextMenu_Pause_Click(object sender, EventArgs e)
        {
            if (_mouseHoveredAlert == null) return;
            if (AlertOnChartPause != null)
            {
                AlertOnChartPause(_chartScreen, _mouseHoveredAlert.AlertInfo);
            }
        }

        private void ContextMenu_Edit_Click(object sender, EventArgs e)
        {
            if (_mouseHoveredAlert == null) return;
            if (AlertOnChartEdit != null)
            {
                AlertOnChartEdit(_chartScreen, _mouseHoveredAlert.AlertInfo);
            }
        }

        private void ContextMenu_Delete_Click(object sender, EventArgs e)
        {
            if (_mouseHoveredAlert == null) return;
            if (AlertOnChartDelete != null)
            {
                AlertOnChartDelete(_chartScreen, _mouseHoveredAlert.AlertInfo);
            }
        }

        /// <summary>
        /// Checks, in this order, smart-order authorization for the trader's market, the
        /// connection, that a marker is still hovered, that the alert still exists in the service,
        /// and login. The alert is looked up by ID, and that looked-up object is what goes to the
        /// smart-order screen.
        /// </summary>
        private void ContextMenu_AddSmartOrder_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reasonOut;
            if (! AuthorizationService.Instance.IsAuthorized(FeatureType.Trading_SmartOrders,BrokersController.TraderAuthorizedMarketAbrv,out reasonOut))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Trading_SmartOrders, _chartScreen, reasonOut,BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }


            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection Fail.", 0), "", TcTextTranslation.ArabizingFormText("Please check you internet connection.", 52)), _chartScreen, false);
                return;
            }
            if (_mouseHoveredAlert == null) return;
    
            string alertId = _mouseHoveredAlert.AlertInfo.ID;
            if (alertId == null) return;
            var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(alertId);
            if (alertInfo == null) return;
            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Not Logged In", 0), "", TcTextTranslation.ArabizingFormText("Please log in to the trading service to manage smart orders.", 11)), _chartScreen, false);
                return;
            }
            BrokersController.OpenSmartOrderScreen(_chartScreen, alertInfo);
        }

        /// <summary>
        /// Follows the same path as Add, except that it checks the AlertsOnChart and smart-order
        /// edit permissions without a market argument. It then opens the same smart-order screen
        /// for the alert.
        /// </summary>
        private void ContextMenu_EditSmartOrder_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reasonOut;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsOnChart, out reasonOut))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AlertsOnChart, _chartScreen, reasonOut);
                return;
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading_SmartOrders_Edit, out reasonOut))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Trading_SmartOrders_Edit, _chartScreen, reasonOut);
                return;
            }


            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection Fail.", 0), "", TcTextTranslation.ArabizingFormText("Please check you internet connection.", 52)), _chartScreen, false);
                return;
            }
            if (_mouseHoveredAlert == null) return;
            
            string alertId = _mouseHoveredAlert.AlertInfo.ID;
            if (alertId == null) return;
            var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(alertId);
            if (alertInfo == null) return;

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Not Logged In", 0), "", TcTextTranslation.ArabizingFormText("Please log in to the trading service to manage smart orders.", 11)), _chartScreen, false);
                return;
            }

            BrokersController.OpenSmartOrderScreen(_chartScreen, alertInfo);
        }

        /// <summary>
        /// Runs the same checks as Edit, but with the delete permission. It also needs a smart
        /// order to be linked to the alert, and it deletes that order by its ID only if the user
        /// answers Yes to the confirmation.
        /// </summary>
        private void ContextMenu_DeleteSmartOrder_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reasonOut;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsOnChart, out reasonOut))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AlertsOnChart, _chartScreen, reasonOut);
                return;
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading_SmartOrders_Delete, out reasonOut))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Trading_SmartOrders_Delete, _chartScreen, reasonOut);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection Fail.", 0), "", TcTextTranslation.ArabizingFormText("Please check you internet connection.", 52)), _chartScreen, false);
                return;
            }
            if (_mouseHoveredAlert == null) return;

            string alertId = _mouseHoveredAlert.AlertInfo.ID;
            if (alertId == null) return;
            var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(alertId);
            if (alertInfo == null) return;
            var headSmartOrder = SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID);
            if (headSmartOrder == null) return;

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Not Logged In", 0), "", TcTextTranslation.ArabizingFormText("Please log in to the trading service to manage smart orders.", 11)), _chartScreen, false);
                return;
            }
            var result =  MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Question",0), "", TcTextTranslation.ArabizingFormText("Are you sure you want to delete the attached Smart Order?", 180)), _chartScreen, false);
            if (result == DialogResult.Yes)
                SmartOrdersService.Instance.DeleteSmartOrder(headSmartOrder.ID);

        }

        /// <summary>
        /// Opens the smart orders centre as a modal dialog owned by the chart screen.
        /// </summary>
        private void ContextMenu_SmartOrdersCenter_Click(object sender, EventArgs e)
        {
            new BrokerSmartOrdersCenterDialog().ShowDialog(_chartScreen);
        }

        #endregion
 

        /// <summary>
        /// The menu size is recomputed before it is shown at the point the caller already converted
        /// to chart-screen coordinates.
        /// </summary>
        private void ShowContextMenu(Point location)
        {
            _contextMenu.EnforecComputeSize();
            _contextMenu.Show(_chartScreen, location);
        }

        /// <summary>
        /// Starts a drag. It ignores points that are not in-place hits and clears any previous
        /// selection. A right-click rebuilds the markers if a drag was in progress and then
        /// returns. With any other button, a hit on a line of a marker that is not being deleted
        /// selects that line, and designing mode is switched on so the other handlers let only this
        /// drag go ahead.
        /// </summary>
        private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
        {
            //Exit clause when designing.
            if (_chartControl.ChartWinControl1.Designing && _selectedAlertOnChart == null)
            {
                return;
            }

            var hitInfo = _chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y);

            //Exit clause if "out of area"
            if (hitInfo.HitType != FormulaHitType.Inplace)
                return;

            // needRedraw is recorded before the reset, because the reset sets
            // _selectedAlertOnChart to null.
            bool needRedraw = _selectedAlertOnChart != null;
            ResetCurrentState();

            //Exit clause if user right clicked
            if (System.Windows.Forms.MouseButtons.Right == e.Button)
            {
                if (needRedraw)
                    BuildAlerts();
                return;

            }
            //Get selected alert
            float lineY;
            int lineIndex;
            bool isMouseOverImageRect;
            var selectedAlert = GetObjectAt(e.Location, out lineY, out lineIndex, out isMouseOverImageRect);
            // A hit on the smart-order image never starts a drag; the image is handled by
            // double-click instead.
            if (selectedAlert != null && !isMouseOverImageRect && !selectedAlert.InDeletingState)
            {
                _chartControl.ChartWinControl1.Designing = true;
                _selectedAlertOnChart = selectedAlert;
                _selectedAlertOnChart.IsMouseHover = true;
                _selectedAlertOnChart.HoverLineIndex = lineIndex;
                // The offset from the line to the click is recorded here and kept for the whole
                // drag, so MouseMove can place the line relative to the pointer.
                _selectedAlertOnChart.MouseYLocationToRect = e.Y - lineY;
                _mouseLocationForSelectedLine = e.Location;
            }


            //refresh
            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Only the hover latch is cleared here. The markers' hover flags stay as they are until
        /// the next mouse move or reset.
        /// </summary>
        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            _isClickNumberOne = false;
        }

        /// <summary>
        /// Rebuilds only when the joined area strings differ from the ones stored by the last
        /// successful BuildAlerts, so a bind that leaves the area layout unchanged costs no
        /// rebuild.
        /// </summary>
        private void ChartWinControl1_AfterBindData(object sender, EventArgs eventArgs)
        {
            var chartStrings = string.Join(",", _chartControl.ChartWinControl1.Chart.AreaToStrings());
            if (!string.Equals(chartStrings, _chartStrings))
            {
                BuildAlerts();
            }
        }

        /// <summary>
        /// A double-click on a smart-order image checks the connection, login and edit permission,
        /// in that order, and then opens the smart-order screen. A double-click on a line of a
        /// marker that is not being deleted checks the connection and raises AlertDoubleClick. In
        /// both cases the handler ends by refreshing hover through MouseMove, unless a check failed
        /// and returned early.
        /// </summary>
        private void ChartWinControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //Exit clause when designing.
            if (_chartControl.ChartWinControl1.Designing && _selectedAlertOnChart == null)
            {
                return;
            }

            var hitInfo = _chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y);

            //Exit clause if "out of area"
            if (hitInfo.HitType != FormulaHitType.Inplace)
                return;
            ResetCurrentState();

            float lineY;
            int lineIndex;
            bool isMouseOverImageRect;
            //Get selected alert
            var selectedAlert = GetObjectAt(e.Location, out lineY, out lineIndex, out isMouseOverImageRect);
            UnAuthorizedFeatureReason reasonOut;
            if (isMouseOverImageRect)
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection Fail.", 0), "",
                            TcTextTranslation.ArabizingFormText(
                                "Failed to send the update request. Your internet connection seems to be disconnected.",
                                130)), _chartScreen, false);
                    return;
                }
                if (!BrokersController.IsLoggedIn())
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Not Logged In", 0), "", TcTextTranslation.ArabizingFormText("Please log in to the trading service to manage smart orders.", 11)), _chartScreen, false);
                    return;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading_SmartOrders_Edit, out reasonOut))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Trading_SmartOrders_Edit, _chartScreen, reasonOut);
                    return;
                }

                // selectedAlert is not null here, because GetObjectAt sets the image flag only
                // when it returns a marker.
                BrokersController.OpenSmartOrderScreen(_chartScreen, selectedAlert.AlertInfo);
            }
            else if (selectedAlert != null && !selectedAlert.InDeletingState)
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection Fail.", 0), "",
                            TcTextTranslation.ArabizingFormText(
                                "Please check that you have a valid internet connection.",
                                130)), _chartScreen, false);
                    return;
                }
                if (AlertOnChartDoubleClick != null)
                {
                    AlertOnChartDoubleClick?.Invoke(_chartScreen, selectedAlert.AlertInfo);
                }
            }

            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Paints the markers onto the replacement bitmap when one is supplied, and otherwise onto
        /// the native chart bitmap. Nothing is drawn in replay mode, and the Graphics object is
        /// disposed after each paint.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            if (_chartControl.ChartWinControl1.InReplayingMode)
                return;
            Bitmap bm = e.NativeBitmap;
            if (e.NewBitmap != null)
            {
                bm = e.NewBitmap;
            }
            using (Graphics g = Graphics.FromImage(bm))
            {
                Render(g);
            }
        }

        /// <summary>
        /// The selected marker is skipped in the loop and drawn last, so the line being dragged
        /// stays on top of the others.
        /// </summary>
        private void Render(Graphics g)
        {
            //Render markers for alerts
            for (int i = 0; i < _alertOnChart.Count; i++)
            {
                if (_alertOnChart[i] != _selectedAlertOnChart)
                {
                    _alertOnChart[i].Draw(g);
                }
            }

            if (_selectedAlertOnChart != null)
                _selectedAlertOnChart.Draw(g);
        }

        /// <summary>
        /// Clears the hover and dragging flags on every marker and sets the manager's hover and
        /// selection fields back to their null, NaN and -1 values. It does not change the chart's
        /// designing mode or redraw; callers handle both.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (AlertOnChartControl alertChart in _alertOnChart)
            {
                alertChart.IsMouseHover = false;
                alertChart.HoverLineIndex = -1;
                alertChart.InDraggingMode = false;
            }

            //Reset current state
            _selectedAlertOnChart = null;
            _mouseHoveredAlert = null;
            _mouseLocationLineY = float.NaN;
            _lineIndex = -1;
            _isMouseOverTraderImage = false;
        }

        /// <summary>
        /// Returns the part of the screen's symbol after the first '~', which MouseMove uses to
        /// look up the tick size. For example, "ABC~XYZ" gives "XYZ". A symbol with no '~' gives
        /// IndexOf -1, so Substring(0) returns the whole symbol, and a null or empty symbol gives
        /// an empty string.
        /// </summary>
        private string GetMarketAbrv()
        {
            string symbol = _chartScreen.CompanySymbol;
            if (!string.IsNullOrEmpty(symbol))
            {
                return symbol.Substring(symbol.IndexOf('~') + 1);
            }
            return "";
        }

        #endregion

        #region AlertOnChartChangedEvent

        /// <summary>
        /// priceIndex is the index into the equation's FunctionParameters, which is the line index
        /// plus one as worked out in MouseUp.
        /// </summary>
        public delegate void AlertOnChartChangedEventHandler(ChartScreen chartScreen, clsAlertInfo alertInfo, double newPrice, int priceIndex);

        /// <summary>
        /// The add and remove accessors read the backing delegate, build the combined or reduced
        /// delegate, and swap it in with Interlocked.CompareExchange. If another thread changed the
        /// field in between, they retry until the swap is made against the value they read. The
        /// handlers raise the event through the private field AlertOnChartChanged.
        /// </summary>
        public event AlertOnChartChangedEventHandler AlertChanged
        {
            add
            {
                AlertOnChartChangedEventHandler currentAlertChanged = AlertOnChartChanged;
                AlertOnChartChangedEventHandler oldAlertChanged;
                do
                {
                    oldAlertChanged = currentAlertChanged;
                    var newAlertChanged = (AlertOnChartChangedEventHandler)Delegate.Combine(oldAlertChanged, value);
                    currentAlertChanged = Interlocked.CompareExchange(ref AlertOnChartChanged, newAlertChanged, oldAlertChanged);
                } while (currentAlertChanged != oldAlertChanged);
            }
            remove
            {
                AlertOnChartChangedEventHandler currentAlertChanged = AlertOnChartChanged;
                AlertOnChartChangedEventHandler oldAlertChanged;
                do
                {
                    oldAlertChanged = currentAlertChanged;
                    var newAlertChanged = (AlertOnChartChangedEventHandler)Delegate.Remove(oldAlertChanged, value);
                    currentAlertChanged = Interlocked.CompareExchange(ref AlertOnChartChanged, newAlertChanged, oldAlertChanged);
                } while (currentAlertChanged != oldAlertChanged);
            }
        }
      
        #endregion

        #region AlertOnChartdoubleclickEvent
        /// <summary>
        /// Raised by MouseDoubleClick on an alert line, with the same lock-free subscribe and
        /// unsubscribe loop as AlertChanged.
        /// </summary>
        public delegate void AlertDoubleClickEventHandler(ChartScreen chartScreen, clsAlertInfo alertInfo);
        public event AlertDoubleClickEventHandler AlertDoubleClick
        {
            add
            {
                AlertDoubleClickEventHandler currentAlerDoubleClick = AlertOnChartDoubleClick;
                AlertDoubleClickEventHandler oldAlerDoubleClick;
                do
                {
                    oldAlerDoubleClick = currentAlerDoubleClick;
                    var newAlerDoubleClick = (AlertDoubleClickEventHandler)Delegate.Combine(oldAlerDoubleClick, value);
                    currentAlerDoubleClick = Interlocked.CompareExchange(ref AlertOnChartDoubleClick, newAlerDoubleClick, oldAlerDoubleClick);
                } while (currentAlerDoubleClick != oldAlerDoubleClick);
            }
            remove
            {
                AlertDoubleClickEventHandler currentAlerDoubleClick = AlertOnChartDoubleClick;
                AlertDoubleClickEventHandler oldAlerDoubleClick;
                do
                {
                    oldAlerDoubleClick = currentAlerDoubleClick;
                    var newAlerDoubleClick = (AlertDoubleClickEventHandler)Delegate.Remove(oldAlerDoubleClick, value);
                    currentAlerDoubleClick = Interlocked.CompareExchange(ref AlertOnChartDoubleClick, newAlerDoubleClick, oldAlerDoubleClick);
                } while (currentAlerDoubleClick != oldAlerDoubleClick);
            }
        }        
        #endregion

        #region EventsDispacter
        //Events

        public delegate void PauseAlertClickEventHandler(ChartScreen chartScreen, clsAlertInfo alertInfo);

        /// <summary>
        /// Raised from the context menu's Pause item through the AlertOnChartPause field, using the
        /// same CompareExchange loop.
        /// </summary>
        public event PauseAlertClickEventHandler PauseAlert
        {
            add
            {
                PauseAlertClickEventHandler currentPauseAlert = AlertOnChartPause;
                PauseAlertClickEventHandler oldPauseAlert;
                do
                {
                    oldPauseAlert = currentPauseAlert;
                    var newPauseAlert = (PauseAlertClickEventHandler)Delegate.Combine(oldPauseAlert, value);
                    currentPauseAlert = Interlocked.CompareExchange(ref AlertOnChartPause, newPauseAlert, oldPauseAlert);
                } while (currentPauseAlert != oldPauseAlert);
            }
            remove
            {
                PauseAlertClickEventHandler currentPauseAlert = AlertOnChartPause;
                PauseAlertClickEventHandler oldPauseAlert;
                do
                {
                    oldPauseAlert = currentPauseAlert;
                    var newPauseAlert = (PauseAlertClickEventHandler)Delegate.Remove(oldPauseAlert, value);
                    currentPauseAlert = Interlocked.CompareExchange(ref AlertOnChartPause, newPauseAlert, oldPauseAlert);
                } while (currentPauseAlert != oldPauseAlert);
            }
        }

        /// <summary>
        /// Raised from the context menu's Edit Alert item through the AlertOnChartEdit field, using
        /// the same CompareExchange loop.
        /// </summary>
        public delegate void EditAlertClickEventHandler(ChartScreen chartScreen, clsAlertInfo alertInfo);

        public event EditAlertClickEventHandler EditAlert
        {
            add
            {
                EditAlertClickEventHandler currentEditAlert = AlertOnChartEdit;
                EditAlertClickEventHandler oldEditAlert;
                do
                {
                    oldEditAlert = currentEditAlert;
                    var newEditAlert = (EditAlertClickEventHandler)Delegate.Combine(oldEditAlert, value);
                    currentEditAlert = Interlocked.CompareExchange(ref AlertOnChartEdit, newEditAlert, oldEditAlert);
                } while (currentEditAlert != oldEditAlert);
            }
            remove
            {
                EditAlertClickEventHandler currentEditAlert = AlertOnChartEdit;
                EditAlertClickEventHandler oldEditAlert;
                do
                {
                    oldEditAlert = currentEditAlert;
                    var newEditAlert = (EditAlertClickEventHandler)Delegate.Remove(oldEditAlert, value);
                    currentEditAlert = Interlocked.CompareExchange(ref AlertOnChartEdit, newEditAlert, oldEditAlert);
                } while (currentEditAlert != oldEditAlert);
            }
        }

        /// <summary>
        /// Raised from the context menu's Delete Alert item through the AlertOnChartDelete field,
        /// using the same CompareExchange loop.
        /// </summary>
        public delegate void DeleteAlertClickEventHandler(ChartScreen chartScreen, clsAlertInfo alertInfo);

        public event DeleteAlertClickEventHandler DeleteAlert
        {
            add
            {
                DeleteAlertClickEventHandler currentDeleteAlertHandler = AlertOnChartDelete;
                DeleteAlertClickEventHandler oldDeleteAlertHandler;
                do
                {
                    oldDeleteAlertHandler = currentDeleteAlertHandler;
                    var newDeleteAlertHandler = (DeleteAlertClickEventHandler)Delegate.Combine(oldDeleteAlertHandler, value);
                    currentDeleteAlertHandler = Interlocked.CompareExchange(ref AlertOnChartDelete, newDeleteAlertHandler, oldDeleteAlertHandler);
                } while (currentDeleteAlertHandler != oldDeleteAlertHandler);
            }
            remove
            {
                DeleteAlertClickEventHandler currentDeleteAlertHandler = AlertOnChartDelete;
                DeleteAlertClickEventHandler oldDeleteAlertHandler;
                do
                {
                    oldDeleteAlertHandler = currentDeleteAlertHandler;
                    var newDeleteAlertHandler = (DeleteAlertClickEventHandler)Delegate.Remove(oldDeleteAlertHandler, value);
                    currentDeleteAlertHandler = Interlocked.CompareExchange(ref AlertOnChartDelete, newDeleteAlertHandler, oldDeleteAlertHandler);
                } while (currentDeleteAlertHandler != oldDeleteAlertHandler);
            }
        }

        //Properties

        public clsAlertsOnChartProperties AlertsOnChartProperties
        {
            get { return _alertsOnChartProperties; }
            // Setting new properties rebuilds the markers right away. GetObjectAt reads ExtendLine
            // from this object on every hit test.
            set
            {
                _alertsOnChartProperties = value;
                BuildAlerts();
            }
        }
        #endregion

        #region SemiFields

        private Color _toolTipForeColor;
        private Color _toolTipBackColor;
        private Color _toolTipBorderColor;
        private clsAlertsOnChartProperties _alertsOnChartProperties;
        /// <summary>
        /// These private delegates hold the subscribers of the public events above and are invoked
        /// directly by the handlers.
        /// </summary>
        private AlertOnChartChangedEventHandler AlertOnChartChanged;
        private AlertDoubleClickEventHandler AlertOnChartDoubleClick;
        private PauseAlertClickEventHandler AlertOnChartPause;
        private EditAlertClickEventHandler AlertOnChartEdit;
        private DeleteAlertClickEventHandler AlertOnChartDelete;
        private ChartScreen _chartScreen;
        private TickerChartChartControl _chartControl;
        private string _chartStrings;
        /// <summary>
        /// Markers are kept in build order. GetObjectAt scans this list from the end, and Render
        /// draws it from the start with the selected marker last.
        /// </summary>
        private readonly List<AlertOnChartControl> _alertOnChart;
        /// <summary>
        /// Set only by MouseDown and kept during a drag, until MouseUp, a reset or a lost
        /// connection clears it. While it is set, the designing-mode early returns in the handlers
        /// do not apply.
        /// </summary>
        private AlertOnChartControl _selectedAlertOnChart;
        /// <summary>
        /// The marker under the pointer, set by MouseMove and by right-click. The context menu's
        /// Opening check and item handlers act on it.
        /// </summary>
        private AlertOnChartControl _mouseHoveredAlert;
        /// <summary>
        /// Written by GetObjectAt during MouseMove and compared with its previous value to detect
        /// that the hovered line has moved.
        /// </summary>
        private float _mouseLocationLineY;
        private int _lineIndex;
        private bool _isMouseOverTraderImage;
        /// <summary>
        /// The pointer position at MouseDown, which MouseMove compares against to tell a drag from
        /// a click. ResetCurrentState does not reset it.
        /// </summary>
        private Point _mouseLocationForSelectedLine;
        private bool _isClickNumberOne;//This will determine if the user click the first time. a second first time will select a line to move.

        //Context Menu
        private InternalFlatContextMenu _contextMenu;
        /// <summary>
        /// Pause, Edit and Delete stay visible at all times, while the items from the first
        /// separator down are switched in ContextMenuOnOpening.
        /// </summary>
        private FlatContextMenuSubItem _menuItemPause;
        private FlatContextMenuSubItem _menuItemEdit;
        private FlatContextMenuSubItem _menuItemDelete;
        private FlatMenuStripSeparator _menuItemSeparator1;
        private FlatContextMenuSubItem _menuItemAddSmartOrder;
        private FlatContextMenuSubItem _menuItemEditSmartOrder;
        private FlatContextMenuSubItem _menuItemDeleteSmartOrder;
        private FlatMenuStripSeparator _menuItemSeparator2;
        private FlatContextMenuSubItem _menuItemSmartOrdersCenter;

        #endregion
    }
}
