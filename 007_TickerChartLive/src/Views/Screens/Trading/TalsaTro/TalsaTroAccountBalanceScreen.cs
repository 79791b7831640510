/*
 * Shows the cash figures and live market value of one selected trading portfolio in a docked,
 * single-instance window made of two key/value grids. The constructor builds the controls, reads
 * the saved default properties, fills the portfolio menu and registers the window as a quote
 * subscriber; Load, a portfolio choice, the Refresh button and the public Handle/After
 * notifications all end in FillAccountBalanceInfoAndSubscribeTopics. That method rewrites both
 * grids from the trading service and then clears the cached last prices and tells the quote
 * service the subscribed symbols changed. Each quote push stores the new last price, recomputes
 * the grids and highlights the current-value and net-worth cells when their text changed. Closing
 * unregisters from quotes and writes the properties back as the new defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
    public class TalsaTroAccountBalanceScreen : BrokerDockContent, IScreen, IQuotesSubscriber
    {
        /// <summary>
        /// Holds the selected PortfolioId plus title, tab and auto-link settings; read from the
        /// saved defaults in the constructor, replaced by SetProperties and written back as
        /// defaults in FormClosing.
        /// </summary>
        private TalsaTroAccountBalanceProperties properties;
        /// <summary>
        /// The one live window; Instance and InternalInstance create a new one whenever this is
        /// null or disposed.
        /// </summary>
        public static TalsaTroAccountBalanceScreen _Instance;
        /// <summary>
        /// Last trade price per symbol, filled only by HandleQuoteMessage; GetAccountTotals values
        /// a position at zero when its symbol has no entry, and UpdateSubscribedTopics swaps in an
        /// empty dictionary, so current value counts only symbols quoted since the last
        /// resubscription.
        /// </summary>
        private Dictionary<string, double> activeSymbolsDictionary;

        #region - Design controls -

        private CustomLoadingPanel customLoadingPanel;
        private CustomAutoHideToolbar autoHideToolBar;
        private CustomPanel customPanel;
        private CustomLabel lblPortfolioName;
        private CustomHorizentalSeparator horizentalSeparator1;
        private CustomGrid gridAccountDetails;
        private CustomHorizentalSeparator horizentalSeparator2;
        private CustomGrid gridTotalSummary;
        private FlatAutoHideToolbarItem autoHideToolBar_Portfolios;
        private FlatAutoHideToolbarItem autoHideToolBar_Refresh;

        #endregion - Design controls -

        /// <summary>
        /// Used for every row height and to size the grids: the details grid is 6 * 40 = 240 px
        /// tall and the summary grid 40 + 10 = 50 px.
        /// </summary>
        private int gridRowHeight = 40;
        /// <summary>
        /// Used by PrintWindow and PrintPreviewWindow, which both print only gridAccountDetails.
        /// </summary>
        private EvteRio.Windows.iGridLib.Printing.iGPrintManager printManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();
        /// <summary>
        /// Taken by HandleQuoteMessage so that two quote batches never update the price cache and
        /// refill the grids at the same time.
        /// </summary>
        private object quoteUpdateSyncRoot = new object();
        private System.ComponentModel.IContainer components;

        #region - IScreen Interface Methods -

        public override ScreenType Type
        {
            get
            {
                return ScreenType.TalsaTroAccountBalance;
            }
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(465, 670);
            }
        }

        /// <summary>
        /// This screen is not tied to a watchlist.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        public override Trader TraderType
        {
            get
            {
                return Trader.TalsaTro;
            }
        }

        public override bool IsSingleInstance
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Both checks must pass: the account-balance feature must be authorized and the number of
        /// open screens of this type must not exceed the allowed maximum.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingAccountBalanceScreen))
                {
                    return false;
                }

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Type name and window GUID joined by "|", so the docking layout can recreate this window.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType() + "|" + WindowGUID;
        }

        /// <summary>
        /// Uses the user's custom title when it has text and falls back to the translated default
        /// title when it is null or empty.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo rtn = new WindowTitleInfo();
            rtn.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(rtn.Title.Text))
            {
                rtn.Title = new WindowTitleTextItem(this.GetWindowTitle());
            }

            return rtn;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("MainMenu_Trading_TalsaTro_AccountBalance", 0);
        }

        public clsProperties Properties
        {
            // Returns the same properties object after GetProperties refreshes its fields, not a
            // copy.
            get
            {
                return this.GetProperties();
            }

            set
            {
                // Any properties object that is not a TalsaTroAccountBalanceProperties throws
                // InvalidCastException here.
                this.SetProperties((TalsaTroAccountBalanceProperties)value);
            }
        }

        /// <summary>
        /// Writes the current window state (GUID, title, tab settings, auto-link) into the existing
        /// properties object before handing it out.
        /// </summary>
        private TalsaTroAccountBalanceProperties GetProperties()
        {
            this.properties.WindowGUID = WindowGUID;
            this.properties.Title = this.CustomTitle;
            this.GetTabProperties(this.properties);
            this.properties.AutoLink = this.AutoLink;
            return this.properties;
        }

        /// <summary>
        /// Applies title, tab settings and auto-link and relays out the controls; the grids are not
        /// refilled here, so a new PortfolioId takes effect on the next fill.
        /// </summary>
        private void SetProperties(TalsaTroAccountBalanceProperties lProperties)
        {
            this.properties = lProperties;

            this.CustomTitle = this.properties.Title;
            this.SetTabProperties(this.properties);
            this.AutoLink = this.properties.AutoLink;
            this.UpdateControls();
        }

        #endregion - IScreen Interface Methods -

        #region - Instance Initialize -

        /// <summary>
        /// Opens the window docked with a red auto-link only when no live instance exists; in every
        /// case the existing or new window is then focused.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                TalsaTroAccountBalanceScreen window = new TalsaTroAccountBalanceScreen();
                window.AutoLink = AutoLinkColor.Red;
                TCDockContent.OpenDockableWindow(window, dockSituation);
                _Instance = window;
            }

            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Creates the instance without opening it in the dock, for callers that only need the
        /// object.
        /// </summary>
        public static TalsaTroAccountBalanceScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                _Instance = new TalsaTroAccountBalanceScreen();
            }

            return _Instance;
        }

        #endregion - Instance Initialize -

        #region - Constructor -

        /// <summary>
        /// Order matters: InitializeComponent sets the size that InitDesigner lays out against,
        /// SetControlsDirection mirrors the panel children InitDesigner created, and
        /// InitFlatToolbar must create the portfolio item before FillPortfolios adds menu entries
        /// to it.
        /// </summary>
        private TalsaTroAccountBalanceScreen()
        {
            // Created before registration with the quote service so an early quote push finds a
            // dictionary.
            this.activeSymbolsDictionary = new Dictionary<string, double>();

            this.BackColor = ObtaRia.Main.CurrentTheme.Grid_BackColor;
            this.AutoLinkButtonVisible = false;

            this.InitializeComponent();
            InitDesigner();

            //// Initialization Block
            this.properties = (TalsaTroAccountBalanceProperties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TalsaTroAccountBalanceProperties));
            //// Sets The controls direction
            this.SetControlsDirection();
            /// Initialize Custom Flat Toolbar
            this.InitFlatToolbar();

            this.Toolbar = this.autoHideToolBar;
            this.InitGridAccount();
            this.InitGridAccountTotal();

            this.FillPortfolios();

            // Registered here and unregistered in FormClosing, so the window receives quotes for
            // its whole open life.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            Load += new EventHandler(this.TalsaTroAccountBalanceScreen_Load);
            this.FormClosing += new FormClosingEventHandler(this.TalsaTroAccountBalanceScreen_FormClosing);
        }

        /// <summary>
        /// Builds the controls stacked vertically, each placed from the Bottom of the one above;
        /// widths are taken from the window width at this moment and are recomputed later by
        /// UpdateControls.
        /// </summary>
        private void InitDesigner()
        {
            this.customLoadingPanel = new CustomLoadingPanel();
            this.customPanel = new CustomPanel();
            this.lblPortfolioName = new CustomLabel();
            this.horizentalSeparator1 = new CustomHorizentalSeparator();
            this.autoHideToolBar = new CustomAutoHideToolbar();
            this.gridAccountDetails = new CustomGrid();
            this.horizentalSeparator2 = new CustomHorizentalSeparator();
            this.gridTotalSummary = new CustomGrid();

            ((System.ComponentModel.ISupportInitialize)(this.gridAccountDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTotalSummary)).BeginInit();
            this.SuspendLayout();

            // customLoadingPanel
            this.customLoadingPanel.Dock = DockStyle.Fill;

            // autoHideToolBar
            this.autoHideToolBar.Dock = DockStyle.Top;
            this.autoHideToolBar.Location = new Point(0, 0);
            this.autoHideToolBar.Padding = new Padding(5, 5, 5, 5);
            this.autoHideToolBar.Size = new Size(794, 30);
            this.autoHideToolBar.TabIndex = 16;
            this.autoHideToolBar.TabStop = true;
            //
            // lblPortfolioName
            //
            this.lblPortfolioName.BackColor = System.Drawing.Color.Transparent;
            this.lblPortfolioName.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.lblPortfolioName.Location = new System.Drawing.Point(10, 15);
            // Width here comes from the ClientSize set in InitializeComponent; UpdateControls
            // replaces it once the panel is laid out.
            this.lblPortfolioName.Size = new System.Drawing.Size(this.Width - 20, 25);
            this.lblPortfolioName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPortfolioName.SetFont(ObtaRia.Main.CurrentTheme.LargeBoldFont.Font);
            this.lblPortfolioName.NonResizableFont = true;
            // Starts with an empty portfolio name in the translated format; FillAccountBalanceInfo
            // later formats it again with the real name.
            this.lblPortfolioName.Text = string.Format(TcTextTranslation.ArabizingFormText("ChartDrawingDateFound", 3), "");

            this.horizentalSeparator1.Location = new System.Drawing.Point(10, this.lblPortfolioName.Bottom);
            this.horizentalSeparator1.Size = new Size(this.Width - 20, 1);

            //// gridAccountDetails
            this.gridAccountDetails.Location = new Point(25, this.horizentalSeparator1.Bottom + 10);
            // Six fixed rows at gridRowHeight, matching Rows.Count set in InitGridAccount, so no
            // vertical scrolling is needed.
            this.gridAccountDetails.Size = new Size(this.Width - 50, 6 * this.gridRowHeight);
            this.gridAccountDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Off;
            this.gridAccountDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Off;
            this.gridAccountDetails.Header.Height = 25;
            this.gridAccountDetails.Resize += new EventHandler(this.IGrid1_Resize);
            this.gridAccountDetails.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.GridAccountDetails_CellDynamicFormatting);
            this.gridAccountDetails.CustomDrawCellBackground += new EvteRio.Windows.iGridLib.iGCustomDrawCellEventHandler(this.IGrid1_CustomDrawCellBackground);

            this.horizentalSeparator2.Location = new System.Drawing.Point(10, this.gridAccountDetails.Bottom + 10);
            this.horizentalSeparator2.Size = new Size(120, 1);

            //// gridTotalSummary
            this.gridTotalSummary.Location = new Point(10, this.horizentalSeparator2.Bottom);
            // Room for the single net-worth row plus a 10 px margin.
            this.gridTotalSummary.Size = new Size(this.Width - 30, this.gridRowHeight + 10);
            this.gridTotalSummary.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Off;
            this.gridTotalSummary.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Off;
            this.gridTotalSummary.Header.Height = 25;
            this.gridTotalSummary.Resize += new EventHandler(this.IGrid1_Resize);
            this.gridTotalSummary.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.TotalGridValues_CellDynamicFormatting);

            //// customPanel
            this.customPanel.Dock = DockStyle.Fill;
            this.customPanel.Resize += new EventHandler(this.MainPanelOnResize);
            this.customPanel.Controls.Add(lblPortfolioName);
            this.customPanel.Controls.Add(horizentalSeparator1);
            this.customPanel.Controls.Add(gridAccountDetails);
            this.customPanel.Controls.Add(horizentalSeparator2);
            this.customPanel.Controls.Add(gridTotalSummary);

            // The toolbar is added last; WinForms docks the last-added control first, so the Top
            // toolbar takes its strip before the Fill panels share the rest.
            this.Controls.Add(customPanel);
            ////Add activity we will be on top of everything
            this.Controls.Add(this.customLoadingPanel);
            ///// Add the toolbar at the end
            this.Controls.Add(this.autoHideToolBar);

            ((System.ComponentModel.ISupportInitialize)(this.gridAccountDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTotalSummary)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Does nothing for left-to-right languages; for Arabic it mirrors each panel child
        /// horizontally with new Left = width - Left - Width, e.g. with width 800 the separator at
        /// Left 10, Width 120 moves to 800 - 10 - 120 = 670, while the 780-wide label at Left 10
        /// stays at 10.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;

            foreach (Control control in this.customPanel.Controls)
            {
                control.Location = new Point(base.Width - control.Left - control.Width, control.Top);
            }
        }

        /// <summary>
        /// The portfolio item starts with empty text and gets the portfolio name once one is
        /// selected or filled; a separator and the Refresh item follow it.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
            {
                this.autoHideToolBar.RightToLeft = RightToLeft.Yes;
            }

            this.autoHideToolBar_Portfolios = new FlatAutoHideToolbarItem();
            this.autoHideToolBar_Portfolios.ItemText = "";
            this.autoHideToolBar_Portfolios.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.autoHideToolBar_Portfolios.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.autoHideToolBar_Portfolios.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            this.autoHideToolBar_Portfolios.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.autoHideToolBar_Portfolios.AlwaysRenderTextLeftToRight = true;
            this.autoHideToolBar.Controls.Add(this.autoHideToolBar_Portfolios);

            this.autoHideToolBar.Controls.Add(new FlatAutoHideToolbarSeprator());

            this.autoHideToolBar_Refresh = new FlatAutoHideToolbarItem();
            this.autoHideToolBar_Refresh.ItemText = TcTextTranslation.ArabizingFormText("ManageProductPrice_Refresh", 2);
            this.autoHideToolBar_Refresh.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.autoHideToolBar_Refresh.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.autoHideToolBar_Refresh.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            this.autoHideToolBar_Refresh.Click += new EventHandler(this.AutoHideToolBar_Refresh_Click);
            this.autoHideToolBar_Refresh.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.autoHideToolBar.Controls.Add(this.autoHideToolBar_Refresh);
        }

        /// <summary>
        /// Two columns, Key and Value, and six fixed rows, each with a row key;
        /// FillAccountBalanceInfo and HandleSessionExpired address these rows by index 0 to 5 and
        /// the highlight code by row key, so the row order and keys must stay in step.
        /// </summary>
        private void InitGridAccount()
        {
            this.gridAccountDetails.Header.Visible = false;
            this.gridAccountDetails.RowHeader.Visible = false;
            this.gridAccountDetails.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.None;
            this.gridAccountDetails.FollowGlobalSettings = false;

            var gridCol = this.gridAccountDetails.AddDefaultColumn("Key", string.Empty, 200, false, false, false);
            gridCol.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Text;
            gridCol.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
            gridCol.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;
            gridCol.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Background;
            gridCol.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;

            var gridCol2 = this.gridAccountDetails.AddDefaultColumn("Value", string.Empty, 200, false, false, false);
            gridCol2.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Text;
            gridCol2.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
            gridCol2.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol2.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol2.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            gridCol2.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Background;
            gridCol2.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;

            this.gridAccountDetails.GridLines.Vertical.Width = 0;
            this.gridAccountDetails.GridLines.Horizontal.Width = 0;
            this.gridAccountDetails.GridLines.HorizontalLastRow.Width = 0;
            this.gridAccountDetails.GridLines.VerticalLastCol.Width = 0;
            this.gridAccountDetails.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Smooth;
            this.gridAccountDetails.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.gridAccountDetails.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.gridAccountDetails.ScrollBarSettings.UseXPStyles = false;
            this.gridAccountDetails.SelectionMode = global::EvteRio.Windows.iGridLib.iGSelectionMode.None;
            this.gridAccountDetails.FocusRect = false;
            // Six rows, the count the details grid height assumes.
            this.gridAccountDetails.Rows.Count = 6;
            this.gridAccountDetails.Rows[0].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("PB_CurrencyType", 4);
            this.gridAccountDetails.Rows[0].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[0].Height = this.gridRowHeight;
            this.gridAccountDetails.Rows[0].Key = "CurrencyType";
            // Per-cell alignment overrides the column styles: the label cell is left-aligned and
            // the value cell right-aligned.
            this.gridAccountDetails.Cells[0, 0].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.gridAccountDetails.Cells[0, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;

            this.gridAccountDetails.Rows[1].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("PB_CashBalance", 2);
            this.gridAccountDetails.Rows[1].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[1].Height = this.gridRowHeight;
            this.gridAccountDetails.Rows[1].Key = "CashBalance";
            this.gridAccountDetails.Cells[1, 0].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.gridAccountDetails.Cells[1, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;

            this.gridAccountDetails.Rows[2].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("PB_AvailableBalance", 5);
            this.gridAccountDetails.Rows[2].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[2].Height = this.gridRowHeight;
            this.gridAccountDetails.Rows[2].Key = "CashAvailbleForWithdraw";
            this.gridAccountDetails.Cells[2, 0].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.gridAccountDetails.Cells[2, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;

            this.gridAccountDetails.Rows[3].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("PB_BlockedCash", 7);
            this.gridAccountDetails.Rows[3].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[3].Height = this.gridRowHeight;
            this.gridAccountDetails.Rows[3].Key = "BlockedCash";
            this.gridAccountDetails.Cells[3, 0].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.gridAccountDetails.Cells[3, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;

            this.gridAccountDetails.Rows[4].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("PB_BuyingPower", 8);
            this.gridAccountDetails.Rows[4].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[4].Height = this.gridRowHeight;
            this.gridAccountDetails.Rows[4].Key = "BuyingPower";
            this.gridAccountDetails.Cells[4, 0].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.gridAccountDetails.Cells[4, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;

            this.gridAccountDetails.Rows[5].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("PB_CurrentValue", 9);
            this.gridAccountDetails.Rows[5].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[5].Height = this.gridRowHeight;
            this.gridAccountDetails.Rows[5].Key = "CurrentValue";
            this.gridAccountDetails.Cells[5, 0].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.gridAccountDetails.Cells[5, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// A single row with key EquityValue, showing current value plus cash balance, with the
        /// same per-cell alignment as the details grid.
        /// </summary>
        private void InitGridAccountTotal()
        {
            this.gridTotalSummary.Header.Visible = false;
            this.gridTotalSummary.RowHeader.Visible = false;
            this.gridTotalSummary.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.None;
            this.gridTotalSummary.FollowGlobalSettings = false;

            var gridCol = this.gridTotalSummary.AddDefaultColumn("Key", string.Empty, 200, false, false, false);
            gridCol.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Text;
            gridCol.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
            gridCol.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            gridCol.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;
            gridCol.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Background;

            var gridCol2 = this.gridTotalSummary.AddDefaultColumn("Value", string.Empty, 200, false, false, false);
            gridCol2.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Text;
            gridCol2.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
            gridCol2.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol2.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
            gridCol2.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            gridCol2.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;
            gridCol2.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Background;

            this.gridTotalSummary.GridLines.Vertical.Width = 0;
            this.gridTotalSummary.GridLines.Horizontal.Width = 0;
            this.gridTotalSummary.GridLines.HorizontalLastRow.Width = 0;
            this.gridTotalSummary.GridLines.VerticalLastCol.Width = 0;
            this.gridTotalSummary.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Smooth;
            this.gridTotalSummary.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.gridTotalSummary.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.gridTotalSummary.ScrollBarSettings.UseXPStyles = false;
            this.gridTotalSummary.SelectionMode = global::EvteRio.Windows.iGridLib.iGSelectionMode.None;
            this.gridTotalSummary.FocusRect = false;
            this.gridTotalSummary.Rows.Count = 1;
            this.gridTotalSummary.Rows[0].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("PB_NetWorth", 10);
            this.gridTotalSummary.Rows[0].Cells["Value"].Value = "";
            this.gridTotalSummary.Rows[0].Height = this.gridRowHeight;
            this.gridTotalSummary.Rows[0].Key = "EquityValue";
            this.gridTotalSummary.Cells[0, 0].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.gridTotalSummary.Cells[0, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Rebuilds the portfolio menu from the trading service, one item per portfolio, after
        /// hiding any open popup; each item's Tag holds the portfolio number that
        /// Portfolio_MBI_SelectedValueChanged reads back as the selected id.
        /// </summary>
        private void FillPortfolios()
        {
            this.autoHideToolBar_Portfolios.HidePopupMenu();
            this.autoHideToolBar_Portfolios.MenuItems.Clear();
            var portfolios = TalsaTroService.Instance.GetAllPortfolios();

            foreach (var portfolio in portfolios)
            {
                var portfolio_mbi = new FlatToolbarSubItem();
                portfolio_mbi.AlwaysRenderTextLeftToRight = true;
                portfolio_mbi.RightToLeft = autoHideToolBar_Portfolios.RightToLeft;
                portfolio_mbi.ItemText = TalsaTroService.Instance.GetPortfolioName(portfolio.PortfolioNumber);
                portfolio_mbi.Tag = portfolio.PortfolioNumber;
                portfolio_mbi.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                portfolio_mbi.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                portfolio_mbi.ItemImage = null;
                portfolio_mbi.Click += new EventHandler(this.Portfolio_MBI_SelectedValueChanged);
                this.autoHideToolBar_Portfolios.MenuItems.Add(portfolio_mbi);
            }
        }

        #endregion - Constructor -

        /// <summary>
        /// Gives each control the panel width minus any vertical scrollbar, less its Left margin on
        /// both sides; e.g. a 465 px panel without scrollbar makes the details grid at Left 25
        /// exactly 465 - 50 = 415 px wide.
        /// </summary>
        private void UpdateControls()
        {
            int customPanelScrollBarWidth = 0;
            if (this.customPanel.VerticalScroll.Visible)
            {
                customPanelScrollBarWidth = this.customPanel.VerticalScroll.Width;
            }

            int controlRequiredWidth = this.customPanel.Width - customPanelScrollBarWidth;

            this.lblPortfolioName.Width = controlRequiredWidth - (this.lblPortfolioName.Left * 2);
            this.horizentalSeparator1.Width = controlRequiredWidth - (this.horizentalSeparator1.Left * 2);
            this.gridAccountDetails.Width = controlRequiredWidth - (this.gridAccountDetails.Left * 2);
            this.horizentalSeparator2.Width = controlRequiredWidth - (this.horizentalSeparator2.Left * 2);
            // Left-to-right, the summary grid takes three separator margins minus 2 (465 - 28 =
            // 437 for a 465 px panel); in Arabic it uses two margins of the mirrored separator.
            this.gridTotalSummary.Width = controlRequiredWidth - ((!GlobalFlags.IsArabic) ? (this.horizentalSeparator2.Left * 3) - 2 : this.horizentalSeparator2.Left * 2);
        }

        /// <summary>
        /// Marks the cell with AuxValue "Highlight" so both dynamic-formatting handlers return
        /// before overwriting the highlight colors with the defaults.
        /// </summary>
        private void OnFadeCell(CustomGrid grid, string rowKey, string colKey, Color backColor, Color foreColor)
        {
            var cell = grid.Cells[rowKey, colKey];
            cell.AuxValue = "Highlight";
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Callback from the highlight service; clears the marker in whichever grid owns the row
        /// and column key, which restores default coloring on the next paint. The two grids use
        /// distinct row keys, so a highlight never clears the other grid's cell.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (var highlight in highlights)
            {
                if (this.gridAccountDetails.Rows.KeyExists(highlight.RowKey) && this.gridAccountDetails.Cols.KeyExists(highlight.ColKey))
                {
                    this.gridAccountDetails.Cells[highlight.RowKey, highlight.ColKey].AuxValue = "";
                }

                if (this.gridTotalSummary.Rows.KeyExists(highlight.RowKey) && this.gridTotalSummary.Cols.KeyExists(highlight.ColKey))
                {
                    this.gridTotalSummary.Cells[highlight.RowKey, highlight.ColKey].AuxValue = "";
                }
            }
        }

        #region - Info Methods -

        /// <summary>
        /// Returns null when the service has no position list for the portfolio; otherwise sums
        /// cost as quantity * average cost and current value as quantity * cached last price. E.g.
        /// 100 shares at average 10 with a cached price of 12 add 1000 to cost and 1200 to value;
        /// with no cached price they add 0 to value.
        /// </summary>
        public TalsaTroPortfolioTotals GetAccountTotals(string portfolioId)
        {
            var portfolioPositions = TalsaTroService.Instance.GetPositions(portfolioId);
            if (portfolioPositions == null)
            {
                return null;
            }

            TalsaTroPortfolioTotals totals = new TalsaTroPortfolioTotals();
            foreach (var position in portfolioPositions)
            {
                double cost = position.Quantity * position.AverageCostPrice;
                totals.TotalCost += cost;
                totals.TotalCurrentValue += (!this.activeSymbolsDictionary.ContainsKey(position.Symbol)) ? 0 : position.Quantity * this.activeSymbolsDictionary[position.Symbol];
            }

            return totals;
        }

        public void HandlePositionsRefreshed()
        {
            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        /// <summary>
        /// The menu is rebuilt before the fill so a portfolio removed by the refresh can be
        /// replaced by InvalidatePortfolioId and shown with current menu entries.
        /// </summary>
        public void HandlePortfoliosRefreshed()
        {
            this.FillPortfolios();
            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        /// <summary>
        /// Drops the cached prices, blanks every value cell in both grids and hides the loading
        /// panel in case a refresh was still showing it.
        /// </summary>
        public void HandleSessionExpired()
        {
            this.activeSymbolsDictionary.Clear();

            this.gridAccountDetails.Rows[0].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[1].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[2].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[3].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[4].Cells["Value"].Value = "";
            this.gridAccountDetails.Rows[5].Cells["Value"].Value = "";
            this.gridTotalSummary.Rows[0].Cells["Value"].Value = "";

            this.customLoadingPanel.HideLoadingImage();
        }

        /// <summary>
        /// Starts a fresh price cache and tells the quote service this subscriber's topics changed;
        /// QuoteSymbols then reports the symbols of the current portfolio's positions.
        /// </summary>
        private void UpdateSubscribedTopics()
        {
            this.activeSymbolsDictionary = new Dictionary<string, double>();

            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// Colors the cell with the price-up fore color on an empty back color, then asks the
        /// highlight service to fade it, keyed by the grid's hash code so the two grids' highlights
        /// are tracked apart; errors are logged and swallowed. The same up color is used whether
        /// the value rose or fell.
        /// </summary>
        private void UpdateColumnHighlightColor(CustomGrid grid, string rowKey, string colKey)
        {
            try
            {
                if (grid.Cols.KeyExists(colKey))
                {
                    var backColor = Color.Empty;
                    var foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    this.OnFadeCell(grid, rowKey, colKey, backColor, foreColor);

                    HighlightService.GetInstance.Highlight(ConversionUtils.ToString(grid.GetHashCode()), rowKey, colKey, this.OnFinishFadeCell);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion - Info Methods -

        #region - Events Handling -

        private void MainPanelOnResize(object sender, EventArgs eventArgs)
        {
            this.UpdateControls();
        }

        /// <summary>
        /// Reads the portfolio id from the clicked menu item's Tag, shows its name on the toolbar,
        /// stores it in the properties and refills the grids for it.
        /// </summary>
        private void Portfolio_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string selectedPortfolioId = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            //// Setting the title of the tool menue item
            this.autoHideToolBar_Portfolios.ItemText = ((FlatToolbarSubItem)sender).ItemText;
             // Setting the selected portfolio ID
            this.properties.PortfolioId = selectedPortfolioId;
            //Filling the Dealing information about the portifolio.
            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        /// <summary>
        /// Sets the fonts first so highlighted cells keep them; highlighted cells then return
        /// early, and every other cell gets the same back and fore colors whatever its row index,
        /// so rows do not alternate. Exceptions are logged rather than thrown out of painting.
        /// </summary>
        private void TotalGridValues_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                var cell = this.gridTotalSummary.Cells[e.RowIndex, e.ColIndex];

                if (e.ColIndex == 1)
                {
                    e.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
                }

                if (e.ColIndex == 0)
                {
                    e.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
                }

                if ((cell.AuxValue != null) && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == "Highlight")
                {
                    return;
                }

                clsMarketWatchColumnColor colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = colors.Even_BackColor;
                e.ForeColor = colors.Odd_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same rules as the summary grid, except that the label column keeps its default font and
        /// only the value column gets the large number font.
        /// </summary>
        private void GridAccountDetails_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                var cell = this.gridAccountDetails.Cells[e.RowIndex, e.ColIndex];

                if (e.ColIndex == 1)
                {
                    e.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
                }

                if ((cell.AuxValue != null) && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == "Highlight")
                {
                    return;
                }

                clsMarketWatchColumnColor colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = colors.Even_BackColor;
                e.ForeColor = colors.Odd_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Refills the portfolio menu since portfolios may have changed after construction, then
        /// fills the grids and sizes the controls to the now laid-out panel.
        /// </summary>
        private void TalsaTroAccountBalanceScreen_Load(object sender, EventArgs eventArgs)
        {
            this.FillPortfolios();
            this.FillAccountBalanceInfoAndSubscribeTopics();
            this.UpdateControls();
        }

        /// <summary>
        /// Stops quote pushes, then saves the current properties, selected portfolio included, as
        /// the defaults the next new instance's constructor reads.
        /// </summary>
        private void TalsaTroAccountBalanceScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);

            clsProperties properties = this.GetProperties();
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            this.properties.SetNeedSerializeDefaultProperties(true);
        }

        #endregion - Events Handling -

        #region - Grid Custom Draw Cell Background -

        /// <summary>
        /// Draws a dashed separator (3 px on, 3 px off) along the bottom pixel row of every cell
        /// except those in the last row; the line runs 10 px past the cell on both sides so the
        /// segments join across the zero-width grid lines.
        /// </summary>
        private void IGrid1_CustomDrawCellBackground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e)
        {
            try
            {
                //Draw the line below each record
                if (e.RowIndex < ((CustomGrid)sender).Rows.Count - 1)
                {
                    using (var linePen = new Pen(ObtaRia.Main.CurrentTheme.Headline_ForeColor))
                    {
                        linePen.DashPattern = new float[] { 3.0f, 3.0f, 3.0f, 3.0f };
                        var pointA = new Point(e.Bounds.X - 10, e.Bounds.Y + e.Bounds.Height - 1);
                        var pointB = new Point(e.Bounds.Right + 10, e.Bounds.Y + e.Bounds.Height - 1);
                        e.Graphics.DrawLine(linePen, pointA, pointB);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion - Grid Custom Draw Cell Background -

        #region - iGrid Header Resize -

        /// <summary>
        /// Keeps the Key column fixed at 200 px (170 px in Arabic) and gives the Value column the
        /// rest, e.g. a 415 px grid gets a 215 px Value column. Resize events fired during
        /// InitDesigner are ignored because no columns or properties exist yet.
        /// </summary>
        private void IGrid1_Resize(object sender, EventArgs eventArgs)
        {
            var grid = (CustomGrid)sender;
            if (grid.Cols.Count < 1)
            {
                return;
            }

            int totalWidth = grid.Width;

            if (this.properties != null)
            {
                if (grid.Cols.Count == 2)
                {
                    ////WORKAROUND_ID=16-02-2015-01 static col width according to the language is set
                    //// to be relative with the Caption width of the column from the language XML Files.

                    var colWidth = (!GlobalFlags.IsArabic) ? 200 : 170;

                    grid.Cols["Key"].Width = colWidth;
                    grid.Cols["Value"].Width = totalWidth - colWidth;
                }
            }
        }

        #endregion - iGrid Header Resize -

        #region - Update The Active Subscribed Symbols -

        /// <summary>
        /// Fills first and resubscribes second, so this fill still uses the prices cached before
        /// the cache is reset.
        /// </summary>
        private void FillAccountBalanceInfoAndSubscribeTopics()
        {
            this.FillAccountBalanceInfo();
            this.UpdateSubscribedTopics();
        }

        /// <summary>
        /// Lets the service normalize the stored portfolio id and stops silently when it is empty,
        /// the portfolio is not found or no purchase power is available, leaving the grids with
        /// their previous values.
        /// </summary>
        private void FillAccountBalanceInfo()
        {
            this.properties.PortfolioId = TalsaTroService.Instance.InvalidatePortfolioId(this.properties.PortfolioId);
            if (string.IsNullOrEmpty(this.properties.PortfolioId))
            {
                return;
            }

            var portfolio = TalsaTroService.Instance.GetPortfolio(this.properties.PortfolioId);
            if (portfolio == null)
            {
                return;
            }

            var purchasePower = TalsaTroService.Instance.GetPurchasePower(portfolio.PortfolioNumber);
            if (purchasePower == null)
            {
                return;
            }

            var portfolioName = TalsaTroService.Instance.GetPortfolioName(portfolio.PortfolioNumber);
            this.autoHideToolBar_Portfolios.ItemText = portfolioName;
            this.lblPortfolioName.Text = string.Format(TcTextTranslation.ArabizingFormText("ChartDrawingDateFound", 3), portfolioName);
            // Falls back to zero totals when the portfolio has no position list.
            var totals = this.GetAccountTotals(portfolio.PortfolioNumber) ?? new TalsaTroPortfolioTotals();
            // Amounts are formatted according to the general index symbol of the trader's
            // authorized market.
            var marketAbrv = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(BrokersController.TraderAuthorizedMarketAbrv);

            this.gridAccountDetails.Rows[0].Cells["Value"].Value = purchasePower.AccountCurrencyDescription;
            this.gridAccountDetails.Rows[1].Cells["Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbrv, purchasePower.CashBalance, "PB_CashFormat");
            this.gridAccountDetails.Rows[2].Cells["Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbrv, purchasePower.CashForWithdrawal, "PB_CashFormat");
            this.gridAccountDetails.Rows[3].Cells["Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbrv, purchasePower.BlockedAmount, "PB_CashFormat");
            this.gridAccountDetails.Rows[4].Cells["Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbrv, purchasePower.BuyingPower, "PB_CashFormat");
            this.gridAccountDetails.Rows[5].Cells["Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbrv, totals.TotalCurrentValue, "PB_CashFormat");

            // Net worth is positions' current value plus cash balance, e.g. 1200 + 5000 = 6200
            // before formatting.
            this.gridTotalSummary.Rows[0].Cells["Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbrv, totals.TotalCurrentValue + purchasePower.CashBalance, "PB_CashFormat");
        }

        #endregion - Update The Active Subscribed Symbols -

        #region - IScreen Functions -

        /// <summary>
        /// Notifications for other portfolios are ignored; only the one shown is refilled.
        /// </summary>
        public void AfterCashAccountAndBuyingPowerUpdated(string portfolioId)
        {
            if (this.properties.PortfolioId != portfolioId)
            {
                return;
            }

            this.FillAccountBalanceInfoAndSubscribeTopics();
        }

        #endregion - IScreen Functions -

        #region - Toolbar Button Events Handler -

        /// <summary>
        /// Shows the loading panel and runs the blocking refresh on a thread-pool thread through
        /// the delegate's BeginInvoke, so the UI stays responsive.
        /// </summary>
        private void AutoHideToolBar_Refresh_Click(object sender, EventArgs e)
        {
            this.customLoadingPanel.ShowLoadingImage();
            new MethodInvoker(this.PerformRefreshButtonAction).BeginInvoke(null, null);
        }

        private void PerformRefreshButtonAction()
        {
            var response = TalsaTroService.Instance.RefreshPortfolios();
            // Back on the main form's UI thread, the loading panel is hidden before validation so
            // it disappears even when the response is rejected; the grids are refilled only for a
            // valid response.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
            {
                this.customLoadingPanel.HideLoadingImage();
                if (!TalsaTroService.Instance.ValidateResponse(response, this, true))
                {
                    return;
                }

                this.FillAccountBalanceInfoAndSubscribeTopics();
            }));
        }

        #endregion - Toolbar Button Events Handler -

        #region - Print Methods -

        public void PrintScreen()
        {
            this.PrintWindow();
        }

        /// <summary>
        /// Prints only the details grid; the net-worth summary is not included.
        /// </summary>
        public override void PrintWindow()
        {
            this.printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Mixed;
            this.printManager.Print(this.gridAccountDetails);
        }

        public void PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            this.printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Mixed;
            this.printManager.PrintPreview(this.gridAccountDetails);
        }

        #endregion - Print Methods -

        #region - Unused Methods -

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

        #endregion - Unused Methods -

        #region - Quotes Subscriptions -

        /// <summary>
        /// Symbols of every position in the current portfolio; an empty set when no portfolio is
        /// selected or it has no position list, and repeated symbols collapse to one entry.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            var rtn = new HashSet<string>();
            if (!string.IsNullOrEmpty(this.properties.PortfolioId))
            {
                var positions = TalsaTroService.Instance.GetPositions(this.properties.PortfolioId);
                if (positions != null)
                {
                    foreach (TalsaTroPositionInfo position in positions)
                    {
                        rtn.Add(position.Symbol);
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Only the last-trade field is requested, the single value GetAccountTotals needs.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> columns = new HashSet<string>();
            columns.Add(Common.FieldsConstants.FIELD_LAST_TRADE);
            return columns;
        }

        /// <summary>
        /// One filter id per screen type, consistent with the window being single-instance.
        /// </summary>
        public string QuoteFilterID()
        {
            return this.GetType().ToString();
        }

        /// <summary>
        /// Drops the whole batch once the window is disposed or before its handle exists, and skips
        /// messages without company info because HandleQuoteMessage reads the symbol from it.
        /// </summary>
        public void PushQuoteUpdates(List<TickerChartLive.Services.Quotes.QuoteMessage> updates)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            foreach (var update in updates)
            {
                if (update.CompanyInfo != null)
                {
                    this.HandleQuoteMessage(update);
                }
            }
        }

        /// <summary>
        /// Reacts only to symbols that are positions of the current portfolio and whose changed
        /// data contains the last-done field; it stores the price, refills both grids and
        /// highlights a value cell only when its formatted text differs from before, so a price
        /// move too small to change the text triggers no highlight.
        /// </summary>
        private void HandleQuoteMessage(TickerChartLive.Services.Quotes.QuoteMessage update)
        {
            lock (this.quoteUpdateSyncRoot)
            {
                var symbol = update.CompanyInfo.Symbol;
                var position = TalsaTroService.Instance.GetPositionInfo(properties.PortfolioId, symbol);
                if ((position != null) && (update.ChangedData.ContainsKey(Constants.DataFieldLastDone)))
                {
                    var price = update.ChangedData[Constants.DataFieldLastDone].DoubleValue;
                    this.activeSymbolsDictionary[symbol] = price;

                    var currentValuePrevValue = this.gridAccountDetails.Rows[5].Cells["Value"].Value;
                    var equityValuePrevValue = this.gridTotalSummary.Rows[0].Cells["Value"].Value;

                    this.FillAccountBalanceInfo();
                    var currentValueCurrentValue = this.gridAccountDetails.Rows[5].Cells["Value"].Value;
                    var equityValueCurrentValue  = this.gridTotalSummary.Rows[0].Cells["Value"].Value;
                    var currentValueIsChanged = !object.Equals(currentValuePrevValue, currentValueCurrentValue);
                    var equityValueIsChanged = !object.Equals(equityValuePrevValue, equityValueCurrentValue);

                    if(currentValueIsChanged)
                        this.UpdateColumnHighlightColor(this.gridAccountDetails, this.gridAccountDetails.Rows[5].Key, "Value");

                    if (equityValueIsChanged)
                        this.UpdateColumnHighlightColor(this.gridTotalSummary, this.gridTotalSummary.Rows[0].Key, "Value");
                }
            }
        }

        #endregion - Quotes Subscriptions -

        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base
        /// disposal.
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
        /// Runs before InitDesigner; the 800x450 ClientSize set here is the width InitDesigner
        /// sizes its controls from, while DefaultSize reports 465x670 separately.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Text = "TalsaTroAccountBalanceScreen";
        }
    }
}
