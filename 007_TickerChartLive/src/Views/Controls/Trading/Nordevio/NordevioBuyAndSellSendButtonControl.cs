/*
 * Acts as the send button for a buy or sell order. It paints a rounded panel whose fill and border
 * colors depend on the order type, focus and mouse hover, then writes a confirmation sentence
 * built from the order label, quantity, company name and price. Fonts and colors are copied from
 * the current theme into fields once, in the constructor. Each public property setter stores its
 * value and calls Refresh, so the text repaints at once. Mouse events on the content container
 * drive a hover flag that the paint handler reads.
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

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    public class NordevioBuyAndSellSendButtonControl : CustomPanel
    {
        /// <summary>
        /// Both fonts come from the theme's NonResizableFont, and the paint handler uses only the
        /// bold one, both for measuring and for drawing the text.
        /// </summary>
        private Font _normalBoldFont;
        private Font _largeNumberFont;
        private Color _foreColor;
        /// <summary>
        /// Buy and sell each have a normal and a hover pair of fill and border colors; the paint
        /// handler picks one pair by order type and state.
        /// </summary>
        private Color _buy_backColor;
        private Color _buy_hoverBackColor;
        private Color _buy_borderColor;
        private Color _buy_hoverBorderColor;
        private Color _sell_backColor;
        private Color _sell_hoverBackColor;
        private Color _sell_borderColor;
        private Color _sell_hoverBorderColor;

        /// <summary>
        /// Any value other than Buy picks the sell colors, but only Buy and Sell get an order
        /// label.
        /// </summary>
        private NordevioOrderType _orderType;
        private string _symbol;
        private string _price;
        /// <summary>
        /// Only the whole-number part is shown, and values of int.MaxValue or more are shown as
        /// "All".
        /// </summary>
        private decimal _quantity;
        private bool _withNoConfirmation;

        /// <summary>
        /// Set by the first mouse move over the content container and cleared when the mouse leaves
        /// it.
        /// </summary>
        private bool _isMouseHover;

        private IContainer components;

        /// <summary>
        /// This setter and the four that follow store the value and repaint at once; none checks
        /// whether the value changed.
        /// </summary>
        public NordevioOrderType OrderType
        {
            get { return _orderType; }
            set
            {
                _orderType = value;
                Refresh();
            }
        }

        public string Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                Refresh();
            }
        }

        public string Price
        {
            get { return _price; }
            set
            {
                _price = value;
                Refresh();
            }
        }

        public decimal Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                Refresh();
            }
        }

        public bool WithNoConfirmation
        {
            get { return _withNoConfirmation; }
            set
            {
                _withNoConfirmation = value;
                Refresh();
            }
        }

        public NordevioBuyAndSellSendButtonControl()
        {
            _normalBoldFont = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
            _largeNumberFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            _foreColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor;
            _buy_backColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BackColor;
            _buy_hoverBackColor =
                ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBackColor;
            _buy_borderColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BorderColor;
            _buy_hoverBorderColor =
                ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBorderColor;
            _sell_backColor =
                ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BackColor;
            _sell_hoverBackColor =
                ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBackColor;
            _sell_borderColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BorderColor;
            _sell_hoverBorderColor =
                ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBorderColor;
            // With these defaults the control paints as a buy button with empty symbol and price
            // until the properties are set.
            _orderType = NordevioOrderType.Buy;
            _symbol = string.Empty;
            _price = string.Empty;

            ContentContainer.AutoScroll = false;
            InitializeComponent();

            // Painting is handled on the control itself, while the hover events below come from
            // ContentContainer.
            Paint += pnlSend_OnPaint;

            ContentContainer.MouseMove += OnMouseMove;
            ContentContainer.MouseLeave += OnMouseLeave;
            ContentContainer.MouseEnter += ctrl_NordevioBuyAndSell_SendButton_MouseEnter;
        }

        private void ctrl_NordevioBuyAndSell_SendButton_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // Repaints only on the first move after entering, not on every mouse move.
            if (_isMouseHover) return;

            _isMouseHover = true;
            Refresh();
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            // Undoes the hand cursor set on MouseEnter.
            Cursor = Cursors.Default;
            _isMouseHover = false;
            Refresh();
        }

        private void pnlSend_OnPaint(object sender, PaintEventArgs e)
        {
            // Saved here and restored in finally, so anti-aliasing does not leak into later
            // painting even if drawing throws.
            System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                Color backGroundcolor;
                Color borderColor;


                // The fill uses hover colors when the control is focused or hovered, while the
                // border below uses them only on hover, so a focused button that is not hovered
                // gets a hover fill with a normal border.
                if (!Focused && !_isMouseHover)
                {
                    if (_orderType != NordevioOrderType.Buy)                    
                        backGroundcolor = _sell_backColor;                    
                    else
                        backGroundcolor = _buy_backColor;

                }
                else
                {
                    if (_orderType != NordevioOrderType.Buy)
                        backGroundcolor = _sell_hoverBackColor;
                    else
                        backGroundcolor = _buy_hoverBackColor;
                }
                


                if (!_isMouseHover)
                {
                    if (_orderType != NordevioOrderType.Buy)
                        borderColor = _sell_borderColor;
                    else
                        borderColor = _buy_borderColor;                   
                }
                else
                {
                    if (_orderType != NordevioOrderType.Buy)                    
                        borderColor = _sell_hoverBorderColor;
                    else
                        borderColor = _buy_hoverBorderColor;                    
                }
                
                
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                using (GraphicsPath backgound = DrawingUtils.RoundedRectangle(ClientRectangle, 3, 0))
                using (var backgroundBrush = new SolidBrush(backGroundcolor))
                    e.Graphics.FillPath(backgroundBrush, backgound);

                // One pixel is taken off the width and height so the right and bottom outline
                // stays inside the client area; a 350x50 control gets a 349x49 outline.
                using (GraphicsPath border = DrawingUtils.RoundedRectangle(new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3, 0))
                using (var borderPen = new Pen(borderColor))
                    e.Graphics.DrawPath(borderPen, border);


                Rectangle contentRectangle = ClientRectangle;
                // Leaves 3 pixels of padding on each side: a 350x50 client becomes a 344x44 box at
                // (3,3).
                contentRectangle.Inflate(-3, -3);
                
                // Stays empty if the order type is neither Buy nor Sell.
                string orderLabel = "";
                if (_orderType == NordevioOrderType.Buy)
                {
                    if (!WithNoConfirmation)
                        orderLabel = Properties.Resources.acceptOrder.ArabizingFormText(14);
                    else
                        orderLabel = Properties.Resources.placeOrderNoConfirmation.ArabizingFormText(50);
                }
                if (_orderType == NordevioOrderType.Sell)
                {
                    if (!WithNoConfirmation)
                        orderLabel = Properties.Resources.acceptSell.ArabizingFormText(13);
                    else
                        orderLabel = Properties.Resources.sellOrderNoConfirmation.ArabizingFormText(49);
                }

                var companyName = MarketsInfoService.Instance.GetCompanyName(_symbol);

                var quantityString = "All";

                // The cast truncates, so 12.7 shows as "12"; an int.MaxValue quantity falls
                // through to "All".
                if (Quantity < int.MaxValue)
                    quantityString = ((int)Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture);

                // The resource format receives, in order, the label, quantity, company name and
                // price.
                var text = string.Format(Properties.Resources.orderConfirmation.ArabizingFormText(70),
                    orderLabel,
                    quantityString,
                    companyName,
                    _price);

                
                // Rounded up so a fractional overshoot still counts as too wide in the check
                // below.
                var textWidth = (int)Math.Ceiling(TextUtils.MeasureString(e.Graphics, text, _normalBoldFont).Width);

                // NoWrap keeps each piece of text on one line; right-to-left direction is added
                // only when GlobalFlags.IsArabic is set.
                var tringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Wrap, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                // When the full sentence does not fit, it is split into two resource formats drawn
                // in the top and bottom halves; with a 44-pixel-high box, each half is 22 pixels
                // high, at y 3 and 25.
                if (textWidth > contentRectangle.Width)
                {
                    var part1 = string.Format(Properties.Resources.orderConfirmation1.ArabizingFormText(71), orderLabel, quantityString);
                    var part2 = string.Format(Properties.Resources.orderConfirmation2.ArabizingFormText(72), companyName, _price);
                    var part1Rectangle = new Rectangle(contentRectangle.X, contentRectangle.Y, contentRectangle.Width, contentRectangle.Height/2);
                    var part2Rectangle = new Rectangle(contentRectangle.X, contentRectangle.Y + part1Rectangle.Height, contentRectangle.Width, contentRectangle.Height/2);

                    using (var foreBrush = new SolidBrush(_foreColor))
                        TextUtils.DrawString(e.Graphics, part1, _normalBoldFont, foreBrush, part1Rectangle, tringFormat, false);
                    using (var foreBrush = new SolidBrush(_foreColor))
                        TextUtils.DrawString(e.Graphics, part2, _normalBoldFont, foreBrush, part2Rectangle, tringFormat, false);
                }
                else
                {
                    using (var foreBrush = new SolidBrush(_foreColor))
                        TextUtils.DrawString(e.Graphics, text, _normalBoldFont, foreBrush, contentRectangle, tringFormat, false);
                }                
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed paint leaves whatever was drawn
                // before the error.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        /// <summary>
        /// Disposes the container made in InitializeComponent before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default size of 350x50 and creates the component container that Dispose
        /// releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Size = new Size(350, 50);
        }
    }
}
