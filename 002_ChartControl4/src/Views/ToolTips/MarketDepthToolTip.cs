/*
 * Shows the details of one highlighted market depth bar in a single shared tooltip, as a
 * two-column grid of localized labels and values: type, ID, price, volume and number of quotes.
 * Setting HighlightedBar marks the layout as stale and invalidates the control. The next Paint
 * measures all ten strings, builds the cells, and resizes the tooltip before drawing the border
 * and cells. The custom-location handler then places the tooltip just above the bar, using the
 * bar's rectangle converted to screen coordinates.
 */
using System;
using System.Drawing;
using FenvoVo.ToolTips;
using System.Drawing.Drawing2D;
using Common;
using System.Windows.Forms;
using LanguageManager = ChartControl4.FormTextLocalizer;

namespace ChartControl4.Views.ToolTips
{
    public class MarketDepthToolTip : ChartCustomToolTipBase
    {
        /// <summary>
        /// One text cell of the grid, holding its own text, font, colour and a right-to-left aware
        /// rectangle.
        /// </summary>
        public class MarketDepthToolTipDrawableCellInfo
        {
            #region Properties

            /// <summary>
            /// Reference rectangle passed to DrawingUtils.rtl whenever Bounds is assigned. Title
            /// cells get the tooltip's client rectangle, but value cells get their title cell's
            /// bounds.
            /// </summary>
            private Rectangle parent;
            public Rectangle Parent
            {
                get { return parent; }
                private set { parent = value; }
            }

            private Rectangle bounds;
            public Rectangle Bounds
            {
                get { return bounds; }
                // The assigned rectangle is passed through DrawingUtils.rtl with the Arabic flag
                // and Parent, so the stored Bounds can differ from the value assigned. Parent has
                // to be set first, and the constructor guarantees that.
                set
                {
                    bounds = value;
                    bounds = DrawingUtils.rtl(GlobalFlags.IsArabic, bounds, Parent);
                }
            }

            private string text;
            public string Text
            {
                get { return text; }
                set { text = value; }
            }

            private System.Drawing.Font textFont;
            public System.Drawing.Font TextFont
            {
                get { return textFont; }
                set { textFont = value; }
            }

            private Color textColor;
            public Color TextColor
            {
                get { return textColor; }
                set { textColor = value; }
            }


            #endregion
            /// <summary>
            /// Font and colour come from the current theme when the cell is built, so a later theme
            /// change does not reach cells that already exist.
            /// </summary>
            public MarketDepthToolTipDrawableCellInfo(Rectangle parent)
            {
                this.Parent = parent;

                this.TextFont = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;
                this.TextColor = ObtaRia.Main.CurrentTheme.MarketDepthAnnotation_ToolTipForeColor;
            }

            /// <summary>
            /// Uses the same string format that GetToolTipCellApproriateWidth measures with:
            /// near-aligned, vertically centred, single line, right-to-left when Arabic. A cell's
            /// width is therefore enough for its text.
            /// </summary>
            public void Draw(System.Drawing.Graphics g)
            {
                System.Drawing.StringFormat sft = StringFormatUtil.GetStringFormat
                       (StringFormatUtil.StringFormatType.GenericTypographic,
                                StringAlignment.Near, StringAlignment.Center,
                                (GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : 0) |
                                   StringFormatFlags.NoWrap);
                using (SolidBrush sb = new SolidBrush(TextColor))
                {
                    TextUtils.DrawString(g, Text, TextFont, sb, new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height), sft, false);
                }
            }
        }

        private TickerChartLive.Services.MarketDepthAnnotation.MarketDepthAnnotationBar highlightedBar;
        public TickerChartLive.Services.MarketDepthAnnotation.MarketDepthAnnotationBar HighlightedBar
        {
            get
            {
                return highlightedBar;
            }
            // Setting status forces the next Paint to rebuild the layout, which can change the
            // size, for the new bar. Invalidate queues that repaint.
            set
            {
                highlightedBar = value;
                status = true;
                Invalidate();
            }
        }

