/*
 * Draws a two-part buy/sell selector in which priceRect stands for buy and volumeRect for sell,
 * and reports the user's choice through OrderTypeChanged. Setting OrderSignType runs UpdateColors,
 * which fills the bid and ask fore and back color fields from the selected and not-selected theme
 * colors. Paint only reads those fields, and the mouse handlers overwrite them for a moment to
 * show hover. The rectangles are recomputed on every paint, so hit-testing uses the last layout
 * and is skipped before the first paint. Compact mode draws only the translated labels; the full
 * view also needs a TradingRealTimeData from UpdateData, whose prices appear beside the labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public class CYVIVELBuyAndSellPriceVolumeControl : UserControl
    {
        /// <summary>
        /// Occurs when user selects order type (Ask or Bid) by clicking on Bid or Ask label.
        /// </summary>
        public event EventHandler OrderTypeChanged;


        /// <summary>
        /// Colors that paint actually uses, bid for the buy half and ask for the sell half;
        /// UpdateColors writes them and OnMouseMove overrides them on hover.
        /// </summary>
        private Color bidFore;
        private Color bidBack;
        private Color askFore;
        private Color askBack;

        /// <summary>
        /// Theme colors read once at construction; UpdateColors chooses from these, drawing the
        /// not-selected fore color at alpha 150.
        /// </summary>
        private Color selectedFore;
        private Color selectedBid;
        private Color selectedAsk;

        private Color notSelectedFore;
        private Color notSelectedBid;
        private Color notSelectedAsk;

        private Font CYVIVEL_BuyAndSell_PriceVolume_Font;
        private Font CYVIVEL_BuyAndSell_PriceVolume_NumberFont;


        private CYVIVELOrderSign orderSignType;
        /// <summary>
        /// Last object passed to UpdateData; it is null until then, and in that state the full view
        /// draws only the backgrounds.
        /// </summary>
        private TradingRealTimeData realTimeData;

        /// <summary>
        /// Hit-test areas written by OnPaint; both are Rectangle.Empty until the first paint, and
        /// the mouse handlers use that as their guard.
        /// </summary>
        private Rectangle priceRect;
        private Rectangle volumeRect;

        private bool compactView;

        private IContainer components;

        /// <summary>
        /// Changing this does not invalidate the control, so the other layout shows on the next
        /// repaint.
        /// </summary>
        public bool CompactView
        {
            get { return compactView; }
            set { compactView = value; }
        }

        #region ctor
        public CYVIVELBuyAndSellPriceVolumeControl()
        {
            TickerChartLivePackage.CheckP();

            selectedFore = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_SelectedFontColor;
            selectedBid = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_BuySelected_BackColor;
            selectedAsk = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_SellSelected_BackColor;

            notSelectedFore = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_NotSelectedFontColor;
            notSelectedBid = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            notSelectedAsk = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_SellNotSelected_BackColor;

            CYVIVEL_BuyAndSell_PriceVolume_Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            CYVIVEL_BuyAndSell_PriceVolume_NumberFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;

            InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Assigning the property here runs UpdateColors, which gives the color fields their
            // first values; without it they would keep their default, empty colors.
            OrderSignType = CYVIVELOrderSign.CYVIVEL_Buy;
            Paint += OnPaint;
            MouseClick += OnMouseClick;
            MouseMove += OnMouseMove;
            MouseEnter += ctrl_MouseEnter;
            MouseLeave += OnMouseLeave;
        }

        private void ctrl_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void UpdateColors()
        {
            if (orderSignType == CYVIVELOrderSign.CYVIVEL_Buy)
            {
                bidFore = selectedFore;
                bidBack = selectedBid;

                // The half that is not selected gets the not-selected fore color at alpha 150 of
                // 255, so its text is drawn partly transparent over its dimmed back color.
                askFore = Color.FromArgb(150, notSelectedFore);
                askBack = notSelectedAsk;
            }
            else
            {
                bidFore = Color.FromArgb(150, notSelectedFore);
                bidBack = notSelectedBid;

                askFore = selectedFore;
                askBack = selectedAsk;
            }

            // Invalidate only queues a repaint, which lets OnMouseMove change the colors again
            // before the paint runs.
            Invalidate();
        }



        #endregion

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            Cursor = Cursors.Default;
            if (priceRect.IsEmpty || volumeRect.IsEmpty)
                return;
            // Reassigning the current value runs UpdateColors, which drops any hover colors that
            // OnMouseMove set.
            OrderSignType = OrderSignType;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (priceRect.IsEmpty || volumeRect.IsEmpty)
                return;

            // Reset to the colors of the current selection first, then brighten the hovered half;
            // because UpdateColors only queued the repaint, that paint sees the hover colors.
            // Hovering the half that is already selected changes nothing visible.
            OrderSignType = OrderSignType;

            if (priceRect.Contains(e.X, e.Y))
            {
                bidFore = selectedFore;
                bidBack = selectedBid;
            }
            else if (volumeRect.Contains(e.X, e.Y))
            {
                askFore = selectedFore;
                askBack = selectedAsk;
            }

        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (priceRect.IsEmpty || volumeRect.IsEmpty)
                return;
            if (priceRect.Contains(e.X, e.Y))
            {
                // OrderTypeChanged fires only when the sign really changes, with the control as
                // sender and the mouse arguments; setting OrderSignType from code raises nothing.
                if (OrderSignType != CYVIVELOrderSign.CYVIVEL_Buy)
                {
                    OrderSignType = CYVIVELOrderSign.CYVIVEL_Buy;
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }
            else if (volumeRect.Contains(e.X, e.Y))
            {
                if (OrderSignType != CYVIVELOrderSign.CYVIVEL_Sell)
                {
                    OrderSignType = CYVIVELOrderSign.CYVIVEL_Sell;
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Keeps a reference to the object and schedules a repaint; the prices are read from it at
        /// paint time, not during this call.
        /// </summary>
        public void UpdateData(TradingRealTimeData realTimeData)
        {
            this.realTimeData = realTimeData;
            Invalidate();
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // The original smoothing mode is restored in finally, including after the early return
            // for missing data and after an exception, so the Graphics is handed back unchanged.
            var smoothingMode = e.Graphics.SmoothingMode;

            try
            {
                // The buy area starts at x 1, and the sell area begins at its right edge and
                // reaches the client width: for width 200, priceRect is x 1 with width 95 and
                // volumeRect is x 96 with width 104.
                priceRect = new Rectangle(1, 0, ClientRectangle.Width / 2 - 5, Height);
                volumeRect = new Rectangle(priceRect.Right, 0, ClientRectangle.Width - (priceRect.Width + 1), Height);

                // For Arabic, both areas pass through DrawingUtils.rtl against the client
                // rectangle, after their sizes are fixed above.
                if (GlobalFlags.IsArabic)
                {
                    volumeRect = DrawingUtils.rtl(GlobalFlags.IsArabic, volumeRect, ClientRectangle);
                    priceRect = DrawingUtils.rtl(GlobalFlags.IsArabic, priceRect, ClientRectangle);
                }

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // Each half is filled as a path with corner radius 3; the sell half's four corner
                // flags are the inverse of the buy half's, and both sets flip with the writing
                // direction.
                using (GraphicsPath pricePath = DrawingUtils.RoundSpecificRectCorners(priceRect, 3, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic))
                using (var br = new SolidBrush(bidBack))
                    e.Graphics.FillPath(br, pricePath);

                using (GraphicsPath volumePath = DrawingUtils.RoundSpecificRectCorners(volumeRect, 3, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic))
                using (var br = new SolidBrush(askBack))
                    e.Graphics.FillPath(br, volumePath);

                if (CompactView)
                {
                    DrawDrawSellBuyInfoCompacted(e.Graphics);
                }
                else
                {
                    // Without data the full view stops after the backgrounds, while the compact
                    // view needs no data.
                    if (realTimeData == null)
                        return;
                    DrawSellBuyInfo(e.Graphics);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = smoothingMode;
            }
        }

        /// <summary>
        /// Draws only the translated Sell and Buy words, centered in their halves, using
        /// right-to-left text for Arabic.
        /// </summary>
        private void DrawDrawSellBuyInfoCompacted(Graphics g)
        {
            string askText = CYVIVELService.TranslateOrderSignType(CYVIVELOrderSign.CYVIVEL_Sell);
            string bidText = CYVIVELService.TranslateOrderSignType(CYVIVELOrderSign.CYVIVEL_Buy);

            var volumeRec = new Rectangle(volumeRect.X, volumeRect.Y, volumeRect.Width, Height);
            var priceRec = new Rectangle(priceRect.X, priceRect.Y, priceRect.Width, Height);

            var bidSF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Label, StringAlignment.Center, StringAlignment.Center,
                GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            using (var br = new SolidBrush(askFore))
                TextUtils.DrawString(g, askText, CYVIVEL_BuyAndSell_PriceVolume_Font, br, volumeRec, bidSF);


            using (var br = new SolidBrush(bidFore))
                TextUtils.DrawString(g, bidText, CYVIVEL_BuyAndSell_PriceVolume_Font, br, priceRec, bidSF);



        }

        /// <summary>
        /// In each half a label and a price sit 10 px in from opposite edges, and in left-to-right
        /// mode the prices lie next to the shared border. The buy half shows AskPrice and the sell
        /// half shows BidPrice.
        /// </summary>
        private void DrawSellBuyInfo(Graphics g)
        {
            string askText = CYVIVELService.TranslateOrderSignType(CYVIVELOrderSign.CYVIVEL_Sell);
            string bidText = CYVIVELService.TranslateOrderSignType(CYVIVELOrderSign.CYVIVEL_Buy);

            var volumeRec = new Rectangle(volumeRect.X, volumeRect.Y, volumeRect.Width, Height);
            var priceRec = new Rectangle(priceRect.X, priceRect.Y, priceRect.Width, Height);

            SizeF bidTextSize = TextUtils.MeasureString(g, bidText, CYVIVEL_BuyAndSell_PriceVolume_Font);
            SizeF bidVolumeSize = TextUtils.MeasureString(g, realTimeData.AskPrice, CYVIVEL_BuyAndSell_PriceVolume_NumberFont);
            SizeF askTextSize = TextUtils.MeasureString(g, askText, CYVIVEL_BuyAndSell_PriceVolume_Font);
            SizeF askVolumeSize = TextUtils.MeasureString(g, realTimeData.BidPrice, CYVIVEL_BuyAndSell_PriceVolume_NumberFont);


            // Left-to-right places the Buy label 10 px in from the left edge of its half, and
            // Arabic places it 10 px in from the right edge.
            int x = GlobalFlags.IsArabic ? (int)(priceRec.Location.X + priceRec.Width - bidTextSize.Width - 10) : priceRec.Location.X + 10;

            Rectangle bidTextRec = new Rectangle(x, 0, (int)Math.Ceiling(bidTextSize.Width), Height);

            StringFormat flags = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Label, StringAlignment.Center, StringAlignment.Center,
                GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);


            using (var br = new SolidBrush(bidFore))
            {
                TextUtils.DrawString(g, bidText, CYVIVEL_BuyAndSell_PriceVolume_Font, br, bidTextRec, flags);

                // Positions truncate to int while widths round up: with priceRec at x 1, width 95
                // and a price 40.3 px wide, x is (int)45.7 = 45 and the width is 41, so the text
                // ends at 86, which is 10 px inside the half's right edge at 96.
                x = GlobalFlags.IsArabic ? priceRec.Location.X + 10 : (int)(priceRec.Location.X + priceRec.Width - bidVolumeSize.Width - 10);
                var bidVolumeRec = new Rectangle(x, 0, (int)Math.Ceiling(bidVolumeSize.Width), Height);
                TextUtils.DrawString(g, realTimeData.AskPrice, CYVIVEL_BuyAndSell_PriceVolume_NumberFont, br, bidVolumeRec, flags);
            }

            using (var br = new SolidBrush(askFore))
            {
                // The sell half mirrors the buy half: in left-to-right mode its label ends 10 px
                // from the outer edge and BidPrice starts 10 px after the inner edge, and Arabic
                // swaps the two.
                x = GlobalFlags.IsArabic ? volumeRec.Location.X + 10 : (int)(volumeRec.Location.X + volumeRec.Width - askTextSize.Width - 10);
                var askTextRec = new Rectangle(x, 0, (int)Math.Ceiling(askTextSize.Width), Height);
                TextUtils.DrawString(g, askText, CYVIVEL_BuyAndSell_PriceVolume_Font, br, askTextRec, flags);


                x = GlobalFlags.IsArabic ? (int)(volumeRec.Location.X + volumeRec.Width - askVolumeSize.Width - 10) : volumeRec.Location.X + 10;
                var askVolumeRec = new Rectangle(x, 0, (int)Math.Ceiling(askVolumeSize.Width), Height);
                TextUtils.DrawString(g, realTimeData.BidPrice, CYVIVEL_BuyAndSell_PriceVolume_NumberFont, br, askVolumeRec, flags);
            }
        }
        /// <summary>
        /// Gets or sets the order sign type. Buy or Sell
        /// </summary>
        public CYVIVELOrderSign OrderSignType
        {
            get { return orderSignType; }
            set
            {
                // Every assignment, even of the same value, recomputes the colors and requests a
                // repaint, and the mouse handlers rely on this to clear hover colors.
                orderSignType = value;
                UpdateColors();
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
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
