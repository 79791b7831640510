/*
 * Draws one paper-trading marker on the chart (an opened position, a pending buy or sell order, or
 * a stop order) and turns mouse input over it into selection, dragging, tooltip, details and
 * closing actions. The constructor picks an Init method from the order type and casts the tag to
 * match; only a pending buy order sets hasSubOrders and creates two ChartSubOrderControl legs for
 * its stop-loss and take-profit prices. Draw calls PrepareAllRectangles, which lays out the marker
 * from Price and the chart canvas, so every hit test reflects the layout of the last Draw.
 * HandleMouseDown must run before HandleOrderDragging and HandleFinishDragging, because it sets
 * SelectedOrderType and dragDiff, which they read.
 */
using ChartControl4;
using Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo;
using TickerChartLib;
using TickerChartLive;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl
{
    public class ChartOrderControl : IChartOrderDrawer
    {
        /// <summary>
        /// Width of the drag handle at the left end, used only when IsMoveable is true; otherwise
        /// the handle is zero wide.
        /// </summary>
        private const float moveHndleWidth = 8f;
        /// <summary>
        /// Minimum width of the text area; measured text that is wider is used as measured, and
        /// textPadding is then added on both sides.
        /// </summary>
        private const float textRectWidth = 60f;
        /// <summary>
        /// Minimum width of the quantity area, widened and padded in the same way as the text area.
        /// </summary>
        private const float quantityRectWidth = 20f;
        private const float textPadding = 2f;
        /// <summary>
        /// Fixed width of the close or cancel area at the right end of the marker.
        /// </summary>
        private const float X_RectWidth = 24f;
        /// <summary>
        /// Every part is buttonHeight plus padding on top and bottom, so the marker is 17 + 2 * 2 =
        /// 21 pixels high.
        /// </summary>
        private const float buttonHeight = 17f;
        private const float padding = 2f;

        private ChartControl4.TickerChartChartControl chartControl;
        private PositionsAndOrdersOnChartControl parent;
        /// <summary>
        /// Nullable, but PrepareAllRectangles reads Price.Value, so a Draw before an Init has set a
        /// price throws, and Draw logs the exception.
        /// </summary>
        private double? price;
        private string text;
        /// <summary>
        /// This rectangle and the four part rectangles below are rebuilt on every Draw; between
        /// draws the hit tests use the last layout.
        /// </summary>
        private RectangleF mainRect;
        private RectangleF moveHandleRect;
        private RectangleF textRect;
        private RectangleF quantityRect;
        private RectangleF x_Rect;
        private Color backColor;
        private Color borderColor;
        private Color textColor;
        private Color quantityBackColor;
        private Color quantityTextColor;
        private Font textFont;
        private Font numbersFont;
        private int quantity;
        private bool isMouseHover;
        private ChartOrderType chartOrderType;
        /// <summary>
        /// The part the current mouse action applies to: this marker's own type, StopLossOrder,
        /// TakeOrder or Undefined. The mouse handlers set it and the dragging methods branch on it.
        /// </summary>
        private ChartOrderType selectedOrderType;
        private Color priceUpColor;
        private Color priceDownColor;
        private bool isMoveable;
        private object tag;
        private bool inDeletingState;
        private bool inDraggingMode;
        /// <summary>
        /// Vertical offset from the centre of the main rectangle to the mouse-down point. For a
        /// rectangle at Y 100 with height 21 and a press at Y 105 it is 105 - 100 - 10.5 = -5.5,
        /// and IsValidChange subtracts it so the centre, at 110.5, tracks the pointer.
        /// </summary>
        private float dragDiff = 0f;
        /// <summary>
        /// Set only by InitBuyOrder. Every access to subStopOrder and subTakeOrder is guarded by
        /// it, because those legs are created only in that path.
        /// </summary>
        private bool hasSubOrders = false;
        /// <summary>
        /// Working copies of the leg prices. Dragging changes these rather than the tag,
        /// HandleFinishDragging compares them with the tag's stored prices, and Draw copies them
        /// into the sub-order controls before drawing them.
        /// </summary>
        private double? takeProfitPrice;
        private double? stopPrice;
        private ChartSubOrderControl subStopOrder;
        private ChartSubOrderControl subTakeOrder;
        /// <summary>
        /// The main rectangle, widened in PrepareAllRectangles by a union with one leg's rectangle;
        /// HandleMouseMove uses it to enlarge the hover area.
        /// </summary>
        private RectangleF subMainRect;
        /// <summary>
        /// Area tested by IsCurrentlyOverChartOrder and HandleMouseMove. Copied from mainRect only
        /// when the chart's hit type is not SubGraph, and replaced by subMainRect once the pointer
        /// enters it.
        /// </summary>
        private RectangleF currMainRect;

        public ChartControl4.TickerChartChartControl ChartControl
        {
            get { return chartControl; }
            private set { chartControl = value; }
        }

        public PositionsAndOrdersOnChartControl Parent
        {
            get { return parent; }
            private set { parent = value; }
        }
        public double? Price
        {
            get { return price; }
            set { price = value; }
        }
        public string Text
        {
            get { return text; }
            private set { text = value; }
        }
        public RectangleF MainRect
        {
            get { return mainRect; }
            private set { mainRect = value; }
        }
        public RectangleF MoveHandleRect
        {
            get { return moveHandleRect; }
            private set { moveHandleRect = value; }
        }
        public RectangleF TextRect
        {
            get { return textRect; }
            private set { textRect = value; }
        }
        public RectangleF QuantityRect
        {
            get { return quantityRect; }
            private set { quantityRect = value; }
        }
        public RectangleF X_Rect
        {
            get { return x_Rect; }
            private set { x_Rect = value; }
        }
        public Color BackColor
        {
            get { return backColor; }
            private set { backColor = value; }
        }
        public Color BorderColor
        {
            get { return borderColor; }
            private set { borderColor = value; }
        }
        public Color TextColor
        {
            get { return textColor; }
            private set { textColor = value; }
        }
        public Color QuantityBackColor
        {
            get { return quantityBackColor; }
            private set { quantityBackColor = value; }
        }
        public Color QuantityTextColor
        {
            get { return quantityTextColor; }
            private set { quantityTextColor = value; }
        }
        public Font TextFont
        {
            get { return textFont; }
            private set { textFont = value; }
        }
        public Font NumbersFont
        {
            get { return numbersFont; }
            private set { numbersFont = value; }
        }
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        public bool IsMouseHover
        {
            get { return isMouseHover; }
            set
            {
                // Returning on an unchanged value avoids setting the cursor again and pushing the
                // same state to the legs on every mouse move.
                if (isMouseHover == value) return;
                isMouseHover = value;
                SetCursorShape();
                // Hover state is mirrored to both legs, so they show as hovered together with the
                // main marker.
                if (hasSubOrders)
                {
                    subStopOrder.IsMouseHover = isMouseHover;
                    subTakeOrder.IsMouseHover = isMouseHover;
                }
            }
        }

        public ChartOrderType ChartOrderType
        {
            get { return chartOrderType; }
            private set { chartOrderType = value; }
        }
        public ChartOrderType SelectedOrderType
        {
            get { return selectedOrderType; }
            set { selectedOrderType = value; }
        }
        public Color PriceUpColor
        {
            get { return priceUpColor; }
            private set { priceUpColor = value; }
        }
        public Color PriceDownColor
        {
            get { return priceDownColor; }
            private set { priceDownColor = value; }
        }
        public bool IsMoveable
        {
            get { return isMoveable; }
            private set { isMoveable = value; }
        }
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        public bool InDeletingState
        {
            get { return inDeletingState; }
            set { inDeletingState = value; }
        }
        public bool InDraggingMode
        {
            get
            {
                return inDraggingMode;
            }
            // Unlike IsMouseHover there is no equality check, so each assignment applies the
            // cursor again.
            set
            {
                inDraggingMode = value;
                SetCursorShape();
            }
        }

        /// <summary>
        /// Dragging takes priority over hovering. When neither is set nothing is applied, so the
        /// cursor is left as it is.
        /// </summary>
        private void SetCursorShape()
        {
            if (inDraggingMode)
                ChartControl.ApplyCurrentCursor(ChartCursor.ClosedHand);
            else if (isMouseHover)
                ChartControl.ApplyCurrentCursor(ChartCursor.OpenedHand);
        }

        /// <summary>
        /// Initiates A new chart control.
        /// </summary>
        /// <param name="orderType"></param>
        public ChartOrderControl(PositionsAndOrdersOnChartControl parent, ChartControl4.TickerChartChartControl chartControl, object tag, ChartOrderType orderType)
        {
            TimingTester.TimingTester.Record();
            this.Parent = parent;
            this.ChartControl = chartControl;
            // The fonts are set before the Init call because InitChartSubOrders copies them into
            // the legs.
            this.TextFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            this.NumbersFont = ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont;

            // The tag must be the info class the order type expects, or the cast throws. A pending
            // order whose side is neither BUY nor SELL, or a type not listed, runs no Init and
            // leaves Price null.
            switch (orderType)
            {
                case ChartOrderType.OpenedPosition:
                    this.InitPosition((TickerChartLive_Properties.cls_PaperTradingPositionInfo)tag);
                    break;
                case ChartOrderType.PendingOrder:
                    {
                        TickerChartLive_Properties.cls_PaperTradingOrderInfo orderInfo = ((TickerChartLive_Properties.cls_PaperTradingOrderInfo)tag);
                        if (orderInfo.Side == PaperTradingOrderSide.BUY)
                        {
                            this.InitBuyOrder(orderInfo);
                        }
                        else if (orderInfo.Side == PaperTradingOrderSide.SELL)
                        {
                            this.InitSellOrder(orderInfo);
                        }
                    }
                    break;
                case ChartOrderType.StopOrder:
                    this.InitStopOrder((TickerChartLive_Properties.cls_PaperTradingOrderInfo)tag);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A position cannot be moved, so it gets no drag handle. Text is not set here because
        /// PrepareAllRectangles builds a position's text itself, and the price is the average entry
        /// price.
        /// </summary>
        private void InitPosition(TickerChartLive_Properties.cls_PaperTradingPositionInfo positionInfo)
        {
            chartOrderType = ChartOrderType.OpenedPosition;
            tag = positionInfo;
            this.Price = new double?(positionInfo.AveragePrice);
            this.Quantity = positionInfo.Quantity;
            this.IsMoveable = false;
            this.TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionTextColor;
            this.BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBackColor;
            this.BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionBorderColor;
            this.QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityTextColor;
            this.QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionQuantityBackColor;
            this.PriceUpColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceUpColor;
            this.PriceDownColor = ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceDownColor;
        }

        /// <summary>
        /// A stop order can be moved but has no legs.
        /// </summary>
        public void InitStopOrder(cls_PaperTradingOrderInfo orderInfo)
        {
            this.ChartOrderType = ChartOrderType.StopOrder;
            this.Tag = orderInfo;
            this.Price = new double?(orderInfo.Price);
            this.Quantity = orderInfo.Quantity;
            this.IsMoveable = true;
            this.Text = TcTextTranslation.ArabizingFormText("تطلوب", 2);
            this.TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderTextColor;
            this.BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderBackColor;
            this.BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderBorderColor;
            this.QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderQuantityTextColor;
            this.QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopOrderQuantityBackColor;
        }

        /// <summary>
        /// InitChartSubOrders runs last because it copies Tag, IsMoveable and Quantity, which must
        /// already hold this order's values.
        /// </summary>
        public void InitBuyOrder(TickerChartLive_Properties.cls_PaperTradingOrderInfo orderInfo)
        {
            this.ChartOrderType = ChartOrderType.PendingOrder;
            this.hasSubOrders = true;
            this.Tag = orderInfo;
            this.Price = new double?(orderInfo.Price);
            this.Quantity = orderInfo.Quantity;
            this.IsMoveable = true;
            this.Text = TcTextTranslation.ArabizingFormText("شراء", 4);
            this.TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderTextColor;
            this.BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBackColor;
            this.BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderBorderColor;
            this.QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityTextColor;
            this.QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_BuyOrderQuantityBackColor;
            InitChartSubOrders(orderInfo);
        }

        /// <summary>
        /// Same as InitBuyOrder apart from text and colours, except that hasSubOrders stays false
        /// and no legs are created.
        /// </summary>
        public void InitSellOrder(TickerChartLive_Properties.cls_PaperTradingOrderInfo orderInfo)
        {
            this.ChartOrderType = ChartOrderType.PendingOrder;
            this.Tag = orderInfo;
            this.Price = new double?(orderInfo.Price);
            this.Quantity = orderInfo.Quantity;
            this.IsMoveable = true;
            this.Text = TcTextTranslation.ArabizingFormText("بيع", 3);
            this.TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderTextColor;
            this.BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBackColor;
            this.BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderBorderColor;
            this.QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityTextColor;
            this.QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_SellOrderQuantityBackColor;
        }

        /// <summary>
        /// Both legs are created even when their price is null; a null price means that leg
        /// currently has no value, and several checks below skip such a leg.
        /// </summary>
        private void InitChartSubOrders(TickerChartLive_Properties.cls_PaperTradingOrderInfo orderInfo)
        {

            this.takeProfitPrice = orderInfo.TakeProfitPrice;
            this.stopPrice = orderInfo.StopPrice;

            //Init sub stop order
            this.subStopOrder = new ChartSubOrderControl(this.Parent, this.ChartControl, ChartOrderType.StopLossOrder); //StopPrice
            this.subStopOrder.Tag = Tag;
            this.subStopOrder.TextFont = TextFont;
            this.subStopOrder.NumbersFont = NumbersFont;
            this.subStopOrder.IsMoveable = IsMoveable;
            this.subStopOrder.Quantity = Quantity;
            this.subStopOrder.Price = this.stopPrice;

            //Init sub take order
            this.subTakeOrder = new ChartSubOrderControl(this.Parent, this.ChartControl, ChartOrderType.TakeOrder); //TakeProfitPrice
            this.subTakeOrder.Tag = Tag;
            this.subTakeOrder.TextFont = TextFont;
            this.subTakeOrder.NumbersFont = NumbersFont;
            this.subTakeOrder.IsMoveable = IsMoveable;
            this.subTakeOrder.Quantity = Quantity;
            this.subTakeOrder.Price = this.takeProfitPrice;
        }

        /// <summary>
        /// Tests currMainRect, which HandleMouseMove may have widened to subMainRect, and tests a
        /// leg's rectangle only when that leg has a working price.
        /// </summary>
        public bool IsCurrentlyOverChartOrder(Point mouseLocation)
        {
            bool isWithinMouseRectangle = currMainRect.Contains(mouseLocation);
            if (hasSubOrders)
            {
                if (!isWithinMouseRectangle && this.stopPrice != null)
                {
                    isWithinMouseRectangle = subStopOrder.MainRect.Contains(mouseLocation);
                }
                if (!isWithinMouseRectangle && this.takeProfitPrice != null)
                {
                    isWithinMouseRectangle = subTakeOrder.MainRect.Contains(mouseLocation);
                }
            }
            return isWithinMouseRectangle;
        }

        /// <summary>
        /// Unlike IsCurrentlyOverChartOrder, this tests MainRect and checks both leg rectangles
        /// whether or not their price is set, so a leg without a price still counts at its last
        /// laid-out position.
        /// </summary>
        public bool CheckMouseHover(Point mouseLocation)
        {
            bool isMouseHover = MainRect.Contains(mouseLocation);
            if (hasSubOrders)
            {
                if (!isMouseHover)
                {
                    isMouseHover = subStopOrder.MainRect.Contains(mouseLocation);
                }
                if (!isMouseHover)
                {
                    isMouseHover = subTakeOrder.MainRect.Contains(mouseLocation);
                }
            }
            return isMouseHover;
        }

        /// <summary>
        /// Same leg checks as IsCurrentlyOverChartOrder, but tests the plain MainRect rather than
        /// the widened currMainRect.
        /// </summary>
        public bool IsCurrentlyOverChartOrderWithPrice(Point mouseLocation)
        {
            bool isWithinMouseRectangle = MainRect.Contains(mouseLocation);
            if (hasSubOrders)
            {
                if (!isWithinMouseRectangle && this.stopPrice != null)
                {
                    isWithinMouseRectangle = subStopOrder.MainRect.Contains(mouseLocation);
                }
                if (!isWithinMouseRectangle && this.takeProfitPrice != null)
                {
                    isWithinMouseRectangle = subTakeOrder.MainRect.Contains(mouseLocation);
                }
            }
            return isWithinMouseRectangle;
        }

        /// <summary>
        /// The fields are written directly, bypassing the IsMouseHover setter, so the legs' hover
        /// state is not cleared. With both flags false, SetCursorShape applies no cursor.
        /// </summary>
        public void ResetCurrentState()
        {
            this.isMouseHover = false;
            //Drag only
            this.inDraggingMode = false;
            this.SetCursorShape();
            this.SelectedOrderType = ChartOrderType.Undefined;
            // Pushes the working leg prices back into the legs, so their next layout and draw
            // match this control's values.
            if (hasSubOrders)
            {
                this.subStopOrder.Price = this.stopPrice;
                this.subTakeOrder.Price = this.takeProfitPrice;
            }
        }

        /// <summary>
        /// Once the pointer is inside currMainRect, the hover area grows to subMainRect and the leg
        /// prices are synced, so moving onto a leg joined in by the union still counts as over this
        /// marker.
        /// </summary>
        public void HandleMouseMove(Point mouseLocation)
        {
            if (!hasSubOrders)
                return;

            if (currMainRect.Contains(mouseLocation))
            {
                currMainRect = this.subMainRect;
                this.subStopOrder.Price = this.stopPrice;
                this.subTakeOrder.Price = this.takeProfitPrice;
            }
        }

        /// <summary>
        /// Checks the quantity area, then the close area, then the P/L text of a position, then the
        /// legs, and returns null when nothing matches. The marker's own tooltips are anchored to
        /// mainRect; a leg builds its own.
        /// </summary>
        public ChartOrderTextToolTipInfo HandleRequestToolTipInfo(Point mouseLocation)
        {
            // Order quantity
            if (this.QuantityRect.Contains(mouseLocation))
            {
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("الكمية", 8), this.mainRect);
            }

            //Cancel order X
            if (this.X_Rect.Contains(mouseLocation))
            {
                // The close area carries a different tooltip text for a position than for an
                // order.
                if (this.ChartOrderType == ChartOrderType.OpenedPosition)
                {
                    return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("إغلاق مركز", 1), this.mainRect);
                }
                else
                {
                    return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("إذفاء طلب", 0), this.mainRect);
                }
            }

            //Position PnL
            if (this.TextRect.Contains(mouseLocation) && this.ChartOrderType == ChartOrderType.OpenedPosition)
            {
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("الربح / الخسارة", 7), this.mainRect);
            }

            //Check if over subOrders
            if (hasSubOrders)
            {
                if (this.subStopOrder.MainRect.Contains(mouseLocation))
                {
                    return subStopOrder.HandleRequestToolTipInfo(mouseLocation);
                }
                else if (this.subTakeOrder.MainRect.Contains(mouseLocation))
                {
                    return subTakeOrder.HandleRequestToolTipInfo(mouseLocation);
                }
            }
            return null;
        }

        public void HandleMouseDown(Point mouseLocation)
        {
            // A press on the close area is ignored, so closing never starts a drag or changes the
            // selection.
            if (this.X_Rect.Contains(mouseLocation))
                return;

            // Computed from the main rectangle even when a leg is hit; the leg receives it by ref
            // and may change it for its own rectangle.
            this.dragDiff = mouseLocation.Y - this.MainRect.Y - (float)(this.MainRect.Height / 2);

            if (this.MainRect.Contains(mouseLocation))
            {
                this.SelectedOrderType = this.ChartOrderType;
            }
            else if (hasSubOrders)
            {
                // A press on a leg's own close area does not select the leg.
                if (this.subStopOrder.MainRect.Contains(mouseLocation) && !this.subStopOrder.X_Rect.Contains(mouseLocation))
                {
                    this.SelectedOrderType = ChartOrderType.StopLossOrder;
                    this.subStopOrder.HandleMouseDown(mouseLocation, ref dragDiff);
                }
                else if (this.subTakeOrder.MainRect.Contains(mouseLocation) && !this.subTakeOrder.X_Rect.Contains(mouseLocation))
                {
                    this.SelectedOrderType = ChartOrderType.TakeOrder;
                    this.subTakeOrder.HandleMouseDown(mouseLocation, ref dragDiff);
                }
            }
        }

        /// <summary>
        /// Only pending and stop orders, or a leg of a buy order, can be dragged; a selected
        /// position or an Undefined selection leaves needRedraw false. A leg drag updates only the
        /// working price; Draw passes it to the leg.
        /// </summary>
        public void HandleOrderDragging(Point mouseLocation, string marketAbrv, out bool needRedraw)
        {
            needRedraw = false;
            double newPrice;
            if (this.SelectedOrderType == ChartOrderType.PendingOrder || this.SelectedOrderType == ChartOrderType.StopOrder)
            {
                needRedraw = IsValidChange(this.MainRect, mouseLocation.Y, marketAbrv, out newPrice);
                if (needRedraw)
                    this.Price = newPrice;

            }
            else if (hasSubOrders)
            {
                if (this.SelectedOrderType == ChartOrderType.StopLossOrder)
                {
                    needRedraw = IsValidChange(this.subStopOrder.MainRect, mouseLocation.Y, marketAbrv, out newPrice);
                    if (needRedraw)
                        this.stopPrice = newPrice;
                }
                else if (this.SelectedOrderType == ChartOrderType.TakeOrder)
                {
                    needRedraw = IsValidChange(this.subTakeOrder.MainRect, mouseLocation.Y, marketAbrv, out newPrice);
                    if (needRedraw)
                        this.takeProfitPrice = newPrice;
                }
            }
        }

        /// <summary>
        /// Only orders are considered; for a position tag the method returns with isValidChange
        /// false. Example: a stored price of 10.00 and a new price of 10.05 with a minimum tick of
        /// 0.01 give a change of 0.05, which is valid; a change of 0 is not.
        /// </summary>
        public void HandleFinishDragging(string marketAbrv, out bool isValidChange, out double newPrice)
        {
            double? oldPrice = null;
            newPrice = 0;
            isValidChange = false;
            if (!(this.Tag is cls_PaperTradingOrderInfo))
                return;

            isValidChange = true;
            cls_PaperTradingOrderInfo tag = (cls_PaperTradingOrderInfo)this.Tag;
            if (this.SelectedOrderType == ChartOrderType.PendingOrder || this.SelectedOrderType == ChartOrderType.StopOrder)
            {
                oldPrice = tag.Price;
                newPrice = this.Price.Value;
            }
            else if (hasSubOrders)
            {
                if (this.SelectedOrderType == ChartOrderType.StopLossOrder)
                {
                    // A leg with no stored price leaves oldPrice null, so when the working price
                    // exists the method returns below with isValidChange still true and that
                    // price.
                    if (tag.StopPrice != null) oldPrice = tag.StopPrice.Value;

                    if (this.stopPrice != null) newPrice = this.stopPrice.Value;
                    else isValidChange = false;
                }
                else if (this.SelectedOrderType == ChartOrderType.TakeOrder)
                {
                    if (tag.TakeProfitPrice != null) oldPrice = tag.TakeProfitPrice.Value;

                    if (this.takeProfitPrice != null) newPrice = this.takeProfitPrice.Value;
                    else isValidChange = false;
                }
            }

            if (oldPrice == null) return;

            // This uses the market's minimum tick size, whereas IsValidChange asks for the tick
            // size at the new price.
            double tickSize = TickerChartLive.Services.Market.MarketTickSize.Instance.GetMinimumTickSize(marketAbrv);
            double change = Math.Abs(newPrice - oldPrice.Value);
            isValidChange = (oldPrice != null && oldPrice > 0 && change >= tickSize);
        }

        /// <summary>
        /// Selects the part under the pointer for a details view. For a direct click the condition
        /// comes down to "the close area was hit", so a click on the close area selects nothing;
        /// from the context menu anywhere in the rectangle counts. A leg is considered only when
        /// its working price is set.
        /// </summary>
        public void HandleShowOrderDetails(Point mouseLocation, bool fromContextMenu)
        {
            this.SelectedOrderType = ChartOrderType.Undefined;
            if (this.MainRect.Contains(mouseLocation))
            {
                if (!fromContextMenu && (fromContextMenu || this.X_Rect.Contains(mouseLocation)))
                    return;

                this.SelectedOrderType = this.ChartOrderType;
            }
            else if (hasSubOrders)
            {
                if (this.stopPrice != null && this.subStopOrder.MainRect.Contains(mouseLocation))
                {
                    if (!fromContextMenu && (fromContextMenu || this.subStopOrder.X_Rect.Contains(mouseLocation)))
                        return;

                    this.SelectedOrderType = ChartOrderType.StopLossOrder;
                }
                else if (this.takeProfitPrice != null && this.subTakeOrder.MainRect.Contains(mouseLocation))
                {
                    if (!fromContextMenu && (fromContextMenu || this.subTakeOrder.X_Rect.Contains(mouseLocation)))
                        return;

                    this.SelectedOrderType = ChartOrderType.TakeOrder;
                }
            }
        }

        /// <summary>
        /// The reverse of HandleShowOrderDetails: a direct click must land on the close area, while
        /// from the context menu anywhere in the rectangle counts. Legs are checked here whether or
        /// not their price is set.
        /// </summary>
        public void HandleOrderClosing(Point mouseLocation, bool fromContextMenu)
        {
            this.SelectedOrderType = ChartOrderType.Undefined;
            if (this.MainRect.Contains(mouseLocation))
            {
                if (!fromContextMenu && !this.X_Rect.Contains(mouseLocation))
                    return;

                this.SelectedOrderType = this.ChartOrderType;
            }
            else if (hasSubOrders)
            {
                if (this.subStopOrder.MainRect.Contains(mouseLocation))
                {
                    if (!fromContextMenu && !this.subStopOrder.X_Rect.Contains(mouseLocation))
                        return;

                    this.SelectedOrderType = ChartOrderType.StopLossOrder;
                }
                else if (this.subTakeOrder.MainRect.Contains(mouseLocation))
                {
                    if (!fromContextMenu && !this.subTakeOrder.X_Rect.Contains(mouseLocation))
                        return;

                    this.SelectedOrderType = ChartOrderType.TakeOrder;
                }
            }
        }
        /// <summary>
        /// Converts the pointer Y, corrected by dragDiff, to a price rounded to two decimals and
        /// compares it with the price at the centre of the given rectangle. The change is accepted
        /// only when it reaches one tick at the new price.
        /// </summary>
        protected bool IsValidChange(RectangleF mainRect, float oldY, string marketAbrv, out double newPrice)
        {
            FormulaAxisY yAxis = this.ChartControl.ChartWinControl1.Chart.MainArea.AxisY;
            float newY = oldY - dragDiff;
            // When the change is too small, the caller ignores the rounded, unsnapped value left
            // in newPrice.
            newPrice = Math.Round(yAxis.GetValueFromY(newY), 2);

            double curPrice = Math.Round(yAxis.GetValueFromY(mainRect.Top + mainRect.Height / 2), 2);
            double tickSize = TickerChartLive.Services.Market.MarketTickSize.Instance.GetTickSize(marketAbrv, newPrice);
            var change = Math.Abs(newPrice - curPrice);
            // Example: with a tick of 0.05, a new price of 10.13 against a current 10.00 passes,
            // and 10.13 % 0.05 = 0.03 snaps it down to 10.10.
            if (change >= tickSize)
            {
                // Snaps down to a multiple of the tick size. The modulo works on decimals, so an
                // exact multiple of a decimal tick stays where it is.
                newPrice = (double)((decimal)newPrice - (decimal)newPrice % (decimal)tickSize);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Any exception during layout or drawing is logged and not rethrown, so a failing marker
        /// does not stop the rest of the chart from drawing.
        /// </summary>
        public void Draw(Graphics g)
        {
            try
            {
                if (this.ChartControl.ChartWinControl1.Chart.MainArea.Visible && this.ChartControl.ChartWinControl1.Chart.MainArea.Canvas != null)
                {
                    // The layout runs before every draw, so the rectangles follow axis scaling and
                    // price changes since the last frame.
                    PrepareAllRectangles(g);

                    // Rectangle.Contains with a rectangle needs full containment, so a marker that
                    // is only partly inside the clip area is not drawn, although its rectangles
                    // are still updated.
                    if (ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(Rectangle.Round(MainRect)))
                        ChartOrderControlDrawer.Draw(g, this);

                    if (hasSubOrders)
                    {
                        // The working price is copied in on each draw, so a leg being dragged is
                        // drawn at its new price.
                        this.subStopOrder.Price = this.stopPrice;
                        // A leg with no price is still drawn when, outside dragging, its rectangle
                        // lies within currMainRect.
                        if (this.subStopOrder.Price != null || (this.currMainRect.Contains(this.subStopOrder.MainRect) && !this.inDraggingMode))
                            this.subStopOrder.Draw(g, this.MainRect, this.BorderColor, this.QuantityBackColor);

                        this.subTakeOrder.Price = this.takeProfitPrice;
                        if (this.subTakeOrder.Price != null || (this.currMainRect.Contains(this.subTakeOrder.MainRect) && !this.inDraggingMode))
                            this.subTakeOrder.Draw(g, this.MainRect, this.BorderColor, this.QuantityBackColor);

                        // The cross circle is drawn only when at least one leg has a working
                        // price.
                        if (this.stopPrice != null || this.takeProfitPrice != null)
                            ChartOrderControlDrawer.DrawCrossCircle(g, this, this.MainRect, this.BorderColor);
                    }
                }
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Lays out, from left to right, the drag handle, text, quantity and close areas in one
        /// row, centred on the Y of Price, placed across the canvas by the configured percentage,
        /// then lets each leg lay itself out relative to the main rectangle.
        /// </summary>
        private void PrepareAllRectangles(Graphics g)
        {
            float moveHandleWidth = this.IsMoveable ? moveHndleWidth : 0;
            Font font = this.TextFont;
            string text = this.Text;

            // A position shows unrealised P/L, (LastTradePrice - Price) * Quantity, in the numbers
            // font: a last price of 12.5, an entry of 12.0 and a quantity of 100 give 50. With no
            // last trade price above zero a fixed text in TextFont is shown.
            if (ChartOrderType == ChartOrderType.OpenedPosition)
            {
                text = "متبقي";
                if (this.parent.LastTradePrice > 0)
                {
                    double diff = this.parent.LastTradePrice - this.Price.Value;
                    double totalNumber = this.Quantity * diff;
                    text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.ChartControl.CompanySymbol, totalNumber, "");
                    font = this.NumbersFont;
                }
            }

            //Calc the total width of Text rect area
            SizeF textSize = g.MeasureString(text, font);
            // Example: text measuring 45.3 wide is rounded up to 46, raised to the 60 minimum,
            // then padded to 64.
            float textWidth = (float)Math.Ceiling(textSize.Width);
            if (textWidth < textRectWidth) textWidth = textRectWidth;
            textWidth = textWidth + (textPadding * 2);

            //Calc the total width of Quantity rect area
            textSize = g.MeasureString(ConversionUtils.ToString(this.Quantity, "English"), this.NumbersFont);
            float quantityWidth = (float)Math.Ceiling(textSize.Width);
            if (quantityWidth < quantityRectWidth) quantityWidth = quantityRectWidth;
            quantityWidth = quantityWidth + (textPadding * 2);

            //Calc the X rectangle area
            float xWidth = X_RectWidth;

            //Calc the total width of all parts of order area.
            Rectangle chartCanvasRect = this.ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
            // The chart margin and, when shown, the plus-sign column are subtracted, so the marker
            // never covers them.
            chartCanvasRect.Width = chartCanvasRect.Width - this.ChartControl.ChartWinControl1.Chart.MarginWidth;
            if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign)
                chartCanvasRect.Width = chartCanvasRect.Width - FormulaAxisY.PlusSignWidth;

            float totalWidth = moveHandleWidth + textWidth + quantityWidth + xWidth;
            // left is a percentage of the free width. With 800 usable pixels, a 120 wide marker
            // and 25 percent, left is ceil(680 / 100 * 25) = 170 and the marker starts 170 + 120
            // pixels left of the canvas right edge; 0 percent puts it flush right and 100 percent
            // flush left.
            float left = (float)Math.Ceiling((double)((chartCanvasRect.Width - totalWidth) / 100f * this.Parent.OrderOnChartSettings.ChartOrderXLocationPercentage));
            float right = chartCanvasRect.Right - left - totalWidth;
            // Subtracting half the 21-pixel height centres the row on the price line: a price at Y
            // 200 gives ceil(189.5) = 190.
            float top = (float)Math.Ceiling((double)(this.ChartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(Price.Value) - (buttonHeight / 2 + padding)));

            this.mainRect = new RectangleF(right, top, totalWidth, buttonHeight + padding * 2);
            this.moveHandleRect = new RectangleF(mainRect.X, mainRect.Y, moveHandleWidth, buttonHeight + padding * 2);
            this.textRect = new RectangleF(moveHandleRect.Right, mainRect.Y, textWidth, buttonHeight + padding * 2);
            this.quantityRect = new RectangleF(textRect.Right, mainRect.Y, quantityWidth, buttonHeight + padding * 2);
            this.x_Rect = new RectangleF(quantityRect.Right, mainRect.Y, xWidth, buttonHeight + padding * 2);

            // While the chart's hit type is SubGraph, currMainRect keeps its previous value
            // instead of following this layout.
            if (ChartControl.GetHitInfo.HitType != FormulaHitType.SubGraph)
                currMainRect = mainRect;

            // subMainRect starts as the main rectangle; below, with legs, it is joined with the
            // take-profit leg's rectangle when the take price is null, otherwise with the stop
            // leg's when the stop price is null, and stays unchanged when both prices are set.
            this.subMainRect = this.MainRect;
            if (!hasSubOrders)
                return;

            // The legs are laid out after mainRect is final, because their position is computed
            // from it.
            if (this.subStopOrder != null)
                this.subStopOrder.PrepareRectangles(g, this.MainRect);
            if (this.subTakeOrder != null)
                this.subTakeOrder.PrepareRectangles(g, this.MainRect);

            if (this.takeProfitPrice == null)
            {
                this.subMainRect = RectangleF.Union(this.subTakeOrder.MainRect, this.MainRect);
                return;
            }
            if (this.stopPrice == null)
            {
                this.subMainRect = RectangleF.Union(this.subStopOrder.MainRect, this.MainRect);
            }
        }
    }
}