        public override ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.ChartMarketDepth;
            }
        }

        /// <summary>
        /// Shared instance, created lazily and created again if the previous one was disposed.
        /// </summary>
        private static MarketDepthToolTip instance;
        public static MarketDepthToolTip Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new MarketDepthToolTip();
                }
                return instance;
            }
        }
               
        /// <summary>
        /// status starts true, so the first Paint with a bar builds the cells before they are
        /// drawn.
        /// </summary>
        public MarketDepthToolTip()
            : base()
        {
            status = true;
            Alignment = FenvoVo.ToolTips.ToolTipAlignment.TopCenterParent;
            // Width measurement reads this.Font, so it is set to the same theme font the cells
            // draw with.
            this.Font = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;

            this.Paint += new PaintEventHandler(MarketDepthToolTip_Paint);
            ToolTipCustomLocationRequested += new ToolTipCustomLocationEventHandler(MarketDepthToolTip_ToolTipCustomLocationRequested);
        }

        /// <summary>
        /// Needs HighlightedBar to be set, because it reads the bar's TestingRect with no null
        /// check. For example, a bar at screen left 100, width 40 and top 300, with a 150x100
        /// tooltip, gives top 200 and l = 100 + 20 - 150 = -30. That point goes to
        /// ReCalculateLocationToScreenBounds together with the chart's client rectangle.
        /// </summary>
        void MarketDepthToolTip_ToolTipCustomLocationRequested(Control parent, Rectangle curBounds)
        {
            Rectangle sss = TickerChartControl.ChartWinControl1.RectangleToScreen(System.Drawing.Rectangle.Round(this.HighlightedBar.TestingRect));

            
            int top = sss.Top - this.Height;
            int l = sss.Left + sss.Width / 2 - this.Width;

            this.Location = FenvoVo.ToolTips.ToolTipService.Instance.ReCalculateLocationToScreenBounds(this.TickerChartControl,this.Size,
                new System.Drawing.Point(l, top),
                this.TickerChartControl.ChartWinControl1.ClientRectangle);
        }

        /// <summary>
        /// Any exception while painting is logged rather than thrown, so a bad bar leaves the
        /// tooltip partly drawn instead of crashing the paint loop.
        /// </summary>
        void MarketDepthToolTip_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (this.HighlightedBar == null)
                    return;

                // The layout is built at most once per HighlightedBar assignment. Later repaints
                // reuse the existing cells.
                if (status)
                {
                    PrepareDrawableItems(e.Graphics);
                    status = false;
                }

                // Width and height are reduced by one because DrawRectangle covers width+1 by
                // height+1 pixels, and the right and bottom edges would otherwise fall outside the
                // client area.
                Rectangle rec = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                using (Pen bp = new Pen(this.BorderColor))
                {
                    e.Graphics.DrawRectangle(bp, rec);
                }

                typeTitleCell.Draw(e.Graphics);
                typeValueCell.Draw(e.Graphics);

                idTitleCell.Draw(e.Graphics);
                idValueCell.Draw(e.Graphics);

                priceTitleCell.Draw(e.Graphics);
                priceValueCell.Draw(e.Graphics);

                volumeTitleCell.Draw(e.Graphics);
                volumeValueCell.Draw(e.Graphics);

                quotesTitleCell.Draw(e.Graphics);
                quotesValueCell.Draw(e.Graphics);
            }
            catch (Exception err)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err);
            }
            
        }

        #region UI Items
        /// <summary>
        /// These cells stay null until PrepareDrawableItems first runs. Paint only reaches them
        /// after that, because status starts true.
        /// </summary>
        MarketDepthToolTipDrawableCellInfo typeTitleCell;
        MarketDepthToolTipDrawableCellInfo typeValueCell;

        MarketDepthToolTipDrawableCellInfo idTitleCell;
        MarketDepthToolTipDrawableCellInfo idValueCell;

        MarketDepthToolTipDrawableCellInfo priceTitleCell;
        MarketDepthToolTipDrawableCellInfo priceValueCell;

        MarketDepthToolTipDrawableCellInfo volumeTitleCell;
        MarketDepthToolTipDrawableCellInfo volumeValueCell;

        MarketDepthToolTipDrawableCellInfo quotesTitleCell;
        MarketDepthToolTipDrawableCellInfo quotesValueCell;
        #endregion

        /// <summary>
        /// True while the cells do not match the current HighlightedBar.
        /// </summary>
        private bool status;

        /// <summary>
        /// Lays out five rows, each 17 pixels tall and 5 pixels apart. Title cells sit at x=5, and
        /// value cells start 20 pixels after the title's right edge. Both columns share one width,
        /// so every label and value fits.
        /// </summary>
        private void PrepareDrawableItems(System.Drawing.Graphics g)
        {
            Common.MarketDepth.BidAskFieldsInfo bidAskInfo = this.HighlightedBar.Parent.BidAskField;
            int finalColumnWidth = GetToolTipCellApproriateWidth(g, bidAskInfo);

            // Width is set before any cell is created, so the title cells take the new client
            // rectangle as their reference. For example, a column width of 60 gives 170: titles
            // span x 5–65, values x 85–145, and 25 pixels are left at the right.
            this.Width = (finalColumnWidth * 2) + 50;
            #region Type
            typeTitleCell = new MarketDepthToolTipDrawableCellInfo(ClientRectangle);
            // The first row starts at y=10. The rows that follow start 5 pixels below the previous
            // row's bottom, so the tops are 10, 32, 54, 76 and 98.
            typeTitleCell.Bounds = new Rectangle(5, 10, finalColumnWidth, 17);
            typeTitleCell.Text = LanguageManager.ArabizingFormText("Type", 0); 
            // The value cell's reference rectangle is the title cell's already-mirrored bounds,
            // not the client rectangle.
            typeValueCell = new MarketDepthToolTipDrawableCellInfo(typeTitleCell.Bounds);
            typeValueCell.Bounds = new Rectangle(typeTitleCell.Bounds.Right + 20, 10, finalColumnWidth, 17);
            typeValueCell.Text = ((bidAskInfo.LevelType == Common.MarketDepth.MarketDepthLevelType.MarketMaker) ?
                                                LanguageManager.ArabizingFormText("Market Maker", 6) : LanguageManager.ArabizingFormText("Level", 5));
            #endregion
            #region ID
            idTitleCell = new MarketDepthToolTipDrawableCellInfo(ClientRectangle);
            idTitleCell.Bounds = new Rectangle(5, typeTitleCell.Bounds.Bottom + 5, finalColumnWidth, 17);
            idTitleCell.Text = LanguageManager.ArabizingFormText("ID", 1);
            idValueCell = new MarketDepthToolTipDrawableCellInfo(idTitleCell.Bounds);
            idValueCell.Bounds = new Rectangle(idTitleCell.Bounds.Right + 20, idTitleCell.Bounds.Top, finalColumnWidth, 17);
            idValueCell.Text = bidAskInfo.LevelId;
            #endregion
            #region Price
            priceTitleCell = new MarketDepthToolTipDrawableCellInfo(ClientRectangle);
            priceTitleCell.Bounds = new Rectangle(5, idValueCell.Bounds.Bottom + 5, finalColumnWidth, 17);
            priceTitleCell.Text = LanguageManager.ArabizingFormText("Price", 2);
            priceValueCell = new MarketDepthToolTipDrawableCellInfo(priceTitleCell.Bounds);
            priceValueCell.Bounds = new Rectangle(priceTitleCell.Bounds.Right + 20, priceTitleCell.Bounds.Top, finalColumnWidth, 17);
            priceValueCell.Text = bidAskInfo.Price.FormattedValue();
            #endregion
            #region Volume
            volumeTitleCell = new MarketDepthToolTipDrawableCellInfo(ClientRectangle);
            volumeTitleCell.Bounds = new Rectangle(5, priceValueCell.Bounds.Bottom + 5, finalColumnWidth, 17);
            volumeTitleCell.Text = LanguageManager.ArabizingFormText("Volume", 3);
            volumeValueCell = new MarketDepthToolTipDrawableCellInfo(volumeTitleCell.Bounds);
            volumeValueCell.Bounds = new Rectangle(volumeTitleCell.Bounds.Right + 20, volumeTitleCell.Bounds.Top, finalColumnWidth, 17);
            volumeValueCell.Text = bidAskInfo.Volume.FormattedValue();
            #endregion
            #region Number Of Quotes
            quotesTitleCell = new MarketDepthToolTipDrawableCellInfo(ClientRectangle);
            quotesTitleCell.Bounds = new Rectangle(5, volumeValueCell.Bounds.Bottom + 5, finalColumnWidth, 17);
            quotesTitleCell.Text = LanguageManager.ArabizingFormText("Number Of Quotes", 4);
            quotesValueCell = new MarketDepthToolTipDrawableCellInfo(quotesTitleCell.Bounds);
            quotesValueCell.Bounds = new Rectangle(quotesTitleCell.Bounds.Right + 20, quotesTitleCell.Bounds.Top, finalColumnWidth, 17);
            quotesValueCell.Text = bidAskInfo.Number.FormattedValue();
            #endregion

            // With the rows above, the last bottom is 115, so the height becomes 120, leaving a
            // 5-pixel bottom margin.
            this.Height = quotesValueCell.Bounds.Bottom + 5;
                      
            // Raised only after Width and Height are final, so any repositioning uses the finished
            // size.
            UpdateLocation = true;
        }

        /// <summary>
        /// Measures every label and value string with the tooltip font and the same string format
        /// Draw uses. It returns the widest one, rounded up to whole pixels so nothing is clipped.
        /// For example, measured widths 30 and 70 for the type row and 95 for "Number Of Quotes"
        /// give 95. The strings and localization indexes here have to stay identical to those in
        /// PrepareDrawableItems, or cells may clip.
        /// </summary>
        private int GetToolTipCellApproriateWidth(System.Drawing.Graphics g,Common.MarketDepth.BidAskFieldsInfo askBidInfo)
        {
            System.Drawing.StringFormat sft = StringFormatUtil.GetStringFormat 
                    (StringFormatUtil.StringFormatType.GenericTypographic,
                             StringAlignment.Near, StringAlignment.Center,
                             (GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : 0) |
                                StringFormatFlags.NoWrap);
            #region Type
            string type = LanguageManager.ArabizingFormText("Type", 0);
            int typeWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, type, this.Font, 0, sft).Width);

            // The value shown depends on the level type: MarketMaker gets the "Market Maker" text,
            // and every other type gets "Level".
            string typeValue = ((askBidInfo.LevelType == Common.MarketDepth.MarketDepthLevelType.MarketMaker) ? LanguageManager.ArabizingFormText("Market Maker", 6) : LanguageManager.ArabizingFormText("Level", 5));
            int typeValueWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, typeValue, this.Font, 0, sft).Width);

            int maxColumnWidth = Math.Max(typeWidth, typeValueWidth);
            #endregion
            #region ID
            string id = LanguageManager.ArabizingFormText("ID", 1);
            int idWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, id, this.Font, 0, sft).Width);

            string idValue = askBidInfo.LevelId;
            int idValueWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, idValue, this.Font, 0, sft).Width);

            maxColumnWidth = Math.Max(maxColumnWidth, Math.Max(idWidth, idValueWidth));
            #endregion
            #region Price
            string price = LanguageManager.ArabizingFormText("Price", 2);
            int priceWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, price, this.Font, 0, sft).Width);

            string priceValue = askBidInfo.Price.FormattedValue();
            int priceValueWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, priceValue, this.Font, 0, sft).Width);

            maxColumnWidth = Math.Max(maxColumnWidth, Math.Max(priceWidth, priceValueWidth));
            #endregion
            #region Volume
            string volume = LanguageManager.ArabizingFormText("Volume", 3);
            int volumeWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, volume, this.Font, 0, sft).Width);

            string volumeValue = askBidInfo.Volume.FormattedValue();
            int volumeValueWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, volumeValue, this.Font, 0, sft).Width);

            maxColumnWidth = Math.Max(maxColumnWidth, Math.Max(volumeWidth, volumeValueWidth));
            #endregion
            #region Number Of Quotes
            string numberOfQuotes = LanguageManager.ArabizingFormText("Number Of Quotes", 4);
            int numberOfQuotesWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, numberOfQuotes, this.Font, 0, sft).Width);

            string numberOfQuotesValue = askBidInfo.Number.FormattedValue();
            int numberOfQuotesValueWidth = (int)Math.Ceiling(TextUtils.MeasureString(g, numberOfQuotesValue, this.Font, 0, sft).Width);

            // Covers the last row, so maxColumnWidth is now the widest of all ten strings.
            maxColumnWidth = Math.Max(maxColumnWidth, Math.Max(numberOfQuotesWidth, numberOfQuotesValueWidth));
            #endregion
            return maxColumnWidth;
        }
    }
}
