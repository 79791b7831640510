/*
 * Draws a strip split into a buy half and a sell half. Each half shows a label and a price, the
 * ask price on buy and the bid price on sell, plus its volume in a lower row unless IsCompactView
 * is set. OrderType decides which half looks selected: UpdateColors sets four current fore and
 * back colours that OnPaint uses. Mouse moves temporarily highlight the hovered half, and mouse
 * leave restores the selection colours. A click on the other half switches OrderType and raises
 * OrderTypeChanged. buyArea and sellArea are computed only in OnPaint and read by the mouse
 * handlers, so mouse input is ignored until the first paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using ObtaRia;
using TickerChartLive.Services.Trading;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.SeldaBex
{
    public class SeldaBexBuyAndSellPriceVolumeControl : UserControl
    {
        #region EventHandling
        /// <summary>
        /// Raised only by a mouse click that changes the side; setting OrderType from code does not
        /// raise it.
        /// </summary>
        public event EventHandler OrderTypeChanged;
        #endregion

        #region Declaration
        /// <summary>
        /// Public field; writing it directly skips the Invalidate that the IsCompactView setter
        /// performs.
        /// </summary>
        public bool _IsCompactView;
        SeldaBexOrderType _OrderType;

        /// <summary>
        /// Theme colours read once in the constructor; the selected/not-selected pairs feed
        /// UpdateColors.
        /// </summary>
        Color priceVolumeBorderColor;
        Color selectedFontColor;
        Color buySelectedBackColor;
        Color sellSelectedBackColor;
        Color notSelectedFontColor;
        Color buyNotSelectedBackColor;
        Color sellNotSelectedBackColor;

        /// <summary>
        /// Colours used when painting; UpdateColors sets them from OrderType, and OnMouseMove may
        /// override one half with hover colours.
        /// </summary>
        Color buyForeColor;
        Color sellForeColor;
        Color buyBackColor;
        Color sellBackColor;

        Font volumeFont;
        Font labelFont;
        Font priceFont;

        /// <summary>
        /// Null until UpdateData is called; OnPaint draws no text while it is null.
        /// </summary>
        TradingRealTimeData currentData;
        /// <summary>
        /// Recomputed on every paint and empty before the first one; the mouse handlers return
        /// early while either is empty.
        /// </summary>
        Rectangle buyArea;
        Rectangle sellArea;
        #endregion

        #region Encapsulation
        public bool IsCompactView
        {
            get { return _IsCompactView; }
            set { _IsCompactView = value; Invalidate(); }
        }

        public SeldaBexOrderType OrderType
        {
            get { return _OrderType; }
            // Assigning any value, including the current one, recomputes the colours and
            // invalidates; the mouse handlers rely on this to clear hover colours. Exceptions are
            // logged, not rethrown.
            set
            {
                try
                {
                    _OrderType = value;
                    UpdateColors();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        #endregion

        public SeldaBexBuyAndSellPriceVolumeControl()
        {
            priceVolumeBorderColor = Main.CurrentTheme.SeldaBexBuyAndSell_PriceVolume_BorderColor;
            selectedFontColor = Main.CurrentTheme.SeldaBexBuyAndSell_PriceVolume_SelectedFontColor;
            buySelectedBackColor = Main.CurrentTheme.SeldaBexBuyAndSell_PriceVolume_BuySelected_BackColor;
            sellSelectedBackColor = Main.CurrentTheme.SeldaBexBuyAndSell_PriceVolume_SellSelected_BackColor;
            notSelectedFontColor = Main.CurrentTheme.SeldaBexBuyAndSell_PriceVolume_NotSelectedFontColor;
            buyNotSelectedBackColor = Main.CurrentTheme.SeldaBexBuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            sellNotSelectedBackColor = Main.CurrentTheme.SeldaBexBuyAndSell_PriceVolume_SellNotSelected_BackColor;
            volumeFont = Main.CurrentTheme.XSmallBoldFont.NonResizableFont;
            labelFont = Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            priceFont = Main.CurrentTheme.LargeNumberFont.NonResizableFont;

            try
            {
                InitializeComponent();
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                // Goes through the property so the colour fields are filled before the first
                // paint.
                OrderType = SeldaBexOrderType.Buy;

                // This OnPaint takes (sender, PaintEventArgs), so it is an event handler attached
                // to Paint, not an override of Control.OnPaint.
                Paint += OnPaint;
                MouseClick += OnMouseClick;
                MouseMove += OnMouseMove;
                MouseLeave += OnMouseLeave;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Functionality
        /// <summary>
        /// The selected side gets selectedFontColor and its selected back colour. The other side
        /// gets notSelectedFontColor at alpha 150 of 255, about 59% opaque, and its not-selected
        /// back colour. For Buy, the buy half is vivid and the sell half faded; for Sell it is the
        /// reverse.
        /// </summary>
        private void UpdateColors()
        {
            if (_OrderType == SeldaBexOrderType.Buy)
            {
                buyForeColor = selectedFontColor;
                buyBackColor = buySelectedBackColor;

                sellForeColor = Color.FromArgb(150, notSelectedFontColor);
                sellBackColor = sellNotSelectedBackColor;
            }
            else
            {
                buyForeColor = Color.FromArgb(150, notSelectedFontColor);
                buyBackColor = buyNotSelectedBackColor;

                sellForeColor = selectedFontColor;
                sellBackColor = sellSelectedBackColor;
            }
            Invalidate();
        }
        #endregion

        #region EventHandling
        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            try
            {
                if (buyArea.IsEmpty || sellArea.IsEmpty)
                    return;

                // Reassigning the same value restores the plain selection colours after any hover
                // highlight.
                OrderType = OrderType;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (buyArea.IsEmpty || sellArea.IsEmpty)
                    return;

                // First resets to the selection colours, then highlights the hovered half. The
                // Invalidate inside UpdateColors only queues a repaint, so the hover colours set
                // below are the ones painted.
                OrderType = OrderType;

                // Hovering a half gives it the selected colours, so the unselected half looks
                // selected while the mouse is over it.
                if (buyArea.Contains(e.X, e.Y))
                {
                    buyForeColor = selectedFontColor;
                    buyBackColor = buySelectedBackColor;
                }
                else if (sellArea.Contains(e.X, e.Y))
                {
                    sellForeColor = selectedFontColor;
                    sellBackColor = sellSelectedBackColor;
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        void OnMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (buyArea.IsEmpty || sellArea.IsEmpty)
                    return;

                // The side changes and the event fires only when the click lands on the half that
                // is not already selected.
                if (buyArea.Contains(e.X, e.Y))
                {
                    if (OrderType != SeldaBexOrderType.Buy)
                    {
                        OrderType = SeldaBexOrderType.Buy;
                        if (OrderTypeChanged != null)
                            OrderTypeChanged(sender, e);
                    }
                }
                else if (sellArea.Contains(e.X, e.Y))
                {
                    if (OrderType != SeldaBexOrderType.Sell)
                    {
                        OrderType = SeldaBexOrderType.Sell;
                        if (OrderTypeChanged != null)
                            OrderTypeChanged(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region DrawingMethods
        public void UpdateData(TradingRealTimeData realTimeData)
        {
            currentData = realTimeData;
            Invalidate();
        }

        void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                // Splits the width in two. At width 500, buy covers X 0–249 and sell X 250–499; at
                // width 501, buy is 250 wide and sell 251. Height is used rather than
                // ClientRectangle.Height.
                buyArea = new Rectangle(0, 0, ClientRectangle.Width / 2, Height);
                sellArea = new Rectangle(buyArea.Right, 0, ClientRectangle.Width - buyArea.Width, Height);

                if (GlobalFlags.IsArabic)
                {
                    // Both areas go through DrawingUtils.rtl with the client rectangle, so
                    // painting and mouse hit-tests use the same adjusted rectangles.
                    sellArea = DrawingUtils.rtl(GlobalFlags.IsArabic, sellArea, ClientRectangle);
                    buyArea = DrawingUtils.rtl(GlobalFlags.IsArabic, buyArea, ClientRectangle);
                }

                var buyBkBrush = new SolidBrush(buyBackColor);
                try
                {
                    e.Graphics.FillRectangle(buyBkBrush, buyArea);
                }
                finally
                {
                    buyBkBrush?.Dispose();
                }

                var sellBkBrush = new SolidBrush(sellBackColor);
                try
                {
                    e.Graphics.FillRectangle(sellBkBrush, sellArea);
                }
                finally
                {
                    sellBkBrush?.Dispose();
                }

                // The selected half and its current back colour, which may be a hover colour, are
                // used for the underline below.
                Rectangle selectedRect = Rectangle.Empty;
                Color borderColor = Color.Empty;

                if (_OrderType == SeldaBexOrderType.Buy)
                {
                    selectedRect = buyArea;
                    borderColor = buyBackColor;
                }
                else
                {
                    selectedRect = sellArea;
                    borderColor = sellBackColor;
                }

                var borderPen = new Pen(notSelectedFontColor);
                try
                {
                    // This rectangle starts at X -1 and is Width+1 wide, so its side edges fall at
                    // -1 and Width, outside the visible pixels. For width 500 they land at -1 and
                    // 500, leaving only the top line and the bottom line at Height-1.
                    e.Graphics.DrawRectangle(borderPen, new Rectangle(ClientRectangle.X - 1, ClientRectangle.Y, ClientRectangle.Width + 1, ClientRectangle.Height - 1));
                }
                finally
                {
                    borderPen?.Dispose();
                }

                var selectedPen = new Pen(borderColor, 1);
                try
                {
                    // Redraws the bottom line under the selected half in that half's back colour,
                    // hiding the grey bottom border there.
                    e.Graphics.DrawLine(selectedPen, new Point(selectedRect.X, selectedRect.Bottom - 1), new Point(selectedRect.Right, selectedRect.Bottom - 1));
                }
                finally
                {
                    selectedPen?.Dispose();
                }

                var pen = new Pen(notSelectedFontColor, 1);
                try
                {
                    // The divider is always at Width/2, whatever adjustment rtl made to the areas.
                    e.Graphics.DrawLine(pen, new Point(ClientRectangle.Width / 2, 0), new Point(ClientRectangle.Width / 2, ClientRectangle.Height));
                }
                finally
                {
                    pen?.Dispose();
                }

                // Backgrounds and borders are painted even without data; text needs currentData.
                if (currentData == null)
                    return;

                DrawSellBuyInfo(e.Graphics);

                DrawVolume(e.Graphics);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Labels and prices go in the top row, which is the full height in compact view and
        /// Height/2 otherwise (30 for a height of 60). Every text rectangle starts at Y 0, not at
        /// the area's Y.
        /// </summary>
        void DrawSellBuyInfo(Graphics g)
        {
            string sellString = "sell".ArabizingFormText(2);
            string buyString = "buy".ArabizingFormText(3);

            // In compact view the labels take the full height, since DrawVolume draws nothing
            // then.
            int height = IsCompactView ? Height : Height / 2;

            var sellRect = new Rectangle(sellArea.X, sellArea.Y, sellArea.Width, height);
            var buyRect = new Rectangle(buyArea.X, buyArea.Y, buyArea.Width, height);

            var format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TextColumn, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            // === BUY ===
            if (GlobalFlags.IsArabic)
            {
                // BUY LABEL
                var buyLabelSize = TextUtils.MeasureString(g, buyString, labelFont);
                // Puts the label 10 pixels inside the right edge of the buy half. For a buy half
                // at X 0 and 250 wide with a label 40.3 wide, X = (int)(250 - 40.3 - 10) = 199 and
                // width = ceil(40.3) = 41.
                var buyLabelRect = new Rectangle((int)(buyRect.Location.X + buyRect.Width - buyLabelSize.Width - 10), 0, (int)Math.Ceiling(buyLabelSize.Width), height);
                var buyFgBrush = new SolidBrush(buyForeColor);
                try
                {
                    TextUtils.DrawString(g, buyString, labelFont, buyFgBrush, buyLabelRect, format, false);
                }
                finally
                {
                    buyFgBrush?.Dispose();
                }

                // BUY PRICE
                var buyValueSize = TextUtils.MeasureString(g, currentData.AskPrice, priceFont);
                // In this branch the ask price sits 10 pixels from the buy half's left edge, on
                // the side opposite its label.
                var buyValueRect = new Rectangle(buyRect.Location.X + 10, 0, (int)Math.Ceiling(buyValueSize.Width), height);
                var buyValueBrush = new SolidBrush(buyForeColor);
                try
                {
                    TextUtils.DrawString(g, currentData.AskPrice, priceFont, buyValueBrush, buyValueRect, format, false);
                }
                finally
                {
                    buyValueBrush?.Dispose();
                }

                // SELL LABEL
                var sellLabelSize = TextUtils.MeasureString(g, sellString, labelFont);
                // The sell label sits 10 pixels from the sell half's left edge, and the bid price
                // is placed at its right edge below.
                var sellLabelRect = new Rectangle(sellRect.Location.X + 10, 0, (int)Math.Ceiling(sellLabelSize.Width), height);
                var sellFgBrush = new SolidBrush(sellForeColor);
                try
                {
                    TextUtils.DrawString(g, sellString, labelFont, sellFgBrush, sellLabelRect, format, false);
                }
                finally
                {
                    sellFgBrush?.Dispose();
                }

                // SELL PRICE
                var sellValueSize = TextUtils.MeasureString(g, currentData.BidPrice, priceFont);
                var sellValueRect = new Rectangle((int)(sellRect.Location.X + sellRect.Width - sellValueSize.Width - 10), 0, (int)Math.Ceiling(sellValueSize.Width), height);
                var sellValueBrush = new SolidBrush(sellForeColor);
                try
                {
                    TextUtils.DrawString(g, currentData.BidPrice, priceFont, sellValueBrush, sellValueRect, format, false);
                }
                finally
                {
                    sellValueBrush?.Dispose();
                }

            }
            else
            {
                // === BUY ===
                // BUY LABEL
                var buyLabelSize = TextUtils.MeasureString(g, buyString, labelFont);
                // Non-Arabic layout: the buy label is at the left of the buy half and the ask
                // price at its right. The sell half places its label on the right and the bid
                // price on the left, so the two prices sit next to the centre divider.
                var buyLabelRect = new Rectangle(buyRect.Location.X + 10, 0, (int)Math.Ceiling(buyLabelSize.Width), height);
                var buyFgBrush = new SolidBrush(buyForeColor);
                try
                {
                    TextUtils.DrawString(g, buyString, labelFont, buyFgBrush, buyLabelRect, format, false);
                }
                finally
                {
                    buyFgBrush?.Dispose();
                }

                // BUY VALUE
                var buyValueSize = TextUtils.MeasureString(g, currentData.AskPrice, priceFont);
                // Right-aligns the ask price 10 pixels inside the buy half, using the measured
                // width as in the Arabic branch.
                var buyValueRect = new Rectangle((int)(buyRect.Location.X + buyRect.Width - buyValueSize.Width - 10), 0, (int)Math.Ceiling(buyValueSize.Width), height);
                var buyValueBrush = new SolidBrush(buyForeColor);
                try
                {
                    TextUtils.DrawString(g, currentData.AskPrice, priceFont, buyValueBrush, buyValueRect, format, false);
                }
                finally
                {
                    buyValueBrush?.Dispose();
                }

                // SELL LABEL
                var sellLabelSize = TextUtils.MeasureString(g, sellString, labelFont);
                var sellLabelRect = new Rectangle((int)(sellRect.Location.X + sellRect.Width - sellLabelSize.Width - 10), 0, (int)Math.Ceiling(sellLabelSize.Width), height);
                var sellFgBrush = new SolidBrush(sellForeColor);
                try
                {
                    TextUtils.DrawString(g, sellString, labelFont, sellFgBrush, sellLabelRect, format, false);
                }
                finally
                {
                    sellFgBrush?.Dispose();
                }

                // SELL VALUE
                var sellValueSize = TextUtils.MeasureString(g, currentData.BidPrice, priceFont);
                var sellValueRect = new Rectangle(sellRect.Location.X + 10, 0, (int)Math.Ceiling(sellValueSize.Width), height);
                var sellValueBrush = new SolidBrush(sellForeColor);
                try
                {
                    TextUtils.DrawString(g, currentData.BidPrice, priceFont, sellValueBrush, sellValueRect, format, false);
                }
                finally
                {
                    sellValueBrush?.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns in compact view. Otherwise it draws the volumes in the lower row, starting at
        /// Height/2 and filling the remaining height. For a height of 61 the top row is 30 and the
        /// volume row 31, starting at Y 30. The sell half shows BidVolume and the buy half
        /// AskVolume.
        /// </summary>
        void DrawVolume(Graphics g)
        {
            if (IsCompactView)
                return;

            int height = Height / 2;
            int height2 = Height - height;

            var sellRect = new Rectangle(sellArea.X, height, sellArea.Width, height2);
            var buyRect = new Rectangle(buyArea.X, height, buyArea.Width, height2);

            // The value returned by ArabizingFormText is used as the format string for the volume.
            string sellText = string.Format("{0}".ArabizingFormText(79), currentData.BidVolume);
            string buyText = string.Format("{0}".ArabizingFormText(79), currentData.AskVolume);

            var format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TextColumn, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            // Each brush is disposed in finally so a failed DrawString does not leak a GDI handle.
            var sellFgBrush = new SolidBrush(sellForeColor);
            try
            {
                TextUtils.DrawString(g, sellText, volumeFont, sellFgBrush, sellRect, format, false);
            }
            finally
            {
                sellFgBrush?.Dispose();
            }

            var buyFgBrush = new SolidBrush(buyForeColor);
            try
            {
                TextUtils.DrawString(g, buyText, volumeFont, buyFgBrush, buyRect, format, false);
            }
            finally
            {
                buyFgBrush?.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Releases the designer container when disposing; the theme fonts and colours held in
        /// fields are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 60);
        }
        #endregion
    }
}
