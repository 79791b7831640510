/*
 * Draws the trading accounts' positions and active orders for the chart's symbol onto the chart
 * bitmap, and turns mouse gestures on them into events for the owning screen. The constructor
 * hooks the chart control's paint, mouse, hit-test and data-update events. BuildOrders rebuilds
 * the shared chartOrders list from TradeStationService after every data update or settings change.
 * A mouse down on a moveable order arms a drag, mouse move drags it or shows tooltips, and mouse
 * up either finishes the drag (raising OrderChanged at once or through a queued AsyncWorker
 * request) or raises close, sell or double-click events. Right clicks open the order or position
 * context menu, whose handlers act on the order captured when the menu opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using FenvoVo.ToolTips;
using TickerChartLive_Properties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Controls.Trading.Common.ContextMenu;
using TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.Screens.Chart;
using ObtaRia;
using TickerChartLib;
using ChartControl4;

namespace TickerChartLive.Views.Controls.Trading.TradeStation.CustomControl
{
    /// <summary>
    /// Owns one ChartOrderControl per drawn position or order and routes chart mouse input to them.
    /// It has no state of its own beyond the fields below, and it stays attached to the chart
    /// screen until Dispose is called.
    /// </summary>
    public class PositionsAndOrdersOnChartControl
    {
        #region Delegates

        /// <summary>
        /// newPrice is the price chosen by the drag. lastPrice receives the dragged control's
        /// Price. withoutShowingBuyAndSellScreen is false when raised directly from MouseUp and
        /// true when raised from the queued FireOrderChanged.
        /// </summary>
        public delegate void OrderChangedEventHandler(ChartScreen chartScreen, object tag, ChartOrderType chartOrderType, double newPrice, double lastPrice, bool withoutShowingBuyAndSellScreen);

        /// <summary>
        /// Raised with the control and its Tag when the close part of an order is clicked or Cancel
        /// is chosen from the order context menu.
        /// </summary>
        public delegate void OrderClosedEventHandler(ChartScreen chartScreen, ChartOrderControl chartOrder, object tag);

        /// <summary>
        /// Raised both by a double click on an order and by the Edit item of the order context
        /// menu.
        /// </summary>
        public delegate void OrderDoubleClickEventHandler(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag);

        public delegate void PositionReversedEventHandler(ChartScreen chartScreen, ChartOrderControl chartOrder, object tag);

        /// <summary>
        /// The tag is either the control's Tag (a click on a position's close part) or a freshly
        /// looked-up TradeStationPositionInfo (the position menu's Sell item).
        /// </summary>
        public delegate void SellPosisionEventHandler(ChartScreen chartScreen, object tag);

        #endregion

        #region Variables And Properties     

        /// <summary>
        /// Both tooltip colours are read once from the current theme in the constructor and keep
        /// that value for the life of this instance.
        /// </summary>
        private readonly global::System.Drawing.Color toolTipBorderColor;
        private readonly global::System.Drawing.Color toolTipForeColor;

        private OrderChangedEventHandler orderChanged;

        private OrderClosedEventHandler orderClosed;

        private SellPosisionEventHandler positionSell;
        private PositionReversedEventHandler positionReversed;

        private OrderDoubleClickEventHandler orderDoubleClick;

        /// <summary>
        /// BuildOrders reads ShowAllTradesOnChart and MouseUp reads InstantOrderPlacement from this
        /// object without a null check, so it has to be assigned before a data update with a symbol
        /// or an order drag reaches them.
        /// </summary>
        private clsApplicationProperties_PaperTrading_DrawingsInfo _OrderOnChartSettings;

        /// <summary>
        /// While true, BuildOrders returns before clearing the list, so the drawn orders stay as
        /// they are while an OrderChanged handler runs. MouseUp sets it before raising the event
        /// and clears it only on the synchronous path. On the queued path it stays set as far as
        /// this class is concerned.
        /// </summary>
        private bool inUpdateOrderMode;

        private ChartScreen m_ChartScreen;
        private TickerChartChartControl m_ChartControl;

        /// <summary>
        /// The <see cref="OrderContextMenu"/> which is used with all orders on chart.
        /// </summary>
        private OrderContextMenu m_OrderContextMenu;

        /// <summary>
        /// The <see cref="PositionContextMenu"/> which is used with all positions on chart.
        /// </summary>
        private PositionContextMenu m_PositionContextMenu;

        /// <summary>
        /// Filled by BuildOrders with positions first and orders after them. GetObjectAt returns
        /// the first hit in this order, and Render paints in this order, so later entries paint
        /// over earlier ones.
        /// </summary>
        private readonly List<ChartOrderControl> chartOrders;


        /// <summary>
        /// Non-null from a MouseDown that armed a drag until the next ResetCurrentState. While it
        /// is set, the Designing guards in the hit-test and mouse handlers let events through,
        /// because Designing was set by this class.
        /// </summary>
        private ChartOrderControl currentlyMovingChartOrder;

        /// <summary>
        /// The control under the pointer as found by the last MouseMove. MouseUp uses it for clicks
        /// and context menus, and the menu opening handler copies it.
        /// </summary>
        private ChartOrderControl currentlyShownChartOrder;

        /// <summary>
        /// Copied when a context menu opens, because ResetCurrentState clears
        /// currentlyShownChartOrder at the end of MouseUp. The menu item handlers read this copy
        /// instead.
        /// </summary>
        private ChartOrderControl contextMenuChartOrder;
        /// <summary>
        /// Holds the press point of a drag, so MouseMove starts dragging only once the pointer
        /// leaves it. It also holds the right-click point that the Edit and Cancel menu items pass
        /// back to the control.
        /// </summary>
        private Point lastMouseLocationForMovingOrder;
        /// <summary>
        /// The request most recently queued by FireOrderChangedDelayed; each call replaces it with
        /// a new object.
        /// </summary>
        private clsRequestInfo _RequestObjOrder;

        /// <summary>
        /// Lock-free accessors: each add or remove retries a compare-and-swap until no other thread
        /// changed the delegate field in between.
        /// </summary>
        public event OrderChangedEventHandler OrderChanged
        {
            add
            {
                // Snapshot of the current invocation list; it is null when nothing is subscribed
                // yet.
                OrderChangedEventHandler orderChangedEventHandler = this.orderChanged;

                OrderChangedEventHandler orderChangedEventHandler2;

                do
                {
                    orderChangedEventHandler2 = orderChangedEventHandler;
                    // Delegate.Combine builds a new delegate and leaves the snapshot untouched, so
                    // a failed swap can simply be retried.
                    OrderChangedEventHandler value2 = (OrderChangedEventHandler)Delegate.Combine(orderChangedEventHandler2, value);
                    // CompareExchange stores value2 only if the field still equals the snapshot,
                    // and it returns the value it found. If another thread changed the field, the
                    // returned value differs from the snapshot and the loop retries with it.
                    orderChangedEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.orderChanged, value2, orderChangedEventHandler2);
                }
                while (orderChangedEventHandler != orderChangedEventHandler2);
            }
            remove
            {
                OrderChangedEventHandler orderChangedEventHandler = this.orderChanged;

                OrderChangedEventHandler orderChangedEventHandler2;

                do
                {
                    orderChangedEventHandler2 = orderChangedEventHandler;
                    // Delegate.Remove returns the list without the last occurrence of value. It
                    // returns the list unchanged when value is absent, and null when value was the
                    // only handler.
                    OrderChangedEventHandler value2 = (OrderChangedEventHandler)Delegate.Remove(orderChangedEventHandler2, value);
                    orderChangedEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.orderChanged, value2, orderChangedEventHandler2);
                }
                while (orderChangedEventHandler != orderChangedEventHandler2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as OrderChanged, over the orderClosed field.
        /// </summary>
        public event OrderClosedEventHandler OrderClosed
        {
            add
            {
                OrderClosedEventHandler orderClosedEventHandler = orderClosed;

                OrderClosedEventHandler orderClosedEventHandler2;

                do
                {
                    orderClosedEventHandler2 = orderClosedEventHandler;
                    OrderClosedEventHandler value2 = (OrderClosedEventHandler)Delegate.Combine(orderClosedEventHandler2, value);
                    orderClosedEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.orderClosed, value2, orderClosedEventHandler2);
                }
                while (orderClosedEventHandler != orderClosedEventHandler2);
            }
            remove
            {
                OrderClosedEventHandler orderClosedEventHandler = this.orderClosed;

                OrderClosedEventHandler orderClosedEventHandler2;

                do
                {
                    orderClosedEventHandler2 = orderClosedEventHandler;
                    OrderClosedEventHandler value2 = (OrderClosedEventHandler)Delegate.Remove(orderClosedEventHandler2, value);
                    orderClosedEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.orderClosed, value2, orderClosedEventHandler2);
                }
                while (orderClosedEventHandler != orderClosedEventHandler2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, over positionSell.
        /// </summary>
        public event SellPosisionEventHandler SellPosition
        {
            add
            {
                SellPosisionEventHandler sellPosisionEventHandler = positionSell;

                SellPosisionEventHandler sellPosisionEventHandler2;

                do
                {
                    sellPosisionEventHandler2 = sellPosisionEventHandler;
                    SellPosisionEventHandler value2 = (SellPosisionEventHandler)Delegate.Combine(sellPosisionEventHandler2, value);
                    sellPosisionEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.positionSell, value2, sellPosisionEventHandler2);
                }
                while (sellPosisionEventHandler != sellPosisionEventHandler2);
            }
            remove
            {
                SellPosisionEventHandler sellPosisionEventHandler = this.positionSell;

                SellPosisionEventHandler sellPosisionEventHandler2;

                do
                {
                    sellPosisionEventHandler2 = sellPosisionEventHandler;
                    SellPosisionEventHandler value2 = (SellPosisionEventHandler)Delegate.Remove(sellPosisionEventHandler2, value);
                    sellPosisionEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.positionSell, value2, sellPosisionEventHandler2);
                }
                while (sellPosisionEventHandler != sellPosisionEventHandler2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, over positionReversed.
        /// </summary>
        public event PositionReversedEventHandler PositionReversed
        {
            add
            {
                PositionReversedEventHandler positionReversedEventHandler = positionReversed;

                PositionReversedEventHandler positionReversedEventHandler2;

                do
                {
                    positionReversedEventHandler2 = positionReversedEventHandler;
                    PositionReversedEventHandler value2 = (PositionReversedEventHandler)Delegate.Combine(positionReversedEventHandler2, value);
                    positionReversedEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.positionReversed, value2, positionReversedEventHandler2);
                }
                while (positionReversedEventHandler != positionReversedEventHandler2);
            }
            remove
            {
                PositionReversedEventHandler positionReversedEventHandler = this.positionReversed;

                PositionReversedEventHandler positionReversedEventHandler2;

                do
                {
                    positionReversedEventHandler2 = positionReversedEventHandler;
                    PositionReversedEventHandler value2 = (PositionReversedEventHandler)Delegate.Remove(positionReversedEventHandler2, value);
                    positionReversedEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.positionReversed, value2, positionReversedEventHandler2);
                }
                while (positionReversedEventHandler != positionReversedEventHandler2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, over orderDoubleClick.
        /// </summary>
        public event OrderDoubleClickEventHandler OrderDoubleClick
        {
            add
            {
                OrderDoubleClickEventHandler orderDoubleClickEventHandler = orderDoubleClick;

                OrderDoubleClickEventHandler orderDoubleClickEventHandler2;

                do
                {
                    orderDoubleClickEventHandler2 = orderDoubleClickEventHandler;
                    OrderDoubleClickEventHandler value2 = (OrderDoubleClickEventHandler)Delegate.Combine(orderDoubleClickEventHandler2, value);
                    orderDoubleClickEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.orderDoubleClick, value2, orderDoubleClickEventHandler2);
                }
                while (orderDoubleClickEventHandler != orderDoubleClickEventHandler2);
            }
            remove
            {
                OrderDoubleClickEventHandler orderDoubleClickEventHandler = orderDoubleClick;

                OrderDoubleClickEventHandler orderDoubleClickEventHandler2;

                do
                {
                    orderDoubleClickEventHandler2 = orderDoubleClickEventHandler;
                    OrderDoubleClickEventHandler value2 = (OrderDoubleClickEventHandler)Delegate.Remove(orderDoubleClickEventHandler2, value);
                    orderDoubleClickEventHandler = System.Threading.Interlocked
                        .CompareExchange(ref this.orderDoubleClick, value2, orderDoubleClickEventHandler2);
                }
                while (orderDoubleClickEventHandler != orderDoubleClickEventHandler2);
            }
        }


        public clsApplicationProperties_PaperTrading_DrawingsInfo OrderOnChartSettings
        {
            get
            {
                return _OrderOnChartSettings;
            }
            set
            {
                // Rebuilding right after assignment makes a change such as ShowAllTradesOnChart
                // show up on the chart at once. The rebuild is skipped if InUpdateOrderMode is
                // currently set.
                _OrderOnChartSettings = value;

                // Update Orders Positions
                BuildOrders();

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [in update order mode].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [in update order mode]; otherwise, <c>false</c>.
        /// </value>
        public bool InUpdateOrderMode
        {
            get { return inUpdateOrderMode; }
            set
            {
                // Clearing the flag does not rebuild by itself; the drawn orders are refreshed on
                // the next BuildOrders call.
                inUpdateOrderMode = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dragging.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is dragging; otherwise, <c>false</c>.
        /// </value>
        public bool IsInDraggingState
        {
            // True exactly while MouseDown has armed a drag that has not yet been reset.
            get
            {
                // There is order being dragged now.
                return currentlyMovingChartOrder != null;
            }
        }

        #endregion

        #region Creation/Disposing

        /// <summary>
        /// chartScreen must be non-null and already have its tickerChartControl, since both are
        /// dereferenced immediately. No orders are built here; the list fills on the first data
        /// update or settings assignment.
        /// </summary>
        public PositionsAndOrdersOnChartControl(ChartScreen chartScreen)
        {
            this.toolTipForeColor = ObtaRia.Main.CurrentTheme.ChartOrder_ToolTip_ForeColor;
            this.toolTipBorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_ToolTip_BorderColor;

            this.chartOrders = new List<ChartOrderControl>();
            this.lastMouseLocationForMovingOrder = Point.Empty;

            this.m_ChartScreen = chartScreen;
            this.m_ChartControl = chartScreen.tickerChartControl;

            // ExtraPaint lets Render draw the orders onto the chart's bitmap after the chart
            // itself has painted.
            this.m_ChartControl.ChartWinControl1.ExtraPaint += this.ChartWinControl1_NativePaint;
            this.m_ChartControl.ChartWinControl1.MouseUp += this.ChartWinControl1_MouseUp;
            this.m_ChartControl.ChartWinControl1.MouseMove += this.ChartWinControl1_MouseMove;
            this.m_ChartControl.ChartWinControl1.MouseDown += this.ChartWinControl1_MouseDown;
            this.m_ChartControl.ChartWinControl1.MouseLeave += this.ChartWinControl1_MouseLeave;
            this.m_ChartControl.ChartWinControl1.MouseDoubleClick += this.ChartWinControl1_MouseDoubleClick;

            // Every chart data update triggers a full rebuild of the drawn positions and orders.
            this.m_ChartScreen.AfterUpdateData += this.ChartScreenOnAfterUpdateData;
            this.m_ChartScreen.DrawingsPropertiesChanged += this.ChartScreenOnDrawingsPropertiesChanged;
            // The hit-test hook makes the chart report htTradingOrder over any order, and every
            // mouse handler below checks for that hit type before acting.
            this.m_ChartControl.ChartWinControl1.Chart.GetHitInfoEvent += this.ChartOnGetHitInfoEvent;

            // Build The Context Menus
            this.m_OrderContextMenu = new OrderContextMenu(chartScreen, m_ChartControl);
            // Both menus share one opening handler, which cancels the menu when no order is under
            // the pointer and otherwise records the target.
            this.m_OrderContextMenu.OrderContextMenuOpening += this.OrderOrPositionContextMenuOnOpening;
            this.m_OrderContextMenu.OrderEditClicked += this.OrderContextMenu_EditClicked;
            this.m_OrderContextMenu.OrderCancelClicked += this.OrderContextMenu_CancelClicked;

            this.m_PositionContextMenu = new PositionContextMenu(chartScreen, m_ChartControl);
            this.m_PositionContextMenu.PositionContextMenuOpening += this.OrderOrPositionContextMenuOnOpening;
            this.m_PositionContextMenu.PositionSellClicked += this.PositionContextMenu_SellClicked;
        }

        /// <summary>
        /// Tags a hit-test result as a trading order when the point falls on any drawn order, so
        /// the chart can tell order hits apart from its own objects.
        /// </summary>
        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            // Skipped in replay mode, and while the chart is in Designing state unless that state
            // was set by this class for an order drag.
            if ((this.m_ChartControl.ChartWinControl1.Designing && this.currentlyMovingChartOrder == null) || this.m_ChartControl.ChartWinControl1.InReplayingMode)
            {
                return;
            }

            // The hit point is truncated to whole pixels before testing the controls.
            ChartOrderControl control = GetObjectAt((int)e.HitInfo.X, (int)e.HitInfo.Y);
            if (control != null)
            {
                e.HitInfo.HitType = FormulaHitType.htTradingOrder;
            }
        }

        /// <summary>
        /// The flag decides between refreshing the orders on every chart and refreshing only this
        /// screen.
        /// </summary>
        private void ChartScreenOnDrawingsPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart)
        {
            if (isApplyToAllChart)
            {
                TradeStationService.Instance.RefreshOrdersOnAllCharts();
                return;
            }

            TradeStationService.Instance.RefreshOrdersOnChart(chartScreen);
        }

        /// <summary>
        /// Detaches the handlers listed here, empties the list and disposes both context menus. The
        /// instance should not be reused afterwards.
        /// </summary>
        public void Dispose()
        {
            this.m_ChartControl.ChartWinControl1.ExtraPaint -= this.ChartWinControl1_NativePaint;
            this.m_ChartControl.ChartWinControl1.MouseUp -= this.ChartWinControl1_MouseUp;
            this.m_ChartControl.ChartWinControl1.MouseMove -= this.ChartWinControl1_MouseMove;
            this.m_ChartControl.ChartWinControl1.MouseDown -= this.ChartWinControl1_MouseDown;

            this.m_ChartScreen.AfterUpdateData -= this.ChartScreenOnAfterUpdateData;
            this.m_ChartControl.ChartWinControl1.Chart.GetHitInfoEvent -= this.ChartOnGetHitInfoEvent;


            // The list is cleared before the redraw request, so the next paint draws no orders.
            this.chartOrders.Clear();
            this.m_ChartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();

            // Dispose The Context Menus
            if (this.m_OrderContextMenu != null)
            {
                this.m_OrderContextMenu.OrderContextMenuOpening -= this.OrderOrPositionContextMenuOnOpening;
                this.m_OrderContextMenu.OrderEditClicked -= this.OrderContextMenu_EditClicked;
                this.m_OrderContextMenu.OrderCancelClicked -= this.OrderContextMenu_CancelClicked;
                this.m_OrderContextMenu.Dispose();
            }
            if (this.m_PositionContextMenu != null)
            {
                this.m_PositionContextMenu.PositionContextMenuOpening -= this.OrderOrPositionContextMenuOnOpening;
                this.m_PositionContextMenu.PositionSellClicked -= this.PositionContextMenu_SellClicked;
                this.m_PositionContextMenu.Dispose();
            }
        }

        private void ChartScreenOnAfterUpdateData(object sender, EventArgs eventArgs)
        {
            BuildOrders();
        }

        /// <summary>
        /// Builds the order.
        /// </summary>
        private void BuildOrders()
        {
            // The finally block requests a redraw on every exit, including the early returns and
            // an exception.
            try
            {
                // While an order change is being raised, the current controls are kept as they
                // are.
                if (this.InUpdateOrderMode)
                {
                    return;
                }

                // The list is cleared before the checks below, so an empty symbol or
                // ShowAllTradesOnChart being off leaves the chart with no orders drawn.
                this.chartOrders.Clear();

                if (string.IsNullOrEmpty(this.m_ChartControl.CompanySymbol) || !this._OrderOnChartSettings.ShowAllTradesOnChart)
                {
                    return;
                }

                List<TradeStationPositionInfo> activePositionInfoList =
                    new List<TradeStationPositionInfo>();
                List<TradeStationMyOrderInfo> activeOrdersInfoList =
                    new List<TradeStationMyOrderInfo>();
                // Each account adds at most one position for this symbol, plus its sorted active
                // orders. For example, two accounts with one position and two orders each give two
                // position controls and up to four order controls, before the type filtering
                // below.
                foreach (TradeStationAccountInfo accountInfo in TradeStationService.Instance.Accounts.ListAccounts)
                {
                    TradeStationPositionInfo portfolioPositionInfo =
                        TradeStationService.Instance.Accounts.GetPositionInfoBySymbol(
                            accountInfo.Name,
                            this.m_ChartControl.CompanySymbol);

                    // IsPositionsShown and IsOrdersShown filter each kind separately, so either
                    // kind can be hidden on its own.
                    if (this.m_ChartScreen.IsPositionsShown && portfolioPositionInfo != null)
                    {
                        activePositionInfoList.Add(portfolioPositionInfo);
                    }

                    List<TradeStationMyOrderInfo> activeOrders =
                        TradeStationService.Instance.Accounts.GetSortedActiveOrders(
                            accountInfo.Name,
                            this.m_ChartControl.CompanySymbol);

                    if (this.m_ChartScreen.IsOrdersShown && activeOrders != null)
                    {
                        activeOrdersInfoList.AddRange(activeOrders);
                    }
                }

                // Positions go in first, which gives them precedence in GetObjectAt and puts them
                // under the orders in Render.
                foreach (TradeStationPositionInfo activePos in activePositionInfoList)
                {
                    this.chartOrders.Add(new ChartOrderControl(this, this.m_ChartControl, activePos, ChartOrderType.Position));
                }

                foreach (TradeStationMyOrderInfo myOrder in activeOrdersInfoList)
                {
                    // OTO orders get no control. OCO and BRK orders each become one PendingOCO
                    // control, and every other type is handled by its Action.
                    if (myOrder.Type == TradeStationOrderType.OTO)
                    {
                        continue;
                    }
                    else if (myOrder.Type == TradeStationOrderType.OCO)
                    {
                        chartOrders.Add(new ChartOrderControl(this, this.m_ChartControl, myOrder, ChartOrderType.PendingOCO));
                        continue;
                    }
                    else if (myOrder.Type == TradeStationOrderType.BRK)
                    {
                        chartOrders.Add(new ChartOrderControl(this, this.m_ChartControl, myOrder, ChartOrderType.PendingOCO));
                        continue;
                    }

                    // An action value outside these four cases adds no control.
                    switch (myOrder.Action)
                    {
                        case TradeStationOrderAction.Buy:
                            this.chartOrders.Add(new ChartOrderControl(this, this.m_ChartControl, myOrder, ChartOrderType.PendingBuy));
                            break;
                        case TradeStationOrderAction.Sell:
                            this.chartOrders.Add(new ChartOrderControl(this, this.m_ChartControl, myOrder, ChartOrderType.PendingBuy));
                            break;
                        case TradeStationOrderAction.BuyToCover:
                            chartOrders.Add(new ChartOrderControl(this, this.m_ChartControl, myOrder, ChartOrderType.PendingBuy));
                            break;
                        case TradeStationOrderAction.SellShort:
                            chartOrders.Add(new ChartOrderControl(this, this.m_ChartControl, myOrder, ChartOrderType.PendingBuy));
                            break;
                    }
                }
            }
            finally
            {
                this.m_ChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Marks every control whose tag is an order with this id and whose ChartOrderType matches.
        /// A marked control ignores drags, close clicks and double clicks until BuildOrders
        /// replaces it with a new control.
        /// </summary>
        public void SetChartOrderInDeletingState(string orderId, ChartOrderType chartOrderType)
        {
            foreach (ChartOrderControl chartOrderControl in this.chartOrders)
            {
                // The exact-type comparison skips positions, whose tag is
                // TradeStationPositionInfo.
                if (chartOrderControl.Tag.GetType() != typeof(TradeStationMyOrderInfo))
                {
                    continue;
                }

                if (((TradeStationMyOrderInfo)chartOrderControl.Tag).OrderID != orderId)
                {
                    continue;
                }

                if (chartOrderControl.ChartOrderType != chartOrderType)
                {
                    continue;
                }

                chartOrderControl.InDeletingState = true;
            }
        }


        #endregion

        #region Mouse Events
        /// <summary>
        /// Handles the MouseMove event of the chartWin control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="MouseEventArgs"/> instance containing the event data.
        /// </param>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // Collects whether anything visible changed, so the chart is redrawn at most once per
            // move.
            bool repaint = false;
            // Nothing is drawn or handled while the chart's main area is hidden.
            if (!this.m_ChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }

            // While another chart tool is designing, orders are left alone unless this class is
            // itself dragging one.
            if (this.m_ChartControl.ChartWinControl1.Designing && this.currentlyMovingChartOrder == null)
            {
                return;
            }

            // Mouse moves are left to the chart while it reports its own dragging.
            if (this.m_ChartControl.ChartWinControl1.IsDragging)
            {
                return;
            }

            // Off any order with no drag active, the tooltip is hidden and every control's state
            // is reset. A redraw is requested only if an order had been under the pointer, so its
            // hover look is cleared.
            if (currentlyMovingChartOrder == null && m_ChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.htTradingOrder)
            {
                repaint = this.currentlyShownChartOrder != null;
                this.HideToolTip();
                this.ResetCurrentState();

                if (repaint)
                {
                    this.m_ChartControl.ChartWinControl1.NeedRedraw();
                }

                return;
            }

            // Re-evaluated on every move, so it is null when the hit test passed but no control
            // reports the pointer.
            this.currentlyShownChartOrder = this.GetObjectAt(e.X, e.Y);

            // Show Tooltip only if no button is pressed and something available to show
            if (e.Button == MouseButtons.None)
            {
                ChartOrderTextToolTipInfo toolTipInfo = null;
                if (this.currentlyShownChartOrder != null)
                {
                    // The control may return null for points where it has nothing to show.
                    toolTipInfo = this.currentlyShownChartOrder.HandleRequestToolTipInfo(e.Location);
                    if (toolTipInfo != null)
                    {
                        this.ShowToolTip(toolTipInfo);
                    }
                }

                // When nothing was shown the tooltip is hidden and a redraw is forced, which also
                // refreshes hover highlighting.
                if (this.currentlyShownChartOrder == null || toolTipInfo == null)
                {
                    this.HideToolTip();
                    repaint = true;
                }
            }

            // The drag moves the control only once the pointer has left the press point. Setting
            // InDraggingMode here is what MouseUp later uses to tell a drag from a plain click.
            if (this.currentlyMovingChartOrder != null && this.lastMouseLocationForMovingOrder != e.Location)
            {
                this.currentlyMovingChartOrder.InDraggingMode = true;
                bool movingRepaint;
                this.currentlyMovingChartOrder.HandleOrderDragging(e.Location, out movingRepaint);
                repaint = repaint | movingRepaint;
            }
            else
            {
                // Without an active drag, hover state is recomputed for every control, and a
                // redraw is needed only if some control's state flipped.
                foreach (ChartOrderControl chartOrder in this.chartOrders)
                {
                    bool mouseHover = chartOrder.CheckMouseHover(e.Location);
                    if (chartOrder.IsMouseHover != mouseHover)
                    {
                        chartOrder.IsMouseHover = mouseHover;
                        repaint = true;
                    }
                }
            }

            if (repaint)
            {
                this.m_ChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the chartWin control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="MouseEventArgs"/> instance containing the event data.
        /// </param>
        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // The checks here repeat those of MouseMove, so a release is ignored in the same
            // situations.
            if (!this.m_ChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }

            if (this.m_ChartControl.ChartWinControl1.Designing && this.currentlyMovingChartOrder == null)
            {
                return;
            }

            if (currentlyMovingChartOrder == null && m_ChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.htTradingOrder)
            {
                return;
            }

            double lastPrice = default(double);

            // A drag is finished only if the pointer actually moved after the press. Otherwise the
            // release is handled as a click below.
            if (this.currentlyMovingChartOrder != null && this.currentlyMovingChartOrder.InDraggingMode)
            {

                // Stop the moving
                this.m_ChartControl.ChartWinControl1.Designing = false;

                // Without a last price the drop is abandoned: rebuilding recreates the controls at
                // their stored prices, which puts the dragged order back.
                if (!this.m_ChartControl.TickerChartControl_Drawings.TryGetLastPrice(out lastPrice))
                {
                    // No Last Price found
                    this.BuildOrders();
                    this.ResetCurrentState();
                    return;
                }

                bool newPriceInRange;
                double newPrice;
                // The control works out the dropped price and whether it is acceptable, given the
                // market abbreviation (an empty string when the company is unknown).
                this.currentlyMovingChartOrder.HandleFinishDragging(this.GetMarketAbrv(), out newPriceInRange, out newPrice);

                // If the order price is valid, raise the order changed event
                if (newPriceInRange)
                {
                    if (this.orderChanged != null)
                    {
                        // Set before notifying so that data updates caused by the handler do not
                        // rebuild and discard the order at its dropped position.
                        this.InUpdateOrderMode = true;
                        if (!this.OrderOnChartSettings.InstantOrderPlacement)
                        {
                            // Synchronous path: the handler runs now, with false for the last
                            // flag, and then the update flag and cursor are restored.
                            this.orderChanged(
                                this.m_ChartScreen,
                                this.currentlyMovingChartOrder.Tag,
                                this.currentlyMovingChartOrder.SelectedOrderType,
                                newPrice,
                                this.currentlyMovingChartOrder.Price,
                                false);
                            this.InUpdateOrderMode = false;
                            this.m_ChartControl.ApplyCurrentCursor(ChartCursor.Arrow);
                        }
                        else
                        {
                            // Instant placement queues the change instead of raising it here. The
                            // update flag stays set and no rebuild follows, so the order stays
                            // where it was dropped.
                            this.FireOrderChangedDelayed(this.currentlyMovingChartOrder, newPrice);
                        }


                    }

                    // Rebuilding after the synchronous handler reloads the orders from the
                    // service. In instant mode the rebuild is skipped, whether or not anyone
                    // subscribed.
                    if (!this.OrderOnChartSettings.InstantOrderPlacement)
                    {
                        this.BuildOrders();
                    }
                }
                else
                {
                    // A price outside the allowed range is rejected by rebuilding, which moves the
                    // order back.
                    this.BuildOrders();
                }

            }
            else
            {
                // Click path: with no order under the pointer as of the last move, the release
                // does nothing.
                if (this.currentlyShownChartOrder == null)
                {
                    return;
                }

                // On Right Click
                if (e.Button == MouseButtons.Right)
                {
                    // Kept so the menu item handlers can pass the same click point back to the
                    // control.
                    this.lastMouseLocationForMovingOrder = e.Location;

                    // Since The Context Menu is bind to Chart Screen so we need to convert the point to global.
                    Point location_r = this.m_ChartScreen.PointToClient(this.m_ChartControl.PointToScreen(e.Location));

                    if (this.currentlyShownChartOrder.ChartOrderType == ChartOrderType.Position)
                    {
                        // BuildOrders pairs ChartOrderType.Position only with a
                        // TradeStationPositionInfo tag, so this cast and the order cast below
                        // match what was built.
                        TradeStationPositionInfo tradeStationPositionInfo = (TradeStationPositionInfo)this.currentlyShownChartOrder.Tag;
                        this.ShowPositionContextMenu(tradeStationPositionInfo.AccountName, location_r);
                    }
                    else
                    {
                        TradeStationMyOrderInfo tradeStationMyOrderInfo = (TradeStationMyOrderInfo)this.currentlyShownChartOrder.Tag;
                        this.ShowOrderContextMenu(tradeStationMyOrderInfo.OrderID, location_r);
                    }
                }
                else if (!this.currentlyShownChartOrder.InDeletingState)
                {
                    this.currentlyShownChartOrder.HandleOrderClosing(e.Location, false);

                    if (this.currentlyShownChartOrder.SelectedOrderType != ChartOrderType.None)
                    {
                        // Closing a position is raised as a sell of that position; closing an
                        // order is raised as an order close.
                        if (this.currentlyShownChartOrder.ChartOrderType == ChartOrderType.Position)
                        {
                            if (this.positionSell != null)
                            {
                                this.positionSell(this.m_ChartScreen, this.currentlyShownChartOrder.Tag);
                            }
                        }
                        else
                        {
                            if (this.orderClosed != null)
                            {
                                this.orderClosed(this.m_ChartScreen, this.currentlyShownChartOrder, this.currentlyShownChartOrder.Tag);
                            }
                        }
                    }
                }
            }

            // After any release the state is reset and the move logic is replayed with the same
            // arguments, so hover and tooltip match the pointer's current position.
            this.ResetCurrentState();
            this.ChartWinControl1_MouseMove(null, e);
        }

        /// <summary>
        /// Packs the control and price into an AsyncWorker request keyed by this window's GUID and
        /// given a RequestAge one second ahead. FireOrderChanged later reads the parameters at
        /// indices 1 and 2.
        /// </summary>
        private void FireOrderChangedDelayed(ChartOrderControl chartOrder, double newPrice)
        {
            string requestID = m_ChartScreen.WindowGUID + "_updateOrder";
            _RequestObjOrder = new clsRequestInfo(requestID);
            _RequestObjOrder.MethodName = FireOrderChanged;
            _RequestObjOrder.Parameters = new object[] { this, chartOrder, newPrice };
            _RequestObjOrder.RequestAge = DateTime.Now.AddSeconds(1);
            AsyncWorker.GetInstance.AddRequest(requestID, this._RequestObjOrder);
        }

        /// <summary>
        /// Unpacks the queued request and raises OrderChanged with true for
        /// withoutShowingBuyAndSellScreen. SelectedOrderType and Price are read from the control
        /// when this runs, not when the order was dropped.
        /// </summary>
        private void FireOrderChanged(object[] args)
        {
            ChartOrderControl chartOrder = (ChartOrderControl)args[1];
            double newPrice = (double)args[2];
            if (orderChanged != null)
            {
                orderChanged(
                    m_ChartScreen,
                    chartOrder.Tag,
                    chartOrder.SelectedOrderType,
                    newPrice,
                    chartOrder.Price,
                    true);
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the chartWin control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="MouseEventArgs"/> instance containing the event data.
        /// </param>
        private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.m_ChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }

            if (this.m_ChartControl.ChartWinControl1.Designing && this.currentlyMovingChartOrder == null)
            {
                return;
            }

            // The press is handled only over a trading order, as reported by the hit-test hook.
            if (m_ChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.htTradingOrder)
            {
                return;
            }

            // Any earlier hover or drag state is cleared before a new press is evaluated.
            this.ResetCurrentState();

            // In Case Right Click Do Nothing
            if (e.Button == MouseButtons.Right)
            {
                // A right press only clears state; the context menu is opened from MouseUp.
                return;
            }

            ChartOrderControl controlWithMouse = this.GetObjectAt(e.X, e.Y);

            // A drag is armed only for a moveable control that is not being deleted and whose
            // HandleMouseDown selects a draggable part.
            if (controlWithMouse != null && controlWithMouse.IsMoveable && !controlWithMouse.InDeletingState)
            {
                controlWithMouse.HandleMouseDown(e.Location);
                if (controlWithMouse.SelectedOrderType != ChartOrderType.None)
                {
                    // Designing is set so the chart treats the gesture as an edit. The Designing
                    // guards elsewhere let events through because currentlyMovingChartOrder is
                    // also set.
                    this.m_ChartControl.ChartWinControl1.Designing = true;

                    this.currentlyMovingChartOrder = controlWithMouse;
                    this.lastMouseLocationForMovingOrder = e.Location;
                }
            }

            // Replays the move logic so hover and tooltip state reflect the press at once.
            this.ChartWinControl1_MouseMove(null, e);
        }


        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip only; hover flags stay until the next move over the chart.
            this.HideToolTip();
        }

        private void ChartWinControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!this.m_ChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }

            // Unlike the other handlers, double clicks are not blocked by the Designing state.
            if (m_ChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType != FormulaHitType.htTradingOrder)
            {
                return;
            }

            this.ResetCurrentState();

            ChartOrderControl controlWithMouse = this.GetObjectAt(e.X, e.Y);

            if (controlWithMouse != null && !controlWithMouse.InDeletingState)
            {
                // Passing false marks a direct double click; the Edit menu item passes true with
                // the stored right-click point.
                controlWithMouse.HandleShowOrderDetails(e.Location, false);

                if (controlWithMouse.SelectedOrderType == ChartOrderType.None)
                {
                    return;
                }

                if (this.orderDoubleClick != null)
                {
                    this.orderDoubleClick(this.m_ChartScreen, controlWithMouse.SelectedOrderType, controlWithMouse.Tag);
                }
            }

            this.ChartWinControl1_MouseMove(null, e);
        }

        #endregion

        #region ChartWin Events

        /// <summary>
        /// Handles the NativePaint event of the chartWin1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TickerChartLib.NativePaintArgs"/> instance containing the event data.</param>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            // Nothing is painted in replay mode, matching the hit-test hook, which also ignores
            // orders then.
            if (this.m_ChartControl.ChartWinControl1.InReplayingMode)
            {
                return;
            }

            // NewBitmap, when supplied, replaces the native bitmap as the drawing target.
            Bitmap nativeBitmap = e.NativeBitmap;
            if (e.NewBitmap != null)
            {
                nativeBitmap = e.NewBitmap;
            }

            // The Graphics object is disposed after drawing; the bitmap itself belongs to the
            // event arguments.
            using (Graphics g = Graphics.FromImage(nativeBitmap))
            {
                this.Render(g);
            }
        }

        #endregion

        #region Context Menu
        /// <summary>
        /// Gets called when <see cref="OrderContextMenu" /> or <see cref="PositionContextMenu"/> gets opening.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="cancelEventArgs">
        /// The <see cref="CancelEventArgs"/> instance containing the event data.
        /// </param>
        private void OrderOrPositionContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            // Opening is cancelled when no order is under the pointer, so a menu never opens
            // without a target.
            if (currentlyShownChartOrder == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            // The target is copied here because currentlyShownChartOrder is cleared when MouseUp
            // resets its state.
            this.contextMenuChartOrder = this.currentlyShownChartOrder;
        }

        /// <summary>
        /// Occurs when <see cref="OrderContextMenu"/> edit menu item got clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void OrderContextMenu_EditClicked(object sender, EventArgs e)
        {
            if (contextMenuChartOrder == null)
            {
                return;
            }

            // Uses the stored right-click point so the control resolves the same part that was
            // right-clicked.
            contextMenuChartOrder.HandleShowOrderDetails(this.lastMouseLocationForMovingOrder, true);


            if (contextMenuChartOrder.SelectedOrderType == ChartOrderType.None)
            {
                return;
            }

            // Show order details
            if (this.orderDoubleClick != null)
            {
                this.orderDoubleClick(
                    this.m_ChartScreen,
                    contextMenuChartOrder.SelectedOrderType,
                    contextMenuChartOrder.Tag);
            }
        }

        /// <summary>
        /// Occurs when <see cref="OrderContextMenu"/> cancel menu item got clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void OrderContextMenu_CancelClicked(object sender, EventArgs e)
        {
            if (contextMenuChartOrder == null)
            {
                return;
            }

            // Passing true marks the request as coming from the menu; the event is raised only if
            // the control then selects an order type.
            contextMenuChartOrder.HandleOrderClosing(this.lastMouseLocationForMovingOrder, true);

            if (contextMenuChartOrder.SelectedOrderType == ChartOrderType.None)
            {
                return;
            }
            if (this.orderClosed != null)
            {
                this.orderClosed(this.m_ChartScreen, contextMenuChartOrder, contextMenuChartOrder.Tag);
            }
        }

        /// <summary>
        /// Occurs when <see cref="PositionContextMenu"/> Sell menu item got clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void PositionContextMenu_SellClicked(object sender, EventArgs e)
        {
            // Get the position by the portfolioId assigned to the PositionContextMenu.
            TradeStationPositionInfo tradeStationPositionInfo = TradeStationService.Instance.Accounts.GetPositionInfoBySymbol(
                this.m_PositionContextMenu.PortfolioId,
                this.m_ChartScreen.CompanySymbol);

            // No position found, so do nothing.
            if (tradeStationPositionInfo == null)
            {
                return;
            }

            if (this.positionSell != null)
            {
                this.positionSell(m_ChartScreen, tradeStationPositionInfo);
            }
        }

        /// <summary>
        /// Shows the order context menu.
        /// </summary>
        /// <param name="orderId">
        /// The order id.
        /// </param>
        /// <param name="location">
        /// The location.
        /// </param>
        private void ShowOrderContextMenu(string orderId, Point location)
        {
            // orderId is the clicked order's OrderID, taken from the control's tag in MouseUp.
            this.m_OrderContextMenu.ShowContextMenu(orderId, location);
        }

        /// <summary>
        /// Shows the position context menu.
        /// </summary>
        /// <param name="portfolioId">
        /// The portfolio id.
        /// </param>
        /// <param name="location">
        /// The location.
        /// </param>
        private void ShowPositionContextMenu(string portfolioId, Point location)
        {
            // portfolioId is the position's account name; the Sell handler reads it back through
            // PortfolioId.
            this.m_PositionContextMenu.ShowPositionContextMenu(portfolioId, location);
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Two passes: every control except the dragged one is drawn first, then the dragged one,
        /// so it always appears on top.
        /// </summary>
        private void Render(Graphics g)
        {
            for (int i = 0; i < this.chartOrders.Count; i++)
            {
                if (this.chartOrders[i] != this.currentlyMovingChartOrder)
                {
                    this.chartOrders[i].Draw(g);
                }
            }

            if (this.currentlyMovingChartOrder != null)
            {
                this.currentlyMovingChartOrder.Draw(g);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Get a <see cref="ChartOrderControl"/> with a <see cref="Point"/>.
        /// </summary>
        /// <param name="x">
        /// The x.
        /// </param>
        /// <param name="y">
        /// The y.
        /// </param>
        /// <returns>
        /// The <see cref="ChartOrderControl"/>.
        /// </returns>
        private ChartOrderControl GetObjectAt(int x, int y)
        {
            // Returns the first control in list order that reports the point, so a position wins
            // over an overlapping order. It returns null when the list is empty or nothing
            // matches.
            foreach (ChartOrderControl chartOrder in this.chartOrders)
            {
                if (chartOrder.CheckMouseHover(new Point(x, y)))
                {
                    return chartOrder;
                }
            }

            return null;
        }

        /// <summary>
        /// Resets the current state.
        /// </summary>
        private void ResetCurrentState()
        {
            // Each control clears its own per-gesture state before the drag and hover references
            // are dropped.
            foreach (ChartOrderControl chartOrder in this.chartOrders)
            {
                chartOrder.ResetCurrentState();
            }

            this.currentlyMovingChartOrder = null;
            this.currentlyShownChartOrder = null;
        }

        /// <summary>
        /// Returns the market abbreviation of the chart screen's company, or an empty string when
        /// the market service has no row for that symbol.
        /// </summary>
        private string GetMarketAbrv()
        {
            string companySymbol = this.m_ChartScreen.CompanySymbol;
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
            if (companyInfo == null)
            {
                return string.Empty;
            }

            return companyInfo.Market.Abrv;
        }

        private void HideToolTip()
        {
            // Hides the tooltip only when one of this type is visible.
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.PaperTradingOrder))
            {
                ToolTipService.Instance.Hide(ToolTipType.PaperTradingOrder);
            }
        }

        private void ShowToolTip(ChartOrderTextToolTipInfo toolTipInfo)
        {
            // The tooltip instance is shared, so its text is set immediately before showing it for
            // this chart.
            PositionsAndOrdersTextToolTip.Instance.ToolTipText = toolTipInfo.Text;
            ToolTipService.Instance.Show(
                PositionsAndOrdersTextToolTip.Instance,
                this.m_ChartControl,
                this.GetToolTipLocation(toolTipInfo.Rectangle));
        }

        /// <summary>
        /// Centres the tooltip horizontally above the rectangle with a 5 pixel gap. For example,
        /// rectangle left 100, width 60, top 200 and tooltip size 80 by 30 give x = 100 + 30 - 40 =
        /// 90 and y = 200 - 30 - 5 = 165, which are then converted to screen coordinates.
        /// </summary>
        private Point GetToolTipLocation(RectangleF toolTipRectangle)
        {
            // Rectangle.Round rounds the location and size to whole pixels before the arithmetic,
            // which uses integer division.
            Rectangle rectangle = Rectangle.Round(toolTipRectangle);
            int x = rectangle.Left + (rectangle.Width / 2) - PositionsAndOrdersTextToolTip.Instance.Width / 2;
            int y = rectangle.Top - PositionsAndOrdersTextToolTip.Instance.Height - 5;
            return this.m_ChartControl.PointToScreen(new Point(x, y));
        }

        #endregion
    }
}
