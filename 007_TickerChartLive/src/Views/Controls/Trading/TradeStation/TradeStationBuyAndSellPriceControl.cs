/*
 * Draws a two-half order-side selector: the buy half shows the ask price and the sell half shows
 * the bid price, each beside a translated label. Theme colors are read once in the constructor,
 * and UpdateColors, plus the hover overrides in OnMouseMove, derive the four current font and back
 * colors from them before asking for a repaint. OnPaint rebuilds the two button rectangles on
 * every paint, and the mouse handlers hit-test against those stored rectangles. A click sets
 * TradeAction on the shared OrderInfo and raises OrderActionChanged only when the action really
 * changes. OrderInfo must be assigned before any mouse activity, since the color logic reads its
 * TradeAction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public class TradeStationBuyAndSellPriceControl : UserControl
    {
        /// <summary>
        /// Raised from OnMouseClick, passing on that handler's sender and mouse arguments, only
        /// after TradeAction on OrderInfo has been changed to a different value.
        /// </summary>
        public event EventHandler OrderActionChanged;

        #region Fields

        private TradeStationOrderInfo _orderInfo;
        /// <summary>
        /// The click handler writes TradeAction into this same object, so a holder of the reference
        /// sees the new side. Assigning it derives fresh colors and repaints.
        /// </summary>
        public TradeStationOrderInfo OrderInfo
        {
            get { return _orderInfo; }
            set
            {
                _orderInfo = value;
                UpdateColors();
            }
        }

        /// <summary>
        /// Theme colors and fonts are captured once here, so a theme switched later is not picked
        /// up by an existing instance.
        /// </summary>
        private readonly Color _selectedFontColor;
        private readonly Color _selectedButtonBuyColor;
        private readonly Color _selectedButtonSellColor;
        private readonly Color _selectedHoveredButtonBuyColor;
        private readonly Color _selectedHoveredButtonSellColor;

        private readonly Color _notSelectedFontColor;
        private readonly Color _notSelectedButtonBuyColor;
        private readonly Color _notSelectedButtonSellColor;

        private readonly Color _notSelectedHoveredButtonFontColor;
        private readonly Color _notSelectedHoveredButtonBuySellColor;

        /// <summary>
        /// Working colors read by OnPaint and DrawSellBuyInfo, rewritten by UpdateColors and by the
        /// hover branches of OnMouseMove.
        /// </summary>
        private Color _buyFontColor;
        private Color _buyButtonColor;
        private Color _sellFontColor;
        private Color _sellButtonColor;

        private readonly Font _colorFont;
        private readonly Font _symbolFont;

        private TradingRealTimeData _realTimeData;

        /// <summary>
        /// Set only in OnPaint, so they are empty until the first paint, and after a resize they
        /// are stale until the next one.
        /// </summary>
        private Rectangle _buyButtonRect;
        private Rectangle _sellButtonRect;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        public TradeStationBuyAndSellPriceControl()
        {
            _selectedFontColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_SelectedFontColor;
            _selectedButtonBuyColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_BuySelected_BackColor;
            _selectedButtonSellColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_SellSelected_BackColor;
            _selectedHoveredButtonBuyColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_BuySelectedHoverd_BackColor;
            _selectedHoveredButtonSellColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_SellSelectedHoverd_BackColor;

            _notSelectedFontColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_NotSelectedFontColor;
            _notSelectedButtonBuyColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            _notSelectedButtonSellColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_SellNotSelected_BackColor;

            _notSelectedHoveredButtonFontColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_NotSelectedHoverd_FontColor;
            _notSelectedHoveredButtonBuySellColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_PriceVolume_NotSelectedHoverd_BackColor;

            _symbolFont = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            _colorFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;

            InitializeComponent();

            // Every mouse move invalidates the control, so user painting with optimized double
            // buffering keeps the redraws from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            Paint += OnPaint;
            MouseClick += OnMouseClick;
            MouseMove += OnMouseMove;
            MouseEnter += ctrl_TradeStationBuyAndSell_PriceVolume_MouseEnter;
            MouseLeave += OnMouseLeave;
        }

        private void ctrl_TradeStationBuyAndSell_PriceVolume_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Buy and BuyToCover count as the buy side, and every other action counts as the sell
        /// side. This throws if OrderInfo has not been set.
        /// </summary>
        private bool IsBuyOrderSelected()
        {
            return (_orderInfo.TradeAction == TradeStationOrderAction.Buy || _orderInfo.TradeAction == TradeStationOrderAction.BuyToCover);
        }
        #endregion

        #region Color
        /// <summary>
        /// The selected half gets the selected font and back color. The other half gets the
        /// not-selected back color and the not-selected font at alpha 150, which is about 59%
        /// opacity (150/255).
        /// </summary>
        private void UpdateColors()
        {
            if (IsBuyOrderSelected())
            {
                _buyFontColor = _selectedFontColor;
                _buyButtonColor = _selectedButtonBuyColor;
                _sellFontColor = Color.FromArgb(150, _notSelectedFontColor);
                _sellButtonColor = _notSelectedButtonSellColor;
            }
            else
            {
                _buyFontColor = Color.FromArgb(150, _notSelectedFontColor);
                _buyButtonColor = _notSelectedButtonBuyColor;
                _sellFontColor = _selectedFontColor;
                _sellButtonColor = _selectedButtonSellColor;
            }

            Invalidate();
        }
        #endregion

        #region Mouse
        /// <summary>
        /// Recomputing the base colors here clears any hover highlight left by OnMouseMove.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            Cursor = Cursors.Default;
            UpdateColors();
        }

        /// <summary>
        /// Base colors are restored first so that a highlight on the half the pointer just left
        /// disappears. Only the hovered half is then overridden, and a point outside both halves
        /// keeps the base colors. An unselected hovered half gets the not-selected font at full
        /// opacity on the shared hover back color. A selected hovered half keeps the selected font
        /// on its own hover color.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            UpdateColors();

            if (_buyButtonRect.Contains(e.X, e.Y) && !IsBuyOrderSelected())
            {
                _buyFontColor = _notSelectedFontColor;
                _buyButtonColor = _notSelectedHoveredButtonBuySellColor;
            }
            else if (_buyButtonRect.Contains(e.X, e.Y) && IsBuyOrderSelected())
            {
                _buyFontColor = _selectedFontColor;
                _buyButtonColor = _selectedHoveredButtonBuyColor;
            }
            else if (_sellButtonRect.Contains(e.X, e.Y) && IsBuyOrderSelected())
            {
                _sellFontColor = _notSelectedFontColor;
                _sellButtonColor = _notSelectedHoveredButtonBuySellColor;
            }
            else if (_sellButtonRect.Contains(e.X, e.Y) && !IsBuyOrderSelected())
            {
                _sellFontColor = _selectedFontColor;
                _sellButtonColor = _selectedHoveredButtonSellColor;
            }

            Invalidate();
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            // Before the first paint both rectangles are empty and a click cannot hit either
            // half.
            if (_buyButtonRect.IsEmpty || _sellButtonRect.IsEmpty) return;

            // A click outside both halves, such as in the 6-pixel left margin, keeps the current
            // action here, so nothing changes.
            var tradeAction = _orderInfo.TradeAction;
            // A click on either half asks the service which variant of that side applies to this
            // order.
            if (_buyButtonRect.Contains(e.X, e.Y))
            {
                if (TradeStationService.Instance.IsBuyToCoverAction(_orderInfo))
                {
                    tradeAction = TradeStationOrderAction.BuyToCover;
                }
                else
                {
                    tradeAction = TradeStationOrderAction.Buy;
                }
            }
            else if (_sellButtonRect.Contains(e.X, e.Y))
            {
                if (TradeStationService.Instance.IsSellShortAction(_orderInfo))
                {
                    tradeAction = TradeStationOrderAction.SellShort;
                }
                else
                {
                    tradeAction = TradeStationOrderAction.Sell;
                }
            }

            // Clicking the half that is already selected usually yields the same action, so no
            // event fires. It can still fire if the service picks the other variant, for example
            // Buy changing to BuyToCover.
            if (tradeAction != _orderInfo.TradeAction)
            {
                _orderInfo.TradeAction = tradeAction;
                if(OrderActionChanged != null)
                    OrderActionChanged(sender, e);
            }
        }
        #endregion

        #region Events

        public void UpdateData(TradingRealTimeData realTimeData)
        {
            _realTimeData = realTimeData;
            Invalidate();
        }
        #endregion

        #region Drawing
        private void OnPaint(object sender, PaintEventArgs e)
        {
            var lastSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                // Example with width 500 and height 60: buy is (6, 0, 245, 60) with Right 251, and
                // sell is (251, 0, 500 - (245 + 11) = 244, 60), ending at 495. That leaves a
                // 6-pixel left margin and a 5-pixel right margin.
                _buyButtonRect = new Rectangle(6, 0, ClientRectangle.Width / 2 - 5, Height);
                _sellButtonRect = new Rectangle(_buyButtonRect.Right, 0, ClientRectangle.Width - (_buyButtonRect.Width + 11), Height);

                // Under Arabic both rectangles are passed through DrawingUtils.rtl with the client
                // rectangle before drawing and hit-testing, so clicks use the same adjusted
                // positions.
                if (GlobalFlags.IsArabic)
                {
                    _sellButtonRect = DrawingUtils.rtl(GlobalFlags.IsArabic, _sellButtonRect, ClientRectangle);
                    _buyButtonRect = DrawingUtils.rtl(GlobalFlags.IsArabic, _buyButtonRect, ClientRectangle);
                }

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // The buy half and sell half get opposite corner flags, and both sets flip under
                // Arabic, so the two halves always round different corners.
                using (GraphicsPath buyRect = DrawingUtils.RoundSpecificRectCorners(_buyButtonRect, 3, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic))
                using (var buyColor = new SolidBrush(_buyButtonColor))
                    e.Graphics.FillPath(buyColor, buyRect);

                using (var sellRect = DrawingUtils.RoundSpecificRectCorners(_sellButtonRect, 3, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic))
                using (var selectedColor = new SolidBrush(_sellButtonColor))
                    e.Graphics.FillPath(selectedColor, sellRect);

                DrawSellBuyInfo(e.Graphics);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
            finally
            {
                e.Graphics.SmoothingMode = lastSmoothingMode;
            }
        }

        private void DrawSellBuyInfo(Graphics g)
        {
            // Each price shows "-" until UpdateData supplies real-time data, including after null
            // is passed back in.
            var bidPrice = _realTimeData == null ? "-" : _realTimeData.BidPrice;
            var askPrice = _realTimeData == null ? "-" : _realTimeData.AskPrice;
            // The labels always use the Buy and Sell translations, even when the action is
            // BuyToCover or SellShort.
            var buyLocalisedString = TradeStationService.TranslateOrderAction(TradeStationOrderAction.Buy);
            var sellLocalisedString = TradeStationService.TranslateOrderAction(TradeStationOrderAction.Sell);

            Rectangle sellButtonRect = new Rectangle(_sellButtonRect.X, _sellButtonRect.Y, _sellButtonRect.Width, Height);
            Rectangle buyButtonRect = new Rectangle(_buyButtonRect.X, _buyButtonRect.Y, _buyButtonRect.Width, Height);

            // Measured sizes place the text against the right edge of each half and size each text
            // rectangle.
            var buySize = TextUtils.MeasureString(g, buyLocalisedString, _symbolFont);
            var buyAskSize = TextUtils.MeasureString(g, askPrice, _colorFont);
            var sellSize = TextUtils.MeasureString(g, sellLocalisedString, _symbolFont);
            var sellBidSize = TextUtils.MeasureString(g, bidPrice, _colorFont);

            var stringType = StringFormatUtil.StringFormatType.TextLabel;
            var vertical = StringAlignment.Center;
            var alignment = StringAlignment.Center;
            // Arabic text gets only the right-to-left flag. Otherwise the format uses NoWrap.
            var flags = GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap;

            var format = StringFormatUtil.GetStringFormat(stringType, alignment, vertical, flags);

            // Left to right, the label sits 10 pixels inside the left edge and the price 10 pixels
            // inside the right edge. Arabic swaps the two. Example: buy rect x=6, width 245, price
            // width 60 gives the label at x=16 and the price at 6+245-60-10=181.
            var x = GlobalFlags.IsArabic ? buyButtonRect.Location.X + buyButtonRect.Width - buySize.Width - 10 : buyButtonRect.Location.X + 10;
            // x is truncated to an integer while the width is rounded up with Ceiling, so the
            // rectangle is never narrower than the measured text.
            var buyRect = new Rectangle((int)x, 0, (int)Math.Ceiling(buySize.Width), Height);
            using (var buyFontColor = new SolidBrush(_buyFontColor))
                TextUtils.DrawString(g, buyLocalisedString, _symbolFont, buyFontColor, buyRect, format);

            x = GlobalFlags.IsArabic ? buyButtonRect.Location.X + 10 : buyButtonRect.Location.X + buyButtonRect.Width - buyAskSize.Width - 10;
            var buyAskRect = new Rectangle((int)x, 0, (int)Math.Ceiling(buyAskSize.Width), Height);
            using (var buyFontColor = new SolidBrush(_buyFontColor))
                TextUtils.DrawString(g, askPrice, _colorFont, buyFontColor, buyAskRect, format);

            // The sell half uses the same placement as the buy half, with the bid price in place
            // of the ask.
            x = GlobalFlags.IsArabic ? sellButtonRect.Location.X + sellButtonRect.Width - sellSize.Width - 10 : sellButtonRect.Location.X + 10;
            var sellRect = new Rectangle((int)x, 0, (int)Math.Ceiling(sellSize.Width), Height);
            using (var sellFontColor = new SolidBrush(_sellFontColor))
                TextUtils.DrawString(g, sellLocalisedString, _symbolFont, sellFontColor, sellRect, format);

            x = GlobalFlags.IsArabic ? sellButtonRect.Location.X + 10 : sellButtonRect.Location.X + sellButtonRect.Width - sellBidSize.Width - 10;
            var sellBidRect = new Rectangle((int)x, 0, (int)Math.Ceiling(sellBidSize.Width), Height);
            using (var sellFontColor = new SolidBrush(_sellFontColor))
                TextUtils.DrawString(g, bidPrice, _colorFont, sellFontColor, sellBidRect, format);
        }
        #endregion

        /// <summary>
        /// Only the designer container is disposed here. The fonts come from the theme and are not
        /// released by this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A new instance starts at 500×60 and scales with the font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 60);
        }
    }
}
