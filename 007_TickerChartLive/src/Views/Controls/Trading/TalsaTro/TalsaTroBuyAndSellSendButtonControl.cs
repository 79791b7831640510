/*
 * Draws a rounded buy-or-sell order button whose fill and border colors follow the order side and
 * the hover and focus state, and whose caption combines the side, quantity, company name and
 * price. The property setters and mouse handlers change state and then call Refresh, which
 * repaints through the Paint handler. That handler picks the colors, fills and outlines a rounded
 * path, builds the caption from format strings fetched by key, and draws it on one line or splits
 * it into two stacked halves when it is too wide. Theme fonts and colors are copied into fields
 * once, when the instance is created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.TalsaTro
{
    public class TalsaTroBuyAndSellSendButtonControl : CustomPanel
    {
        #region Fields

        /// <summary>
        /// These field initializers read CurrentTheme only when the instance is constructed, so a
        /// later theme change does not reach an existing button.
        /// </summary>
        private Font _font = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
        private Font _quantityFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;

        private Color _foreColor = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_ForeColor;

        private Color _buyBackColor =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_BackColor;

        private Color _buyBackColorHover =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_HoverBackColor;

        private Color _buyBorderColor =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_BorderColor;

        private Color _buyBorderColorHover =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_HoverBorderColor;

        private Color _sellBackColor =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_BackColor;

        private Color _sellBackColorHover =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_HoverBackColor;

        private Color _sellBorderColor =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_BorderColor;

        private Color _sellBorderColorHover =
            ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_HoverBorderColor;
        /// <summary>
        /// Painting uses the sell colors for any side other than BUY, but the caption has text only
        /// for SELL and BUY, so any other value leaves the operation name empty.
        /// </summary>
        private TalsaTroOrderSide _orderSide = TalsaTroOrderSide.BUY;
        private string _symbol = string.Empty;
        private string _price = string.Empty;
        /// <summary>
        /// Quantities at or above int.MaxValue are shown as the literal "conditional" instead of a
        /// number.
        /// </summary>
        private decimal _quantity;

        private bool _withNoConfirmation;

        /// <summary>
        /// Set on the first mouse move and cleared on leave; it selects the hover fill and the
        /// hover border.
        /// </summary>
        private bool _mouseOver;

        private IContainer components;

        #endregion Fields

        /// <summary>
        /// Each setter here and below calls Refresh, so assigning several properties in a row
        /// repaints once per assignment.
        /// </summary>
        public TalsaTroOrderSide OrderSide
        {
            get
            {
                return this._orderSide;
            }

            set
            {
                this._orderSide = value;
                this.Refresh();
            }
        }

        public string Symbol
        {
            get
            {
                return this._symbol;
            }

            set
            {
                this._symbol = value;
                this.Refresh();
            }
        }

        public string Price
        {
            get
            {
                return this._price;
            }

            set
            {
                this._price = value;
                this.Refresh();
            }
        }

        public decimal Quantity
        {
            get
            {
                return this._quantity;
            }

            set
            {
                this._quantity = value;
                this.Refresh();
            }
        }

        public bool WithNoConfirmation
        {
            get
            {
                return this._withNoConfirmation;
            }

            set
            {
                this._withNoConfirmation = value;
                this.Refresh();
            }
        }

        public TalsaTroBuyAndSellSendButtonControl()
        {
            ContentContainer.AutoScroll = false;

            this.InitializeComponent();

            // Painting is hooked on the control itself, while hover and cursor tracking listen on
            // ContentContainer, so mouse state follows that inner container.
            Paint += this.pnlSend_OnPaint;
            ContentContainer.MouseMove += this.OnMouseMove;
            ContentContainer.MouseLeave += this.OnMouseLeave;
            ContentContainer.MouseEnter += this.TalsaTroBuyAndSellSendButtonControl_MouseEnter;
        }

        private void TalsaTroBuyAndSellSendButtonControl_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // Only the first move after entering changes state, which avoids a repaint on every
            // mouse move.
            if (this._mouseOver)
            {
                return;
            }

            this._mouseOver = true;
            this.Refresh();
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            // Leaving restores the default cursor and clears hover, so the next move repaints with
            // the hover colors again.
            this.Cursor = Cursors.Default;

            this._mouseOver = false;
            this.Refresh();
        }

        private void pnlSend_OnPaint(object sender, PaintEventArgs e)
        {
            var initialSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                Color buttonBackColor;

                // Focus alone gives the hover fill, but the border below checks only _mouseOver,
                // so a focused button that is not hovered gets the hover fill with the normal
                // border.
                if (this.Focused || this._mouseOver)
                {
                    buttonBackColor = this._orderSide != TalsaTroOrderSide.BUY
                        ? this._sellBackColorHover
                        : this._buyBackColorHover;
                }
                else
                {
                    buttonBackColor = this._orderSide != TalsaTroOrderSide.BUY
                        ? this._sellBackColor
                        : this._buyBackColor;
                }

                Color buttonBorderColor;
                if (!this._mouseOver)
                {
                    buttonBorderColor = this._orderSide != TalsaTroOrderSide.BUY
                        ? this._sellBorderColor
                        : this._buyBorderColor;
                }
                else
                {
                    buttonBorderColor = this._orderSide != TalsaTroOrderSide.BUY
                        ? this._sellBorderColorHover
                        : this._buyBorderColorHover;
                }

                // The smoothing mode is changed here and restored in the finally block, so the
                // Graphics object keeps its original mode after this handler.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                //fill
                using (var graphicsPath = global::Common.DrawingUtils.RoundedRectangle(ClientRectangle, 3))
                using (var brush = new SolidBrush(buttonBackColor))
                {
                    e.Graphics.FillPath(brush, graphicsPath);
                }

                //border
                using (var graphicsPath = global::Common.DrawingUtils.RoundedRectangle(new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3))
                using (var pen = new Pen(buttonBorderColor))
                {
                    e.Graphics.DrawPath(pen, graphicsPath);
                }

                //text
                var rectangle = ClientRectangle;
                // This shrinks the text area by 3 pixels on each side, so the default 350 by 50
                // client gives a 344 by 44 box at (3, 3).
                rectangle.Inflate(-3, -3);

                var operationName = string.Empty;

                if (this._orderSide == TalsaTroOrderSide.SELL)
                {
                    operationName = this.WithNoConfirmation
                        ? "WEB_TRADING_SELLNOCONFIRMATION".ArabizingFormText(UITranslationType.NameText)
                        : "WEB_TRADING_SELL".ArabizingFormText(UITranslationType.NameText);
                }

                if (this._orderSide == TalsaTroOrderSide.BUY)
                {
                    operationName = this.WithNoConfirmation
                        ? "WEB_TRADING_BUYNOCONFIRMATION".ArabizingFormText(UITranslationType.NameText)
                        : "WEB_TRADING_BUY".ArabizingFormText(UITranslationType.NameText);
                }

                // The company name is looked up from the symbol on every paint.
                var companyName = MarketsInfoService.Instance.GetCompanyName(this._symbol);

                var quantity = "conditional";
                // The int cast drops any fraction, so 12.7 is shown as 12 formatted with "000".
                if (this.Quantity < int.MaxValue)
                {
                    quantity = ConversionUtils.ToString((int)this.Quantity, "000");
                }

                // The format string comes from its key through ArabizingFormText and takes the
                // operation name, quantity, company name and price in that order.
                var textToDraw = string.Format(
                    "WEB_TRADING_ORDERINFO".ArabizingFormText(UITranslationType.NameText),
                    operationName, quantity, companyName, this.Price);

                var sizeF = TextUtils.MeasureString(e.Graphics, textToDraw, this._font);
                // The measured width is rounded up before it is compared with the inner text width
                // to decide whether the caption needs two lines.
                int sizeF_Width = (int)Math.Ceiling(sizeF.Width);

                // NoWrap is always set, so the width test above decides the split rather than
                // automatic wrapping; right-to-left direction is added only when
                // GlobalFlags.IsArabic is set.
                var stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Center,
                    StringAlignment.Center, StringAlignment.Center,
                    GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                if (sizeF_Width > rectangle.Width)
                {
                    // In the split case, the first line carries the operation and quantity and the
                    // second carries the company and price, each from its own format key.
                    var line1 = string.Format("WEB_TRADING_ORDERINFOLINE1".ArabizingFormText(UITranslationType.NameText),
                        operationName, quantity);

                    var line2 = string.Format("WEB_TRADING_ORDERINFOLINE2".ArabizingFormText(UITranslationType.NameText),
                        companyName, this.Price);

                    // Each half uses integer division, so an odd height loses a pixel: 45 gives
                    // two 22-pixel rows, with the second starting 22 pixels below the first.
                    var rectangle1 = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height / 2);
                    var rectangle2 = new Rectangle(rectangle.X, rectangle.Y + rectangle1.Height, rectangle.Width,
                        rectangle.Height / 2);

                    using (var brush = new SolidBrush(this._foreColor))
                    {
                        TextUtils.DrawString(e.Graphics, line1, this._font, brush, rectangle1, stringFormat, false);
                    }

                    using (var brush = new SolidBrush(this._foreColor))
                    {
                        TextUtils.DrawString(e.Graphics, line2, this._font, brush, rectangle2, stringFormat, false);
                    }
                }
                else
                {
                    using (var brush = new SolidBrush(this._foreColor))
                    {
                        TextUtils.DrawString(e.Graphics, textToDraw, this._font, brush, rectangle, stringFormat, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while painting is logged and not rethrown, so it does not escape
                // the Paint event; whatever was drawn before the failure stays on screen.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // This runs on both success and failure, so the caller's smoothing mode comes back
                // even after a logged exception.
                e.Graphics.SmoothingMode = initialSmoothingMode;
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Only the components container is disposed here; fonts and colors copied from the theme
        /// are not disposed by this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion IDisposable Support

        /// <summary>
        /// This gives the button a default size of 350 by 50 and creates the container that Dispose
        /// releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();

            this.Size = new Size(350, 50);
        }
    }
}
