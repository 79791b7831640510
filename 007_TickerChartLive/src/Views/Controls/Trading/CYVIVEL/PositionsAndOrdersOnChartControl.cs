/*
 * Draws the current symbol's open positions and active non-market orders as markers on a chart,
 * and turns mouse actions on those markers into events for the trading screen. The constructor
 * hooks the chart's paint, mouse and hit-test events, the chart screen's data and drawing-setting
 * events, two context menus and the quote service. BuildOrders rebuilds the shared _Orders list
 * from CYVIVELService whenever the settings or the chart data change, and last-trade quotes push a
 * market price into every marker. The mouse handlers share _CurrentChartOrder (the marker being
 * dragged) and _HighlightedChartOrder (the marker under the pointer). A drop, an X click, a
 * double-click or a menu pick raises OrderChanged, OrderClosed or OrderDoubleClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Controls.Trading.Common.ContextMenu;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    /// <summary>
    /// One instance serves one ChartScreen. It implements IQuotesSubscriber, so QuotesTopicService
    /// can ask it which symbol, fields and filter it wants through QuoteSymbols,
    /// QuoteRealTimeColumns and QuoteFilterID, and can deliver updates through PushQuoteUpdates.
    /// </summary>
    public class PositionsAndOrdersOnChartControl : IQuotesSubscriber
    {
        #region Private Fields



        /// <summary>
        /// Theme colors are read only once, in the constructor, so markers built later still use
        /// the colors captured at construction.
        /// </summary>
        private Color Position_BackColor;
        private Color Position_BorderColor;
        private Color Position_TextColor;
        private Color Position_QuantityBackColor;
        private Color Position_QuantityTextColor;
        /// <summary>
        /// The price up and down colors are given to every marker that CreateChartOrder builds,
        /// orders as well as positions.
        /// </summary>
        private Color Position_PriceUpColor;
        private Color Position_PriceDownColor;

        private Color BuyOrder_BackColor;
        private Color BuyOrder_BorderColor;
        private Color BuyOrder_TextColor;
        private Color BuyOrder_QuantityBackColor;
        private Color BuyOrder_QuantityTextColor;

        private Color SellOrder_BackColor;
        private Color SellOrder_BorderColor;
        private Color SellOrder_TextColor;
        private Color SellOrder_QuantityBackColor;
        private Color SellOrder_QuantityTextColor;

        /// <summary>
        /// Raised from MouseUp when a dragged order is dropped at least one minimum tick away from
        /// its limit price; newPrice is the snapped price the marker was dragged to.
        /// </summary>
        public delegate void OrderChangedEventHandler(ChartScreen chartScreen, object tag, ChartOrderType chartOrderType, double newPrice);

        public event OrderChangedEventHandler OrderChanged;

        /// <summary>
        /// The tag is either a CYVIVELOrderInfo or a CYVIVELPositionInfo. It is raised by a click
        /// on a marker's X area, by the order menu's Cancel item or by the position menu's Sell
        /// item.
        /// </summary>
        public delegate void OrderClosedEventHandler(ChartScreen chartScreen, object tag);

        public event OrderClosedEventHandler OrderClosed;

        /// <summary>
        /// Raised by a double-click on a marker outside its X area, and by the order menu's Edit
        /// item.
        /// </summary>
        public delegate void OrderDoubleClickEventHandler(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag);

        public event OrderDoubleClickEventHandler OrderDoubleClick;

        /// <summary>
        /// BuildOrders reads ShowAllTradesOnChart from these settings whenever the chart has a
        /// symbol.
        /// </summary>
        private clsApplicationProperties_PaperTrading_DrawingsInfo _OrderOnChartSettings;

        private ChartScreen _ChartScreen;
        /// <summary>
        /// ChartWinControl1 on this control supplies the mouse and paint events, the Designing and
        /// dragging flags, the Y-axis conversions and NeedRedraw.
        /// </summary>
        private TickerChartChartControl _Chart;

        private OrderContextMenu _OrderContextMenu;
        private PositionContextMenu _PositionContextMenu;

        /// <summary>
        /// Holds the last traded price. UpdateRealTimeData sets it to -1 after each rebuild, and it
        /// stays there until a quote arrives.
        /// </summary>
        private double _MarketPrice;
        /// <summary>
        /// Locked only in HandleQuoteMessage.
        /// </summary>
        private object _SyncRoot;

        /// <summary>
        /// Markers in build order: all positions first, then the orders. The hit tests scan from
        /// the end, so a later entry wins where markers overlap, and Render draws in forward order,
        /// so that same entry is painted on top.
        /// </summary>
        private List<ChartOrderControl> _Orders;
        /// <summary>
        /// The marker being dragged. MouseDown sets it only for a moveable marker and
        /// ResetCurrentState clears it. While it is set, the handlers run even though the chart's
        /// Designing flag is on.
        /// </summary>
        private ChartOrderControl _CurrentChartOrder;
        /// <summary>
        /// The marker found under the pointer by the last MouseMove. MouseUp, the context-menu
        /// opening handler and the tooltip methods read it.
        /// </summary>
        private ChartOrderControl _HighlightedChartOrder;
        /// <summary>
        /// Captured when a context menu opens, so that Edit acts on the marker that was highlighted
        /// at that moment even if the pointer has moved since.
        /// </summary>
        private ChartOrderControl _ContextMenuChartOrder;

        /// <summary>
        /// The X, quantity or text area whose tooltip is showing, or RectangleF.Empty when none is.
        /// GetToolTipLocation positions the tooltip against it.
        /// </summary>
        private RectangleF _HighlightedRect;
        /// <summary>
        /// The last pointer position recorded by MouseMove; GetToolTipText tests the marker areas
        /// against it.
        /// </summary>
        private Point _MouseLocation;

        #endregion

        #region Public Methods

        /// <summary>
        /// Expects chartScreen.tickerChartControl to be created already. Quote registration comes
        /// last, after _ChartScreen and _Orders are assigned, because the subscriber methods read
        /// both.
        /// </summary>
        public PositionsAndOrdersOnChartControl(ChartScreen chartScreen)
        {
            Position_BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBackColor;
            Position_BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBorderColor;
            Position_TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionTextColor;
            Position_QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityBackColor;
            Position_QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityTextColor;
            Position_PriceUpColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceUpColor;
            Position_PriceDownColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceDownColor;

            BuyOrder_BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBackColor;
            BuyOrder_BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBorderColor;
            BuyOrder_TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderTextColor;
            BuyOrder_QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityBackColor;
            BuyOrder_QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityTextColor;

            SellOrder_BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBackColor;
            SellOrder_BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBorderColor;
            SellOrder_TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderTextColor;
            SellOrder_QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityBackColor;
            SellOrder_QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityTextColor;


            _SyncRoot = new object();

            _Orders = new List<ChartOrderControl>();

            _ChartScreen = chartScreen;

            _Chart = chartScreen.tickerChartControl;
            // Markers are painted in ExtraPaint onto the bitmap that the chart hands over in its
            // paint arguments.
            _Chart.ChartWinControl1.ExtraPaint += ChartWinControl1_NativePaint;
            _Chart.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _Chart.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _Chart.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
            _Chart.ChartWinControl1.MouseLeave += ChartWinControl1_MouseLeave;
            _Chart.ChartWinControl1.MouseDoubleClick += ChartWinControl1_MouseDoubleClick;

            _ChartScreen.AfterUpdateData += ChartScreenOnAfterUpdateData;
            _ChartScreen.DrawingsPropertiesChanged += ChartScreenOnDrawingsPropertiesChanged;

            // The hit-test hook reports ChartSlider wherever a marker lies, and each mouse handler
            // uses that hit type as its test that the pointer is on a marker.
            _Chart.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;

            _MouseLocation = Point.Empty;

            // Both menus share one opening handler, which cancels the menu when no marker is
            // highlighted.
            _OrderContextMenu = new OrderContextMenu(chartScreen, _Chart);
            _OrderContextMenu.OrderContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _OrderContextMenu.OrderEditClicked += OrderContextMenu_EditClicked;
            _OrderContextMenu.OrderCancelClicked += _OrderContextMenu_CancelClicked;

            _PositionContextMenu = new PositionContextMenu(chartScreen, _Chart);
            _PositionContextMenu.PositionContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _PositionContextMenu.PositionSellClicked += _PositionContextMenu_SellClicked;

            QuotesTopicService.Instance.RegisterSubscriber(this);
        }

        /// <summary>
        /// When another chart tool is designing and no marker is being dragged, or when the chart
        /// is replaying, the hit type is left alone. Otherwise, a point on any marker area becomes
        /// a ChartSlider hit.
        /// </summary>
        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            if ((_Chart.ChartWinControl1.Designing && _CurrentChartOrder == null) || _Chart.ChartWinControl1.InReplayingMode)
                return;

            if (GetObjectAt((int)e.HitInfo.X, (int)e.HitInfo.Y) != null)
                e.HitInfo.HitType = FormulaHitType.ChartSlider;
        }

        /// <summary>
        /// The refresh goes through CYVIVELService, either for every chart or only for the chart
        /// that raised the change.
        /// </summary>
        private void ChartScreenOnDrawingsPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart)
        {
            if (isApplyToAllChart)
                CYVIVELService.Instance.RefreshOrdersOnAllCharts();
            else
                CYVIVELService.Instance.RefreshOrdersOnChart(chartScreen);
        }

        /// <summary>
        /// Unregisters from quotes, detaches the paint, button, move, data-update and hit-test
        /// handlers, empties the marker list and disposes both context menus.
        /// </summary>
        public void Dispose()
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);

            _Chart.ChartWinControl1.ExtraPaint -= ChartWinControl1_NativePaint;
            _Chart.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _Chart.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _Chart.ChartWinControl1.MouseDown -= ChartWinControl1_MouseDown;

            _ChartScreen.AfterUpdateData -= ChartScreenOnAfterUpdateData;

            _Chart.ChartWinControl1.Chart.GetHitInfoEvent -= ChartOnGetHitInfoEvent;

            // Clearing the list before asking for a redraw makes the next paint draw no markers.
            _Orders.Clear();

            _ChartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();

            if (_OrderContextMenu != null)
            {
                _OrderContextMenu.OrderContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _OrderContextMenu.OrderEditClicked -= OrderContextMenu_EditClicked;
                _OrderContextMenu.OrderCancelClicked -= _OrderContextMenu_CancelClicked;
                _OrderContextMenu.Dispose();
            }

            if (_PositionContextMenu != null)
            {
                _PositionContextMenu.PositionContextMenuOpening -= OrderOrPositionContextMenuOnOpening;
                _PositionContextMenu.PositionSellClicked -= _PositionContextMenu_SellClicked;
                _PositionContextMenu.Dispose();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting the value rebuilds the markers at once.
        /// </summary>
        public clsApplicationProperties_PaperTrading_DrawingsInfo OrderOnChartSettings
        {
            set
            {
                _OrderOnChartSettings = value;
                BuildOrders();
            }
            get
            {
                return _OrderOnChartSettings;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each chart data update rebuilds every marker as a new object. CreateChartOrder does not
        /// copy hover, drag or InDeletingState from the markers it replaces.
        /// </summary>
        private void ChartScreenOnAfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildOrders();
        }

        /// <summary>
        /// Setting MarketPrice to -1 pushes that value into every new marker and requests a redraw.
        /// QuotesTopicService is told that this subscriber's topics changed only when a symbol
        /// exists.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol)
        {
            MarketPrice = -1;

            if (!string.IsNullOrEmpty(newSymbol))
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// The setter fans the price out to every marker and then requests a single redraw.
        /// </summary>
        private double MarketPrice
        {
            get
            {
                return _MarketPrice;
            }
            set
            {
                _MarketPrice = value;
                foreach (ChartOrderControl chartOrderControl in _Orders)
                    chartOrderControl.CurrentMarketPrice = _MarketPrice;

                _Chart.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Quote updates are passed to the UI thread before they get here, so they run in step
        /// with the UI handlers, which read _Orders without the lock.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_SyncRoot)
            {
                // Only a change to the last-trade field moves the price. Updates without that
                // field leave the markers at their previous price.
                if (update.ChangedData.ContainsKey(global::Common.FieldsConstants.FIELD_LAST_TRADE))
                    MarketPrice = update.ChangedData[global::Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue;
            }
        }

        /// <summary>
        /// The finally block requests a redraw on every path, including the early return, so an
        /// emptied list also disappears from the screen.
        /// </summary>
        private void BuildOrders()
        {
            try
            {
                // Clearing first means that an early return leaves no markers.
                _Orders.Clear();

                // Nothing is drawn when the chart has no symbol or when the settings turn off
                // trades on the chart.
                if (string.IsNullOrEmpty(_Chart.CompanySymbol) || !_OrderOnChartSettings.ShowAllTradesOnChart)
                    return;

                // Empty defaults let an unchecked positions or orders toggle simply skip its loop.
                List<CYVIVELPositionInfo> positionInfos = new List<CYVIVELPositionInfo>();
                if (_ChartScreen.IsPositionsShown)
                    positionInfos = CYVIVELService.Instance.GetSortedPositionsForSymbol(_Chart.CompanySymbol);

                List<CYVIVELOrderInfo> ordersInfos = new List<CYVIVELOrderInfo>();
                if (_ChartScreen.IsOrdersShown)
                    ordersInfos = CYVIVELService.Instance.GetSortedActiveOrders(_Chart.CompanySymbol);

                // Positions show their quantity and the X, carry empty text, are never moveable
                // and are placed at AverageCostPrice.
                foreach (var positionInfo in positionInfos)
                {
                    _Orders.Add(CreateChartOrder(positionInfo, ChartOrderType.Position, positionInfo.AverageCostPrice,
                                                 positionInfo.Quantity, "", true, false, true, false, false,
                                                 Position_BackColor, Position_BorderColor, Position_TextColor,
                                                 Position_QuantityBackColor, Position_QuantityTextColor));
                }

                foreach (var orderInfo in ordersInfos)
                {
                    // Market-price orders get no marker. Every other order is placed at
                    // LimitPrice.Value.
                    if (orderInfo.PriceType != CYVIVELOrderPriceType.MarketPrice)
                    {
                        // An order can be dragged only when the service reports that its price can
                        // be modified. The partial flags turn on the text-area tooltip in
                        // NeedToShowToolTip.
                        var isMoveable = orderInfo.PriceCanBeModified;
                        var showX = true;
                        var isPartiallyExecuted = orderInfo.OrderStatus == CYVIVELOrderStatus.PartiallyExecuted;
                        var isPartiallyKilled = orderInfo.OrderStatus == CYVIVELOrderStatus.PartiallyKilled;

                        // Only Sell orders use the sell colors and the "S" label text. Any other
                        // sign is drawn with the buy colors and the "B" label text.
                        if (orderInfo.OrderSignType == CYVIVELOrderSign.Sell)
                        {
                            var chartOrderControl = CreateChartOrder(orderInfo, ChartOrderType.Order,
                                                           orderInfo.LimitPrice.Value, orderInfo.Quantity,
                                                           TcTextTranslation.ArabizingFormText("S", 3),
                                                           false, isMoveable, showX, isPartiallyExecuted, isPartiallyKilled,
                                                           SellOrder_BackColor,
                                                           SellOrder_BorderColor, SellOrder_TextColor,
                                                           SellOrder_QuantityBackColor, SellOrder_QuantityTextColor);
                            _Orders.Add(chartOrderControl);
                        }
                        else
                        {
                            var chartOrderControl = CreateChartOrder(orderInfo, ChartOrderType.Order,
                                                           orderInfo.LimitPrice.Value, orderInfo.Quantity,
                                                           TcTextTranslation.ArabizingFormText("B", 4),
                                                           false, isMoveable, showX, isPartiallyExecuted, isPartiallyKilled,
                                                           BuyOrder_BackColor,
                                                           BuyOrder_BorderColor, BuyOrder_TextColor,
                                                           BuyOrder_QuantityBackColor, BuyOrder_QuantityTextColor);
                            _Orders.Add(chartOrderControl);
                        }
                    }
                    
                }

                // The last step resets the market price and refreshes the quote subscription. The
                // markers carry -1 until the next last-trade quote arrives.
                UpdateRealTimeData(_ChartScreen.CompanySymbol);
            }
            finally
            {
                _Chart.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Flags every order marker whose GBSOrderNumber and ChartOrderType both match; position
        /// markers never match. A flagged marker ignores X clicks, drag starts and double-clicks.
        /// No redraw is requested here, and the next BuildOrders replaces the flagged markers.
        /// </summary>
        public void SetChartOrderInDeletingState(string orderId, ChartOrderType chartOrderType)
        {
            foreach (var chartOrderControl in _Orders)
            {
                // The exact type comparison means that only tags whose runtime type is
                // CYVIVELOrderInfo itself are considered.
                if (chartOrderControl.Tag.GetType() == typeof (CYVIVELOrderInfo))
                {
                    var orderInfo = (CYVIVELOrderInfo) chartOrderControl.Tag;
                    if (orderInfo.GBSOrderNumber == orderId && chartOrderControl.ChartOrderType == chartOrderType)
                        chartOrderControl.InDeletingState = true;
                }
            }
        }

        /// <summary>
        /// Copies the arguments onto a new marker and seeds it with the current MarketPrice, so a
        /// marker built between quotes still shows the last known price. averagePrice becomes
        /// OrderPrice: the average cost for positions and the limit price for orders.
        /// </summary>
        private ChartOrderControl CreateChartOrder(object tag, ChartOrderType chartOrderType, double averagePrice,
                                                   int quantity, string text, bool showQty, bool isMoveable,
                                                   bool showX, bool isPartiallyExecuted, bool isPartiallyKilled,
                                                   Color backColor, Color borderColor, Color textColor,
                                                   Color quantityBackColor, Color quantityTextColor)
        {
            ChartOrderControl chartOrderControl = new ChartOrderControl(this, _Chart);
            chartOrderControl.Tag = tag;
            chartOrderControl.ChartOrderType = chartOrderType;
            chartOrderControl.CurrentMarketPrice = MarketPrice;
            chartOrderControl.OrderPrice = averagePrice;
            chartOrderControl.Quantity = quantity;
            chartOrderControl.Text = text;
            chartOrderControl.ShowChangeValue = showQty;
            chartOrderControl.IsMoveable = isMoveable;
            chartOrderControl.ShowX = showX;
            chartOrderControl.IsPartiallyExecutedOrder = isPartiallyExecuted;
            chartOrderControl.IsPartiallyKilledOrder = isPartiallyKilled;

            chartOrderControl.BackColor = backColor;
            chartOrderControl.BorderColor = borderColor;
            chartOrderControl.TextColor = textColor;
            chartOrderControl.QuantityBackColor = quantityBackColor;
            chartOrderControl.QuantityTextColor = quantityTextColor;
            chartOrderControl.TextFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            chartOrderControl.NumbersFont = ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont;
            chartOrderControl.PriceUpColor = this.Position_PriceUpColor;
            chartOrderControl.PriceDownColor = this.Position_PriceDownColor;

            return chartOrderControl;
        }

        /// <summary>
        /// Tracks hover, tooltip and drag state. MouseUp, MouseDown and MouseDoubleClick also call
        /// it directly, with a null sender, to refresh that state right after they act.
        /// </summary>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            var invalidate = false;

            // The move is ignored when the main area is hidden, when another tool is designing and
            // no marker is being dragged, or while the chart itself is dragging.
            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
                return;

            if (_Chart.ChartWinControl1.Designing && _CurrentChartOrder == null)
                return;

            if (_Chart.ChartWinControl1.IsDragging)
                return;

            // When nothing is being dragged and the pointer is off every marker, the tooltip is
            // hidden and the hover and drag flags are cleared. A redraw is requested only when a
            // marker was still recorded as highlighted.
            if (_CurrentChartOrder == null && _Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType !=
                FormulaHitType.ChartSlider)
            {
                invalidate = _HighlightedChartOrder != null;

                HideToolTip();
                ResetCurrentState();

                if (invalidate)
                    _Chart.ChartWinControl1.NeedRedraw();

                return;
            }

            _MouseLocation = e.Location;

            var previousHighlightedControl = _HighlightedChartOrder;
            var previousHighlightedRect = _HighlightedRect;
            // GetObjectAt picks the marker under the pointer. When no button is held, the tooltip
            // loop below can replace that choice with the marker whose X, quantity or text area
            // holds the pointer.
            _HighlightedChartOrder = GetObjectAt(e.X, e.Y);
            _HighlightedRect = RectangleF.Empty;

            if (e.Button == MouseButtons.None)
            {
                // Scanning from the end gives the same precedence as GetObjectAt.
                for (var i = _Orders.Count - 1; i >= 0; i--)
                { 
                    var chartOrderControl = _Orders[i];
                    if (NeedToShowToolTip(chartOrderControl, e.Location, out _HighlightedRect))
                    {
                        _HighlightedChartOrder = chartOrderControl;
                        ShowToolTip();
                        break;
                    }
                }
            }

            // The tooltip is hidden only when the previous move had a tooltip area and this one
            // has none. For example, sliding from a marker's X area onto its move handle hides it
            // and redraws.
            if (_HighlightedChartOrder == null || previousHighlightedControl != _HighlightedChartOrder || _HighlightedRect.IsEmpty || previousHighlightedRect != _HighlightedRect)
            {
                if (previousHighlightedRect != RectangleF.Empty &&
                    _HighlightedRect == RectangleF.Empty)
                {
                    HideToolTip();
                    invalidate = true;
                }
            }

            if (_CurrentChartOrder != null)
            {
                // MouseLocationToRect is the offset between the grab point and the marker's
                // vertical center, recorded in MouseDown. Subtracting it keeps that offset while
                // dragging: a marker grabbed 3 px below its center with the pointer now at y = 203
                // targets a center of y = 200.
                var price = e.Y - _CurrentChartOrder.MouseLocationToRect;
                // Both the target and the marker's current center are converted to prices rounded
                // to two decimals, so the step test below compares prices rather than pixels.
                var currentPrice = Math.Round(_Chart.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(price), 2);
                var currentY = Math.Round(_Chart.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(_CurrentChartOrder.MainRect.Top + _CurrentChartOrder.MainRect.Height / 2), 2);
                // The tick size is looked up from the market abbreviation in the symbol's suffix
                // and from the target price.
                var tickSize = MarketTickSize.Instance.GetTickSize(GetMarketAbrv(), currentPrice);
                // Moves of less than one tick leave the marker where it is. With a tick of 0.05
                // and the marker at 10.35, a target of 10.37 differs by 0.02 and is ignored, while
                // 10.41 differs by 0.06 and snaps to 10.40.
                if (Math.Abs(currentPrice - currentY) >= tickSize)
                {
                    // Snaps down to a tick multiple. Example: price 10.37 with tick 0.05 gives
                    // 10.37 - 0.02 = 10.35. The modulo is taken on decimals, so an exact multiple
                    // of the tick stays where it is.
                    currentPrice = (double)((decimal)currentPrice - ((decimal)currentPrice % (decimal)tickSize));
                    _CurrentChartOrder.OrderPrice = currentPrice;
                    _CurrentChartOrder.InDraggingMode = true;
                    _CurrentChartOrder.IsMouseHover = true;
                    invalidate = true;
                }
            }
            else
            {
                // When nothing is being dragged, the hover flag of each marker follows its
                // MainRect, and a redraw is requested only if at least one flag changed.
                for (var i = _Orders.Count - 1; i >= 0; i--)
                {
                    var chartOrderControl = _Orders[i];
                    var value = chartOrderControl.MainRect.Contains(e.X, e.Y);

                    if (chartOrderControl.IsMouseHover != value)
                    {
                        chartOrderControl.IsMouseHover = value;
                        invalidate = true;
                    }
                }
            }

            if (invalidate)
                _Chart.ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// Tests the X, quantity and text areas in that order, and the first hit wins. A position's
        /// text area always qualifies; an order's text area qualifies only when the order is
        /// partially executed or partially killed. This order of checks is the same one
        /// GetToolTipText uses, so the text shown belongs to the area returned.
        /// </summary>
        private bool NeedToShowToolTip(ChartOrderControl order, Point mouseLocation, out RectangleF highlightedRect)
        {
            RectangleF rectangleF;
            if (order.Tag.GetType() == typeof (CYVIVELPositionInfo))
            {
                rectangleF = order.X_Rect;
                if (rectangleF.Contains(mouseLocation))
                {
                    highlightedRect = order.X_Rect;
                    return true;
                }
                rectangleF = order.Quantity_Rect;
                if (rectangleF.Contains(mouseLocation))
                {
                    highlightedRect = order.Quantity_Rect;
                    return true;
                }
                rectangleF = order.Text_Rect;
                if (rectangleF.Contains(mouseLocation))
                {
                    highlightedRect = order.Text_Rect;
                    return true;
                }
            }
            else
            {
                rectangleF = order.X_Rect;
                if (rectangleF.Contains(mouseLocation))
                {
                    highlightedRect = order.X_Rect;
                    return true;
                }
                rectangleF = order.Quantity_Rect;
                if (rectangleF.Contains(mouseLocation))
                {
                    highlightedRect = order.Quantity_Rect;
                    return true;
                }
                rectangleF = order.Text_Rect;
                if (rectangleF.Contains(mouseLocation))
                {
                    if (order.IsPartiallyExecutedOrder || order.IsPartiallyKilledOrder)
                    {
                        highlightedRect = order.Text_Rect;
                        return true;
                    }
                }
            }

            highlightedRect = RectangleF.Empty;
            return false;
        }

        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
                return;

            if (_Chart.ChartWinControl1.Designing && _CurrentChartOrder == null)
                return;

            // The same guards as MouseMove apply, so a release off every marker is ignored unless
            // a drag is in progress.
            if (_CurrentChartOrder == null && _Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType !=
                FormulaHitType.ChartSlider)
                return;

            // drag order
            if (_CurrentChartOrder != null)
            {
                // Ending a drag releases the chart's Designing flag first. Only order markers are
                // ever moveable, so a dragged tag is a CYVIVELOrderInfo as built in BuildOrders.
                _Chart.ChartWinControl1.Designing = false;
                if (_CurrentChartOrder.Tag is CYVIVELOrderInfo)
                {
                    var orderInfo = (CYVIVELOrderInfo)_CurrentChartOrder.Tag;
                    var price = orderInfo.LimitPrice.Value;

                    // The comparison is done in decimal, so 10.40 against 10.35 with a minimum
                    // tick of 0.05 gives exactly 0.05 and passes the >= test.
                    var minimumTickSize = (decimal)MarketTickSize.Instance.GetMinimumTickSize(GetMarketAbrv());
                    var priceDifference = Math.Abs((decimal)_CurrentChartOrder.OrderPrice - (decimal)price);
                    if (price > 0 && priceDifference >= minimumTickSize)
                    {
                        // The cursor returns to Normal only when the event is raised.
                        if (OrderChanged != null)
                        {
                            OrderChanged(_ChartScreen, _CurrentChartOrder.Tag, _CurrentChartOrder.ChartOrderType,
                                         _CurrentChartOrder.OrderPrice);
                            _Chart.ApplyCurrentCursor(ChartCursor.Normal);
                        }
                    }
                    else
                        BuildOrders();
                }
            }
            else
            {
                // A release with no highlighted marker returns at once, without the reset and
                // refresh at the end.
                if (_HighlightedChartOrder == null)
                    return;

                if (e.Button == MouseButtons.Right)
                {
                    // The point is converted from chart-control coordinates through screen
                    // coordinates into ChartScreen client coordinates before either menu opens.
                    var point = _ChartScreen.PointToClient(_Chart.PointToScreen(e.Location));
                    // The Tag type follows ChartOrderType: Order markers carry CYVIVELOrderInfo
                    // and Position markers carry CYVIVELPositionInfo, as set in BuildOrders.
                    if (_HighlightedChartOrder.ChartOrderType == ChartOrderType.Order)
                    {
                        var orderInfo = (CYVIVELOrderInfo)_HighlightedChartOrder.Tag;
                        ShowOrderContextMenu(orderInfo.GBSOrderNumber, point);
                    }
                    else
                    {
                        var orderInfo = (CYVIVELPositionInfo)_HighlightedChartOrder.Tag;
                        ShowPositionContextMenu(orderInfo.PortfolioId, point);
                    }
                }
                else
                {
                    // x
                    var rectangleF = _HighlightedChartOrder.X_Rect;
                    // Closing happens on the release over the X area, not on the press. A marker
                    // already flagged as deleting raises nothing.
                    if (rectangleF.Contains(e.X, e.Y) && !_HighlightedChartOrder.InDeletingState)
                    {
                        if (OrderClosed != null)
                            OrderClosed(_ChartScreen, _HighlightedChartOrder.Tag);
                    }
                }
            }

            // After any handled release, the drag is dropped and MouseMove runs again at the same
            // point to rebuild hover and tooltip state.
            ResetCurrentState();
            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Unlike MouseMove, a press always needs a ChartSlider hit, even when a drag is already
        /// set.
        /// </summary>
        private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
                return;

            if (_Chart.ChartWinControl1.Designing && _CurrentChartOrder == null)
                return;

            if (_Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.ChartSlider)
                return;

            ResetCurrentState();

            // A right press clears state and stops here, so it never starts a drag; the context
            // menu opens on the release in MouseUp.
            if (e.Button == MouseButtons.Right)
                return;

            var chartOrderControl = GetObjectAt(e.X, e.Y);
            if (chartOrderControl != null && chartOrderControl.IsMoveable)
            {
                // check X
                var rectangleF = chartOrderControl.X_Rect;
                // A press on the X area does not start a drag, which leaves that click to MouseUp.
                // A marker flagged as deleting cannot be dragged.
                if (!rectangleF.Contains(e.X, e.Y) && !chartOrderControl.InDeletingState)
                {
                    _Chart.ChartWinControl1.Designing = true;
                    _CurrentChartOrder = chartOrderControl;
                    // Worked example: with MainRect.Y at 190, a height of 20 and a press at y =
                    // 203, the offset is 203 - 190 - 10 = 3.
                    _CurrentChartOrder.MouseLocationToRect = e.Y - _CurrentChartOrder.MainRect.Y -
                                                             _CurrentChartOrder.MainRect.Height / 2;
                }
            }

            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Only the tooltip is hidden; the hover flags stay until the next move.
        /// </summary>
        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        /// <summary>
        /// A double-click on the X area does nothing here. An order whose expiry date, price and
        /// quantity all cannot be modified shows an error message instead of raising the event.
        /// Positions always raise OrderDoubleClick.
        /// </summary>
        private void ChartWinControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
                return;

            if (_Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.ChartSlider)
                return;

            ResetCurrentState();
            var chartOrderControl = GetObjectAt(e.X, e.Y);

            if (chartOrderControl != null && !chartOrderControl.InDeletingState)
            {
                var rectangleF = chartOrderControl.X_Rect;
                if (rectangleF.Contains(e.Location))
                {
                    return;
                }
                else
                {
                    if (chartOrderControl.Tag.GetType() == typeof (CYVIVELOrderInfo))
                    {
                        var orderInfo = (CYVIVELOrderInfo) chartOrderControl.Tag;

                        if (!orderInfo.ExpiryDateCanBeModified && !orderInfo.PriceCanBeModified && !orderInfo.QuantityCanBeChanged)
                        {
                            ErrorMessageBoxParams msg = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("CYVIVEL_ModifyOrderMessageBox_Header", 0), "", TcTextTranslation.ArabizingFormText("CYVIVEL_ModifyOrderMessageBox_Description_Modify_Not_Allowed", 12));
                            MessageBoxService.ShowMessageBox(msg, _ChartScreen, false);
                        }
                        else if (OrderDoubleClick != null)
                            OrderDoubleClick(_ChartScreen, chartOrderControl.ChartOrderType,
                                             chartOrderControl.Tag);
                    }
                    else if(OrderDoubleClick != null)
                        OrderDoubleClick(_ChartScreen, chartOrderControl.ChartOrderType,
                                             chartOrderControl.Tag);
                }
            }

            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Nothing is drawn while the chart replays. NewBitmap is used when supplied, otherwise
        /// NativeBitmap, and the Graphics is disposed after the markers are rendered.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            if (_Chart.ChartWinControl1.InReplayingMode)
                return;

            var bitmap = e.NativeBitmap;
            if (e.NewBitmap != null)
                bitmap = e.NewBitmap;

            using (var graphics = Graphics.FromImage(bitmap))
            {
                Render(graphics);
            }
        }

        /// <summary>
        /// Cancels the opening menu when no marker is highlighted. Otherwise it remembers that
        /// marker for the menu's item handlers.
        /// </summary>
        private void OrderOrPositionContextMenuOnOpening(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            if (_HighlightedChartOrder == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            _ContextMenuChartOrder = _HighlightedChartOrder;
        }

        /// <summary>
        /// Edit reuses the OrderDoubleClick event with the marker captured when the menu opened.
        /// </summary>
        private void OrderContextMenu_EditClicked(object sender, EventArgs e)
        {
            if (_ContextMenuChartOrder == null)
                return;
            if (OrderDoubleClick != null)
                OrderDoubleClick(_ChartScreen,
                                 _ContextMenuChartOrder.ChartOrderType,
                                 _ContextMenuChartOrder.Tag);
        }

        /// <summary>
        /// Cancel looks the order up again in the service by the menu's OrderId, so the event
        /// carries the service's current info. It does nothing when the service no longer has the
        /// order.
        /// </summary>
        private void _OrderContextMenu_CancelClicked(object sender, EventArgs e)
        {
            var orderInfo = CYVIVELService.Instance.GetOrderInfo(_OrderContextMenu.OrderId);
            if (orderInfo == null)
                return;

            if (OrderClosed != null)
            {
                OrderClosed(_ChartScreen, orderInfo);
            }
        }

        /// <summary>
        /// Sell reuses OrderClosed and passes the position looked up by portfolio and chart symbol.
        /// It does nothing when the service has no such position.
        /// </summary>
        private void _PositionContextMenu_SellClicked(object sender, EventArgs e)
        {
            var positionInfo = CYVIVELService.Instance.GetPositionInfo(_PositionContextMenu.PortfolioId,
                                                                    _ChartScreen.CompanySymbol);
            if (positionInfo == null)
                return;

            if (OrderClosed != null)
            {
                OrderClosed(_ChartScreen, positionInfo);
            }
        }

        private void ShowOrderContextMenu(string chartOrderId, Point location)
        {
            _OrderContextMenu.ShowContextMenu(chartOrderId, location);
        }

        private void ShowPositionContextMenu(string portfolioId, Point location)
        {
            _PositionContextMenu.ShowPositionContextMenu(portfolioId, location);
        }

        /// <summary>
        /// Draws every marker except the dragged one in list order, then draws the dragged marker
        /// last so that it sits above the others.
        /// </summary>
        private void Render(Graphics g)
        {
            for (int i = 0; i < _Orders.Count; i++)
            {
                if (_Orders[i] != _CurrentChartOrder)
                    _Orders[i].Draw(g);
            }

            if (_CurrentChartOrder != null)
                _CurrentChartOrder.Draw(g);
        }

        /// <summary>
        /// A marker counts as hit when the point lies in its move handle, text, quantity or X area;
        /// MainRect alone is not tested. Scanning from the end returns the topmost match, or null
        /// when nothing matches.
        /// </summary>
        private ChartOrderControl GetObjectAt(int x, int y)
        {
            for (var i = _Orders.Count - 1; i >= 0; i--)
            {
                ChartOrderControl chartOrderControl = _Orders[i];
                if (!chartOrderControl.MoveHandle_Rect.Contains(x, y) &&
                    !chartOrderControl.Text_Rect.Contains(x, y) && !chartOrderControl.Quantity_Rect.Contains(x, y)
                    && !chartOrderControl.X_Rect.Contains(x, y))
                    continue;
                return chartOrderControl;
            }
            return null;
        }

        /// <summary>
        /// Clears the hover and drag flags on every marker and forgets the dragged marker. The
        /// chart's Designing flag and _HighlightedChartOrder are left untouched.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (ChartOrderControl chartOrderControl in _Orders)
            {
                chartOrderControl.IsMouseHover = false;
                chartOrderControl.InDraggingMode = false;
            }
            this._CurrentChartOrder = null;
        }

        /// <summary>
        /// Returns the text after the first underscore, so "ABC_XYZ" gives "XYZ". With no
        /// underscore, IndexOf gives -1, and the whole symbol is returned. A null or empty symbol
        /// gives an empty string.
        /// </summary>
        private string GetMarketAbrv()
        {
            string symbol = _ChartScreen.CompanySymbol;
            if (!string.IsNullOrEmpty(symbol))
                return symbol.Substring(symbol.IndexOf("_") + 1, symbol.Length - symbol.IndexOf("_") - 1);
            else
                return "";
        }

        private void HideToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.OrdersOnChart);
        }

        /// <summary>
        /// MouseMove sets _HighlightedChartOrder and _MouseLocation before calling this, and both
        /// feed the tooltip's text and position.
        /// </summary>
        private void ShowToolTip()
        {
            CustomTextToolTip.Instance.ToolTipText = GetToolTipText();
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, _Chart, GetToolTipLocation());
        }

        /// <summary>
        /// Reads _HighlightedChartOrder.Tag, so it needs a highlighted marker. It returns null when
        /// the pointer is in none of the tooltip areas, or is in an order's text area while the
        /// order is not partially executed or partially killed.
        /// </summary>
        public string GetToolTipText()
        {
            if (_HighlightedChartOrder.Tag.GetType() == typeof(CYVIVELPositionInfo))
            {
                var rectangleF = _HighlightedChartOrder.X_Rect;
                if (rectangleF.Contains(_MouseLocation))
                    return TcTextTranslation.ArabizingFormText("ChartScreen_PositionsAndOrdersOnChart_ToolTip_X", 1);
                rectangleF = _HighlightedChartOrder.Quantity_Rect;
                if (rectangleF.Contains(_MouseLocation))
                    return TcTextTranslation.ArabizingFormText("ChartScreen_PositionsAndOrdersOnChart_ToolTip_Qty", 8);
                rectangleF = _HighlightedChartOrder.Text_Rect;
                if (rectangleF.Contains(_MouseLocation))
                    return TcTextTranslation.ArabizingFormText("ChartScreen_PositionsAndOrdersOnChart_ToolTip_Text", 7);
            }
            else
            {
                var rectangleF = _HighlightedChartOrder.X_Rect;
                if (rectangleF.Contains(_MouseLocation))
                    return TcTextTranslation.ArabizingFormText("ChartScreen_PositionsAndOrdersOnChart_ToolTip_DeleteOrder", 0);
                rectangleF = _HighlightedChartOrder.Quantity_Rect;
                if (rectangleF.Contains(_MouseLocation))
                    return TcTextTranslation.ArabizingFormText("ChartScreen_PositionsAndOrdersOnChart_ToolTip_Qty", 8);
                rectangleF = _HighlightedChartOrder.Text_Rect;
                if (rectangleF.Contains(_MouseLocation))
                {
                    // Partially executed is checked first, so an order with both flags gets the
                    // partially executed text.
                    if (_HighlightedChartOrder.IsPartiallyExecutedOrder)
                        return TcTextTranslation.ArabizingFormText("ChartScreen_PositionsAndOrdersOnChart_ToolTip_PartiallyExecutedOrder", 10);
                    if (_HighlightedChartOrder.IsPartiallyKilledOrder)
                        return TcTextTranslation.ArabizingFormText("ChartScreen_PositionsAndOrdersOnChart_ToolTip_PartiallyKilledOrder", 11);
                }
            }
            return null;
        }

        /// <summary>
        /// By default, the tooltip sits 5 px above the area and is right-aligned with the area's
        /// right edge. It moves 5 px below the area when top minus height minus 5 is less than its
        /// height, and it is left-aligned when the area's right edge is left of its width. Example:
        /// with a 100x30 tooltip and an area at X 40, width 20, top 50 and bottom 62, it lands at
        /// (40, 67) before conversion to screen coordinates.
        /// </summary>
        private Point GetToolTipLocation()
        {
            Rectangle rectangle = Rectangle.Round(_HighlightedRect);
            var fitsOnRight = rectangle.X + rectangle.Width < CustomTextToolTip.Instance.Width;
            var fitsAbove = rectangle.Top - CustomTextToolTip.Instance.Height - 5 < CustomTextToolTip.Instance.Height;

            var top = rectangle.Top - CustomTextToolTip.Instance.Height - 5;
            if (fitsAbove)
            {
                top = rectangle.Bottom + 5;
            }

            var x = rectangle.X + rectangle.Width - CustomTextToolTip.Instance.Width;
            if (fitsOnRight)
                x = rectangle.X;

            return _Chart.PointToScreen(new Point(x, top));
        }

        /// <summary>
        /// Asks only for the chart's own symbol, and returns an empty set when the chart has none.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (string.IsNullOrEmpty(_ChartScreen.CompanySymbol))
                return new HashSet<string>();

            var symbols = new HashSet<string>();
            symbols.Add(_ChartScreen.CompanySymbol);
            return symbols;
        }

        /// <summary>
        /// Requests only the last-trade field, which is the one field HandleQuoteMessage reads.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            var columns = new HashSet<string>();
            columns.Add(global::Common.FieldsConstants.FIELD_LAST_TRADE);
            return columns;
        }

        public string QuoteFilterID()
        {
            return TickerChartLive_Properties.clsStaticConstantsXXX.cREAL_TIME_NONE;
        }

        /// <summary>
        /// Batches are dropped while the chart screen is disposed or has no window handle. Updates
        /// without CompanyInfo, or for another symbol, are skipped. Each matching update resets the
        /// price on every marker and redraws the chart.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (_ChartScreen.IsDisposed || !_ChartScreen.IsHandleCreated)
                return;

            foreach (var update in updates)
            {
                if (update.CompanyInfo != null && update.CompanyInfo.Symbol == _ChartScreen.CompanySymbol)
                    HandleQuoteMessage(update);
            }
        }

        #endregion
    }
}
