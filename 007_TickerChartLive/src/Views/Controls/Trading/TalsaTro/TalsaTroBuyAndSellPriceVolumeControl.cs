/*
 * Draws a buy/sell side picker as two rounded panels side by side. Each panel shows its translated
 * side name, and the full view also shows the ask price in the buy panel and the bid price in the
 * sell panel. OrderSide drives UpdateColors, which recolors both panels and asks for a repaint.
 * The mouse handlers reuse that setter to reset the colors before adding hover highlighting, and a
 * click that changes the side raises OrderTypeChanged. Paint rebuilds the panel rectangles every
 * time, mirrors them for right-to-left layout, and draws either the compact labels or the full
 * price view. The full view needs the data passed to UpdateData.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Controls.Trading.TalsaTro
{
    public class TalsaTroBuyAndSellPriceVolumeControl : UserControl
    {
        /// <summary>
        /// Raised only when a click switches the side. Setting OrderSide in code recolors the
        /// control without raising it.
        /// </summary>
        public event EventHandler OrderTypeChanged;

        /// <summary>
        /// Read on each paint to choose between the compact and full layouts. Setting it does not
        /// trigger a repaint on its own.
        /// </summary>
        public bool CompactView { get; set; }
        /// <summary>
        /// Every assignment reruns UpdateColors, even one with the current value. The mouse
        /// handlers rely on this to wipe hover colors.
        /// </summary>
        public TalsaTroOrderSide OrderSide
        {
            get => _orderSide;
            set
            {
                _orderSide = value;
                UpdateColors();
            }
        }

        private TalsaTroOrderSide _orderSide;

        /// <summary>
        /// Theme colors for both panels, read once at construction. UpdateColors and the hover code
        /// copy them into the four current-color fields.
        /// </summary>
        private Color selectedFontColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_SelectedFontColor;
        private Color buySelectedBackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_BuySelected_BackColor;
        private Color sellSelectedBackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_SellSelected_BackColor;
        private Color notSelectedFontColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_NotSelectedFontColor;
        private Color buyNotSelectedBackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
        private Color sellNotSelectedBackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_SellNotSelected_BackColor;

        /// <summary>
        /// The colors actually used by paint. UpdateColors sets them, and OnMouseMove may override
        /// the hovered panel's pair.
        /// </summary>
        private Color _fBuyPriceCaptionColor;
        private Color _fSellPriceCaptionColor;
        private Color _fBuyPriceBackground;
        private Color _fSellPriceBackground;

        /// <summary>
        /// The large bold font is used for the side names and the large number font for the prices.
        /// </summary>
        private Font _fLargeBigFont = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
        private Font _fLargeSmallFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;

        /// <summary>
        /// Latest data from UpdateData. While it is null the full view paints only the panel
        /// backgrounds.
        /// </summary>
        private TradingRealTimeData _realTimeData;
        /// <summary>
        /// Panel hit-test areas, rebuilt on every paint. Until the first paint they are empty, and
        /// all mouse handlers return early.
        /// </summary>
        private Rectangle _buyPriceArea;
        private Rectangle _sellPriceArea;

        private IContainer _pComponents;

        public TalsaTroBuyAndSellPriceVolumeControl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Runs after the field initializers, so UpdateColors has its theme colors and the
            // current colors are set before any paint.
            OrderSide = TalsaTroOrderSide.BUY;
            Paint += OnPaint;
            MouseClick += OnMouseClick;
            MouseMove += OnMouseMove;
            MouseEnter += ctrl_MouseEnter;
            MouseLeave += OnMouseLeave;
        }

        private void ctrl_MouseEnter(Object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The selected side gets the selected font color and its selected background. The other
        /// side gets the not-selected font color at alpha 150 and its not-selected background.
        /// </summary>
        private void UpdateColors()
        {
            if (OrderSide == TalsaTroOrderSide.BUY)
            {
                _fBuyPriceCaptionColor = selectedFontColor;
                _fBuyPriceBackground = buySelectedBackColor;
                _fSellPriceCaptionColor = Color.FromArgb(150, notSelectedFontColor);
                _fSellPriceBackground = sellNotSelectedBackColor;
            }
            else
            {
                _fBuyPriceCaptionColor = Color.FromArgb(150, notSelectedFontColor);
                _fBuyPriceBackground = buyNotSelectedBackColor;
                _fSellPriceCaptionColor = selectedFontColor;
                _fSellPriceBackground = sellSelectedBackColor;
            }
            // Invalidate only queues a repaint. Color changes made after this call but before the
            // paint message is handled still show on screen.
            Invalidate();
        }

        /// <summary>
        /// Reassigning the current side restores the selection colors, which removes any hover
        /// highlight.
        /// </summary>
        private void OnMouseLeave(Object sender, EventArgs eventArgs)
        {
            Cursor = Cursors.Default;
            if (_buyPriceArea.IsEmpty || _sellPriceArea.IsEmpty)
            {
                return;
            }
            OrderSide = OrderSide;
        }

        /// <summary>
        /// Hover only brightens a panel. It never dims the selected one.
        /// </summary>
        private void OnMouseMove(Object sender, MouseEventArgs e)
        {
            if (_buyPriceArea.IsEmpty || _sellPriceArea.IsEmpty)
            {
                return;
            }

            // Resets both panels to the selection colors first, so a highlight left on the other
            // panel is cleared. The override below then lands before the queued repaint runs.
            OrderSide = OrderSide;
            if (_buyPriceArea.Contains(e.X, e.Y))
            {
                _fBuyPriceCaptionColor = selectedFontColor;
                _fBuyPriceBackground = buySelectedBackColor;
            }
            else if (_sellPriceArea.Contains(e.X, e.Y))
            {
                _fSellPriceCaptionColor = selectedFontColor;
                _fSellPriceBackground = sellSelectedBackColor;
            }
        }

        /// <summary>
        /// A click inside a panel selects its side and raises OrderTypeChanged only if the side
        /// changed. Clicks outside both panels are ignored.
        /// </summary>
        private void OnMouseClick(Object sender, MouseEventArgs e)
        {
            if (_buyPriceArea.IsEmpty || _sellPriceArea.IsEmpty)
            {
                return;
            }

            if (_buyPriceArea.Contains(e.X, e.Y))
            {
                if (OrderSide != TalsaTroOrderSide.BUY)
                {
                    OrderSide = TalsaTroOrderSide.BUY;
                    OrderTypeChanged?.Invoke(sender, e);
                }
            }
            else if (_sellPriceArea.Contains(e.X, e.Y))
            {
                if (OrderSide != TalsaTroOrderSide.SELL)
                {
                    OrderSide = TalsaTroOrderSide.SELL;
                    OrderTypeChanged?.Invoke(sender, e);
                }
            }
        }

        /// <summary>
        /// Stores the new data and queues a repaint. Nothing is recomputed until paint runs.
        /// </summary>
        public void UpdateData(TradingRealTimeData realTimeData)
        {
            _realTimeData = realTimeData;
           Invalidate();
        }

        private void OnPaint(Object sender, PaintEventArgs e)
        {
            // The smoothing mode is saved so the finally block can restore it on every exit path,
            // including the early returns and exceptions below.
            SmoothingMode curSmoothingMode = e.Graphics.SmoothingMode;

            try
            {
                // The buy panel starts at X 1 and takes half the client width, and the sell panel
                // fills the rest. For example, with width 200 the buy panel is X 1, width 100, and
                // the sell panel is X 101, width 99.
                _buyPriceArea = new Rectangle(1, 0, ClientRectangle.Width / 2, Height);
                _sellPriceArea = new Rectangle(_buyPriceArea.Right, 0, ClientRectangle.Width - (_buyPriceArea.Width + 1), Height);

                // In right-to-left layout both panels are remapped by DrawingUtils.rtl against the
                // client rectangle. The hit-testing in the mouse handlers uses the remapped areas.
                if (global::Common.GlobalFlags.IsArabic)
                {
                    _sellPriceArea = DrawingUtils.rtl(global::Common.GlobalFlags.IsArabic, _sellPriceArea, ClientRectangle);
                    _buyPriceArea = DrawingUtils.rtl(global::Common.GlobalFlags.IsArabic, _buyPriceArea, ClientRectangle);
                }

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // The two panels get exactly opposite corner flags, and both sets flip with
                // IsArabic. This lets the rounding follow the panels when they swap sides.
                using (var outlinePath = DrawingUtils.RoundSpecificRectCorners(_buyPriceArea, 3, !global::Common.GlobalFlags.IsArabic, global::Common.GlobalFlags.IsArabic, !global::Common.GlobalFlags.IsArabic, global::Common.GlobalFlags.IsArabic))
                using (var backgroundBrush = new SolidBrush(_fBuyPriceBackground))
                {
                    e.Graphics.FillPath(backgroundBrush, outlinePath);
                }

                using (var outlinePath2 = DrawingUtils.RoundSpecificRectCorners(_sellPriceArea, 3, global::Common.GlobalFlags.IsArabic, !global::Common.GlobalFlags.IsArabic, global::Common.GlobalFlags.IsArabic, !global::Common.GlobalFlags.IsArabic))
                using (var backgroundBrush = new SolidBrush(_fSellPriceBackground))
                {
                    e.Graphics.FillPath(backgroundBrush, outlinePath2);
                }

                // Compact view shows only the side names, so it does not need the real-time data
                // and skips the null check below.
                if (CompactView)
                {
                    DrawDrawSellBuyInfoCompacted(e.Graphics);
                    return;
                }
                // Without data the backgrounds stay painted but no text is drawn.
                if (_realTimeData == null)
                {
                    return;
                }

                DrawSellBuyInfo(e.Graphics);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = curSmoothingMode;
            }
        }

        /// <summary>
        /// Centers each translated side name in its panel, using the caption colors chosen by
        /// UpdateColors or the hover code.
        /// </summary>
        private void DrawDrawSellBuyInfoCompacted(Graphics g)
        {
            string sellString = TalsaTroService.TranslateOrderSide( TalsaTroOrderSide.SELL).ToString(CultureInfo.InvariantCulture);
            string buyString = TalsaTroService.TranslateOrderSide( TalsaTroOrderSide.BUY).ToString(CultureInfo.InvariantCulture);

            var sellPriceArea = new Rectangle(_sellPriceArea.X, _sellPriceArea.Y, _sellPriceArea.Width, Height);
            var buyPriceArea = new Rectangle(_buyPriceArea.X, _buyPriceArea.Y, _buyPriceArea.Width, Height);

            // Right-to-left text direction is added for Arabic, and wrapping is always off.
            var format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Near, StringAlignment.Center, StringAlignment.Center, global::Common.GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

           
            using (var sellBrush = new SolidBrush(_fSellPriceCaptionColor))
            {
                TextUtils.DrawString(g, sellString, _fLargeBigFont, sellBrush, sellPriceArea, format, false);
            }
          
            using (var buyBrush = new SolidBrush(_fBuyPriceCaptionColor))
            {
                TextUtils.DrawString(g, buyString, _fLargeBigFont, buyBrush, buyPriceArea, format,false);
            }
        }

        /// <summary>
        /// Places each side name and price 10 pixels in from opposite edges of its panel, using
        /// measured text widths. In left-to-right layout the buy name sits left and the ask price
        /// right, and the sell name sits right and the bid price left. Arabic mirrors every
        /// position.
        /// </summary>
        private void DrawSellBuyInfo(Graphics g)
        {
            string sellString = TalsaTroService.TranslateOrderSide( TalsaTroOrderSide.SELL).ToString(CultureInfo.InvariantCulture);
            string buyString = TalsaTroService.TranslateOrderSide( TalsaTroOrderSide.BUY).ToString(CultureInfo.InvariantCulture);

            var sellPriceArea = new Rectangle(_sellPriceArea.X, _sellPriceArea.Y, _sellPriceArea.Width, Height);
            var buyPriceArea = new Rectangle(_buyPriceArea.X, _buyPriceArea.Y, _buyPriceArea.Width, Height);

            // These measured sizes set both the rectangle widths (rounded up) and the right-edge
            // offsets below.
            var buyStringSize = TextUtils.MeasureString(g, buyString, _fLargeBigFont);
            var askPriceStringSize = TextUtils.MeasureString(g, _realTimeData.AskPrice, _fLargeSmallFont);

            var sellStringSize = TextUtils.MeasureString(g, sellString, _fLargeBigFont);
            var bidPriceStringSize = TextUtils.MeasureString(g, _realTimeData.BidPrice, _fLargeSmallFont);

            // For example, with buyPriceArea at X 1, width 100, and the buy label 30.4 wide,
            // left-to-right gives x = 11 and right-to-left gives (int)(1 + 100 - 30.4 - 10) = 60.
            // The rectangle width is Math.Ceiling(30.4) = 31.
            int x = global::Common.GlobalFlags.IsArabic ? (int)(buyPriceArea.Location.X + buyPriceArea.Width - buyStringSize.Width - 10) : buyPriceArea.Location.X + 10;
            var buyRect = new Rectangle(x, 0, 
                (int) Math.Ceiling(buyStringSize.Width), Height);

            var format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Near, StringAlignment.Center, StringAlignment.Center, global::Common.GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

            using (var buyBrush = new SolidBrush(_fBuyPriceCaptionColor))
            {
                TextUtils.DrawString(g, buyString, _fLargeBigFont, buyBrush, buyRect, format, false);

                // The ask price shares the buy caption brush, so it dims and highlights together
                // with the buy label.
                x = global::Common.GlobalFlags.IsArabic ? buyPriceArea.Location.X + 10 : (int) (buyPriceArea.Location.X + buyPriceArea.Width - askPriceStringSize.Width - 10);
                var askPriceRect = new Rectangle(x, 0, 
                    (int) Math.Ceiling(askPriceStringSize.Width), Height);
                TextUtils.DrawString(g, _realTimeData.AskPrice, _fLargeSmallFont, buyBrush, askPriceRect, format, false);
            }

            using (var sellBrush = new SolidBrush(_fSellPriceCaptionColor))
            {
                // In left-to-right layout the sell name is right-aligned in its panel, the mirror
                // of the buy name's placement.
                x = global::Common.GlobalFlags.IsArabic ? sellPriceArea.Location.X + 10 : (int) (sellPriceArea.Location.X + sellPriceArea.Width - sellStringSize.Width - 10);
                var sellRect = new Rectangle(x, 0,
                    (int) Math.Ceiling(sellStringSize.Width), Height);
                TextUtils.DrawString(g, sellString, _fLargeBigFont, sellBrush, sellRect, format, false);

                // The bid price uses the sell brush and sits 10 pixels from the opposite edge to
                // the sell name.
                x = global::Common.GlobalFlags.IsArabic ? (int) (sellPriceArea.Location.X + sellPriceArea.Width - bidPriceStringSize.Width - 10) : sellPriceArea.Location.X + 10;
                var bidPriceRect = new Rectangle(x, 0,
                    (int) Math.Ceiling(bidPriceStringSize.Width), Height);
                TextUtils.DrawString(g, _realTimeData.BidPrice, _fLargeSmallFont, sellBrush, bidPriceRect, format, false);
            }
        }
        /// <summary>
        /// Disposes the component container created in InitializeComponent, then lets the base
        /// control dispose itself.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && _pComponents != null)
            {
                _pComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _pComponents = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
