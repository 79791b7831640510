/*
 * Draws one order or position as an interactive label on a price chart and turns mouse actions on
 * that label into price edits, detail requests and close requests. The constructor reads the tag
 * object and fills in prices, quantity, text, theme colours and, for some limit orders, stop-loss
 * and take-profit sub-labels. Each Draw rebuilds every hit rectangle from the current price and
 * chart layout before painting, so the hover, tooltip and mouse handlers always test against the
 * last painted layout. A drag works as a sequence: HandleMouseDown records which part was grabbed,
 * HandleOrderDragging moves the working price, and HandleFinishDragging reports whether the move
 * is at least one market tick.
 */
using ChartControl4;
using Common;
using Common.ServerLogger;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using FenvoVo;
using TickerChartLib;
using TickerChartLive.Services;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation.CustomControl
{
    /// <summary>
    /// Holds the state of one chart label, its optional stop-loss and take-profit sub-labels, and
    /// the selection made by the last mouse action; the actual painting is handed to
    /// ChartOrderControlDrawer and to the sub-labels.
    /// </summary>
    public class ChartOrderControl : IChartOrderDrawer
    {
        #region Fields

        /// <summary>
        /// Gives access to the chart's Y axis, used to convert between price and pixel row, and to
        /// the canvas clip area, used to place the label horizontally.
        /// </summary>
        private TickerChartChartControl _chartControl;
        private PositionsAndOrdersOnChartControl _parent;

        /// <summary>
        /// For a position this is the average price; for an order it is the limit or stop price.
        /// Dragging overwrites it, and PrepareAllRectangles centres the label vertically on it.
        /// </summary>
        private double _price;

        /// <summary>
        /// Stays null for positions, because their text slot shows the formatted profit/loss
        /// instead.
        /// </summary>
        private string _text;

        /// <summary>
        /// All six rectangles are rebuilt in PrepareAllRectangles on every Draw. Before the first
        /// Draw they are empty, so every hit test fails.
        /// </summary>
        private RectangleF _mainRect;
        private RectangleF _moveHandleRect;
        private RectangleF _reverseRect;
        private RectangleF _textRect;
        private RectangleF _quantityRect;
        private RectangleF _X_Rect;

        private Color _backColor;
        private Color _borderColor;
        private Color _textColor;
        private Color _quantityBackColor;
        private Color _quantityTextColor;

        private Font _textFont;
        private Font _numbersFont;

        private int _quantity;
        private bool _isMouseHover;

        private ChartOrderType _chartOrderType;
        /// <summary>
        /// Set by HandleMouseDown, HandleShowOrderDetails and HandleOrderClosing to record which
        /// part was acted on (main label, stop-loss or take-profit); OrderTypeNotFound means
        /// nothing is selected.
        /// </summary>
        private ChartOrderType _selectedOrderType;

        private Color _priceUpColor;
        private Color _priceDownColor;

        /// <summary>
        /// Only moveable labels get the 8-pixel drag handle in the layout; positions are never
        /// moveable.
        /// </summary>
        private bool _isMoveable;

        private object _tag;

        private bool _inDeletingState;
        private bool _inDraggingMode;

        private Image _reverseIcon;

        /// <summary>
        /// Only used for positions, where it replaces Text when the text slot width is measured.
        /// </summary>
        private double _profitLoss;

        /// <summary>
        /// Each sub-label is non-null only when the order info enabled stop loss or take profit and
        /// its Init method called InitChartSubOrders.
        /// </summary>
        private ChartSubOrderControl _stopPriceOrderControl;
        private ChartSubOrderControl _limitPriceOrderControl;

        /// <summary>
        /// Working prices of the sub-labels. Dragging changes these fields, and Draw copies them
        /// into the sub-labels before painting them, so a drag shows up on the next repaint.
        /// </summary>
        private double _stopLossPrice;
        private double _takeProfitPrice;

        /// <summary>
        /// Vertical distance from the label centre to the point where the mouse was pressed.
        /// Subtracting it during a drag keeps the label from jumping so that its centre sits under
        /// the cursor.
        /// </summary>
        private float _mouseClickHandleYOffset;

        #endregion

        #region Properties

        public TickerChartChartControl ChartControl
        {
            get { return _chartControl; }
            private set { _chartControl = value; }
        }

        public PositionsAndOrdersOnChartControl Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        /// <summary>
        /// Public setter: outside code can move the label, and the new price takes effect on the
        /// next Draw.
        /// </summary>
        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }

        public string Text
        {
            get { return _text; }
            private set { _text = value; }
        }

        public RectangleF MainRect
        {
            get { return _mainRect; }
            private set { _mainRect = value; }
        }

        public RectangleF MoveHandleRect
        {
            get { return _moveHandleRect; }
            private set { _moveHandleRect = value; }
        }

        public RectangleF ReverseRect
        {
            get { return _reverseRect; }
            private set { _reverseRect = value; }
        }

        public RectangleF TextRect
        {
            get { return _textRect; }
            private set { _textRect = value; }
        }

        public RectangleF QuantityRect
        {
            get { return _quantityRect; }
            private set { _quantityRect = value; }
        }

        public RectangleF X_Rect
        {
            get { return _X_Rect; }
            private set { _X_Rect = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            private set { _backColor = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            private set { _borderColor = value; }
        }

        public Color TextColor
        {
            get { return _textColor; }
            private set { _textColor = value; }
        }

        public Color QuantityBackColor
        {
            get { return _quantityBackColor; }
            private set { _quantityBackColor = value; }
        }

        public Color QuantityTextColor
        {
            get { return _quantityTextColor; }
            private set { _quantityTextColor = value; }
        }

        public Font TextFont
        {
            get { return _textFont; }
            private set { _textFont = value; }
        }

        public Font NumbersFont
        {
            get { return _numbersFont; }
            private set { _numbersFont = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
            } 
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged, so repeated mouse-move events do
        /// not reapply the cursor. Otherwise it updates the cursor and passes the hover flag on to
        /// any sub-labels.
        /// </summary>
        public bool IsMouseHover
        {
            get { return _isMouseHover; }
            set
            {
                if (_isMouseHover == value) return;
                _isMouseHover = value;
                SetCursorShape();

                if (_stopPriceOrderControl != null)
                    _stopPriceOrderControl.IsMouseHover = _isMouseHover;
                if (_limitPriceOrderControl != null)
                    _limitPriceOrderControl.IsMouseHover = _isMouseHover;
            }
        }

        public ChartOrderType ChartOrderType
        {
            get { return _chartOrderType; }
            private set { _chartOrderType = value; }
        }

        /// <summary>
        /// Read by outside code after a mouse handler to learn which part of the label was
        /// selected.
        /// </summary>
        public ChartOrderType SelectedOrderType
        {
            get { return _selectedOrderType; }
            set { _selectedOrderType = value; }
        }

        public Color PriceUpColor
        {
            get { return _priceUpColor; }
            private set { _priceUpColor = value; }
        }

        public Color PriceDownColor
        {
            get { return _priceDownColor; }
            private set { _priceDownColor = value; }
        }

        public bool IsMoveable
        {
            get { return _isMoveable; }
            private set { _isMoveable = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public bool InDeletingState
        {
            get { return _inDeletingState; }
            set { _inDeletingState = value; }
        }

        /// <summary>
        /// Each assignment reapplies the cursor, so entering drag mode switches to the
        /// vertical-resize cursor at once.
        /// </summary>
        public bool InDraggingMode
        {
            get { return _inDraggingMode; }
            set
            {
                _inDraggingMode = value;
                SetCursorShape();
            }
        }

        public Image ReverseIcon
        {
            get { return _reverseIcon; }
            private set { _reverseIcon = value; }
        }

        public double ProfitLoss
        {
            get { return _profitLoss; }
            set { _profitLoss = value; }
        }

        #endregion

        /// <summary>
        /// Dragging takes precedence over hover. When neither flag is set, no cursor is applied, so
        /// the cursor stays as it was.
        /// </summary>
        private void SetCursorShape()
        {
            if (_inDraggingMode)
            {
                ChartControl.ApplyCurrentCursor(ChartCursor.SizeNS);
                return;
            }

            if (_isMouseHover)
                ChartControl.ApplyCurrentCursor(ChartCursor.Hand);
        }

        #region Constructors

        /// <summary>
        /// The tag must be of the type that matches orderType (a position info for Position, an
        /// order info for the two order kinds); any other object makes the cast throw. An unmatched
        /// action or stop order type runs no Init method, leaving text, colours and prices at their
        /// defaults.
        /// </summary>
        public ChartOrderControl(PositionsAndOrdersOnChartControl parent, TickerChartChartControl chartControl, object tag, ChartOrderType orderType)
        {
            TrustVerifier.Verify();
            Parent = parent;
            ChartControl = chartControl;

            // Fonts are set before any Init method runs because InitChartSubOrders copies them
            // into the sub-labels.
            TextFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            NumbersFont = ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont;

            switch (orderType)
            {
                case ChartOrderType.Position:
                    TradeStationPositionInfo position = (TradeStationPositionInfo)tag;
                    InitPosition(position);
                    break;
                case ChartOrderType.LimitOrder:
                    TradeStationMyOrderInfo limitOrderInfo = (TradeStationMyOrderInfo)tag;
                    // Limit orders are split by trade action; only the Buy and SellShort branches
                    // go on to create sub-labels.
                    TradeStationOrderAction orderAction = limitOrderInfo.Action;
                    switch (orderAction)
                    {
                        case TradeStationOrderAction.Buy:
                            InitBuyOrder(limitOrderInfo);
                            break;
                        case TradeStationOrderAction.Sell:
                            InitSellOrder(limitOrderInfo);
                            break;
                        case TradeStationOrderAction.BuyToCover:
                            InitBuyToCoverOrder(limitOrderInfo);
                            break;
                        case TradeStationOrderAction.SellShort:
                            InitSellShortOrder(limitOrderInfo);
                            break;
                        default:
                            break;
                    }
                    break;
                case ChartOrderType.StopPriceOrder:
                    TradeStationMyOrderInfo stopOrderInfo = (TradeStationMyOrderInfo)tag;
                    TradeStationOrderType stopOrderType = stopOrderInfo.Type;
                    // Stop orders are split by order type instead of action; both kinds use the
                    // stop price and the stop colour set, and differ only in their text.
                    if (stopOrderType == TradeStationOrderType.StopMarket)
                        InitStopMarketOrder(stopOrderInfo);
                    else if (stopOrderType == TradeStationOrderType.StopLimit)
                        InitStopLimitOrder(stopOrderInfo);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Init Orders
        /// <summary>
        /// Positions cannot be dragged and carry the profit/loss figure and the reverse icon, which
        /// also gives them an extra 24-pixel reverse slot in the layout.
        /// </summary>
        private void InitPosition(TradeStationPositionInfo positionInfo)
        {
            ChartOrderType = ChartOrderType.Position;
            Tag = positionInfo;
            Price = positionInfo.AveragePrice;
            Quantity = positionInfo.Quantity;
            ProfitLoss = positionInfo.OpenProfitLoss;
            IsMoveable = false;
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityBackColor;
            PriceUpColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceUpColor;
            PriceDownColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceDownColor;
            ReverseIcon = ObtaRia.Main.CurrentTheme.ChartOrder_Reverse_Icon;
        }

        /// <summary>
        /// The label text comes from TcTextTranslation.ArabizingFormText, called with a fixed
        /// escaped literal and a number; the same pattern is used in every Init method and for the
        /// tooltips.
        /// </summary>
        public void InitStopLimitOrder(TradeStationMyOrderInfo orderInfo)
        {
            ChartOrderType = ChartOrderType.StopPriceOrder;
            Tag = orderInfo;
            Price = orderInfo.StopPrice;
            Quantity = orderInfo.Quantity;
            IsMoveable = true;
            Text = TcTextTranslation.ArabizingFormText("\u0642\u0641 \u0645\u062d\u062f\u0648\u062f", 14);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderQuantityBackColor;
        }

        public void InitStopMarketOrder(TradeStationMyOrderInfo orderInfo)
        {
            ChartOrderType = ChartOrderType.StopPriceOrder;
            Tag = orderInfo;
            Price = orderInfo.StopPrice;
            Quantity = orderInfo.Quantity;
            IsMoveable = true;
            Text = TcTextTranslation.ArabizingFormText("\u0642\u0641 \u0628\u0627\u0632\u0627\u0631", 13);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderQuantityBackColor;
        }

        /// <summary>
        /// Sets price, quantity, moveability and colours first, because InitChartSubOrders copies
        /// Tag, Quantity and IsMoveable from this label into the sub-labels.
        /// </summary>
        public void InitBuyOrder(TradeStationMyOrderInfo orderInfo)
        {
            ChartOrderType = ChartOrderType.LimitOrder;
            Tag = orderInfo;
            Price = orderInfo.LimitPrice;
            Quantity = orderInfo.Quantity;
            IsMoveable = true;
            Text = TcTextTranslation.ArabizingFormText("\u062e\u0631\u064a\u062f", 4);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityBackColor;

            InitChartSubOrders(orderInfo);
        }

        /// <summary>
        /// Shares the buy colour set but, unlike InitBuyOrder, creates no stop-loss or take-profit
        /// sub-labels.
        /// </summary>
        public void InitBuyToCoverOrder(TradeStationMyOrderInfo orderInfo)
        {
            ChartOrderType = ChartOrderType.LimitOrder;
            Tag = orderInfo;
            Price = orderInfo.LimitPrice;
            Quantity = orderInfo.Quantity;
            IsMoveable = true;
            Text = TcTextTranslation.ArabizingFormText("\u067e\u0648\u0634\u0634 \u062e\u0631\u064a\u062f", 6);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityBackColor;
        }

        /// <summary>
        /// Shares the sell colour set with InitSellShortOrder but, unlike it, creates no
        /// sub-labels.
        /// </summary>
        public void InitSellOrder(TradeStationMyOrderInfo orderInfo)
        {
            ChartOrderType = ChartOrderType.LimitOrder;
            Tag = orderInfo;
            Price = orderInfo.LimitPrice;
            Quantity = orderInfo.Quantity;
            IsMoveable = true;
            Text = TcTextTranslation.ArabizingFormText("\u0641\u0631\u0648\u0634", 3);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityBackColor;
        }

        public void InitSellShortOrder(TradeStationMyOrderInfo orderInfo)
        {
            ChartOrderType = ChartOrderType.LimitOrder;
            Tag = orderInfo;
            Price = orderInfo.LimitPrice;
            Quantity = orderInfo.Quantity;
            IsMoveable = true;
            Text = TcTextTranslation.ArabizingFormText("\u067e\u0648\u0634\u0634 \u0641\u0631\u0648\u0634", 5);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityBackColor;

            InitChartSubOrders(orderInfo);
        }

        /// <summary>
        /// Builds a sub-label for each protective leg the order info enables. Each one gets this
        /// label's tag, fonts, moveability and quantity, plus its own starting price. When neither
        /// flag is set, both sub-label fields stay null.
        /// </summary>
        private void InitChartSubOrders(TradeStationMyOrderInfo orderInfo)
        {
            if (orderInfo.UseStopLoss)
            {
                _stopLossPrice = orderInfo.StopLossPrice;
                _stopPriceOrderControl = new ChartSubOrderControl(Parent, _chartControl, ChartOrderType.StopLossOrder);
                _stopPriceOrderControl.Tag = Tag;
                _stopPriceOrderControl.TextFont = TextFont;
                _stopPriceOrderControl.NumbersFont = NumbersFont;

                _stopPriceOrderControl.IsMoveable = IsMoveable;
                _stopPriceOrderControl.Quantity = Quantity;
                _stopPriceOrderControl.Price = _stopLossPrice;
            }

            if (orderInfo.UseTakeProfit)
            {
                _takeProfitPrice = orderInfo.TakeProfitPrice;
                _limitPriceOrderControl = new ChartSubOrderControl(Parent, _chartControl, ChartOrderType.TakeProfitOrder);
                _limitPriceOrderControl.Tag = Tag;
                _limitPriceOrderControl.TextFont = TextFont;
                _limitPriceOrderControl.NumbersFont = NumbersFont;

                _limitPriceOrderControl.IsMoveable = IsMoveable;
                _limitPriceOrderControl.Quantity = Quantity;
                _limitPriceOrderControl.Price = _takeProfitPrice;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reports a hit when the point lies in the main label or in any existing sub-label, using
        /// the rectangles from the last Draw.
        /// </summary>
        public bool CheckMouseHover(Point mouseLocation)
        {
            bool isHovered = MainRect.Contains(mouseLocation);

            isHovered |= _stopPriceOrderControl != null && _stopPriceOrderControl.MainRect.Contains(mouseLocation);
            isHovered |= _limitPriceOrderControl != null && _limitPriceOrderControl.MainRect.Contains(mouseLocation);

            return isHovered;
        }

        /// <summary>
        /// Writes the backing fields directly instead of using the setters, so the sub-labels'
        /// hover flags are left unchanged, and it clears the selection left by the last mouse
        /// action.
        /// </summary>
        public void ResetCurrentState()
        {
            _isMouseHover = false;
            _inDraggingMode = false;
            SetCursorShape();

            SelectedOrderType = ChartOrderType.OrderTypeNotFound;
        }

        /// <summary>
        /// Checks the main label's parts in a fixed order (quantity, close box, reverse box, then
        /// text for positions only), then the sub-labels. Returns null when the point is over none
        /// of them, for example over the drag handle or over an order's text slot.
        /// </summary>
        public ChartOrderTextToolTipInfo HandleRequestToolTipInfo(Point mouseLocation)
        {
            if (QuantityRect.Contains(mouseLocation))
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("\u062a\u0639\u062f\u0627\u062f", 8), QuantityRect);
            else if (X_Rect.Contains(mouseLocation))
            {
                // The close box gets a different tooltip for a position than for an order.
                if (ChartOrderType == ChartOrderType.Position)
                    return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("\u067e\u0648\u0634\u0634 \u0645\u0648\u0642\u0639\u064a\u062a", 1), X_Rect);
                else
                    return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("\u062d\u0630\u0641 \u060c \u0644\u063a\u0648 \u062f\u0633\u062a\u0648\u0631", 0), X_Rect);
            }
            else if (ReverseRect.Contains(mouseLocation))
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("\u0628\u0631\u062f\u0627\u0631\u06cc \u0645\u0648\u0642\u0639\u064a\u062a", 15), ReverseRect);
            else if (TextRect.Contains(mouseLocation) && ChartOrderType == ChartOrderType.Position)
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("\u0646\u0648\u0639 \u0645\u0648\u0642\u0639\u064a\u062a", 7), TextRect);


            // Sub-labels build their own tooltip, so this method only has to find which one
            // contains the point.
            if (_stopPriceOrderControl != null)
            {
                if (_stopPriceOrderControl.MainRect.Contains(mouseLocation))
                    return _stopPriceOrderControl.HandleRequestToolTipInfo(mouseLocation);
            }

            if (_limitPriceOrderControl != null)
            {
                if (_limitPriceOrderControl.MainRect.Contains(mouseLocation))
                    return _limitPriceOrderControl.HandleRequestToolTipInfo(mouseLocation);
            }

            return null;
        }

        /// <summary>
        /// A press on the close box starts no selection; closing is resolved separately through
        /// HandleOrderClosing.
        /// </summary>
        public void HandleMouseDown(Point mouseLocation)
        {
            if (X_Rect.Contains(mouseLocation))
                return;

            // Example: a label at Y=100 with height 21 has its centre at 110.5; a press at Y=114
            // gives an offset of 3.5. The offset is recorded before the hit tests, so it is
            // overwritten even when nothing is hit.
            _mouseClickHandleYOffset = mouseLocation.Y - MainRect.Y - MainRect.Height / 2f;

            // The main label is tested before the sub-labels, so it wins wherever they overlap.
            if (MainRect.Contains(mouseLocation))
            {
                SelectedOrderType = ChartOrderType;
                return;
            }

            // The sub-label receives the offset by reference, so it can replace the value measured
            // against the main label with its own.
            if (_stopPriceOrderControl != null && _stopPriceOrderControl.MainRect.Contains(mouseLocation))
            {
                if (!_stopPriceOrderControl.X_Rect.Contains(mouseLocation))
                {
                    SelectedOrderType = ChartOrderType.StopLossOrder;
                    _stopPriceOrderControl.HandleMouseDown(mouseLocation, ref _mouseClickHandleYOffset);
                    return;
                }
            }

            if (_limitPriceOrderControl != null && _limitPriceOrderControl.MainRect.Contains(mouseLocation))
            {
                if (!_limitPriceOrderControl.X_Rect.Contains(mouseLocation))
                {
                    SelectedOrderType = ChartOrderType.TakeProfitOrder;
                    _limitPriceOrderControl.HandleMouseDown(mouseLocation, ref _mouseClickHandleYOffset);
                }
            }
        }

        /// <summary>
        /// Only order types and the two sub-label types are handled. A position selects
        /// ChartOrderType.Position, which matches no branch, so needRedraw stays false and the
        /// position never moves.
        /// </summary>
        public void HandleOrderDragging(Point mouseLocation, out bool needRedraw)
        {
            needRedraw = false;

            double newPrice;
            // A drag of the main label changes Price directly; a sub-label drag changes only the
            // matching working price field, which Draw later copies into the sub-label.
            if (SelectedOrderType == ChartOrderType.LimitOrder ||
                SelectedOrderType == ChartOrderType.StopPriceOrder)
            {
                needRedraw = IsValidChange(MainRect, mouseLocation.Y, out newPrice);
                if (needRedraw)
                    Price = newPrice;
            }
            else if (SelectedOrderType == ChartOrderType.StopLossOrder)
            {
                needRedraw = IsValidChange(_stopPriceOrderControl.MainRect, mouseLocation.Y, out newPrice);
                if (needRedraw)
                    _stopLossPrice = newPrice;
            }
            else if (SelectedOrderType == ChartOrderType.TakeProfitOrder)
            {
                needRedraw = IsValidChange(_limitPriceOrderControl.MainRect, mouseLocation.Y, out newPrice);
                if (needRedraw)
                    _takeProfitPrice = newPrice;
            }
        }

        /// <summary>
        /// Compares the dragged price with the price stored in the order info for the selected
        /// part. The change is valid only when that old price is positive and the move is at least
        /// one minimum tick for the market. newPrice is returned even when the change is rejected.
        /// </summary>
        public void HandleFinishDragging(string marketAbrv, out bool isValidChange, out double newPrice)
        {
            double oldPrice = 0;
            newPrice = 0;
            isValidChange = false;

            // Positions carry a position info as their tag, so finishing a drag on one always
            // reports no change.
            if (!(Tag is TradeStationMyOrderInfo))
                return;

            TradeStationMyOrderInfo orderInfo = (TradeStationMyOrderInfo)Tag;

            if (SelectedOrderType == ChartOrderType.LimitOrder)
            {
                oldPrice = orderInfo.LimitPrice;
                newPrice = Price;
            }
            else if (SelectedOrderType == ChartOrderType.StopPriceOrder)
            {
                oldPrice = orderInfo.StopPrice;
                newPrice = Price;
            }
            else if (SelectedOrderType == ChartOrderType.StopLossOrder)
            {
                oldPrice = orderInfo.StopLossPrice;
                newPrice = _stopLossPrice;
            }
            else if (SelectedOrderType == ChartOrderType.TakeProfitOrder)
            {
                oldPrice = orderInfo.TakeProfitPrice;
                newPrice = _takeProfitPrice;
            }

            // Example: with a tick size of 0.05, an old limit price of 10.00 and a new one of
            // 10.03, diff is 0.03 and the change is rejected; a new price of 10.05 is accepted.
            double tickSize = MarketTickSize.Instance.GetMinimumTickSize(marketAbrv);
            double diff = Math.Abs(newPrice - oldPrice);

            // oldPrice stays 0 when no branch above matched the selection, so this test also
            // rejects a drag that selected nothing.
            isValidChange = oldPrice > 0 && diff >= tickSize;
        }

        /// <summary>
        /// Clears the selection first, so a point outside every label leaves OrderTypeNotFound.
        /// Each hit branch returns, so at most one part is selected.
        /// </summary>
        public void HandleShowOrderDetails(Point mouseLocation, bool fromContextMenu)
        {
            SelectedOrderType = ChartOrderType.OrderTypeNotFound;

            if (MainRect.Contains(mouseLocation))
            {
                // From the context menu, any point on the label counts. From a direct click, the
                // close box is excluded, because that click means close rather than details.
                if (fromContextMenu || !fromContextMenu && !X_Rect.Contains(mouseLocation))
                    SelectedOrderType = ChartOrderType;
                return;
            }

            if (_stopPriceOrderControl != null && _stopPriceOrderControl.MainRect.Contains(mouseLocation))
            {
                if (fromContextMenu || (!fromContextMenu && !_stopPriceOrderControl.X_Rect.Contains(mouseLocation)))
                    SelectedOrderType = ChartOrderType.StopLossOrder;
                return;
            }

            if (_limitPriceOrderControl != null && _limitPriceOrderControl.MainRect.Contains(mouseLocation))
            {
                if (fromContextMenu || (!fromContextMenu && !_limitPriceOrderControl.X_Rect.Contains(mouseLocation)))
                    SelectedOrderType = ChartOrderType.TakeProfitOrder;
                return;
            }
        }

        /// <summary>
        /// Mirrors HandleShowOrderDetails with the close-box test inverted: a direct click selects
        /// a part only when it lands on that part's close box, while the context menu accepts any
        /// point on the label.
        /// </summary>
        public void HandleOrderClosing(Point mouseLocation, bool fromContextMenu)
        {
            SelectedOrderType = ChartOrderType.OrderTypeNotFound;

            if (MainRect.Contains(mouseLocation))
            {
                if (fromContextMenu || !fromContextMenu && X_Rect.Contains(mouseLocation))
                    SelectedOrderType = ChartOrderType;
                return;
            }

            if (_stopPriceOrderControl != null && _stopPriceOrderControl.MainRect.Contains(mouseLocation))
            {
                if (fromContextMenu || (!fromContextMenu && _stopPriceOrderControl.X_Rect.Contains(mouseLocation)))
                    SelectedOrderType = ChartOrderType.StopLossOrder;
                return;
            }

            if (_limitPriceOrderControl != null && _limitPriceOrderControl.MainRect.Contains(mouseLocation))
            {
                if (fromContextMenu || (!fromContextMenu && _limitPriceOrderControl.X_Rect.Contains(mouseLocation)))
                    SelectedOrderType = ChartOrderType.TakeProfitOrder;
                return;
            }
        }

        #endregion

        #region Private & Protected Methods

        /// <summary>
        /// Converts the cursor row, shifted by the grab offset, to a price and compares it with the
        /// price at the centre of the given rectangle. Both are rounded to two decimals, so any
        /// move that changes the price by at least one cent counts as a change.
        /// </summary>
        protected bool IsValidChange(RectangleF mainRect, float oldY, out double newPrice)
        {
            var yAxis = _chartControl.ChartWinControl1.Chart.MainArea.AxisY;
            // Removing the grab offset makes the price follow the label centre rather than the
            // cursor tip.
            var newY = oldY - _mouseClickHandleYOffset;
            newPrice = Math.Round(yAxis.GetValueFromY(newY), 2);

            // The rectangle comes from the last layout, so this reads the price where the label is
            // currently drawn, not the price stored in the order info.
            double oldPrice = Math.Round(yAxis.GetValueFromY(mainRect.Top + mainRect.Height / 2f), 2);

            var diff = Math.Abs(newPrice - oldPrice);

            // Example: the centre reads 10.25 and the cursor reads 10.26. The difference is 0.01,
            // so the move is accepted and newPrice is kept on a cent multiple.
            if (diff >= 0.01)
            {
                newPrice = Math.Round(newPrice, 2);
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Lays out the rectangles, paints the main label, then paints any sub-labels against the
        /// main rectangle. Any exception is logged and not rethrown, so one failing label does not
        /// stop the rest of the chart from painting.
        /// </summary>
        public void Draw(Graphics g)
        {
            try
            {
                // Skipping here also keeps PrepareAllRectangles from reading the clip rectangle of
                // a missing canvas; the hit rectangles then keep the values from the previous
                // Draw.
                if (!_chartControl.ChartWinControl1.Chart.MainArea.Visible || _chartControl.ChartWinControl1.Chart.MainArea.Canvas == null)
                    return;

                PrepareAllRectangles(g);

                ChartOrderControlDrawer.Draw(g, this);

                if (_stopPriceOrderControl != null || _limitPriceOrderControl != null)
                {
                    if (_stopPriceOrderControl != null)
                    {
                        // Copies the working price into the sub-label on each paint, so a drag
                        // that changed _stopLossPrice is shown without any other step.
                        _stopPriceOrderControl.Price = _stopLossPrice;
                        _stopPriceOrderControl.Draw(g, MainRect, BorderColor, QuantityBackColor);
                    }

                    if (_limitPriceOrderControl != null)
                    {
                        _limitPriceOrderControl.Price = _takeProfitPrice;
                        _limitPriceOrderControl.Draw(g, MainRect, BorderColor, QuantityBackColor);
                    }

                    // The cross-circle marker is drawn only when at least one sub-label exists.
                    ChartOrderControlDrawer.DrawCrossCircle(g, this, MainRect, BorderColor);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Packs the parts left to right: drag handle, text, quantity, reverse box, close box. All
        /// parts are 21 pixels high and centred on the price row. The horizontal position is a
        /// percentage of the free width, measured back from the right edge of the plot area.
        /// </summary>
        private void PrepareAllRectangles(Graphics g)
        {
            // Only moveable labels (orders) get the 8-pixel drag handle; positions get width 0.
            float moveHandleWdith = IsMoveable ? 8 : 0;
            string textWidthStr = Text;
            Font textFont = TextFont;
            // For a position the text slot shows the profit/loss in the market's format and is
            // measured with the numbers font.
            if (ChartOrderType == ChartOrderType.Position)
            {
                textWidthStr = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(ChartControl.CompanySymbol, ProfitLoss);
                textFont = NumbersFont;
            }
            // The text slot is at least 60 pixels wide plus 4 pixels of padding, so short labels
            // keep a fixed width of 64.
            float textWidth = (float)Math.Ceiling(g.MeasureString(textWidthStr, textFont).Width);
            if (textWidth < 60f)
                textWidth = 60f;
            textWidth += 4; // 2px before and 2px after

            // Example: a quantity string measuring 30 pixels gives a 34-pixel slot; anything
            // narrower than 20 pixels still gets 24.
            float quantityWidth = (float)Math.Ceiling(g.MeasureString(ConversionUtils.ToString(Quantity, "n0"), NumbersFont).Width);
            if (quantityWidth < 20f)
                quantityWidth = 20f;
            quantityWidth += 4; // 2px before and 2px after

            // Only positions get a reverse box. Every label gets a 24-pixel close box.
            float reverseWidth = ChartOrderType == ChartOrderType.Position ? 24 : 0;
            float XRectWidth = 24f;


            // The plot width excludes the chart margin and, when the plus sign is shown, the
            // plus-sign width, so the label never covers the axis area.
            Rectangle clipRect = _chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
            clipRect.Width = clipRect.Width - _chartControl.ChartWinControl1.Chart.MarginWidth;
            if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign)
                clipRect.Width -= FormulaAxisY.PlusSignWidth;

            float totalWidth = moveHandleWdith + textWidth + quantityWidth + reverseWidth + XRectWidth;

            // Example: for an order, 8 + 64 + 34 + 0 + 24 = 130 pixels of label. With a usable
            // width of 740 pixels the free width is 610, and a setting of 10 gives ceil(6.1 × 10)
            // = 61, so x = Right − 61 − 130. A setting of 0 puts the label flush against the right
            // edge.
            float remainTotalWidth = (float)Math.Ceiling(((clipRect.Width - totalWidth) / 100) * Parent.OrderOnChartSettings.ChartOrderXLocationPercentage);
            float x = clipRect.Right - remainTotalWidth - totalWidth;
            // Subtracting half of the 21-pixel height centres the label on the price line;
            // rounding up keeps it on whole pixels.
            float y = (float)Math.Ceiling(_chartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(Price) - 10.5f);

            _mainRect = new RectangleF(x, y, totalWidth, 21f);

            // Each part starts at the right edge of the one before it. Zero-width parts, such as
            // the reverse box on an order, take no space but still exist as empty rectangles for
            // the hit tests.
            _moveHandleRect = new RectangleF(_mainRect.X, _mainRect.Y, moveHandleWdith, 21f);
            _textRect = new RectangleF(_moveHandleRect.Right, _mainRect.Y, textWidth, 21f);
            _quantityRect = new RectangleF(_textRect.Right, _mainRect.Y, quantityWidth, 21f);

            _reverseRect = new RectangleF(_quantityRect.Right, _mainRect.Y, reverseWidth, 21f);
            _X_Rect = new RectangleF(_reverseRect.Right, _mainRect.Y, XRectWidth, 21f);
        }
    }
}
