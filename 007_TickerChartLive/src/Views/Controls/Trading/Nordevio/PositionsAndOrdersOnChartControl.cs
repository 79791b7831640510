/*
 * Draws the positions and active orders for the chart's symbol as labels on top of a chart, keeps
 * their market price current from quote pushes, and turns mouse actions on them into events. The
 * constructor hooks the chart's paint, mouse and hit-test events, builds the two context menus and
 * registers with the quote topic service. BuildOrders rebuilds the _Orders list from the portfolio
 * service whenever chart data or settings change, and the paint hook draws that list onto the
 * chart bitmap. The mouse handlers share _DraggingObject, _MouseHoverHandle and the tooltip
 * fields: MouseDown starts a drag, MouseMove snaps the dragged price and tracks hover, and MouseUp
 * raises OrderChanged or OrderClosed or opens a menu. Dispose unregisters from the quote service,
 * clears the labels and disposes the menus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Controls.Trading.Common.ContextMenu;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    /// <summary>
    /// Implements IQuotesSubscriber, so the quote service reads its symbols, fields and filter from
    /// the members at the end of the class and delivers prices through PushQuoteUpdates.
    /// </summary>
    public class PositionsAndOrdersOnChartControl : IQuotesSubscriber
    {
        /// <summary>
        /// The three position colors are read from the theme in the constructor, and the other
        /// colors are read in field initializers. All of them are copied once when the instance is
        /// created, so a theme that changes later is not reflected in these labels.
        /// </summary>
        private readonly Color upDivBackColor;
        private readonly Color upDivBorderColor;
        private readonly Color upDivTextColor;
        private readonly Color upDivQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityBackColor;
        private readonly Color upDivQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityTextColor;
        /// <summary>
        /// CreateChartOrder gives these price up and down colors to every label, orders as well as
        /// positions.
        /// </summary>
        private readonly Color upDivPriceUpColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceUpColor;
        private readonly Color upDivPriceDownColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceDownColor;


        /// <summary>
        /// Colors for any order whose type is not Sell.
        /// </summary>
        private readonly Color upOrderBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBackColor;
        private readonly Color upOrderBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBorderColor;
        private readonly Color upOrderTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderTextColor;
        private readonly Color upOrderQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityBackColor;
        private readonly Color upOrderQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityTextColor;

        /// <summary>
        /// Colors for orders whose type is Sell.
        /// </summary>
        private readonly Color downOrderBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBackColor;
        private readonly Color downOrderBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBorderColor;
        private readonly Color downOrderTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderTextColor;
        private readonly Color downOrderQuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityBackColor;
        private readonly Color downOrderQuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityTextColor;

        /// <summary>
        /// Setting this rebuilds the labels at once. BuildOrders reads ShowAllTradesOnChart from it
        /// whenever the chart has a symbol, so it has to be assigned before a data update or a
        /// settings change triggers a rebuild.
        /// </summary>
        public TickerChartLive_Properties.clsApplicationProperties_PaperTrading_DrawingsInfo OrderOnChartSettings
        {
            get { return _OrderOnChartSettings; }
            set
            {
                _OrderOnChartSettings = value;
                BuildOrders();
            }
        }
        private clsApplicationProperties_PaperTrading_DrawingsInfo _OrderOnChartSettings;


        #region PaperTradingOrderChangedEventHandler
        /// <summary>
        /// Raised from MouseUp after an order label is dropped at a price at least one minimum tick
        /// away from the order's own price. The new price passed is the snapped price.
        /// </summary>
        public event OrderChangedEventHandler OrderChanged;

        /// <summary>
        /// PaperTradingOrderChanged Event Handler
        /// </summary>
        /// <param name="tag">Represents the order.</param>
        /// <param name="chartOrderType">The type of the chart order.</param>
        /// <param name="newPrice">The new order price.</param>
        public delegate void OrderChangedEventHandler(object tag, TickerChartLive_Properties.ChartOrderType chartOrderType, double newPrice);
        #endregion

        #region PaperTradingOrderClosedEventHandler
        /// <summary>
        /// Raised when X_Rect is clicked on a label that is not in the deleting state, and from the
        /// context menu's cancel and sell items. The tag is then an order or a position found
        /// through the service.
        /// </summary>
        public event OrderClosedEventHandler OrderClosed;

        /// <summary>
        /// PaperTradingOrderClosed Event Handler
        /// </summary>
        /// <param name="chartScreen">The inatnce that fired this event.</param>
        /// <param name="tag">Represents the order.</param>
        public delegate void OrderClosedEventHandler(ChartScreen chartScreen, object tag);
        #endregion

        #region OrderDoubleClickEventHandler
        /// <summary>
        /// Raised by a double click outside X_Rect and by the order menu's edit item.
        /// </summary>
        public event OrderDoubleClickEventHandler OrderDoubleClick;

        /// <summary>
        /// OrderDoubleClick Event Handler
        /// </summary>
        /// <param name="chartScreen">The instance that fired this event.</param>
        /// <param name="tag">Represents the order.</param>
        public delegate void OrderDoubleClickEventHandler(ChartScreen chartScreen, TickerChartLive_Properties.ChartOrderType chartOrderType, object tag);
        #endregion

        /// <summary>
        /// Holds -1 after every rebuild until a quote carrying today's close arrives.
        /// </summary>
        private double _CurrentMarketPrice;
        /// <summary>
        /// Used only in HandleQuoteMessage, so only one quote message updates the price at a time.
        /// </summary>
        private readonly object _SymbolLock = new object();
        /// <summary>
        /// Positions come first, then orders, as BuildOrders adds them. Render draws in index
        /// order, and the hit searches scan from the end, so the label that is painted last is the
        /// one picked.
        /// </summary>
        private readonly List<ChartOrderControl> _Orders;

        /// <summary>
        /// Set only by MouseDown on a movable label and cleared by ResetCurrentState. While it is
        /// set, the chart's Designing flag is true, and the guards that return early on Designing
        /// let the handlers run.
        /// </summary>
        private ChartOrderControl _DraggingObject;
        /// <summary>
        /// The label found under the pointer on the last mouse move. Menus, the tooltip and MouseUp
        /// clicks act on it.
        /// </summary>
        private ChartOrderControl _MouseHoverHandle;
        /// <summary>
        /// Copied from the hover label when a menu opens, so Edit still acts on that label even if
        /// the pointer has since moved.
        /// </summary>
        private ChartOrderControl _ContextMenuObject;
        /// <summary>
        /// The part of the hovered label whose tooltip is showing, or empty. MouseMove compares it
        /// with its previous value to decide when to hide the tooltip.
        /// </summary>
        private RectangleF _ToolTipHighlightedRect;
        private Point _ToolTipMouseLocation;

        private readonly TickerChartLive.Views.Screens.Chart.ChartScreen _ChartScreen;
        private readonly ChartControl4.TickerChartChartControl _Chart;
        private readonly OrderContextMenu _OrderContextMenu;
        private readonly PositionContextMenu _PositionContextMenu;

        /// <summary>
        /// Setting the price passes it to every current label and requests a redraw, so each quote
        /// update repaints the chart.
        /// </summary>
        private double CurrentMarketPrice
        {
            get { return _CurrentMarketPrice; }
            set
            {
                _CurrentMarketPrice = value;
                foreach (ChartOrderControl order in _Orders)
                {
                    order.CurrentMarketPrice = _CurrentMarketPrice;
                }
                _Chart.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// The order matters: theme colors first, then the event hooks, then the menus. Registering
        /// with the quote service comes last, after the label list and chart references exist.
        /// </summary>
        public PositionsAndOrdersOnChartControl(TickerChartLive.Views.Screens.Chart.ChartScreen chartScreen)
        {
            // Init theme values
            upDivBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBackColor;
            upDivBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBorderColor;
            upDivTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionTextColor;

            _Orders = new List<ChartOrderControl>();
            _ToolTipMouseLocation = Point.Empty;
            _ChartScreen = chartScreen;
            _Chart = chartScreen.tickerChartControl;
            // Labels are painted through ExtraPaint onto the chart's own bitmap, not as separate
            // window controls.
            _Chart.ChartWinControl1.ExtraPaint += ChartWinControl1_NativePaint;
            _Chart.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _Chart.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _Chart.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
            _Chart.ChartWinControl1.MouseLeave += ChartWinControl1_MouseLeave;
            _Chart.ChartWinControl1.MouseDoubleClick += ChartWinControl1_MouseDoubleClick;
            _ChartScreen.AfterUpdateData += ChartScreenOnAfterUpdateData;
            _ChartScreen.DrawingsPropertiesChanged += ChartScreenOnDrawingsPropertiesChanged;
            // Hit testing lets the chart report label areas as Object hits, and every mouse
            // handler checks for that hit type before it does anything.
            _Chart.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;
            // Both menus share one opening handler, which records the hovered label or cancels the
            // menu.
            _OrderContextMenu = new OrderContextMenu(chartScreen, _Chart);
            _OrderContextMenu.OrderContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _OrderContextMenu.OrderEditClicked += OrderContextMenu_EditClicked;
            _OrderContextMenu.OrderCancelClicked += _OrderContextMenu_CancelClicked;
            _PositionContextMenu = new PositionContextMenu(chartScreen, _Chart);
            _PositionContextMenu.PositionContextMenuOpening += OrderOrPositionContextMenuOnOpening;
            _PositionContextMenu.PositionSellClicked += _PositionContextMenu_SellClicked;
            // From here on, the quote service can query this instance through the
            // IQuotesSubscriber members.
            QuotesTopicService.Instance.RegisterSubscriber(this);
        }

        /// <summary>
        /// Marks a chart hit as Object when the point falls on a label part found by GetObjectAt.
        /// It does nothing during replay, or while the chart is in Designing mode for something
        /// other than this class's own drag. The float coordinates are truncated to int for the
        /// search.
        /// </summary>
        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            if ((_Chart.ChartWinControl1.Designing && _DraggingObject is null) || _Chart.ChartWinControl1.InReplayingMode)
            {
                return;
            }
            if (GetObjectAt((int)e.HitInfo.X, (int)e.HitInfo.Y) != null)
            {
                e.HitInfo.HitType = FormulaHitType.Object;
            }
        }

        /// <summary>
        /// Applying the drawing settings to all charts refreshes the orders on every chart through
        /// the service. Otherwise only this chart screen is refreshed.
        /// </summary>
        private void ChartScreenOnDrawingsPropertiesChanged(TickerChartLive.Views.Screens.Chart.ChartScreen chartScreen, bool isApplyToAllChart)
        {
            if (isApplyToAllChart)
            {
                NordevioService.Instance.RefreshOrdersOnAllCharts();
                return;
            }
            NordevioService.Instance.RefreshOrdersOnChart(chartScreen);
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            // Leaves the quote service first, then removes the chart handlers. Clearing the labels
            // and redrawing makes them disappear from the chart before the menus are detached and
            // disposed.
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            _Chart.ChartWinControl1.ExtraPaint -= ChartWinControl1_NativePaint;
            _Chart.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _Chart.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _Chart.ChartWinControl1.MouseDown -= ChartWinControl1_MouseDown;
            _ChartScreen.AfterUpdateData -= ChartScreenOnAfterUpdateData;
            _Chart.ChartWinControl1.Chart.GetHitInfoEvent -= ChartOnGetHitInfoEvent;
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

        /// <summary>
        /// Each data update of the chart screen rebuilds the labels from the current portfolio
        /// state.
        /// </summary>
        private void ChartScreenOnAfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildOrders();
        }

        /// <summary>
        /// Resets the price to -1, which updates every label and redraws, until the next quote for
        /// the symbol arrives. It is called at the end of every rebuild that produced labels.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol)
        {
            CurrentMarketPrice = -1;
            if (!string.IsNullOrEmpty(newSymbol))
            {
                // We have to subscribe again because the company symbol may have changed.
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            }
        }

        #region Handle Realtime Updates

        /// <summary>
        /// Only today's close is read. A message that does not change that field leaves the current
        /// price as it is.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_SymbolLock)
            {
                if (update.ChangedData.ContainsKey(global::Common.FieldsConstants.FIELD_TODAYS_CLOSE))
                {
                    CurrentMarketPrice = update.ChangedData[global::Common.FieldsConstants.FIELD_TODAYS_CLOSE].DoubleValue;
                }
            }
        }

        #endregion Handle Realtime Updates

        #region Build orders

        /// <summary>
        /// The label list is always cleared first, so an empty symbol or ShowAllTradesOnChart being
        /// off leaves the chart with no labels. Positions and active orders are gathered across all
        /// portfolios for the chart's symbol, positions are created before orders, and the finally
        /// block redraws even if the service throws.
        /// </summary>
        private void BuildOrders()
        {
            try
            {
                _Orders.Clear();
                // _OrderOnChartSettings is read only when the symbol is non-empty.
                if (!string.IsNullOrEmpty(_Chart.CompanySymbol) && _OrderOnChartSettings.ShowAllTradesOnChart)
                {
                    List<cls_NordevioPositionInfo> allPositions = new List<cls_NordevioPositionInfo>();
                    List<cls_NordevioOrderInfo> allOrders = new List<cls_NordevioOrderInfo>();
                    // The service is queried for every portfolio. The screen's show flags only
                    // decide whether the results are kept.
                    foreach (cls_NordevioPortfolioInfo portfolioInfo in NordevioService.Instance.Portfolios.Portfolios)
                    {
                        cls_NordevioPositionInfo position = NordevioService.Instance.Portfolios.GetPosition(portfolioInfo.PortfolioNumber,
                                                                             _Chart.CompanySymbol);
                        // Each portfolio contributes at most one position for the symbol.
                        if (_ChartScreen.IsPositionsShown && position != null)
                        {
                            allPositions.Add(position);
                        }

                        List<cls_NordevioOrderInfo> orders =
                        NordevioService.Instance.Portfolios.GetSortedActiveOrders(portfolioInfo.PortfolioNumber, _Chart.CompanySymbol);

                        // A null order list from the service is skipped rather than added.
                        if (_ChartScreen.IsOrdersShown && orders != null)
                        {
                            allOrders.AddRange(orders);
                        }
                    }

                    // Creates chart orders //
                    foreach (cls_NordevioPositionInfo position in allPositions)
                    {
                        // Positions are placed at their average cost, have no text, show the
                        // change value against the market price and cannot be dragged.
                        var positionObj = CreateChartOrder(position,
                                                           TickerChartLive_Properties.ChartOrderType.Position,
                                                           position.AverageCost,
                                                           position.Quantity,
                                                           "",
                                                           true,
                                                           false,
                                                           upDivBackColor,
                                                           upDivBorderColor,
                                                           upDivTextColor,
                                                           upDivQuantityBackColor,
                                                           upDivQuantityTextColor);
                        _Orders.Add(positionObj);
                    }
                    
                    foreach (cls_NordevioOrderInfo order in allOrders)
                    {
                        // Orders with the FullfillOrKill execution type get no label.
                        if (order.ExecutionType != NordevioOrderExecutionType.FullfillOrKill)
                        {
                            // Only the Sell type uses the sell colors. Every other order type is
                            // drawn with the buy colors.
                            if (order.Type == NordevioOrderType.Sell)
                            {
                                // Order labels are placed at the order price, are movable and do
                                // not show the change value. The label text is a fixed string
                                // passed through ArabizingFormText.
                                var orderObj = CreateChartOrder(order,
                                                               TickerChartLive_Properties.ChartOrderType.Order,
                                                               order.Price,
                                                               order.Quantity,
                                                               "أمر بيع".ArabizingFormText(3),
                                                               false,
                                                               true,
                                                               downOrderBackColor,
                                               downOrderBorderColor,
                                               downOrderTextColor,
                                               downOrderQuantityBackColor,
                                               downOrderQuantityTextColor);
                                _Orders.Add(orderObj);
                            }
                            else
                            {
                                var orderObj = CreateChartOrder(order,
                                                               TickerChartLive_Properties.ChartOrderType.Order,
                                                               order.Price,
                                                               order.Quantity,
                                                               "أمر شراء".ArabizingFormText(4),
                                                               false,
                                                               true,
                                                               upOrderBackColor,
                                                               upOrderBorderColor,
                                                               upOrderTextColor,
                                                               upOrderQuantityBackColor,
                                                               upOrderQuantityTextColor);
                                _Orders.Add(orderObj);
                            }
                        }
                    }
                    // Resetting the price and renewing the subscription happen only when labels
                    // were built, not when the list was just cleared.
                    UpdateRealTimeData(_ChartScreen.CompanySymbol);
                }
            }
            finally
            {
                // Runs on every path, including the early exit, so a cleared list is also
                // repainted.
                _Chart.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Flags order labels whose tag is exactly cls_NordevioOrderInfo, whose Id matches and
        /// whose chart type matches, so position labels are never flagged. Flagged labels refuse
        /// dragging, double clicks and X_Rect clicks. This method does not request a redraw.
        /// </summary>
        public void SetChartOrderInDeletingState(string orderId, TickerChartLive_Properties.ChartOrderType chartOrderType)
        {
            foreach (ChartOrderControl order in _Orders)
            {
                if (order.Tag.GetType() != typeof(cls_NordevioOrderInfo))
                {
                    continue;
                }
                var orderInfo = order.Tag as cls_NordevioOrderInfo;
                if (orderInfo.Id != orderId)
                {
                    continue;
                }
                if (order.ChartOrderType == chartOrderType)
                {
                    order.InDeletingState = true;
                }
            }
        }

        /// <summary>
        /// Copies each argument onto a new label, together with the current market price, the
        /// theme's non-resizable text and number fonts, and the shared price up and down colors.
        /// </summary>
        private ChartOrderControl CreateChartOrder(object tag,
                                                   TickerChartLive_Properties.ChartOrderType chartOrderType,
                                                   double averagePrice,
                                                   int quantity,
                                                   string text,
                                                   bool showChangeValue,
                                                   bool isMoevable,
                                                   Color backColor,
                                                   Color borderColor,
                                                   Color textColor,
                                                   Color quantityBackColor,
                                                   Color quantityTextColor)
        {
            var result = new ChartOrderControl(this, _Chart);
            result.Tag = tag;
            result.ChartOrderType = chartOrderType;
            result.CurrentMarketPrice = CurrentMarketPrice;
            result.OrderPrice = averagePrice;
            result.Quantity = quantity;
            result.Text = text;
            result.ShowChangeValue = showChangeValue;
            result.IsMoveable = isMoevable;
            result.BackColor = backColor;
            result.BorderColor = borderColor;
            result.TextColor = textColor;
            result.QuantityBackColor = quantityBackColor;
            result.QuantityTextColor = quantityTextColor;
            result.TextFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            result.NumbersFont = ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont;
            result.PriceUpColor = upDivPriceUpColor;
            result.PriceDownColor = upDivPriceDownColor;
            return result;
        }

        #endregion Build orders

        #region Mouse events handling

        /// <summary>
        /// Mouse handling in order: leave when the main area is hidden, when another Designing mode
        /// is active, or while the chart itself is dragging. Off-label moves clear the hover state.
        /// Over a label it updates hover and the tooltip, then either moves the dragged label by
        /// whole ticks or refreshes the hover flags on every label. It redraws only when something
        /// visible changed.
        /// </summary>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            bool needRefresh = false;

            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_Chart.ChartWinControl1.Designing && _DraggingObject is null)
            {
                return;
            }
            if (_Chart.ChartWinControl1.IsDragging)
            {
                return;
            }
            // With no drag in progress and no label under the pointer, ResetCurrentState clears
            // the hover flag on every label.
            if (_DraggingObject is null && _Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Object)
            {
                // A redraw is needed only if a label was recorded as hovered before this move.
                needRefresh = _MouseHoverHandle != null;
                HideToolTip();
                ResetCurrentState();
                if (needRefresh)
                {
                    _Chart.ChartWinControl1.NeedRedraw();
                }
                return;
            }

            _ToolTipMouseLocation = e.Location;

            // The previous hover label and tooltip rectangle are kept to detect when the pointer
            // leaves a tooltip area.
            ChartOrderControl x1 = _MouseHoverHandle;
            RectangleF oldToolTipHighlightedRect = _ToolTipHighlightedRect;

            _ToolTipHighlightedRect = RectangleF.Empty;
            _MouseHoverHandle = GetObjectAt(e.X, e.Y);
            // A tooltip is only shown while no button is held, so none appears during a drag.
            if (e.Button == MouseButtons.None)
            {
                ChartOrderControl x2 = GetObjectAt(e.X, e.Y);
                if (x2 != null && NeedToShowToolTip(x2, e.Location, out _ToolTipHighlightedRect))
                {
                    _MouseHoverHandle = x2;
                    ShowToolTip();
                }
            }
            if (_MouseHoverHandle == null || x1 != _MouseHoverHandle ||
                _ToolTipHighlightedRect.IsEmpty || oldToolTipHighlightedRect != _ToolTipHighlightedRect)
            {
                // The tooltip is hidden only when the last move had a highlighted part and this
                // move has none. Rectangle.Empty converts to an empty RectangleF for the
                // comparison.
                if (oldToolTipHighlightedRect != Rectangle.Empty && _ToolTipHighlightedRect == Rectangle.Empty)
                {
                    HideToolTip();
                    needRefresh = true;
                }
            }

            if (_DraggingObject != null)
            {
                // Subtracting the offset stored at MouseDown keeps the grab point fixed relative
                // to the label. If the label was grabbed 4 px below its center, the center follows
                // the pointer 4 px above it.
                float y = e.Y - _DraggingObject.MouseLocationToRect;
                // The pointer's price is rounded to 2 decimals before it is compared and snapped.
                double value = Math.Round(_Chart.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(y), 2);

                // The label's present price, read back from its vertical center, is the reference
                // for the one-tick threshold.
                double mouseLocationToObjectValue = Math.Round(_Chart.ChartWinControl1.Chart.MainArea.AxisY.GetValueFromY(_DraggingObject.MainRect.Top + _DraggingObject.MainRect.Height / 2), 2);
                double tickSize = MarketTickSize.Instance.GetTickSize(GetMarketAbrv(), value);
                // The label moves only by a full tick. With tick 0.05 and the label at 10.00, a
                // pointer at 10.03 leaves it in place, while 10.07 moves it, and the snap below
                // places it at 10.05.
                if (Math.Abs(value - mouseLocationToObjectValue) >= tickSize)
                {
                    // Snaps the dragged price down to a whole multiple of the tick size, e.g.
                    // 10.37 with tick 0.05 gives 10.35. The remainder is taken on decimals, so an
                    // exact multiple of the tick stays where it is.
                    value = (double)((decimal)value - ((decimal)value % (decimal)tickSize));
                    _DraggingObject.OrderPrice = value;
                    _DraggingObject.InDraggingMode = true;
                    _DraggingObject.IsMouseHover = true;
                    needRefresh = true;
                }
            }
            else
            {
                // Every label is visited, so overlapping labels can all be marked as hovered at
                // once. Hover here uses MainRect, not the four parts tested by GetObjectAt.
                for (int i = _Orders.Count - 1; i >= 0; i--)
                {
                    ChartOrderControl chartOrder = _Orders[i];

                    bool isMouseInRect = chartOrder.MainRect.Contains(e.X, e.Y);
                    if (chartOrder.IsMouseHover != isMouseInRect)
                    {
                        chartOrder.IsMouseHover = isMouseInRect;
                        needRefresh = true;
                    }
                }
            }
            if (needRefresh)
            {
                _Chart.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Picks the label part that has a tooltip, testing X_Rect, then Quantity_Rect, then
        /// Text_Rect, where Text_Rect is tested for positions only. The checks must stay in step
        /// with GetToolTipText, which returns null for any part that is not matched here.
        /// </summary>
        private bool NeedToShowToolTip(ChartOrderControl order, Point mouseLocation, out RectangleF highlightedRect)
        {
            if (order.Tag.GetType() == typeof(cls_NordevioPositionInfo))
            {
                if (order.X_Rect.Contains(mouseLocation))
                {
                    highlightedRect = order.X_Rect;
                    return true;
                }
                if (order.Quantity_Rect.Contains(mouseLocation))
                {
                    highlightedRect = order.Quantity_Rect;
                    return true;
                }
                if (order.Text_Rect.Contains(mouseLocation))
                {
                    highlightedRect = order.Text_Rect;
                    return true;
                }
            }
            else
            {
                if (order.X_Rect.Contains(mouseLocation))
                {
                    highlightedRect = order.X_Rect;
                    return true;
                }
                if (order.Quantity_Rect.Contains(mouseLocation))
                {
                    highlightedRect = order.Quantity_Rect;
                    return true;
                }
            }
            // An empty rectangle tells MouseMove that no tooltip part is under the pointer.
            highlightedRect = Rectangle.Empty;
            return false;
        }

        /// <summary>
        /// Ends a drag, or handles a click on the hovered label. After either, the state is reset
        /// and MouseMove is rerun at the same point, so hover and tooltip match the pointer again.
        /// </summary>
        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_Chart.ChartWinControl1.Designing && _DraggingObject is null)
            {
                return;
            }
            if (_DraggingObject is null && _Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Object)
            {
                return;
            }
            if (_DraggingObject != null)
            {
                // Only the drag clears Designing, because ResetCurrentState leaves it alone.
                _Chart.ChartWinControl1.Designing = false;
                if (_DraggingObject.Tag is cls_NordevioOrderInfo)
                {
                    // Only order labels are movable, so a drag always ends here with the order's
                    // original price.
                    double originalPrice = (_DraggingObject.Tag as cls_NordevioOrderInfo).Price;
                    decimal minTS = (decimal)(MarketTickSize.Instance.GetMinimumTickSize(GetMarketAbrv()));
                    decimal priceDiff = Math.Abs((decimal)_DraggingObject.OrderPrice - (decimal)originalPrice);
                    // OrderChanged is raised when the order had a positive price and the label
                    // moved at least one minimum tick. Example: minimum tick 0.01, original 10.00,
                    // dropped at 10.00, so the list is rebuilt and the label returns to 10.00.
                    // With no OrderChanged subscriber, the label keeps the dragged price until the
                    // next rebuild.
                    if (originalPrice > 0 && priceDiff >= minTS)
                    {
                        if (OrderChanged != null)
                        {
                            OrderChanged.Invoke(_DraggingObject.Tag, _DraggingObject.ChartOrderType, _DraggingObject.OrderPrice);

                            _Chart.ApplyCurrentCursor(ChartControl4.ChartCursor.Default);
                        }
                    }
                    else
                    {
                        BuildOrders();
                    }
                }
            }
            else if (_MouseHoverHandle != null)
            {
                // A right button release opens a menu; the preceding MouseDown returned early for
                // the right button.
                if (e.Button == MouseButtons.Right)
                {
                    // Chart client coordinates are converted to screen coordinates and then into
                    // the chart screen's coordinates, where the menus are shown.
                    var ctrlMouseLoc = _ChartScreen.PointToClient(_Chart.PointToScreen(e.Location));
                    if (_MouseHoverHandle.ChartOrderType == TickerChartLive_Properties.ChartOrderType.Order)
                    {
                        // The casts rely on BuildOrders giving Order labels an order tag and
                        // Position labels a position tag.
                        var order = (cls_NordevioOrderInfo)_MouseHoverHandle.Tag;
                        ShowOrderContextMenu(order.Id, ctrlMouseLoc);
                    }
                    else
                    {
                        var order = (cls_NordevioPositionInfo)_MouseHoverHandle.Tag;
                        ShowPositionContextMenu(order.PortfolioNumber, ctrlMouseLoc);
                    }
                }
                else if (_MouseHoverHandle.X_Rect.Contains(e.X, e.Y))
                {
                    // Handle click on X sign //
                    if (!_MouseHoverHandle.InDeletingState && OrderClosed != null)
                    {
                        OrderClosed(_ChartScreen, _MouseHoverHandle.Tag);
                    }
                }
            }

            ResetCurrentState();
            ChartWinControl1_MouseMove(null, e);

        }

        /// <summary>
        /// Starts a drag on a movable label that is not being deleted, but not when the press lands
        /// in X_Rect, so a press on X stays a click. Any earlier drag state is cleared first. A
        /// right button press goes no further, because its menu opens on release.
        /// </summary>
        private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_Chart.ChartWinControl1.Designing && _DraggingObject is null)
            {
                return;
            }
            if (_Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Object)
            {
                return;
            }
            ResetCurrentState();
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            ChartOrderControl objectAt = GetObjectAt(e.X, e.Y);

            // Only order labels are movable, so position labels can never be dragged.
            if (objectAt != null && objectAt.IsMoveable && !(objectAt.X_Rect.Contains(e.X, e.Y)))
            {
                if (!objectAt.InDeletingState && !objectAt.X_Rect.Contains(e.X, e.Y))
                {
                    _Chart.ChartWinControl1.Designing = true;
                    _DraggingObject = objectAt;
                    // Stores how far the press is from the label's vertical center. Example:
                    // MainRect.Y 100, height 20, press at y 106 gives 106 - 100 - 10 = -4.
                    _DraggingObject.MouseLocationToRect = e.Y - _DraggingObject.MainRect.Y - _DraggingObject.MainRect.Height / 2;
                }
            }
            // Rerunning MouseMove at once updates hover and the drag state without waiting for the
            // next move.
            ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Only the tooltip is hidden here. Hover flags stay until the next move over the chart.
        /// </summary>
        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        /// <summary>
        /// Unlike the other handlers, this one has no Designing guard. A double click on X_Rect or
        /// on a label being deleted raises nothing, so a close click is never also taken as an
        /// edit.
        /// </summary>
        private void ChartWinControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_Chart.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }
            if (_Chart.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.Object)
            {
                return;
            }
            ResetCurrentState();
            ChartOrderControl objectAt = GetObjectAt(e.X, e.Y);
            if (objectAt != null && !objectAt.InDeletingState)
            {
                if (objectAt.X_Rect.Contains(e.Location))
                {
                    return;
                }
                if (OrderDoubleClick != null)
                {
                    OrderDoubleClick(_ChartScreen, objectAt.ChartOrderType, objectAt.Tag);
                }
            }
            ChartWinControl1_MouseMove(null, e);
        }

        #endregion Mouse events handling

        #region Render the orders labels

        /// <summary>
        /// Does nothing during replay. It draws onto NewBitmap when the chart supplies one,
        /// otherwise onto NativeBitmap, and disposes the Graphics even if drawing throws.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            if (_Chart.ChartWinControl1.InReplayingMode)
            {
                return;
            }
            Bitmap bmp = e.NativeBitmap;
            if (e.NewBitmap != null)
            {
                bmp = e.NewBitmap;
            }

            var graphics = Graphics.FromImage(bmp);
            try
            {
                Render(graphics);
            }
            finally
            {
                graphics?.Dispose();
            }
        }

        /// <summary>
        /// A menu opened while no label is hovered is cancelled. Otherwise the hovered label is
        /// copied so the menu's items keep acting on it.
        /// </summary>
        private void OrderOrPositionContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            if (_MouseHoverHandle == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            _ContextMenuObject = _MouseHoverHandle;
        }

        /// <summary>
        /// Edit reuses OrderDoubleClick, so subscribers treat it the same as a double click.
        /// </summary>
        private void OrderContextMenu_EditClicked(object sender, EventArgs e)
        {
            if (_ContextMenuObject == null)
            {
                return;
            }
            if (OrderDoubleClick != null)
            {
                OrderDoubleClick(_ChartScreen, _ContextMenuObject.ChartOrderType, _ContextMenuObject.Tag);
            }
        }

        /// <summary>
        /// The order is looked up by the id the menu was opened with, not taken from a label. If
        /// the service no longer has it, nothing is raised.
        /// </summary>
        private void _OrderContextMenu_CancelClicked(object sender, EventArgs e)
        {
            var order = NordevioService.Instance.Portfolios.GetOrderInfo(_OrderContextMenu.OrderId);
            if (order == null)
            {
                return;
            }
            if (OrderClosed != null)
            {
                OrderClosed(_ChartScreen, order);
            }
        }

        /// <summary>
        /// Selling raises OrderClosed with the position for the menu's portfolio and the current
        /// symbol, the same event as the X click on a position label.
        /// </summary>
        private void _PositionContextMenu_SellClicked(object sender, EventArgs e)
        {
            var position = NordevioService.Instance.Portfolios.GetPosition(_PositionContextMenu.PortfolioId, _ChartScreen.CompanySymbol);
            if (position == null)
            {
                return;
            }
            if (OrderClosed != null)
            {
                OrderClosed(_ChartScreen, position);
            }
        }

        private void ShowOrderContextMenu(string orderId, Point location)
        {
            _OrderContextMenu.ShowContextMenu(orderId, location);
        }

        private void ShowPositionContextMenu(string portfolioId, Point location)
        {
            _PositionContextMenu.ShowPositionContextMenu(portfolioId, location);
        }

        /// <summary>
        /// The label being dragged is skipped in the loop and drawn last, so it stays on top of any
        /// labels it crosses.
        /// </summary>
        private void Render(Graphics g)
        {
            for (int i = 0; i < _Orders.Count; i++)
            {
                if (_Orders[i] != _DraggingObject)
                {
                    _Orders[i].Draw(g);
                }
            }

            _DraggingObject?.Draw(g);
        }

        /// <summary>
        /// Scans from last to first so the label painted on top wins. A hit counts on the move
        /// handle, text, quantity or X part only, not anywhere in MainRect.
        /// </summary>
        private ChartOrderControl GetObjectAt(int x, int y)
        {
            for (int i = _Orders.Count - 1; i >= 0; i--)
            {
                ChartOrderControl chartOrder = _Orders[i];
                if (!(chartOrder.MoveHandle_Rect.Contains(x, y) || chartOrder.Text_Rect.Contains(x, y) ||
                      chartOrder.Quantity_Rect.Contains(x, y) || chartOrder.X_Rect.Contains(x, y)))
                {
                    continue;
                }
                return chartOrder;
            }
            return null;
        }

        /// <summary>
        /// Clears hover and dragging flags on every label and drops the drag object. It leaves
        /// _MouseHoverHandle and the chart's Designing flag as they are.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (ChartOrderControl order in _Orders)
            {
                order.IsMouseHover = false;
                order.InDraggingMode = false;
            }
            _DraggingObject = null;
        }

        /// <summary>
        /// Returns the text after the first dot of the symbol, so "ABC.XY" gives "XY". A symbol
        /// without a dot gives IndexOf -1, so the whole symbol is returned, and an empty symbol
        /// gives an empty string.
        /// </summary>
        private string GetMarketAbrv()
        {
            var symbol = _ChartScreen.CompanySymbol;
            if (!string.IsNullOrEmpty(symbol))
            {
                return symbol.Substring(symbol.IndexOf(".") + 1);
            }
            return "";
        }
        #endregion Render the orders labels

        #region ToolTip

        private void HideToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.PaperTradingChart);
        }

        /// <summary>
        /// Both the text and the position are taken from _MouseHoverHandle, and the text also uses
        /// _ToolTipMouseLocation, so MouseMove sets both before calling this.
        /// </summary>
        private void ShowToolTip()
        {
            CustomTextToolTip.Instance.ToolTipText = GetToolTipText();
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, _Chart, GetToolTipLocation());
        }

        /// <summary>
        /// Tests the same parts in the same order as NeedToShowToolTip and returns a fixed string
        /// for each, passed through ArabizingFormText. It returns null when the pointer is on no
        /// such part.
        /// </summary>
        public String GetToolTipText()
        {
            if (_MouseHoverHandle.Tag.GetType() == typeof(cls_NordevioPositionInfo))
            {
                if (_MouseHoverHandle.X_Rect.Contains(_ToolTipMouseLocation))
                {
                    return "إغلاق".ArabizingFormText(1);
                }
                if (_MouseHoverHandle.Quantity_Rect.Contains(_ToolTipMouseLocation))
                {
                    return "تعديل الصفقة".ArabizingFormText(8);
                }
                if (_MouseHoverHandle.Text_Rect.Contains(_ToolTipMouseLocation))
                {
                    return "فتح محفظتي".ArabizingFormText(7);
                }
            }
            else
            {
                if (_MouseHoverHandle.X_Rect.Contains(_ToolTipMouseLocation))
                {
                    return "إلغاء أمر".ArabizingFormText(0);
                }
                if (_MouseHoverHandle.Quantity_Rect.Contains(_ToolTipMouseLocation))
                {
                    return "تعديل أمر".ArabizingFormText(8);
                }
            }
            return null;
        }

        /// <summary>
        /// Anchors the tooltip to the hovered label's X_Rect, above it and aligned with its right
        /// edge. It flips below when the top would be less than one tooltip height, so with height
        /// 20 and X_Rect top 40, y would be 15, and the tooltip goes 5 px under X_Rect instead.
        /// When X_Rect's right edge is less than the tooltip width, the tooltip starts at X_Rect's
        /// left edge instead.
        /// </summary>
        private Point GetToolTipLocation()
        {
            Rectangle mainRect = Rectangle.Round(_MouseHoverHandle.X_Rect);
            bool isToolTipOutOfRight = mainRect.X + mainRect.Width < CustomTextToolTip.Instance.Width;
            bool isToolTipOutOfTop = mainRect.Top - CustomTextToolTip.Instance.Height - 5 < CustomTextToolTip.Instance.Height;

            int y = mainRect.Top - CustomTextToolTip.Instance.Height - 5;
            if (isToolTipOutOfTop)
            {
                y = mainRect.Bottom + 5;
            }

            int x = mainRect.X + mainRect.Width - CustomTextToolTip.Instance.Width;
            if (isToolTipOutOfRight)
            {
                x = mainRect.X;
            }
            return _Chart.PointToScreen(new Point(x, y));
        }

        #endregion ToolTip

        /// <summary>
        /// An empty set is returned while the chart has no symbol. Otherwise it holds just the
        /// chart's symbol.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            return string.IsNullOrEmpty(_ChartScreen.CompanySymbol) ? new HashSet<string>() : new HashSet<string> { _ChartScreen.CompanySymbol };
        }

        /// <summary>
        /// Today's close is the only field this class reads from quote messages.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            return new HashSet<string>
            {
                global::Common.FieldsConstants.FIELD_TODAYS_CLOSE
            };
        }

        public string QuoteFilterID()
        {
            return FilterId.PaperTradingPositionAndOrders;
        }

        /// <summary>
        /// Updates are dropped once the chart screen is disposed or has no handle. Of the rest,
        /// only messages whose symbol exactly matches the chart's are applied, in list order, so
        /// the last matching price wins.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (_ChartScreen.IsDisposed || !_ChartScreen.IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage message in updates)
            {
                if (message.CompanyInfo != null && message.CompanyInfo.Symbol == _ChartScreen.CompanySymbol)
                {
                    HandleQuoteMessage(message);
                }
            }
        }
    }
}
