/*
 * Shows the cash-account figures of one selected portfolio in an eight-row, two-column grid, with
 * a toolbar menu for choosing the portfolio. The constructor builds the controls, loads the
 * default properties and fills the portfolio menu. Load, a menu pick, a position or portfolio
 * refresh, or a buying-power update each refill the grid and re-register the quote topics. Quote
 * updates for symbols held in the portfolio store a per-symbol value that feeds the totals. A
 * change in the displayed "Total Value" or "Total Available" text is highlighted through a cell
 * marker that the formatting handler respects until the highlight service calls back. A static
 * field keeps one shared instance, and closing the form unregisters from quotes and saves the
 * properties as the new defaults.
 */
using TickerChartLive.Services.TextTranslation;
using Common;
namespace TickerChartLive.Views.Screens.Trading.CYVIVEL
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Common.ServerLogger;

    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using EvteRio.Windows.iGridLib.Printing;
    using EvteRio.Windows.iGridLib.ScrollBar;

    using FenvoVo.AutoHideToolbar;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomGridControl;
    using FenvoVo.CustomControls.ChartDrawingProperty;
    using FenvoVo.Menu;
    using FenvoVo.Menu.Toolbar;

    using TickerChartDocking.Docking;

    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.Highlight;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Quotes;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.Trading;
    using TickerChartLive.Services.Trading.CYVIVEL;
    using TickerChartLive.Views.Screens.TickerChartDockContent;

    using TickerChartLive_Properties;

    /// <summary>
    /// Combines the broker dock-content base with the screen contract and the quote-subscriber
    /// contract; the quote members define which symbols and fields the quotes service pushes to
    /// PushQuoteUpdates.
    /// </summary>
    public class CYVIVELAccountBalanceScreen : BrokerDockContent, IScreen, IQuotesSubscriber
    {
        /// <summary>
        /// Holds the selected PortfolioId together with the window state that is persisted. It is
        /// created from the stored defaults in the constructor, replaced wholesale by
        /// SetProperties, and read by the fill, quote-symbol and quote-handling code.
        /// </summary>
        private CYVIVELAccountBalanceProperties accountBalanceProperties;

        /// <summary>
        /// Shared instance used by Instance and InternalInstance; both build a new screen only when
        /// this is null or already disposed.
        /// </summary>
        public static CYVIVELAccountBalanceScreen _Instance;

        #region UI controls

        internal CustomAutoHideToolbar AutoHideToolbar;

        internal CustomLabel label_CashAccount;

        internal CustomHorizentalSeparator separator;

        internal CustomGrid infoGrid;

        internal CustomLoadingPanel BackgroundPanel;

        internal CustomPanel MainPanel;

        /// <summary>
        /// Its ItemText shows the selected portfolio's name, and its MenuItems hold one sub-item
        /// per portfolio, rebuilt by FillPortfolios.
        /// </summary>
        private FlatAutoHideToolbarItem portfolios_FlatAutohideToolbarMenuItem;
        #endregion

        /// <summary>
        /// Height of each of the eight grid rows; InitDesigner sizes the grid to 8 * 30 = 240
        /// pixels so every row fits with both grid scroll bars turned off.
        /// </summary>
        private int rowHeight = 30;

        private iGPrintManager printManager = new iGPrintManager();

        /// <summary>
        /// Keyed by symbol, holding the last FIELD_LAST_TRADE_QUANTITY value received for that
        /// symbol. GetAccountTotals multiplies position quantities by these values.
        /// UpdateSubscribedTopics swaps in an empty dictionary, so after a refill the current
        /// values count as zero until new quote updates arrive.
        /// </summary>
        private Dictionary<string, double> priceDictionary = new Dictionary<string, double>();
        /// <summary>
        /// HandleQuoteMessage holds this lock while it writes to the dictionary and refills the
        /// grid.
        /// </summary>
        private object priceDictionaryLock = new object();

        private IContainer components;

        public override ScreenType Type
        {
            get
            {
                return ScreenType.CYVIVELAccountBalance;
            }
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(465, 670);
            }
        }

        public override string GetWatchlistID()
        {
            return null;
        }
        public override Trader TraderType
        {
            get
            {
                return Trader.CYVIVELDirect;
            }
        }
        /// <summary>
        /// True, in step with the static _Instance field, which lets only one live screen of this
        /// type exist through Instance.
        /// </summary>
        public override bool IsSingleInstance
        {
            get { return true; }
        }
        #region IScreenSpecificFeaturesAreAuthorized

        /// <summary>
        /// Both checks must pass: the account-balance feature has to be authorized, and opening
        /// another screen of this type must not go over the limit on open screens.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TradingAccountBalanceScreen))
                    return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    return false;

                return true;
            }
        }

        #endregion IScreenSpecificFeaturesAreAuthorized

        protected override string GetPersistString()
        {
            // Persists the full type name followed by ".WindowGUID=" and this window's GUID.
            return GetType() + ".WindowGUID=" + WindowGUID;
        }
        #region GetWindowTitleInfo

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo windowTitleInfo = new WindowTitleInfo();

            // A custom title takes precedence; when it is null or empty, the translated default
            // title is used.
            windowTitleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return windowTitleInfo;
        }
        #endregion GetWindowTitleInfo

        #region Localization

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("My Account Balance", 0);
        }

        #endregion

        /// <summary>
        /// The getter first copies the current window state into the held properties object and
        /// then returns that same object. The setter casts its value, so any other clsProperties
        /// subtype throws InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return this.GetProperties();
            }
            set
            {
                this.SetProperties((CYVIVELAccountBalanceProperties)value);
            }
        }

        #region Instance

        /// <summary>
        /// Creates, links to Link1 and docks a new screen in the given state only when no live
        /// instance exists; otherwise the existing one is reused. In both cases the window is
        /// focused afterward.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                CYVIVELAccountBalanceScreen accountBalanceScreen = new CYVIVELAccountBalanceScreen();
                accountBalanceScreen.AutoLink = AutoLinkColor.Link1;
                TCDockContent.OpenDockableWindow(accountBalanceScreen, dockSituation);
                // Assigned only after OpenDockableWindow returns.
                _Instance = accountBalanceScreen;
            }

            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Unlike Instance, this builds the screen without opening or docking it, so callers can
        /// reach the shared object without showing a window.
        /// </summary>
        public static CYVIVELAccountBalanceScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                _Instance = new CYVIVELAccountBalanceScreen();
            }

            return _Instance;
        }

        #endregion

        /// <summary>
        /// The order of these steps matters. InitDesigner creates the controls that later steps
        /// configure. InitFlatToolbar creates the menu item that FillPortfolios fills.
        /// InitGridAccount adds the columns and rows that the fill code writes to by index.
        /// </summary>
        private CYVIVELAccountBalanceScreen()
        {
            #region Singleton
            Common.Debug_Application.Instance.CheckLogin();
            #endregion Singleton

            this.InitializeComponent();
            this.InitDesigner();
            // Loaded after InitDesigner, so resize events raised while the controls are being
            // built find it still null, and IGrid1_Resize skips them.
            this.accountBalanceProperties = (CYVIVELAccountBalanceProperties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(CYVIVELAccountBalanceProperties));
            this.SetControlsDirection();
            this.InitFlatToolbar();
            this.Toolbar = this.AutoHideToolbar;
            this.InitGridAccount();
            this.AutoLinkButtonVisible = false;
            this.FillPortfolios();


            #region Subscribers
            // Matched by UnRegisterSubscriber in the FormClosing handler.
            QuotesTopicService.Instance.RegisterSubscriber(this);

            #endregion Subscribers
            this.Load += new EventHandler(this.CYVIVELAccountBalanceScreen_Load);
            this.FormClosing += new FormClosingEventHandler(this.CYVIVELAccountBalanceScreen_FormClosing);
        }
        /// <summary>
        /// Creates the controls and stacks them vertically: the label sits at y = 7 with height 25,
        /// the separator at the label's bottom (32), and the grid under the separator. Widths are
        /// taken from the form's width at this moment, and UpdateControlsLocation recalculates them
        /// whenever MainPanel resizes.
        /// </summary>
        public void InitDesigner()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.Grid_BackColor;

            this.label_CashAccount = new CustomLabel();
            this.separator = new CustomHorizentalSeparator();


            this.AutoHideToolbar = new CustomAutoHideToolbar();


            this.infoGrid = new CustomGrid();
            this.BackgroundPanel = new CustomLoadingPanel();
            this.MainPanel = new CustomPanel();
            ((System.ComponentModel.ISupportInitialize)(this.infoGrid)).BeginInit();
            this.SuspendLayout();

            this.AutoHideToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.AutoHideToolbar.Location = new System.Drawing.Point(0, 0);
            this.AutoHideToolbar.Name = "AutoHideToolbar1";
            this.AutoHideToolbar.Padding = new System.Windows.Forms.Padding(5);
            this.AutoHideToolbar.Size = new System.Drawing.Size(794, 30);
            this.AutoHideToolbar.TabIndex = 16;
            this.AutoHideToolbar.TabStop = true;

            this.label_CashAccount.BackColor = Color.Transparent;
            this.label_CashAccount.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.label_CashAccount.Location = new System.Drawing.Point(10, 7);
            // Subtracting 20 from the width leaves a 10-pixel margin on each side, matching the X
            // position of 10.
            this.label_CashAccount.Size = new System.Drawing.Size(this.Width - 20, 25);
            this.label_CashAccount.TextAlign = ContentAlignment.MiddleLeft;
            this.label_CashAccount.SetFont(ObtaRia.Main.CurrentTheme.LargeBoldFont.Font);
            this.label_CashAccount.NonResizableFont = true;
            this.label_CashAccount.Text = string.Format(TcTextTranslation.ArabizingFormText("Cash Account Number: {0}", 3), "");

            this.separator.Location = new System.Drawing.Point(10, this.label_CashAccount.Bottom);
            this.separator.Size = new System.Drawing.Size(this.Width - 20, 1);

            this.infoGrid.Location = new System.Drawing.Point(25, this.separator.Bottom);
            this.infoGrid.Name = "igInfoGrid";
            // Eight rows at rowHeight each; the grid's scroll bars are switched off just below, so
            // the grid relies on this height to show every row.
            this.infoGrid.Size = new System.Drawing.Size(380, 8 * this.rowHeight);
            this.infoGrid.TabIndex = 1;
            this.infoGrid.VScrollBar.Visibility = iGScrollBarVisibility.Never;
            this.infoGrid.HScrollBar.Visibility = iGScrollBarVisibility.Never;
            this.infoGrid.Header.Height = 25;

            // Resizing the grid recomputes its two column widths in IGrid1_Resize.
            this.infoGrid.Resize += IGrid1_Resize;
            this.infoGrid.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
            this.infoGrid.CustomDrawCellBackground += this.IGrid1_CustomDrawCellBackground;

            this.MainPanel.Dock = DockStyle.Fill;
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.TabIndex = 22;
            this.MainPanel.Controls.Add(label_CashAccount);
            this.MainPanel.Controls.Add(separator);
            this.MainPanel.Controls.Add(infoGrid);
            this.MainPanel.Resize += MainPanelOnResize;
            // Also relays out when MainPanel's vertical scroll bar appears or disappears, because
            // the scroll bar's width is taken out of the usable width in UpdateControlsLocation.
            this.MainPanel.VerticalScroll.VisibleChanged += this.MainPanelOnResize;

            this.BackgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.BackgroundPanel.Dock = DockStyle.Fill;

            // Controls.Add appends to the collection, so MainPanel sits in front of
            // BackgroundPanel. WinForms docks from the back of the collection, so the toolbar,
            // added last, takes the top strip before the two Fill panels share the rest.
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.BackgroundPanel);
            this.Controls.Add(AutoHideToolbar);

            ((System.ComponentModel.ISupportInitialize)(this.infoGrid)).EndInit();
            this.ResumeLayout(false);
        }

        private void MainPanelOnResize(object sender, EventArgs eventArgs)
        {
            this.UpdateControlsLocation();
        }

        #region SetControlsDirection

        /// <summary>
        /// Switches the form to right-to-left only when the Arabic flag is set; otherwise the
        /// inherited direction stays unchanged.
        /// </summary>
        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic == false)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
        }

        #endregion

        #region FlatAutohide

        /// <summary>
        /// Its text starts out empty and is set later, either when FillAccountBalanceInfo finds the
        /// portfolio or when the user picks one from the menu.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                this.AutoHideToolbar.RightToLeft = RightToLeft.Yes;
            }

            this.portfolios_FlatAutohideToolbarMenuItem = new FlatAutoHideToolbarItem();

            portfolios_FlatAutohideToolbarMenuItem.ItemText = "";
            portfolios_FlatAutohideToolbarMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            portfolios_FlatAutohideToolbarMenuItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            portfolios_FlatAutohideToolbarMenuItem.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;

            if (Common.GlobalFlags.IsArabic)
            {
                portfolios_FlatAutohideToolbarMenuItem.RightToLeft = RightToLeft.Yes;
            }
            AutoHideToolbar.Controls.Add(portfolios_FlatAutohideToolbarMenuItem);
        }
        /// <summary>
        /// Can run several times: in the constructor, on Load and on a portfolio refresh. The popup
        /// is hidden first so a menu that is open is not shown while its items are cleared and
        /// rebuilt. Each sub-item carries its portfolio ID in Tag and copies its text direction
        /// from the parent item.
        /// </summary>
        private void FillPortfolios()
        {
            portfolios_FlatAutohideToolbarMenuItem.HidePopupMenu();
            portfolios_FlatAutohideToolbarMenuItem.MenuItems.Clear();
            foreach (CYVIVELPortfolioInfo portfolioInfo in CYVIVELService.Instance.GetAllPortfolios())
            {

                FlatToolbarSubItem portfolioItem = new FlatToolbarSubItem();
                portfolioItem.RightToLeft = portfolios_FlatAutohideToolbarMenuItem.RightToLeft;
                portfolioItem.ItemText = (CYVIVELService.Instance.GetPortfolioName(portfolioInfo.PortfolioId));
                portfolioItem.Tag = portfolioInfo.PortfolioId;
                portfolioItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                portfolioItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                portfolioItem.ItemImage = null;

                portfolioItem.Click += Portfolio_MBI_SelectedValueChanged;

                
                portfolios_FlatAutohideToolbarMenuItem.MenuItems.Add(portfolioItem);
            }
        }
        /// <summary>
        /// Reads the portfolio ID back from the clicked item's Tag and stores it in the properties.
        /// The following refill then also re-registers the quote topics, so QuoteSymbols switches
        /// to the new portfolio's positions.
        /// </summary>
        private void Portfolio_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string portfolioId = Common.ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            portfolios_FlatAutohideToolbarMenuItem.ItemText = ((FlatToolbarSubItem)sender).ItemText;
            this.accountBalanceProperties.PortfolioId = portfolioId;
            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        #endregion FlatAutohide

        #region UpdateControlsLocation

        /// <summary>
        /// Worked example with Width 465 and no vertical scroll bar: the label and separator get
        /// 445, the grid gets 415, and offLeft is 465, so the label's left is (465 - 445) / 2 = 10
        /// and the grid's left is (465 - 415) / 2 = 25. In Arabic mode with a 17-pixel scroll bar,
        /// the label gets 428, offLeft is 448, and the left is 17 + (448 - 428) / 2 = 27, which
        /// keeps the scroll bar's width clear on the left side.
        /// </summary>
        private void UpdateControlsLocation()
        {
            try
            {
                this.SuspendLayout();
                int vScrollWidth = 0;
                if (MainPanel.VerticalScroll.Visible)
                {
                    vScrollWidth = this.MainPanel.VerticalScroll.Width;
                }
                this.label_CashAccount.Width = this.Width - (vScrollWidth) - 20;
                this.separator.Width = this.label_CashAccount.Width;

                this.infoGrid.Width = this.label_CashAccount.Width - 30;

                int offLeft = this.Width - vScrollWidth;
                if (Common.GlobalFlags.IsArabic)
                {
                    this.label_CashAccount.Left = vScrollWidth + (offLeft - this.label_CashAccount.Width) / 2;
                    this.separator.Left = this.label_CashAccount.Left;
                    this.infoGrid.Left = vScrollWidth + (offLeft - this.infoGrid.Width) / 2;
                }
                else
                {
                    this.label_CashAccount.Left = (offLeft - this.label_CashAccount.Width) / 2;
                    this.separator.Left = this.label_CashAccount.Left;
                    this.infoGrid.Left = (offLeft - this.infoGrid.Width) / 2;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Runs in finally, so layout resumes even after an exception has been logged.
                this.ResumeLayout(false);
            }
        }

        #endregion

        #region GetProperties & SetProperties

        /// <summary>
        /// Writes the window GUID, title, tab settings and auto-link into the held object and
        /// returns that same instance rather than a new one.
        /// </summary>
        private CYVIVELAccountBalanceProperties GetProperties()
        {
            accountBalanceProperties.WindowGUID = WindowGUID;
            this.accountBalanceProperties.Title = CustomTitle;
            this.GetTabProperties(accountBalanceProperties);
            this.accountBalanceProperties.AutoLink = this.AutoLink;

            return this.accountBalanceProperties;
        }

        /// <summary>
        /// Replaces the held properties, which also replaces the selected PortfolioId. The grid is
        /// not refilled here; it is filled on Load or by the next refill.
        /// </summary>
        private void SetProperties(CYVIVELAccountBalanceProperties lProperties)
        {
            this.accountBalanceProperties = lProperties;
            CustomTitle = accountBalanceProperties.Title;
            this.SetTabProperties(accountBalanceProperties);
            this.AutoLink = accountBalanceProperties.AutoLink;
            this.UpdateControlsLocation();
        }

        #endregion

        #region InitGridQuoto

        /// <summary>
        /// Builds two columns, "Value" for the row captions and "Values" for the figures, and eight
        /// rows that each start with "-". FillAccountBalanceInfo writes to these rows by index,
        /// while highlighting finds them by row key, so each row's index and key must stay in step.
        /// </summary>
        private void InitGridAccount()
        {
            infoGrid.Header.Visible = false;
            this.infoGrid.RowHeader.Visible = false;
            this.infoGrid.BorderStyle = iGBorderStyle.None;
            infoGrid.FollowGlobalSettings = false;

            #region Columns

            iGCol col = infoGrid.AddDefaultColumn("Value", "", 200, false, false, false);
            col.CellStyle.Type = iGCellType.Text;
            col.SortType = iGSortType.None;
            col.CellStyle.ReadOnly = iGBool.NotSet;
            col.CellStyle.Selectable = iGBool.NotSet;
            col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            // The Background flag makes the grid raise CustomDrawCellBackground for these cells,
            // which draws the dashed row separators.
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
            col.CellStyle.TextTrimming = iGStringTrimming.NotSet;

            iGCol col2 = infoGrid.AddDefaultColumn("Values", "", 200, false, false, false);
            col2.CellStyle.Type = iGCellType.Text;
            col2.SortType = iGSortType.None;
            col2.CellStyle.ReadOnly = iGBool.NotSet;
            col2.CellStyle.Selectable = iGBool.NotSet;
            col2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
            col2.CellStyle.TextTrimming = iGStringTrimming.NotSet;

            #endregion

            // All built-in grid lines are set to zero width; the only row separators are the
            // dashed lines drawn in IGrid1_CustomDrawCellBackground.
            infoGrid.GridLines.Vertical.Width = 0;
            infoGrid.GridLines.Horizontal.Width = 0;
            infoGrid.GridLines.HorizontalLastRow.Width = 0;
            infoGrid.GridLines.VerticalLastCol.Width = 0;

            //scrollbar
            infoGrid.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            infoGrid.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            infoGrid.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            infoGrid.ScrollBarSettings.UseXPStyles = false;
            this.infoGrid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;

            //Remove dotted lines when focused
            infoGrid.FocusRect = false;

            // Must stay equal to the 8 used for the grid's height in InitDesigner.
            infoGrid.Rows.Count = 8;
            infoGrid.Rows[0].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("Account Currency", 4);
            infoGrid.Rows[0].Cells["Values"].Value = "-";
            infoGrid.Rows[0].Height = this.rowHeight;
            infoGrid.Rows[0].Key = "Currency";
            infoGrid.Cells[0, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[0, 1].TextAlign = iGContentAlignment.MiddleRight;

            infoGrid.Rows[1].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("Available Balance", 2);
            infoGrid.Rows[1].Cells["Values"].Value = "-";
            infoGrid.Rows[1].Height = this.rowHeight;
            infoGrid.Rows[1].Key = "AvailableBalance";
            infoGrid.Cells[1, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[1, 1].TextAlign = iGContentAlignment.MiddleRight;

            infoGrid.Rows[2].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("Funds Available for Payout", 5);
            infoGrid.Rows[2].Cells["Values"].Value = "-";
            infoGrid.Rows[2].Height = this.rowHeight;
            infoGrid.Rows[2].Key = "FundsAvailableForPayout";
            infoGrid.Cells[2, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[2, 1].TextAlign = iGContentAlignment.MiddleRight;

            infoGrid.Rows[3].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("Payout Under Settlement", 6);
            infoGrid.Rows[3].Cells["Values"].Value = "-";
            infoGrid.Rows[3].Height = this.rowHeight;
            infoGrid.Rows[3].Key = "PayoutUnderSettlement";
            infoGrid.Cells[3, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[3, 1].TextAlign = iGContentAlignment.MiddleRight;

            infoGrid.Rows[4].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("Over The Counter", 7);
            infoGrid.Rows[4].Cells["Values"].Value = "-";
            infoGrid.Rows[4].Height = this.rowHeight;
            // This row is filled with BlockedAmount plus BookedAmount in FillAccountBalanceInfo.
            infoGrid.Rows[4].Key = "CashAccountOptions";
            infoGrid.Cells[4, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[4, 1].TextAlign = iGContentAlignment.MiddleRight;

            infoGrid.Rows[5].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("CashAccount_BuyingPower", 8);
            infoGrid.Rows[5].Cells["Values"].Value = "-";
            infoGrid.Rows[5].Height = this.rowHeight;
            infoGrid.Rows[5].Key = "CashAccount_BuyingPower";
            infoGrid.Cells[5, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[5, 1].TextAlign = iGContentAlignment.MiddleRight;

            infoGrid.Rows[6].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("Total Value", 9);
            infoGrid.Rows[6].Cells["Values"].Value = "-";
            infoGrid.Rows[6].Height = this.rowHeight;
            infoGrid.Rows[6].Key = "TotalCurrentValue";
            infoGrid.Cells[6, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[6, 1].TextAlign = iGContentAlignment.MiddleRight;

            infoGrid.Rows[7].Cells["Value"].Value = TcTextTranslation.ArabizingFormText("Total Available", 10);
            infoGrid.Rows[7].Cells["Values"].Value = "-";
            infoGrid.Rows[7].Height = this.rowHeight;
            // Row 7 shows TotalCurrentValue plus CashBalance, and HandleQuoteMessage highlights it
            // by this key.
            infoGrid.Rows[7].Key = "Total";
            infoGrid.Cells[7, 0].TextAlign = iGContentAlignment.MiddleLeft;
            infoGrid.Cells[7, 1].TextAlign = iGContentAlignment.MiddleRight;
        }

        #endregion

        #region Grid Events

        /// <summary>
        /// Runs for each painted cell. Column 1, the figures, gets the number font. Cells marked
        /// "HighLight" return early and keep the colors set by onFadeCell. Every other cell gets
        /// colors built from the application's default grid colors, which are rebuilt on each call.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                CustomGrid grid = (CustomGrid)sender;
                iGCell cell = grid.Cells[e.RowIndex, e.ColIndex];

                if (e.ColIndex == 1)
                {
                    e.Font = Common.clsFontController.Instance().NumberFont(e.Font);
                }

                // Set by onFadeCell and cleared by onFinishFadeCell; while it is present, the
                // default colors below are not applied.
                if (cell.AuxValue != null && (cell.AuxValue is string) && Common.ConversionUtils.ToString(cell.AuxValue) == "HighLight")
                {
                    return;
                }

                TickerChartLive_Properties.clsMarketWatchColumnColor MWRowsColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = MWRowsColor.Even_BackColor;
                e.ForeColor = MWRowsColor.Odd_ForeColor;
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws a dashed line (3 pixels on, 3 off) in the headline color along the bottom pixel
        /// row of each cell, skipping the last row so nothing is drawn under the final total.
        /// </summary>
        private void IGrid1_CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < (((CustomGrid)sender).Rows.Count - 1))
                {
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(ObtaRia.Main.CurrentTheme.Headline_ForeColor))
                    {
                        float[] pattern = { 3, 3, 3, 3 };
                        pen.DashPattern = pattern;
                        Point from = new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1);
                        Point to = new Point(e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);
                        e.Graphics.DrawLine(pen, from, to);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Fixes the caption column at 140 pixels in Arabic mode or 200 otherwise, and gives the
        /// rest to the figures column; for example, a width of 415 gives 200 and 215. The handler
        /// does nothing until the columns exist and the properties have been loaded, which is not
        /// yet the case during InitDesigner.
        /// </summary>
        private void IGrid1_Resize(object sender, EventArgs eventArgs)
        {
            CustomGrid infoGrid = (CustomGrid)sender;

            if (infoGrid.Cols.Count < 1)
            {
                return;
            }

            int igInfoGridWidth = infoGrid.Width;


            if (accountBalanceProperties != null && infoGrid.Cols.Count == 2)
            {
                int col1Width = Common.GlobalFlags.IsArabic ? 140 : 200;
                infoGrid.Cols["Value"].Width = col1Width;
                infoGrid.Cols["Values"].Width = igInfoGridWidth - col1Width;
            }
        }


        #endregion

        #region Events

        /// <summary>
        /// Rebuilds the portfolio menu, since the list may have changed after construction, then
        /// fills the grid, subscribes the topics and lays out the controls at the shown size.
        /// </summary>
        private void CYVIVELAccountBalanceScreen_Load(object sender, EventArgs eventArgs)
        {
            this.FillPortfolios();
            this.FillAccountBalanceInfoAndSubscribeTopics();
            this.UpdateControlsLocation();
        }

        /// <summary>
        /// Stops quote delivery first, then writes the current properties, including the selected
        /// portfolio, as the defaults that the next constructor reads.
        /// </summary>
        private void CYVIVELAccountBalanceScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);

            //Save the current properties as default
            clsProperties curProperties = this.GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref curProperties);
            accountBalanceProperties.SetNeedSerializeDefaultProperties(true);
        }

        #endregion

        #region CYVIVELAccountBalanceScreen

        /// <summary>
        /// The fill has to come before UpdateSubscribedTopics. The topic update clears the stored
        /// per-symbol values and asks the quotes service to query QuoteSymbols again for the
        /// current portfolio.
        /// </summary>
        private void FillAccountBalanceInfoAndSubscribeTopics()
        {
            this.FillAccountBalanceInfo();
            this.UpdateSubscribedTopics();
        }

        /// <summary>
        /// Lets the service replace the stored PortfolioId first. If the result is null or empty,
        /// or no portfolio is found for it, the method returns and the label and grid keep whatever
        /// they showed before.
        /// </summary>
        private void FillAccountBalanceInfo()
        {
            accountBalanceProperties.PortfolioId = CYVIVELService.Instance.InvalidatePortfolioId(accountBalanceProperties.PortfolioId);
            if (string.IsNullOrEmpty(accountBalanceProperties.PortfolioId))
            {
                return;
            }
            CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio(accountBalanceProperties.PortfolioId);
            if (portfolioInfo == null)
            {
                return;
            }
            portfolios_FlatAutohideToolbarMenuItem.ItemText = CYVIVELService.Instance.GetPortfolioName(portfolioInfo.PortfolioId);
            label_CashAccount.Text = string.Format(TcTextTranslation.ArabizingFormText("Cash Account Number: {0}", 3), portfolioInfo.CashAccountCode);
            // GetAccountTotals returns null when the service has no positions list, and the empty
            // totals object used in that case makes rows 6 and 7 show zero-based values instead of
            // failing.
            CYVIVELPortfolioTotals accountTotals = this.GetAccountTotals(portfolioInfo.PortfolioId) ?? new CYVIVELPortfolioTotals();
            // Used only as the key that picks the market-specific number formatting for every
            // figure below.
            string marketIndexSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(BrokersController.TraderAuthorizedMarketAbrv);
            infoGrid.Rows[0].Cells["Values"].Value = portfolioInfo.CurrencyDescription;
            infoGrid.Rows[1].Cells["Values"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndexSymbol, portfolioInfo.CashAccountBuyingPower.CashBalance,
                "0.00");
            infoGrid.Rows[2].Cells["Values"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndexSymbol, portfolioInfo.CashAccountBuyingPower.AvailableForCashOut,
                "0.00");
            infoGrid.Rows[3].Cells["Values"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndexSymbol, portfolioInfo.CashAccountBuyingPower.UnderSettlement,
                "0.00");
            infoGrid.Rows[4].Cells["Values"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndexSymbol, portfolioInfo.CashAccountBuyingPower.BlockedAmount + portfolioInfo.CashAccountBuyingPower.BookedAmount,
                "0.00");
            infoGrid.Rows[5].Cells["Values"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndexSymbol, portfolioInfo.CashAccountBuyingPower.BuyingPower, "0.00");
            infoGrid.Rows[6].Cells["Values"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndexSymbol, accountTotals.TotalCurrentValue,
                "0.00");
            // For example, a TotalCurrentValue of 1500 and a CashBalance of 250.5 give 1750.5,
            // which is passed on with the "0.00" pattern.
            infoGrid.Rows[7].Cells["Values"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndexSymbol, accountTotals.TotalCurrentValue + portfolioInfo.CashAccountBuyingPower.CashBalance,
                "0.00");
        }

        /// <summary>
        /// Ignores notifications for any portfolio other than the selected one.
        /// </summary>
        public void AfterCashAccountAndBuyingPowerUpdated(string portfolioId)
        {
            if (this.accountBalanceProperties.PortfolioId != portfolioId)
                return;

            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        #region IScreen

        #region Printing
        public void PrintScreen()
        {
            this.PrintWindow();
        }


        /// <summary>
        /// Prints only the info grid in report style, not the label or the toolbar.
        /// </summary>
        public override void PrintWindow()
        {
            this.printManager.PrintingStyle = iGPrintingStyle.Report;
            this.printManager.Print(this.infoGrid);
        }

        public void PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            this.printManager.PrintingStyle = iGPrintingStyle.Report;
            this.printManager.PrintPreview(this.infoGrid);
        }


        #endregion Printing

        /// <summary>
        /// These IScreen members have empty bodies or return null, so auto-link symbol changes,
        /// resets, market-open resets and note updates leave this screen unchanged.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
        }



        public void Reset()
        {
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        public string GetActiveSymbol()
        {
            return null;
        }

        #endregion IScreen

        #region IQuotesSubscriber

        /// <summary>
        /// Only hides the background panel's loading image; the grid content is left as it is.
        /// </summary>
        public void HandleSessionExpired()
        {
            this.BackgroundPanel.HideLoadingImage();
        }

        /// <summary>
        /// Returns an empty set when no portfolio is selected or the service returns no positions
        /// list. A symbol that appears in several positions is added once.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> symbols = new HashSet<string>();

            if (!string.IsNullOrEmpty(this.accountBalanceProperties.PortfolioId))
            {
                List<CYVIVELPositionInfo> positions = CYVIVELService.Instance.GetPositions(this.accountBalanceProperties.PortfolioId);
                if (positions != null)
                {
                    foreach (CYVIVELPositionInfo positionInfo in positions)
                    {
                        symbols.Add(positionInfo.Symbol);
                    }
                }
            }

            return symbols;
        }

        /// <summary>
        /// Only the last-trade-quantity field is requested, and HandleQuoteMessage reads that same
        /// field.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> columns = new HashSet<string>();

            columns.Add(Common.FieldsConstants.FIELD_LAST_TRADE_QUANTITY.ToString());

            return columns;
        }

        public string QuoteFilterID()
        {
            return "CYVIVELAccountBalanceScreen";
        }

        /// <summary>
        /// Skips updates once the form is disposed or before its handle exists, and skips messages
        /// without CompanyInfo, since HandleQuoteMessage reads the symbol from it.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || IsHandleCreated == false)
                return;

            foreach (QuoteMessage update in updates)
            {
                if (null != update.CompanyInfo)
                {
                    HandleQuoteMessage(update);
                }
            }
        }

        #endregion IQuotesSubscriber

        private void UpdateSubscribedTopics()
        {
            // A new empty dictionary replaces the old one, so values stored for the previous
            // portfolio's symbols cannot leak into the new totals.
            this.priceDictionary = new Dictionary<string, double>();
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// Acts only on symbols that have a position in the selected portfolio and whose changed
        /// data contains the last-trade-quantity field. It stores that value, refills the grid, and
        /// compares the text of rows 6 and 7 before and after the refill, highlighting each row
        /// whose displayed value changed. Because the formatted text is compared, a change too
        /// small to show at the displayed precision is not highlighted.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (this.priceDictionaryLock)
            {
                string symbol = update.CompanyInfo.Symbol;
                if (CYVIVELService.Instance.GetPositionInfo(this.accountBalanceProperties.PortfolioId, symbol) != null &&
                    update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_LAST_TRADE_QUANTITY.ToString()))
                {
                    double Size = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE_QUANTITY.ToString()].DoubleValue;
                    this.priceDictionary[symbol] = Size;

                    object balance1 = this.infoGrid.Rows[6].Cells["Values"].Value;
                    object balance2 = this.infoGrid.Rows[7].Cells["Values"].Value;

                    this.FillAccountBalanceInfo();

                    object balance3 = this.infoGrid.Rows[6].Cells["Values"].Value;
                    object balance4 = this.infoGrid.Rows[7].Cells["Values"].Value;

                    // object.Equals also handles the case where either cell value is null.
                    bool isTotalCurrentValueChanged = !object.Equals(balance1, balance3);
                    bool isTotalChanged = !object.Equals(balance2, balance4);

                    if (isTotalCurrentValueChanged)
                    {
                        this.UpdateColumnHighlightColor(this.infoGrid.Rows[6].Key, "Values");
                    }

                    if (isTotalChanged)
                    {
                        this.UpdateColumnHighlightColor(this.infoGrid.Rows[7].Key, "Values");
                    }
                }
            }
        }

        #region HighlightRows

        /// <summary>
        /// Returns when the column key is missing. Otherwise it marks the cell with an empty back
        /// color and the price-up fore color, then registers the highlight under the grid's hash
        /// code so the service later calls onFinishFadeCell. The fore color is the price-up color
        /// whichever way the value moved.
        /// </summary>
        private void UpdateColumnHighlightColor(string rowKey, string colKey)
        {
            try
            {
                if (!infoGrid.Cols.KeyExists(colKey))
                {
                    return;
                }

                Color lightBackColor = Color.Empty;
                Color fadeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;

                this.onFadeCell(rowKey, colKey, lightBackColor, fadeColor);
                HighlightService.GetInstance.Highlight(Common.ConversionUtils.ToString(this.infoGrid.GetHashCode()), rowKey, colKey, this.onFinishFadeCell);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void onFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            try
            {
                iGCell cell = this.infoGrid.Cells[rowKey, colKey];

                // The marker tells IGrid1_CellDynamicFormatting to leave this cell's colors alone.
                cell.AuxValue = "HighLight";
                cell.BackColor = backColor;
                cell.ForeColor = foreColor;
            }
            catch (System.Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        /// <summary>
        /// Clears the marker only on cells whose row and column keys still exist, so the next
        /// formatting pass applies the default colors to them again.
        /// </summary>
        private void onFinishFadeCell(List<HighlightInfo> highlights)
        {
            try
            {
                foreach (HighlightInfo highlightInfo in highlights)
                {
                    if (infoGrid.Rows.KeyExists(highlightInfo.RowKey) && infoGrid.Cols.KeyExists(highlightInfo.ColKey))
                    {
                        infoGrid.Cells[highlightInfo.RowKey, highlightInfo.ColKey].AuxValue = "";
                    }
                }
            }
            catch (System.Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        #endregion HighlightRows

        /// <summary>
        /// Returns null when the service has no positions list; otherwise it sums over all
        /// positions. A position without a stored value still adds its quantity times its average
        /// cost to TotalCost but adds 0 to TotalCurrentValue. For example, a quantity of 200 with a
        /// stored value of 50 adds 10000, or 100 if the symbol is in the sukuk market.
        /// </summary>
        public CYVIVELPortfolioTotals GetAccountTotals(string portfolioId)
        {
            List<CYVIVELPositionInfo> portfolioPositions = CYVIVELService.Instance.GetPositions(portfolioId);
            if (portfolioPositions == null)
            {
                return null;
            }

            CYVIVELPortfolioTotals net = new CYVIVELPortfolioTotals();
            foreach (CYVIVELPositionInfo positionInfo in portfolioPositions)
            {
                double totalCost = positionInfo.Quantity * positionInfo.AverageCostPrice;
                double totalCurrentValue = 0;

                if (this.priceDictionary.ContainsKey(positionInfo.Symbol))
                {
                    totalCurrentValue = positionInfo.Quantity * this.priceDictionary[positionInfo.Symbol];

                    if (MarketsInfoService.Instance.IsCompanyInSukukMarket(positionInfo.Symbol))
                    {
                        // Values for sukuk-market symbols are divided by 100 after the
                        // multiplication.
                        totalCurrentValue = totalCurrentValue / 100;
                    }
                }

                net.TotalCost = net.TotalCost + totalCost;
                net.TotalCurrentValue = net.TotalCurrentValue + totalCurrentValue;
            }
            return net;
        }

        /// <summary>
        /// Positions decide both the totals and the quote symbols, so both are refreshed.
        /// </summary>
        public void HandlePositionsRefreshed()
        {
            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        /// <summary>
        /// The menu is rebuilt before the refill so the toolbar text and the menu reflect the same
        /// portfolio list.
        /// </summary>
        public void HandlePortfoliosRefreshed()
        {
            this.FillPortfolios();
            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        #endregion CYVIVELAccountBalanceScreen

        /// <summary>
        /// Disposes the container created in InitializeComponent, then lets the base class dispose
        /// the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container and sets the base form settings. The constructor calls
        /// this before InitDesigner adds the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Text = "Account Balance";
        }
    }
}
