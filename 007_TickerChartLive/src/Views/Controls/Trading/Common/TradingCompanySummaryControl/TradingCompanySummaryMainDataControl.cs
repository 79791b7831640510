/*
 * Shows a one-row trading summary with buy, sell, last-traded and change cells, plus a small arrow
 * button that toggles extra data. Cells are created and themed once in the constructor, get their
 * values whenever RealTimeData is assigned, and are laid out lazily on the first paint after a
 * size change. Mouse handlers hit-test the same rectangles that painting uses: the arrow square
 * toggles the extra-data state and raises CompanySummaryExtraDataUpdated, and double-clicking a
 * buy, sell or last-traded value raises OrderPriceChanged with that price. An owner can also set
 * the toggle state through ShownExtraDataVisibilityChanged, which repaints without raising the
 * event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using Common;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl
{
    public class TradingCompanySummaryMainDataControl : UserControl
    {
        private IContainer components;
        private TradingRealTimeData _realTimeData;
        /// <summary>
        /// Arrow colours are read on every paint, so a change shows on the next repaint.
        /// </summary>
        private Color _arrowColor;
        private Color _arrowHoverColor;
        private TradingDrawableCellInfo _buyCell;
        private TradingDrawableCellInfo _sellCell;
        private TradingDrawableCellInfo _lastTradedCell;
        private TradingDrawableCellInfo _changeCell;
        /// <summary>
        /// Fixed at 20 in the constructor; it is both the side of the arrow square and the width of
        /// the strip kept free for it beside the cells.
        /// </summary>
        private readonly int _ssPadding;
        /// <summary>
        /// Hit area of the arrow button, computed in PrepareItems and shared by painting and every
        /// mouse handler.
        /// </summary>
        private Rectangle _ssRect;
        /// <summary>
        /// True while the pointer is over the arrow square; it selects the hover colour when
        /// painting.
        /// </summary>
        private bool _isInShowMoreButton;
        private bool _showExtraData;
        /// <summary>
        /// Starts true so the first paint computes the layout; SizeChanged sets it again.
        /// </summary>
        private bool _changeSize = true;

        public delegate void CompanySummaryShownDataUpdatedEventHandler(bool showExtraData);
        /// <summary>
        /// Raised only from a click on the arrow, with the state after toggling.
        /// </summary>
        public event CompanySummaryShownDataUpdatedEventHandler CompanySummaryExtraDataUpdated;
        public event EventHandler<OrderSelectedPriceChangedEventArgs> OrderPriceChanged;
        #region Properties
        /// <summary>
        /// These style setters only forward to the four cells, which exist once InitDesigner has
        /// run in the constructor.
        /// </summary>
        public Color ValueFontColor
        {
            set
            {
                // The change cell's value colour is overwritten on every paint by
                // GetChangeValueColor, so in practice this affects only the other three cells.
                _buyCell.ValueFontColor = value;
                _sellCell.ValueFontColor = value;
                _lastTradedCell.ValueFontColor = value;
                _changeCell.ValueFontColor = value;
            }
        }
        public Color TitleFontColor
        {
            set
            {
                _buyCell.TitleFontColor = value;
                _sellCell.TitleFontColor = value;
                _lastTradedCell.TitleFontColor = value;
                _changeCell.TitleFontColor = value;
            }
        }
        public Color SelectedBorderColor
        {
            set
            {
                _buyCell.SelectedBorderColor = value;
                _sellCell.SelectedBorderColor = value;
                _lastTradedCell.SelectedBorderColor = value;
                _changeCell.SelectedBorderColor = value;
            }
        }
        public Font TextFont
        {
            set
            {
                _buyCell.TextFont = value;
                _sellCell.TextFont = value;
                _lastTradedCell.TextFont = value;
                _changeCell.TextFont = value;
            }
        }
        public Font ValueFont
        {
            set
            {
                _buyCell.ValueFont = value;
                _sellCell.ValueFont = value;
                _lastTradedCell.ValueFont = value;
                _changeCell.ValueFont = value;
            }
        }
        public TradingRealTimeData RealTimeData
        {
            get { return _realTimeData; }
            // Assigning a value immediately copies its prices into the cells and requests a
            // repaint.
            set
            {
                _realTimeData = value;
                FillCompanyColumnsSummaryData();
            }
        }
        public Color ArrowColor
        {
            get { return _arrowColor; }
            set { _arrowColor = value; }
        }
        public Color ArrowHoverColor
        {
            get { return _arrowHoverColor; }
            set { _arrowHoverColor = value; }
        }
        #endregion
        public TradingCompanySummaryMainDataControl()
        {
            _ssPadding = 20;

            // Double buffering with all painting done in WM_PAINT prevents flicker when the
            // control is invalidated on every price update.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();

            // The cells are created here, so this must run before any property setter or paint
            // handler touches them.
            InitDesigner();
            // Theme colours are captured once at construction.
            ArrowColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_ShowMoreCompanyDetails_ArrowColor;
            ArrowHoverColor = ObtaRia.Main.CurrentTheme.LabelForeColor;

            Paint += TradingCompanySummaryMainDataControl_Paint;
            MouseMove += TradingCompanySummaryMainDataControl_MouseMove;
            MouseLeave += TradingCompanySummaryMainDataControl_MouseLeave;
            MouseClick += TradingCompanySummaryMainDataControl_MouseClick;
            MouseDoubleClick += TradingCompanySummaryMainDataControl_MouseDoubleClick;
            SizeChanged += TradingCompanySummaryMainDataControl_SizeChanged;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The minimum size equals the initial 250x40, which keeps the layout widths computed in
        /// PrepareItems positive.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(250, 40);
            MinimumSize = Size;
        }
        private void InitDesigner()
        {
            BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            
            _buyCell = new TradingDrawableCellInfo();
            _buyCell.SelectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            _buyCell.TitleFontColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _buyCell.ValueFontColor = ObtaRia.Main.CurrentTheme.TextForeColor;
            _buyCell.TextFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            _buyCell.ValueFont = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            _buyCell.Title = TcTextTranslation.ArabizingFormText("Buy_Price_Hyph_S@b/j@n", 0);
            
            _sellCell = new TradingDrawableCellInfo();
            _sellCell.SelectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            _sellCell.TitleFontColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _sellCell.ValueFontColor = ObtaRia.Main.CurrentTheme.TextForeColor;
            _sellCell.TextFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            _sellCell.ValueFont = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            _sellCell.Title = TcTextTranslation.ArabizingFormText("Sell_Price_Hyph_F@j/froC", 1);

            _lastTradedCell = new TradingDrawableCellInfo();
            _lastTradedCell.SelectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            _lastTradedCell.TitleFontColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _lastTradedCell.ValueFontColor = ObtaRia.Main.CurrentTheme.TextForeColor;
            _lastTradedCell.TextFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            _lastTradedCell.ValueFont = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            _lastTradedCell.Title = TcTextTranslation.ArabizingFormText("Last_Price_Hyph_Deal_Price_T@gjEg@j@j", 2);

            _changeCell = new TradingDrawableCellInfo();
            _changeCell.SelectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            _changeCell.TitleFontColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _changeCell.ValueFontColor = ObtaRia.Main.CurrentTheme.TextForeColor;
            _changeCell.TextFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            _changeCell.ValueFont = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            _changeCell.Title = TcTextTranslation.ArabizingFormText("Change", 3);
        }
        private void PrepareItems()
        {
            // The arrow square sits at the far edge, 8 pixels from the top; for a width of 250
            // this gives X 230 to 250 and Y 8 to 28 before the DrawingUtils.rtl adjustment.
            _ssRect = new Rectangle(Width - _ssPadding, 8, _ssPadding, _ssPadding);
            _ssRect = DrawingUtils.rtl(GlobalFlags.IsArabic, _ssRect, ClientRectangle);
            // Worked example at width 250: tempWidth is 230, changeWidth is 76 and each price cell
            // is (230 - 76) / 3 = 51, so the cells span 0-51, 51-102, 102-153 and 153-229.
            var tempWidth = Width - _ssPadding;
            var changeWidth = tempWidth / 3;
            _buyCell.InitBounds(new Rectangle(0, 0, (tempWidth - changeWidth) / 3, Height), new Padding(0), ClientRectangle);
            // Each cell starts at the previous cell's resulting Bounds.Right, so these InitBounds
            // calls must stay in this order.
            _sellCell.InitBounds(new Rectangle(_buyCell.Bounds.Right, _buyCell.Bounds.Top, _buyCell.Bounds.Width, _buyCell.Bounds.Height), new Padding(0), ClientRectangle);
            _lastTradedCell.InitBounds(new Rectangle(_sellCell.Bounds.Right, _sellCell.Bounds.Top, _sellCell.Bounds.Width, _sellCell.Bounds.Height), new Padding(0), ClientRectangle);
            _changeCell.InitBounds(new Rectangle(_lastTradedCell.Bounds.Right, _lastTradedCell.Bounds.Top, changeWidth, Height), new Padding(0), ClientRectangle);
        }

        private void FillCompanyColumnsSummaryData()
        {
            // These values are read without a null check on RealTimeData.
            _buyCell.Value = RealTimeData.BidPrice;
            _sellCell.Value = RealTimeData.AskPrice;
            _lastTradedCell.Value = RealTimeData.LastTradePrice;
            // Builds text such as "1.5(2.0)" from ChangeValue and ChangePercentValue;
            // GetChangeValueColor parses the ChangeValue part again to pick a colour.
            _changeCell.Value =string.Format( "{0}({1})" ,RealTimeData.ChangeValue ,RealTimeData.ChangePercentValue);
            Invalidate();
        }
        private Color GetChangeValueColor()
        {
            // If ChangeValue is missing or cannot be parsed, changeValue stays 0 and the neutral
            // text colour is returned; "-0.25" gives the down colour.
            double changeValue =0;
            if (RealTimeData != null)
                double.TryParse(RealTimeData.ChangeValue, out changeValue);
            if (changeValue > 0)
                return ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceUpColor;
            else if (changeValue < 0)
                return ObtaRia.Main.CurrentTheme.ChartOrder_PositionPriceDownColor;
            return ObtaRia.Main.CurrentTheme.TextForeColor;
        }
        /// <summary>
        /// Draws a chevron two pixels thick rather than a filled triangle; the original smoothing
        /// mode is restored even if drawing throws.
        /// </summary>
        private void DrawUnFilledUpDownArrow(Graphics g, Rectangle rect, SolidBrush brush, bool isUpArrow)
        {
            var oldSmoothingMode = g.SmoothingMode;
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // With rect at (230, 8, 20, 20) and an up arrow, p1 is (240, 9), p2 and p3 are
                // (235, 14) and (245, 14), and p4, p5 and p6 are (240, 11), (235, 16) and (245,
                // 16).
                int sign = isUpArrow ? -1 : 1;
                var p1 = new Point(rect.X + (rect.Width / 2), (rect.Y + rect.Height) / 2 + (sign * 5));
                var p2 = p1;
                p2.Offset(-5, -sign * 5);
                var p3 = p1;
                p3.Offset(5, -sign * 5);
                var p4 = p1;
                p4.Offset(0, -sign * 2);
                var p5 = p4;
                p5.Offset(-5, -sign * 5);
                var p6 = p4;
                p6.Offset(5, -sign * 5);
                // The outline runs along the lower edge from left to right and back along the
                // upper edge, closing at p2.
                g.FillPolygon(brush, new[] { p2, p5, p4, p6, p3, p1, p2 });
            }
            finally
            {
                g.SmoothingMode = oldSmoothingMode;
            }
        }
        /// <summary>
        /// Lets the owner sync the arrow state without raising CompanySummaryExtraDataUpdated, so
        /// there is no event loop.
        /// </summary>
        public void ShownExtraDataVisibilityChanged(bool showExtraData)
        {
            _showExtraData = showExtraData;
            Invalidate();
        }
        #region handlers
        void TradingCompanySummaryMainDataControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Layout is done here rather than in SizeChanged so it runs against the final
                // size, and only once per resize.
                if (_changeSize)
                {
                    PrepareItems();
                    _changeSize = false;
                }
                _buyCell.Draw(e.Graphics);
                _sellCell.Draw(e.Graphics);
                _lastTradedCell.Draw(e.Graphics);
                // The change colour is recomputed on every paint so it follows the latest
                // ChangeValue.
                _changeCell.ValueFontColor = GetChangeValueColor();
                _changeCell.Draw(e.Graphics);
                var brush = new SolidBrush(_isInShowMoreButton ? ArrowHoverColor : ArrowColor);
                try
                {
                    // When extra data is shown, the arrow points up; otherwise it points down.
                    DrawUnFilledUpDownArrow(e.Graphics, _ssRect, brush, _showExtraData);
                }
                finally
                {
                    brush?.Dispose();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        void TradingCompanySummaryMainDataControl_MouseLeave(object sender, EventArgs e)
        {
            // Only resets the cursor and tooltip when the pointer left while over the arrow.
            if (_isInShowMoreButton)
            {
                if (Cursor != Cursors.Default)
                {
                    Cursor = Cursors.Default;
                }
                _isInShowMoreButton = false;
                ToolTipService.Instance.Hide(ToolTipType.CustomText);
            }
        }

        void TradingCompanySummaryMainDataControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The arrow check comes first and returns early, so its hand cursor and tooltip take
            // priority over the value areas.
            if (_ssRect.Contains(e.Location))
            {
                if (Cursor != Cursors.Hand)
                {
                    Cursor = Cursors.Hand;
                }
                if (!_isInShowMoreButton)
                {
                    _isInShowMoreButton = true;
                }

                var tip = CustomTextToolTip.Instance;
                // The tooltip offers the opposite of the current state, hide when extra data is
                // shown and show otherwise.
                tip.ToolTipText = this._showExtraData ? TcTextTranslation.ArabizingFormText("Hide_S@s", 12) : TcTextTranslation.ArabizingFormText("Show_D@'", 11);
                // Centres the tooltip horizontally under the arrow, 5 pixels below its bottom
                // edge, converted to screen coordinates.
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, this
                                             , PointToScreen(new Point(_ssRect.X + ((_ssRect.Width / 2) - (CustomTextToolTip.Instance.Width / 2)), _ssRect.Bottom + 5)));
                return;
            }
            // These three value areas are the double-click targets, so they get the hand cursor;
            // the change cell is not clickable.
            if (_buyCell.ValueBounds.Contains(e.Location) || _sellCell.ValueBounds.Contains(e.Location)
                || _lastTradedCell.ValueBounds.Contains(e.Location))
            {
                if (Cursor != Cursors.Hand)
                {
                    Cursor = Cursors.Hand;
                }
                return;
            }
            if (Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
            if (_isInShowMoreButton)
            {
                _isInShowMoreButton = false;
            }
            // Hide is called on every move outside the arrow and value areas, even when no tooltip
            // is visible.
            ToolTipService.Instance.Hide(ToolTipType.CustomText);
        }

        void TradingCompanySummaryMainDataControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (!_ssRect.Contains(e.Location))
            {
                return;
            }
            // The click only flips the field and notifies listeners; the arrow is redrawn on the
            // next paint, for example when ShownExtraDataVisibilityChanged invalidates.
            _showExtraData = !_showExtraData;
            if (CompanySummaryExtraDataUpdated != null)
            {
                CompanySummaryExtraDataUpdated(_showExtraData);
            }
        }
        void TradingCompanySummaryMainDataControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A later matching cell overrides an earlier one, and a price that converts to 0
            // raises no event.
            double newPrice = 0;
            if (_buyCell.ValueBounds.Contains(e.Location))
            {
                newPrice = _buyCell.Value.ToDouble_WithHandlingSpecificValues();
            }
            if (_sellCell.ValueBounds.Contains(e.Location))
            {
                newPrice = _sellCell.Value.ToDouble_WithHandlingSpecificValues();
            }
            if (_lastTradedCell.ValueBounds.Contains(e.Location))
            {
                newPrice = _lastTradedCell.Value.ToDouble_WithHandlingSpecificValues();
            }
            if (newPrice != 0 && OrderPriceChanged != null)
            {
                // The price is passed on as a decimal converted from the parsed double.
                OrderPriceChanged(this, new OrderSelectedPriceChangedEventArgs((decimal)newPrice));
            }
        }
        private void TradingCompanySummaryMainDataControl_SizeChanged(object sender, EventArgs e)
        {
            // Marks the layout stale so the next paint runs PrepareItems with the new size.
            _changeSize = true;
            Invalidate();
        }
        #endregion
      

    }
}
