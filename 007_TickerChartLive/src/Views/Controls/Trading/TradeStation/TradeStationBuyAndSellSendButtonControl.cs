/*
 * Draws a custom panel as a send button for a trade order, captioned with action, quantity, symbol
 * and price. Fonts and colours are read from the current theme once, in the constructor. Setting
 * OrderInfo or WithNoConfirmation, or the mouse entering hover or leaving, calls Refresh, which
 * runs the paint handler. That handler picks buy or sell colours from the trade action and the
 * hover and focus state, builds the caption, and draws it on one line or two depending on its
 * measured width. GetPriceText supplies the order-type wording for the price, and any paint
 * exception is logged rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive_Properties;
using ObtaRia;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    /// <summary>
    /// Button-like panel with no click handling of its own; it only paints the order it is given
    /// and reacts to hover.
    /// </summary>
    public class TradeStationBuyAndSellSendButtonControl : CustomPanel
    {
        private Font ImportantFont;

        private Font NumberFont;

        /// <summary>
        /// Text colour for every caption brush, for both buy and sell.
        /// </summary>
        private Color _NormalColor;

        /// <summary>
        /// The buy colours apply when the action is BuyToOpen or BuyToCover; every other action
        /// uses the sell set.
        /// </summary>
        private Color _BackColorBuy;

        private Color _HoverBackColorBuy;

        private Color _BorderColorBuy;

        private Color _HoverBorderColorBuy;

        private Color _BackColorSell;

        private Color _HoverBackColorSell;

        private Color _BorderColorSell;

        private Color _HoverBorderColorSell;

        /// <summary>
        /// Holds the order that is painted; the constructor gives it a default instance before the
        /// first paint.
        /// </summary>
        private TradeStationOrderInfo _OrderInfo;

        private bool _WithNoConfirmation;

        /// <summary>
        /// Write-only: replaces the order and repaints at once through Refresh.
        /// </summary>
        public TradeStationOrderInfo OrderInfo
        {
            set
            {
                this._OrderInfo = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// When true, the paint handler appends the translated "No Confirm" text to the action.
        /// </summary>
        public bool WithNoConfirmation
        {
            get
            {
                return this._WithNoConfirmation;
            }
            set
            {
                this._WithNoConfirmation = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Set on the first mouse move and cleared on leave, so hover colours switch only on those
        /// transitions.
        /// </summary>
        private bool _IsMouseHovering;

        private IContainer components;

        public TradeStationBuyAndSellSendButtonControl()
        {
            // Theme values are read only here, so this instance does not pick up later theme
            // changes by itself.
            this.ImportantFont = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
            this.NumberFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            this._NormalColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_ForeColor;
            this._BackColorBuy = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_BackColor;
            this._HoverBackColorBuy = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_HoverBackColor;
            this._BorderColorBuy = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_BorderColor;
            this._HoverBorderColorBuy = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_HoverBorderColor;
            this._BackColorSell = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_BackColor;
            this._HoverBackColorSell = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_HoverBackColor;
            this._BorderColorSell = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_BorderColor;
            this._HoverBorderColorSell = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_HoverBorderColor;

            this.ContentContainer.AutoScroll = false;
            this.InitializeComponent();
            this._OrderInfo = new TradeStationOrderInfo();
            // Painting is hooked on the panel itself, while the mouse events below come from
            // ContentContainer.
            this.Paint += this.pnlSend_OnPaint;
            this.ContentContainer.MouseMove += OnMouseMove;
            this.ContentContainer.MouseLeave += OnMouseLeave;
            this.ContentContainer.MouseEnter += ctrl_TradeStationBuyAndSell_SendButton_MouseEnter;
        }

        private void ctrl_TradeStationBuyAndSell_SendButton_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Returns early once hovering is set, so moving the mouse inside the control does not
        /// repaint on every move.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            if (this._IsMouseHovering)
            {
                return;
            }
            this._IsMouseHovering = true;
            this.Refresh();
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            Cursor = Cursors.Default;
            this._IsMouseHovering = false;
            this.Refresh();
        }

        private void pnlSend_OnPaint(object sender, PaintEventArgs e)
        {
            // The smoothing mode is saved so the finally block can restore it on the shared
            // Graphics, even after an exception.
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;

            try
            {
                Color backColor;
                // Focus or hover selects the hover back colour, but the border below reacts only
                // to hover; for example, a focused buy button with no hover gets HoverBackColorBuy
                // with BorderColorBuy.
                if (!Focused && !_IsMouseHovering)
                {
                    if (this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToOpen || this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
                    {
                        backColor = this._BackColorBuy;
                    }
                    else
                    {
                        backColor = this._BackColorSell;
                    }
                }
                else
                {
                    if (this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToOpen || this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
                    {
                        backColor = this._HoverBackColorBuy;
                    }
                    else
                    {
                        backColor = this._HoverBackColorSell;
                    }
                }
                Color borderColor;
                if (!_IsMouseHovering)
                {
                    if (this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToOpen || this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
                    {
                        borderColor = this._BorderColorBuy;
                    }
                    else
                    {
                        borderColor = this._BorderColorSell;
                    }
                }
                else
                {
                    if (this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToOpen || this._OrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
                    {
                        borderColor = this._HoverBorderColorBuy;
                    }
                    else
                    {
                        borderColor = this._HoverBorderColorSell;
                    }
                }
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // The fill covers the full client area, while the border path is one pixel smaller
                // in width and height so its right and bottom edges stay inside the control; both
                // use corner radius 3.
                using (GraphicsPath path = DrawingUtils.RoundedRectangle(this.ClientRectangle, 3, 0))
                {
                    using (SolidBrush brush = new SolidBrush(backColor))
                    {
                        e.Graphics.FillPath(brush, path);
                    }
                }
                using (GraphicsPath path = DrawingUtils.RoundedRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1), 3, 0))
                {
                    using (Pen pen = new Pen(borderColor))
                    {
                        e.Graphics.DrawPath(pen, path);
                    }
                }
                // Text area inset by 3 pixels per side; the default 350x50 size gives 344x44
                // starting at (3,3).
                Rectangle innterRect = this.ClientRectangle;
                innterRect.Inflate(-3, -3);
                string action = TradeStationService.TranslateOrderAction(this._OrderInfo.TradeAction);

                if (this._WithNoConfirmation)
                {
                    action = string.Format(TcTextTranslation.ArabizingFormText("{0} No Confirm", 27), action);
                }

                string symbol = this._OrderInfo.Symbol;
                // Shows "--" unless the quantity is below int.MaxValue; otherwise the quantity is
                // formatted with digit grouping.
                string qty = "--";
                if (this._OrderInfo.Quantity < int.MaxValue)
                {
                    qty = ConversionUtils.ToString(this._OrderInfo.Quantity, "#,#");
                }
                // The price defaults to the limit price. Stop orders use the stop price, the
                // trailing amount or the trailing percent according to the trailing type, and an
                // unlisted type keeps the limit price. Stop-limit orders show the stop price here,
                // and GetPriceText adds the limit.
                double price = this._OrderInfo.LimitPrice;
                if (this._OrderInfo.OrderType == TradeStationOrderType.Order_Stop)
                {
                    switch (this._OrderInfo.TrailingStopType)
                    {
                        case TradeStationTrailingStop.ConstantValuewithNoTrailing:
                            price = this._OrderInfo.StopPrice;
                            break;
                        case TradeStationTrailingStop.TrailingAmount:
                            price = this._OrderInfo.TrailingStopAmount;
                            break;
                        case TradeStationTrailingStop.TrailingPercent:
                            price = this._OrderInfo.TrailingStopPercent;
                            break;
                    }
                }
                if (this._OrderInfo.OrderType == TradeStationOrderType.Order_StopLimit)
                {
                    price = this._OrderInfo.StopPrice;
                }
                // The price is formatted for the market of FullSymbol and then wrapped by
                // GetPriceText, which for market orders discards the number and returns "Market".
                string cp = this.GetPriceText(FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this._OrderInfo.FullSymbol, price, "###,###,###,###,##0.0#####"));

                // The caption has the form action, two spaces, quantity, symbol, "at", price text;
                // its measured width decides the layout below.
                string txt = string.Format(TcTextTranslation.ArabizingFormText("{0}  {1} {2} at {3}", 112), action, qty, symbol, cp);
                SizeF size = TextUtils.MeasureString(e.Graphics, txt, this.ImportantFont);
                int width = (int) Math.Ceiling(size.Width);
                // Centred both ways without clipping, and right-to-left when the Arabic flag is
                // set.
                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Center,
                    StringAlignment.Center, StringAlignment.Center,
                    GlobalFlags.IsArabic ? StringFormatFlags.NoClip | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoClip);

                // If the one-line caption is wider than the inner area, it is split into action
                // with quantity on the top half and symbol with price on the bottom half. For
                // example, a caption measuring 380 against a width of 344 is split into two rows
                // of 22 pixels each.
                if (width > innterRect.Width)
                {
                    string strQty = string.Format(TcTextTranslation.ArabizingFormText("{0} {1}", 113), action, qty);
                    string strStock = string.Format(TcTextTranslation.ArabizingFormText("{0} at {1}", 114), symbol, cp);
                    Rectangle rr1 = new Rectangle(innterRect.X, innterRect.Y, innterRect.Width, innterRect.Height / 2);
                    // Both halves use integer division, so an odd inner height such as 45 yields
                    // two 22-pixel rows.
                    Rectangle rr2 = new Rectangle(innterRect.X, innterRect.Y + rr1.Height, innterRect.Width, innterRect.Height / 2);
                    using (SolidBrush brush = new SolidBrush(this._NormalColor))
                    {
                        TextUtils.DrawString(e.Graphics, strQty, this.ImportantFont, brush, rr1, format, false);
                    }
                    using (SolidBrush brush = new SolidBrush(this._NormalColor))
                    {
                        TextUtils.DrawString(e.Graphics, strStock, this.ImportantFont, brush, rr2, format, false);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(this._NormalColor))
                    {
                        TextUtils.DrawString(e.Graphics, txt, this.ImportantFont, brush, innterRect, format, false);
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors during painting are logged and swallowed, so a failing paint leaves
                // whatever was already drawn.
                ServerLogger.Instance.LogError(exception);
            }
            finally
            {
                e.Graphics.SmoothingMode = smoothingMode;
            }
        }

        /// <summary>
        /// Turns the already formatted price into order-type text: "Market" for market orders, the
        /// bare price for limit orders, a stop, trailing or percent form for stop orders, and a
        /// stop-plus-limit form for stop-limit orders; any other case returns the price unchanged.
        /// </summary>
        private string GetPriceText(string price)
        {
            switch (this._OrderInfo.OrderType)
            {
                case TradeStationOrderType.Order_Market:
                    return TcTextTranslation.ArabizingFormText("Market", 22);
                case TradeStationOrderType.Order_Limit:
                    return price;
                case TradeStationOrderType.Order_Stop:
                    switch (this._OrderInfo.TrailingStopType)
                    {
                        case TradeStationTrailingStop.ConstantValuewithNoTrailing:
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} Stop", 24), price);
                        case TradeStationTrailingStop.TrailingAmount:
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} Trailing", 25), price);
                        case TradeStationTrailingStop.TrailingPercent:
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} %", 26), price);
                        default:
                            return price;
                    }
                case TradeStationOrderType.Order_StopLimit:
                    // Here price holds the stop price chosen in the paint handler, and the limit
                    // price is formatted separately with the same market-aware pattern.
                    return string.Format(TcTextTranslation.ArabizingFormText("{0} Stop, {1} Limit", 23), price,
                        FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this._OrderInfo.FullSymbol, this._OrderInfo.LimitPrice,
                            "###,###,###,###,##0.0#####"));
                default:
                    return price;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base panel release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs after the theme values are read and before the default order is created; it sets
        /// the default 350x50 size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Size = new Size(350, 50);
        }
    }
}
