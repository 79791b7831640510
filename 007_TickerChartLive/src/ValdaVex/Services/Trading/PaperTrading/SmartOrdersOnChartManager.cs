/*
 * Draws the order alerts that have a smart order behind them on the chart, for the chart's current
 * symbol, and lets the user hover, drag, delete, double-click or right-click them. The constructor
 * hooks the chart control's paint, hit-test and mouse events and the screen's data and property
 * events, and Dispose unhooks them. BuildSmartOrders rebuilds the list of drawn orders whenever
 * DrawingsInfo is set or the screen's data updates, then asks for a redraw. The mouse handlers
 * share the pressed order, the hovered order and the chart's Designing flag: MouseDown starts a
 * drag, MouseMove moves the price, and MouseUp ends it. Changes are not applied here; they are
 * passed out through four events that carry the screen and the alert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using Common;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLive;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Views.Dialogs.Trading;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Services.Trading.PaperTrading
{
    /// <summary>
    /// One instance serves one chart screen. Dispose must be called to detach its handlers, because
    /// the chart control and screen keep references to the instance through those subscriptions.
    /// </summary>
    public class SmartOrdersOnChartManager
    {
        public delegate void DeleteSmartOrderClickEventHandler(ChartScreen chartScreen,
                                                               clsAlertInfo alertInfo);

        public delegate void EditSmartOrderClickEventHandler(ChartScreen chartScreen,
                                                             clsAlertInfo alertInfo);

        public delegate void SmartOrderDoubleClickEventHandler(ChartScreen chartScreen,
                                                               clsAlertInfo alertInfo);

        /// <summary>
        /// newPrice is the dragged AlertPrice, which MouseMove has already multiplied by the area's
        /// MultiplyFactor.
        /// </summary>
        public delegate void SmartOrderOnChartChangedEventHandler(ChartScreen chartScreen,
                                                                  clsAlertInfo alertInfo,
                                                                  double newPrice);

        /// <summary>
        /// BuildSmartOrders reads ShowAllTradesOnChart from this object, so it must be assigned
        /// before the first rebuild that gets past the symbol check.
        /// </summary>
        private clsApplicationProperties_PaperTrading_DrawingsInfo _drawingsInfo;

        /// <summary>
        /// These are the backing delegates for the public events. Each one is null-checked before
        /// it is invoked, since it may have no subscribers.
        /// </summary>
        private SmartOrderOnChartChangedEventHandler _smartOrderOnChartChanged;
        private SmartOrderDoubleClickEventHandler _smartOrderDoubleClick;
        private EditSmartOrderClickEventHandler _editSmartOrderClick;
        private DeleteSmartOrderClickEventHandler _deleteSmartOrderClick;

        private ChartScreen _chartScreen;
        private TickerChartChartControl _calsaNorChartControl;
        /// <summary>
        /// There is one entry per drawn order. List order is the paint order, with later entries
        /// drawn over earlier ones, and GetObjectAt scans from the end so the topmost order wins.
        /// </summary>
        private List<SmartOrderOnChart> _alertsOnChart;

        /// <summary>
        /// This is the order found under the cursor on the last move. The context menu handlers act
        /// on it.
        /// </summary>
        private SmartOrderOnChart _mouseMoveOrder;
        /// <summary>
        /// This is the order pressed in MouseDown and being dragged. While it is set, the handlers
        /// pass the "Designing without a pressed order" guard, even though MouseDown has set
        /// Designing to true.
        /// </summary>
        private SmartOrderOnChart _mouseClickOrder;
        /// <summary>
        /// This holds the X box of the order whose tooltip is showing. MouseMove hides the tooltip
        /// once the cursor leaves it.
        /// </summary>
        private RectangleF _tooltipHighlightedRect;
        /// <summary>
        /// This is the press point. Any later move to a different point turns on dragging mode for
        /// the pressed order.
        /// </summary>
        private Point _mouseDownLocation;

        /// <summary>
        /// The menu is built once in the constructor and reused for every right-click.
        /// </summary>
        private InternalFlatContextMenu _contextMenu;
        private FlatContextMenuSubItem _contextMenuEdit;
        private FlatContextMenuSubItem _contextMenuDelete;
        private FlatMenuStripSeparator _contextMenuSeparator1;
        private FlatContextMenuSubItem _contextMenuSmartOrders;
        private FlatMenuStripSeparator _contextMenuSeparator2;
        private FlatContextMenuSubItem _contextMenuSettings;

        public clsApplicationProperties_PaperTrading_DrawingsInfo DrawingsInfo
        {
            get { return _drawingsInfo; }
            // Assigning the settings rebuilds the drawn orders at once, so a change to
            // ShowAllTradesOnChart shows up without waiting for a data update.
            set
            {
                _drawingsInfo = value;
                BuildSmartOrders();
            }
        }

        public event SmartOrderOnChartChangedEventHandler SmartOrderChanged
        {
            add { _smartOrderOnChartChanged += value; }
            remove { _smartOrderOnChartChanged -= value; }
        }

        public event SmartOrderDoubleClickEventHandler SmartOrderDoubleClick
        {
            add { _smartOrderDoubleClick += value; }
            remove { _smartOrderDoubleClick -= value; }
        }

        public event EditSmartOrderClickEventHandler EditSmartOrder
        {
            add { _editSmartOrderClick += value; }
            remove { _editSmartOrderClick -= value; }
        }

        public event DeleteSmartOrderClickEventHandler DeleteSmartOrder
        {
            add { _deleteSmartOrderClick += value; }
            remove { _deleteSmartOrderClick -= value; }
        }

        #region Public Methods

        /// <summary>
        /// Dispose removes exactly the handlers added here.
        /// </summary>
        public SmartOrdersOnChartManager(ChartScreen chartScreen)
        {
            _alertsOnChart = new List<SmartOrderOnChart>();
            _mouseDownLocation = Point.Empty;

            _chartScreen = chartScreen;
            _calsaNorChartControl = chartScreen.TickerChartChartControl;
            _calsaNorChartControl.ChartWinControl1.ExtraPaint += ChartWinControl1_NativePaint;
            _calsaNorChartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _calsaNorChartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _calsaNorChartControl.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
            _calsaNorChartControl.ChartWinControl1.MouseDoubleClick += ChartWinControl1_MouseDoubleClick;
            _chartScreen.SmartOrdersOnChartPropertiesChangedEvent += SmartOrdersOnChartScreenPropertiesChanged;
            // Hit-tests over an order report Custom. MouseDown and MouseDoubleClick act only on
            // Custom hits, and MouseMove does too unless an order is pressed.
            _calsaNorChartControl.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;
            _chartScreen.AfterUpdateData += ChartScreenOnAfterUpdateData;

            BuildContextMenu();
        }

        /// <summary>
        /// Nothing is reported during replay, when the orders are also not painted. Nothing is
        /// reported either while the chart is designing something other than one of these drags.
        /// The hit coordinates are truncated to whole pixels before the rectangle test.
        /// </summary>
        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            if ((_calsaNorChartControl.ChartWinControl1.Designing && _mouseClickOrder == null)
                || _calsaNorChartControl.ChartWinControl1.InReplayingMode)
                return;

            SmartOrderOnChart smartOrder = GetObjectAt(new Point((int)e.HitInfo.X, (int)e.HitInfo.Y));

            if (smartOrder != null)
                e.HitInfo.HitType = FormulaHitType.Custom;
        }

        /// <summary>
        /// Emptying the list and forcing a redraw removes the orders from the chart at once,
        /// instead of leaving the last painted frame.
        /// </summary>
        public void Dispose()
        {
            _calsaNorChartControl.ChartWinControl1.ExtraPaint -= ChartWinControl1_NativePaint;
            _calsaNorChartControl.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _calsaNorChartControl.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _calsaNorChartControl.ChartWinControl1.MouseDown -= ChartWinControl1_MouseDown;
            _calsaNorChartControl.ChartWinControl1.MouseDoubleClick -= ChartWinControl1_MouseDoubleClick;
            _chartScreen.SmartOrdersOnChartPropertiesChangedEvent -= SmartOrdersOnChartScreenPropertiesChanged;
            _calsaNorChartControl.ChartWinControl1.Chart.GetHitInfoEvent -= ChartOnGetHitInfoEvent;
            _chartScreen.AfterUpdateData -= ChartScreenOnAfterUpdateData;

            _alertsOnChart.Clear();

            _chartScreen.TickerChartChartControl.ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// Nothing happens unless the trader is authorised for smart orders in the broker's market.
        /// With applyToAll, AlertsService refreshes every chart manager; otherwise it refreshes
        /// only this screen.
        /// </summary>
        private void SmartOrdersOnChartScreenPropertiesChanged(ChartScreen chartScreen,
                                                               bool applyToAll = false)
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrders, BrokersController.TraderAuthorizedMarketAbrv))
            {
                if (applyToAll)
                    AlertsService.Instance.RefreshChartManagers();
                else
                    AlertsService.Instance.RefreshSmartOrdersOnChart(chartScreen);
            }
        }

        private void ChartScreenOnAfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildSmartOrders();
        }

        #endregion

        #region Smart Orders Methods

        /// <summary>
        /// Every order object is discarded and recreated, so hover, drag and deleting flags on the
        /// old objects are lost. The finally block asks for a redraw even after an early return or
        /// an exception, and the exception still propagates.
        /// </summary>
        private void BuildSmartOrders()
        {
            try
            {
                _alertsOnChart.Clear();

                // An empty symbol, hidden trades, a screen with smart orders turned off or missing
                // authorisation all leave the list empty, which clears the orders from the chart.
                if (string.IsNullOrEmpty(_calsaNorChartControl.CompanySymbol)
                    || !_drawingsInfo.ShowAllTradesOnChart
                    || !_chartScreen.IsSmartOrdersOnChartShown
                    || !AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrders))
                    return;

                List<clsAlertInfo> alertInfos = AlertsService.Instance.Alerts.GetAllOrderAlerts();

                foreach (clsAlertInfo alert in alertInfos)
                {
                    // Only alerts with exactly one symbol are drawn, since only those can be
                    // matched to this chart's single symbol.
                    if (alert.Symbols.Length == 0 ||
                        alert.Symbols.Length > 1)
                        continue;

                    if (alert.Symbols[0] != _calsaNorChartControl.CompanySymbol)
                        continue;

                    // Order alerts with no smart order linked by alert id are skipped.
                    if (SmartOrdersService.Instance.GetSmartOrderByAlertId(alert.ID) == null)
                        continue;

                    // Operand 1 of the order equation is taken as the alert price. The cast
                    // requires every alert from GetAllOrderAlerts to carry an OrderAlertEquation.
                    var price = ConversionUtils.ToDouble(((OrderAlertEquation)alert.EquationDescriptionInfo).Operands[1]);
                    // Every order is placed in the chart's main area.
                    SmartOrderOnChart smartOrder = CreateSmartOrderOnChart(alert, _calsaNorChartControl.ChartWinControl1.Chart.MainArea.AreaID, price);

                    _alertsOnChart.Add(smartOrder);
                }
            }
            finally
            {
                _calsaNorChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// The smart order is looked up by alert id a second time. Colours and fonts are read from
        /// the current theme when the object is created.
        /// </summary>
        private SmartOrderOnChart CreateSmartOrderOnChart(clsAlertInfo tag,
                                                          string areaID,
                                                          double price)
        {
            var smartOrder = new SmartOrderOnChart(this, _calsaNorChartControl)
                                       {
                                           AlertInfo = tag,
                                           SmartOrderInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(tag.ID),
                                           AreaID = areaID,
                                           AlertPrice = price,
                                           TextForeColor = Main.CurrentTheme.SmartOrdersOnChart_TextForeColor,
                                           TextBackColor = Main.CurrentTheme.SmartOrdersOnChart_TextBackColor,
                                           BorderColor = Main.CurrentTheme.SmartOrdersOnChart_BorderColor,
                                           LineColor = Main.CurrentTheme.SmartOrdersOnChart_LineColor,
                                           Font = Main.CurrentTheme.XXSmallBoldFont.NonResizableFont,
                                           NumbersFont = Main.CurrentTheme.SmallNumberFont.NonResizableFont
                                       };
            // Text is the smart order's equation text. OrderText is a fixed translated label that
            // is the same for every order.
            smartOrder.Text = SmartOrdersService.GetSmartOrderEquation(smartOrder.SmartOrderInfo);
            smartOrder.OrderText = TcTextTranslation.ArabizingFormText("Smart Order", 306);
            return smartOrder;
        }

        /// <summary>
        /// This flags every drawn order whose alert id matches. Flagged orders ignore the X-box
        /// delete click, the start of a drag and double-clicks. Only the current objects are
        /// flagged, and BuildSmartOrders replaces them. No redraw is requested here.
        /// </summary>
        public void SetSmartOrderOnChartInDeletingState(string alertId)
        {
            foreach (SmartOrderOnChart alert in _alertsOnChart)
            {
                if (alert.AlertInfo.ID != alertId)
                    continue;

                alert.InDeletingState = true;
            }
        }

        #endregion

        #region External Events

        private void ChartWinControl1_MouseMove(object sender,
                                                MouseEventArgs e)
        {
            bool needRedraw = false;

            // If Designing is set with no pressed order, the chart is busy with something else, so
            // the move is ignored.
            if ((_calsaNorChartControl.ChartWinControl1.Designing && _mouseClickOrder == null))
                return;

            // A drag owned by the chart control takes precedence.
            if (_calsaNorChartControl.ChartWinControl1.IsDragging)
                return;

            // With no drag in progress, moving off every order clears hover state and the tooltip.
            // A redraw is needed only if an order had been hovered.
            if (_mouseClickOrder == null && _calsaNorChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Custom)
            {
                needRedraw = _mouseMoveOrder != null;
                HideToolTip();
                ResetCurrentState();

                if (needRedraw)
                    _calsaNorChartControl.ChartWinControl1.NeedRedraw();

                return;
            }

            // The old tooltip box is kept so the code can check below whether the cursor has left
            // it.
            RectangleF lastToolTipRect = _tooltipHighlightedRect;

            _mouseMoveOrder = null;
            _tooltipHighlightedRect = RectangleF.Empty;
            _mouseMoveOrder = GetObjectAt(e.Location);

            // Tooltips appear only while no button is held. Only an order's X box triggers one,
            // and that order then becomes the hovered order.
            if (e.Button == MouseButtons.None)
            {
                foreach (SmartOrderOnChart order in _alertsOnChart)
                {
                    if (NeedToShowToolTip(order, e.Location, out _tooltipHighlightedRect))
                    {
                        _mouseMoveOrder = order;
                        ShowToolTip(e.Location);
                        break;
                    }
                }
            }

            // The check against Rectangle.Empty uses the implicit Rectangle-to-RectangleF
            // conversion. Leaving the previous X box hides its tooltip and forces a redraw.
            if (lastToolTipRect != Rectangle.Empty
                && !lastToolTipRect.Contains(e.Location))
            {
                HideToolTip();
                needRedraw = true;
            }

            if (_mouseClickOrder != null)
            {
                // Dragging needs a connection. When offline, the first move after the press shows
                // the error, cancels the drag, clears Designing and resets the hover state, so the
                // message appears only once per press.
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("Smart Orders Center needs active internet connection.",
                                171)),
                        _chartScreen);

                    _mouseClickOrder = null;
                    _calsaNorChartControl.ChartWinControl1.Designing = false;
                    ResetCurrentState();
                }
                else if (_mouseClickOrder.Area == null)
                {
                    _mouseClickOrder = null;
                }
                else
                {
                    // A move back to the exact press point leaves dragging mode as it was.
                    if (_mouseDownLocation != e.Location)
                        _mouseClickOrder.InDraggingMode = true;

                    // MouseYLocationToRect is the offset from the order's line to the press point,
                    // captured in MouseDown, so the line keeps its distance from the cursor
                    // instead of jumping to it. For example, pressing at y=204 on a line at y=200
                    // gives an offset of 4, and moving to y=250 then puts the line at y=246.
                    float pixelsPerLocation = e.Y - _mouseClickOrder.MouseYLocationToRect;
                    double price = _mouseClickOrder.Area.AxisY.GetValueFromY(pixelsPerLocation);

                    // Only main-area prices are snapped to the tick size.
                    if (_mouseClickOrder.Area == _calsaNorChartControl.ChartWinControl1.Chart.MainArea)
                        price = _chartScreen.TickerChartChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(price);

                    // The axis value is scaled by MultiplyFactor. MouseUp later reports this
                    // scaled value as newPrice.
                    _mouseClickOrder.AlertPrice = price * _mouseClickOrder.Area.AxisY.MultiplyFactor;
                }
                
                // Every move while an order is pressed asks for a redraw, even when the price has
                // not changed.
                needRedraw = true;
            }
            else
            {
                // A hover flag is written only when it changes, so steady hovering does not
                // trigger redraws. MouseLocation keeps the point where the hover began.
                foreach (SmartOrderOnChart alert in _alertsOnChart)
                {
                    bool isMouseHover = _mouseMoveOrder != null && alert == _mouseMoveOrder;

                    if (alert.IsMouseHover != isMouseHover)
                    {
                        alert.IsMouseHover = isMouseHover;

                        if (alert.IsMouseHover)
                            alert.MouseLocation = e.Location;
                        else
                            alert.MouseLocation = Point.Empty;

                        needRedraw = true;
                    }
                }
            }

            if (needRedraw)
                _calsaNorChartControl.ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// The search runs from the end of the list, matching the paint order. It hits if the point
        /// falls in any of the order's four rectangles, and returns null when no order matches.
        /// </summary>
        private SmartOrderOnChart GetObjectAt(Point location)
        {
            for (int i = _alertsOnChart.Count - 1; i >= 0; i--)
            {
                var smartOrder = _alertsOnChart[i];

                if (!smartOrder.MoveHandle_Rect.Contains(location) &&
                    !smartOrder.Text_Rect.Contains(location) &&
                    !smartOrder.Order_Rect.Contains(location) &&
                    !smartOrder.X_Rect.Contains(location))
                    continue;

                return smartOrder;
            }

            return null;
        }

        /// <summary>
        /// This ends a drag or handles a click. Any exception, including one thrown by an event
        /// subscriber, is discarded by the catch.
        /// </summary>
        private void ChartWinControl1_MouseUp(object sender,
                                              MouseEventArgs e)
        {
            try
            {
                if (_calsaNorChartControl.ChartWinControl1.Designing && _mouseClickOrder == null)
                    return;

                if (_mouseClickOrder != null)
                {
                    // Designing is cleared as soon as the pressed order is released, whatever the
                    // outcome below.
                    _calsaNorChartControl.ChartWinControl1.Designing = false;

                    // An order without an area cannot be measured, so the drawn orders are
                    // rebuilt.
                    if (_mouseClickOrder.Area == null)
                    {
                        _mouseClickOrder = null;
                        BuildSmartOrders();
                    }
                    else
                    {
                        clsAlertInfo alertInfo = _mouseClickOrder.AlertInfo;
                        var orderCondition = (OrderAlertEquation)alertInfo.EquationDescriptionInfo;
                        // The release point, less the press offset, is compared with the pixel row
                        // of the stored price. For example, with the line at y=200 and an offset
                        // of 4, releasing at y=204 gives 0, so the order is rebuilt at its old
                        // place. Releasing at y=210 gives 6, which raises SmartOrderChanged. With
                        // no subscriber, the moved AlertPrice stays until the next rebuild.
                        var oldPrice = ConversionUtils.ToDouble(orderCondition.Operands[1]);
                        float oldY = _mouseClickOrder.Area.AxisY.CalcY(oldPrice);

                        if (Math.Abs(e.Y - _mouseClickOrder.MouseYLocationToRect - oldY) > 0)
                        {
                            if (_smartOrderOnChartChanged != null)
                            {
                                _smartOrderOnChartChanged(_chartScreen, alertInfo, _mouseClickOrder.AlertPrice);
                                _calsaNorChartControl.ApplyCurrentCursor(ChartCursor.Pointer);
                            }
                        }
                        else
                            BuildSmartOrders();
                    }
                }
                else
                {
                    // The release point is mapped from chart-control coordinates to chart-screen
                    // coordinates, because the menu is shown relative to the screen.
                    if (e.Button == MouseButtons.Right)
                    {
                        SmartOrderOnChart order = GetObjectAt(e.Location);
                        _mouseMoveOrder = order;

                        if (order != null)
                        {
                            Point menuPoint = _chartScreen.PointToClient(_calsaNorChartControl.PointToScreen(e.Location));
                            ShowContextMenu(menuPoint);
                        }
                    }
                    else
                    {
                        // A delete happens on release, not on press, because MouseDown does not
                        // start a drag when the press is on the X box.
                        SmartOrderOnChart clickedOrder = GetObjectAt(e.Location);

                        if (clickedOrder != null)
                        {
                            RectangleF xRect = clickedOrder.X_Rect;

                            if (xRect.Contains(e.X, e.Y) && !clickedOrder.InDeletingState
                                && _deleteSmartOrderClick != null)
                                _deleteSmartOrderClick(_chartScreen, clickedOrder.AlertInfo);
                        }
                    }
                }

                // After clearing hover and drag state, the event is replayed as a move so that
                // hover and the tooltip match the cursor's current position.
                ResetCurrentState();
                ChartWinControl1_MouseMove(null, e);
            }
            catch
            {}
        }

        /// <summary>
        /// Only presses that the hit-test marked as Custom are handled. Any earlier pressed order
        /// is discarded before the new press is looked at.
        /// </summary>
        private void ChartWinControl1_MouseDown(object sender,
                                              MouseEventArgs e)
        {
            if (_calsaNorChartControl.ChartWinControl1.Designing && _mouseClickOrder == null)
                return;

            if (_calsaNorChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Custom)
                return;

            bool needRedraw = _mouseClickOrder != null;
            ResetCurrentState();

            // A right press opens no menu here, since MouseUp does that. If a drag was discarded,
            // the orders are rebuilt so the abandoned position is not left on screen.
            if (e.Button == MouseButtons.Right)
            {
                if (needRedraw)
                    BuildSmartOrders();

                return;
            }

            SmartOrderOnChart order = GetObjectAt(e.Location);

            if (order != null)
            {
                RectangleF xRect = order.X_Rect;

                // Setting Designing together with _mouseClickOrder lets the handler guards pass
                // for this drag.
                if (!xRect.Contains(e.Location) && !order.InDeletingState)
                {
                    _calsaNorChartControl.ChartWinControl1.Designing = true;
                    _mouseClickOrder = order;
                    _mouseClickOrder.IsMouseHover = true;
                    _mouseClickOrder.MouseYLocationToRect = e.Y - order.LineY;
                    _mouseDownLocation = e.Location;
                }
            }

            // The replay runs MouseMove with the order pressed. The press point has not changed
            // yet, so dragging mode stays off, while the price is already recomputed from the
            // cursor.
            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// ResetCurrentState clears any pressed order before SmartOrderDoubleClick is raised.
        /// </summary>
        private void ChartWinControl1_MouseDoubleClick(object sender,
                                                       MouseEventArgs e)
        {
            if (_calsaNorChartControl.ChartWinControl1.Designing && _mouseClickOrder == null)
                return;

            if (_calsaNorChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Custom)
                return;

            ResetCurrentState();

            SmartOrderOnChart smartOrder = GetObjectAt(e.Location);

            if (smartOrder != null && !smartOrder.InDeletingState)
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("Smart Orders needs active internet connection.", 130)),
                        _chartScreen);
                    // When offline, this returns before the trailing MouseMove refresh, so hover
                    // state stays cleared until the next real move.
                    return;
                }

                if (_smartOrderDoubleClick != null)
                    _smartOrderDoubleClick(_chartScreen, smartOrder.AlertInfo);
            }

            ChartWinControl1_MouseMove(null, e);
        }

        #endregion

        #region Paint Methods

        /// <summary>
        /// Orders are drawn onto NewBitmap when the event supplies one, and onto NativeBitmap
        /// otherwise. The Graphics object is disposed after each paint.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender,
                                                  NativePaintArgs e)
        {
            if (_calsaNorChartControl.ChartWinControl1.InReplayingMode)
                return;

            Bitmap bitmap = e.NativeBitmap;

            if (e.NewBitmap != null)
                bitmap = e.NewBitmap;

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Render(g);
            }
        }

        /// <summary>
        /// The pressed order is drawn last so it stays on top of the others while it is dragged.
        /// </summary>
        private void Render(Graphics g)
        {
            for (int i = 0; i < _alertsOnChart.Count; i++)
            {
                if (_alertsOnChart[i] != _mouseClickOrder)
                    _alertsOnChart[i].Draw(g);
            }

            if (_mouseClickOrder != null)
                _mouseClickOrder.Draw(g);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Designing and the tooltip are left alone here, so callers clear those themselves where
        /// needed.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (SmartOrderOnChart alert in _alertsOnChart)
            {
                if (alert.IsMouseHover)
                    alert.IsMouseHover = false;

                if (alert.InDraggingMode)
                    alert.InDraggingMode = false;
            }

            _mouseClickOrder = null;
            _mouseMoveOrder = null;
        }

        /// <summary>
        /// This returns the text after the first dot, so "ABC.XY" gives "XY". With no dot, IndexOf
        /// returns -1 and the whole symbol comes back. An empty or null symbol gives "".
        /// </summary>
        private string GetMarketAbrv()
        {
            string symbol = _chartScreen.CompanySymbol;

            if (!string.IsNullOrEmpty(symbol))
                return symbol.Substring(symbol.IndexOf(".") + 1);

            return "";
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Edit and Delete act on the hovered order. Smart Orders Center and Settings do not depend
        /// on an order.
        /// </summary>
        private void BuildContextMenu()
        {
            _contextMenu = new InternalFlatContextMenu();
            _contextMenu.Opening += ContextMenuOnOpening;
            _contextMenu.Closing += ContextMenuOnClosing;

            _contextMenuEdit = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit", 121),
                                                        Main.CurrentTheme.AlertsCenter_Small_Edit,
                                                        null,
                                                        ContextMenu_Edit_Click);

            _contextMenuDelete = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete", 122),
                                                          Main.CurrentTheme.AlertsCenter_Small_Delete,
                                                          null,
                                                          ContextMenu_Delete_Click);

            _contextMenuSeparator1 = _contextMenu.AddSeparator();

            _contextMenuSmartOrders = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Smart Orders Center", 0),
                                                               Main.CurrentTheme.SmartOrder_16,
                                                               null,
                                                               ContextMenu_SmartOrdersCenter_Click);

            _contextMenuSeparator2 = _contextMenu.AddSeparator();

            _contextMenuSettings = _contextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Settings...", 312),
                                                            Main.CurrentTheme.Settings_Small,
                                                            null,
                                                            ContextMenu_Settings_Click);
        }

        /// <summary>
        /// This clears the shown flag only on the hovered order. If that field has changed while
        /// the menu was open, a different order receives the reset.
        /// </summary>
        private void ContextMenuOnClosing(object sender,
                                          EventArgs args)
        {
            if (_mouseMoveOrder != null)
                _mouseMoveOrder.IsContextMenuShown = false;
        }

        /// <summary>
        /// The menu is cancelled when no order is hovered. Otherwise the order is marked as having
        /// its menu shown.
        /// </summary>
        private void ContextMenuOnOpening(object sender,
                                          CancelEventArgs cancelEventArgs)
        {
            if (_mouseMoveOrder == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            _mouseMoveOrder.IsContextMenuShown = true;
        }

        /// <summary>
        /// This does nothing without a hovered order, and raises EditSmartOrder with that order's
        /// alert otherwise.
        /// </summary>
        private void ContextMenu_Edit_Click(object sender,
                                            EventArgs e)
        {
            if (_mouseMoveOrder == null)
                return;

            if (_editSmartOrderClick != null)
                _editSmartOrderClick(_chartScreen, _mouseMoveOrder.AlertInfo);
        }

        /// <summary>
        /// Unlike the X-box click, this menu path does not check InDeletingState before raising
        /// DeleteSmartOrder.
        /// </summary>
        private void ContextMenu_Delete_Click(object sender,
                                              EventArgs e)
        {
            if (_mouseMoveOrder == null)
                return;

            if (_deleteSmartOrderClick != null)
                _deleteSmartOrderClick(_chartScreen, _mouseMoveOrder.AlertInfo);
        }
        
        /// <summary>
        /// The dialog is shown modally, owned by the chart screen, so the call blocks until it
        /// closes.
        /// </summary>
        private void ContextMenu_SmartOrdersCenter_Click(object sender,
                                                         EventArgs e)
        {
            var brokerSmartOrders = new BrokerSmartOrdersCenterDialog();
            brokerSmartOrders.ShowDialog(_chartScreen);
        }

        /// <summary>
        /// If no area is selected, the main area is selected first, so the properties dialog always
        /// has a target.
        /// </summary>
        private void ContextMenu_Settings_Click(object sender,
                                                EventArgs e)
        {
            if (_chartScreen.TickerChartChartControl.ChartWinControl1.Chart.SelectedArea == null)
                _chartScreen.TickerChartChartControl.ChartWinControl1.Chart.SelectedArea = _chartScreen.TickerChartChartControl.ChartWinControl1.Chart.MainArea;

            _calsaNorChartControl.TickerChartControl_Indicators.ShowSeriesProperties();
        }

        /// <summary>
        /// The size is recomputed before showing, and the location is in chart-screen coordinates.
        /// </summary>
        private void ShowContextMenu(Point location)
        {
            _contextMenu.EnforecComputeSize();
            _contextMenu.Show(_chartScreen, location);
        }

        #endregion

        #region Tool tip Methods

        /// <summary>
        /// The tooltip is hidden only if it is visible.
        /// </summary>
        private void HideToolTip()
        {
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.SmartOrdersTextToolTip_Instance))
                ToolTipService.Instance.Hide(ToolTipType.SmartOrdersTextToolTip_Instance);
        }

        /// <summary>
        /// The text depends on _mouseMoveOrder, so that field must be set before this is called.
        /// </summary>
        private void ShowToolTip(Point mouseLocation)
        {
            SmartOrdersTextToolTip instance = SmartOrdersTextToolTip.Instance;
            instance.ToolTipText = GetToolTipText(mouseLocation);

            ToolTipService.Instance.Show(instance, _calsaNorChartControl, GetToolTipLocation());
        }

        /// <summary>
        /// This returns the translated "Delete" over the X box and null elsewhere. It is reached
        /// only after NeedToShowToolTip matched the X box at the same point.
        /// </summary>
        private string GetToolTipText(Point mouseLocation)
        {
            RectangleF xRect = _mouseMoveOrder.X_Rect;

            if (xRect.Contains(mouseLocation))
                return TcTextTranslation.ArabizingFormText("Delete", 28);

            return null;
        }

        /// <summary>
        /// The tooltip sits 5 px above the X box, right-aligned with it. It moves below when the
        /// space above is less than one tooltip height, and left-aligns when the box's right edge
        /// is short of the tooltip's width. For example, with a 60×20 tooltip and a box at
        /// (30,15,10,10): 40&lt;60 gives x=30, and 15-20-5=-10&lt;20 gives y=25+5=30. The point is
        /// then converted to screen coordinates.
        /// </summary>
        private Point GetToolTipLocation()
        {
            Rectangle rect = Rectangle.Round(_mouseMoveOrder.X_Rect);
            bool left = (rect.X + rect.Width) < SmartOrdersTextToolTip.Instance.Width;
            bool top = (rect.Top - SmartOrdersTextToolTip.Instance.Height - 5) < SmartOrdersTextToolTip.Instance.Height;
            int y = rect.Top - SmartOrdersTextToolTip.Instance.Height - 5;

            if (top)
                y = rect.Bottom + 5;
            
            int x = (rect.X + rect.Width) - SmartOrdersTextToolTip.Instance.Width;

            if (left)
                x = rect.X;
            
            return _calsaNorChartControl.PointToScreen(new Point(x, y));
        }

        /// <summary>
        /// The out rectangle is empty unless the point lies in the order's X box, in which case it
        /// is that box.
        /// </summary>
        private bool NeedToShowToolTip(SmartOrderOnChart order,
                                       Point mouseLocation,
                                       out RectangleF highlightedRect)
        {
            highlightedRect = Rectangle.Empty;
            var xRect = order.X_Rect;

            if (xRect.Contains(mouseLocation))
            {
                highlightedRect = order.X_Rect;
                return true;
            }

            return false;
        }

        #endregion

    }
}
