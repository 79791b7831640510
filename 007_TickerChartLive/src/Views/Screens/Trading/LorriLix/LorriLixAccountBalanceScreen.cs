/*
 * Shows a single-instance dockable screen with one portfolio's cash, transfer balance, purchasing
 * power, net assets, the market value of its positions, and a total of that value plus cash. The
 * selected portfolio id is kept in the properties object. FillAccountBalanceInfo reads portfolio
 * and purchase-power data from LorriLixService and writes formatted strings into two grids. The
 * screen subscribes to last-trade quotes for the portfolio's position symbols; each update caches
 * the price, recomputes the totals through GetAccountTotals and highlights any value whose text
 * changed. The public Handle methods let outside portfolio, position and session events rebuild or
 * clear the display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Services.TextTranslation;
using ServerLogger = Common.ServerLogger.ServerLogger;

namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
    public class LorriLixAccountBalanceScreen : BrokerDockContent, IScreen, IQuotesSubscriber
    {
        #region Members

        /// <summary>
        /// Persisted settings for this screen, including the selected PortfolioId. It is null until
        /// the constructor reads the defaults after InitDesigner, and IGrid1_Resize relies on that
        /// to ignore early layout passes.
        /// </summary>
        private LorriLixAccountBalanceProperties mProperties;
        /// <summary>
        /// The one shared instance handed out by Instance and InternalInstance; both replace it
        /// once it is null or disposed.
        /// </summary>
        public static LorriLixAccountBalanceScreen _Instance;
        /// <summary>
        /// Maps a symbol to the latest last-trade price received for it, not to a position value.
        /// GetAccountTotals multiplies it by the position quantity, and a symbol with no entry
        /// counts as zero current value.
        /// </summary>
        private Dictionary<string, double> mPositionTotalCurrentValues;
        private CustomLoadingPanel mccpLoadingPanel;
        private CustomAutoHideToolbar mAutoHideToolbar;
        private CustomPanel mMainPanel;
        private CustomLabel mTitleHeader;
        private CustomHorizentalSeparator mccpEquitySeprator;
        private CustomGrid mGridAccountDetails;
        private CustomHorizentalSeparator mccpTotalsSeperator;
        private CustomGrid mGridTotals;
        private FlatAutoHideToolbarItem mccAccountBalanceItem;
        private FlatAutoHideToolbarItem mccRefreshItem;
        /// <summary>
        /// Height in pixels of every data row. InitDesigner also uses it to size the grids, so it
        /// must be set before InitDesigner runs.
        /// </summary>
        private int mGridRowHeight;
        private global::EvteRio.Windows.iGridLib.Printing.iGPrintManager mPrintGrid;
        /// <summary>
        /// Serialises HandleQuoteMessage, so that the price cache and the grid cells are updated by
        /// one quote at a time.
        /// </summary>
        private readonly object mLockObject;
        private System.ComponentModel.IContainer components;
        #endregion


        #region Screen base members

        public override ScreenType Type
        {
            get { return ScreenType.LorriLixAccountBalance; }
        }

        public override Size DefaultSize
        {
            get { return new Size(465, 670); }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        public override Trader TraderType
        {
            get { return Trader.LorriLix; }
        }

        public override bool IsSingleInstance
        {
            get { return true; }
        }

        /// <summary>
        /// Both conditions must hold: the account-balance trading feature must be authorised, and
        /// the open-screen limit for this screen type must not be exceeded.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TradingAccountBalanceScreen))
                {
                    return false;
                }

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Produces the type name, a pipe and the window GUID; the GUID part tells saved layouts of
        /// different windows apart.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "|" + WindowGUID;
        }

        /// <summary>
        /// Uses the user's custom title when it has text and otherwise falls back to the translated
        /// "Account_Balance" title.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            TickerChartDockContent.WindowTitleInfo windowTitleInfo = new TickerChartDockContent.WindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return windowTitleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("Account_Balance", ArabicConvertLevel.Small);
        }
        #endregion

        #region Instanitating

        /// <summary>
        /// The setter expects a LorriLixAccountBalanceProperties; the as-cast turns any other type
        /// into null.
        /// </summary>
        public clsProperties Properties 
        {
            get { return GetProperties(); }
            set { SetProperties(value as LorriLixAccountBalanceProperties); }
        }

        /// <summary>
        /// Copies the live window state (GUID, title, tab settings, auto-link) into the same
        /// mProperties object before returning it, so callers always see current values.
        /// </summary>
        private LorriLixAccountBalanceProperties GetProperties()
        {
            mProperties.WindowGUID = WindowGUID;
            mProperties.Title = CustomTitle;
            GetTabProperties(mProperties);
            mProperties.AutoLink = AutoLink;
            return mProperties;
        }

        /// <summary>
        /// Replaces the whole properties object, applies its title, tab and auto-link settings,
        /// then re-lays out the controls. The balances are not reloaded here; the new PortfolioId
        /// takes effect on the next fill.
        /// </summary>
        private void SetProperties(LorriLixAccountBalanceProperties lProperties)
        {
            mProperties = lProperties;
            CustomTitle = mProperties.Title;
            SetTabProperties(mProperties);
            AutoLink = mProperties.AutoLink;
            UpdateControls();
        }

        /// <summary>
        /// Creates and docks a new window only when none exists or the old one was disposed,
        /// starting it with a gray auto-link. Whether new or reused, the instance is then brought
        /// to focus.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                LorriLixAccountBalanceScreen oNewDocument = new LorriLixAccountBalanceScreen();
                oNewDocument.AutoLink = AutoLinkColor.GrayLink;
                TCDockContent.OpenDockableWindow(oNewDocument, dockSituation);
                _Instance = oNewDocument;
            }

            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the shared instance without docking or focusing it; a newly created one exists
        /// only as an object until something opens it.
        /// </summary>
        public static LorriLixAccountBalanceScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                _Instance = new LorriLixAccountBalanceScreen();
            }

            return _Instance;
        }

        /// <summary>
        /// The steps here depend on their order. InitializeComponent sets the form size that
        /// InitDesigner reads through Width. InitDesigner creates the controls that
        /// SetControlsDirection moves and that the grid setup fills. InitFlatToolbar creates the
        /// portfolio menu item that FillPortfolios populates. The quote subscription made here is
        /// removed in FormClosing.
        /// </summary>
        private LorriLixAccountBalanceScreen()
        {
            mGridRowHeight = 40;
            mPrintGrid = new global::EvteRio.Windows.iGridLib.Printing.iGPrintManager();
            mLockObject = new object();
            mPositionTotalCurrentValues = new Dictionary<string, double>();
            BackColor = ObtaRia.Main.CurrentTheme.Grid_BackColor;
            AutoLinkButtonVisible = false;
            InitializeComponent();
            InitDesigner();
            // Loaded after InitDesigner, so grid Resize events raised while the layout is built
            // see a null mProperties and leave the column widths alone.
            mProperties = TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(LorriLixAccountBalanceProperties)) as LorriLixAccountBalanceProperties;

            SetControlsDirection();
            InitFlatToolbar();
            Toolbar = mAutoHideToolbar;
            InitGridAccount();
            InitGridAccountTotal();

            FillPortfolios();
            QuotesTopicService.Instance.RegisterSubscriber(this);

            Load += LorriLixAccountBalanceScreen_Load;
            FormClosing += LorriLixAccountBalanceScreen_FormClosing;
        }

        /// <summary>
        /// Builds the controls in code and stacks them vertically, each one placed from the Bottom
        /// of the one above. The details grid is 6 × 40 = 240 pixels tall and the totals grid is 40
        /// + 10 = 50. Widths come from the form's Width at this moment, and UpdateControls corrects
        /// them later on resize.
        /// </summary>
        private void InitDesigner()
        {
            mccpLoadingPanel = new CustomLoadingPanel();
            mMainPanel = new CustomPanel();
            mTitleHeader = new CustomLabel();
            mccpEquitySeprator = new CustomHorizentalSeparator();
            mAutoHideToolbar = new CustomAutoHideToolbar();
            mGridAccountDetails = new CustomGrid();
            mccpTotalsSeperator = new CustomHorizentalSeparator();
            mGridTotals = new CustomGrid();
            ((System.ComponentModel.ISupportInitialize)(mGridAccountDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mGridTotals)).BeginInit();
            SuspendLayout();
            // mccpLoadingPanel
            mccpLoadingPanel.Dock = DockStyle.Fill;
            // mAutoHideToolbar
            mAutoHideToolbar.Dock = DockStyle.Top;
            mAutoHideToolbar.Location = new Point(0, 0);
            mAutoHideToolbar.Padding = new Padding(5);
            mAutoHideToolbar.Size = new Size(794, 30);
            mAutoHideToolbar.TabIndex = 16;
            mAutoHideToolbar.TabStop = true;
            // mTitleHeader
            mTitleHeader.BackColor = Color.Transparent;
            mTitleHeader.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            mTitleHeader.Location = new Point(10, 15);
            mTitleHeader.Size = new Size(Width - 20, 25);
            mTitleHeader.TextAlign = ContentAlignment.MiddleLeft;
            mTitleHeader.SetFont(ObtaRia.Main.CurrentTheme.LargeBoldFont.Font);
            mTitleHeader.NonResizableFont = true;
            // Starts with an empty portfolio name in the title format; FillAccountBalanceInfo
            // replaces it with the selected portfolio's name.
            mTitleHeader.Text = string.Format(TcTextTranslation.ArabizingFormText("ALJAZ_ACCOUNT_BALANCE_TITLE", ArabicConvertLevel.Advanced), "");
            // mccpEquitySeprator
            mccpEquitySeprator.Location = new Point(10, mTitleHeader.Bottom);
            mccpEquitySeprator.Size = new Size(Width - 20, 1);
            // mGridAccountDetails
            mGridAccountDetails.Location = new Point(25, mccpEquitySeprator.Bottom + 10);
            mGridAccountDetails.Size = new Size(Width - 50, 6 * mGridRowHeight);
            mGridAccountDetails.VScrollBar.Visibility = iGScrollBarVisibility.Never;
            mGridAccountDetails.HScrollBar.Visibility = iGScrollBarVisibility.Never;
            mGridAccountDetails.Header.Height = 25;
            mGridAccountDetails.Resize += IGrid1_Resize;
            mGridAccountDetails.CellDynamicFormatting += GridAccountDetails_CellDynamicFormatting;
            mGridAccountDetails.CustomDrawCellBackground += IGrid1_CustomDrawCellBackground;
            // mccpTotalsSeperator
            mccpTotalsSeperator.Location = new Point(10, mGridAccountDetails.Bottom + 10);
            mccpTotalsSeperator.Size = new Size(120, 1);
            // mGridTotals
            mGridTotals.Location = new Point(10, mccpTotalsSeperator.Bottom);
            mGridTotals.Size = new Size(Width - 30, mGridRowHeight + 10);
            mGridTotals.VScrollBar.Visibility = iGScrollBarVisibility.Never;
            mGridTotals.HScrollBar.Visibility = iGScrollBarVisibility.Never;
            mGridTotals.Header.Height = 25;
            mGridTotals.Resize += IGrid1_Resize;
            mGridTotals.CellDynamicFormatting += TotalGridValues_CellDynamicFormatting;
            // mMainPanel
            mMainPanel.Dock = DockStyle.Fill;
            mMainPanel.Resize += MainPanelOnResize;
            mMainPanel.Controls.Add(mTitleHeader);
            mMainPanel.Controls.Add(mccpEquitySeprator);
            mMainPanel.Controls.Add(mGridAccountDetails);
            mMainPanel.Controls.Add(mccpTotalsSeperator);
            mMainPanel.Controls.Add(mGridTotals);
            Controls.Add(mMainPanel);
            Controls.Add(mccpLoadingPanel);
            Controls.Add(mAutoHideToolbar);
            ((System.ComponentModel.ISupportInitialize)(mGridAccountDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mGridTotals)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// For Arabic, mirrors every main-panel control horizontally: new Left = form width − old
        /// Left − control width. Controls inset equally on both sides, such as the title at 10 with
        /// width Width − 20, keep the same Left; the short totals separator moves to the right
        /// edge.
        /// </summary>
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;

                foreach (Control cTemp in mMainPanel.Controls)
                {
                    cTemp.Location = new Point(Width - cTemp.Left - cTemp.Width, cTemp.Top);
                }
            }
        }

        /// <summary>
        /// Creates two toolbar items: a portfolio picker whose text becomes the selected portfolio
        /// name and whose popup menu FillPortfolios fills, and a refresh button.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
            {
                mAutoHideToolbar.RightToLeft = RightToLeft.Yes;
            }

            mccAccountBalanceItem = new FlatAutoHideToolbarItem();
            mccAccountBalanceItem.ItemText = "";
            mccAccountBalanceItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mccAccountBalanceItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mccAccountBalanceItem.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            mccAccountBalanceItem.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            mccAccountBalanceItem.AlwaysRenderTextLeftToRight = true;
            mAutoHideToolbar.Controls.Add(mccAccountBalanceItem);
            mAutoHideToolbar.Controls.Add(new FlatAutoHideToolbarSeprator());

            ///section: Refresh button
            mccRefreshItem = new FlatAutoHideToolbarItem();
            mccRefreshItem.ItemText = TcTextTranslation.ArabizingFormText("REfrESH_SCREEN", ArabicConvertLevel.Basic);
            mccRefreshItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mccRefreshItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mccRefreshItem.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            mccRefreshItem.Click += AutoHideToolBar_Refresh_Click;
            mccRefreshItem.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            mAutoHideToolbar.Controls.Add(mccRefreshItem);
        }

        /// <summary>
        /// Sets up a two-column, header-less, non-selectable grid with no grid lines and one row
        /// per balance figure. The row keys assigned below are what HandleQuoteMessage passes to
        /// the highlight service and what OnFinishFadeCell looks up.
        /// </summary>
        private void InitGridAccount()
        {
            mGridAccountDetails.Header.Visible = false;
            mGridAccountDetails.RowHeader.Visible = false;
            mGridAccountDetails.BorderStyle = iGBorderStyle.Flat;

            mGridAccountDetails.FollowGlobalSettings = false;

            iGCol col1 = mGridAccountDetails.AddDefaultColumn("colItem", "", 200, false, false, false);
            col1.CellStyle.Type = iGCellType.Text;
            col1.SortType = iGSortType.None;
            col1.CellStyle.ReadOnly = iGBool.False;
            col1.CellStyle.Selectable = iGBool.False;
            col1.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
            col1.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col1.CellStyle.TextTrimming = iGStringTrimming.None;

            iGCol col2 = mGridAccountDetails.AddDefaultColumn("colValue", "", 200, false, false, false);
            col2.CellStyle.Type = iGCellType.Text;
            col2.SortType = iGSortType.None;
            col2.CellStyle.ReadOnly = iGBool.False;
            col2.CellStyle.Selectable = iGBool.False;
            col2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col2.CellStyle.TextTrimming = iGStringTrimming.None;

            //Grid lines
            mGridAccountDetails.GridLines.Vertical.Width = 0;
            mGridAccountDetails.GridLines.Horizontal.Width = 0;
            mGridAccountDetails.GridLines.HorizontalLastRow.Width = 0;
            mGridAccountDetails.GridLines.VerticalLastCol.Width = 0;

            // Scroll bar Settings
            mGridAccountDetails.ScrollBarSettings.Appearance = global::EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.System;
            mGridAccountDetails.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            mGridAccountDetails.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            mGridAccountDetails.ScrollBarSettings.UseXPStyles = false;

            mGridAccountDetails.SelectionMode = global::EvteRio.Windows.iGridLib.iGSelectionMode.None;
            mGridAccountDetails.FocusRect = false;

            //Datasource
            mGridAccountDetails.Rows.Count = 6;

            mGridAccountDetails.Rows[0].Cells["colItem"].Value = TcTextTranslation.ArabizingFormText("Cash_Account", ArabicConvertLevel.Advanced);
            mGridAccountDetails.Rows[0].Cells["colValue"].Value = "colCashAccount";

            mGridAccountDetails.Rows[0].Height = mGridRowHeight;
            mGridAccountDetails.Rows[0].Key = "rowCashAccount";
            // Alignment is set on each cell, taking the opposite of the column defaults, so labels
            // sit left and values sit right.
            mGridAccountDetails.Cells[0, 0].TextAlign = iGContentAlignment.MiddleLeft;
            mGridAccountDetails.Cells[0, 1].TextAlign = iGContentAlignment.MiddleRight;

            mGridAccountDetails.Rows[1].Cells["colItem"].Value = TcTextTranslation.ArabizingFormText("Transfer_Balance", ArabicConvertLevel.Advanced);
            mGridAccountDetails.Rows[1].Cells["colValue"].Value = "colTransferBalance";

            mGridAccountDetails.Rows[1].Height = mGridRowHeight;
            mGridAccountDetails.Rows[1].Key = "rowTransferBalance";
            mGridAccountDetails.Cells[1, 0].TextAlign = iGContentAlignment.MiddleLeft;
            mGridAccountDetails.Cells[1, 1].TextAlign = iGContentAlignment.MiddleRight;

            mGridAccountDetails.Rows[2].Cells["colItem"].Value = TcTextTranslation.ArabizingFormText("Purchasing_Power", ArabicConvertLevel.Advanced);
            mGridAccountDetails.Rows[2].Cells["colValue"].Value = "colPurchasingPower";

            mGridAccountDetails.Rows[2].Height = mGridRowHeight;
            mGridAccountDetails.Rows[2].Key = "rowPurchasingPower";
            mGridAccountDetails.Cells[2, 0].TextAlign = iGContentAlignment.MiddleLeft;
            mGridAccountDetails.Cells[2, 1].TextAlign = iGContentAlignment.MiddleRight;

            mGridAccountDetails.Rows[3].Cells["colItem"].Value = TcTextTranslation.ArabizingFormText("NET_ASSETS", ArabicConvertLevel.Basic);
            mGridAccountDetails.Rows[3].Cells["colValue"].Value = "colNetAssets";

            mGridAccountDetails.Rows[3].Height = mGridRowHeight;
            mGridAccountDetails.Rows[3].Key = "rowNetAssets";
            mGridAccountDetails.Cells[3, 0].TextAlign = iGContentAlignment.MiddleLeft;
            mGridAccountDetails.Cells[3, 1].TextAlign = iGContentAlignment.MiddleRight;

            mGridAccountDetails.Rows[4].Cells["colItem"].Value = TcTextTranslation.ArabizingFormText("NET_ASSETS", ArabicConvertLevel.Basic);
            mGridAccountDetails.Rows[4].Cells["colValue"].Value = "colTotalCurrentValue";

            mGridAccountDetails.Rows[4].Height = mGridRowHeight;
            mGridAccountDetails.Rows[4].Key = "rowTotalCurrentValue";
            mGridAccountDetails.Cells[4, 0].TextAlign = iGContentAlignment.MiddleLeft;
            mGridAccountDetails.Cells[4, 1].TextAlign = iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Same styling as the details grid, but with a single row that holds the grand total.
        /// </summary>
        private void InitGridAccountTotal()
        {
            mGridTotals.Header.Visible = false;
            mGridTotals.RowHeader.Visible = false;
            mGridTotals.BorderStyle = iGBorderStyle.Flat;

            mGridTotals.FollowGlobalSettings = false;

            iGCol colItem = mGridTotals.AddDefaultColumn("colItem", "", 200, false, false, false);
            colItem.CellStyle.Type = iGCellType.Text;
            colItem.SortType = iGSortType.None;
            colItem.CellStyle.ReadOnly = iGBool.False;
            colItem.CellStyle.Selectable = iGBool.False;
            colItem.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            colItem.CellStyle.TextTrimming = iGStringTrimming.None;
            colItem.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            iGCol colValue = mGridTotals.AddDefaultColumn("colValue", "", 200, false, false, false);
            colValue.CellStyle.Type = iGCellType.Text;
            colValue.SortType = iGSortType.None;
            colValue.CellStyle.ReadOnly = iGBool.False;
            colValue.CellStyle.Selectable = iGBool.False;
            colValue.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            colValue.CellStyle.TextTrimming = iGStringTrimming.None;
            colValue.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            //Grid lines
            mGridTotals.GridLines.Vertical.Width = 0;
            mGridTotals.GridLines.Horizontal.Width = 0;
            mGridTotals.GridLines.HorizontalLastRow.Width = 0;
            mGridTotals.GridLines.VerticalLastCol.Width = 0;

            // Scroll bar Settings
            mGridTotals.ScrollBarSettings.Appearance = global::EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.System;
            mGridTotals.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            mGridTotals.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            mGridTotals.ScrollBarSettings.UseXPStyles = false;

            mGridTotals.SelectionMode = global::EvteRio.Windows.iGridLib.iGSelectionMode.None;
            mGridTotals.FocusRect = false;

            //Datasource
            mGridTotals.Rows.Count = 1;

            mGridTotals.Rows[0].Cells["colItem"].Value = TcTextTranslation.ArabizingFormText("Account_Balance", ArabicConvertLevel.Advanced);
            mGridTotals.Rows[0].Cells["colValue"].Value = "colTotals";

            mGridTotals.Rows[0].Height = mGridRowHeight;
            mGridTotals.Rows[0].Key = "rowTotals";
            mGridTotals.Cells[0, 0].TextAlign = iGContentAlignment.MiddleLeft;
            mGridTotals.Cells[0, 1].TextAlign = iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Hides any open popup before clearing it, so an open menu is not left showing removed
        /// items. Each portfolio becomes one sub-item whose Tag carries the portfolio number that
        /// the click handler reads back.
        /// </summary>
        private void FillPortfolios()
        {
            mccAccountBalanceItem.HidePopupMenu();
            mccAccountBalanceItem.MenuItems.Clear();
            foreach (var portfolio in LorriLixService.Instance.GetAllPortfolios())
            {
                FlatToolbarSubItem flatToolbarSubItem = new FlatToolbarSubItem();
                flatToolbarSubItem.AlwaysRenderTextLeftToRight = true;
                flatToolbarSubItem.RightToLeft = mccAccountBalanceItem.RightToLeft;
                flatToolbarSubItem.ItemText = LorriLixService.Instance.GetPortfolioName(portfolio.PortfolioNumber);

                flatToolbarSubItem.Tag = portfolio.PortfolioNumber;
                flatToolbarSubItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                flatToolbarSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                flatToolbarSubItem.ItemImage = null;
                flatToolbarSubItem.Click += Portfolio_MBI_SelectedValueChanged;

                mccAccountBalanceItem.MenuItems.Add(flatToolbarSubItem);
            }
        }

        /// <summary>
        /// Fits the controls to the panel's client width, minus the vertical scrollbar when it is
        /// shown. Each control gets a width that leaves its Left margin on both sides. Example,
        /// English, panel 465 wide with no scrollbar: title 465 − 20 = 445, details grid 465 − 50 =
        /// 415, totals grid 465 − (10 × 3 − 2) = 437.
        /// </summary>
        private void UpdateControls()
        {
            int nExtraWidth = 0;
            if (mMainPanel.VerticalScroll.Visible)
            {
                nExtraWidth = mMainPanel.VerticalScroll.Width;
            }

            int nWidth = mMainPanel.Width - nExtraWidth;

            mTitleHeader.Width = nWidth - mTitleHeader.Left * 2;
            mccpEquitySeprator.Width = nWidth - mccpEquitySeprator.Left * 2;
            mGridAccountDetails.Width = nWidth - mGridAccountDetails.Left * 2;
            mccpTotalsSeperator.Width = nWidth - mccpTotalsSeperator.Left * 2;
            mGridTotals.Width = nWidth - (GlobalFlags.IsArabic ? mccpTotalsSeperator.Left * 2 : mccpTotalsSeperator.Left * 3 - 2);
        }

        /// <summary>
        /// Marks a cell as being highlighted and sets its colours. The "FadeOne" AuxValue makes the
        /// CellDynamicFormatting handlers return early, so these colours are not overwritten by the
        /// defaults.
        /// </summary>
        private void OnFadeCell(CustomGrid grid, string rowKey, string colKey, Color backColor, Color foreColor)
        {
            iGCell cell = grid.Cells[rowKey, colKey];

            cell.AuxValue = "FadeOne";
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Called back by the highlight service with no grid reference. Both grids are checked by
        /// row and column key, and a match is reset to "FadeOneDone" so default formatting applies
        /// again. The row keys differ between the grids, so only the grid that owns the key is
        /// touched.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (var highlightInfo in highlights)
            {
                if (mGridAccountDetails.Rows.KeyExists(highlightInfo.RowKey) &&
                    mGridAccountDetails.Cols.KeyExists(highlightInfo.ColKey))
                {
                    mGridAccountDetails.Cells[highlightInfo.RowKey, highlightInfo.ColKey].AuxValue =
                        "FadeOneDone";
                }

                if (mGridTotals.Rows.KeyExists(highlightInfo.RowKey) &&
                    mGridTotals.Cols.KeyExists(highlightInfo.ColKey))
                {
                    mGridTotals.Cells[highlightInfo.RowKey, highlightInfo.ColKey].AuxValue =
                        "FadeOneDone";
                }
            }
        }

        /// <summary>
        /// Sums cost and current value across the portfolio's positions, and returns null when the
        /// service has no position list. Example: 100 units at average cost 12.5 with a cached
        /// price of 13 add 1250 to cost and 1300 to current value. In the sukuk market the same 100
        /// units at 98 add 98. A position with no cached price adds its cost and zero value.
        /// </summary>
        public LorriLixPortfolioTotals GetAccountTotals(string portfolioId)
        {
            List<LorriLixPositionInfo> listPositions = LorriLixService.Instance.GetPositions(portfolioId);

            if (listPositions == null)
            {
                return null;
            }

            LorriLixPortfolioTotals totalsInfo = new LorriLixPortfolioTotals();

            foreach (LorriLixPositionInfo positionInfo in listPositions)
            {
                double dblCost = positionInfo.Quantity * positionInfo.AverageCostPrice;
                double dblCurrentValue = 0;
                if (mPositionTotalCurrentValues.ContainsKey(positionInfo.Symbol))
                {
                    dblCurrentValue = positionInfo.Quantity * mPositionTotalCurrentValues[positionInfo.Symbol];
                    //sukuk price is / 100
                    if (MarketsInfoService.Instance.IsCompanyInSukukMarket(positionInfo.Symbol))
                    {
                        dblCurrentValue /= 100;
                    }
                }
                totalsInfo.TotalCost += dblCost;
                totalsInfo.TotalCurrentValue += dblCurrentValue;
            }

            return totalsInfo;
        }
        #endregion

        #region Protected Members

        /// <summary>
        /// Entry point for position changes from outside: refills the figures and renews the quote
        /// subscription, because the set of position symbols may have changed.
        /// </summary>
        public void HandlePositionsRefreshed()
        {
            FillAccountBalanceInfoAndSubscribeTopics();
        }

        /// <summary>
        /// Portfolios may have been added or removed, so the picker menu is rebuilt before the
        /// balances are refilled.
        /// </summary>
        public void HandlePortfoliosRefreshed()
        {
            FillPortfolios();
            FillAccountBalanceInfoAndSubscribeTopics();
        }

        /// <summary>
        /// Clears the cached prices and blanks every displayed figure, so no stale balances remain
        /// visible. The loading panel is hidden in case a refresh was in progress.
        /// </summary>
        public void HandleSessionExpired()
        {
            mPositionTotalCurrentValues.Clear();

            mGridAccountDetails.Rows[0].Cells["colValue"].Value = "";
            mGridAccountDetails.Rows[1].Cells["colValue"].Value = "";
            mGridAccountDetails.Rows[2].Cells["colValue"].Value = "";
            mGridAccountDetails.Rows[3].Cells["colValue"].Value = "";
            mGridAccountDetails.Rows[4].Cells["colValue"].Value = "";
            mGridTotals.Rows[0].Cells["colValue"].Value = "";

            mccpLoadingPanel.HideLoadingImage();
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Discards all cached prices and asks the quote service to re-read QuoteSymbols. Until new
        /// last-trade updates arrive, GetAccountTotals values every position at zero.
        /// </summary>
        private void UpdateSubscribedTopics()
        {
            mPositionTotalCurrentValues = new Dictionary<string, double>();
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// Highlights one cell in the price-up colour and registers a fade with the highlight
        /// service, keyed by the grid's hash code, with OnFinishFadeCell as the completion
        /// callback. Exceptions are logged and not rethrown, so a failed highlight never interrupts
        /// quote handling.
        /// </summary>
        private void UpdateColumnHighlightColor(CustomGrid grid, string rowKey, string colKey)
        {
            try
            {
                if (grid.Cols.KeyExists(colKey))
                {
                    Color backColor = Color.Empty;
                    Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;

                    OnFadeCell(grid, rowKey, colKey, backColor, foreColor);

                    HighlightService.GetInstance.Highlight(grid.GetHashCode().ToString(), rowKey, colKey,
                                                           OnFinishFadeCell);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Private Events handling

        private void MainPanelOnResize(object sender, EventArgs eventArgs)
        {
            UpdateControls();
        }

        /// <summary>
        /// Runs when a portfolio is picked from the menu. The sub-item's Tag supplies the portfolio
        /// number that is stored in the properties, and the display and subscription then follow
        /// the new portfolio.
        /// </summary>
        private void Portfolio_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string sPortfolioNo = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);

            mccAccountBalanceItem.ItemText = ((FlatToolbarSubItem)sender).ItemText;

            mProperties.PortfolioId = sPortfolioNo;

            FillAccountBalanceInfoAndSubscribeTopics();
        }

        /// <summary>
        /// Column 1 gets the large number font and column 0 the large bold font. A cell that is
        /// still highlighted ("FadeOne") keeps its fade colours; every other cell gets the default
        /// grid colours from the application properties.
        /// </summary>
        private void TotalGridValues_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                iGCell currentCell = mGridTotals.Cells[e.RowIndex, e.ColIndex];

                if (e.ColIndex == 1)
                {
                    e.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
                }
                if (e.ColIndex == 0)
                {
                    e.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
                }

                if (currentCell.AuxValue != null && currentCell.AuxValue is string && ConversionUtils.ToString(currentCell.AuxValue) == "FadeOne")
                {
                    return;
                }

                clsMarketWatchColumnColor prop = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = prop.Even_BackColor;
                e.ForeColor = prop.Odd_ForeColor;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Same as the totals formatting, except that the label column keeps its own font and only
        /// the value column gets the number font.
        /// </summary>
        private void GridAccountDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                iGCell currentCell = mGridAccountDetails.Cells[e.RowIndex, e.ColIndex];

                if (e.ColIndex == 1)
                {
                    e.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
                }

                if (currentCell.AuxValue != null && currentCell.AuxValue is string && ConversionUtils.ToString(currentCell.AuxValue) == "FadeOne")
                {
                    return;
                }

                clsMarketWatchColumnColor prop = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = prop.Even_BackColor;
                e.ForeColor = prop.Odd_ForeColor;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        #endregion

        #region Action handling

        /// <summary>
        /// Rebuilds the portfolio menu, which may have changed since construction, loads the
        /// balances for the saved portfolio and fits the layout once the form has a real size.
        /// </summary>
        private void LorriLixAccountBalanceScreen_Load(object sender, EventArgs eventArgs)
        {
            FillPortfolios();
            FillAccountBalanceInfoAndSubscribeTopics();

            UpdateControls();
        }

        /// <summary>
        /// Stops quote updates first, then saves the current window state as the default properties
        /// for the next instance and flags them for serialisation.
        /// </summary>
        private void LorriLixAccountBalanceScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);

            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            mProperties.SetNeedSerializeDefaultProperties(true);
        }

        /// <summary>
        /// Draws a 3-on/3-off dashed line along the bottom edge of each cell, extended 10 pixels on
        /// either side so the dashes join across columns. The last row is skipped, so no separator
        /// is drawn below it.
        /// </summary>
        private void IGrid1_CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= ((CustomGrid)sender).Rows.Count - 1)
                    return;

                using (Pen p = new Pen(ObtaRia.Main.CurrentTheme.Headline_ForeColor))
                {
                    float[] dashValues = { 3, 3, 3, 3 };
                    p.DashPattern = dashValues;
                    e.Graphics.DrawLine(p, e.Bounds.X - 10, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right + 10, e.Bounds.Y + e.Bounds.Height - 1);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Splits the width between the two columns: the label column is 170 pixels in Arabic and
        /// 200 otherwise, and the value column takes the rest. Example: a 415-pixel English grid
        /// gets 200 and 215. The resize is ignored before columns exist or while mProperties is
        /// still null.
        /// </summary>
        private void IGrid1_Resize(object sender, EventArgs eventArgs)
        {
            CustomGrid grdTemp = ((CustomGrid)sender);

            if (grdTemp.Cols.Count < 1)
                return;

            int nWidth = grdTemp.Width;
            if (mProperties != null)
            {
                if (grdTemp.Cols.Count == 2)
                {
                    int nColItemWidth = GlobalFlags.IsArabic ? 170 : 200;
                    grdTemp.Cols["colItem"].Width = nColItemWidth;
                    grdTemp.Cols["colValue"].Width = nWidth - nColItemWidth;
                }
            }
        }
        #endregion

        #region Actions
        /// <summary>
        /// The fill runs before the subscription update, so it uses prices cached before
        /// UpdateSubscribedTopics clears them.
        /// </summary>
        private void FillAccountBalanceInfoAndSubscribeTopics()
        {
            FillAccountBalanceInfo();
            UpdateSubscribedTopics();
        }

        /// <summary>
        /// The stored PortfolioId is replaced with whatever InvalidatePortfolioId returns. If that
        /// is empty, or the portfolio or its purchase-power data is missing, the method returns and
        /// the grids keep their previous text. Otherwise every figure is formatted using the
        /// general-index symbol of the trader's authorised market.
        /// </summary>
        private void FillAccountBalanceInfo()
        {
            mProperties.PortfolioId = LorriLixService.Instance.InvalidatePortfolioId(mProperties.PortfolioId);
            if (string.IsNullOrEmpty(mProperties.PortfolioId))
            {
                return;
            }

            LorriLixPortfolioInfo portfolioInfo = LorriLixService.Instance.GetPortfolio(mProperties.PortfolioId);
            if (portfolioInfo == null)
            {
                return;
            }

            LorriLixPurchasePowerInfo purchasePowerInfo = LorriLixService.Instance.GetPurchasePower(portfolioInfo.PortfolioNumber);
            if (purchasePowerInfo == null)
            {
                return;
            }

            string portfolioName = LorriLixService.Instance.GetPortfolioName(portfolioInfo.PortfolioNumber);

            mccAccountBalanceItem.ItemText = portfolioName;
            mTitleHeader.Text = string.Format(TcTextTranslation.ArabizingFormText("ALJAZ_ACCOUNT_BALANCE_TITLE", ArabicConvertLevel.Advanced), portfolioName);

            // A null total (no position list) becomes an empty totals object, so the value rows
            // still get filled.
            LorriLixPortfolioTotals totalsInfo = GetAccountTotals(portfolioInfo.PortfolioNumber) ?? new LorriLixPortfolioTotals();

            string symbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(BrokersController.TraderAuthorizedMarketAbrv);

            mGridAccountDetails.Rows[0].Cells["colValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, purchasePowerInfo.CashBalance, null);
            mGridAccountDetails.Rows[1].Cells["colValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, purchasePowerInfo.TransferBalance, null);
            mGridAccountDetails.Rows[2].Cells["colValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, purchasePowerInfo.PurchasingPower, null);
            mGridAccountDetails.Rows[3].Cells["colValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, purchasePowerInfo.NetAsset, null);
            mGridAccountDetails.Rows[4].Cells["colValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, totalsInfo.TotalCurrentValue, null);
            // Grand total = position market value + cash balance; e.g. 1300 + 5000 gives 6300.
            mGridTotals.Rows[0].Cells["colValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, totalsInfo.TotalCurrentValue + purchasePowerInfo.CashBalance, null);
        }

        /// <summary>
        /// Ignores updates for any portfolio other than the one shown.
        /// </summary>
        public void AfterCashAccountAndBuyingPowerUpdated(string portfolioId)
        {
            if (mProperties.PortfolioId != portfolioId)
                return;

            FillAccountBalanceInfoAndSubscribeTopics();
        }
        #endregion

        #region ToolStripButton events

        /// <summary>
        /// Shows the loading panel and runs RefreshPortfolios asynchronously through the delegate's
        /// BeginInvoke, so the UI is not blocked. The result is handled on the main form's thread
        /// through its BeginInvoke, because only that thread may touch the controls. The panel is
        /// hidden whatever the outcome, and the balances are refilled only when ValidateResponse
        /// accepts the response.
        /// </summary>
        private void AutoHideToolBar_Refresh_Click(object sender, EventArgs e)
        {
            mccpLoadingPanel.ShowLoadingImage();
            new MethodInvoker(() =>
            {
                var response = LorriLixService.Instance.RefreshPortfolios();
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    mccpLoadingPanel.HideLoadingImage();
                    if (!LorriLixService.Instance.ValidateResponse(response, this, true))
                    {
                        return;
                    }

                    FillAccountBalanceInfoAndSubscribeTopics();
                }));
            }).BeginInvoke(null, null);
        }
        #endregion

        #region Print Screen
        public void PrintScreen()
        {
            PrintWindow();
        }

        /// <summary>
        /// Only the details grid is printed; the totals grid is not part of the printout.
        /// </summary>
        public override void PrintWindow()
        {
            mPrintGrid.PrintingStyle = global::EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Style2;
            mPrintGrid.Print(mGridAccountDetails);
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        /// <summary>
        /// Previews the same single grid and style as PrintWindow.
        /// </summary>
        public override void PrintPreviewWindow()
        {
            mPrintGrid.PrintingStyle = global::EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Style2;
            mPrintGrid.PrintPreview(mGridAccountDetails);
        }
        #endregion
        #region IScreen Members

        /// <summary>
        /// These IScreen members do nothing here: the screen does not follow a linked symbol, reset
        /// on market open or show notes.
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

        #endregion

        #region IQuotesSubscriber implementation

        /// <summary>
        /// Returns the symbols of the selected portfolio's positions, with duplicates merged by the
        /// set. The set is empty when no portfolio is selected or the service returns no positions.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> result = new HashSet<string>();

            if (!string.IsNullOrEmpty(mProperties.PortfolioId))
            {
                List<LorriLixPositionInfo> list = LorriLixService.Instance.GetPositions(mProperties.PortfolioId);

                if (list != null)
                {
                    foreach (LorriLixPositionInfo positionInfo in list)
                    {
                        result.Add(positionInfo.Symbol);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only last-trade changes are requested, since that is the only field HandleQuoteMessage
        /// reads.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> set = new HashSet<string>();

            set.Add(Common.FieldsConstants.FIELD_LAST_TRADE);

            return set;
        }

        public string QuoteFilterID()
        {
            return "Positions";
        }

        /// <summary>
        /// Updates are dropped until the window handle exists, and messages without company info
        /// are skipped because HandleQuoteMessage reads the symbol from it.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsHandleCreated)
            {
                foreach (var quoteMessage in updates)
                {
                    if (quoteMessage.CompanyInfo != null)
                    {
                        HandleQuoteMessage(quoteMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on symbols held in the selected portfolio whose update carries a last-trade
        /// value. It stores the price, snapshots the two total cells, refills every figure and
        /// compares the text before and after. A cell is highlighted only when its displayed string
        /// changed, so a price move that the formatting rounds away causes no highlight.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (mLockObject)
            {
                string symbol = update.CompanyInfo.Symbol;

                LorriLixPositionInfo lorriLixPositionInfo = LorriLixService.Instance.GetPositionInfo(mProperties.PortfolioId, symbol);

                if (lorriLixPositionInfo != null && update.ChangedData.ContainsKey(global::Common.FieldsConstants.FIELD_LAST_TRADE))
                {

                    double dPrice = update.ChangedData[global::Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue;

                    mPositionTotalCurrentValues[symbol] = dPrice;

                    object totalRowOldVal = mGridAccountDetails.Rows[4].Cells["colValue"].Value;
                    object totalsRowOldVal = mGridTotals.Rows[0].Cells["colValue"].Value;

                    FillAccountBalanceInfo();

                    object totalRowNewVal = mGridAccountDetails.Rows[4].Cells["colValue"].Value;
                    object totalsRowNewVal = mGridTotals.Rows[0].Cells["colValue"].Value;
                    bool totalRowChanged = !object.Equals(totalRowOldVal, totalRowNewVal);
                    bool totalsRowChanged = !object.Equals(totalsRowOldVal, totalsRowNewVal);
                    if (totalRowChanged)
                    {
                        UpdateColumnHighlightColor(mGridAccountDetails, mGridAccountDetails.Rows[4].Key, "colValue");
                    }
                    if (totalsRowChanged)
                    {
                        UpdateColumnHighlightColor(mGridTotals, mGridTotals.Rows[0].Key, "colValue");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Releases the designer components container, then lets the base dock content dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the font-based scaling and an initial client size. Because this runs before
        /// InitDesigner, the Width that InitDesigner reads comes from this size.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Text = "";
        }
    }
}
