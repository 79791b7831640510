using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Views.Controls.Trading.Common.ContextMenu;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
    public class PositionsAndOrdersOnChartControl : IQuotesSubscriber
    {
        // sync
        private readonly object _lockQuoteMessageProcess = new object();

        // quotes
        private double _currentPrice;

        private double CurrentPrice
        {
            get { return _currentPrice; }
            set
            {
                _currentPrice = value;
                // Every line receives the new price, so that profit shown on positions is
                // recalculated before the redraw.
                foreach (ChartOrderControl c in _chartOrders)
                {
                    c.CurrentMarketPrice = _currentPrice;
                }
                // Redraws on every price change, so that the profit text follows the market.
                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        // orders and positions
        public delegate void OrderChangedEventHandler(ChartScreen chartScreen, object tag, ChartOrderType chartOrderType, double newPrice);

        public event OrderChangedEventHandler OrderChanged;

        public delegate void OrderClosedEventHandler(ChartScreen chartScreen, object tag);

        public event OrderClosedEventHandler OrderClosed;

        public delegate void OrderDoubleClickEventHandler(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag);

        public event OrderDoubleClickEventHandler OrderDoubleClick;

        // style
        private Color _positionBackColor;
        private Color _positionBorderColor;
        private Color _positionTextColor;
        private Color _positionQuantityBackColor;
        private Color _positionQuantityTextColor;
        private Color _positionPriceUpColor;
        private Color _positionPriceDownColor;
        private Color _buyOrderBackColor;
        private Color _buyOrderBorderColor;
        private Color _buyOrderTextColor;
        private Color _buyOrderQuantityBackColor;
        private Color _buyOrderQuantityTextColor;
        private Color _sellOrderBackColor;
        private Color _sellOrderBorderColor;
        private Color _sellOrderTextColor;
        private Color _sellOrderQuantityBackColor;
        private Color _sellOrderQuantityTextColor;

        // settings (show / hide); defaults
        private clsApplicationProperties_PaperTrading_DrawingsInfo _orderOnChartSettings;

        public clsApplicationProperties_PaperTrading_DrawingsInfo OrderOnChartSettings
        {
            get { return _orderOnChartSettings; }
            // Assigning the settings rebuilds the lines at once, so they must be assigned before
            // BuildOrders is needed.
            set { _orderOnChartSettings = value; BuildOrders(); }
        }

        // references
        private ChartScreen _chartScreen;
        private TickerChartChartControl _tickerChartChartControl;

        // context menus
        private OrderContextMenu _orderContextMenu;
        private PositionContextMenu _positionContextMenu;

        // fields
        private List<ChartOrderControl> _chartOrders;
        private ChartOrderControl _currentChartOrder;
        private ChartOrderControl _chartOrderMouseIn;
        private ChartOrderControl _currentOrderOrPosition;
        private RectangleF _highlightedRect;
        private Point _loc_FW;

        public PositionsAndOrdersOnChartControl(ChartScreen chartScreen)
        {
            // style
            _positionBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBackColor;
            _positionBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBorderColor;
            _positionTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionTextColor;
            _positionQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityBackColor;
            _positionQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityTextColor;
            _positionPriceUpColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceUpColor;
            _positionPriceDownColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceDownColor;

            _buyOrderBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBackColor;
            _buyOrderBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBorderColor;
            _buyOrderTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderTextColor;
            _buyOrderQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityBackColor;
            _buyOrderQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityTextColor;

            _sellOrderBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBackColor;
            _sellOrderBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBorderColor;
            _sellOrderTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderTextColor;
            _sellOrderQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityBackColor;
            _sellOrderQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityTextColor;

            // fields
            _chartOrders = new List<ChartOrderControl>();
            _loc_FW = Point.Empty;

            // references
            _chartScreen = chartScreen;
            _tickerChartChartControl = chartScreen.tickerChartControl;

            // events of the ChartWinControl
            _tickerChartChartControl.ChartWinControl1.ExtraPaint += ChartWinControl1_NativePaint;
            _tickerChartChartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _tickerChartChartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _tickerChartChartControl.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
            _tickerChartChartControl.ChartWinControl1.MouseLeave += ChartWinControl1_MouseLeave;
            _tickerChartChartControl.ChartWinControl1.MouseDoubleClick += ChartWinControl1_MouseDoubleClick;

            // events of the ChartScreen
            _chartScreen.AfterUpdateData += _ChartScreen_AfterUpdateData;
            _chartScreen.DrawingsPropertiesChanged += ChartScreenOnDrawingsPropertiesChanged;
            _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;

            // context menus
            _orderContextMenu = new OrderContextMenu(chartScreen, _tickerChartChartControl);
            _orderContextMenu.OrderContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _orderContextMenu.OrderEditClicked += OrderContextMenu_EditClicked;
            _orderContextMenu.OrderCancelClicked += _OrderContextMenu_CancelClicked;

            _positionContextMenu = new PositionContextMenu(chartScreen, _tickerChartChartControl);
            _positionContextMenu.PositionContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _positionContextMenu.PositionSellClicked += _PositionContextMenu_SellClicked;

            QuotesTopicService.Instance.RegisterSubscriber(this);
        }

        private void ChartOnGetHitInfoEvent(object sender, TickerChartLib.GetHitInfoArgs e)
        {
            // While the chart is designing something of its own, these lines don't claim the hit.
            // An order drag in progress still does.
            if (_tickerChartChartControl.ChartWinControl1.Designing && _currentChartOrder == null)
            {
                return;
            }
            // Tagging the hit as PaperTradingDrawings is what the mouse handlers test for. Without
            // it they ignore presses on the lines.
            if (GetObjectAt((int)e.HitInfo.X, (int)e.HitInfo.Y) != null)
            {
                e.HitInfo.HitType = TickerChartLib.FormulaHitType.PaperTradingDrawings;
            }
        }

        private void ChartScreenOnDrawingsPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart)
        {
            if (isApplyToAllChart)
            {
                LorriLixService.Instance.RefreshOrdersOnAllCharts();
            }
            else
            {
                LorriLixService.Instance.RefreshOrdersOnChart(chartScreen);
            }
        }

        public void Dispose()
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            _tickerChartChartControl.ChartWinControl1.ExtraPaint -= ChartWinControl1_NativePaint;
            _tickerChartChartControl.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _tickerChartChartControl.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _tickerChartChartControl.ChartWinControl1.MouseDown -= ChartWinControl1_MouseDown;
            _chartScreen.AfterUpdateData -= _ChartScreen_AfterUpdateData;
            _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfoEvent -= ChartOnGetHitInfoEvent;
            _chartOrders.Clear();
            _chartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();

            // context menus
            if (_orderContextMenu != null)
            {
                _orderContextMenu.OrderContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _orderContextMenu.OrderEditClicked -= OrderContextMenu_EditClicked;
                _orderContextMenu.OrderCancelClicked -= _OrderContextMenu_CancelClicked;
                _orderContextMenu.Dispose();
            }
            if (_positionContextMenu != null)
            {
                _positionContextMenu.PositionContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _positionContextMenu.PositionSellClicked -= _PositionContextMenu_SellClicked;
                _positionContextMenu.Dispose();
            }
        }

        // update methods
        private void _ChartScreen_AfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildOrders();
        }

        private void UpdateRealTimeData(string newSymbol)
        {
            // -1 marks the price as unknown. Every line receives it until the first quote for the
            // symbol comes in.
            CurrentPrice = -1;
            if (!string.IsNullOrEmpty(newSymbol))
            {
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            }
        }

        private void HandleQuoteMessage(QuoteMessage update)
        {
            // Quote updates may arrive off the UI thread. The lock keeps two updates from writing
            // the price and updating the lines at the same time.
            lock (_lockQuoteMessageProcess)
            {
                // Only messages that carry a Last value change the price. Other fields are
                // ignored.
                if (update.ChangedData.ContainsKey(global::Common.FieldsConstants.FIELD_LAST_TRADE))
                {
                    CurrentPrice = update.ChangedData[global::Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue;
                }
            }
        }

        private void BuildOrders()
        {
            try
            {
                // The list is emptied first, so on an early return nothing is drawn. The finally
                // block still requests a redraw, which removes lines that are no longer valid.
                _chartOrders.Clear();
                // No lines are drawn without a symbol or when the settings turn trades off.
                // _orderOnChartSettings must be assigned before this runs.
                if (string.IsNullOrEmpty(_tickerChartChartControl.CompanySymbol) || !_orderOnChartSettings.ShowAllTradesOnChart)
                {
                    return;
                }
                List<LorriLixPositionInfo> _positions = new List<LorriLixPositionInfo>();
                if (_chartScreen.IsPositionsShown)
                {
                    _positions = LorriLixService.Instance.GetSortedPositionsForSymbol(_tickerChartChartControl.CompanySymbol);
                }
                List<LorriLixOrderInfo> _activeOrders = new List<LorriLixOrderInfo>();
                if (_chartScreen.IsOrdersShown)
                {
                    _activeOrders = LorriLixService.Instance.GetSortedActiveOrders(_tickerChartChartControl.CompanySymbol);
                }
                // Positions are added before orders. Orders therefore sit later in the list and
                // are drawn above positions, and are picked first on hit tests.
                foreach (LorriLixPositionInfo positionInfo in _positions)
                {
                    // A position line shows the change against the live price, cannot be moved,
                    // and shows an X. It is anchored at the average cost price.
                    ChartOrderControl positionChartOrder = CreateChartOrder(positionInfo, ChartOrderType.Position, positionInfo.AverageCostPrice, positionInfo.Quantity, "", true, false, true, false, _positionBackColor, _positionBorderColor, _positionTextColor, _positionQuantityBackColor, _positionQuantityTextColor);
                    _chartOrders.Add(positionChartOrder);
                }
                foreach (LorriLixOrderInfo queryInfo in _activeOrders)
                {
                    // Market orders have no limit price to place on the axis, so they are not
                    // drawn.
                    if (queryInfo.PriceType != LorriLixOrderPriceType.MARKET)
                    {
                        // Only orders the service marks as changeable can be dragged.
                        bool isChangeAllowed = queryInfo.IsChangeAllowed;
                        bool showX = true;
                        bool isPartiallyExecuted = queryInfo.Status == LorriLixOrderStatus.PartialExecuted;
                        if (queryInfo.Side == LorriLixOrderSide.SELL)
                        {
                            ChartOrderControl chartOrder = CreateChartOrder(queryInfo, ChartOrderType.Order, queryInfo.Price, queryInfo.Quantity, TcTextTranslation.ArabizingFormText("Sell", 3), false, isChangeAllowed, showX, isPartiallyExecuted, _sellOrderBackColor, _sellOrderBorderColor, _sellOrderTextColor, _sellOrderQuantityBackColor, _sellOrderQuantityTextColor);
                            _chartOrders.Add(chartOrder);
                        }
                        else // your order is buy order
                        {
                            ChartOrderControl chartOrder = CreateChartOrder(queryInfo, ChartOrderType.Order, queryInfo.Price, queryInfo.Quantity, TcTextTranslation.ArabizingFormText("Buy", 4), false, isChangeAllowed, showX, isPartiallyExecuted, _buyOrderBackColor, _buyOrderBorderColor, _buyOrderTextColor, _buyOrderQuantityBackColor, _buyOrderQuantityTextColor);
                            _chartOrders.Add(chartOrder);
                        }
                    }
                }
                // Resets the price to -1 until a new Last quote arrives. The subscription is then
                // refreshed for the current symbol.
                UpdateRealTimeData(_chartScreen.CompanySymbol);
            }
            finally
            {
                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Flags every line whose order id and type match. The flag blocks further close, drag and
        /// double-click actions on those lines.
        /// </summary>
        public void SetChartOrderInDeletingState(string orderId, ChartOrderType chartOrderType)
        {
            foreach (ChartOrderControl c in _chartOrders)
            {
                if ((c.Tag is LorriLixOrderInfo))
                {
                    if (((LorriLixOrderInfo)c.Tag).OrderClordId == orderId && c.ChartOrderType == chartOrderType)
                    {
                        c.InDeletingState = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one line with the shared fonts and up/down colours. The price and type are set
        /// here, and the live price is taken from the current value.
        /// </summary>
        private ChartOrderControl CreateChartOrder(object tag, ChartOrderType chartOrderType, double averagePrice, int quantity, string text, bool showChangeValue, bool isMoevable, bool showX,
            bool isPartiallyExecuted, Color backColor, Color borderColor, Color textColor, Color quantityBackColor, Color quantityTextColor)
        {
            ChartOrderControl chartOrder = new ChartOrderControl(this, _tickerChartChartControl);
            chartOrder.Tag = tag;
            chartOrder.ChartOrderType = chartOrderType;
            chartOrder.CurrentMarketPrice = CurrentPrice;
            chartOrder.OrderPrice = averagePrice;
            chartOrder.Quantity = quantity;
            chartOrder.Text = text;
            chartOrder.ShowChangeValue = showChangeValue;
            chartOrder.IsMoveable = isMoevable;
            chartOrder.ShowX = showX;
            chartOrder.IsPartiallyExecutedOrder = isPartiallyExecuted;
            chartOrder.BackColor = backColor;
            chartOrder.BorderColor = borderColor;
            chartOrder.TextColor = textColor;
            chartOrder.QuantityBackColor = quantityBackColor;
            chartOrder.QuantityTextColor = quantityTextColor;
            chartOrder.TextFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            chartOrder.NumbersFont = ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont;
            chartOrder.PriceUpColor = _positionPriceUpColor;
            chartOrder.PriceDownColor = _positionPriceDownColor;
            return chartOrder;
        }

        // chart win control events

        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            bool refreshChart = false;

            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                // no main area chart
                return;
            }

            // designing state the current order is nulled
            if (_tickerChartChartControl.ChartWinControl1.Designing && _currentChartOrder == null)
            {
                return;
            }

            // don't take control during dragging
            if (_tickerChartChartControl.ChartWinControl1.IsDragging)
            {
                return;
            }

            // ignore don't hit this drawings object
            if (_currentChartOrder == null &&
                _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType !=
                TickerChartLib.FormulaHitType.PaperTradingDrawings)
            {
                if (_chartOrderMouseIn != null)
                {
                    refreshChart = true;
                }
                HideToolTip();
                ResetCurrentState();
                if (refreshChart)
                {
                    _tickerChartChartControl.ChartWinControl1.NeedRedraw();
                }
                return;
            }

            // store the mouse location
            _loc_FW = e.Location;

            // get the current order under the mouse
            ChartOrderControl oldChartOrderMouseIn = _chartOrderMouseIn;
            RectangleF oldHighlightedRect = _highlightedRect;
            _highlightedRect = RectangleF.Empty;
            _chartOrderMouseIn = GetObjectAt(e.X, e.Y);

            // Tooltips are only looked up with no button pressed, so none appear while a button is
            // held.
            if (e.Button == MouseButtons.None)
            {
                // not handling the mose click

                ChartOrderControl order = GetObjectAt(e.X, e.Y);
                if ((order != null) && NeedToShowToolTip(order, e.Location, out _highlightedRect))
                {
                    _chartOrderMouseIn = order;
                    ShowToolTip();
                }
            }

            // if moved or resizing the rectangle
            if (_chartOrderMouseIn == null || oldChartOrderMouseIn != _chartOrderMouseIn || _highlightedRect.IsEmpty ||
                (oldHighlightedRect != _highlightedRect))
            {
                // is new rect is not highlihted colapse the tooltip
                if (oldHighlightedRect != RectangleF.Empty && _highlightedRect == Rectangle.Empty)
                {
                    HideToolTip();
                    refreshChart = true;
                }
            }

            // update the current mouse state
            if (_currentChartOrder != null)
            {
                // dragging mode
                float mouseY = e.Y - _currentChartOrder.MouseLocationToRect;

                // get the new order price
                double oldOrderPrice =
                    Math.Round(
                        _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(mouseY), 2);

                // get the current order price to compare in it
                double currentIncomingOrderPrice =
                    Math.Round(
                        _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(
                            _currentChartOrder.MainRect.Top + _currentChartOrder.MainRect.Height / 2), 2);
                double tickSize = MarketTickSize.Instance.GetTickSize(GetMarketAbrv(), oldOrderPrice);

                // Snapping only starts once the mouse has moved at least one tick away from the
                // drawn price. This stops small jitter from flagging the order as dragged or
                // forcing redraws.
                if (Math.Abs(oldOrderPrice - currentIncomingOrderPrice) >= tickSize)
                {
                    // Rounds the new price down to a multiple of the tick size. Example: 10.37
                    // with a tick of 0.05 leaves 10.35. The remainder is taken on decimals, so an
                    // exact multiple of the tick stays where it is.
                    oldOrderPrice = (double)((decimal)oldOrderPrice - ((decimal)oldOrderPrice % (decimal)tickSize));

                    _currentChartOrder.OrderPrice = oldOrderPrice;
                    _currentChartOrder.InDraggingMode = true;
                    _currentChartOrder.IsMouseHover = true;
                    refreshChart = true;
                }
            }
            else
            {
                // normal mode not dragging

                // update the order status under the mouse
                for (int i = _chartOrders.Count - 1; i >= 0; i--)
                {
                    ChartOrderControl c = _chartOrders[i];
                    bool isMouseIn = c.MainRect.Contains(e.X, e.Y);
                    if (c.IsMouseHover != isMouseIn)
                    {
                        c.IsMouseHover = isMouseIn;
                        refreshChart = true;
                    }
                }
            }

            // check if we need to redraw the chart
            if (refreshChart)
            {
                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        private bool NeedToShowToolTip(ChartOrderControl order, Point mouseLocation, out RectangleF highlightedRect)
        {
            RectangleF tempRect;
            // Position lines highlight their X, quantity and text parts. On orders the text part
            // counts only when the order is partly executed, because only then does it have a
            // tooltip.
            if (order.Tag.GetType() == typeof(LorriLixPositionInfo))
            {
                // check for X region
                tempRect = order.X_Rect;
                if (tempRect.Contains(mouseLocation))
                {
                    highlightedRect = order.X_Rect;
                    return true;
                }
                // then quntity region
                tempRect = order.Quantity_Rect;
                if (tempRect.Contains(mouseLocation))
                {
                    highlightedRect = order.Quantity_Rect;
                    return true;
                }
                // then text region
                tempRect = order.Text_Rect;
                if (tempRect.Contains(mouseLocation))
                {
                    highlightedRect = order.Text_Rect;
                    return true;
                }
            }
            else
            {
                // check for X region
                tempRect = order.X_Rect;
                if (tempRect.Contains(mouseLocation))
                {
                    highlightedRect = order.X_Rect;
                    return true;
                }
                // then quntity region
                tempRect = order.Quantity_Rect;
                if (tempRect.Contains(mouseLocation))
                {
                    highlightedRect = order.Quantity_Rect;
                    return true;
                }
                // then text region
                tempRect = order.Text_Rect;
                if (tempRect.Contains(mouseLocation) && order.IsPartiallyExecutedOrder)
                {
                    highlightedRect = order.Text_Rect;
                    return true;
                }
            }
            highlightedRect = RectangleF.Empty;
            return false;
        }

        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                // no main area chart
                return;
            }
            // skip it ( we ignore the base)
            if (_tickerChartChartControl.ChartWinControl1.Designing && _currentChartOrder == null)
            {
                return;
            }

            // ignore don't hit this drawings object
            if (_currentChartOrder == null &&
                _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != TickerChartLib.FormulaHitType.PaperTradingDrawings)
            {
                return;
            }

            if (_currentChartOrder != null)
            {
                // end the designing state
                _tickerChartChartControl.ChartWinControl1.Designing = false;
                if (_currentChartOrder.Tag is LorriLixOrderInfo)
                {
                    double currentPrice = ((LorriLixOrderInfo)_currentChartOrder.Tag).Price;
                    // Decimal is used so that the tick comparison is not thrown off by binary
                    // rounding of the doubles. Example: 10.35 minus 10.30 must come out as exactly
                    // 0.05.
                    decimal tickSize = (decimal)MarketTickSize.Instance.GetMinimumTickSize(GetMarketAbrv());
                    decimal difference = Math.Abs(((decimal)_currentChartOrder.OrderPrice) - ((decimal)currentPrice));
                    // The change is only raised for an order with a positive stored price that
                    // moved at least one minimum tick. Otherwise BuildOrders rebuilds every line
                    // from the service, which puts the dragged line back at its stored price.
                    if (currentPrice > 0 && difference >= tickSize)
                    {
                        if (OrderChanged != null)
                        {
                            OrderChanged(_chartScreen, _currentChartOrder.Tag, _currentChartOrder.ChartOrderType, _currentChartOrder.OrderPrice);
                        }
                    }
                    else
                    {
                        BuildOrders();
                    }
                }
            }
            else
            {
                if (_chartOrderMouseIn == null)
                {
                    return;
                }
                if (e.Button == MouseButtons.Right)
                {
                    // The menu point is converted from chart coordinates to the screen's client
                    // area, because the menus belong to the ChartScreen.
                    Point location = _chartScreen.PointToClient(_tickerChartChartControl.PointToScreen(e.Location));
                    // Anything that is not an Order is treated as a position, so its Tag must be a
                    // LorriLixPositionInfo.
                    if (_chartOrderMouseIn.ChartOrderType == ChartOrderType.Order)
                    {
                        LorriLixOrderInfo queryInfo = (LorriLixOrderInfo)_chartOrderMouseIn.Tag;
                        ShowOrderContextMenu(queryInfo.OrderClordId, location);
                    }
                    else
                    {
                        LorriLixPositionInfo positionInfo = (LorriLixPositionInfo)_chartOrderMouseIn.Tag;
                        ShowPositionContextMenu(positionInfo.PortfolioNumber, location);
                    }
                }
                else
                {
                    RectangleF rf = _chartOrderMouseIn.X_Rect;
                    // A left click on the X raises OrderClosed, unless a delete is already pending
                    // for this line.
                    if (rf.Contains(e.X, e.Y) && !_chartOrderMouseIn.InDeletingState)
                    {
                        if (OrderClosed != null)
                        {
                            OrderClosed(_chartScreen, _chartOrderMouseIn.Tag);
                        }
                    }
                }
            }
            // Clears the drag and hover state before replaying a move at the same point. That
            // replay recomputes the hover, highlight and tooltip from scratch.
            ResetCurrentState();
            ChartWinControl1_MouseMove(null, e);
        }

        private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                // no main area chart
                return;
            }

            // skip it ( we ignore the base)
            if (_tickerChartChartControl.ChartWinControl1.Designing && _currentChartOrder == null)
            {
                return;
            }
            // ignore don't hit this drawings object
            if (_tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType !=
                TickerChartLib.FormulaHitType.PaperTradingDrawings)
            {
                return;
            }

            // Any stale drag or hover left from an earlier press is dropped before the new press
            // is read.
            ResetCurrentState();

            // we don't have a current dragged order or not start dragging
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            ChartOrderControl order = GetObjectAt(e.X, e.Y);
            if (order != null && order.IsMoveable)
            {
                RectangleF rf = order.X_Rect;
                // Clicking the X never starts a drag, so the click can reach MouseUp as a close.
                // Lines already in the deleting state cannot be moved.
                if (!rf.Contains(e.X, e.Y) && !order.InDeletingState)
                {
                    // start designing
                    _tickerChartChartControl.ChartWinControl1.Designing = true;
                    _currentChartOrder = order;
                    // The offset runs from the order's centre to the click. Example: MainRect.Y
                    // 100, Height 20, click at y 115 gives 115 − 100 − 10 = 5.
                    _currentChartOrder.MouseLocationToRect = e.Y - _currentChartOrder.MainRect.Y -
                                                             _currentChartOrder.MainRect.Height / 2;
                }
            }

            ChartWinControl1_MouseMove(null, e);
        }

        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void ChartWinControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                // no main area chart
                return;
            }

            // ignore don't hit this drawings object
            if (_tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType !=
                TickerChartLib.FormulaHitType.PaperTradingDrawings)
            {
                return;
            }

            ResetCurrentState();
            ChartOrderControl order = GetObjectAt(e.X, e.Y);
            if (order != null && !order.InDeletingState)
            {
                RectangleF rf = order.X_Rect;
                // A double click on the X does nothing here. The X is handled by MouseUp.
                if (rf.Contains(e.Location))
                {
                    return;
                }

                if (order.Tag.GetType() == typeof(LorriLixOrderInfo))
                {
                    LorriLixOrderInfo order1 = (LorriLixOrderInfo)order.Tag;
                    // Orders that can't be changed show a message instead of opening the editor.
                    // Positions always raise OrderDoubleClick.
                    if (!order1.IsChangeAllowed)
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Sell", 0), "", TcTextTranslation.ArabizingFormText(97, 12)), _chartScreen, false);
                    }
                    else if (OrderDoubleClick != null)
                    {
                        OrderDoubleClick(_chartScreen, order.ChartOrderType, order.Tag);
                    }
                }
                else
                {
                    if (OrderDoubleClick != null)
                    {
                        OrderDoubleClick(_chartScreen, order.ChartOrderType, order.Tag);
                    }
                }
            }
            ChartWinControl1_MouseMove(null, e);
        }

        private void ChartWinControl1_NativePaint(object sender, TickerChartLib.NativePaintArgs e)
        {
            // If the chart supplies a replacement bitmap, the lines are painted onto it instead of
            // the native one.
            Bitmap img = e.NativeBitmap;
            if (e.NewBitmap != null)
            {
                img = e.NewBitmap;
            }
            using (Graphics g = Graphics.FromImage(img))
            {
                Render(g);
            }
        }

        private void OrderOrPositionContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            // The menu is cancelled when no line is under the mouse. Otherwise the line is
            // remembered for Edit, since hover state may change while the menu is open.
            if (_chartOrderMouseIn == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }
            _currentOrderOrPosition = _chartOrderMouseIn;
        }

        private void OrderContextMenu_EditClicked(object sender, EventArgs e)
        {
            if (_currentOrderOrPosition == null)
            {
                return;
            }

            if (OrderDoubleClick != null)
            {
                OrderDoubleClick(_chartScreen, _currentOrderOrPosition.ChartOrderType, _currentOrderOrPosition.Tag);
            }
        }

        private void _OrderContextMenu_CancelClicked(object sender, EventArgs e)
        {
            // The order is looked up again by the id the menu was opened with. If the order has
            // since left the service, nothing is raised.
            LorriLixOrderInfo order = LorriLixService.Instance.GetOpenInfo(_orderContextMenu.OrderId);
            if (order == null)
            {
                return;
            }
            if (OrderClosed != null)
            {
                OrderClosed(_chartScreen, order);
            }
        }

        private void _PositionContextMenu_SellClicked(object sender, EventArgs e)
        {
            // The position is looked up by portfolio and the current symbol. If it is already
            // gone, nothing is raised.
            LorriLixPositionInfo positionInfo = LorriLixService.Instance.GetPositionInfo(_positionContextMenu.PortfolioId, _chartScreen.CompanySymbol);
            if (positionInfo == null)
            {
                return;
            }
            if (OrderClosed != null)
            {
                OrderClosed(_chartScreen, positionInfo);
            }
        }

        private void ShowOrderContextMenu(string orderId, Point location)
        {
            _orderContextMenu.ShowContextMenu(orderId, location);
        }

        private void ShowPositionContextMenu(string portfolioId, Point location)
        {
            _positionContextMenu.ShowPositionContextMenu(portfolioId, location);
        }

        private void Render(Graphics g)
        {
            // Every line except the one being dragged is drawn first. The dragged line is drawn
            // last so that it sits on top of any line it overlaps.
            for (int i = 0; i < _chartOrders.Count; i++)
            {
                if (_chartOrders[i] != _currentChartOrder)
                {
                    _chartOrders[i].Draw(g);
                }
            }
            if (_currentChartOrder != null)
            {
                _currentChartOrder.Draw(g);
            }
        }

        private ChartOrderControl GetObjectAt(int x, int y)
        {
            // The list is searched from the end, so the line drawn last, which is on top, wins
            // where rectangles overlap. This is the reverse of the order used in Render.
            for (int i = _chartOrders.Count - 1; i >= 0; i--)
            {
                ChartOrderControl o = _chartOrders[i];
                // Only the move handle, text, quantity and X parts count as hits. Empty parts of
                // MainRect do not.
                RectangleF rf = o.MoveHandle_Rect;
                if (!rf.Contains(x, y))
                {
                    // we are not hitting this object
                    rf = o.Text_Rect;
                    if (!rf.Contains(x, y))
                    {
                        // we are not hitting this object
                        rf = o.Quantity_Rect;
                        if (!rf.Contains(x, y))
                        {
                            // we are not hitting this object
                            rf = o.X_Rect;
                            if (!rf.Contains(x, y))
                            {
                                continue;
                            }
                        }
                    }
                }
                return o;
            }
            return null;
        }

        /// <summary>
        /// Drops hover and drag flags on every line and ends any drag. Designing on the chart is
        /// left as it is.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (ChartOrderControl c in _chartOrders)
            {
                c.IsMouseHover = false;
                c.InDraggingMode = false;
            }
            _currentChartOrder = null;
        }

        private string GetMarketAbrv()
        {
            string currentSymbol = _chartScreen.CompanySymbol;
            if (!string.IsNullOrEmpty(currentSymbol))
            {
                // Takes everything after the first dot as the market code. Without a dot, IndexOf
                // returns -1 and the whole symbol is returned.
                return currentSymbol.Substring(currentSymbol.IndexOf(".") + 1);
            }

            return "";
        }

        private void HideToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.Label);
        }

        private void ShowToolTip()
        {
            CustomTextToolTip.Instance.ToolTipText = GetToolTipText();
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, _tickerChartChartControl, GetToolTipLocation());
        }

        public string GetToolTipText()
        {
            RectangleF tempRect;
            // The regions are checked in the same order as in NeedToShowToolTip: X, then quantity,
            // then text. The text chosen always matches the highlighted rectangle. Null is
            // returned where no region matches.
            if (_chartOrderMouseIn.Tag.GetType() == typeof(LorriLixPositionInfo))
            {
                // check it is close order
                tempRect = _chartOrderMouseIn.X_Rect;
                if (tempRect.Contains(_loc_FW))
                {
                    return TcTextTranslation.ArabizingFormText(31, 1);
                }

                // check it is quantity region
                tempRect = _chartOrderMouseIn.Quantity_Rect;
                if (tempRect.Contains(_loc_FW))
                {
                    return TcTextTranslation.ArabizingFormText(104, 8);
                }

                // check it is text region
                tempRect = _chartOrderMouseIn.Text_Rect;
                if (tempRect.Contains(_loc_FW))
                {
                    return TcTextTranslation.ArabizingFormText(101, 7);
                }
            }
            else
            {
                // check it is close order
                tempRect = _chartOrderMouseIn.X_Rect;
                if (tempRect.Contains(_loc_FW))
                {
                    return TcTextTranslation.ArabizingFormText("Sell", 0);
                }

                // check it is quantity region
                tempRect = _chartOrderMouseIn.Quantity_Rect;
                if (tempRect.Contains(_loc_FW))
                {
                    return TcTextTranslation.ArabizingFormText(104, 8);
                }

                // check it is text region
                tempRect = _chartOrderMouseIn.Text_Rect;
                if (tempRect.Contains(_loc_FW) && _chartOrderMouseIn.IsPartiallyExecutedOrder)
                {
                    return TcTextTranslation.ArabizingFormText(91, 10);
                }
            }

            return null;
        }

        private Point GetToolTipLocation()
        {
            Rectangle highlightedRectangle = Rectangle.Round(_highlightedRect);
            // If the highlighted part ends left of the tooltip's width, right-aligning would push
            // the tooltip past the left edge, so it is left-aligned instead. Example: X 10, Width
            // 30, tooltip 120 wide gives 40 < 120.
            bool isToolTipReachRight = highlightedRectangle.X + highlightedRectangle.Width < (CustomTextToolTip.Instance.Width);
            // The tooltip goes above the part with a 5 px gap, unless that would leave less than
            // one tooltip height of room, in which case it goes 5 px below. Example: Top 100,
            // height 30 gives 65, which is not below 30, so it stays above.
            bool isToolTipReachTop = highlightedRectangle.Top - CustomTextToolTip.Instance.Height - 5 < CustomTextToolTip.Instance.Height;

            int toolTipYLocation = highlightedRectangle.Top - CustomTextToolTip.Instance.Height - 5;
            if (isToolTipReachTop)
            {
                toolTipYLocation = highlightedRectangle.Bottom + 5;
            }

            int toolTipXLocation = highlightedRectangle.X + highlightedRectangle.Width - CustomTextToolTip.Instance.Width;
            if (isToolTipReachRight)
            {
                toolTipXLocation = highlightedRectangle.X;
            }

            // The location is worked out in chart coordinates and converted to screen coordinates
            // for the tooltip service.
            return _tickerChartChartControl.PointToScreen(new Point(toolTipXLocation, toolTipYLocation));
        }

        public HashSet<string> QuoteSymbols()
        {
            // With no symbol, no quote topics are requested.
            if (string.IsNullOrEmpty(_chartScreen.CompanySymbol))
            {
                return new HashSet<string>();
            }
            HashSet<string> symbols = new HashSet<string>();
            symbols.Add(_chartScreen.CompanySymbol);
            return symbols;
        }

        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> requestedPrimaryColumns = new HashSet<string>();
            requestedPrimaryColumns.Add(global::Common.FieldsConstants.FIELD_LAST_TRADE);
            return requestedPrimaryColumns;
        }

        public string QuoteFilterID()
        {
            return "PositionsAndOrdersOnChartControl";
        }

        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            // Updates are dropped once the screen is gone or has no handle yet. This prevents
            // redrawing a control that cannot paint.
            if (_chartScreen.IsDisposed || !_chartScreen.IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage iMessage in updates)
            {
                // Messages are filtered by symbol, because the service may push updates for other
                // symbols.
                if (iMessage.CompanyInfo != null && (iMessage.CompanyInfo.Symbol == _chartScreen.CompanySymbol))
                {
                    HandleQuoteMessage(iMessage);
                }
            }
        }
    }
}
