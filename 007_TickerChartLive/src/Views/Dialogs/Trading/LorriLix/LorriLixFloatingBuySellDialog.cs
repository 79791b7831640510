/*
 * Shows a small borderless, always-on-top bar with buy and sell buttons and the live offer and bid
 * prices of the symbol active in the current screen. A 250 ms timer polls the active screen for
 * its symbol and sets the bar's visibility. A symbol change re-subscribes to QuotesTopicService,
 * whose pushed updates refresh the prices and start fading highlights. Each paint recomputes the
 * hit rectangles that the mouse handlers use to drag the bar or open an order screen. The form is
 * kept as a lazily created static instance, which closing clears; the constructor registers the
 * subscription and starts the timer, and closing undoes both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Properties;
using Common.ServerLogger;
using TickerChartLive.Services.Highlight;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    public class LorriLixFloatingBuySellDialog : Form, IPainter, IQuotesSubscriber
    {

        #region " Constants "

        /// <summary>
        /// Sent through SendMessage with HT_CAPTION, this makes Windows treat a press on the dots
        /// strip as a press on a title bar, so the borderless form can be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        #endregion

        #region " Fields "

        private Color _backColor;
        private IScreen _screen;
        private DockPanel _DockPanel;
        private System.Windows.Forms.Timer _Timer;
        private Font _extraSmallFont = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
        private Font _arabicOnPriceSmallFont = ObtaRia.Main.CurrentTheme.Header2NumberFont.NonResizableFont;
        private string _symbol;
        /// <summary>
        /// Formatted Offer value, drawn in the buy cell; empty until the first update after a
        /// symbol change.
        /// </summary>
        private string _askPrice;
        /// <summary>
        /// Formatted Bid value, drawn in the sell cell; empty until the first update after a symbol
        /// change.
        /// </summary>
        private string _bidPrice;
        private object _syncRoot = new object();
        /// <summary>
        /// Last mouse position inside the form, used for hover colouring; MouseLeave resets it to
        /// Point.Empty.
        /// </summary>
        private Point _mouseLocation = Point.Empty;
        /// <summary>
        /// Set when an Offer change starts a BUY_FLAG highlight and cleared by onFinishFadeCell; it
        /// colours the buy cell, which shows the ask price.
        /// </summary>
        private bool _isBidHighlighted;
        /// <summary>
        /// Set when a Bid change starts a SELL_FLAG highlight and cleared by onFinishFadeCell; it
        /// colours the sell cell, which shows the bid price.
        /// </summary>
        private bool _isOfferHighlighted;
        /// <summary>
        /// Each of these hit rectangles is rewritten on every DoPaintMe, so the mouse handlers test
        /// against the layout of the last paint and find empty rectangles before the first one.
        /// </summary>
        private Rectangle dotsRectangle = Rectangle.Empty;
        private Rectangle _buyRectangle = Rectangle.Empty;
        private Rectangle _sellRectangle = Rectangle.Empty;
        private Rectangle _symbolRectangle = Rectangle.Empty;
        private IContainer components;

        #endregion

        #region " Externals "

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        #endregion

        #region " Constructors "

        /// <summary>
        /// Cleared in the Closing handler, so GetInstance builds a fresh form after the bar is
        /// closed.
        /// </summary>
        public static LorriLixFloatingBuySellDialog Instance;
        /// <summary>
        /// Returning true lets the bar appear without taking activation from the window the user is
        /// working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
        public static LorriLixFloatingBuySellDialog GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new LorriLixFloatingBuySellDialog();
                }
                return Instance;
            }
        }

        /// <summary>
        /// Registering with the quote service and starting the timer here pairs with the Closing
        /// handler, which unregisters and stops them; the off-screen start location is replaced
        /// once the form is shown.
        /// </summary>
        public LorriLixFloatingBuySellDialog()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _backColor = Color.FromArgb(153, ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_BackColor);
            AutoSize = false;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            Location = new Point(-100, -100);
            TopMost = true;
            Paint += LorriLixFloatingBuySellDialog_Paint;
            Closing += LorriLixFloatingBuySellDialog_Closing;
            MouseDown += LorriLixFloatingBuySellDialog_MouseDown;
            MouseUp += LorriLixFloatingBuySellDialog_MouseUp;
            MouseMove += LorriLixFloatingBuySellDialog_MouseMove;
            MouseLeave += LorriLixFloatingBuySellDialog_MouseLeave;
            Shown += LorriLixFloatingBuySellDialog_Shown;
            QuotesTopicService.Instance.RegisterSubscriber(this);
            InitTimer();
        }

        /// <summary>
        /// Restores the saved position only if it is visible on the current screens, so a position
        /// saved on a now-missing monitor falls back to (100, 100).
        /// </summary>
        private void LorriLixFloatingBuySellDialog_Shown(object sender, EventArgs eventArgs)
        {
            try
            {
                // Set the initial location
                if (ValidatorUtils.IsPointVisibleOnAllScreens(ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location))
                {
                    Location = ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location;
                }
                else
                {
                    Location = new Point(100, 100);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Remembers the last IScreen and the last non-null dock panel; a window that is not an
        /// IScreen keeps the previous screen, and a detached window keeps the previous dock panel,
        /// which GetAParentForBuySellScreen needs for detached screens.
        /// </summary>
        public void SetActiveWindow(TCDockContent activeWindow)
        {
            if (activeWindow is IScreen)
            {
                _screen = (IScreen)activeWindow;
            }
            DockPanel dp = activeWindow.DockPanel;
            if (dp != null)
            {
                _DockPanel = dp;
            }
        }

        #endregion
        #region " Timer "

        /// <summary>
        /// Ticks every 250 ms on the UI thread; the tick handles both symbol polling and
        /// visibility.
        /// </summary>
        private void InitTimer()
        {
            _Timer = new System.Windows.Forms.Timer();
            _Timer.Enabled = true;
            _Timer.Interval = 250;
            _Timer.Tick += _Timer_Tick;
        }

        /// <summary>
        /// Detaches and drops the timer; it is called only from the Closing handler, so a closed
        /// form never ticks again.
        /// </summary>
        private void StopTimer()
        {
            _Timer.Enabled = false;
            _Timer.Tick -= _Timer_Tick;
            _Timer = null;
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs before the visibility test, so the symbol keeps following the active screen
                // while the bar is hidden.
                this.UpdateActiveSymbol();
                bool IsApplicatoinActivited = Common.Win32Functions.Helpers.IsApplicatoinActivited();
                // Despite its name, this is true whenever the main form is not minimized; the
                // Chart Center flag is true if either window is not minimized.
                bool isMainFormMaximized = TcAppSharedMethods.MainForm.WindowState != FormWindowState.Minimized;
                bool isChartCenterFormMaximized = isMainFormMaximized || (ChartCenterScreen.IsInitialized && ChartCenterScreen.Instance.WindowState != FormWindowState.Minimized);
                // The bar is visible only while the application is active and either the main form
                // or an initialised Chart Center window is not minimised. Showing it under Mono takes
                // the keyboard focus, ShowWithoutActivation notwithstanding, so the control that held
                // it gets it back.
                Control focused = Common.Win32Functions.Helpers.GetControlWithFocus();
                Visible = IsApplicatoinActivited && isChartCenterFormMaximized;
                if (ContainsFocus && focused != null && focused != this)
                    focused.Focus();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Prefers the active screen's symbol and falls back to the service default. The symbol
        /// changes only if the candidate is non-empty, differs from the current one and is allowed
        /// to trade; otherwise the bar keeps showing the previous symbol.
        /// </summary>
        private void UpdateActiveSymbol()
        {
            string active_symbol = TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.GetActiveSymbol(_screen);
            if (string.IsNullOrEmpty(active_symbol))
            {
                active_symbol = LorriLixService.Instance.GetDefaultSymbol();
            }
            if (!string.IsNullOrEmpty(active_symbol) && _symbol != active_symbol && LorriLixService.Instance.IsCompanyIsAllowedToTrade(active_symbol))
            {
                UpdateData(active_symbol);
            }
        }

        #endregion

        #region " Event Handlers "

        /// <summary>
        /// Saves the location for the next Shown, then stops polling and quote pushes before
        /// clearing the static instance.
        /// </summary>
        private void LorriLixFloatingBuySellDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location = Location;
            StopTimer();
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            Instance = null;
        }

        #endregion

        #region " Update UI "

        /// <summary>
        /// Clears the old prices first so they never show under the new symbol, and stores the
        /// symbol before notifying the service so QuoteSymbols already reports the new set.
        /// </summary>
        public void UpdateData(string newSymbol)
        {
            this.Reset();
            this._symbol = newSymbol;
            this.Invalidate();
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        private void Reset()
        {
            this._askPrice = string.Empty;
            this._bidPrice = string.Empty;
            this.Invalidate();
        }

        /// <summary>
        /// The lock serialises concurrent calls that would otherwise update both prices and
        /// highlight flags at once.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_syncRoot)
            {
                try
                {
                    string symbol = update.CompanyInfo.Symbol;

                    // Bid Price
                    if (update.ChangedData.ContainsKey(TcFieldNames.Bid))
                    {
                        this._bidPrice = update.ChangedData[TcFieldNames.Bid].FormattedValue;
                        // When the update also carries this extra field, which
                        // QuoteRealTimeColumns requests too, the price is stored without flashing
                        // a highlight.
                        if (!update.ChangedData.ContainsKey(StringTable.Get(-768093315)))
                        {
                            // Update priceHighlight value
                            UpdatePriceHighlightColor(TcAppConstants.SELL_FLAG);
                        }
                    }

                    // Offer Price
                    if (update.ChangedData.ContainsKey(TcFieldNames.Offer))
                    {
                        // An Offer change lights the BUY_FLAG cell, which displays _askPrice.
                        this._askPrice = update.ChangedData[TcFieldNames.Offer].FormattedValue;
                        if (!update.ChangedData.ContainsKey(StringTable.Get(-768093315)))
                        {
                            // Update priceHighlight value
                            UpdatePriceHighlightColor(TcAppConstants.BUY_FLAG);
                        }
                    }

                    this.Invalidate();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// BUY_FLAG sets _isBidHighlighted and SELL_FLAG sets _isOfferHighlighted, matching the
        /// flags DarwString reads for the buy and sell cells. The highlight is keyed by this form's
        /// hash code, with the flag as both row and column key, and onFinishFadeCell is its
        /// callback.
        /// </summary>
        private void UpdatePriceHighlightColor(string fieldKey)
        {
            try
            {
                if (fieldKey == TcAppConstants.BUY_FLAG)
                {
                    this._isBidHighlighted = true;
                }
                else if (fieldKey == TcAppConstants.SELL_FLAG)
                {
                    this._isOfferHighlighted = true;
                }
                HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this.GetHashCode()), fieldKey, fieldKey, onFinishFadeCell);
                this.Invalidate();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Clears the flag for each finished highlight whose row key is one of the two flags, then
        /// repaints so the cells return to their normal colours.
        /// </summary>
        public void onFinishFadeCell(List<HighlightInfo> highlights)
        {
            try
            {
                foreach (var h in highlights)
                {

                    if (h.RowKey == TcAppConstants.BUY_FLAG)
                    {
                        this._isBidHighlighted = false;
                    }
                    else if (h.RowKey == TcAppConstants.SELL_FLAG)
                    {
                        this._isOfferHighlighted = false;
                    }
                }
                this.Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region " UI Events "

        /// <summary>
        /// Only a left press on the dots strip starts a drag; the captured mouse is released first
        /// so the simulated caption press can begin the move.
        /// </summary>
        private void LorriLixFloatingBuySellDialog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dotsRectangle.Contains(e.Location))
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Acts on release over a cell, with any mouse button, using the rectangles from the last
        /// paint.
        /// </summary>
        private void LorriLixFloatingBuySellDialog_MouseUp(object sender, MouseEventArgs e)
        {
            if (this._buyRectangle.Contains(e.Location))
            {
                //buy
                OpenBuyScreen();
            }
            else if (this._sellRectangle.Contains(e.Location))
            {
                //sell
                OpenSellScreen();
            }
        }

        private void LorriLixFloatingBuySellDialog_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            _mouseLocation = Point.Empty;
            this.Invalidate();
        }

        /// <summary>
        /// Repaints on every move over a buy or sell cell so the hover fill follows the pointer;
        /// outside them it repaints only once, when the cursor reverts to the default.
        /// </summary>
        private void LorriLixFloatingBuySellDialog_MouseMove(object sender, MouseEventArgs e)
        {
            _mouseLocation = e.Location;
            if (this._buyRectangle.Contains(e.Location) || this._sellRectangle.Contains(e.Location))
            {
                Cursor = Cursors.Hand;
                this.Invalidate();
            }
            else
            {
                if (Cursor != Cursors.Default)
                {
                    Cursor = Cursors.Default;
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region " Paint "

        public void LorriLixFloatingBuySellDialog_Paint(object sender, PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Lays out, left to right before DrawingUtils.rtl mirrors for Arabic: a 24 px dots strip,
        /// then a content area split into buy, symbol and sell cells. For the designer size of 243
        /// x 46, content starts at X 25 and is 243 - 24 - 2 = 217 wide. 217 / 3 = 72 gives the buy
        /// and symbol cells, and the sell cell takes the remaining 73, so integer rounding never
        /// leaves a gap.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                // Fill Background Color
                using (SolidBrush sb = new SolidBrush(ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_BackColor))
                {
                    e.Graphics.FillRectangle(sb, ClientRectangle);
                }

                // Draw Borders
                using (Pen borderPen = new Pen(ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_BorderColor))
                {
                    e.Graphics.DrawRectangle(borderPen, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
                }

                // Create Rectangles

                // Dots Rect
                dotsRectangle = DrawingUtils.rtl(Common.GlobalFlags.IsArabic, new Rectangle(ClientRectangle.X + 1, ClientRectangle.Y + 1, 24, ClientRectangle.Height - 2), ClientRectangle);
                this.DrawDots(e.Graphics, dotsRectangle);

                // Content Rect
                Rectangle contentRect = new Rectangle(ClientRectangle.X + dotsRectangle.Width + 1, ClientRectangle.Y + 1, ClientRectangle.Width - dotsRectangle.Width - 2, ClientRectangle.Height - 2);
                // Each cell's X is advanced by the previous cell's width rather than read from the
                // mirrored rectangle, so every cell is built in left-to-right coordinates and then
                // mirrored within contentRect.
                contentRect = DrawingUtils.rtl(Common.GlobalFlags.IsArabic, contentRect, ClientRectangle);
                int contentSectionX = contentRect.X;
                int contentSectionY = contentRect.Y;
                int contentSectionWidth = contentRect.Width / 3;

                // Texts
                string side = TcTextTranslation.ArabizingFormText(StringTable.Get(-1800131975), (int)ArabizedText.ValueType.Label);
                string buyAt = TcTextTranslation.ArabizingFormText(StringTable.Get(-1649693076), (int)ArabizedText.ValueType.LayoutName);
                string sellAt = TcTextTranslation.ArabizingFormText(StringTable.Get(-768093312), (int)ArabizedText.ValueType.Symbol);

                // Buy Rectangle
                this._buyRectangle = DrawingUtils.rtl(Common.GlobalFlags.IsArabic, new Rectangle(contentSectionX, contentSectionY, contentSectionWidth, contentRect.Height), contentRect);
                this.DarwString(e.Graphics, this._buyRectangle, TcAppConstants.BUY_FLAG, buyAt, this._askPrice);

                // Side Rectangle
                contentSectionX += _buyRectangle.Width;
                this._symbolRectangle = DrawingUtils.rtl(Common.GlobalFlags.IsArabic, new Rectangle(contentSectionX, contentSectionY, contentSectionWidth, contentRect.Height), contentRect);
                // Shows the symbol with a table string plus the trader's authorised market
                // abbreviation removed; a null symbol stays null.
                this.DarwString(e.Graphics, this._symbolRectangle, StringTable.Get(-768093322), side, this._symbol?.Replace(StringTable.Get(-697884616) + BrokersController.TraderAuthorizedMarketAbrv, ""));

                // Sell Rectangle
                contentSectionX += _symbolRectangle.Width;
                // The sell cell takes whatever width the two thirds leave, which absorbs the
                // remainder of the division.
                this._sellRectangle = DrawingUtils.rtl(Common.GlobalFlags.IsArabic, new Rectangle(contentSectionX, contentSectionY, contentRect.Width - this._buyRectangle.Width - this._symbolRectangle.Width, contentRect.Height), contentRect);
                this.DarwString(e.Graphics, this._sellRectangle, TcAppConstants.SELL_FLAG, sellAt, this._bidPrice);

                //Separator 
                using (Pen separatorPen = new Pen(ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_BorderColor))
                {
                    // Separators go on the left edges under Arabic mirroring and on the right
                    // edges otherwise, giving three lines: after the dots, after buy and after the
                    // symbol.
                    if (Common.GlobalFlags.IsArabic)
                    {
                        e.Graphics.DrawLine(separatorPen, dotsRectangle.Left, dotsRectangle.Top, dotsRectangle.Left, dotsRectangle.Bottom);
                        e.Graphics.DrawLine(separatorPen, _buyRectangle.Left, _buyRectangle.Top, _buyRectangle.Left, _buyRectangle.Bottom);
                        e.Graphics.DrawLine(separatorPen, _symbolRectangle.Left, _symbolRectangle.Top, _symbolRectangle.Left, this._symbolRectangle.Bottom);
                    }
                    else
                    {
                        e.Graphics.DrawLine(separatorPen, dotsRectangle.Right, dotsRectangle.Top, dotsRectangle.Right, dotsRectangle.Bottom);
                        e.Graphics.DrawLine(separatorPen, this._buyRectangle.Right, this._buyRectangle.Top, this._buyRectangle.Right, this._buyRectangle.Bottom);
                        e.Graphics.DrawLine(separatorPen, this._symbolRectangle.Right, this._symbolRectangle.Top, this._symbolRectangle.Right, this._symbolRectangle.Bottom);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws two columns of six 2 x 2 squares spaced 4 px apart, so the grip spans 22 px
        /// vertically. For a 44 px tall strip at Y 1, the rows run from Y 12 to Y 34, centred on
        /// the strip's middle.
        /// </summary>
        private void DrawDots(Graphics g, Rectangle dotsRect)
        {
            int dotY = dotsRect.Y + dotsRect.Height / 2 - 11;
            double dotX = dotsRect.X + dotsRect.Width / 2.0 - 2;

            using (SolidBrush sb = new SolidBrush(ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_DotsColor))
            {
                for (int i = 0; i < 6; i++)
                {
                    g.FillRectangle(sb, new RectangleF((float)dotX, dotY, 2, 2));
                    g.FillRectangle(sb, new RectangleF((float)(dotX + 4), dotY, 2, 2));
                    dotY += 4;
                }
            }
        }

        /// <summary>
        /// Splits a cell into an 18 px label band at the top and a value band below that is 18 + 2
        /// px shorter than the cell. For a 44 px cell the value band is 24 px, bottom-aligned by
        /// stringFormat2.
        /// </summary>
        private void DarwString(Graphics g, Rectangle stringRect, string stringType, string upperString, string lowerString)
        {
            float lowerStringRectangleHeight = stringRect.Height - 18;
            StringFormat stringFormat1 = Common.StringFormatUtil.GetStringFormat(type: Common.StringFormatUtil.StringFormatType.TextBox, alignment: StringAlignment.Center, lineAlignment: StringAlignment.Center, flags: Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
            StringFormat stringFormat2 = Common.StringFormatUtil.GetStringFormat(type: Common.StringFormatUtil.StringFormatType.TextBox, alignment: StringAlignment.Center, lineAlignment: StringAlignment.Far, flags: Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
            switch (stringType)
            {
                // Hovering or a live highlight changes the fill, but only a live highlight changes
                // the text colours.
                case TcAppConstants.BUY_FLAG:
                    var buyFillColor = stringRect.Contains(_mouseLocation) || this._isBidHighlighted ?
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Buy_HighlightBackColor :
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Buy_BackColor;
                    using (SolidBrush sb = new SolidBrush(buyFillColor))
                    {
                        g.FillRectangle(sb, this._buyRectangle);
                        var buyFontColor = this._isBidHighlighted ?
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Buy_HighlightFontColor :
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Buy_TextColor;
                        using (SolidBrush textBrush = new SolidBrush(buyFontColor))
                        {
                            TextUtils.DrawString(g, upperString, _extraSmallFont, textBrush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), stringFormat1, false);
                        }
                        var buyValueColor = this._isBidHighlighted ?
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Buy_HighlightFontColor :
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Buy_ValueColor;
                        using (SolidBrush textBrush = new SolidBrush(buyValueColor))
                        {
                            TextUtils.DrawString(g, lowerString, _arabicOnPriceSmallFont, textBrush, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, lowerStringRectangleHeight - 2), stringFormat2, false);
                        }
                    }
                    break;

                case TcAppConstants.SELL_FLAG:
                    var sellFillColor = stringRect.Contains(_mouseLocation) || this._isOfferHighlighted ?
                     ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Sell_HighlightBackColor :
                     ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Sell_BackColor;
                    using (SolidBrush sb = new SolidBrush(sellFillColor))
                    {
                        g.FillRectangle(sb, this._sellRectangle);
                        var sellFontColor = this._isOfferHighlighted ?
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Sell_HighlightFontColor :
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Sell_TextColor;
                        using (SolidBrush textBrush = new SolidBrush(sellFontColor))
                        {
                            TextUtils.DrawString(g, upperString, _extraSmallFont, textBrush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), stringFormat1, false);
                        }
                        var sellValueColor = this._isOfferHighlighted ?
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Sell_HighlightFontColor :
                        ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Sell_ValueColor;
                        using (SolidBrush textBrush = new SolidBrush(sellValueColor))
                        {
                            TextUtils.DrawString(g, lowerString, _arabicOnPriceSmallFont, textBrush, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, lowerStringRectangleHeight - 2), stringFormat2, false);
                        }
                    }
                    break;
                // Any other type, here the symbol cell, gets no fill and uses the fixed symbol
                // colours.
                default:
                    using (SolidBrush textBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Symbol_TextColor))
                    {
                        TextUtils.DrawString(g, upperString, _extraSmallFont, textBrush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), stringFormat1, false);
                    }
                    using (SolidBrush textBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.LorriLix_FloatingBuySell_Symbol_ValueColor))
                    {
                        TextUtils.DrawString(g, lowerString, _arabicOnPriceSmallFont, textBrush, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, lowerStringRectangleHeight - 2), stringFormat2, false);
                    }
                    break;
            }

        }

        #endregion

        #region " Private Methods "

        /// <summary>
        /// Checks authorisation for the trader's market first and shows the unauthorised message if
        /// it fails. It does nothing when no symbol is set; otherwise it builds a BUY order request
        /// for the current symbol and opens the order screen under the parent chosen by
        /// GetAParentForBuySellScreen.
        /// </summary>
        private void OpenBuyScreen()
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AJ_AllowBuyWithoutOrdebook, TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AJ_AllowBuyWithoutOrdebook, this, unAuthorizedFeatureReason, TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }
                if (string.IsNullOrEmpty(_symbol))
                    return;
                var orderRequestInfo = LorriLixService.Instance.CreateNewOrder(LorriLixOrderSide.BUY, _symbol, 0);
                LorriLixService.Instance.OpenBuySellScreen(GetAParentForBuySellScreen(), null, orderRequestInfo, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Uses the same authorisation check and flow as OpenBuyScreen, but builds a SELL order
        /// request.
        /// </summary>
        private void OpenSellScreen()
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AJ_AllowBuyWithoutOrdebook, TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AJ_AllowBuyWithoutOrdebook, this, unAuthorizedFeatureReason, TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                if (string.IsNullOrEmpty(_symbol))
                    return;

                var orderRequestInfo = LorriLixService.Instance.CreateNewOrder(LorriLixOrderSide.SELL, _symbol, 0);

                LorriLixService.Instance.OpenBuySellScreen(GetAParentForBuySellScreen(), null, orderRequestInfo, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Uses the main form when no screen has been set, and the dock panel's active document
        /// when the screen is a TCDockContent detached from any dock panel. Otherwise it uses the
        /// screen itself.
        /// </summary>
        private Form GetAParentForBuySellScreen()
        {
            if (this._screen == null)
                return TcAppSharedMethods.MainForm;

            // if it is a detached screen, pass the dock panel active document (screen)
            if (this._screen is TCDockContent tcDockScreen && tcDockScreen.DockPanel == null)
            {
                return (Form)this._DockPanel.ActiveDocument;
            }

            // if it is a docked screen, pass screen as buy/sell parent
            return (Form)this._screen;

        }

        #endregion

        #region " IQuotesSubscriber "
        /// <summary>
        /// Returns an empty set, not null, while no symbol is set, so the service subscribes to
        /// nothing.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (!string.IsNullOrEmpty(this._symbol))
            {
                HashSet<string> symbols = new HashSet<string>();
                symbols.Add(this._symbol);
                return symbols;
            }
            return new HashSet<string>();
        }

        /// <summary>
        /// Requests only the two price fields plus the field that HandleQuoteMessage uses to
        /// suppress highlighting.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> cols = new HashSet<string>();
            cols.Add(TcFieldNames.Offer);
            cols.Add(TcFieldNames.Bid);
            cols.Add(StringTable.Get(-768093315));
            return cols;
        }

        public string QuoteFilterID()
        {
            return StringTable.Get(1789675359);
        }

        /// <summary>
        /// Drops updates once the form is disposed or has no window handle. It then keeps only
        /// updates for the current symbol, so updates still arriving for the previous symbol after
        /// a switch are ignored.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            foreach (QuoteMessage update in updates)
            {
                if (update.CompanyInfo != null)
                {
                    if (update.CompanyInfo.Symbol == _symbol)
                    {
                        this.HandleQuoteMessage(update);
                    }
                }
            }
        }

        #endregion

        #region " Designer "

        /// <summary>
        /// Disposes only the designer container; the timer is detached separately in the Closing
        /// handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 46);
            this.Name = "LorriLixFloatingBuySellDialog";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }


}
