/*
 * Draws a fixed-size toolbar item that cannot be selected, showing a liquidity percentage as a
 * two-colour bar with the value printed over it. DrawMenuItem treats Liquidity as a value from 0
 * to 100: it fills that share of the padded area with the first colour and the rest with the
 * second, and mirrors the split when drawing right to left. The printed number is formatted for
 * the general index of the market named by the owning MarketSummaryControl, so that control must
 * be set before the item paints.
 */
using System.Drawing;
using Common;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Controls.MarketSummary;
using ObtaRia;
using GlobalStaticRepository = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.FlatToolbarItems
{
    public class LiquidityFlatToolbarItemControl : FlatToolbarItem
    {
        /// <summary>
        /// Holds a percentage, not a fraction; setting it through the property repaints the item.
        /// </summary>
        private double liquidity;
        private Color liquidityColor1;
        private Color liquidityColor2;
        private MarketSummaryControl marketSummaryControl;

        public double Liquidity
        {
            get
            {
                return liquidity;
            }
            set
            {
                this.liquidity = value;
                // Repaints so the bar follows each new value; the colour setters below do not
                // repaint.
                this.Invalidate();
            }
        }
        public Color LiquidityColor1
        {
            get
            {
                return liquidityColor1;
            }
            set
            {
                this.liquidityColor1 = value;
            }
        }
        public Color LiquidityColor2
        {
            get
            {
                return liquidityColor2;
            }
            set
            {
                this.liquidityColor2 = value;
            }
        }

        public LiquidityFlatToolbarItemControl(MarketSummaryControl parent)
        {
            // This goes through the property, so Invalidate runs here too. On a 96-pixel area, 0.5
            // gives 96*0.5/100 = 0.48, which truncates to 0 pixels of the first colour.
            this.Liquidity = 0.5;
            this.marketSummaryControl = parent;
            this.liquidityColor1 = Main.CurrentTheme.Grid_LiquidityBar_BackColor_UpColor;
            this.liquidityColor2 = Main.CurrentTheme.Grid_LiquidityBar_BackColor_DownColor;
            this.Width = 100;
            this.Selectable = false;
            this.DropDownItems.Clear();
            this.ContentPadding = new System.Windows.Forms.Padding(2, 3, 2, 3);
        }

        public override Size CalculateSizeWithPaddingAndMargin(Graphics g)
        {
            // Both size methods ignore g and the text and return the stored size, so the Width of
            // 100 set in the constructor decides the layout.
            return new Size(this.Width, this.Height);
        }
        public override Size CalculateSize(Graphics g)
        {
            return new Size(this.Width, this.Height);
        }
        /// <summary>
        /// isMouseHover, the hover colours and arrowColor are not used, so the bar looks the same
        /// under the mouse.
        /// </summary>
        public override void DrawMenuItem(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderLeftToRight, Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor, Color arrowColor)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            Rectangle rect = new Rectangle(ClientRect.X + this.ContentPadding.Left, ClientRect.Y + this.ContentPadding.Top, ClientRect.Width - (this.ContentPadding.Left + this.ContentPadding.Right), ClientRect.Height - (this.ContentPadding.Top + this.ContentPadding.Bottom));
            // Example: a ClientRect 100 wide with padding of 2 on each side gives rect.Width 96,
            // and Liquidity 50 gives 96*50/100 = 48 pixels of the first colour; the int cast drops
            // any fraction.
            int myWidth = (int)((rect.Width * this.Liquidity) / 100.0);

            // Right to left puts the first-colour share against the right edge and the rest on the
            // left. In both directions the bars end 3 pixels above the padded bottom.
            if (isRightToLeft)
            {
                using (SolidBrush UpBrush = new SolidBrush(this.liquidityColor1))
                {
                    g.FillRectangle(UpBrush, new Rectangle(rect.X + (rect.Width - myWidth), rect.Y, myWidth, rect.Height - 3));
                }

                using (SolidBrush DownBrush = new SolidBrush(this.liquidityColor2))
                {
                    g.FillRectangle(DownBrush, new Rectangle(rect.X, rect.Y, rect.Width - myWidth, rect.Height - 3));
                }
            }
            else
            {
                using (SolidBrush UpBrush = new SolidBrush(this.liquidityColor1))
                {
                    g.FillRectangle(UpBrush, new Rectangle(rect.X, rect.Y, myWidth, rect.Height - 3));
                }

                using (SolidBrush DownBrush = new SolidBrush(this.liquidityColor2))
                {
                    g.FillRectangle(DownBrush, new Rectangle(rect.X + myWidth, rect.Y, rect.Width - myWidth, rect.Height - 3));
                }
            }

            // Uses the same padded area as the bar, raised one pixel for the text.
            Rectangle textRect = new Rectangle(ClientRect.X + this.ContentPadding.Left, ClientRect.Y + this.ContentPadding.Top - 1, ClientRect.Width - (this.ContentPadding.Left + this.ContentPadding.Right), ClientRect.Height - (this.ContentPadding.Top + this.ContentPadding.Bottom));

            // The market code of marketSummaryControl picks the index symbol, which decides how
            // ToStringFormattedAccordingToMarket formats the value.
            string myIndex = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(this.marketSummaryControl.MarketAbrv);
            string myText = GlobalStaticRepository.Instance.ToStringFormattedAccordingToMarket(myIndex, this.Liquidity, 2) + "%";

            StringFormat SF = null;

            // Text direction follows the global Arabic flag rather than isRightToLeft, and
            // alwaysRenderLeftToRight overrides it; every branch centres the text both
            // horizontally and vertically.
            if (GlobalFlags.IsArabic)
            {
                if (alwaysRenderLeftToRight)
                {
                    SF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center);
                }
                else
                {
                    SF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
            }
            else
            {
                SF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center);
            }

            using (SolidBrush TextBrush = new SolidBrush(this.TextColor))
            {
                TextUtils.DrawString(g, myText, this.TextFont.Font, TextBrush, textRect, SF, false);
            }
        }
        /// <summary>
        /// The override is empty, so this item builds no menu content of its own.
        /// </summary>
        protected override void populateDrawableMenu()
        {
        }
    }
}
