/*
 * Draws a tab-like selector of paper-trading order types and lets the user pick one by clicking.
 * On each paint the handler rebuilds the hit rectangles for Market, Limit and, when the side is
 * not BUY, Take Profit, so the mouse handlers always test against the layout of the last paint.
 * Mouse movement tracks a hovered area, which is drawn highlighted. A mouse-up on an area switches
 * OrderType and raises OrderTypeChanged only when the type actually changes. Setting OrderSide to
 * BUY removes the Take Profit column and moves a TakeProfit selection back to LIMIT.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using ObtaRia;
using static ObtaRia.Main;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public partial class PaperTradingBuyAndSellOrderTypeControl : UserControl
    {
        /// <summary>
        /// Raised only by a click that changes the type; assigning OrderType or OrderSide in code
        /// does not raise it.
        /// </summary>
        public event EventHandler OrderTypeChanged;

        #region Variables
        private PaperTradingOrderSide orderSide_;
        private PaperTradingOrderType orderType_;

        private readonly Color ForeColor = CurrentTheme.LabelForeColor;
        private readonly Color ForeColorDisabled = CurrentTheme.LabelForeDisabledColor;

        /// <summary>
        /// Holds the hovered area. It is compared by value with the hit rectangles during paint,
        /// and Empty means nothing is hovered.
        /// </summary>
        private Rectangle rectFocused_ = Rectangle.Empty;
        private Rectangle rectMarket = Rectangle.Empty;
        private Rectangle rectLimit = Rectangle.Empty;
        /// <summary>
        /// Set to Empty on every paint while the side is BUY, so it then contains no point.
        /// </summary>
        private Rectangle rectStop = Rectangle.Empty;
        #endregion

        #region Propreties
        public PaperTradingOrderSide OrderSide
        {
            get { return orderSide_; }
            set
            {
                orderSide_ = value;

                // Take profit orders are only supported for selling
                if (orderSide_ == PaperTradingOrderSide.BUY && orderType_ == PaperTradingOrderType.TakeProfit)
                    orderType_ = PaperTradingOrderType.LIMIT;

                // Refresh repaints at once, so the layout switches between two and three columns
                // right away.
                Refresh();
            }
        }
        public PaperTradingOrderType OrderType
        {
            get { return orderType_; }
            set
            {
                orderType_ = value;
                // Repaints so the underline moves under the newly selected type.
                Refresh();
            }
        }

        #endregion

        #region Constructor
        public PaperTradingBuyAndSellOrderTypeControl()
        {
            // Limit is the selection until one is set.
            orderType_ = PaperTradingOrderType.LIMIT;
            rectFocused_ = Rectangle.Empty;
            rectMarket = Rectangle.Empty;
            rectLimit = Rectangle.Empty;
            rectStop = Rectangle.Empty;

            // Init designer
            InitializeComponent();

            // Control styles
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            Paint += ctrl_PaperTradingBuyAndSell_OrderType_Paint;
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            // MouseLeave has two handlers: this one clears the hover highlight, and the one below
            // restores the default cursor.
            MouseLeave += OnMouseLeave;
            MouseEnter += ctrl_PaperTradingBuyAndSell_OrderType_MouseEnter;
            MouseLeave += ctrl_PaperTradingBuyAndSell_OrderType_MouseLeave;
        }
        #endregion

        #region Methods

        void ctrl_PaperTradingBuyAndSell_OrderType_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        void ctrl_PaperTradingBuyAndSell_OrderType_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            rectFocused_ = Rectangle.Empty;
            Refresh();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Cleared first, so moving over no area, or onto the hidden Take Profit area on the
            // buy side, removes the highlight.
            rectFocused_ = Rectangle.Empty;

            if (rectMarket.Contains(e.Location))
                rectFocused_ = rectMarket;
            else if (rectLimit.Contains(e.Location))
                rectFocused_ = rectLimit;
            else if (OrderSide != PaperTradingOrderSide.BUY
                && rectStop.Contains(e.Location))
                rectFocused_ = rectStop;

            Refresh();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Clicking clears the hover, so afterwards only the selected type keeps the full
            // color.
            rectFocused_ = Rectangle.Empty;

            if (rectMarket.Contains(e.Location))
            {
                if (OrderType != PaperTradingOrderType.MarketOrder)
                {
                    OrderType = PaperTradingOrderType.MarketOrder;
                    // Forwards the mouse event's own sender and arguments to subscribers.
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }
            else if (rectLimit.Contains(e.Location))
            {
                if (OrderType != PaperTradingOrderType.LIMIT)
                {
                    OrderType = PaperTradingOrderType.LIMIT;
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }
            else if (OrderSide != PaperTradingOrderSide.BUY
                && rectStop.Contains(e.Location))
            {
                if (OrderType != PaperTradingOrderType.TakeProfit)
                {
                    OrderType = PaperTradingOrderType.TakeProfit;
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }

            // Repaints even when the click hits no area, so the cleared hover is shown.
            Refresh();
        }

        private void ctrl_PaperTradingBuyAndSell_OrderType_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The labels are translated again on every paint; the numeric argument differs for
                // each label.
                var marketOrderTypeTitle = TcTextTranslation.ArabizingFormText("Market", 0);
                
                var limitOrderTypeText = TcTextTranslation.ArabizingFormText("Limit", 1);
                
                var stopOrderTypeText = TcTextTranslation.ArabizingFormText("Take Profit", 2);
                // buy orders have no take profit option
                rectMarket = new Rectangle(0, 0, ((OrderSide == PaperTradingOrderSide.BUY) ? (Width / 2) : (Width / 3)), Height);
                // Worked example: on the sell side, Width 301 gives Market 0–100, Limit 100–200
                // and Take Profit 200–301 (width 101), so any rounding remainder goes to the last
                // column. On the buy side, Width 301 gives Market 0–150 and Limit 150–301.
                rectLimit = new Rectangle(rectMarket.Right, rectMarket.Top, ((OrderSide == PaperTradingOrderSide.BUY) ? (Width - rectMarket.Width) : rectMarket.Width), rectMarket.Height);
                rectStop = (OrderSide == PaperTradingOrderSide.BUY) ? Rectangle.Empty : new Rectangle(rectLimit.Right, rectMarket.Top, (Width - rectMarket.Width - rectLimit.Width), rectMarket.Height);
                // inverse the rect
                if (GlobalFlags.IsArabic)
                {
                    // In Arabic the outer columns trade places so that Market sits on the right.
                    // On the sell side Market and Take Profit swap and Limit stays in the middle;
                    // on the buy side Market and Limit swap.
                    var tmpRect = rectMarket;
                    if (OrderSide != PaperTradingOrderSide.BUY)
                    {
                        rectMarket = rectStop;
                        rectStop = tmpRect;
                    }
                    else
                    {
                        rectMarket = rectLimit;
                        rectLimit = tmpRect;
                    }
                }

                Color colorLimit, colorMarket, colorStop;
                // Each label gets the full color when its type is selected or its area is hovered,
                // and the disabled color otherwise.
                if (orderType_ != PaperTradingOrderType.MarketOrder
                    && (rectFocused_.IsEmpty || rectFocused_ != rectMarket))
                    colorMarket = ForeColorDisabled;
                else
                    colorMarket = ForeColor;

                if (orderType_ != PaperTradingOrderType.LIMIT
                    && (rectFocused_.IsEmpty || rectFocused_ != rectLimit))
                    colorLimit = ForeColorDisabled;
                else
                    colorLimit = ForeColor;

                if (orderType_ != PaperTradingOrderType.TakeProfit
                    && (rectFocused_.IsEmpty || rectFocused_ != rectStop))
                    colorStop = ForeColorDisabled;
                else
                    colorStop = ForeColor;

                // Text is centered across each column and aligned to the column's top.
                var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);

                using (var br = new SolidBrush(colorMarket))
                    TextUtils.DrawString(e.Graphics, marketOrderTypeTitle, CurrentTheme.SmallBoldFont.NonResizableFont, br, rectMarket, sf, false);
                using (var br = new SolidBrush(colorLimit))
                    TextUtils.DrawString(e.Graphics, limitOrderTypeText, CurrentTheme.SmallBoldFont.NonResizableFont, br, rectLimit, sf, false);
                if (OrderSide != PaperTradingOrderSide.BUY)
                {
                    using (var br = new SolidBrush(colorStop))
                        TextUtils.DrawString(e.Graphics, stopOrderTypeText, CurrentTheme.SmallBoldFont.NonResizableFont, br, rectStop, sf, false);
                }
                // lt and l are the left edge and width of the underline under the selected type.
                // For any other type value both stay 0, giving a zero-width bar.
                float l = 0, lt = 0;
                switch (OrderType)
                {
                    case PaperTradingOrderType.MarketOrder:
                        lt =  rectMarket.X;
                        l = rectMarket.Width;
                        break;
                    case PaperTradingOrderType.LIMIT:
                        lt = rectLimit.X;
                        l = rectLimit.Width;
                        break;
                    case PaperTradingOrderType.TakeProfit:
                        lt = rectStop.X;
                        l = rectStop.Width;
                        break;
                }

                // With Height 32, the 2-pixel bar covers rows 29 and 30, just above the separator
                // on row 31.
                var rectF = new RectangleF((lt)
                    , (Height - (2) - 1)
                    , l
                    , (2));
                using (var br = new SolidBrush(ForeColor))
                    e.Graphics.FillRectangle(br, rectF);

                // A thin separator runs across the full width along the bottom edge.
                using (var p = new Pen(ForeColorDisabled))
                    e.Graphics.DrawLine(p, 0, (Height - 1), Width, (Height - 1));
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed, so a failure leaves the control partly
                // drawn rather than throwing out of the paint event.
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

    }
}
