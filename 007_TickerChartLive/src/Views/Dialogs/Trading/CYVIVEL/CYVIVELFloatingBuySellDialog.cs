/*
 * A borderless, always-on-top floating bar that shows the ask and bid of the active trading symbol
 * and opens a buy or sell order screen when one of its price cells is clicked. One instance is
 * kept in a static field. The constructor registers it as a quotes subscriber and starts a 250 ms
 * timer that keeps the symbol and the bar's visibility in step with the application. A symbol
 * change clears the prices and tells the quotes service that the subscription changed; BID and ASK
 * updates for that symbol then fill the prices, start a highlight fade and repaint. Painting lays
 * out a drag grip and three cells and stores their rectangles, which the mouse handlers use for
 * dragging, hover and clicks; closing saves the location, stops the timer, unregisters and clears
 * the instance.
 */
#region

using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// The broker, colour and order-opening members are virtual or protected, so a derived bar for
    /// another broker can reuse this layout and quote handling while supplying its own service,
    /// theme colours and order screen.
    /// </summary>
    public class CYVIVELFloatingBuySellDialog : Form, IPainter, IQuotesSubscriber
    {
        /// <summary>
        /// Set by GetInstance and set back to null by ClearInstance when the bar closes; it is
        /// public, so other code can read it without creating a bar.
        /// </summary>
        public static CYVIVELFloatingBuySellDialog Instance;
        private Color fillBackColor;
        private IScreen _activeScreen;
        private DockPanel _dockPanel;
        private Timer tmProduceData;

        private Font mFontLable;
        private Font mFontValue;

        protected string mActiveSymbol;

        private string mSellPrice;
        private string mBuyPrice;
        /// <summary>
        /// Lock object used only by HandleQuoteMessage; painting and the mouse handlers read the
        /// prices without taking it.
        /// </summary>
        private object std;

        /// <summary>
        /// WM_NCLBUTTONDOWN with HT_CAPTION tells Windows that a left press happened on a title
        /// bar, which starts the system's window move; MouseDown sends it so the borderless bar can
        /// be dragged by its grip.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Last mouse position in client coordinates, read by DarwString to fill the hovered price
        /// cell; reset to Point.Empty when the mouse leaves.
        /// </summary>
        private Point mMousePoint;

        /// <summary>
        /// Set when a price change starts a flash and cleared by onFinishFadeCell when the fade
        /// ends; mIsBuyHighlighted belongs to the "Buy" cell and mIsSellHighlighted to the "Buy_"
        /// cell.
        /// </summary>
        private bool mIsBuyHighlighted;
        private bool mIsSellHighlighted;

        /// <summary>
        /// Recomputed in DoPaintMe on every paint and read by the mouse handlers, so until the bar
        /// has painted once they stay Empty and no drag, hover or click is recognised.
        /// </summary>
        private Rectangle mDragRect;
        private Rectangle mBuyRect;
        private Rectangle mSellRect;
        private Rectangle mMidRect;

        private IContainer components;


        /// <summary>
        /// True, so showing the bar from the timer does not take activation from the window the
        /// user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Builds the bar lazily on first use; after a close, Instance is null again and the next
        /// call builds a fresh bar, which registers and starts its own timer.
        /// </summary>
        public static CYVIVELFloatingBuySellDialog GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new CYVIVELFloatingBuySellDialog();
                }
                return Instance;
            }
        }

        public CYVIVELFloatingBuySellDialog()
        {
            mFontLable = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            mFontValue = ObtaRia.Main.CurrentTheme.Header2NumberFont.NonResizableFont;

            std = new object();
            mMousePoint = Point.Empty;
            mDragRect = Rectangle.Empty;
            mBuyRect = Rectangle.Empty;
            mSellRect = Rectangle.Empty;
            mMidRect = Rectangle.Empty;

            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            fillBackColor = Color.FromArgb(153, FloatingBuySell_BackColor);

            AutoSize = false;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            // Starts off-screen; the Shown handler then moves it to the saved location or to
            // (100,100).
            Location = new Point(-100, -100);
            TopMost = true;

            Paint += CYVIVELFloatingBuySellDialog_Paint;
            Closing += CYVIVELFloatingBuySellDialog_Closing;
            MouseDown += CYVIVELFloatingBuySellDialog_MouseDown;
            MouseUp += CYVIVELFloatingBuySellDialog_MouseUp;
            MouseMove += CYVIVELFloatingBuySellDialog_MouseMove;
            MouseLeave += CYVIVELFloatingBuySellDialog_MouseLeave;
            Shown += CYVIVELFloatingBuySellDialog_Shown;

            // Registered before any symbol is set, so QuoteSymbols returns an empty set until the
            // first timer tick picks a symbol.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            InitTimer();
        }

        void CYVIVELFloatingBuySellDialog_Shown(object sender, EventArgs eventArgs)
        {
            try
            {
                // The saved point is used only when IsPointVisibleOnAllScreens accepts it;
                // otherwise the bar falls back to (100,100) rather than appearing where it cannot
                // be seen.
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
                // If reading the saved location throws, the bar keeps its constructor location of
                // (-100,-100).
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A window that is not an IScreen leaves the previous screen in place, and a null
        /// DockPanel leaves the previous panel, so both fields keep the last known values used for
        /// symbol lookup and by GetAParentForBuySellScreen.
        /// </summary>
        public void SetActiveWindow(TCDockContent activeWindow)
        {
            if (activeWindow is IScreen)
                _activeScreen = (IScreen)activeWindow;
            DockPanel d = activeWindow.DockPanel;
            if (d != null)
                _dockPanel = d;
        }

        #region Broker

        /// <summary>
        /// The broker whose default symbol and tradable companies the bar follows.
        /// </summary>
        protected virtual IBroker BrokerService
        {
            get { return CYVIVELService.Instance; }
        }

        // The broker's floating buy/sell colours of the current theme.
        protected virtual Color FloatingBuySell_BackColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_BackColor;
        protected virtual Color FloatingBuySell_BorderColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_BorderColor;
        protected virtual Color FloatingBuySell_DotsColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_DotsColor;
        protected virtual Color FloatingBuySell_Buy_BackColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Buy_BackColor;
        protected virtual Color FloatingBuySell_Buy_HighlightBackColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Buy_HighlightBackColor;
        protected virtual Color FloatingBuySell_Buy_TextColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Buy_TextColor;
        protected virtual Color FloatingBuySell_Buy_ValueColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Buy_ValueColor;
        protected virtual Color FloatingBuySell_Buy_HighlightFontColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Buy_HighlightFontColor;
        protected virtual Color FloatingBuySell_Sell_BackColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Sell_BackColor;
        protected virtual Color FloatingBuySell_Sell_HighlightBackColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Sell_HighlightBackColor;
        protected virtual Color FloatingBuySell_Sell_TextColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Sell_TextColor;
        protected virtual Color FloatingBuySell_Sell_ValueColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Sell_ValueColor;
        protected virtual Color FloatingBuySell_Sell_HighlightFontColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Sell_HighlightFontColor;
        protected virtual Color FloatingBuySell_Symbol_TextColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Symbol_TextColor;
        protected virtual Color FloatingBuySell_Symbol_ValueColor => ObtaRia.Main.CurrentTheme.CYVIVEL_FloatingBuySell_Symbol_ValueColor;

        #endregion

        #region Init Timer

        /// <summary>
        /// The tick is what picks up symbol changes and sets visibility, so a SetActiveWindow call
        /// shows its symbol on the bar by the next tick at the latest.
        /// </summary>
        void InitTimer()
        {
            tmProduceData = new Timer();
            tmProduceData.Enabled = true;
            tmProduceData.Interval = 250;
            tmProduceData.Tick += _Timer_Tick;
        }

        /// <summary>
        /// Called from Closing; unhooks the handler and drops the reference so no tick runs against
        /// the closed bar.
        /// </summary>
        void StopTimer()
        {
            tmProduceData.Enabled = false;
            tmProduceData.Tick -= _Timer_Tick;
            tmProduceData = null;
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                UpdateActiveSymbol();

                bool isApplicationVisible = Win32Functions.Helpers.IsApplicatoinActivited();
                // With the chart center screen initialized, the bar stays visible while either it
                // or the main form is not minimized; without it, only the main form's state
                // counts.
                bool isMainFormVisible = (TcAppSharedMethods.MainForm.WindowState != FormWindowState.Minimized) || (TickerChartLive.Views.Screens.ChartCenter.ChartCenterScreen.IsInitialized && ChartCenterScreen.Instance.WindowState != FormWindowState.Minimized);

                // This runs every 250 ms, so the panel follows application activation and
                // minimizing within a quarter second. Any Hide or Show done elsewhere is
                // overwritten on the next tick. Showing it under Mono takes the keyboard focus,
                // ShowWithoutActivation notwithstanding, so the control that held it gets it back.
                Control focused = Win32Functions.Helpers.GetControlWithFocus();
                Visible = isApplicationVisible && isMainFormVisible;
                if (ContainsFocus && focused != null && focused != this)
                    focused.Focus();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Update Active Symbol
        /// <summary>
        /// Falls back to the broker's default symbol when the active screen yields none. Repeating
        /// the current symbol does nothing, so the subscription is not reset every 250 ms. Example:
        /// the user moves to a symbol the broker does not allow; IsCompanyIsAllowedToTrade fails,
        /// UpdateData is not called, and the bar keeps showing the previous symbol and its prices.
        /// </summary>
        private void UpdateActiveSymbol()
        {
            string activeSymbol = TcAppSharedMethods.GetActiveSymbol(_activeScreen);
            if (String.IsNullOrEmpty(activeSymbol))
                activeSymbol = BrokerService.GetDefaultSymbol();
            // Update Only if the symbol not empty and not the same symbol and the symbol is allowed for trading
            if (!String.IsNullOrEmpty(activeSymbol) && this.mActiveSymbol != activeSymbol && BrokerService.IsCompanyIsAllowedToTrade(activeSymbol))
                UpdateData(activeSymbol);
        }

        #endregion

        private void CYVIVELFloatingBuySellDialog_Closing(object sender, CancelEventArgs e)
        {
            // Saved before the form goes away, so the next bar's Shown handler can restore it.
            ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location = Location;
            StopTimer();
            // Unregistering stops pushes to this bar after close; PushQuoteUpdates also returns
            // early once the bar is disposed.
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            ClearInstance();
        }

        /// <summary>
        /// Clears the static Instance of the bar's own class, so the next GetInstance builds a new bar.
        /// </summary>
        protected virtual void ClearInstance()
        {
            Instance = null;
        }

        /// <summary>
        /// Reset runs before the new symbol is stored, so old prices are never drawn beside the new
        /// symbol. The quotes service is notified last, when mActiveSymbol already holds the symbol
        /// that QuoteSymbols will return.
        /// </summary>
        public void UpdateData(String newSymbol)
        {
            Reset();
            mActiveSymbol = newSymbol;

            Invalidate();

            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// The prices become empty strings, so both price cells draw blank until the first BID or
        /// ASK of the new symbol arrives.
        /// </summary>
        private void Reset()
        {
            mBuyPrice = "";
            mSellPrice = "";

            Invalidate();
        }
        
        #region Event Handlers

        /// <summary>
        /// Only fields present in ChangedData are touched, so a message carrying only ASK leaves
        /// mBuyPrice as it was. The lock keeps two calls from interleaving their price and
        /// highlight updates.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (std)
            {
                try
                {
                    var symbol = update.CompanyInfo.Symbol;

                    if (update.ChangedData.ContainsKey(QuotesCollection.BID))
                    {
                        // BID updates fill mBuyPrice and flash the "Buy_" key, the cell that shows
                        // it. The flash is skipped when the same message also carries
                        // CHANGE_PERCENT, so a BID arriving together with CHANGE_PERCENT updates the
                        // text without flashing.
                        mBuyPrice = update.ChangedData[QuotesCollection.BID].FormattedValue;
                        if (!update.ChangedData.ContainsKey(QuotesCollection.CHANGE_PERCENT))
                            UpdatePriceHighlightColor("Buy_");
                    }
                    // Same rule for ASK, which feeds mSellPrice and flashes the "Buy" key.
                    if (update.ChangedData.ContainsKey(QuotesCollection.ASK))
                    {
                        mSellPrice = update.ChangedData[QuotesCollection.ASK].FormattedValue;
                        if (!update.ChangedData.ContainsKey(QuotesCollection.CHANGE_PERCENT))
                            UpdatePriceHighlightColor("Buy");
                    }
                    Invalidate();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// The cell's flag is set first, so the repaint already uses the highlight colours.
        /// HighlightService gets the bar's hash code as a string for the table id and fieldKey as
        /// both row and column key, so onFinishFadeCell can tell the cells apart by RowKey. Any
        /// other key starts a highlight with no flag set.
        /// </summary>
        private void UpdatePriceHighlightColor(String fieldKey)
        {
            try
            {
                if (fieldKey == "Buy")
                {
                    mIsBuyHighlighted = true;
                }
                else if (fieldKey == "Buy_")
                {
                    mIsSellHighlighted = true;
                }
                HighlightService.GetInstance.Highlight(Common.ConversionUtils.ToString(GetHashCode()), fieldKey, fieldKey, onFinishFadeCell);

                Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Called by HighlightService when fades finish. It clears the flag of each finished cell
        /// by RowKey, ignores unknown keys and repaints once for the whole list, even when the list
        /// is empty.
        /// </summary>
        public void onFinishFadeCell(List<HighlightInfo> highlights)
        {
            try
            {
                foreach (var highlight in highlights)
                {
                    var rowKey = highlight.RowKey;
                    switch (rowKey)
                    {
                        case "Buy":
                            mIsBuyHighlighted = false;
                            break;
                        case "Buy_":
                            mIsSellHighlighted = false;
                            break;
                    }
                }   
                Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only a left press inside the grip moves the bar: releasing the capture and sending a
        /// caption press hands the drag to the Windows window move.
        /// </summary>
        private void CYVIVELFloatingBuySellDialog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mDragRect.Contains(e.Location))
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// No button is checked, so releasing any mouse button inside a price cell opens an order
        /// screen; releases on the grip or the symbol cell do nothing.
        /// </summary>
        private void CYVIVELFloatingBuySellDialog_MouseUp(object sender, MouseEventArgs e)
        {
            if (mBuyRect.Contains(e.Location) )
            {
                OpenBuyScreen();
            }
            else if (mSellRect.Contains(e.Location))
            {
                OpenSellScreen();
            }
        }

        private void CYVIVELFloatingBuySellDialog_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            // In the left-to-right layout (0,0) lies on the border outside every cell, so
            // resetting to Point.Empty ends the hover fill on the next paint.
            this.mMousePoint = Point.Empty;
            Invalidate();
        }

        /// <summary>
        /// Repaints on every move inside a price cell, so the hover fill follows the mouse between
        /// cells. Outside them it repaints only once, when the cursor is switched back, which also
        /// clears the fill of the cell just left.
        /// </summary>
        private void CYVIVELFloatingBuySellDialog_MouseMove(object sender, MouseEventArgs e)
        {
            mMousePoint = e.Location;
            if (mBuyRect.Contains(e.Location) || mSellRect.Contains(e.Location))
            {
                Cursor = Cursors.Hand;
                Invalidate();
            }
            else
            {
                if (Cursor != Cursors.Default)
                {
                    Cursor = Cursors.Default;
                    Invalidate();
                }
            }
        }
        #endregion

        #region Paint

        public void CYVIVELFloatingBuySellDialog_Paint(Object sender, PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Draws the whole bar and recomputes every hit rectangle. At the designer size of 243 x 46
        /// the grip is 24 x 44 at (1,1), and the cell area starts at x 25 and is 217 wide, so w =
        /// 72 and the cells are 72, 72 and 73 wide.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(FloatingBuySell_BackColor))
                    e.Graphics.FillRectangle(b, this.ClientRectangle);

                // The outline is one pixel narrower and shorter because GDI+ draws a one-pixel
                // outline to the right of and below its coordinates; without this the right and
                // bottom edges would fall outside the client area.
                using (Pen p = new Pen(FloatingBuySell_BorderColor))
                    e.Graphics.DrawRectangle(p, new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));

                // With GlobalFlags.IsArabic the rectangle goes through DrawingUtils.rtl against
                // the client area, and the separators below are drawn on Left edges instead of
                // Right, consistent with a mirrored layout.
                mDragRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, 24, this.ClientRectangle.Height - 2), this.ClientRectangle);
                 
                DrawDots(e.Graphics, mDragRect);

                Rectangle rect = new Rectangle(this.ClientRectangle.X + mDragRect.Width + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - mDragRect.Width - 2, this.ClientRectangle.Height - 2);
                rect = DrawingUtils.rtl(GlobalFlags.IsArabic, rect, this.ClientRectangle);
                // x advances in unmirrored coordinates, and each cell is passed through rtl
                // against rect separately.
                int x = rect.X;
                int y = rect.Y;
                int w = rect.Width / 3;

                string arabizingFormText = StringConstants.Buy.ArabizingFormText(1);
                string arabizingFormText2 = StringConstants.Buy.ArabizingFormText(2);
                string arabizingFormText3 = StringConstants.Buy.ArabizingFormText(3);


                mBuyRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(x, y, w, rect.Height), rect);
                // The "Buy" cell shows mSellPrice and the "Buy_" cell below shows mBuyPrice, so
                // the left cell carries the ASK and the right cell the BID. The highlight keys
                // follow the cells: an ASK change lights "Buy", a BID change lights "Buy_". Swap a
                // price argument here without swapping the highlight keys in HandleQuoteMessage
                // and the flash moves to the other cell.
                DarwString(e.Graphics, mBuyRect, "Buy", arabizingFormText2, mSellPrice);
                x = x + mBuyRect.Width;

                mMidRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(x, y, w, rect.Height), rect);
                // A null symbol is passed through as is; otherwise every occurrence of the
                // exchange separator followed by the trader's authorized market abbreviation is
                // removed from the displayed text.
                DarwString(e.Graphics, mMidRect, "", arabizingFormText, mActiveSymbol == null ? mActiveSymbol : mActiveSymbol.Replace(GlobalConstants.EXCHANGE_SEPARATOR + BrokersController.TraderAuthorizedMarketAbrv, ""));
                x = x + mMidRect.Width;

                // The last cell takes what the first two leave, so the pixel lost in rect.Width /
                // 3 goes to it: 217 - 72 - 72 = 73.
                mSellRect = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(x, y, rect.Width - mBuyRect.Width - mMidRect.Width, rect.Height), rect);
                DarwString(e.Graphics, mSellRect, "Buy_", arabizingFormText3, mBuyPrice);

                // One line follows the grip and each of the first two cells; the last cell needs
                // none because the outer border closes it.
                using (Pen p = new Pen(FloatingBuySell_BorderColor))
                {
                    if (GlobalFlags.IsArabic)
                    {
                        e.Graphics.DrawLine(p, mDragRect.Left, mDragRect.Top, mDragRect.Left, mDragRect.Bottom);
                        e.Graphics.DrawLine(p, mBuyRect.Left, mBuyRect.Top, mBuyRect.Left, mBuyRect.Bottom);
                        e.Graphics.DrawLine(p, mMidRect.Left, mMidRect.Top, mMidRect.Left, mMidRect.Bottom);
                    }
                    else
                    {
                        e.Graphics.DrawLine(p, mDragRect.Right, mDragRect.Top, mDragRect.Right, mDragRect.Bottom);
                        e.Graphics.DrawLine(p, mBuyRect.Right, mBuyRect.Top, mBuyRect.Right, mBuyRect.Bottom);
                        e.Graphics.DrawLine(p, mMidRect.Right, mMidRect.Top, mMidRect.Right, mMidRect.Bottom);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        /// <summary>
        /// Six rows of two 2 x 2 dots, rows 4 px apart, spanning 22 px from 11 px above the
        /// vertical centre. For the 24 x 44 grip at (1,1): x = 1 + 12 - 2 = 11, so the dots sit at
        /// x 11 and 15, with rows at y 12, 16, and so on up to 32.
        /// </summary>
        private void DrawDots(Graphics g, Rectangle dotsRect)
        {
            int y = dotsRect.Y + dotsRect.Height / 2 - 11;
            double x = dotsRect.X + (dotsRect.Width) / 2.0 - 2.0;
            using (SolidBrush sb = new SolidBrush(FloatingBuySell_DotsColor))
            {
                for (int i = 0; i < 6; i++)
                {
                    g.FillRectangle(sb, new RectangleF((float)x, y, 2, 2));
                    g.FillRectangle(sb, new RectangleF((float)(x + 4), y, 2, 2));
                    y += 4;
                }
            }
        }

        /// <summary>
        /// Each cell has an 18 px label strip, centred, with the value below it aligned to the
        /// bottom, both right-to-left under Arabic. For a 44 px cell the label takes 18 px and the
        /// value box starts at y + 18 with height 26 - 2 = 24. Hover or highlight changes the
        /// background, but the text colours change only on highlight. The "" case, the symbol cell,
        /// draws no background, so the bar's fill shows through. Any other type draws nothing.
        /// </summary>
        private void DarwString(Graphics g, Rectangle stringRect, String stringType, String upperString, String lowerString)
        {
            float height = stringRect.Height - 18;
            StringFormat formatCenter = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.FixedFont, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
            StringFormat formatBottom = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.FixedFont, StringAlignment.Center, StringAlignment.Far, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
            switch (stringType)
            {
                case "Buy":
                    using (SolidBrush b1 = new SolidBrush((stringRect.Contains(mMousePoint) || mIsBuyHighlighted) ? FloatingBuySell_Buy_HighlightBackColor : FloatingBuySell_Buy_BackColor))
                        g.FillRectangle(b1, mBuyRect);
                    using (SolidBrush b2 = new SolidBrush(!mIsBuyHighlighted ? FloatingBuySell_Buy_TextColor : FloatingBuySell_Buy_HighlightFontColor))
                        TextUtils.DrawString(g, upperString, mFontLable, b2, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), formatCenter);
                    using (SolidBrush b2 = new SolidBrush(!mIsBuyHighlighted ? FloatingBuySell_Buy_ValueColor : FloatingBuySell_Buy_HighlightFontColor))
                        TextUtils.DrawString(g, lowerString, mFontValue, b2, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, height - 2), formatBottom);
                    break;
                case "Buy_":
                    using (SolidBrush b1 = new SolidBrush((stringRect.Contains(mMousePoint) || mIsSellHighlighted) ? FloatingBuySell_Sell_HighlightBackColor : FloatingBuySell_Sell_BackColor))
                        g.FillRectangle(b1, mSellRect);
                    using (SolidBrush b2 = new SolidBrush(!mIsSellHighlighted ? FloatingBuySell_Sell_TextColor : FloatingBuySell_Sell_HighlightFontColor))
                        TextUtils.DrawString(g, upperString, mFontLable, b2, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), formatCenter);
                    using (SolidBrush b2 = new SolidBrush(!mIsSellHighlighted ? FloatingBuySell_Sell_ValueColor : FloatingBuySell_Sell_HighlightFontColor))
                        TextUtils.DrawString(g, lowerString, mFontValue, b2, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, height - 2), formatBottom);
                    break;
                case "":
                    using (SolidBrush b = new SolidBrush(FloatingBuySell_Symbol_TextColor))
                        TextUtils.DrawString(g, upperString, mFontLable, b, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), formatCenter);
                    using (SolidBrush b = new SolidBrush(FloatingBuySell_Symbol_ValueColor))
                        TextUtils.DrawString(g, lowerString, mFontValue, b, new RectangleF(stringRect.X, stringRect.Y + 18, stringRect.Width, height - 2), formatBottom);
                    break;
            }
        }

        /// <summary>
        /// Authorization is checked before the symbol, so an unauthorized user gets the message
        /// even while no symbol is set; with no symbol, nothing opens and nothing is shown.
        /// </summary>
        private void OpenBuyScreen()
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NEW_ORDER, BrokersController.TraderAuthorizedMarketAbrv, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NEW_ORDER, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                if (String.IsNullOrEmpty(mActiveSymbol))
                    return;

                OpenOrderScreen(true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same steps as OpenBuyScreen, ending in OpenOrderScreen with isBuy false.
        /// </summary>
        private void OpenSellScreen()
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NEW_ORDER, BrokersController.TraderAuthorizedMarketAbrv, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NEW_ORDER, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                if (String.IsNullOrEmpty(mActiveSymbol))
                    return;

                OpenOrderScreen(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The broker's part of a Buy or Sell click: builds the new order for the active symbol and
        /// opens the broker's order screen for it.
        /// </summary>
        protected virtual void OpenOrderScreen(bool isBuy)
        {
            CYVIVELNewOrderRequestInfo orderInfo = CYVIVELService.Instance.CreateNewOrder(isBuy ? CYVIVELOrderSign.Buy : CYVIVELOrderSign.Sell, mActiveSymbol, 0);

            // A null order from CreateNewOrder ends the click without any message.
            if (orderInfo == null)
                return;

            CYVIVELService.Instance.OpenBuySellScreen(GetAParentForBuySellScreen(), null, orderInfo, null);
        }

        /// <summary>
        /// Picks the owner of the order screen: the main form when no screen was ever set; the
        /// active document of the last known dock panel when the active screen is dock content
        /// without a DockPanel; otherwise the screen itself, cast to Form.
        /// </summary>
        protected Form GetAParentForBuySellScreen()
        {
            if (_activeScreen == null)
                return TcAppSharedMethods.MainForm;
            if (_activeScreen is TCDockContent && ((TCDockContent)_activeScreen).DockPanel == null)
                return (Form)_dockPanel.ActiveDocument;
            return (Form)_activeScreen;
        }

        #region IQuotesSubscriber

        /// <summary>
        /// Builds a new set on each call, holding at most the active symbol; before the first
        /// symbol it is empty, so nothing is subscribed.
        /// </summary>
        public HashSet<String> QuoteSymbols()
        {
            // For Now only listening for the Active symbol only
            if (!String.IsNullOrEmpty(this.mActiveSymbol))
            {
                HashSet<String> activeSymbolAsList = new HashSet<string>();
                activeSymbolAsList.Add(mActiveSymbol);
                return activeSymbolAsList;
            }
            return new HashSet<String>();
        }

        /// <summary>
        /// CHANGE_PERCENT is requested though the bar never displays it; HandleQuoteMessage uses
        /// its presence in a message only to suppress the flash.
        /// </summary>
        public HashSet<String> QuoteRealTimeColumns()
        {
            HashSet<String> columns = new HashSet<String>();
            columns.Add(QuotesCollection.ASK);
            columns.Add(QuotesCollection.BID);
            columns.Add(QuotesCollection.CHANGE_PERCENT);
            return columns;
        }

        public String QuoteFilterID()
        {
            return QuotesCollection.ENGLISH_DESCRIPTION;
        }

        /// <summary>
        /// Updates for any other symbol are dropped, including late ones for the symbol before the
        /// last change, and so are updates without CompanyInfo.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            // Return right away of the User Control was already closed.
            if (this.IsDisposed || !this.IsHandleCreated)
                return;

            foreach (var update in updates)
            {
                if (update.CompanyInfo != null && update.CompanyInfo.Symbol == mActiveSymbol)
                {
                    HandleQuoteMessage(update);
                }
            }
        }

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 243 x 46 client size that the layout arithmetic in DoPaintMe works from.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 46);
            this.Name = "CYVIVELFloatingBuySellDialog";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
