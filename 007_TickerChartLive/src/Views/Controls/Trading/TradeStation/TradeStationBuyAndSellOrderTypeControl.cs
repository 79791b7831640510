/*
 * Draws three order-type buttons (market, limit, stop) side by side in one owner-drawn strip and
 * reports which one the user picks through OrderTypeChanged. The button objects are never added to
 * Controls: this control lays them out, paints them and forwards every mouse move, leave and
 * release to all three. SetOrderInfo decides which buttons are visible and selected, then sets
 * _shouldRecalculate so the next paint lays them out again. Size changes set the same flag, so
 * CalculateRectangles runs lazily from _Paint and not on every repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public class TradeStationBuyAndSellOrderTypeControl : UserControl
    {
        /// <summary>
        /// The handler receives the UI order type of the chosen button instead of sender/EventArgs.
        /// </summary>
        public delegate void OrderTypeChangedEventArgs(TradeStationBuyAndSellUIOrderType uiOrderType);

        public event OrderTypeChangedEventArgs OrderTypeChanged;

        /// <summary>
        /// Read from the theme once at construction; used only for the bottom border line in
        /// _Paint.
        /// </summary>
        private readonly Color _borderColor;

        #region Members

        #region Order type buttons

        private TradeStationBuyAndSellOrderType _marketOrderButton;

        private TradeStationBuyAndSellOrderType _stopOrderButton;

        private TradeStationBuyAndSellOrderType _limitOrderButton;

        #endregion

        /// <summary>
        /// When true, the next _Paint recomputes button rectangles before drawing. It starts true
        /// so the first paint performs the layout.
        /// </summary>
        private bool _shouldRecalculate;

        private IContainer components;

        #endregion

        #region Constructor

        public TradeStationBuyAndSellOrderTypeControl()
        {
            _borderColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
            _shouldRecalculate = true;
            InitializeComponent();

            // With user paint, all-painting-in-WM_PAINT and double buffering, _Paint draws the
            // whole surface in one buffered pass.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The buttons must exist before the handlers below can fire, because every handler
            // touches all three.
            InitDesigner();
            Paint += _Paint;
            MouseUp += _MouseUp;
            MouseMove += _MouseMove;
            MouseEnter += _MouseEnter;
            MouseLeave += _MouseLeave;
            SizeChanged += _SizeChanged;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Creates the three button objects and sets their type and text. All three share one
        /// OrderTypeSelected handler, which tells them apart by sender.
        /// </summary>
        private void InitDesigner()
        {

            // Init market button
            _marketOrderButton = new TradeStationBuyAndSellOrderType();
            _marketOrderButton.Type = TradeStationBuyAndSellUIOrderType.Market;
            _marketOrderButton.Text = TcTextTranslation.ArabizingFormText(StringParser.Parse2("{LocG.Text(\"Market\")}|\r\n"), 0);
            _marketOrderButton.OrderTypeSelected += OrderTypeSelected;

            //  Init Limit order
            _limitOrderButton = new TradeStationBuyAndSellOrderType();
            _limitOrderButton.Type = TradeStationBuyAndSellUIOrderType.Limit;
            _limitOrderButton.Text = TcTextTranslation.ArabizingFormText(StringParser.Parse2("{LocG.Text(\"Limit\")}\r\n|\r\n"), 1);
            _limitOrderButton.OrderTypeSelected += OrderTypeSelected;

            //  Init Stop order
            _stopOrderButton = new TradeStationBuyAndSellOrderType();
            _stopOrderButton.Type = TradeStationBuyAndSellUIOrderType.Stop;
            _stopOrderButton.Text = TcTextTranslation.ArabizingFormText(StringParser.Parse2("{LocG.Text(\"Stop\")}|\r\n"), 2);
            _stopOrderButton.OrderTypeSelected += OrderTypeSelected;
        }

        #endregion

        /// <summary>
        /// Sets visibility and selection from orderInfo and schedules a relayout; orderInfo must
        /// not be null.
        /// </summary>
        public void SetOrderInfo(TradeStationOrderInfo orderInfo, bool inEditMode)
        {
            //NOTE: order type might change, even if the order is in edit mode, normally it shouldn't though
            // but in case it does, check what the latest version of the order type is and update the UI values
            var orderType = orderInfo.OrderType;
            // When editing an existing order, the order stored in the service supplies the type
            // used for visibility, replacing orderInfo.OrderType.
            if (inEditMode && !string.IsNullOrEmpty(orderInfo.OrderId))
            {
                var order = TradeStationService.Instance.Accounts.GetOrder(orderInfo.OrderId);
                orderType = order.Type;
            }

            _stopOrderButton.Visible = false;
            // A new order shows every type. In edit mode only the matching type stays: editing a
            // StopLimit order hides limit and keeps stop visible.
            _limitOrderButton.Visible = !inEditMode || orderType == TradeStationOrderType.Limit;
            _stopOrderButton.Visible = !inEditMode ||
                                       orderType == TradeStationOrderType.Stop ||
                                       orderType == TradeStationOrderType.StopLimit;

            // Selection follows orderInfo.OrderType. Stop and StopLimit both select the stop
            // button, and any other type leaves the current selection unchanged.
            switch (orderInfo.OrderType)
            {
                case TradeStationOrderType.Market:
                    _marketOrderButton.IsSelected = true;
                    _limitOrderButton.IsSelected = false;
                    _stopOrderButton.IsSelected = false;
                    break;
                case TradeStationOrderType.Limit:
                    _marketOrderButton.IsSelected = false;
                    _limitOrderButton.IsSelected = true;
                    _stopOrderButton.IsSelected = false;
                    break;
                case TradeStationOrderType.Stop:
                case TradeStationOrderType.StopLimit:
                    _marketOrderButton.IsSelected = false;
                    _limitOrderButton.IsSelected = false;
                    _stopOrderButton.IsSelected = true;
                    break;
            }

            // Visibility may have changed the number of buttons, so the layout must be recomputed
            // on the next paint.
            _shouldRecalculate = true;
            Invalidate();
        }

        #region Events

        /// <summary>
        /// Reads the type from the button that raised the event and passes it on to
        /// OrderTypeChanged subscribers.
        /// </summary>
        private void OrderTypeSelected(object sender, EventArgs e)
        {
            TradeStationBuyAndSellUIOrderType orderType = ((TradeStationBuyAndSellOrderType)sender).Type;
            if(OrderTypeChanged != null)
                OrderTypeChanged(orderType);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Splits the width evenly among the visible buttons in market, limit, stop order, passing
        /// each rectangle through DrawingUtils.rtl with GlobalFlags.IsArabic and the client
        /// rectangle before handing it to the button.
        /// </summary>
        private void CalculateRectangles()
        {
            // Check number of visible
            int visibleCount = 0;
            if (_marketOrderButton.Visible) visibleCount++;
            if (_limitOrderButton.Visible) visibleCount++;
            if (_stopOrderButton.Visible) visibleCount++;

            // Set width, height and locations of order buttons             
            int currentX = 0;
            // Example: Width 300 with three visible buttons gives 100 each, starting at x = 0, 100
            // and 200. With two visible, each is 150 wide.
            int activeWidth = Width / visibleCount;

            if (_marketOrderButton.Visible)
            {
                Rectangle marketRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(currentX, 0, activeWidth, Height), ClientRectangle);
                _marketOrderButton.SetRect(marketRect);
                // Each step advances by the integer quotient, so leftover pixels stay uncovered at
                // the end: Width 301 over 3 leaves the last pixel unused.
                currentX += Width / visibleCount;
            }

            if (_limitOrderButton.Visible)
            {
                Rectangle buyRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(currentX, 0, activeWidth, Height), ClientRectangle);
                _limitOrderButton.SetRect(buyRect);
                currentX += Width / visibleCount;
            }

            if (_stopOrderButton.Visible)
            {
                Rectangle sellRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(currentX, 0, activeWidth, Height), ClientRectangle);
                _stopOrderButton.SetRect(sellRect);
                currentX += Width / visibleCount;
            }

            // Cleared so later paints reuse these rectangles until SetOrderInfo or a size change
            // sets the flag again.
            _shouldRecalculate = false;
        }
        #endregion

        #region Mouse Events

        /// <summary>
        /// Restores the cursor and tells every button the pointer left. Refresh repaints at once so
        /// hover state disappears immediately.
        /// </summary>
        private void _MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            _marketOrderButton.OnMouseLeave(e);
            _limitOrderButton.OnMouseLeave(e);
            _stopOrderButton.OnMouseLeave(e);
            Refresh();
        }

        private void _MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The same mouse position goes to all three buttons, and each interprets it against its
        /// own rectangle. Refresh redraws synchronously on every move.
        /// </summary>
        private void _MouseMove(object sender, MouseEventArgs e)
        {
            _marketOrderButton.OnMouseMove(e);
            _limitOrderButton.OnMouseMove(e);
            _stopOrderButton.OnMouseMove(e);

            Refresh();
        }

        /// <summary>
        /// A release outside the client area, for example after dragging off the control, is
        /// dropped and reaches no button.
        /// </summary>
        private void _MouseUp(object sender, MouseEventArgs e)
        {
            var controlWnd = ClientRectangle;
            if (!controlWnd.Contains(e.Location))
            {
                return;
            }

            _marketOrderButton.OnMouseUp(e);
            _limitOrderButton.OnMouseUp(e);
            _stopOrderButton.OnMouseUp(e);
            Refresh();
        }

        /// <summary>
        /// A new size invalidates the layout. The work is deferred to the next paint.
        /// </summary>
        private void _SizeChanged(object sender, EventArgs e)
        {
            _shouldRecalculate = true;
            Invalidate();
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Lays out buttons if flagged, lets each button draw itself, then draws a one-pixel line
        /// along the bottom edge.
        /// </summary>
        private void _Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (_shouldRecalculate)
                {
                    CalculateRectangles();
                }

                _marketOrderButton.Draw(e.Graphics);
                _limitOrderButton.Draw(e.Graphics);
                _stopOrderButton.Draw(e.Graphics);

                using (Pen borderPen = new Pen(_borderColor))
                    e.Graphics.DrawLine(borderPen, 0, Height - 1, Width, Height - 1);
            }
            catch (Exception exception)
            {
                // Errors during painting are logged and not rethrown out of the Paint handler.
                ServerLogger.Instance.LogError(exception);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 500);
        }
    }
}
