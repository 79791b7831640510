/*
 * Draws a clickable send-order button entirely in its own paint handler, colored for buy or sell
 * and captioned with the order side, quantity, company name and price. Fonts and colors are read
 * from the current theme once, in the constructor. Every property setter and every hover change
 * calls Refresh, so the caption and colors are rebuilt on each repaint. Mouse events come from the
 * base panel's ContentContainer, while painting and the cursor belong to this control. When the
 * one-line caption is wider than the padded area, the paint splits it into two stacked lines.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Properties = TickerChartLive_Properties.Properties;
using TickerChartLive_Properties;
using TickerChartLive.Services.Markets;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public class CYVIVELBuyAndSellSendButtonControl : FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel
    {
        #region fields

        /// <summary>
        /// Theme fonts and colors are copied once in the constructor, and nothing in this class
        /// reads the theme again.
        /// </summary>
        private Font _mNormalBoldFont;
        private Font _mLargeFont;
        private Color _mForeColor;
        private Color _mBackColorBuy;
        private Color _mBackColorBuyHover;
        private Color _mBorderColorBuy;
        private Color _mBorderColorBuyHover;
        private Color _mBackColorSell;
        private Color _mBackColorSellHover;
        private Color _mBorderColorSell;
        private Color _mBorderColorSellHover;

        /// <summary>
        /// Painting treats any value other than Buy with the sell colors, but gives a caption side
        /// only to Buy or Sell.
        /// </summary>
        private CYVIVELOrderSign _mOrderSignType;
        private string _mSymbol;
        private string _mPrice;
        private decimal _mQuantity;
        private bool _mWithNoConfirmation;
        /// <summary>
        /// Set by the first mouse move and cleared on leave, so hover repaints happen once per
        /// entry rather than on every move.
        /// </summary>
        private bool _mIsMouseOver;
        private System.ComponentModel.IContainer components;

        #endregion

        #region properties

        public CYVIVELOrderSign OrderSignType
        {
            get
            {
                return _mOrderSignType;
            }
            set
            {
                // Refresh repaints at once, so the caption always reflects the latest value;
                // setting several properties repaints several times.
                _mOrderSignType = value;
                Refresh();
            }
        }

        public string Symbol
        {
            get
            {
                return _mSymbol;
            }
            set
            {
                _mSymbol = value;
                Refresh();
            }
        }

        public string Price
        {
            get
            {
                return _mPrice;
            }
            set
            {
                _mPrice = value;
                Refresh();
            }
        }

        public decimal Quantity
        {
            get
            {
                return _mQuantity;
            }
            set
            {
                _mQuantity = value;
                Refresh();
            }
        }

        public bool WithNoConfirmation
        {
            get
            {
                return _mWithNoConfirmation;
            }
            set
            {
                _mWithNoConfirmation = value;
                Refresh();
            }
        }

        #endregion

        public CYVIVELBuyAndSellSendButtonControl()
        {
            this._mNormalBoldFont = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
            this._mLargeFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;

            this._mForeColor = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;
            this._mBackColorBuy = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BackColor;
            this._mBackColorBuyHover = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBackColor;
            this._mBorderColorBuy = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BorderColor;
            this._mBorderColorBuyHover = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBorderColor;

            this._mBackColorSell = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BackColor;
            this._mBackColorSellHover = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBackColor;
            this._mBorderColorSell = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BorderColor;
            this._mBorderColorSellHover = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBorderColor;

            _mSymbol = string.Empty;
            _mPrice = string.Empty;
            // Scrollbars are turned off because the content is painted, not laid out as child
            // controls.
            ContentContainer.AutoScroll = false;

            // The theme values above must be set before any paint can run; the handlers are
            // attached after InitializeComponent has set the 350x50 default size.
            InitializeComponent();
            this.Paint += pnlSend_OnPaint;
            // Hover tracking listens on ContentContainer, while Paint is attached to the control
            // itself.
            ContentContainer.MouseMove += OnMouseMove;
            ContentContainer.MouseLeave += OnMouseLeave;
            ContentContainer.MouseEnter += CYVIVELBuyAndSellSendButtonControl_MouseEnter;
        }

        private void CYVIVELBuyAndSellSendButtonControl_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // Without this guard every mouse move would force a full synchronous repaint.
            if (_mIsMouseOver)
            {
                return;
            }

            _mIsMouseOver = true;
            Refresh();
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            Cursor = Cursors.Default;
            _mIsMouseOver = false;
            Refresh();
        }

        private void pnlSend_OnPaint(object sender, PaintEventArgs e)
        {
            SmoothingMode oldSmooting = e.Graphics.SmoothingMode;
            try
            {
                Color bgColor;
                // Focus alone gives the hover background but keeps the normal border; only
                // mouse-over switches both.
                if (Focused == false && _mIsMouseOver == false)
                    bgColor = _mOrderSignType != CYVIVELOrderSign.Buy ? _mBackColorSell : _mBackColorBuy;
                else
                    bgColor = _mOrderSignType != CYVIVELOrderSign.Buy ? _mBackColorSellHover : _mBackColorBuyHover;

                Color borderColor;
                if (_mIsMouseOver == false)
                    borderColor = _mOrderSignType != CYVIVELOrderSign.Buy ? _mBorderColorSell : _mBorderColorBuy;
                else
                    borderColor = _mOrderSignType != CYVIVELOrderSign.Buy ? _mBorderColorSellHover : _mBorderColorBuyHover;

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // The fill uses the full client area, with a corner radius of 3.
                using (GraphicsPath bgPath = DrawingUtils.RoundedRectangle(ClientRectangle, 3))
                    using (SolidBrush bgBrush = new SolidBrush(bgColor))
                        e.Graphics.FillPath(bgBrush, bgPath);

                // The outline path is one pixel smaller in each direction so the 1px pen's right
                // and bottom edges fall inside the client area and are not clipped.
                using (GraphicsPath borderPath = DrawingUtils.RoundedRectangle(new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3))
                    using (Pen borderPen = new Pen(borderColor))
                        e.Graphics.DrawPath(borderPen, borderPath);

                // Inflate(-3, -3) pads each side; for the default 350x50 size this gives a 344x44
                // text area starting at (3,3).
                Rectangle textRectangle = ClientRectangle;
                textRectangle.Inflate(-3, -3);

                // Stays empty when the sign is neither Buy nor Sell, so the caption then has no
                // side text.
                string orderSignString = "";
                if (_mOrderSignType == CYVIVELOrderSign.Buy)
                    orderSignString = !WithNoConfirmation ? TcTextTranslation.ArabizingFormText(NCBCSR.BuyOrder, 3) : TcTextTranslation.ArabizingFormText(NCBCSR.BuyOrder, 1);
                if (_mOrderSignType == CYVIVELOrderSign.Sell)
                    orderSignString = !WithNoConfirmation ? TcTextTranslation.ArabizingFormText(NCBCSR.SellOrder, 2) : TcTextTranslation.ArabizingFormText(NCBCSR.SellOrder, 0);

                string company = MarketsInfoService.Instance.GetCompanyName(_mSymbol);

                // A quantity at or above int.MaxValue shows as "N/A". Smaller values are cast to
                // int, which drops the fraction, so 1500.7 is formatted from 1500.
                string quantity = "N/A";
                if (_mQuantity < int.MaxValue)
                    quantity = ConversionUtils.ToString((int)_mQuantity, "N0");
                string text = string.Format(TcTextTranslation.ArabizingFormText(CommonSR.SendButtonText, 4), orderSignString, quantity, company, _mPrice);

                // The measured width of the full one-line caption decides between the single-line
                // and two-line layouts.
                SizeF textSize = TextUtils.MeasureString(e.Graphics, text, _mNormalBoldFont);
                int diameter = (int)Math.Ceiling(textSize.Width);

                StringFormatUtil.StringFormatType stringFormatType = StringFormatUtil.StringFormatType.NoWrap;
                StringAlignment stringAlignment = StringAlignment.Center;
                StringAlignment lineAlignment = StringAlignment.Center;
                // In Arabic mode the text is also drawn right to left; wrapping is off in both
                // modes, so the split below is the only line breaking.
                StringFormatFlags flags = GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap;
                StringFormat stringFormat = StringFormatUtil.GetStringFormat(stringFormatType, stringAlignment, lineAlignment, flags);

                // Two-line fallback. The padded area is halved: with a height of 44, the first
                // line is drawn from y=3 and the second from y=25, each 22 high. Order side and
                // quantity go on top; company and price go below.
                if (diameter > textRectangle.Width)
                {
                    string _mTextOrderType = string.Format(TcTextTranslation.ArabizingFormText(CommonSR.SendButtonText2, 5), orderSignString, quantity);
                    string _mTextInstrument = string.Format(TcTextTranslation.ArabizingFormText(CommonSR.SendButtonText3, 6), company, _mPrice);
                    Rectangle _mTextInstrumentRectangle = new Rectangle(textRectangle.X, textRectangle.Y, textRectangle.Width, textRectangle.Height / 2);
                    Rectangle _mTextOrderTypeRectangle = new Rectangle(textRectangle.X, textRectangle.Y + _mTextInstrumentRectangle.Height, textRectangle.Width, textRectangle.Height / 2);

                    using (SolidBrush brush = new SolidBrush(_mForeColor))
                        TextUtils.DrawString(e.Graphics, _mTextOrderType, _mNormalBoldFont, brush, _mTextInstrumentRectangle, stringFormat);
                    using (SolidBrush brush = new SolidBrush(_mForeColor))
                        TextUtils.DrawString(e.Graphics, _mTextInstrument, _mNormalBoldFont, brush, _mTextOrderTypeRectangle, stringFormat);
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(_mForeColor))
                        TextUtils.DrawString(e.Graphics, text, _mNormalBoldFont, brush, textRectangle, stringFormat);
                }
            }
            catch (Exception exception)
            {
                // Any failure while building or drawing the caption is logged instead of being
                // thrown out of the paint event.
                global::Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
            finally
            {
                // Restores the caller's smoothing mode so later drawing on the same Graphics is
                // not left anti-aliased.
                e.Graphics.SmoothingMode = oldSmooting;
            }
        }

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
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(350, 50);
        }
    }
}
