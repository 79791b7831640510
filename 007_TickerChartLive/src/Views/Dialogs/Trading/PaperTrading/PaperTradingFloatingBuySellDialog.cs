using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    public class PaperTradingFloatingBuySellDialog : Form, IPainter, IQuotesSubscriber
    {
        #region Dll Methods

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        #endregion Dll Methods

        #region Variables

        public static PaperTradingFloatingBuySellDialog Instance;
        private Color colTransparent;
        private Timer mTimer;
        private Form lastActiveSymbolForm = null;
        private Font fnt01;
        private Font fnt02;
        private string symbolValue;
        private string buyPriceValue;
        private string sellPriceValue;
        private object locker = new object();
        private Point mouseLocation = Point.Empty;
        private bool isHighlightBuyPrice = false;
        private bool isHighlightSellPrice = false;

        private Rectangle rectInvisibleDots = Rectangle.Empty;
        private Rectangle rectBuyAction = Rectangle.Empty;
        private Rectangle rectMiddleValues = Rectangle.Empty;
        private Rectangle rectSellAction = Rectangle.Empty;

        private IContainer components = null;

        #endregion Variables

        #region Properties

        /// <summary>
        /// The strip shows without taking focus away from the chart or quote window it follows.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }

        #endregion Properties

        #region Singleton

        public static PaperTradingFloatingBuySellDialog GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new PaperTradingFloatingBuySellDialog();
                }

                return Instance;
            }
        }
        private PaperTradingFloatingBuySellDialog()
        {
            fnt01 = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            fnt02 = ObtaRia.Main.CurrentTheme.Header2NumberFont.NonResizableFont;

            InitializeComponent();
            RecalculateSizeDependingOnMarket();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Alpha 153 of 255 (60%) over the background colour. It is painted over the Sell cell
            // to grey it out when nothing can be sold.
            colTransparent = Color.FromArgb(153, ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_BackColor);
            AutoSize = false;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            // The form starts off-screen so it is not seen at a default spot before OnShown places
            // it.
            Location = new Point(-100, -100);

            Paint += frm_PaperTrading_Floating_BuySell_Paint;
            Closing += frm_PaperTrading_Floating_BuySell_Closing;
            MouseDown += frm_PaperTrading_Floating_BuySell_MouseDown;
            MouseUp += frm_PaperTrading_Floating_BuySell_MouseUp;
            MouseMove += frm_PaperTrading_Floating_BuySell_MouseMove;
            MouseLeave += frm_PaperTrading_Floating_BuySell_MouseLeave;

            InitTimer();


            QuotesTopicService.Instance.RegisterSubscriber(this);

            Owner = TcAppSharedMethods.MainForm;

            Shown += OnShown;
        }

        /// <summary>
        /// Size is worked out again on show, because the account in use may have changed since the
        /// form was built. A saved position that is off every screen falls back to (100,100), so
        /// the strip cannot reopen out of sight.
        /// </summary>
        private void OnShown(object sender, EventArgs eventArgs)
        {
            try
            {
                RecalculateSizeDependingOnMarket();
                if (ValidatorUtils.IsPointVisibleOnAllScreens(ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location))
                {
                    Location = ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location;
                }
                else
                {
                    Location = new Point(100, 100);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Cairo accounts, and the case with no known market, get the narrower 243 px strip; every
        /// other market gets 324 px. The height is 46 in both cases.
        /// </summary>
        public void RecalculateSizeDependingOnMarket()
        {
            var currentMarket = PaperTradingService.Instance.Accounts.GetAccountMarket(PaperTradingService.Instance.LastUsedAccountID);
            if (currentMarket == null || currentMarket == MarketInfo.CAIRO)
            {
                ClientSize = new Size(243, 46);
            }
            else
            {
                ClientSize = new Size(324, 46);
            }
            Refresh();
        }

        #endregion Singleton

        #region Implementation

        private void InitTimer()
        {
            mTimer = new Timer();
            mTimer.Enabled = true;
            // 250 ms is how often the active window is checked.
            mTimer.Interval = 250;
            mTimer.Tick += _Timer_Tick;
        }
        /// <summary>
        /// The tick handler is removed and the field cleared so no further ticks reach a closing
        /// form.
        /// </summary>
        private void StopTimer()
        {
            mTimer.Enabled = false;
            mTimer.Tick -= _Timer_Tick;
            mTimer = null;
        }
        /// <summary>
        /// Runs every 250 ms. It moves ownership to whichever valid symbol screen is active, so the
        /// strip floats above it, then refreshes the shown symbol.
        /// </summary>
        private void _Timer_Tick(object sender, EventArgs e)
        {
            // get current active form
            Form tempActiveForm = ActiveForm;

            // for chart forms, active form sometimes = null
            // so we get the last opened not-this form
            if (tempActiveForm == null || this == tempActiveForm)
            {
                var lastOpenedIndex = Application.OpenForms.Count - 2;
                if (lastOpenedIndex >= 0)
                {
                    tempActiveForm = Application.OpenForms[lastOpenedIndex];
                }
            }

            // if found an active symbol form
            if (tempActiveForm != null && this != tempActiveForm && TcAppSharedMethods.IsValidScreenForGettingTheActiveSymbol(tempActiveForm))
            {
                // Ownership changes only when the active screen changes, so a steady active screen
                // does not re-show the strip or steal focus each tick.
                if (tempActiveForm != Owner)
                {
                    // de-attach from the last owner
                    Owner = null;
                    // attach to the new owner
                    Owner = tempActiveForm;

                    // Unhooking before hooking keeps a single Closing handler even when the same
                    // form becomes the owner again.
                    Owner.Closing -= Owner_Closing;
                    Owner.Closing += Owner_Closing;

                    ShowMe();
                    BringToFront();
                    // Focus goes back to the owner, so showing the strip does not take activation
                    // away from the screen the user is working in.
                    Owner.Focus();
                }

                // Remembered so that order screens open against the last symbol screen even while
                // this strip or some other window is active.
                lastActiveSymbolForm = tempActiveForm;
            }

            UpdateActiveSymbol();
        }
        /// <summary>
        /// Falls back to the account's default symbol when the active screen has none. A symbol not
        /// allowed for trading leaves the current one in place. Resubscribing happens only when the
        /// symbol really changes.
        /// </summary>
        private void UpdateActiveSymbol()
        {
            var activeSymbol = TcAppSharedMethods.GetActiveSymbol(lastActiveSymbolForm);
            if (string.IsNullOrEmpty(activeSymbol))
            {
                activeSymbol = PaperTradingService.Instance.GetDefaultSymbol();
            }
            if (!string.IsNullOrEmpty(activeSymbol) && symbolValue != activeSymbol && PaperTradingService.Instance.IsCompanyIsAllowedToTrade(activeSymbol))
            {
                UpdateData(activeSymbol);
            }
        }
        /// <summary>
        /// Dropping the owner stops the strip from closing together with the symbol screen that
        /// owned it.
        /// </summary>
        private void Owner_Closing(object sender, CancelEventArgs e)
        {
            Owner = null;
        }
        private void ShowMe()
        {
            Instance.Show();
        }

        /// <summary>
        /// The location is saved here so OnShown can restore it next time. The timer and the quote
        /// subscription are released, and the singleton is cleared so GetInstance builds a fresh
        /// form after a close.
        /// </summary>
        private void frm_PaperTrading_Floating_BuySell_Closing(object sender, CancelEventArgs e)
        {
            ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.FloatingBuySell.Location = Location;

            StopTimer();
            QuotesTopicService.Instance.UnRegisterSubscriber(this);

            Instance = null;
        }

        /// <summary>
        /// Repaints straight away with the new symbol, then tells the quote service to re-read
        /// QuoteSymbols so only this symbol is streamed.
        /// </summary>
        public void UpdateData(string newSymbol)
        {
            symbolValue = newSymbol;
            buyPriceValue = null;
            sellPriceValue = null;
            this.Invalidate();
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }
        private void HandleQuoteMessage(QuoteMessage update)
        {
            // Quote pushes and highlight callbacks both change the price strings and flags, so
            // updates are handled one message at a time.
            lock (locker)
            {
                try
                {
                    string symbol = update.CompanyInfo.Symbol;

                    if (update.ChangedData.ContainsKey(QuoteRealtimeFields.BEST_BUY_PRICE))
                    {
                        // The best buy price (highest bid) is what a seller would receive, so it
                        // feeds the Sell cell; the best sell price (lowest ask) feeds the Buy
                        // cell, as the next block shows.
                        sellPriceValue = update.ChangedData[QuoteRealtimeFields.BEST_BUY_PRICE].FormattedValue;
                        // Flash only when the update carries no last-trade price. When it does,
                        // the bid/ask change comes with a trade and the price is updated without a
                        // flash.
                        if (!update.ChangedData.ContainsKey(QuoteRealtimeFields.TALLY_LAST_PRICE))
                        {
                            UpdatePriceHighlightColor(QuoteRealtimeFields.BEST_BUY_PRICE);
                        }
                    }
                    if (update.ChangedData.ContainsKey(QuoteRealtimeFields.BEST_SELL_PRICE))
                    {
                        buyPriceValue = update.ChangedData[QuoteRealtimeFields.BEST_SELL_PRICE].FormattedValue;
                        if (!update.ChangedData.ContainsKey(QuoteRealtimeFields.TALLY_LAST_PRICE))
                        {
                            UpdatePriceHighlightColor(QuoteRealtimeFields.BEST_SELL_PRICE);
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

        private void UpdatePriceHighlightColor(string fieldKey)
        {
            try
            {
                switch (fieldKey)
                {
                    case QuoteRealtimeFields.BEST_BUY_PRICE:
                        isHighlightBuyPrice = true;
                        break;

                    case QuoteRealtimeFields.BEST_SELL_PRICE:
                        isHighlightSellPrice = true;
                        break;
                }

                // The form's hash code is the highlight key, so fades from this instance do not
                // clash with other subscribers. The field name is the row and column key, which
                // onFinishFadeCell reads back from RowKey to clear the matching flag.
                HighlightService.GetInstance.Highlight(Common.ConversionUtils.ToString(this.GetHashCode()), fieldKey, fieldKey, new HighlightService.FinishFadeCellDelegate(onFinishFadeCell));
                this.Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Called back by HighlightService when a flash has faded. It clears the flag for each
        /// finished row so the cell goes back to its normal colours on the next paint.
        /// </summary>
        public void onFinishFadeCell(List<HighlightInfo> highlights)
        {
            try
            {
                foreach (var key in highlights)
                {
                    switch (key.RowKey)
                    {
                        case QuoteRealtimeFields.BEST_BUY_PRICE:
                            isHighlightBuyPrice = false;
                            break;
                        case QuoteRealtimeFields.BEST_SELL_PRICE:
                            isHighlightSellPrice = false;
                            break;
                    }
                }

                this.Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A left press on the dots area is handed to Windows as a title-bar press, so the
        /// borderless form can be dragged from there.
        /// </summary>
        private void frm_PaperTrading_Floating_BuySell_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && rectInvisibleDots.Contains(e.Location))
            {
                ReleaseCapture();
                var result = SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        /// <summary>
        /// Each action is checked against paper-trading authorization on click. If it is refused,
        /// the reason is shown and no order screen opens.
        /// </summary>
        private void frm_PaperTrading_Floating_BuySell_MouseUp(object sender, MouseEventArgs e)
        {
            if (rectBuyAction.Contains(e.Location))
            {
                UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.PAPER_TRADING, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.PAPER_TRADING, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }
                OpenBuyScreen(lastActiveSymbolForm);
            }
            else if (rectSellAction.Contains(e.Location))
            {
                UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.PAPER_TRADING, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.PAPER_TRADING, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }
                OpenSellScreen(lastActiveSymbolForm);
            }
        }
        /// <summary>
        /// Clearing mouseLocation removes the hover colour from every cell on the next paint.
        /// </summary>
        private void frm_PaperTrading_Floating_BuySell_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            mouseLocation = Point.Empty;
            this.Invalidate();
        }
        private void frm_PaperTrading_Floating_BuySell_MouseMove(object sender, MouseEventArgs e)
        {
            mouseLocation = e.Location;
            // Sell only gets the hand cursor when shares are held, to match the greyed look.
            // Repaints happen only when hover state may have changed.
            if (rectBuyAction.Contains(e.Location) || (rectSellAction.Contains(e.Location) && CanSell()))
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

        private void frm_PaperTrading_Floating_BuySell_Paint(object sender, PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }
        public void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                using (var b = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_BackColor))
                {
                    e.Graphics.FillRectangle(b, ClientRectangle);
                }
                using (var p = new Pen(ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_BorderColor))
                {
                    e.Graphics.DrawRectangle(p, new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
                }

                // draw vertical dots
                rectInvisibleDots = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, 24, this.ClientRectangle.Height - 2), ClientRectangle);
                DrawDots(e.Graphics, rectInvisibleDots);

                // draw the buy action
                Rectangle rect = new Rectangle(this.ClientRectangle.X + rectInvisibleDots.Width + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - rectInvisibleDots.Width - 2, this.ClientRectangle.Height - 2);
                rect = DrawingUtils.rtl(GlobalFlags.IsArabic, rect, ClientRectangle);
                int recX = rect.X;
                int recY = rect.Y;
                int recWidth = rect.Width / 3;

                string buyString = TcTextTranslation.ArabizingFormText("Buy", 2);
                string symbolString = TcTextTranslation.ArabizingFormText("Symbol", 1);
                string sellString = TcTextTranslation.ArabizingFormText("Sell", 3);

                rectBuyAction = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(recX, recY, recWidth, rect.Height), rect);
                DarwString(e.Graphics, rectBuyAction, "buy", buyString, buyPriceValue);
                recX += rectBuyAction.Width;

                // draw the middle value
                rectMiddleValues = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(recX, recY, rect.Width - recWidth * 2, rect.Height), rect);
                var actCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbolValue);
                // Shows nothing for the symbol when the company lookup fails.
                DarwString(e.Graphics, rectMiddleValues, "middle", symbolString, actCompanyInfo?.SymbolWithoutAbrv);
                recX += rectMiddleValues.Width;

                // draw the sell action
                rectSellAction = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(recX, recY, recWidth, rect.Height), rect);
                DarwString(e.Graphics, rectSellAction, "sell", sellString, sellPriceValue);

                // draw the split between the 3 buttons
                using (var p = new Pen(ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_BorderColor))
                {
                    // Dividers sit on the edge that faces the next cell, which is the left edge
                    // when the layout is mirrored.
                    if (GlobalFlags.IsArabic)
                    {
                        e.Graphics.DrawLine(p, rectInvisibleDots.Left, rectInvisibleDots.Top, rectInvisibleDots.Left, rectInvisibleDots.Bottom);
                        e.Graphics.DrawLine(p, rectBuyAction.Left, rectBuyAction.Top, rectBuyAction.Left, rectBuyAction.Bottom);
                        e.Graphics.DrawLine(p, rectMiddleValues.Left, rectMiddleValues.Top, rectMiddleValues.Left, rectMiddleValues.Bottom);
                    }
                    else
                    {
                        e.Graphics.DrawLine(p, rectInvisibleDots.Right, rectInvisibleDots.Top, rectInvisibleDots.Right, rectInvisibleDots.Bottom);
                        e.Graphics.DrawLine(p, rectBuyAction.Right, rectBuyAction.Top, rectBuyAction.Right, rectBuyAction.Bottom);
                        e.Graphics.DrawLine(p, rectMiddleValues.Right, rectMiddleValues.Top, rectMiddleValues.Right, rectMiddleValues.Bottom);
                    }
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }
        /// <summary>
        /// Draws two columns of six 2x2 dots, 4 px apart, roughly centred on the grip rectangle.
        /// The block starts 11 px above the vertical centre.
        /// </summary>
        private void DrawDots(Graphics g, Rectangle dotsRect)
        {
            var top = dotsRect.Y + dotsRect.Height / 2 - 11;
            var left = dotsRect.X + (dotsRect.Width / 2.0 - 2);
            using (var dotBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_DotsColor))
            {
                for (int i = 0; i < 6; i++)
                {
                    g.FillRectangle(dotBrush, new RectangleF((float)left, top, 2, 2));
                    g.FillRectangle(dotBrush, new RectangleF((float)(left + 4), top, 2, 2));
                    top = top + 4;
                }
            }
        }
        /// <summary>
        /// The top 18 px holds the caption and the rest holds the value. stringType picks the
        /// colour scheme, and the stored action rectangles decide fill and hover.
        /// </summary>
        private void DarwString(Graphics g, Rectangle stringRect, string stringType, string upperString, string lowerString)
        {
            float destHeight = stringRect.Height - 18;

            StringFormat sFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.WRAPED, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
            StringFormat sFormatLower = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.WRAPED, StringAlignment.Center, StringAlignment.Far, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            switch (stringType)
            {
                case "buy":
                    {
                        Color c = (rectBuyAction.Contains(mouseLocation) || isHighlightBuyPrice) ? ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_HighlightBackColor : ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_BackColor;
                        using (var b = new SolidBrush(c))
                        {
                            g.FillRectangle(b, rectBuyAction);
                        }

                        Color cf = isHighlightBuyPrice ? ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_HighlightFontColor : ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_TextColor;
                        using (var brush = new SolidBrush(cf))
                        {
                            TextUtils.DrawString(g, upperString, fnt01, brush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), sFormat, false);
                        }

                        Color cv = isHighlightBuyPrice ? ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_HighlightFontColor : ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Buy_ValueColor;
                        using (var brush = new SolidBrush(cv))
                        {
                            TextUtils.DrawString(g, lowerString, fnt02, brush, new RectangleF(stringRect.X, (stringRect.Y + 18), stringRect.Width, destHeight - 2), sFormatLower, false);
                        }
                    }
                    break;

                case "sell":
                    {
                        bool canSell = CanSell();
                        Color c = ((rectSellAction.Contains(mouseLocation) && canSell) || isHighlightSellPrice) ? ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_HighlightBackColor : ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_BackColor;
                        using (var b = new SolidBrush(c))
                        {
                            g.FillRectangle(b, rectSellAction);
                        }

                        Color co = isHighlightSellPrice ? ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_HighlightFontColor : ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_TextColor;
                        using (var brush = new SolidBrush(co))
                        {
                            TextUtils.DrawString(g, upperString, fnt01, brush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), sFormat, false);
                        }

                        Color cv = isHighlightSellPrice ? ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_HighlightFontColor : ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Sell_ValueColor;
                        using (var brush = new SolidBrush(cv))
                        {
                            TextUtils.DrawString(g, lowerString, fnt02, brush, new RectangleF(stringRect.X, (stringRect.Y + 18), stringRect.Width, destHeight - 2), sFormatLower, false);
                        }

                        // The translucent overlay goes over the text so the whole Sell cell looks
                        // disabled.
                        if (!canSell)
                        {
                            using (var arrowBrush = new SolidBrush(colTransparent))
                            {
                                g.FillRectangle(arrowBrush, stringRect);
                            }
                        }
                    }
                    break;

                case "middle":
                    {
                        using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Symbol_TextColor))
                        {
                            TextUtils.DrawString(g, upperString, fnt01, brush, new RectangleF(stringRect.X, stringRect.Y, stringRect.Width, 18), sFormat, false);
                        }
                        using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_FloatingBuySell_Symbol_ValueColor))
                        {
                            TextUtils.DrawString(g, lowerString, fnt02, brush, new RectangleF(stringRect.X, (stringRect.Y + 18), stringRect.Width, destHeight - 2), sFormatLower, false);
                        }
                    }
                    break;
            }
        }

        private void OpenBuyScreen(Form parent)
        {
            try
            {
                if (!string.IsNullOrEmpty(symbolValue))
                {
                    PaperTradingService.Instance.OpenBuySellScreen(parent, null, PaperTradingService.Instance.CreateNewOrder(TickerChartLive_Properties.PaperTradingOrderSide.BUY, symbolValue, 0), null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void OpenSellScreen(Form parent)
        {
            try
            {
                // Nothing opens when the account holds no shares of the symbol, even if the click
                // lands on the greyed cell.
                if (PaperTradingService.Instance.CanSellStock(symbolValue, PaperTradingService.Instance.LastUsedAccountID))
                {
                    if (!string.IsNullOrEmpty(symbolValue))
                    {
                        PaperTradingService.Instance.OpenBuySellScreen(parent, null, PaperTradingService.Instance.CreateNewOrder(TickerChartLive_Properties.PaperTradingOrderSide.SELL, symbolValue, 0), null);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private bool CanSell()
        {
            return PaperTradingService.Instance.CanSellStock(symbolValue, PaperTradingService.Instance.LastUsedAccountID);
        }

        #endregion Implementation

        #region IQuotesSubscriber

        /// <summary>
        /// Returns an empty set while no symbol is chosen, so nothing is subscribed until
        /// UpdateData runs.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (!string.IsNullOrEmpty(symbolValue))
            {
                HashSet<string> retVal = new HashSet<string>();
                retVal.Add(symbolValue);
                return retVal;
            }
            return new HashSet<string>();
        }

        /// <summary>
        /// The last price is requested only so HandleQuoteMessage can tell trade-driven changes
        /// from plain bid/ask changes; it is never displayed.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            var columns = new HashSet<string>();
            columns.Add(QuoteRealtimeFields.TALLY_LAST_PRICE);
            columns.Add(QuoteRealtimeFields.BEST_BUY_PRICE);
            columns.Add(QuoteRealtimeFields.BEST_SELL_PRICE);

            return columns;
        }

        public string QuoteFilterID()
        {
            return "Screen";
        }

        /// <summary>
        /// Updates can still arrive after the form closes or before its handle exists; Invalidate
        /// would be useless or throw then, so they are dropped. Only messages for the displayed
        /// symbol get through.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (var m in updates)
            {
                // A message with no company info cannot be matched to a symbol and is skipped.
                if (m.CompanyInfo != null && m.CompanyInfo.Symbol == symbolValue)
                {
                    HandleQuoteMessage(m);
                }
            }
        }

        #endregion IQuotesSubscriber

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
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = nameof(PaperTradingFloatingBuySellDialog);
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
