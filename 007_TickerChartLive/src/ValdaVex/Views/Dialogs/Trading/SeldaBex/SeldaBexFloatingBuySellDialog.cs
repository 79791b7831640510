/*
 * Shows a borderless floating strip with a bid cell, the current symbol and a sell cell. It
 * follows whichever application window is active and opens a buy or sell order screen when a cell
 * is clicked. GetInstance creates one shared dialog on demand. A 250 ms timer polls the active
 * form, moves ownership of the strip onto it and switches the symbol; a switch clears both prices
 * and asks the quotes service to refresh the subscription. Quote pushes for that symbol fill the
 * price strings under a lock, flag the matching cell for a highlight fade and repaint, and the
 * highlight service clears the flags later. Painting rebuilds the hit rectangles that the mouse
 * handlers use, and closing saves the position, stops the timer, unregisters from quotes and
 * clears the shared instance.
 */
namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
    using Common;
    using Common.Market;
    using Common.ServerLogger;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using TickerChartLive.Services;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.Quotes;
    using TickerChartLive.Services.Highlight;
    using TickerChartLive.Services.Trading.SeldaBex;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive_Properties;
    
    public  class SeldaBexFloatingBuySellDialog : Form, IPainter, IQuotesSubscriber
    {
        /// <summary>
        /// Shared dialog; the Closing handler sets it back to null, so the next GetInstance call
        /// builds a fresh dialog.
        /// </summary>
        public static SeldaBexFloatingBuySellDialog Instance = null;

        /// <summary>
        /// Theme back colour at alpha 153, painted over the sell cell when selling is not allowed
        /// so the cell looks dimmed.
        /// </summary>
        private Color colorHighlightPanel;
        /// <summary>
        /// Created in InitTimer and set to null by StopTimer when the form closes.
        /// </summary>
        private Timer timerActiveSymbol;
        /// <summary>
        /// Last form that passed the active-symbol screen check. It is the source of the symbol and
        /// the parent of order screens, and stays null until the timer finds such a form.
        /// </summary>
        private Form activeForm;
        private Font symbolLabelFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
        private Font priceLabelFont = ObtaRia.Main.CurrentTheme.Header2NumberFont.NonResizableFont;
        /// <summary>
        /// Symbol currently shown and subscribed. PushQuoteUpdates filters on it, and
        /// UpdateActiveSymbol compares against it to decide whether to switch.
        /// </summary>
        private string activeSymbol;
        /// <summary>
        /// Formatted price drawn in the buy cell. It is set by HandleQuoteMessage and reset to null
        /// by UpdateData until the first quote for the new symbol arrives.
        /// </summary>
        private string bidPrice;
        /// <summary>
        /// Formatted price drawn in the sell cell, with the same lifecycle as bidPrice.
        /// </summary>
        private string askPrice;
        /// <summary>
        /// Serialises HandleQuoteMessage so two quote batches cannot interleave their writes to the
        /// price and highlight fields.
        /// </summary>
        private object quote_lock = new object();
        /// <summary>
        /// Win32 non-client left-button-down message; with HT_CAPTION as hit-test code, Windows
        /// treats the press as a title-bar drag and moves this borderless form.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Mouse position used by DarwString to draw hover backgrounds. MouseLeave resets it to
        /// Point.Empty so no cell looks hovered.
        /// </summary>
        private Point m_mouseLocation = Point.Empty;
        /// <summary>
        /// Set by UpdatePriceHighlightColor when a price change arrives, and cleared by
        /// onFinishFadeCell when the highlight service reports the fade has ended.
        /// </summary>
        private bool m_buyCellIsHighlighted;
        private bool m_sellCellIsHighlighted;
        /// <summary>
        /// The four rectangles below are rebuilt in DoPaintMe. Until the first paint they are
        /// empty, so hovers and clicks match nothing.
        /// </summary>
        private System.Drawing.Rectangle m_dotsRect = System.Drawing.Rectangle.Empty;
        private System.Drawing.Rectangle m_buyRect = System.Drawing.Rectangle.Empty;
        private System.Drawing.Rectangle m_sellRect = System.Drawing.Rectangle.Empty;
        private System.Drawing.Rectangle m_symbolRect = System.Drawing.Rectangle.Empty;
        private IContainer components = null;
        
        /// <summary>
        /// Lets Show display the strip without taking focus, so Form.ActiveForm, which the timer
        /// reads, stays on the user's window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            } // get
        }

        /// <summary>
        /// Creates the dialog on first use, and again after a close has reset Instance.
        /// </summary>
        public static SeldaBexFloatingBuySellDialog GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new SeldaBexFloatingBuySellDialog();
                } // if

                return Instance;
            } // get
        }
        
        /// <summary>
        /// Private, so instances come only through GetInstance. The timer starts and the quotes
        /// subscription is registered here, before the form is ever shown.
        /// </summary>
        private SeldaBexFloatingBuySellDialog()
        {
            InitializeComponent();

            // Together with AllPaintingInWmPaint and UserPaint, double buffering lets DoPaintMe
            // draw the whole surface without flicker on the frequent invalidations from the timer,
            // the mouse and quote pushes.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            colorHighlightPanel = Color.FromArgb(153, ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_BackColor);
            
            AutoSize = false;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            // Starts off-screen; OnShown applies the real position once the form is displayed.
            Location = new Point(-100, -100);
           
            Paint += new PaintEventHandler(frm_SeldaBex_Floating_BuySell_Paint);
            Closing += new CancelEventHandler(frm_SeldaBex_Floating_BuySell_Closing);
            MouseDown += new MouseEventHandler(frm_SeldaBex_Floating_BuySell_MouseDown);
            MouseUp += new MouseEventHandler(frm_SeldaBex_Floating_BuySell_MouseUp);
            MouseMove += new MouseEventHandler(frm_SeldaBex_Floating_BuySell_MouseMove);
            MouseLeave += new EventHandler(frm_SeldaBex_Floating_BuySell_MouseLeave);
            // The timer is enabled at once, so ticks can run before Show is called.
            InitTimer();
                
            // Registered while activeSymbol is still null, so QuoteSymbols returns an empty set
            // until a symbol is chosen.
            QuotesTopicService.Instance.RegisterSubscriber(this);

            // Starts owned by the main form; _Timer_Tick later moves ownership to whichever valid
            // form is active.
            Owner = TcAppSharedMethods.MainForm;

            Shown += new EventHandler(OnShown);
        }

        /// <summary>
        /// Restores the saved location when that point lies on a visible screen, and otherwise uses
        /// (100, 100), so a position saved on a screen that is no longer present does not place the
        /// strip out of reach. If this throws, the error is logged and the form stays at (-100,
        /// -100).
        /// </summary>
        private void OnShown(object sender, EventArgs eventArgs)
        {
            try
            {
                if (ValidatorUtils.IsPointVisibleOnAllScreens(ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location))
                {
                    Location = ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location;
                }
                else
                {
                    Location = new Point(100, 100);
                }
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            }
        }

        /// <summary>
        /// A 250 ms interval re-checks the active form and symbol four times a second.
        /// </summary>
        private void InitTimer()
        {
            this.timerActiveSymbol = new Timer();
            this.timerActiveSymbol.Enabled = true;
            this.timerActiveSymbol.Interval = 250;
            this.timerActiveSymbol.Tick += new EventHandler(this._Timer_Tick);
        }
        /// <summary>
        /// Called only from the Closing handler. After it the timer field is null, and the tick
        /// handler is detached.
        /// </summary>
        private void StopTimer()
        {
            this.timerActiveSymbol.Enabled = false;
            this.timerActiveSymbol.Tick -= new EventHandler(this._Timer_Tick);
            this.timerActiveSymbol = null;
        }
        /// <summary>
        /// If no form is active or the strip itself is active, falls back to Application.OpenForms
        /// at index Count - 2; for example, with four open forms that is index 2. With fewer than
        /// two open forms nothing is picked and aForm stays null.
        /// </summary>
        private void _Timer_Tick(object sender, EventArgs e)
        {
            Form aForm = System.Windows.Forms.Form.ActiveForm;
            if (aForm == null || this == aForm)
            {
                int lastInd = System.Windows.Forms.Application.OpenForms.Count - 2;
                if (lastInd >= 0)
                {
                    aForm = System.Windows.Forms.Application.OpenForms[lastInd];
                }
            }

            // Only forms that pass IsValidScreenForGettingTheActiveSymbol become activeForm. An
            // invalid active form leaves the previous one in place.
            if (aForm != null && this != aForm && TcAppSharedMethods.IsValidScreenForGettingTheActiveSymbol(aForm))
            {
                if (aForm != Owner)
                {
                    Owner = null;
                    Owner = aForm;
                    // Removing the handler before adding it keeps exactly one Owner_Closing
                    // subscription, even when the same form becomes owner again later.
                    Owner.Closing -= new CancelEventHandler(Owner_Closing);
                    Owner.Closing += new CancelEventHandler(Owner_Closing);
                    // Shows and raises the strip above its new owner, then gives focus back to the
                    // owner so the user's window stays active.
                    ShowMe();
                    BringToFront();
                    Owner.Focus();
                }
                activeForm = aForm;
            }

            // Runs on every tick, not only when the form changes, so a symbol change inside the
            // same form is still picked up.
            UpdateActiveSymbol();
        }
        /// <summary>
        /// Takes the symbol from activeForm, which may still be null on early ticks, and falls back
        /// to the service's default symbol. It switches only when the symbol differs from the
        /// current one and the service allows trading it; otherwise the previous symbol stays
        /// displayed.
        /// </summary>
        private void UpdateActiveSymbol()
        {
            string symbol = TcAppSharedMethods.GetActiveSymbol (activeForm);

            if (string.IsNullOrEmpty(symbol))
            {
                symbol = SeldaBexService.Instance.GetDefaultSymbol();
            }

            if (!string.IsNullOrEmpty(symbol) && symbol != activeSymbol)
                 if (SeldaBexService.Instance.IsCompanyIsAllowedToTrade(symbol))
                 {
                     this.UpdateData(symbol);
                 }
        }
        /// <summary>
        /// Detaches the strip as its owner closes; in WinForms, owned forms otherwise close
        /// together with their owner.
        /// </summary>
        private void Owner_Closing(object sender, CancelEventArgs e)
        {
            Owner = null;
        }
        /// <summary>
        /// Shows the dialog through the static Instance field rather than through this.
        /// </summary>
        private void ShowMe()
        {
            SeldaBexFloatingBuySellDialog.Instance.Show();
        }
        /// <summary>
        /// Saves the location that OnShown restores next time, then tears down the timer, the quote
        /// subscription and the shared instance. The close is not cancelled.
        /// </summary>
        private void frm_SeldaBex_Floating_BuySell_Closing(object sender, CancelEventArgs e)
        {
            ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location = this.Location;

            StopTimer();

            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            Instance = null;
        }

        /// <summary>
        /// Clears both prices so the old symbol's values are not drawn under the new one, repaints,
        /// and asks the quotes service to re-read QuoteSymbols, which now returns newSymbol.
        /// </summary>
        public void UpdateData(string newSymbol)
        {
            activeSymbol = newSymbol;
            bidPrice = null;
            askPrice = null;
            Invalidate();
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }
        /// <summary>
        /// Reached only for messages whose symbol equals activeSymbol. Each price column present in
        /// ChangedData replaces one price string. A highlight is requested only when MarketIdColumn
        /// is absent from the same change set; for example, a message carrying both a bid price and
        /// a market id updates the text without flashing.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        { 
            lock (quote_lock)
            {
                try
                {
                    string symbol = update.CompanyInfo.Symbol;

                    if (update.ChangedData.ContainsKey(CompanyInfo.BidPriceColumn))
                    {
                        askPrice = update.ChangedData[CompanyInfo.BidPriceColumn].FormattedValue;
                        if (!update.ChangedData.ContainsKey(CompanyInfo.MarketIdColumn))
                        {
                            UpdatePriceHighlightColor(CompanyInfo.BidColumn);
                        }
                    }

                    if (update.ChangedData.ContainsKey(CompanyInfo.AskPriceColumn))
                    {
                        bidPrice = update.ChangedData[CompanyInfo.AskPriceColumn].FormattedValue;
                        if (!update.ChangedData.ContainsKey(CompanyInfo.MarketIdColumn))
                        {
                            UpdatePriceHighlightColor(CompanyInfo.AskColumn);
                        }
                    }

                    this.Invalidate();
                }
                catch (Exception error)
                {
                    ServerLogger.Instance.LogError(error);
                }               
            }
        }
        /// <summary>
        /// Sets the cell's flag, then asks the highlight service for a fade keyed by this form's
        /// hash code, with the field key as both row and column. The service calls onFinishFadeCell
        /// when the fade ends. If the call throws, the error is logged and the flag stays set until
        /// a later fade clears it.
        /// </summary>
        private void UpdatePriceHighlightColor(string fieldKey)
        {
            try
            {
                if (fieldKey == CompanyInfo.BidColumn)
                {
                    m_buyCellIsHighlighted = true;
                }
                else  if (fieldKey == CompanyInfo.AskColumn)
                {
                    m_sellCellIsHighlighted = true;
                }

                HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this.GetHashCode()), fieldKey, fieldKey, new HighlightService.FinishFadeCellDelegate(onFinishFadeCell));
                this.Invalidate();
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            }
        }
        /// <summary>
        /// For each finished highlight, the RowKey, which UpdatePriceHighlightColor set to the
        /// field key, selects the flag to clear. Other keys are ignored, and the form repaints once
        /// for the whole list.
        /// </summary>
        public void onFinishFadeCell(List<HighlightInfo> highlights)
        {
            try
            {
                foreach (HighlightInfo highlightInfo in highlights)
                {
                    string fieldKey = highlightInfo.RowKey;

                    if (fieldKey == CompanyInfo.BidColumn)
                    {
                        m_buyCellIsHighlighted = false;
                    }
                    else if (fieldKey == CompanyInfo.AskColumn)
                    {
                        m_sellCellIsHighlighted = false;
                    }
                }

                this.Invalidate();
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            }
        }
        /// <summary>
        /// Only a left press on the dots grip starts a move. Releasing mouse capture first lets the
        /// caption message hand the drag to Windows.
        /// </summary>
        private void frm_SeldaBex_Floating_BuySell_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && m_dotsRect.Contains(e.Location))
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        /// <summary>
        /// Clicks act on mouse up, using the rectangles from the last paint. activeForm may be null
        /// here if no valid form has been found yet.
        /// </summary>
        private void frm_SeldaBex_Floating_BuySell_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_buyRect.Contains(e.Location))
            {
                OpenBuyScreen(activeForm);
            }
            else if (m_sellRect.Contains(e.Location))
            {
                OpenSellScreen(activeForm);
            }
        }
        /// <summary>
        /// Resets the hover state so the next paint draws both cells without a hover background.
        /// </summary>
        private void frm_SeldaBex_Floating_BuySell_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
            m_mouseLocation = Point.Empty;
            Invalidate();
        }
        /// <summary>
        /// Shows the hand cursor over the buy cell always, and over the sell cell only when selling
        /// is allowed. While over a cell it repaints on every move; elsewhere it repaints only when
        /// the cursor changes back to the default.
        /// </summary>
        private void frm_SeldaBex_Floating_BuySell_MouseMove(object sender, MouseEventArgs e)
        {
            m_mouseLocation = e.Location;
            
            if (m_buyRect.Contains(e.Location) || (m_sellRect.Contains(e.Location) && CanSell()))
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
                Invalidate();
            }
            else
            {
                if (this.Cursor != System.Windows.Forms.Cursors.Default)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Passes this form to DrawingUtils.paintMe; DoPaintMe is the drawing routine this form
        /// supplies as an IPainter.
        /// </summary>
        private void frm_SeldaBex_Floating_BuySell_Paint(object sender, PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }
        /// <summary>
        /// Lays out a 24-pixel dots grip, then splits the rest into quarters: one for buy, two for
        /// the symbol, and the remainder for sell. With the 324-pixel client width, the grip spans
        /// x 1 to 25, the cell area starts at x 25 and is 298 wide, and the quarter width is 74.
        /// When GlobalFlags.IsArabic is set, DrawingUtils.rtl mirrors each rectangle.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                using (SolidBrush backBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_BackColor))
                {
                    e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
                }
                using (Pen borderPen = new Pen(ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_BorderColor))
                {
                    e.Graphics.DrawRectangle(borderPen, new System.Drawing.Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
                }

                // Stored for the hit test in MouseDown.
                m_dotsRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new System.Drawing.Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, 24, this.ClientRectangle.Height - 2), this.ClientRectangle);
                DrawDots(e.Graphics, m_dotsRect);


                System.Drawing.Rectangle clientRect = new System.Drawing.Rectangle(this.ClientRectangle.X + m_dotsRect.Width + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - m_dotsRect.Width - 2, this.ClientRectangle.Height - 2);
                clientRect = DrawingUtils.rtl(GlobalFlags.IsArabic, clientRect, this.ClientRectangle);

                int x = clientRect.X;
                int y = clientRect.Y;
                int width = clientRect.Width / 4;

                string buyText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Buy",1);
                string askText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Bid", 2);
                string sellText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Sell",3);

                m_buyRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new System.Drawing.Rectangle(x, y, width, clientRect.Height), clientRect);
                DarwString(e.Graphics, m_buyRect, CompanyInfo.BidColumn, askText, bidPrice);
                
                x = x + m_buyRect.Width;
                m_symbolRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new System.Drawing.Rectangle(x, y, width * 2, clientRect.Height), clientRect);

                // When no company info is found for activeSymbol, which includes the null symbol
                // before the first update, painting stops here. The symbol cell, the sell cell and
                // the dividers are not drawn, and m_sellRect keeps its previous value.
                CompanyRowInfo symbolInfo = MarketsInfoService.Instance.GetCompanyInfo(activeSymbol);
                if (symbolInfo == null)
                {
                    return;
                }

                DarwString(e.Graphics, m_symbolRect, "SymbolInfo", buyText, symbolInfo == null ? null : symbolInfo.SymbolWithoutAbrv);

                x = x + m_symbolRect.Width;
                // The sell cell takes whatever is left, so the remainder lost to integer division
                // goes to it; for example, 298 - 74 - 148 gives 76 rather than 74.
                m_sellRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new System.Drawing.Rectangle(x, y, clientRect.Width - m_buyRect.Width - m_symbolRect.Width, clientRect.Height), clientRect);
                DarwString(e.Graphics, m_sellRect, CompanyInfo.AskColumn, sellText, askPrice);
              

               // Draws dividers at the inner edge of the grip, buy and symbol rectangles: the left
               // edges when the layout is mirrored, the right edges otherwise.
               using (Pen dotsPen = new Pen(ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_BorderColor))
               {
                   if (GlobalFlags.IsArabic)
                   {
                       e.Graphics.DrawLine(dotsPen, m_dotsRect.Left, m_dotsRect.Top, m_dotsRect.Left, m_dotsRect.Bottom);
                       e.Graphics.DrawLine(dotsPen, m_buyRect.Left, m_buyRect.Top, m_buyRect.Left, m_buyRect.Bottom);
                       e.Graphics.DrawLine(dotsPen, m_symbolRect.Left, m_symbolRect.Top, m_symbolRect.Left, m_symbolRect.Bottom);
                   }
                   else
                   {
                       e.Graphics.DrawLine(dotsPen, m_dotsRect.Right, m_dotsRect.Top, m_dotsRect.Right, m_dotsRect.Bottom);
                       e.Graphics.DrawLine(dotsPen, m_buyRect.Right, m_buyRect.Top, m_buyRect.Right, m_buyRect.Bottom);
                       e.Graphics.DrawLine(dotsPen, m_symbolRect.Right, m_symbolRect.Top, m_symbolRect.Right, m_symbolRect.Bottom);
                   }
               }
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            }
        }

        /// <summary>
        /// Draws a grip of 6 rows by 2 columns of 2x2 squares at a 4-pixel pitch, centred in the
        /// rectangle. For the default 44-pixel-high grip at x 1, y starts at 1 + 22 - 11 = 12 and x
        /// at 1 + 12 - 2 = 11. That gives rows at 12 to 32 and columns at 11 and 15.
        /// </summary>
        private void DrawDots(System.Drawing.Graphics g, System.Drawing.Rectangle dotsRect)
        {
            int y = dotsRect.Y + dotsRect.Height / 2 - 11;
            double x = (double)(dotsRect.X + dotsRect.Width / 2d) - 2;

            using (SolidBrush dotsBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_DotsColor))
            {
                for (int i = 0; i <= 5; i++)
                {
                    g.FillRectangle(dotsBrush, new System.Drawing.RectangleF((float)x, y, 2, 2));
                    g.FillRectangle(dotsBrush, new System.Drawing.RectangleF((float)x + 4, y, 2, 2));

                    y += 4;
                }

            }
        }
        /// <summary>
        /// Each cell has an 18-pixel header line with upperString centred, and a value area below
        /// it with lowerString bottom-aligned and Height - 20 pixels high. At a height of 44 the
        /// value area starts 18 pixels down and is 24 pixels high. The buy and sell branches colour
        /// the background for hover or highlight; the symbol branch uses fixed theme colours.
        /// </summary>
        private void DarwString(System.Drawing.Graphics g, System.Drawing.Rectangle stringRect, string stringType, string upperString, string lowerString)
        {
            float lowerLabelHight = stringRect.Height - 18;
            StringFormat upperLabelStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
            StringFormat lowerLabelStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Center, StringAlignment.Far, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            if (stringType == CompanyInfo.BidColumn)
            {
                Color backColor = stringRect.Contains(m_mouseLocation) || m_buyCellIsHighlighted ? ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Buy_HighlightBackColor : ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Buy_BackColor;

                using (SolidBrush backColorBrush = new SolidBrush(backColor))
                {
                    g.FillRectangle(backColorBrush, m_buyRect);
                }

                Color upperLabelColor = m_buyCellIsHighlighted ? ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Buy_HighlightFontColor : ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Buy_TextColor;


                using (SolidBrush foreColorBrush = new SolidBrush(upperLabelColor))
                {
                    TextUtils.DrawString(g, upperString, symbolLabelFont, foreColorBrush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), upperLabelStringFormat, false);
                }

                Color lowerLabelColor = m_buyCellIsHighlighted ? ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Buy_HighlightFontColor : ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Buy_ValueColor;

                using (SolidBrush foreColorBrush = new SolidBrush(lowerLabelColor))
                {
                    TextUtils.DrawString(g, lowerString, priceLabelFont, foreColorBrush, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, lowerLabelHight - 2), lowerLabelStringFormat, false);
                }
            }
            else if (stringType == CompanyInfo.AskColumn)
            {
                // For the sell cell, hover counts only when selling is allowed, while a price
                // highlight shows either way.
                bool canSell = CanSell();
                Color backColor = stringRect.Contains(m_mouseLocation) && canSell || m_sellCellIsHighlighted ? ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Sell_HighlightBackColor : ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Sell_BackColor;

                using (SolidBrush backColorBrush = new SolidBrush(backColor))
                {
                    g.FillRectangle(backColorBrush, m_sellRect);
                }

                Color upperLabelColor = m_sellCellIsHighlighted ? ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Sell_HighlightFontColor : ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Sell_TextColor;


                using (SolidBrush foreColorBrush = new SolidBrush(upperLabelColor))
                {
                    TextUtils.DrawString(g, upperString, symbolLabelFont, foreColorBrush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), upperLabelStringFormat, false);
                }

                Color lowerLabelColor = m_sellCellIsHighlighted ? ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Sell_HighlightFontColor : ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Sell_ValueColor;

                using (SolidBrush foreColorBrush = new SolidBrush(lowerLabelColor))
                {
                    TextUtils.DrawString(g, lowerString, priceLabelFont, foreColorBrush, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, lowerLabelHight - 2), lowerLabelStringFormat, false);
                }

                // When selling is not allowed, the finished cell is covered with the translucent
                // colorHighlightPanel so it looks disabled.
                if (!canSell)
                {
                    using (SolidBrush disableSellBrush = new SolidBrush(colorHighlightPanel))
                    {
                        g.FillRectangle(disableSellBrush, stringRect);
                    }
                }
            }
            else if (stringType == "SymbolInfo")
            {
                using (SolidBrush foreColorBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Symbol_TextColor))
                {
                    TextUtils.DrawString(g, upperString, symbolLabelFont, foreColorBrush, new System.Drawing.RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), upperLabelStringFormat, false);
                }
                using (SolidBrush foreColorBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.SeldaBex_FloatingBuySell_Symbol_ValueColor))
                {
                    TextUtils.DrawString(g, lowerString, priceLabelFont, foreColorBrush, new System.Drawing.RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, lowerLabelHight - 2), lowerLabelStringFormat, false);
                }
            }
        }
        /// <summary>
        /// Does nothing until a symbol has been chosen. Otherwise it creates a BuyNew order for
        /// activeSymbol and opens the order screen over parent; any error is logged.
        /// </summary>
        private void OpenBuyScreen(Form parent)
        {
            try
            {
                if (!string.IsNullOrEmpty(activeSymbol))
                {
                    var order = SeldaBexService.Instance.CreateNewOrder(SeldaBexOrderType.BuyNew, activeSymbol, 0);
                    SeldaBexService.Instance.OpenBuySellScreen(parent, null, order, null);
                }
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            }
        }
        /// <summary>
        /// Opens the screen only when the service reports the stock can be sold and a symbol
        /// exists. Otherwise it does nothing, even though MouseUp has already matched the sell
        /// rectangle.
        /// </summary>
        private void OpenSellScreen(Form parent)
        {
            try
            {
                if (SeldaBexService.Instance.CanSellStock(activeSymbol))
                    if (!string.IsNullOrEmpty(activeSymbol))
                    {
                        var order = SeldaBexService.Instance.CreateNewOrder(SeldaBexOrderType.Sell, activeSymbol, 0);
                        SeldaBexService.Instance.OpenBuySellScreen(parent, null, order, null);
                    }
            }
            catch (Exception error)
            {
                ServerLogger.Instance.LogError(error);
            } 
        }
        /// <summary>
        /// Shared by MouseMove and DarwString, so the hand cursor, the hover colour and the dimmed
        /// overlay follow the same rule.
        /// </summary>
        private bool CanSell()
        {
            if (!SeldaBexService.Instance.CanSellStock(activeSymbol)) return false;
            return true;
        }
        
        #region IQuotesSubscriber Members

        /// <summary>
        /// Returns a new set on each call: one element holding activeSymbol, or an empty set before
        /// any symbol is chosen.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (!string.IsNullOrEmpty(activeSymbol))
            {
                var ret = new HashSet<string>();
                ret.Add(activeSymbol);
                return ret;
            }
            else
            {
                return new HashSet<string>();
            }
        }
        /// <summary>
        /// MarketIdColumn is requested alongside the prices so HandleQuoteMessage can see when it
        /// arrives in the same change set and skip the highlight.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            var ret = new HashSet<string>();
            ret.Add(CompanyInfo.BidPriceColumn);
            ret.Add(CompanyInfo.AskPriceColumn);
            ret.Add(CompanyInfo.MarketIdColumn);

            return ret;
        }
        public string QuoteFilterID()
        {
            return "SeldaBexFloatingBuySellDialog";
        }
        /// <summary>
        /// Ignores pushes after the form is disposed or before its window exists. Of the rest, only
        /// messages for the current symbol are handled, so late updates for a previous symbol are
        /// dropped.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage quoteUpdate in updates)
            {
                if (quoteUpdate.CompanyInfo != null && quoteUpdate.CompanyInfo.Symbol == activeSymbol)
                {
                    HandleQuoteMessage(quoteUpdate);
                }
            }
        }

        #endregion

        /// <summary>
        /// Disposes the components container when it exists, then the form itself.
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
        /// Sets the 324 by 46 client size that DoPaintMe divides into the grip and the three cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 46);
            this.Name = "SeldaBexFloatingBuySellDialog";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
