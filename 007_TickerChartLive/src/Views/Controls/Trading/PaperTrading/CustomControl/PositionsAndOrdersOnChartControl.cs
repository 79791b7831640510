/*
 * Draws the paper-trading positions, active orders and executed transactions for the chart's
 * current symbol on top of the chart bitmap, and turns mouse input over them into drag, close,
 * sell, edit and detail requests that it raises as events. BuildOrders rebuilds the list of order
 * and position line controls and the list of transaction markers from PaperTradingService whenever
 * the chart data or these settings change, and each paint pass draws both lists through Render.
 * The mouse handlers share a small state of selected, hovered and context-menu orders: MouseDown
 * selects a movable order and sets the chart's Designing flag, MouseMove drags it, and MouseUp
 * finishes the drag, raises OrderChanged or rebuilds, then resets the state and replays MouseMove.
 * As a quotes subscriber it takes last-trade updates for the chart symbol and asks for a redraw on
 * each one. Dispose unregisters from the quotes service, removes the paint and main mouse handlers
 * and disposes both context menus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartControl4;
using Common;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.Trading.Common.ContextMenu;
using DateTime = System.DateTime;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl
{
    public class PositionsAndOrdersOnChartControl : IQuotesSubscriber
    {
        #region Declare

        /// <summary>
        /// Both tooltip colors are copied from the current theme once, in the constructor.
        /// </summary>
        private Color _innerToolTipForeColor;
        private Color _innerToolTipBorderColor;

        #endregion

        #region Main Properties

        /// <summary>
        /// Raised when a drag ends at a valid price; it passes the dragged order's Tag, the part of
        /// the order that was grabbed (SelectedOrderType) and the new price.
        /// </summary>
        public event OrderChangedEventHandler OrderChanged;
        /// <summary>
        /// Raised when the close area of an order line is clicked, or when Cancel is picked from
        /// the order context menu; it passes both the line control and its Tag.
        /// </summary>
        public event OrderClosedEventHandler OrderClosed;
        /// <summary>
        /// Raised when the close area of a position line is clicked, with the position info from
        /// the line's Tag, or when Sell is picked from the position menu, with position info looked
        /// up again at that moment.
        /// </summary>
        public event SellPositionEventHandler SellPosition;
        /// <summary>
        /// Raised on a double-click over an order's price area, or when Edit is picked from the
        /// order context menu.
        /// </summary>
        public event OrderDoubleClickEventHandler OrderDoubleClick;

        private clsApplicationProperties_PaperTrading_DrawingsInfo _orderOnChartSettings;

        public clsApplicationProperties_PaperTrading_DrawingsInfo OrderOnChartSettings
        {
            get { return _orderOnChartSettings; }
            // Assigning the settings rebuilds all lines and markers at once. BuildOrders reads
            // ShowAllTradesOnChart from this object whenever the chart has a symbol, so it has to
            // be assigned before any rebuild that runs with a symbol.
            set
            {
                _orderOnChartSettings = value;
                BuildOrders();
            }
        }

        #endregion

        #region Read Only Property

        private readonly ChartScreen _chartScreen;
        /// <summary>
        /// The same control the chart screen exposes as tickerChartControl; all drawing, hit
        /// testing and cursor changes go through it.
        /// </summary>
        private readonly TickerChartChartControl _chartControl;
        /// <summary>
        /// Each context menu is created once per instance and shares the same opening handler,
        /// which pins the hovered order.
        /// </summary>
        private readonly OrderContextMenu _orderContextMenu;
        private readonly PositionContextMenu _positionContextMenu;

        #endregion

        #region Order Fields

        /// <summary>
        /// Written only from quote updates, under _lastTradePriceLocker, through the LastTradePrice
        /// setter.
        /// </summary>
        private double _lastTradePrice;
        /// <summary>
        /// Serializes writes in HandleQuoteMessage; the LastTradePrice getter reads without taking
        /// it.
        /// </summary>
        private readonly object _lastTradePriceLocker;
        /// <summary>
        /// Transaction markers rebuilt by BuildOrders; Render draws them clipped to the main chart
        /// canvas.
        /// </summary>
        private readonly List<ChartTransactionControl> _listChartTransactions;
        /// <summary>
        /// Position lines come first, then order lines, in the order BuildOrders adds them.
        /// GetOrderAt returns the first match, so where a position and an order overlap, the
        /// position is the one hit.
        /// </summary>
        private readonly List<ChartOrderControl> _listChartOrders;
        /// <summary>
        /// The order being dragged. MouseDown sets it only when HandleMouseDown reports a grabbed
        /// part, and Render draws it last so it stays on top.
        /// </summary>
        private ChartOrderControl _currentSelectedChartOrder;
        /// <summary>
        /// The order under the pointer as last computed by MouseMove; MouseUp and the menu opening
        /// handler act on it.
        /// </summary>
        private ChartOrderControl _currentMousedOverChartOrder;
        /// <summary>
        /// Pinned when a context menu opens. MouseUp saves and restores it around ResetCurrentState
        /// so that Edit, Cancel and Sell can still reach it after the click.
        /// </summary>
        private ChartOrderControl _currentContextMenuChartOrder;
        /// <summary>
        /// Holds the point of the last right-click that opened a menu, which Edit and Cancel use
        /// again, and also the press point of a left MouseDown that selected an order. MouseMove
        /// starts a drag only once the pointer is somewhere other than this point.
        /// </summary>
        private Point _lastRightMouseLocation;
        #endregion

        /// <summary>
        /// Order Events
        /// </summary>
        #region Events Handler

        public delegate void OrderChangedEventHandler(object tag, ChartOrderType chartOrderType, double newPrice);

        /// <summary>
        /// The tag argument is the order or position info object stored on the line control.
        /// </summary>
        public delegate void OrderClosedEventHandler(ChartScreen chartScreen, ChartOrderControl chartOrder, object tag);

        public delegate void SellPositionEventHandler(ChartScreen chartScreen, object tag);

        public delegate void OrderDoubleClickEventHandler(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag);

        #endregion

        /// <summary>
        /// The chart screen must already have its tickerChartControl, since every handler is
        /// attached to it here. The lists and the lock are created before QuotesTopicService
        /// registration, so quote pushes never meet uninitialized state.
        /// </summary>
        public PositionsAndOrdersOnChartControl(ChartScreen chartScreen)
        {
            _innerToolTipForeColor = ObtaRia.Main.CurrentTheme.ChartOrder_ToolTip_ForeColor;
            _innerToolTipBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_ToolTip_BorderColor;
            _lastTradePriceLocker = new object();
            _listChartTransactions = new List<ChartTransactionControl>();
            _listChartOrders = new List<ChartOrderControl>();

            _chartScreen = chartScreen;
            _chartControl = chartScreen.tickerChartControl;
            // ExtraPaint hands over the chart bitmap, and Render draws onto it after the chart has
            // drawn.
            _chartControl.ChartWinControl1.ExtraPaint += ChartWinControl1_NativePaint;
            _chartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _chartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _chartControl.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
            _chartControl.ChartWinControl1.MouseLeave += ChartWinControl1_MouseLeave;
            _chartControl.ChartWinControl1.MouseDoubleClick += ChartWinControl1_MouseDoubleClick;
            // Any data reload on the chart screen rebuilds lines and markers, so they follow
            // symbol and period changes.
            _chartScreen.AfterUpdateData += ChartScreenOnAfterUpdateData;
            _chartScreen.DrawingsPropertiesChanged +=ChartScreenOnDrawingsPropertiesChanged;
          

            // The chart asks this handler whether a point belongs to a custom element. The mouse
            // handlers below act only when the answer is FormulaHitType.CustomControl, unless an
            // order is already selected.
            _chartControl.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;
            _orderContextMenu = new OrderContextMenu(chartScreen, _chartControl);
            _orderContextMenu.OrderContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _orderContextMenu.OrderEditClicked += OrderContextMenu_EditClicked;
            _orderContextMenu.OrderCancelClicked += OrderContextMenu_CancelClicked;

            _positionContextMenu = new PositionContextMenu(chartScreen, _chartControl);
            _positionContextMenu.PositionContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _positionContextMenu.PositionSellClicked += PositionContextMenu_SellClicked;
            QuotesTopicService.Instance.RegisterSubscriber(this);
        }

        /// <summary>
        /// Claims the hit when the point lies on any order or position line, or inside any
        /// transaction image. The chart's float coordinates are cut to int for these tests.
        /// </summary>
        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            // In design mode with no order of this control selected, or during replay, no hit is
            // claimed and the chart keeps its normal behavior.
            if ((_chartControl.ChartWinControl1.Designing && _currentSelectedChartOrder == null) || _chartControl.ChartWinControl1.InReplayingMode)
            {
                return;
            }
            var x = (int)e.HitInfo.X;
            var y = (int)e.HitInfo.Y;
            var isMousedOverChartOrder = false;
            foreach (var chartOrder in _listChartOrders)
            {
                if (chartOrder.IsCurrentlyOverChartOrder(new Point(x, y)))
                {
                    isMousedOverChartOrder = true;
                    break;
                }
            }
            if (isMousedOverChartOrder || GetTransactionAt(x, y) != null)
            {
                e.HitInfo.HitType = FormulaHitType.CustomControl;
            }
        }



        /// <summary>
        /// Rather than rebuilding locally, asks the service to refresh either every chart or only
        /// this one, according to the apply-to-all flag.
        /// </summary>
        private void ChartScreenOnDrawingsPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart)
        {
            if (isApplyToAllChart)
            {
                PaperTradingService.Instance.RefreshOrdersOnAllCharts();
                return;
            }
            PaperTradingService.Instance.RefreshOrdersOnChart(chartScreen);
        }

        // We should call this when the chart control wouldn't be used so that it would release all of the resources and unregister all of the events
        public void Dispose()
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            _chartControl.ChartWinControl1.ExtraPaint -= ChartWinControl1_NativePaint;
            _chartControl.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _chartControl.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _chartControl.ChartWinControl1.MouseDown -= ChartWinControl1_MouseDown;
            _chartScreen.AfterUpdateData -= ChartScreenOnAfterUpdateData;
            _chartControl.ChartWinControl1.Chart.GetHitInfoEvent -= ChartOnGetHitInfoEvent;
            // Order lines are cleared and a redraw requested, so the chart repaints without them
            // now that the paint handler is detached.
            _listChartOrders.Clear();
            _chartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
            if (_orderContextMenu != null)
            {
                _orderContextMenu.OrderContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _orderContextMenu.OrderEditClicked -= OrderContextMenu_EditClicked;
                _orderContextMenu.OrderCancelClicked -= OrderContextMenu_CancelClicked;
                _orderContextMenu.Dispose();
            }
            if (_positionContextMenu != null)
            {
                _positionContextMenu.PositionContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _positionContextMenu.PositionSellClicked -= PositionContextMenu_SellClicked;
                _positionContextMenu.Dispose();
            }
        }

        #region On Update Data

        /// <summary>
        /// Rebuilds on every data update, so lines and markers follow the candles that are loaded
        /// now.
        /// </summary>
        private void ChartScreenOnAfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildOrders();
        }

        #endregion

        #region Update Real Time Data

        /// <summary>
        /// For a non-empty symbol, tells the quotes service that this subscriber's topics changed.
        /// The topics are the ones QuoteSymbols and QuoteRealTimeColumns return: the chart symbol
        /// and the last-trade field.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol) 
        {
            if (!string.IsNullOrEmpty(newSymbol))
            {
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            }
        }

        /// <summary>
        /// The setter asks for a redraw on every assignment, even when the price has not changed.
        /// </summary>
        public double LastTradePrice
        {
            get { return _lastTradePrice; }
            private set
            {
                _lastTradePrice = value;
                _chartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Only the last-trade field is read from a message; messages without it change nothing.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_lastTradePriceLocker)
            {
                if (update.ChangedData.ContainsKey(global::Common.FieldsConstants.FIELD_LAST_TRADE))
                {
                    LastTradePrice = update.ChangedData[global::Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue;
                }
            }
        }

        #endregion

        #region Build Chart Orders and Transactions

        /// <summary>
        /// Both lists are cleared first, so an empty symbol or ShowAllTradesOnChart turned off
        /// leaves the chart with no lines or markers. The finally block asks for a redraw on every
        /// path, including early returns; exceptions still propagate. Positions, active orders and
        /// transactions are collected for every account, then each kind is kept only when the chart
        /// screen has it turned on.
        /// </summary>
        private void BuildOrders()
        {
            try
            {
                _listChartOrders.Clear();

                _listChartTransactions.Clear();

                // The symbol read here is the chart control's; the quotes subscription below uses
                // the chart screen's symbol.
                if (!string.IsNullOrEmpty(_chartControl.CompanySymbol))
                {
                    // Returning here still runs the finally block, so the lists just cleared are
                    // redrawn as empty.
                    if (!_orderOnChartSettings.ShowAllTradesOnChart)
                    {
                        return;
                    }

                    var listPosition = new List<cls_PaperTradingPositionInfo>();
                    var listOrders = new List<cls_PaperTradingOrderInfo>();
                    var listTransactions = new List<cls_PaperTradingAccountTransactions>();
                    foreach (cls_PaperTradingAccountInfo info in PaperTradingService.Instance.Accounts.ListAccounts)
                    {
                        //getting all positions match this symbol
                        var listPositionsMatchSymbol = PaperTradingService.Instance.Accounts.GetSortedPositionsForSymbol(info.ID, _chartControl.CompanySymbol);
                        // A null list from the service is skipped, and the shown flags filter each
                        // kind on its own.
                        if (_chartScreen.IsPositionsShown && listPositionsMatchSymbol != null)
                        {
                            listPosition.AddRange(listPositionsMatchSymbol);
                        }
                        //getting all orders match this symbol
                        var listOrdersMatchSymbol = PaperTradingService.Instance.Accounts.GetSortedActiveOrders(info.ID, _chartControl.CompanySymbol);
                        if (_chartScreen.IsOrdersShown && listOrdersMatchSymbol != null)
                        {
                            listOrders.AddRange(listOrdersMatchSymbol);
                        }
                        //getting all transactions match this symbol
                        var listTransactionsMatchSymbol = PaperTradingService.Instance.Accounts.GetSortedTransaction(info.ID, _chartControl.CompanySymbol);
                        if (_chartScreen.IsTransactionShown && listTransactionsMatchSymbol != null)
                        {
                            listTransactions.AddRange(listTransactionsMatchSymbol);
                        }
                    }

                    // Markers are numbered by side within each candle. For example, buys at 10:01
                    // and 10:03 and a sell at 10:04 that all map to the 10:00 candle get buy
                    // indexes 1 and 2 and sell index 1. The counters reset only when the candle
                    // changes between consecutive transactions in listTransactions, which holds
                    // each account's transactions one after another.
                    var buyTransactionIndex = 0;
                    var sellTransactionIndex = 0;
                    // Starts at the default DateTime, so the first transaction that maps to a real
                    // candle resets both counters.
                    DateTime oldTransactionDateTime = new DateTime();
                    //Create Transaction Position
                    foreach (var clsFilteredTransaction in listTransactions)
                    {
                        var isBuyTransaction = clsFilteredTransaction.AccountTransactionType == PaperTradingAccountTransactionType.Buy;
                        //New transaction date, reset buy and sell count index
                        double highPrice;
                        double lowPrice;
                        DateTime nearestCandleDate;
                        // Transactions that cannot be placed on a candle are dropped: no chart
                        // data, a date before the first candle, or a failed search.
                        if (GetNearestCandleDate(clsFilteredTransaction.TransactionDate, out nearestCandleDate, out highPrice, out lowPrice))
                        {
                            if (oldTransactionDateTime != nearestCandleDate)
                            {
                                buyTransactionIndex = 0;
                                sellTransactionIndex = 0;
                            }

                            oldTransactionDateTime = nearestCandleDate;

                            _listChartTransactions.Add(CreateChartTransaction(clsFilteredTransaction, isBuyTransaction, ref buyTransactionIndex, ref sellTransactionIndex, highPrice,
                                                                              lowPrice, nearestCandleDate));
                        }
                    }
                    //Create Chart Position
                    foreach (var clsFilteredPostion in listPosition)
                    {
                        // Each position becomes a line control of type Position, with the position
                        // info as its Tag.
                        _listChartOrders.Add(new ChartOrderControl(this, _chartControl, clsFilteredPostion, ChartOrderType.Position));
                    }
                    //Create Chart Orders
                    foreach (var clsFilteredOrder in listOrders)
                    {
                        //ignoring stop hidden
                        if (clsFilteredOrder.Type == PaperTradingOrderType.StopHidden)
                        {
                            continue;
                        }
                        if (clsFilteredOrder.Type == PaperTradingOrderType.StopLimit)
                        {
                            _listChartOrders.Add(new ChartOrderControl(this, _chartControl, clsFilteredOrder, ChartOrderType.StopLimit));
                        }
                        else
                        {
                            _listChartOrders.Add(new ChartOrderControl(this, _chartControl, clsFilteredOrder, ChartOrderType.Limit));
                        }
                    }
                    // Each rebuild refreshes the quotes subscription, so a symbol change also
                    // changes the topics that feed LastTradePrice.
                    UpdateRealTimeData(_chartScreen.CompanySymbol);
                }
            }
            finally
            {
                // Runs on every path out of the try block, so the chart always repaints from the
                // current lists.
                _chartControl.ChartWinControl1.NeedRedraw();
            }
        }

        #region Create chart transaction

        /// <summary>
        /// Buys are placed below the candle and sells above it (IsBellowCandle). The index is
        /// pre-incremented through ref, so the first marker of a side in a candle is 1 and the
        /// caller's counter moves on for the next one. The candle's high, low and date are stored
        /// on the marker with theme colors, font, image and translated tooltip text.
        /// </summary>
        private ChartTransactionControl CreateChartTransaction(cls_PaperTradingAccountTransactions curTransaction, bool isBuyTransaction, ref int buyTransactionIndex,
                                                               ref int sellTransactionIndex, double hightPrice, double lowPrice,
                                                               DateTime nearestCandleDate)
        {
            var chartTransaction = new ChartTransactionControl(_chartControl);
            chartTransaction.Tag = curTransaction;
            chartTransaction.IsBellowCandle = isBuyTransaction;
            chartTransaction.Index = isBuyTransaction ? ++buyTransactionIndex : ++sellTransactionIndex;
            chartTransaction.ToolTipBackColor = ObtaRia.Main.CurrentTheme.ChartTransaction_ToolTip_BackColor;
            chartTransaction.ToolTipForeColor = ObtaRia.Main.CurrentTheme.ChartTransaction_ToolTip_ForeColor;
            chartTransaction.ToolTipBorderColor = ObtaRia.Main.CurrentTheme.ChartTransaction_ToolTip_BorderColor;
            chartTransaction.ToolTipText = PaperTradingService.TranslatePaperTradingAccountTransactionType(curTransaction);
            chartTransaction.ToolTipFont = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;
            chartTransaction.TransationImage = isBuyTransaction ? ObtaRia.Main.CurrentTheme.ChartTransaction_Buy : ObtaRia.Main.CurrentTheme.ChartTransaction_Sell;
            chartTransaction.HighPrice = hightPrice;
            chartTransaction.LowPrice = lowPrice;
            chartTransaction.NearestCandleDate = nearestCandleDate;
            return chartTransaction;
        }

        #endregion

        /// <summary>
        /// Marks every line whose Tag is exactly cls_PaperTradingOrderInfo and whose ID and
        /// ChartOrderType both match; position lines are never marked. A marked line can no longer
        /// be dragged, closed by click or double-clicked. The mark is lost on the next BuildOrders,
        /// which creates new controls.
        /// </summary>
        public void SetChartOrderInDeletingState(string orderId, ChartOrderType chartOrderType)
        {
            foreach (var order in _listChartOrders)
            {
                if (order.Tag.GetType() != typeof(cls_PaperTradingOrderInfo))
                {
                    continue;
                }
                if ((((cls_PaperTradingOrderInfo)(order.Tag)).ID != orderId)) 
                {
                    continue;
                }
                if (order.ChartOrderType != chartOrderType)
                {
                    continue;
                }
                order.InDeletingState = true;
            }
        }

        #endregion

        #region Chart Wind Control Event Handler

        /// <summary>
        /// `ret` collects whether anything visible changed, and there is a single redraw at the
        /// end. Nothing happens when the main area is hidden, in design mode without this control's
        /// selection, or while the chart is dragging.
        /// </summary>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            var ret = false;
            if (!_chartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_chartControl.ChartWinControl1.Designing && _currentSelectedChartOrder == null)
            {
                return;
            }
            if (_chartControl.ChartWinControl1.IsDragging)
            {
                return;
            }
            // Fast path when nothing is selected and the pointer is off every custom element: hide
            // tooltips, reset all hover state, and redraw only if something was shown before.
            if (_currentSelectedChartOrder == null && _chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.CustomControl)
            {
                // Computed before ResetCurrentState clears them, so the redraw happens only when
                // an order was hovered or a transaction tooltip was visible.
                ret = _currentMousedOverChartOrder != null;
                foreach (ChartTransactionControl clsPaperTradingAccountTransaction in _listChartTransactions)
                {
                    ret |= clsPaperTradingAccountTransaction.ShowToolTip;
                }
                HideToolTip();
                ResetCurrentState();
                if (ret)
                {
                    _chartControl.ChartWinControl1.NeedRedraw();
                }
                return;
            }
            _currentMousedOverChartOrder = GetOrderAt(e.X, e.Y);

            // Tooltips are handled only while no button is held, so a drag never brings up hover
            // tooltips.
            if (e.Button == MouseButtons.None)
            {
                ChartOrderTextToolTipInfo toolTipInfo = null;
                if (_currentMousedOverChartOrder != null)
                {
                    toolTipInfo = _currentMousedOverChartOrder.HandleRequestToolTipInfo(e.Location);
                    if (toolTipInfo != null)
                    {
                        ShowToolTip(toolTipInfo);
                    }
                }
                // With no order tooltip to show, `ret` is set, so every such plain move asks for a
                // redraw.
                if (_currentMousedOverChartOrder == null || toolTipInfo == null)
                {
                    HideToolTip();
                    ret = true;
                }

                // Each transaction shows its tooltip exactly while the pointer is inside its
                // image, and `ret` is set only when that flag actually flips.
                foreach (ChartTransactionControl clsPaperTradingAccountTransaction in _listChartTransactions)
                {
                    var isMouseOver = clsPaperTradingAccountTransaction.ImageRect.Contains(e.Location);
                    ret |= isMouseOver != clsPaperTradingAccountTransaction.ShowToolTip;
                    clsPaperTradingAccountTransaction.ShowToolTip = isMouseOver;
                }
            }
            // Dragging starts on the first move away from the press point stored by MouseDown.
            // InDraggingMode then stays set, which is how MouseUp tells a drag from a click.
            if (_currentSelectedChartOrder != null && (_lastRightMouseLocation != e.Location))
            {
                _currentSelectedChartOrder.InDraggingMode = true;
                bool isValidDrag;
                // The market abbreviation taken from the chart symbol goes to the order control
                // along with the pointer location.
                _currentSelectedChartOrder.HandleOrderDragging(e.Location, GetMarketAbrv(), out isValidDrag);
                ret |= isValidDrag;
            }
            else
            {
                // Without a drag, each line updates its own hover state. Leaving a line restores
                // the arrow cursor, and any change asks for a redraw.
                foreach (var chartOrder in _listChartOrders)
                {
                    chartOrder.HandleMouseMove(e.Location);
                    var isMousedOverChartOrder = chartOrder.CheckMouseHover(e.Location);
                    if (chartOrder.IsMouseHover != isMousedOverChartOrder)
                    {
                        chartOrder.IsMouseHover = isMousedOverChartOrder;
                        if (!chartOrder.IsMouseHover)
                        {
                            _chartControl.ApplyCurrentCursor(ChartCursor.ArrowChartCursor);
                        }
                        ret = true;
                    }
                }
            }
            if (ret)
            {
                _chartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Uses the same early exits as MouseMove. A finished drag either raises OrderChanged or
        /// rebuilds; any other release is treated as a click on the hovered line.
        /// </summary>
        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_chartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_chartControl.ChartWinControl1.Designing && _currentSelectedChartOrder == null)
            {
                return;
            }
            if (_currentSelectedChartOrder == null && _chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.CustomControl)
            {
                return;
            }
            // A press and release with no move in between leaves InDraggingMode unset, so it falls
            // through to the click branch below.
            if (_currentSelectedChartOrder != null && _currentSelectedChartOrder.InDraggingMode)
            {
                // Clears the design flag that MouseDown set, so hit-info and mouse handling go
                // back to normal.
                _chartControl.ChartWinControl1.Designing = false;

                bool isValidDrag;
                double newPrice;
                _currentSelectedChartOrder.HandleFinishDragging(GetMarketAbrv(), out isValidDrag, out newPrice);
                // An invalid drop rebuilds from the service's data, which puts the line back at
                // its stored price.
                if (isValidDrag)
                {
                    if (OrderChanged != null)
                    {
                        OrderChanged.Invoke(_currentSelectedChartOrder.Tag, _currentSelectedChartOrder.SelectedOrderType, newPrice);
                        _chartControl.ApplyCurrentCursor(ChartCursor.ZoomInChartCursor);
                    }
                }
                else
                {
                    BuildOrders();
                }
            }
            else
            {
                //Hitting the chart elements
                if (_currentMousedOverChartOrder == null)
                {
                    return;
                }
                // A right-click on a line's price area opens a menu. The location is converted
                // from chart-control to chart-screen coordinates for showing it, and kept
                // unconverted for Edit and Cancel.
                if (_currentMousedOverChartOrder.IsCurrentlyOverChartOrderWithPrice(e.Location) && e.Button == MouseButtons.Right)
                {
                    //Show context menu
                    _lastRightMouseLocation = e.Location;
                    var convertedLocation = _chartScreen.PointToClient(_chartControl.PointToScreen(e.Location));
                    // Position lines open the position menu keyed by the position's account ID;
                    // order lines open the order menu keyed by the order ID.
                    if (_currentMousedOverChartOrder.ChartOrderType == ChartOrderType.Position)
                    {
                        var curPosition = (cls_PaperTradingPositionInfo)_currentMousedOverChartOrder.Tag;
                        ShowPositionContextMenu(curPosition.AccountID, convertedLocation);
                    }
                    else
                    {
                        var curOrder = (cls_PaperTradingOrderInfo)_currentMousedOverChartOrder.Tag;
                        ShowOrderContextMenu(curOrder.ID, convertedLocation);
                    }
                }
                else if (_currentMousedOverChartOrder.IsCurrentlyOverChartOrderWithPrice(e.Location) && !_currentMousedOverChartOrder.InDeletingState)
                {
                    _currentMousedOverChartOrder.HandleOrderClosing(e.Location, false);

                    if (_currentMousedOverChartOrder.SelectedOrderType != ChartOrderType.Undefined)
                    {
                        if (_currentMousedOverChartOrder.ChartOrderType == ChartOrderType.Position)
                        {
                            if (SellPosition != null)
                            {
                                SellPosition.Invoke(_chartScreen, _currentMousedOverChartOrder.Tag);
                            }
                        }
                        else
                        {
                            if (OrderClosed != null)
                            {
                                OrderClosed.Invoke(_chartScreen, _currentMousedOverChartOrder, _currentMousedOverChartOrder.Tag);
                            }
                        }
                    }
                }
            }

            // After any mouse up the selection and hover state are reset, keeping the order pinned
            // by the context menu. The MouseMove replay then rebuilds the hover state and tooltips
            // for the current pointer.
            var contextMenuChartOrder = _currentContextMenuChartOrder;
            ResetCurrentState();
            _currentContextMenuChartOrder = contextMenuChartOrder;

            // The replay gets the original args, so e.Button still holds the released button, and
            // MouseMove skips its tooltip branch for this call.
            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Acts only on custom elements. ResetCurrentState runs for every press, and also clears
        /// the pinned context-menu order.
        /// </summary>
        private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_chartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_chartControl.ChartWinControl1.Designing && _currentSelectedChartOrder == null)
            {
                return;
            }
            if (_chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.CustomControl)
            {
                return;
            }
            ResetCurrentState();
            // A right press stops here with nothing selected, so the later MouseUp takes the click
            // branch and can open the menu.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            var curClickedChargeOrder = GetOrderAt(e.X, e.Y);

            // Only movable lines that are not being deleted can be grabbed, and only when
            // HandleMouseDown reports a part other than Undefined.
            if (curClickedChargeOrder != null && curClickedChargeOrder.IsMoveable && !curClickedChargeOrder.InDeletingState)
            {
                curClickedChargeOrder.HandleMouseDown(e.Location);
                if (curClickedChargeOrder.SelectedOrderType != ChartOrderType.Undefined)
                {
                    // Setting Designing keeps the design-mode checks in this class's handlers and
                    // in the hit-info handler passing while the order is selected.
                    _chartControl.ChartWinControl1.Designing = true;
                    _currentSelectedChartOrder = curClickedChargeOrder;
                    _lastRightMouseLocation = e.Location;
                }
            }
            // The replay runs with the button still pressed and at the press point, so hover is
            // recomputed but neither a drag nor a tooltip starts yet.
            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Only the order tooltip is hidden; transaction tooltip flags stay until the next move or
        /// reset.
        /// </summary>
        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        /// <summary>
        /// Uses the same hit and state rules as a click, but asks the line for order details
        /// instead of closing.
        /// </summary>
        private void ChartWinControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_chartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.CustomControl)
            {
                return;
            }

            ResetCurrentState();

            var curClickedChargeOrder = GetOrderAt(e.X, e.Y);

            if (curClickedChargeOrder != null && curClickedChargeOrder.IsCurrentlyOverChartOrderWithPrice(e.Location) && !curClickedChargeOrder.InDeletingState)
            {
                curClickedChargeOrder.HandleShowOrderDetails(e.Location, false);

                if (curClickedChargeOrder.SelectedOrderType == ChartOrderType.Undefined)
                {
                    // When no detail part was hit, the method returns before the MouseMove replay
                    // below.
                    return;
                }
                if (OrderDoubleClick != null)
                {
                    OrderDoubleClick.Invoke(_chartScreen, curClickedChargeOrder.SelectedOrderType, curClickedChargeOrder.Tag);
                }
            }

            ChartWinControl1_MouseMove(null, e);
        }

        #endregion

        #region Draw
        /// <summary>
        /// Draws into NewBitmap when the chart supplies one, otherwise onto NativeBitmap. Nothing
        /// is drawn during replay, and the Graphics is disposed after each pass.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            if (_chartControl.ChartWinControl1.InReplayingMode)
            {
                return;
            }
            var theBitmap = e.NativeBitmap;
            if (e.NewBitmap != null)
            {
                theBitmap = e.NewBitmap;
            }
            using (Graphics graphics = Graphics.FromImage(theBitmap))
            {
                Render(graphics);
            }
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Shared by both menus. The menu is cancelled when no line is hovered; otherwise the
        /// hovered line is pinned for the menu's commands.
        /// </summary>
        private void OrderOrPositionContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            if (_currentMousedOverChartOrder == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }
            _currentContextMenuChartOrder = _currentMousedOverChartOrder;
        }

        /// <summary>
        /// Runs the same detail test as a double-click, at the stored right-click point, then
        /// raises OrderDoubleClick.
        /// </summary>
        private void OrderContextMenu_EditClicked(object sender, EventArgs e)
        {
            if (_currentContextMenuChartOrder == null)
            {
                return;
            }
            _currentContextMenuChartOrder.HandleShowOrderDetails(_lastRightMouseLocation, true);

            if (_currentContextMenuChartOrder.SelectedOrderType == ChartOrderType.Undefined)
            {
                return;
            }
            if (OrderDoubleClick != null)
            {
                OrderDoubleClick.Invoke(_chartScreen, _currentContextMenuChartOrder.SelectedOrderType, _currentContextMenuChartOrder.Tag);
            }
        }
        
        /// <summary>
        /// Runs the close test at the stored right-click point in menu mode; an Undefined result
        /// raises nothing.
        /// </summary>
        private void OrderContextMenu_CancelClicked(object sender, EventArgs e)
        {
            if (_currentContextMenuChartOrder == null)
            {
                return;
            }
            _currentContextMenuChartOrder.HandleOrderClosing(_lastRightMouseLocation, true);

            if (_currentContextMenuChartOrder.SelectedOrderType == ChartOrderType.Undefined)
            {
                return;
            }
            if (OrderClosed != null)
            {
                OrderClosed.Invoke(_chartScreen, _currentContextMenuChartOrder, _currentContextMenuChartOrder.Tag);
            }
        }

        /// <summary>
        /// Reads the position again by the menu's portfolio ID and the chart symbol, so the event
        /// carries current position info; nothing is raised when none is found.
        /// </summary>
        private void PositionContextMenu_SellClicked(object sender, EventArgs e)
        {
            var readOnlyaccountInfo = PaperTradingService.Instance.Accounts.GetPositionInfoBySymbol(_positionContextMenu.PortfolioId, _chartScreen.CompanySymbol);
            if (readOnlyaccountInfo == null)
            {
                return;
            }
            if (SellPosition != null)
            {
                SellPosition.Invoke(_chartScreen, readOnlyaccountInfo);
            }
        }

        #endregion

        #region Fonctions

        #region Show Context menu functions

        private void ShowOrderContextMenu(string orderId, Point location)
        {
            _orderContextMenu.ShowContextMenu(orderId, location);
        }

        private void ShowPositionContextMenu(string portfolioId, Point location)
        {
            _positionContextMenu.ShowPositionContextMenu(portfolioId,location);
        }

        #endregion

        #region Render functions


        /// <summary>
        /// Transaction markers are clipped to the main canvas, but only when the canvas exists and
        /// there are markers. The old clip is put back before order lines are drawn, so lines are
        /// not limited to the canvas. The selected order is drawn after the others so it sits on
        /// top, and transaction tooltips are drawn last, over everything.
        /// </summary>
        private void Render(Graphics g)
        {
            var oldClip = g.Clip;

            if (_chartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.Canvas != null && _listChartTransactions.Count > 0)
            {
                //calculate intersected rect
                g.SetClip(_chartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.Canvas.Rect, CombineMode.Intersect);
            }

            for (var i = 0; i < _listChartTransactions.Count; i++)
            {
                _listChartTransactions[i].Draw(g);
            }

            g.SetClip(oldClip, CombineMode.Replace);
            for (var i = 0; i < _listChartOrders.Count; i++)
            {
                if (_listChartOrders[i] != _currentSelectedChartOrder)
                {
                    _listChartOrders[i].Draw(g);
                }
            }
            if (_currentSelectedChartOrder != null)
            {
                _currentSelectedChartOrder.Draw(g);
            }

            //draw transaction tool tip
            for (var i = 0; i < _listChartTransactions.Count; i++)
            {
                _listChartTransactions[i].DrawToolTipIfNeeded(g);
            }
        }
        #endregion

        /// <summary>
        /// Returns the first line in list order whose hover test passes, or null.
        /// </summary>
        private ChartOrderControl GetOrderAt(int x, int y)
        {
            foreach (var curChartOrder in _listChartOrders)
            {
                if (curChartOrder.CheckMouseHover(new Point(x, y)))
                {
                    return curChartOrder;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first marker whose image rectangle contains the point, or null.
        /// </summary>
        private ChartTransactionControl GetTransactionAt(int x, int y)
        {
            foreach (var chartTransaction in _listChartTransactions)
            {
                if (chartTransaction.ImageRect.Contains(new Point(x, y)))
                {
                    return chartTransaction;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the state inside each line, all three order references and every transaction
        /// tooltip flag; callers that need the context-menu order must save it first.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (var chartOrder in _listChartOrders)
            {
                chartOrder.ResetCurrentState();
            }
            _currentSelectedChartOrder = null;
            _currentMousedOverChartOrder = null;
            _currentContextMenuChartOrder = null;
            foreach (var chartTransaction in _listChartTransactions)
            {
                chartTransaction.ShowToolTip = false;
            }
        }

        /// <summary>
        /// Returns the text after the first '^'. With no '^', IndexOf gives -1 and the whole symbol
        /// is returned; for "ABC^XY" the result is "XY", and an empty symbol gives "".
        /// </summary>
        private string GetMarketAbrv()
        {
            var companySymbol = _chartScreen.CompanySymbol;
            return !string.IsNullOrEmpty(companySymbol) ? companySymbol.Substring(companySymbol.IndexOf("^") + 1) : "";
        }

        #region Order Tooltip functions

        private void HideToolTip()
        {
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.ChartOrderText))
            {
                ToolTipService.Instance.Hide(ToolTipType.ChartOrderText);
            }
        }

        /// <summary>
        /// The tooltip is a single shared instance; its text is replaced and it is shown at a
        /// screen point worked out from the line's rectangle.
        /// </summary>
        private void ShowToolTip(ChartOrderTextToolTipInfo toolTipInfo)
        {
            PositionsAndOrdersTextToolTip.Instance.ToolTipText = toolTipInfo.Text;
            ToolTipService.Instance.Show(PositionsAndOrdersTextToolTip.Instance, _chartControl, GetToolTipLocation(toolTipInfo.Rectangle));
        }

        /// <summary>
        /// The preferred spot is 5 px above the rectangle, right-aligned with it. It moves below
        /// when the space above is less than one tooltip height, and left-aligns when the
        /// rectangle's right edge is less than the tooltip width. Example: rectangle X=40, W=100,
        /// Top=200 and a 120x30 tooltip give x=140-120=20 and y=200-30-5=165. With Top=50, 50-35=15
        /// is below 30, so y becomes Bottom+5.
        /// </summary>
        private Point GetToolTipLocation(RectangleF toolTipRectangle)
        {
            var rectangle = Rectangle.Round(toolTipRectangle);
            var cannotShowAtTopRight = rectangle.X + rectangle.Width < PositionsAndOrdersTextToolTip.Instance.Width;
            var cannotShowAtBottom = rectangle.Top - PositionsAndOrdersTextToolTip.Instance.Height - 5 < PositionsAndOrdersTextToolTip.Instance.Height;

            var y = rectangle.Top - PositionsAndOrdersTextToolTip.Instance.Height - 5;
            if (cannotShowAtBottom)
            {
                y = rectangle.Bottom + 5;
            }

            var x = rectangle.X + rectangle.Width - PositionsAndOrdersTextToolTip.Instance.Width;
            if (cannotShowAtTopRight)
            {
                x = rectangle.X;
            }

            return _chartControl.PointToScreen(new Point(x, y));
        }

        #endregion

        #region Get surrounding elements

        /// <summary>
        /// Converts the date to an OLE Automation value and finds the candle at or before it.
        /// Transactions after the last candle map to the last candle; those before the first
        /// candle, or with no data, return false with zero prices.
        /// </summary>
        private bool GetNearestCandleDate(DateTime annDate, out DateTime dateTime, out double highPrice, out double lowPrice)
        {
            highPrice = 0;
            lowPrice = 0;
            dateTime = new DateTime();
            if (_chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.Date].Length == 0)
            {
                return false;
            }
            var annDateTime = annDate.ToOADate();
            var i = GetNearestCandleDateIndex(annDateTime);
            if (i < 0 || i >= _chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.Date].Length)
            {
                return false;
            }
            // Steps back over candles with a NaN date to the nearest real one; when none remains,
            // the check below returns false.
            while (i >= 0 && double.IsNaN(_chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.Date][i]))
            {
                i--;
            }
            if (i < 0 || i >= _chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.Date].Length)
            {
                return false;
            }
            highPrice = _chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.High][i];
            lowPrice = _chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.Low][i];
            dateTime = ConversionUtils.ParseOADate(_chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.Date][i]);
            return true;
        }

        /// <summary>
        /// Binary search over the candle dates. It returns the exact index on a match, otherwise
        /// first-1, which is the last date below the target. Example with [10,20,30] and target 25:
        /// mid=1 (20&lt;25) gives first=2, then mid=2 (30&gt;25) gives last=1, and it returns 1. A
        /// target of 5 returns -1 and 35 returns 2. Exceptions are logged and give -1.
        /// </summary>
        private int GetNearestCandleDateIndex(double dAnnDate)
        {
            try
            {
                var arrTimeValues = _chartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.DataProvider.CommonDataProvider.Date];
                var length = arrTimeValues.Length;

                int first = 0, last = length - 1;
                var index = -1;
                while (first <= last)
                {
                    // For the non-negative bounds used here, flooring half of the float sum gives
                    // the same index as integer halving.
                    var mid = (int)Math.Floor(((last + first) / 2f));
                    if (mid >= length)
                    {
                        break;
                    }
                    var dateTime = arrTimeValues[mid];
                    if (dateTime > dAnnDate)
                    {
                        last = mid - 1;
                        continue;
                    }
                    if (dateTime < dAnnDate)
                    {
                        first = mid + 1;
                        continue;
                    }
                    if (dateTime == dAnnDate)
                    {
                        return mid;
                    }
                }
                return first - 1;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
            return -1;
        }
        #endregion

        #endregion

        /// <summary>
        /// Subscribes to the chart symbol only, or to nothing when the chart has no symbol.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (string.IsNullOrEmpty(_chartScreen.CompanySymbol))
            {
                return new HashSet<string>();
            }
            var hashSet = new HashSet<string>();
            hashSet.Add(_chartScreen.CompanySymbol);
            return hashSet;
        }

        /// <summary>
        /// Only the last-trade field is requested, which matches the single field
        /// HandleQuoteMessage reads.
        /// </summary>
        public HashSet<String> QuoteRealTimeColumns()
        {
            var hashSet = new HashSet<String>();
            hashSet.Add(global::Common.FieldsConstants.FIELD_LAST_TRADE);
            return hashSet;
        }

        public String QuoteFilterID()
        {
            return "PAGEPortPOMngr: ";
        }

        /// <summary>
        /// Pushes are ignored once the chart screen is disposed or before its handle exists. Only
        /// messages whose company symbol equals the chart symbol are handled, and each one leads to
        /// its own redraw request.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (_chartScreen.IsDisposed || !_chartScreen.IsHandleCreated)
            {
                return;
            }
            foreach (var quoteMessage in updates)
            {
                if (quoteMessage.CompanyInfo != null && quoteMessage.CompanyInfo.Symbol == _chartScreen.CompanySymbol)
                {
                    HandleQuoteMessage(quoteMessage);
                }
            }
        }

    }
}
