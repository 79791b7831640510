/*
 * Shows a hover pop-up for one market-watch company: a header with the company name and logo, an
 * optional Buy/Sell row, a quote grid and an optional financial-indicators panel. One shared
 * instance is reused; setting CompanySymbol lays the pop-up out for that symbol, fills the header
 * and pushes the latest quote snapshot into both data controls. Column widths are measured once,
 * at construction, from the visible-column settings and handed to both controls so they line up.
 * As a quotes subscriber it names the fields it needs under a fixed filter id. Buy and Sell clicks
 * check trading authorization before opening the broker order screens.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using Common.Market;

using FenvoVo.CustomControls;
using FenvoVo.ToolTips;

using ObtaRia;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Controls.InstantDetailedQuote;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.ToolTips.Annotations;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.ToolTips.MarketWatch
{
    /// <summary>
    /// Pop-up built in code rather than by a designer. The size stored at construction is the full
    /// size, including the Buy/Sell row, and each symbol change shrinks from that size when the row
    /// is hidden.
    /// </summary>
    public class MarketWatchInstantDetailedQuoteToolTip : CustomToolTipBase, IQuotesSubscriber
    {
        # region Not Related To Designer
        /// <summary>
        /// Identifies this pop-up to ToolTipService; the Buy/Sell click handlers pass it back to
        /// Hide so that only this pop-up closes.
        /// </summary>
        public override ToolTipType ToolTipType { get { return ToolTipType.MarketWatchInstantDetailedQuote; } }

        #region Filed
        /// <summary>
        /// Header text in the form "Name - Symbol", drawn by LblCompanyInfo_Paint; null until a
        /// known symbol is set.
        /// </summary>
        private string _companyName;
        /// <summary>
        /// Logo annotation of the current company, or null when it has none. Its Bounds are written
        /// during header paint and read by the mouse hit test.
        /// </summary>
        private AnnotationDrawableItem _annotationDrawableItem;
        /// <summary>
        /// Shared instance returned by Instance(); it is replaced only once it is null or disposed.
        /// </summary>
        private static MarketWatchInstantDetailedQuoteToolTip _cxt;
        /// <summary>
        /// Screen that opened the pop-up; the Buy/Sell handlers activate it and use it as the owner
        /// of the order screens.
        /// </summary>
        private readonly MarketWatchScreen _marketWatchScreen;
        private CustomLabel _lblCompanyInfo;
        private PictureBox _picSettings;
        private CustomLabel _lblBuy;
        private CustomLabel _lblSell;
        private InstantDetailedQuoteCustomGridControl _instantDetailedQuoteGrid;
        private InstantDetailedQuoteFinancialIndicatorsControl _instantDetailedQuoteFinancialIndicator;
        /// <summary>
        /// Full pop-up size with the Buy/Sell row, fixed at construction. InvalidateControlSize
        /// always starts from it, so switching symbols never shrinks the pop-up more than once.
        /// </summary>
        private Size _cachedSize;
        #endregion

        #region Properties

        /// <summary>
        /// Reads the symbol back from the grid, which the setter also uses as the store for the
        /// current symbol.
        /// </summary>
        public string CompanySymbol
        {
           get{ return _instantDetailedQuoteGrid.CompanySymbol; }
           // The order matters: layout first, then the symbol goes to both data controls, then the
           // header data, then the snapshot, which reads the symbol back from the grid. For an
           // unknown symbol the method returns before the name, logo and snapshot are refreshed.
           set
            {
               InvalidateControlSize(value);
               _instantDetailedQuoteGrid.CompanySymbol = value;
               _instantDetailedQuoteFinancialIndicator.CompanySymbol = value;

               CompanyRowInfo curComapnyRowInfo =  MarketsInfoService.Instance.GetCompanyInfo(value);
                if (curComapnyRowInfo == null) return;

                _companyName = curComapnyRowInfo.Name + @" - " + curComapnyRowInfo.SymbolWithoutAbrv;
                // Only the first Logo-type annotation is used; if there is none, the header draws
                // no icon and the logo hit test is off.
                var matchedAnnotation = curComapnyRowInfo.CompanyAnnotations.Where((curAnnotation) => curAnnotation.Type == AnnotationType.Logo).FirstOrDefault();
                _annotationDrawableItem = matchedAnnotation != null ? new AnnotationDrawableItem(matchedAnnotation) : null;

                // Repaints only the header label so the new name and logo are drawn.
                _lblCompanyInfo.Invalidate();
                HandleCompanySnapShot();
            }
        }

        /// <summary>
        /// Lays the pop-up out for a symbol. The Buy/Sell row is shown only when a broker is
        /// connected, the setting is on and the symbol is tradable. Without the row, the grid moves
        /// up and the height drops by 35.
        /// </summary>
        private void InvalidateControlSize(string value)
        {
            Size curSize = _cachedSize;
            // Unlike the check made at construction, this one also requires the given symbol to be
            // allowed to trade, so the row can differ from one company to the next.
            bool showBuySell = BrokersController.IsConnectedWithBroker() && BrokersController.ShowBuyAndSellOnMarketWatchDetailedQuote()
                                && BrokersController.IsCompanyIsAllowedToTrade(value);

            _lblBuy.Visible = showBuySell;
            _lblSell.Visible = showBuySell;

            if (showBuySell)
            {
                // The grid goes at y 75, below the Buy/Sell labels. These start at the header
                // bottom plus 10 (10 + 21 + 10 = 41) and are 24 high, ending at 65.
                _instantDetailedQuoteGrid.Location = new Point(5, 75);
                _instantDetailedQuoteFinancialIndicator.Location = new Point(5, _instantDetailedQuoteGrid.Bottom + 15);
            }
            else
            {
                // Without the row, the grid goes right under the header at y 31 + 10 = 41, which
                // is 34 px higher. That matches the 35 px taken off the height below.
                _instantDetailedQuoteGrid.Location = new Point(_instantDetailedQuoteGrid.Location.X, _lblCompanyInfo.Bottom + 10);
                _instantDetailedQuoteFinancialIndicator.Location = new Point(5, _instantDetailedQuoteGrid.Bottom + 15);
                curSize = new Size(curSize.Width, curSize.Height - 35);
            }

            // ClientSize is set and then Size is copied from it, so the outer size equals the
            // client size computed here.
            ClientSize = curSize;
            Size = ClientSize;

            // Both data controls are made 10 px narrower than the pop-up, leaving a 5 px margin on
            // each side of their x of 5.
            _instantDetailedQuoteFinancialIndicator.Width = _instantDetailedQuoteGrid.Width = Width - 10;
        }

        # endregion

        #region Constructors and OverRides
        /// <summary>
        /// Returns the shared pop-up, creating it on first use or after disposal. While an instance
        /// is alive, the parent passed on later calls is ignored and the first parent stays in use.
        /// </summary>
        public static MarketWatchInstantDetailedQuoteToolTip Instance(MarketWatchScreen parent)
        {
            if (_cxt == null || _cxt.IsDisposed)
                _cxt = new MarketWatchInstantDetailedQuoteToolTip(parent);

            return _cxt;
        }

        /// <summary>
        /// Builds every child control through InitDesigner before setting the alignment and mouse
        /// tracking that the base class uses.
        /// </summary>
        public MarketWatchInstantDetailedQuoteToolTip(MarketWatchScreen parent)
            : base()
        {
            _marketWatchScreen = parent;
            InitDesigner();
            Alignment = ToolTipAlignment.Bottom;
            IsSupportMouseTracker = true;
        }

        /// <summary>
        /// Builds and places every child control. The column widths are measured first because they
        /// set the pop-up width, and that width drives every later position.
        /// </summary>
        private void InitDesigner()
        {
            this.SuspendLayout();

            Dictionary<int, int> columnsWidth = GetColumnsWidth();

            int width = GetWidth(columnsWidth);
            bool showFinancialIndicators = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.ShowFinancialIndicators;
            // Width is the sum of all column widths plus 10 for margins. Height is grid +
            // indicators (only when shown) + 90 for the header and Buy/Sell area. For example,
            // columns summing to 400 give a width of 410.
            _cachedSize = new Size(width + 10,
                                    GetInstantDetailedGridHeight() + (showFinancialIndicators? GetFinancialIndicatorsControlHeight() : 0) + 90);

            Size = _cachedSize;
            // This first sizing takes off the 35 px Buy/Sell row when no broker or setting allows
            // trading. No symbol is known yet, so tradability is not checked here.
            ClientSize = BrokersController.IsConnectedWithBroker() && BrokersController.ShowBuyAndSellOnMarketWatchDetailedQuote()
                      ?  _cachedSize
                      :  new Size(_cachedSize.Width, _cachedSize.Height - 35);

            DoubleBuffered = true;
            Size = ClientSize;

            //// init the Settings button
            _picSettings = new PictureBox();
            _picSettings.BackColor = Color.Transparent;
            _picSettings.Image = Main.CurrentTheme.Settings_Small;
            _picSettings.SizeMode = PictureBoxSizeMode.CenterImage;
            _picSettings.Size = _picSettings.Image.Size;
            // Places the settings icon 7 px from the right edge and 10 px from the top, level with
            // the header label.
            _picSettings.Location = new Point(Right - _picSettings.Width - 7, 10);
            _picSettings.Click += PicSettings_Click;
            _picSettings.MouseMove += PicSettings_MouseMove;
            _picSettings.MouseLeave += PicSettings_MouseLeave;

            // Mirrors the icon horizontally for right-to-left layout with the same formula as the
            // Buy/Sell labels: new x = Width - width - old x.
            if (GlobalFlags.IsArabic)
                _picSettings.Location = new Point(Width - _picSettings.Width - _picSettings.Left, _picSettings.Top);

            //// init the lblCompanyInfo
            _lblCompanyInfo = new CustomLabel();
            _lblCompanyInfo.SetFont(Main.CurrentTheme.NormalBoldFont.Font);
            _lblCompanyInfo.AutoSize = false;
            _lblCompanyInfo.BackColor = Color.Transparent;
            _lblCompanyInfo.LabelForeColor = Main.CurrentTheme.LabelForeColor;
            _lblCompanyInfo.Location = new Point(4, 10);
            // The header spans the width left of the settings icon. Its text stays empty because
            // the name and logo are drawn by LblCompanyInfo_Paint.
            _lblCompanyInfo.Size = new Size(Width - _picSettings.Width - 8, 21);
            _lblCompanyInfo.Text = "";
            _lblCompanyInfo.TextAlign = ContentAlignment.MiddleCenter;
            _lblCompanyInfo.NonResizableFont = true;
            _lblCompanyInfo.TabStop = false;
            _lblCompanyInfo.Paint += LblCompanyInfo_Paint;
            _lblCompanyInfo.MouseMove += LblCompanyInfo_MouseMove;
            _lblCompanyInfo.MouseLeave += LblCompanyInfo_MouseLeave;

            //// init the lblBuy
            _lblBuy = new CustomLabel();
            _lblBuy.AutoSize = false;
            _lblBuy.BackColor = Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_BackColor;
            _lblBuy.LabelForeColor = Main.CurrentTheme.LabelForeColor;
            _lblBuy.Location = new Point(4, _lblCompanyInfo.Bottom + 10);
            // Each of Buy and Sell takes about half the width minus 10, and both sit 10 px under
            // the header.
            _lblBuy.Size = new Size(Size.Width / 2 - 10, 24);
            _lblBuy.Text = TcTextTranslation.ArabizingFormText("11921"/*Buy*/, 13);
            _lblBuy.TextAlign = ContentAlignment.MiddleCenter;
            _lblBuy.NonResizableFont = true;
            _lblBuy.TabStop = false;
            _lblBuy.SetFont(Main.CurrentTheme.NormalBoldFont.Font);
            _lblBuy.Click += LblBuy_Click;
            _lblBuy.MouseEnter += LblBuy_MouseEnter;
            _lblBuy.MouseLeave += LblBuy_MouseLeave;

            ////init the lblSell
            _lblSell = new CustomLabel();
            _lblSell.AutoSize = false;
            _lblSell.BackColor = Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_BackColor;
            _lblSell.LabelForeColor = Main.CurrentTheme.LabelForeColor;
            _lblSell.Size = new Size(Size.Width / 2 - 10, 24);
            // Sell is right-aligned with a 4 px margin, mirroring Buy's 4 px left margin.
            _lblSell.Location = new Point(Size.Width - 4 - _lblSell.Width, _lblCompanyInfo.Bottom + 10);
            _lblSell.Text = TcTextTranslation.ArabizingFormText("11909"/*Sell*/, 12);
            _lblSell.TextAlign = ContentAlignment.MiddleCenter;
            _lblSell.NonResizableFont = true;
            _lblSell.TabStop = false;
            _lblSell.SetFont(Main.CurrentTheme.NormalBoldFont.Font);
            _lblSell.Click += LblSell_Click;
            _lblSell.MouseEnter += LblSell_MouseEnter;
            _lblSell.MouseLeave += LblSell_MouseLeave;

            if (GlobalFlags.IsArabic)
            {
                // Mirrors both labels for right-to-left layout. For example, Buy at x 4 with width
                // W/2-10 moves to W - (W/2 - 10) - 4 = W/2 + 6, so Buy ends up on the right.
                _lblBuy.Location = new Point(Width - _lblBuy.Size.Width - _lblBuy.Location.X, _lblBuy.Location.Y);
                _lblSell.Location = new Point(Width - _lblSell.Size.Width - _lblSell.Location.X, _lblSell.Location.Y);
            }

            //// Init the grid 
            _instantDetailedQuoteGrid = new InstantDetailedQuoteCustomGridControl(columnsWidth);
            // Starts at y 75, the with-Buy/Sell position. InvalidateControlSize moves it when a
            // symbol is set.
            _instantDetailedQuoteGrid.Location = new Point(5, 75);

            _instantDetailedQuoteGrid.Size = new Size(Width - 10, GetInstantDetailedGridHeight());

            //// Init the Fiannancial Indicator Control
            _instantDetailedQuoteFinancialIndicator = new InstantDetailedQuoteFinancialIndicatorsControl(columnsWidth);
            _instantDetailedQuoteFinancialIndicator.Size = new Size(Width - 10, GetFinancialIndicatorsControlHeight());
            _instantDetailedQuoteFinancialIndicator.Location = new Point(5, _instantDetailedQuoteGrid.Bottom + 15);
            // The indicators control is hidden when the setting is off, matching the height left
            // out of the cached size above.
            _instantDetailedQuoteFinancialIndicator.Visible = showFinancialIndicators;
            
            this.Controls.Add(_picSettings);
            this.Controls.Add(_lblCompanyInfo);
            this.Controls.Add(_lblBuy);
            this.Controls.Add(_lblSell);

            this.Controls.Add(_instantDetailedQuoteGrid);
            this.Controls.Add(_instantDetailedQuoteFinancialIndicator);

            // Light themes use the inactive float-window color and the dark theme uses the active
            // one; the border paint handler makes the same choice.
            BackColor = !(Main.CurrentTheme is cls_Theme_Dark) ? Main.CurrentTheme.DockPanel_FloatWindow_InactiveBackColor : Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor;
            // Layout was suspended so that adding six controls causes no intermediate layouts;
            // false skips a forced layout because every position is set by hand.
            this.ResumeLayout(false);
            this.Paint += MarketWatch_InstantDetailedQuote_Paint;
        }

        /// <summary>
        /// Sums all caption and value column widths into the total content width; an empty
        /// dictionary gives 0.
        /// </summary>
        private int GetWidth(Dictionary<int, int> columnsWidthContainer)
        {
            int width = 0;
            foreach(int w in columnsWidthContainer.Values)
            {
                width += w;
            } 
            return width;
        }

        public static int GetInstantDetailedGridHeight()
        {
             return InstantDetailedQuoteCustomGridControl.GetHeight();
        }

        public static int GetFinancialIndicatorsControlHeight()
        {
            return InstantDetailedQuoteFinancialIndicatorsControl.GetHeight();
        }

        /// <summary>
        /// Pushes the latest cached quote fields for the current symbol into both data controls.
        /// When no snapshot exists, nothing is pushed and the controls keep what they show.
        /// </summary>
        private void HandleCompanySnapShot()
        {
            ConcurrentDictionary<string, FieldInfo> snapShot = QuotesTopicService.Instance.GetCompanySnapshot(CompanySymbol);
            if (snapShot != null)
            {
                _instantDetailedQuoteGrid.SnapShotRecieved(snapShot);
                _instantDetailedQuoteFinancialIndicator.SnapShotRecieved(snapShot);
            }
        }

        /// <summary>
        /// Runs when the pop-up is shown: the columns of both controls are set up first, then the
        /// snapshot is pushed into them.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            _instantDetailedQuoteGrid.SetColumns();
            _instantDetailedQuoteFinancialIndicator.SetColumns();
            HandleCompanySnapShot();
        }

        public override void HandleToolTipBeforeShown()
        {
        }

        #endregion

        # endregion

        #region IQuotesSubscriber Members
        public HashSet<string> QuoteSymbols()
        {
            return new HashSet<string>();
        }

        /// <summary>
        /// Builds the set of field codes the pop-up needs from the visible-column settings, the
        /// predefined financial columns and a fixed list of fields. Being a set, it holds each code
        /// once even when the sources overlap.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> hashSet = new HashSet<string>();
            string[] visibleColumns = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns;
            foreach (string column in visibleColumns)
            {
                // Day high and day low are not requested as fields of their own.
                if (column == AbvRFieldReference.DAY_HIGH || column == AbvRFieldReference.DAY_LOW)
                {
                    continue;
                }

                // The year-high-date column is requested as the year high and the year up/down
                // percentage rather than as its own code; the year-low-date case below does the
                // same with three related fields.
                if (column == AbvRFieldReference.YEAR_HIGH_DATE)
                {
                    hashSet.Add(AbvRFieldReference.YEAR_HIGH);
                    hashSet.Add(AbvRFieldReference.YEAR_UP_DOWN_PCT);
                    continue;
                }
                if (column == AbvRFieldReference.YEAR_LOW_DATE)
                {
                    hashSet.Add(AbvRFieldReference.YEAR_LOW);
                    hashSet.Add(AbvRFieldReference.YEAR_TO_DATE_AVERAGE);
                    hashSet.Add(AbvRFieldReference.CHANGE_FROM_YEAR_LOW);
                    continue;
                }

                hashSet.Add(column);
            }

            List<string> financialColumns = FinancialColumnService.Instance.GetPredifinedFinancialColumns();
            foreach (string c in financialColumns)
            {
                hashSet.Add(c);
            }

            //// add the columns needed for buy and sell 
            hashSet.Add(AbvRFieldReference.SYMBOL);
            hashSet.Add(AbvRFieldReference.SYMBOL_WITHOUT_ABBREVIATION);
            hashSet.Add(AbvRFieldReference.NAME);
            hashSet.Add(AbvRFieldReference.LAST_TRADE);
            hashSet.Add(AbvRFieldReference.COMPANY_ACTION);
            hashSet.Add(AbvRFieldReference.SHORT_STATUS);
            hashSet.Add(AbvRFieldReference.MARKET_SHORT_NAME);
            hashSet.Add(AbvRFieldReference.SECURITY_TYPE);
            hashSet.Add(AbvRFieldReference.PREVIOUS_CLOSE);
            hashSet.Add(AbvRFieldReference.SYMBOL_GROUP);
            hashSet.Add(AbvRFieldReference.COMPANY_ANNOTATION);
            return hashSet;
        }

        public string QuoteFilterID()
        {
            // Constant filter id under which this pop-up's subscription is registered.
            return "MarketWatch_InstantDetailedQuote";
        }

        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
        }
        #endregion

        #region Columns Width

        /// <summary>
        /// Builds the width table keyed by column slot. Even keys hold caption widths and odd keys
        /// hold value widths, with numberOfColumns pairs. Captions then widen their even slots.
        /// </summary>
        private static Dictionary<int, int> GetColumnsWidth()
        {
            Dictionary<int, int> columnsWidthContainer;
            // The value width is the widest sample text in the number font plus 5%, and never less
            // than 80. A 90 px sample gives ceil(94.5) = 95.
            Size captionLargestSize = TextRenderer.MeasureText(GlobalResources.Max_40, Main.CurrentTheme.NormalNumberFont.Font);
            int captionLargestWidth = (int)Math.Ceiling(captionLargestSize.Width * 1.05);
            captionLargestWidth = Math.Max(80, captionLargestWidth);
            
            int numberOfColumns = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.NumberOfColumns;
            columnsWidthContainer = new Dictionary<int, int>();
            // Pre-fills every slot: for 2 columns, keys 0 and 2 get 80 and keys 1 and 3 get the
            // value width.
            for (int index = 0; index < numberOfColumns * 2; index++)
            {
                columnsWidthContainer.Add(index, index % 2 == 0 ? 80 : captionLargestWidth);
            }

            string[] visibleColumns = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns;
            CalculateColumnWidth(columnsWidthContainer, visibleColumns, numberOfColumns);

            if (ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.ShowFinancialIndicators)
            {
                List<string> financialColumns = FinancialColumnService.Instance.GetPredifinedFinancialColumns();
                // Financial captions can widen the same caption slots only when the indicators
                // panel is shown, because the shared widths then have to fit both controls.
                CalculateColumnWidth(columnsWidthContainer, financialColumns.ToArray(), numberOfColumns);
            }
            return columnsWidthContainer;
        }

        /// <summary>
        /// Widens caption slots to fit the captions of the given columns, placed row by row. The
        /// slot index runs 0, 2, 4, ... and wraps back to 0 after the last column pair. With 2
        /// columns, captions go to keys 0, 2, 0, 2, and so on.
        /// </summary>
        private static void CalculateColumnWidth(Dictionary<int, int> columnsWidth, string[] defaultColumns, int numberOfColumns)
        {
            int rowIndex = 0;
            for (int columnIndex = 0; columnIndex < defaultColumns.Length; columnIndex++)
            {
                string columnCode = defaultColumns[columnIndex];
                AvailableColumnInfo colInfo = AvailableColumnsService.Instance.GetColumnInfo(columnCode, true);
                // Column codes with no known column info are skipped without moving the slot
                // index, so later captions take their slot.
                if (colInfo == null)
                    continue;

                int curWidth;
                Size captionSize = TextRenderer.MeasureText(colInfo.Caption, Main.CurrentTheme.NormalFont.Font);
                curWidth = captionSize.Width;
                // Adds 5% to the measured caption width for padding, rounded up: 100 px becomes
                // 105.
                curWidth = (int)Math.Ceiling(curWidth * 1.05);

                // With the table pre-filled this branch runs only when numberOfColumns is zero or
                // less. It then adds a caption slot of at least 80 and an 80 px value slot.
                if (!columnsWidth.ContainsKey(rowIndex))
                {
                    columnsWidth.Add(rowIndex, curWidth <= 80 ? 80 : curWidth);
                    columnsWidth.Add(rowIndex + 1, 80);
                }
                else
                {
                    var maxWidth = columnsWidth[rowIndex];
                    // Slots only ever grow: the widest caption placed in a slot sets its width.
                    if (curWidth > maxWidth)
                        columnsWidth[rowIndex] = curWidth;
                }

                rowIndex += 2;
                // Wraps to the first caption slot after the last column pair. With 3 columns the
                // index runs 0, 2, 4, then back to 0.
                if (rowIndex >= numberOfColumns * 2)
                    rowIndex = 0;
            } // end for loop
        }

        #endregion

        # region Events handlers, private method

        /// <summary>
        /// Draws a one-pixel border around the pop-up in a theme color. Width-1 and Height-1 are
        /// needed because DrawRectangle covers one pixel beyond the given size, so the right and
        /// bottom edges would fall outside the control otherwise.
        /// </summary>
        private void MarketWatch_InstantDetailedQuote_Paint(object sender,PaintEventArgs e)
        {
            Color borderColor = !(Main.CurrentTheme is cls_Theme_Dark) ? Main.CurrentTheme.DockPanel_FloatWindow_InactiveBorderColor : Main.CurrentTheme.DockPanel_FloatWindow_ActiveBorderColor;
            using (var borderPen = new Pen(borderColor))
            {
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height -1));
            }
        }

        /// <summary>
        /// Draws the company name and, if there is one, the logo to its right. The name is centered
        /// in the clip rectangle and shifted left by icon width + 5, then passed through the
        /// right-to-left helper. Exceptions are logged so a drawing error does not escape the paint
        /// event.
        /// </summary>
        void LblCompanyInfo_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                StringFormat s = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

                SizeF dimension = e.Graphics.MeasureString(_companyName, Main.CurrentTheme.NormalBoldFont.Font, e.ClipRectangle.Location, s);
                // For example, with a 200 px clip, a 120 px name and a 16 px icon: x = 100 - 60 -
                // 21 = 19. The icon then starts at the name's right edge + 5.
                Rectangle nameBounds = new Rectangle(e.ClipRectangle.X + (e.ClipRectangle.Width / 2 - (int)dimension.Width / 2) - (_annotationDrawableItem == null? 0 : _annotationDrawableItem.AnnotationInfo.Icon.Width + 5), e.ClipRectangle.Y, (int)Math.Ceiling(dimension.Width), (int)Math.Ceiling(dimension.Height));
                nameBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, nameBounds, e.ClipRectangle);

                using (SolidBrush companyNameBrush = new SolidBrush(Main.CurrentTheme.LabelForeColor))
                {
                    e.Graphics.DrawString(_companyName, Main.CurrentTheme.NormalBoldFont.Font, companyNameBrush, nameBounds, s);
                }


                if (_annotationDrawableItem != null)
                {
                    // The icon bounds are stored on the annotation item because
                    // LblCompanyInfo_MouseMove hit-tests against them, so the hit area always
                    // matches the last drawn position.
                    _annotationDrawableItem.Bounds = new Rectangle(nameBounds.Right + 5, nameBounds.Top, _annotationDrawableItem.AnnotationInfo.Icon.Width, _annotationDrawableItem.AnnotationInfo.Icon.Height);
                    _annotationDrawableItem.Bounds = DrawingUtils.rtl(GlobalFlags.IsArabic, _annotationDrawableItem.Bounds, nameBounds);

                    e.Graphics.DrawImageUnscaledAndClipped(_annotationDrawableItem.AnnotationInfo.Icon, _annotationDrawableItem.Bounds);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shows the delayed annotation pop-up, at the logo's screen rectangle, while the pointer
        /// is over the logo. Nothing happens when there is no logo.
        /// </summary>
        private void LblCompanyInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (_annotationDrawableItem != null)
            {
                Rectangle r = _annotationDrawableItem.Bounds;
                if (r.Contains(e.Location))
                {
                    DelayedCompanyAnnotationToolTip.Instance.CompanySymbol = CompanySymbol;
                    ToolTipService.Instance.Show(DelayedCompanyAnnotationToolTip.Instance, _lblCompanyInfo, _lblCompanyInfo.RectangleToScreen(_annotationDrawableItem.Bounds));
                }
            }
        }

        private void LblCompanyInfo_MouseLeave(object sender, EventArgs e)
        {
            if (_annotationDrawableItem != null)
            {
                // Hides the annotation pop-up only when a logo exists, since only then could it
                // have been shown.
                ToolTipService.Instance.Hide(ToolTipType.DelayedCompanyToolTip);
            }
        }

        /// <summary>
        /// Highlights Buy while the pointer is over it; MouseLeave restores the normal color. Sell
        /// below does the same with its own colors.
        /// </summary>
        void LblBuy_MouseEnter(object sender, EventArgs e)
        {
            _lblBuy.BackColor = Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_HighlightBackColor;
        }

        void LblBuy_MouseLeave(object sender, EventArgs e)
        {
            _lblBuy.BackColor = Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_BackColor;
        }

        void LblSell_MouseEnter(object sender, EventArgs e)
        {
            _lblSell.BackColor = Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_HighlightBackColor;
        }

        void LblSell_MouseLeave(object sender, EventArgs e)
        {
            _lblSell.BackColor = Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_BackColor;
        }

        /// <summary>
        /// Activates the owning screen first, then checks that trading is authorized for the
        /// trader's markets. If it is not, a message is shown and no order screen opens. If it is,
        /// the buy screen opens for the current symbol and this pop-up closes.
        /// </summary>
        void LblBuy_Click(object sender, EventArgs e)
        {
            _marketWatchScreen.DockHandler.Activate();
           
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            //// Check if the trading subscription in the security markets is still valid.
            if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Trading, BrokersController.TraderAuthorizedMarketAbrv, out reason))
            {
                TickerChartLive.Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.Trading, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            BrokersController.OpenBuyScreen(_marketWatchScreen, CompanySymbol, null, 0);
            FenvoVo.ToolTips.ToolTipService.Instance.Hide(ToolTipType);
        }

        /// <summary>
        /// Same flow as Buy, opening the sell screen instead.
        /// </summary>
        void LblSell_Click(object sender, EventArgs e)
        {
            _marketWatchScreen.DockHandler.Activate();
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            //// Check if the trading subscription in the security markets is still valid.
            if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Trading, BrokersController.TraderAuthorizedMarketAbrv, out reason))
            {
                TickerChartLive.Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.Trading, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            BrokersController.OpenSellScreen(_marketWatchScreen, CompanySymbol, null, 0);
            FenvoVo.ToolTips.ToolTipService.Instance.Hide(ToolTipType);
        }

        /// <summary>
        /// Opens the application settings dialog on the instant-detailed-quote tab.
        /// </summary>
        private void PicSettings_Click(object sender, EventArgs e)
        {
            TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.InstantDetailedSettings);
        }

        /// <summary>
        /// Restores the default cursor when leaving the settings icon. The check skips the repaint
        /// when the cursor is already the default.
        /// </summary>
        private void PicSettings_MouseLeave(object sender, EventArgs e)
        {
            if (Cursor != System.Windows.Forms.Cursors.Default)
            {
                Cursor = System.Windows.Forms.Cursors.Default;
                Invalidate();
            }
        }

        /// <summary>
        /// Shows a hand cursor over the settings icon, switching and repainting only when the
        /// cursor is not already the hand.
        /// </summary>
        private void PicSettings_MouseMove(object sender, MouseEventArgs e)
        {
            if (Cursor != System.Windows.Forms.Cursors.Hand)
            {
                Cursor = System.Windows.Forms.Cursors.Hand;
                Invalidate();
            }
        }
        #endregion
    }
}
