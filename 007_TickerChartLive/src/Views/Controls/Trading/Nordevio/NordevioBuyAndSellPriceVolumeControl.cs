/*
 * Draws a Buy/Sell selector as two rounded halves, one per order type. Each half shows its
 * translated label and, unless CompactView is set, a price from the latest TradingRealTimeData:
 * the ask price in the buy half and the bid price in the sell half. Setting OrderType recomputes
 * the four effective colours (text and background for each side) through UpdateColors and
 * invalidates the control. Mouse moves reapply those colours and then brighten the hovered half,
 * and clicks switch OrderType and raise OrderTypeChanged. The half rectangles are computed in
 * paint, so the mouse handlers do nothing until the first paint.
 */
using System;
using Common;
using Common.ServerLogger;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading.Nordevio;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObtaRia;
using SD = System.Drawing;
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    public partial class NordevioBuyAndSellPriceVolumeControl : UserControl
    {
        /// <summary>
        /// Raised only from OnMouseClick when a click changes the order type, never from the
        /// OrderType setter.
        /// </summary>
        public event EventHandler OrderTypeChanged;

        private bool _compactView = false;
        /// <summary>
        /// The setter does not invalidate, so a change appears only at the next paint.
        /// </summary>
        public bool CompactView
        {
            get { return _compactView; }
            set { _compactView = value; }
        }

        private NordevioOrderType _orderType;
        /// <summary>
        /// The setter always calls UpdateColors, even when the value is unchanged; the mouse
        /// handlers rely on this by assigning OrderType to itself to clear hover colours.
        /// </summary>
        public NordevioOrderType OrderType
        {
            get { return _orderType; }
            set
            {
                _orderType = value;
                UpdateColors();
            }
        }

        /// <summary>
        /// Theme colours, read once in the constructor; the six fields below them are the base
        /// colours that UpdateColors chooses from.
        /// </summary>
        private Color _selectedTextColor;
        private Color _selectedBuyBackColor;
        private Color _selectedSellBackColor;
        private Color _notSelectedTextColor;
        private Color _notSelectedBuyBackColor;
        private Color _notSelectedSellBackColor;
        /// <summary>
        /// The colours actually painted, written by UpdateColors and then overridden for the
        /// hovered half by OnMouseMove.
        /// </summary>
        private Color buyTextColor;
        private Color sellTextColor;
        private Color buyRect_BackColor;
        private Color sellRect_BackColor;
        private Font _priceFont;
        private Font _valueFont;
        private TradingRealTimeData _realTimeData;
        /// <summary>
        /// Both halves are Rectangle.Empty until the first paint, which is what the IsEmpty guards
        /// in the mouse handlers check for.
        /// </summary>
        private Rectangle buyRect;
        private Rectangle sellRect;

        public NordevioBuyAndSellPriceVolumeControl()
        {
            // The colours must be assigned before OrderType is set below, because that setter
            // calls UpdateColors, which reads them.
            _selectedTextColor = Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_SelectedFontColor;
            _selectedBuyBackColor = Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_BuySelected_BackColor;
            _selectedSellBackColor = Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_SellSelected_BackColor;

            _notSelectedTextColor = Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_NotSelectedFontColor;
            _notSelectedBuyBackColor = Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            _notSelectedSellBackColor = Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_SellNotSelected_BackColor;

            _priceFont = Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            _valueFont = Main.CurrentTheme.LargeNumberFont.NonResizableFont;

            InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Sets the initial Buy colours. OrderTypeChanged is not raised, because only a click
            // raises it.
            OrderType = NordevioOrderType.Buy;

            Paint += OnPaint;
            MouseClick += OnMouseClick;
            MouseMove += OnMouseMove;
            MouseEnter += ctrl_MouseEnter;
            MouseLeave += OnMouseLeave;
        }

        private void ctrl_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void UpdateColors()
        {
            if (_orderType == NordevioOrderType.Buy)
            {
                buyTextColor = _selectedTextColor;
                buyRect_BackColor = _selectedBuyBackColor;
                // An alpha of 150 out of 255 dims the text of the unselected side to about 59%
                // opacity.
                sellTextColor = Color.FromArgb(150, _notSelectedTextColor);
                sellRect_BackColor = _notSelectedSellBackColor;
            }
            else
            {
                buyTextColor = Color.FromArgb(150, _notSelectedTextColor);
                buyRect_BackColor = _notSelectedBuyBackColor;
                sellTextColor = _selectedTextColor;
                sellRect_BackColor = _selectedSellBackColor;
            }
            Invalidate();
        }

        void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            Cursor = Cursors.Default;
            if (buyRect.IsEmpty || sellRect.IsEmpty)
                return;
            // Assigning the same value runs UpdateColors again, which removes any hover highlight.
            OrderType = OrderType;
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (buyRect.IsEmpty || sellRect.IsEmpty)
                return;
            // The self-assignment resets the colours and queues an Invalidate. The hover overrides
            // below change the fields before that queued paint runs, so the paint shows the
            // hovered half bright.
            OrderType = OrderType;
            if (buyRect.Contains(e.X, e.Y))
            {
                buyTextColor = _selectedTextColor;
                buyRect_BackColor = _selectedBuyBackColor;
            }
            else if (sellRect.Contains(e.X, e.Y))
            {
                sellTextColor = _selectedTextColor;
                sellRect_BackColor = _selectedSellBackColor;
            }
        }

        void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (buyRect.IsEmpty || sellRect.IsEmpty)
                return;

            // A click on the half that is already selected changes nothing and raises no event.
            if (buyRect.Contains(e.X, e.Y))
            {
                if (OrderType != NordevioOrderType.Buy)
                {
                    OrderType = NordevioOrderType.Buy;
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }
            else if (sellRect.Contains(e.X, e.Y))
            {
                if (OrderType != NordevioOrderType.Sell)
                {
                    OrderType = NordevioOrderType.Sell;
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Null is accepted; DrawSellBuyInfo then shows "0.00" for both prices.
        /// </summary>
        public void UpdateData(TradingRealTimeData realTimeData)
        {
            _realTimeData = realTimeData;
            Invalidate();
        }

        void OnPaint(object sender, PaintEventArgs e)
        {
            var oldSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                // Example: with a client width of 200, buyRect starts at x 1 with width 95 (200 /
                // 2 - 5) and ends at 96, and sellRect runs from 96 with width 104, ending at 200.
                // Both use Height rather than the client height.
                buyRect = new Rectangle(1, 0, this.ClientRectangle.Width / 2 - 5, Height);
                sellRect = new Rectangle(buyRect.Right, 0, this.ClientRectangle.Width - (buyRect.Width + 1), Height);

                if (GlobalFlags.IsArabic)
                {
                    // In Arabic layout each half is passed through DrawingUtils.rtl with the
                    // client rectangle to place it for right-to-left display.
                    this.buyRect = DrawingUtils.rtl(GlobalFlags.IsArabic, this.buyRect, this.ClientRectangle);
                    this.sellRect = DrawingUtils.rtl(GlobalFlags.IsArabic, this.sellRect, this.ClientRectangle);
                }


                // Anti-aliasing smooths the rounded corners. The finally block restores the
                // previous mode so the shared Graphics is not left changed.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // The four corner flags for buyRect are the negation of those for sellRect, and
                // all of them flip with IsArabic, so the two halves round complementary corners.
                using (var bottomRightPath = DrawingUtils.RoundSpecificRectCorners(buyRect, bubbleRadius, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic))
                using (var brush = new SolidBrush(buyRect_BackColor))
                    e.Graphics.FillPath(brush, bottomRightPath);

                using (var bottomLeftPath = DrawingUtils.RoundSpecificRectCorners(sellRect, bubbleRadius, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic))
                using (var brush = new SolidBrush(sellRect_BackColor))
                    e.Graphics.FillPath(brush, bottomLeftPath);

                if (CompactView)
                    DrawDrawSellBuyInfoCompacted(e.Graphics);
                else
                    DrawSellBuyInfo(e.Graphics);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        /// <summary>
        /// Compact view draws only the two translated labels, each centred in its half.
        /// </summary>
        private void DrawDrawSellBuyInfoCompacted(Graphics g)
        {
            var sellText = NordevioService.TranslateNordevioOrderType(NordevioOrderType.Sell);
            var buyText = NordevioService.TranslateNordevioOrderType(NordevioOrderType.Buy);

            var sellRectText = new SD.Rectangle(sellRect.X, sellRect.Y, sellRect.Width, Height);
            var buyRectText = new SD.Rectangle(buyRect.X, buyRect.Y, buyRect.Width, Height);

            // Right-to-left text direction is added for Arabic; otherwise only NoWrap is set.
            var stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CenterCenterNoWrap, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
            using (var brush = new SolidBrush(sellTextColor))
                TextUtils.DrawString(g, sellText, _priceFont, brush, sellRectText, stringFormat);
            using (var brush = new SolidBrush(buyTextColor))
                TextUtils.DrawString(g, buyText, _priceFont, brush, buyRectText, stringFormat);
        }

        /// <summary>
        /// Full view puts the label at the start-side edge of the buy half and its price at the
        /// end-side edge, and does the reverse in the sell half, each inset by bubbleMider_Size.
        /// </summary>
        private void DrawSellBuyInfo(Graphics g)
        {
            var sellText = NordevioService.TranslateNordevioOrderType(NordevioOrderType.Sell);
            var buyText = NordevioService.TranslateNordevioOrderType(NordevioOrderType.Buy);

            var sellRectText = new SD.Rectangle(sellRect.X, sellRect.Y, sellRect.Width, Height);
            var buyRectText = new SD.Rectangle(buyRect.X, buyRect.Y, buyRect.Width, Height);

            // Ask and bid prices fall back to "0.00" when no real-time data has been supplied.
            string sellPriceText = _realTimeData != null ? _realTimeData.AskPrice : "0.00";
            // The buy half is laid out with the width of buyText and the ask price, and the sell
            // half with the width of sellText and the bid price.
            var sellSizeText = TextUtils.MeasureString(g, buyText, _priceFont);
            var sellPriceSizeText = TextUtils.MeasureString(g, sellPriceText, _valueFont);

            string buyPriceText = _realTimeData != null ? _realTimeData.BidPrice : "0.00";
            var buySizeText = TextUtils.MeasureString(g, sellText, _priceFont);
            var buyPriceSizeText = TextUtils.MeasureString(g, buyPriceText, _valueFont);
            // Example, non-Arabic: with buyRect at x 1, the buy label starts at x 11 (1 + 10).
            var x = GlobalFlags.IsArabic ? (int)(buyRectText.Location.X + buyRectText.Width - sellSizeText.Width - bubbleMider_Size) : buyRectText.Location.X + bubbleMider_Size;
            var sellTextSizeRectangle = new SD.Rectangle(x, 0, (int)Math.Ceiling(sellSizeText.Width), Height);
            var stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CenterCenterNoWrap, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            using (var brush = new SolidBrush(buyTextColor))
            {
                TextUtils.DrawString(g, buyText, _priceFont, brush, sellTextSizeRectangle, stringFormat);

                // Example: with buyRect at x 1 and width 95 and an ask price 40 wide, the price
                // starts at x 46 (1 + 95 - 40 - 10), the cast truncating any fraction.
                x = GlobalFlags.IsArabic ? buyRectText.Location.X + bubbleMider_Size : (int)(buyRectText.Location.X + buyRectText.Width - sellPriceSizeText.Width - bubbleMider_Size);
                var sellValueTextSizeRectangle = new SD.Rectangle(x, 0, (int)Math.Ceiling(sellPriceSizeText.Width), Height);
                TextUtils.DrawString(g, sellPriceText, _valueFont, brush, sellValueTextSizeRectangle, stringFormat);
            }
            using (var brush = new SolidBrush(sellTextColor))
            {
                // In the sell half, the label is placed against the end-side edge and the bid
                // price against the start-side edge, which is the reverse of the buy half.
                x = GlobalFlags.IsArabic ? sellRectText.Location.X + bubbleMider_Size : (int)(sellRectText.Location.X + sellRectText.Width - buySizeText.Width - bubbleMider_Size);
                var buyValueTextSizeRectangle = new SD.Rectangle(x, 0, (int)Math.Ceiling(buySizeText.Width), Height);
                TextUtils.DrawString(g, sellText, _priceFont, brush, buyValueTextSizeRectangle, stringFormat);
                x = GlobalFlags.IsArabic ? (int)(sellRectText.Location.X + sellRectText.Width - buyPriceSizeText.Width - bubbleMider_Size) : sellRectText.Location.X + bubbleMider_Size;
                var buyTextSizeRectangle = new SD.Rectangle(x, 0, (int)Math.Ceiling(buyPriceSizeText.Width), Height);
                TextUtils.DrawString(g, buyPriceText, _valueFont, brush, buyTextSizeRectangle, stringFormat);

            }
        }

        /// <summary>
        /// bubbleMider_Size is the inset of the texts from the edges of each half; bubbleRadius is
        /// the corner radius of the rounded halves.
        /// </summary>
        int bubbleMider_Size = 10;
        int bubbleRadius = 3;
    }
}
