/*
 * Lists one trading customer's holdings, for a single portfolio or for all of them, in a docked
 * grid with a sell button on each row, and keeps the price-derived cells current from live quotes.
 * SetPortfolio is the central path: it clears the rows and the button map, fetches positions from
 * TalsaTroService, and PublishBulkRealTimeData adds one row per position before telling the quote
 * service that the symbols have changed. PushQuoteUpdates passes each update to
 * HandleQuoteMessage, which recomputes trading price, market value and open gain and flashes the
 * price cell through HighlightService. Settings live in mProperties: SetProperties and LoadDefault
 * apply them, and GetProperties collects them back when the screen closes. Instance keeps one
 * shared screen in _Instance.
 */
using TickerChartLive.Services.TextTranslation;
namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using Common.AsyncWorker;
    using Common.Market;
    using FenvoVo.AutoHideToolbar;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomGridControl;
    using FenvoVo.CustomGridControl;
    using FenvoVo.Menu;
    using FenvoVo.Menu.ContextMenu;
    using FenvoVo.Menu.FlatMenu;
    using FenvoVo.Menu.Toolbar;
    using TickerChartDocking.Docking;
    using TickerChartLive.Loaders.Trading.TalsaTro;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.AvailableColumns;
    using TickerChartLive.Services.Grid;
    using TickerChartLive.Services.Highlight;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Quotes;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.Trading;
    using TickerChartLive.Services.Trading.TalsaTro;
    using TickerChartLive.Views.Controls.ColumnsSummary;
    using TickerChartLive.Views.Controls.ContextMenu;
    using TickerChartLive.Views.Controls.CustomGridContainer;
    using TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartLive_Properties;
    using ObtaRia;
    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using EvteRio.Windows.iGridLib.Printing;

    /// <summary>
    /// Singleton docked screen listing a broker customer's holdings. Rows carry their
    /// TalsaTroPositionInfo in Tag, and live quotes rewrite the price-derived cells. Rows whose Tag
    /// is null are skipped by every handler.
    /// </summary>
    public class TalsaTroMyPortfolioScreen : BrokerDockContent, IScreen, IContextMenuInfo, IQuotesSubscriber
    {
        #region Fields
        // Columns Keys
        private const string COLUMN_KEY_SYMBOL = "colSymbol";
        private const string COLUMN_KEY_STOCK_COMPANY_NAME = "colStockCompanyName";
        private const string COLUMN_KEY_PORTFOLIO_NAME = "colPortfolioName";
        private const string COLUMN_KEY_QUANTITY = "colQuantity";
        private const string COLUMN_KEY_COST = "colCost";
        private const string COLUMN_KEY_OPEN_POSITION_COST_BASE_CURRENCY = "colOpenPositionCostBaseCurrency";
        private const string COLUMN_KEY_UNSETTLED_SELL_QUANTITY = "colUnSettledSellQuantity";
        private const string COLUMN_KEY_TRADING_PRICE = "colTradingPrice";
        private const string COLUMN_KEY_MARKET_VALUE = "colMarketValue";
        private const string COLUMN_KEY_GAIN_OPEN = "colGainOpen";
        private const string COLUMN_KEY_GAIN_OPEN_PERCENTAGE = "colGainOpenPercentage";
        /// <summary>
        /// Key of the sell-button column. InitGrid adds it first and locks it, UpdateVisibleColumns
        /// never hides it, GetPropertiesVisibleColumns and QuoteRealTimeColumns leave it out, and
        /// Grid_CustomDrawCellForeground draws a button in each of its cells.
        /// </summary>
        private const string COLUMN_KEY_SELL_OPTIONS = "colSellOptions";

        /// <summary>
        /// Working settings object. The constructor reads it from the stored defaults and
        /// SetProperties replaces it. LoadDefault, FillPortfolios and SetPortfolio change it in
        /// place. Its PortfolioId holds either a portfolio number from TalsaTroService or the
        /// literal "#All", which selects every portfolio.
        /// </summary>
        private TickerChartLive_Properties.clsTalsaTroMyPortfolioProperties mProperties;
        /// <summary>
        /// Shared single instance, set by Instance and InternalInstance. A disposed instance counts
        /// as absent, so the next call to either method builds a new screen.
        /// </summary>
        public static TalsaTroMyPortfolioScreen _Instance;
        /// <summary>
        /// Wraps the grid once its columns exist. ChangeCellValue passes each live cell change to
        /// it together with the old value.
        /// </summary>
        private TalsaTroGridSorter mCustomGridSorter;
        /// <summary>
        /// Layout helper over the grid. Its Layout text is what GetProperties stores as
        /// CustomGridLayout and what SetProperties and LoadDefault apply.
        /// </summary>
        private GridLayoutInfo mCustomGridLayout;
        /// <summary>
        /// Sell buttons keyed by row key + "#" + COLUMN_KEY_SELL_OPTIONS. It must be cleared
        /// together with the grid rows each time, because Dictionary.Add throws when a rebuilt row
        /// adds the same key again.
        /// </summary>
        private Dictionary<string, CustomGridButton> mGridOptionsButtons;
        private CustomAutoHideToolbar toolbar;
        private CustomGridContainerControl mDockableGridContainer;
        /// <summary>
        /// Covers the grid while a refresh or a sell-all is running. SellAll_Click and
        /// Refresh_Click show it. PublishBulkRealTimeData, CloseAllPositionsCallback and
        /// HandleSessionExpired hide it.
        /// </summary>
        private CustomLoadingPanel mLoadingPanelControl;

        /// <summary>
        /// Portfolio picker. SetPortfolio sets its Tag to the selected portfolio id or "#All", and
        /// GetProperties saves that Tag as the PortfolioId.
        /// </summary>
        private FlatAutoHideToolbarItem portfoliosToolbarItem;
        private FlatAutoHideToolbarSeprator portfoliosToolbarItemSeparator;
        /// <summary>
        /// Shown only while a single portfolio is selected, so the sell-all action always has one
        /// portfolio id to work on.
        /// </summary>
        private FlatAutoHideToolbarItem sellAllToolbarItem;
        private FlatAutoHideToolbarSeprator sellAllToolbarItemSeparator;
        private FlatAutoHideToolbarItem refreshToolbarItem;

        /// <summary>
        /// The positions fetched last. Grid_BeforeContentsSorted replays this list to rebuild the
        /// rows in fetch order.
        /// </summary>
        private List<TalsaTroPositionInfo> mPositions = new List<TalsaTroPositionInfo>();
        /// <summary>
        /// Taken only by HandleQuoteMessage, so quote batches do not interleave while they rewrite
        /// cells.
        /// </summary>
        private object mLockRealTimeUpdate = new object();
        private Common.AsyncWorker.clsRequestInfo mRequestInfo;
        /// <summary>
        /// Set by Grid_ColHdrClick when the user clicks the header of the column that is already
        /// sorted descending. The next BeforeContentsSorted reads it and resets it, clears the sort
        /// and rebuilds the rows from mPositions.
        /// </summary>
        private bool mSortAfterContentsSorted;

        private EvteRio.Windows.iGridLib.Printing.iGPrintManager mPrintManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();

        /// <summary>
        /// Menu for column headers. ContextMenuSymbolOpening shows it in place of the symbol menu
        /// when the right-click lands on the header.
        /// </summary>
        private InternalFlatContextMenu mContextMenu_Columns;

        private FlatContextMenuSubItem mContextMenuColumns_AutoResize;
        private FlatContextMenuSubItem mContextMenuColumns_Edit;
        private FlatMenuStripSeparator mContextMenuColumns_Separator1;
        private FlatContextMenuSubItem mContextMenuColumns_FrezeColumn;
        private FlatContextMenuSubItem mContextMenuColumns_GridColors;
        private FlatMenuStripSeparator mContextMenuColumns_Separator2;
        private FlatContextMenuSubItem mContextMenuColumns_Remove;

        /// <summary>
        /// The grid's ContextMenuStrip. Its items are hidden and shown again on each opening,
        /// depending on where the click lands.
        /// </summary>
        private ContextMenuSymbolControl mContextMenu_Symbol;
        private FlatContextMenuSubItem mContextMenuSymbol_Sell;
        private FlatMenuStripSeparator mContextMenuSymbol_Separator1;
        private FlatContextMenuSubItem mContextMenuSymbol_ColumnEdit;
        private FlatMenuStripSeparator mContextMenuSymbol_Separator2;
        private FlatContextMenuSubItem mContextMenuSymbol_GridColors;
        private FlatMenuStripSeparator mContextMenuSymbol_Separator3;
        /// <summary>
        /// Its Checked state tracks whether the columns summary is shown.
        /// CustomGridContainerColumnsSummaryVisibilityChanged flips it, and SetProperties and the
        /// Load handler compare it with ShowColumnsSummary.
        /// </summary>
        private FlatContextMenuSubItem mContextMenuSymbol_ColumnsSummary;
        private FlatMenuStripSeparator mContextMenuSymbol_Separator4;
        private FlatContextMenuSubItem mContextMenuSymbol_Properties;

        private System.ComponentModel.IContainer components = null;
        #endregion Fields

        #region Properties
        public override ScreenType Type { get { return ScreenType.TalsaTroMyPortfolio; } }
        public override Size DefaultSize { get { return new Size(780, 300); } }
        /// <summary>
        /// This screen has no watchlist, so it returns no watchlist id.
        /// </summary>
        public override string GetWatchlistID() { return null; }
        public override Trader TraderType { get { return Trader.TalsaTro; } }
        /// <summary>
        /// Matches the _Instance pattern: only one portfolio screen is open at a time.
        /// </summary>
        public override bool IsSingleInstance { get { return true; } }

        /// <summary>
        /// True only when the portfolio-screen feature is authorized and DockableScreensService
        /// does not report that too many screens of this type are open. The feature check runs
        /// first.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingMyPortfolioScreen))
                    return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// String the docking layer uses to persist the window: the full type name, a colon and the
        /// window GUID, for example
        /// "TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroMyPortfolioScreen:" followed by
        /// the GUID.
        /// </summary>
        protected override String GetPersistString()
        {
            return this.GetType() + ":" + this.WindowGUID;
        }

        /// <summary>
        /// Uses the user's custom title when there is one. When CustomTitle gives empty text, it
        /// uses the fixed translated screen title instead.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo info = new WindowTitleInfo();
            info.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(info.Title.Text))
                info.Title = new WindowTitleTextItem(this.GetWindowTitle());
            return info;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("إدارة محفظة ريادعبر الويب", 1);
        }


        /// <summary>
        /// The grid lives inside the container control, so this property only works after
        /// InitDesigner has created mDockableGridContainer. InitDesigner uses it straight after
        /// that step.
        /// </summary>
        internal CustomGrid CustomIGrid1 { get { return mDockableGridContainer.MainGrid; } }

        /// <summary>
        /// The getter refreshes mProperties from the live screen state. The setter expects a
        /// clsTalsaTroMyPortfolioProperties and throws an InvalidCastException for any other
        /// clsProperties.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsTalsaTroMyPortfolioProperties)value); }
        }

        /// <summary>
        /// Writes the live state into mProperties and returns that same object, not a copy. The
        /// portfolio comes from the picker's Tag. Any value other than "#All" goes through
        /// InvalidatePortfolioId first, the same step SetPortfolio applies when it selects a
        /// portfolio.
        /// </summary>
        private clsTalsaTroMyPortfolioProperties GetProperties()
        {
            mProperties.WindowGUID = WindowGUID;
            mProperties.Title = this.CustomTitle;
            GetTabProperties(mProperties);
            mProperties.CustomGridLayout = mCustomGridLayout.Layout;
            mProperties.AutoLink = AutoLink;
            mProperties.VisibleColumns = this.GetPropertiesVisibleColumns();
            mProperties.PortfolioId = Common.ConversionUtils.ToString(portfoliosToolbarItem.Tag);

            if (mProperties.PortfolioId != "#All")
                mProperties.PortfolioId = TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.InvalidatePortfolioId(mProperties.PortfolioId);

            mProperties.ShowColumnsSummary = mContextMenuSymbol_ColumnsSummary.Checked;
            mContextMenuSymbol_ColumnsSummary.Checked = mProperties.ShowColumnsSummary;
            mProperties.ColumnsSummaryProperties = mDockableGridContainer.ColumnsSummary.Properties;

            return mProperties;
        }

        /// <summary>
        /// Applies a complete settings object. When IGridLayout text is present, it is loaded into
        /// the grid layout ahead of CustomGridLayout and then blanked, so it takes effect only once
        /// and later saves carry only CustomGridLayout.
        /// </summary>
        private void SetProperties(clsTalsaTroMyPortfolioProperties properties)
        {
            mProperties = properties; // this should always be before SetPortfilio() call
            this.CustomTitle = mProperties.Title;
            this.SetTabProperties(mProperties);
            if (!string.IsNullOrEmpty(mProperties.IGridLayout))
            {
                CustomIGrid1.LayoutObject.Text = mProperties.IGridLayout;
                mProperties.IGridLayout = string.Empty;
            }
            else
                mCustomGridLayout.Layout = mProperties.CustomGridLayout;

            this.AutoLink = mProperties.AutoLink;
            // Passes mProperties itself, so the copy steps inside LoadDefault assign values to
            // themselves. What remains is that the layout, visible columns and summary properties
            // are applied to the grid again.
            this.LoadDefault(this.mProperties);
            // Reloads the rows for the stored portfolio. This relies on mProperties already being
            // the new object, as the note on the first line of the method says.
            this.SetPortfolio(this.mProperties.PortfolioId);
            // Toggling once when the summary's shown state (the menu item's check) differs from
            // the setting brings the two into line.
            if (this.mProperties.ShowColumnsSummary != this.mContextMenuSymbol_ColumnsSummary.Checked)
                mDockableGridContainer.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// Copies the column, color and summary settings from properties into mProperties and
        /// applies them to the grid. It runs with the dialog's result and, from SetProperties and
        /// the constructor, with mProperties itself. An empty CustomGridLayout leaves the current
        /// layout unchanged. ShowColumnsSummary is only stored here; other methods apply it.
        /// </summary>
        public void LoadDefault(clsTalsaTroMyPortfolioProperties properties)
        {
            mProperties.VisibleColumns = properties.VisibleColumns;
            mProperties.ColumnsSettings = properties.ColumnsSettings;
            if (!string.IsNullOrEmpty(mProperties.CustomGridLayout))
                mCustomGridLayout.Layout = mProperties.CustomGridLayout;
            this.UpdateVisibleColumns();

            // load the summary properties
            mProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
            mProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            // The summary control gets the same settings object that mProperties now holds.
            mDockableGridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Hides every column except the sell column, then shows each key listed in VisibleColumns
        /// at order i + 1, so the listed columns follow in array order and order 0 is left to the
        /// sell column that InitGrid adds first. An unknown key is skipped but still uses up its
        /// slot: ["colSymbol","bad","colCost"] puts colSymbol at order 1 and colCost at order 3.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Key != COLUMN_KEY_SELL_OPTIONS)
                    col.Visible = false;
            }

            for (int i = 0; i < mProperties.VisibleColumns.Length; i++)
            {
                string key = mProperties.VisibleColumns[i];
                if (CustomIGrid1.Cols.KeyExists(key))
                {
                    CustomIGrid1.Cols[key].Visible = true;
                    CustomIGrid1.Cols[key].Move(i + 1);
                    CustomIGrid1.Cols[key].Order = i + 1;
                }
            }
        }
        #endregion

        #region Methods

        #region Stuff To Override
        /// <summary>
        /// True while a shared screen exists and has not been disposed.
        /// </summary>
        public static bool IsInitialized
        {
            get { return (_Instance != null) && (!_Instance.IsDisposed); }
        }

        /// <summary>
        /// Creates, docks and stores a new screen only when none is alive; a new screen starts with
        /// the green auto-link color. Every call then brings the single window to the front.
        /// _Instance is assigned only after OpenDockableWindow returns.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                TalsaTroMyPortfolioScreen form = new TalsaTroMyPortfolioScreen();
                form.AutoLink = AutoLinkColor.Green;
                TCDockContent.OpenDockableWindow(form, dockSituation);
                _Instance = form;
            }
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// This screen ignores auto-link symbol changes.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol) { }
        #endregion

        #region InitDesigner

        /// <summary>
        /// Returns the shared screen, creating one when needed, without docking it, focusing it or
        /// setting AutoLink, unlike Instance.
        /// </summary>
        public static TalsaTroMyPortfolioScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new TalsaTroMyPortfolioScreen();
            return _Instance;
        }

        /// <summary>
        /// The order of steps matters. mProperties must exist before FillPortfolios reads
        /// PortfolioId. InitGrid must add the columns before the sorter and layout helpers wrap the
        /// grid. mCustomGridLayout must exist before LoadDefault may assign a layout to it. The
        /// quote subscription is registered last, once the grid is ready, and the Disposed handler
        /// removes it.
        /// </summary>
        private TalsaTroMyPortfolioScreen()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            InitializeComponent();

            // Starts from the stored defaults that the FormClosing handler writes, so a new screen
            // reopens with the settings the last closed one had.
            mProperties = (clsTalsaTroMyPortfolioProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsTalsaTroMyPortfolioProperties));
            mGridOptionsButtons = new Dictionary<string, CustomGridButton>();

            this.InitDesigner();
            this.SetControlsDirection();
            this.InitFlatToolbar();
            // Hands the toolbar to the base dock content.
            Toolbar = toolbar;
            this.InitGrid();
            // Applies the default VisibleColumns order before the context menus and layout helpers
            // are built.
            this.UpdateVisibleColumns();

            BuildContextMenuColumn();
            BuildContextMenuSymbol();

            // Builds the portfolio menu. When PortfolioId is empty and portfolios exist, it also
            // sets PortfolioId to "#All".
            this.FillPortfolios();

            mCustomGridSorter = new TalsaTroGridSorter(CustomIGrid1);
            mCustomGridLayout = new GridLayoutInfo(CustomIGrid1);

            // Starts with no sort columns in the sorter's grid sort state.
            this.mCustomGridSorter.SortGrid.SortObject.Clear();

            this.LoadDefault(mProperties);

            QuotesTopicService.Instance.RegisterSubscriber(this);

            this.Load += new EventHandler(TalsaTroMyPortfolioScreen_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(TalsaTroMyPortfolioScreen_FormClosing);
            this.Disposed += new EventHandler(TalsaTroMyPortfolioScreen_Disposed);
        }

        /// <summary>
        /// Creates the toolbar, loading panel and grid container, configures the grid's look and
        /// selection, and wires every grid event handler the screen uses. The grid's
        /// ISupportInitialize Begin/EndInit brackets the whole setup.
        /// </summary>
        private void InitDesigner()
        {
            this.toolbar = new CustomAutoHideToolbar();
            this.mLoadingPanelControl = new CustomLoadingPanel();
            this.mDockableGridContainer = new CustomGridContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            this.SuspendLayout();
            this.toolbar.Dock = DockStyle.Top;
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Padding = new Padding(5);
            this.toolbar.Size = new System.Drawing.Size(866, 30);
            this.toolbar.TabStop = true;
            this.mLoadingPanelControl.Dock = DockStyle.Fill;
            this.mDockableGridContainer.Dock = DockStyle.Fill;
            // A click on a summary cell opens the properties dialog at that cell, through
            // ColumnsSummaryCellSettings_Click.
            this.mDockableGridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            this.mDockableGridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;
            this.CustomIGrid1.BorderStyle = iGBorderStyle.Flat;
            this.CustomIGrid1.Dock = DockStyle.Fill;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.HorizontalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            this.CustomIGrid1.HotTracking = false;
            // Layout restore matches columns by key, keeps columns missing from the saved text,
            // and brings back column tags and the frozen column count.
            this.CustomIGrid1.LayoutObject.Flags = ((iGLayoutFlags.ConversionRestoreMatchingKeys | iGLayoutFlags.ConversionKeepCols)
                        | (iGLayoutFlags.ConversionRestoreTags | iGLayoutFlags.ConversionRestoreFrozenCount));
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 30);
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            // Multi-row selection is what allows GetSelectedSymbols to return several symbols and
            // the context menu to take its multi-row branch.
            this.CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new System.Drawing.Size(866, 426);
            this.CustomIGrid1.VerticalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            this.CustomIGrid1.CellDynamicFormatting += Grid_CellDynamicFormatting;
            this.CustomIGrid1.CellDoubleClick += Grid_CellDoubleClick;
            this.CustomIGrid1.KeyUp += Grid_KeyUp;
            this.CustomIGrid1.MouseDown += Grid_MouseDown;
            // The sell column has CustomDrawFlags.Foreground, and this handler paints its buttons.
            this.CustomIGrid1.CustomDrawCellForeground += Grid_CustomDrawCellForeground;
            this.CustomIGrid1.AfterContentsSorted += Grid_AfterContentsSorted;
            this.CustomIGrid1.BeforeContentsSorted += Grid_BeforeContentsSorted;
            // Sorting goes through Grid_CustomSort, so numeric text compares as numbers.
            this.CustomIGrid1.CustomSort += Grid_CustomSort;
            this.CustomIGrid1.CellMouseDown += Grid_CellMouseDown;
            this.CustomIGrid1.CellMouseLeave += Grid_CellMouseLeave;
            this.CustomIGrid1.CellMouseEnter += Grid_CellMouseEnter;
            this.CustomIGrid1.ColHdrClick += Grid_ColHdrClick;
            this.Controls.Add(this.mDockableGridContainer);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.mLoadingPanelControl);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Switches the whole form to right-to-left only when the application runs in Arabic.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        #region ColumnsSummary

        /// <summary>
        /// Opens the properties dialog on the columns-summary tab, with the clicked summary row and
        /// column preselected.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            this.OpenPropertiesScreen(Common.Constants.COLUMNS_SUMMARY, rowIndex, colKey);
        }

        /// <summary>
        /// Flips the menu check instead of reading the container's state. It stays correct only
        /// while each visibility change raises this event exactly once.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            this.mContextMenuSymbol_ColumnsSummary.Checked = !this.mContextMenuSymbol_ColumnsSummary.Checked;
        }
        #endregion

        /// <summary>
        /// Builds three toolbar items in this order: the portfolio picker, sell-all and refresh,
        /// with a separator after each of the first two. The picker starts with empty text until
        /// SetPortfolio names the selection. Its ItemBeforePopUpShow refills the list each time it
        /// opens. Each item also mirrors to right-to-left under Arabic.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (Common.GlobalFlags.IsArabic)
                this.toolbar.RightToLeft = RightToLeft.Yes;

            portfoliosToolbarItem = new FlatAutoHideToolbarItem
            {
                ItemText = "",
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                ItemFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image,
                AlwaysRenderTextLeftToRight = true,
                ItemBeforePopUpShow = this.AutoHideToolBarPortfolio_BeforeShow
            };
            if (Common.GlobalFlags.IsArabic)
                portfoliosToolbarItem.RightToLeft = RightToLeft.Yes;
            this.toolbar.Controls.Add(portfoliosToolbarItem);

            portfoliosToolbarItemSeparator = new FlatAutoHideToolbarSeprator();
            this.toolbar.Controls.Add(portfoliosToolbarItemSeparator);

            sellAllToolbarItem = new FlatAutoHideToolbarItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("بيع الكل", 17),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                ItemFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = null
            };
            // Sell-all only appears while a single portfolio is selected; SetPortfolio toggles it.
            sellAllToolbarItem.Click += this.SellAll_Click;
            if (Common.GlobalFlags.IsArabic)
                sellAllToolbarItem.RightToLeft = RightToLeft.Yes;

            this.toolbar.Controls.Add(sellAllToolbarItem);

            sellAllToolbarItemSeparator = new FlatAutoHideToolbarSeprator();
            this.toolbar.Controls.Add(sellAllToolbarItemSeparator);

            refreshToolbarItem = new FlatAutoHideToolbarItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("تحديث", 2),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                ItemFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh
            };
            // Refresh asks the service for fresh positions and keeps the loading panel up
            // meanwhile.
            refreshToolbarItem.Click += this.Refresh_Click;
            if (Common.GlobalFlags.IsArabic)
                refreshToolbarItem.RightToLeft = RightToLeft.Yes;
            this.toolbar.Controls.Add(refreshToolbarItem);
        }

        /// <summary>
        /// Sells every holding of the selected portfolio. With no login session it starts a login
        /// and stops. It then collects tagged rows with a quantity above zero. With none, it shows
        /// an error and stops; otherwise it asks for a Yes/No confirmation. The collected list only
        /// decides whether to go on; the service receives mProperties.PortfolioId, not the rows.
        /// </summary>
        private void SellAll_Click(object sender, EventArgs e)
        {
            #region CheckUserSigning
            if (!TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.IsLoggedIn())
            {
                TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.Login();
                return;
            }

            #endregion //End CheckUserSigning

            List<TalsaTroPositionInfo> positions = new List<TalsaTroPositionInfo>();
            for (int i = 0; i < CustomIGrid1.Rows.Count; i++)
            {
                TalsaTroPositionInfo position = (TalsaTroPositionInfo)CustomIGrid1.Rows[i].Tag;
                if (position != null && position.Quantity > 0)
                    positions.Add(position);
            }
            if (positions.Count == 0)
            {
                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                    new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(
                        TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("قيمة خاطئة", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("لا توجد أسهم للبيع", 19)
                        ), this, false);
                return;
            }

            if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("قيمة خاطئة", 0),
                    "",
                    TcTextTranslation.ArabizingFormText("هل تريد التأكيد على بيع كل الأسهم؟", 18)
                    ), this, false) != DialogResult.Yes)
                return;

            // The panel stays up until CloseAllPositionsCallback hides it.
            this.mLoadingPanelControl.ShowLoadingImage();

            // Runs the service call on a thread-pool thread through delegate BeginInvoke, so the
            // UI stays responsive while the close request runs.
            new Action<string>(this.CloseAllPositionsOnThisThread).BeginInvoke(mProperties.PortfolioId, null, null);
        }

        /// <summary>
        /// Runs off the UI thread. The blocking service call returns a response, which is
        /// marshalled back through the main form's BeginInvoke because CloseAllPositionsCallback
        /// touches controls.
        /// </summary>
        private void CloseAllPositionsOnThisThread(string portfolioId)
        {
            TalsaTroResponse response = TalsaTroService.Instance.CloseAllPositionsOnThisThread(portfolioId, true);
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate { CloseAllPositionsCallback(response); }));
        }

        /// <summary>
        /// Runs on the main form's thread. If the screen was closed or never got a handle in the
        /// meantime, it returns without doing anything. Otherwise it hides the panel and lets
        /// ValidateResponse report failures. Only a valid response leads to the success message. It
        /// does not rebuild the rows.
        /// </summary>
        private void CloseAllPositionsCallback(TalsaTroResponse response)
        {
            if (!this.IsHandleCreated || this.IsDisposed)
                return;
            this.mLoadingPanelControl.HideLoadingImage();
            if (!TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.ValidateResponse(response, this, true))
                return;

            FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                new FenvoVo.Forms.MessageBox.Service.SuccessMessageBoxParams(
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("نجاح", 0),
                    "",
                    TcTextTranslation.ArabizingFormText("تم عملية بيع الكل", 25)
                    ), this, false);
        }

        /// <summary>
        /// Needs a login session; without one it starts a login and stops. RefreshMyPositions is
        /// called with the panel showing, and the panel stays up until PublishBulkRealTimeData or
        /// HandleSessionExpired hides it.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            #region CheckUserSigning
            if (!TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.IsLoggedIn())
            {
                TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.Login();
                return;
            }

            #endregion //End CheckUserSigning
            this.mLoadingPanelControl.ShowLoadingImage();
            TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.RefreshMyPositions();
        }

        /// <summary>
        /// Refills the list each time it opens, so portfolios loaded after the screen opened appear
        /// too.
        /// </summary>
        private void AutoHideToolBarPortfolio_BeforeShow(object sender, EventArgs e)
        {                
            FillPortfolios();
        }

        /// <summary>
        /// Click handler of each portfolio menu item. The item's Tag is a portfolio number or
        /// "#All". An empty Tag is ignored and the current rows stay.
        /// </summary>
        private void Portfolio_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string portfolioId = Common.ConversionUtils.ToString(((FenvoVo.Menu.Toolbar.FlatToolbarSubItem)sender).Tag);
            if (!string.IsNullOrEmpty(portfolioId))
            {
                this.SetPortfolio(portfolioId);
            }
        }

        /// <summary>
        /// Adds the sell column first, locked, at least 70 wide and excluded from sorting. It then
        /// adds one column per available column for this owner. Symbol and company name get icon
        /// columns, the portfolio name gets the opposite pair of trailing flags from every other
        /// column, and gridline and selection colors come from the application's grid colors.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;

            var colSellOptions = CustomIGrid1.AddDefaultColumn(COLUMN_KEY_SELL_OPTIONS, "", 70, false, lockColumn: true);
            colSellOptions.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            colSellOptions.MinWidth = 70;
            colSellOptions.SortType = iGSortType.None;

            // The order of this list sets the initial column order; UpdateVisibleColumns then
            // rearranges columns from the settings.
            var columnsInfo = TalsaTroAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.TalsaTroMyPortfolio, AvailableColumnCategory.None);

            for (int i = 0; i < columnsInfo.Length; i++)
            {
                TickerChartLive.Services.AvailableColumns.AvailableColumnInfo column = columnsInfo[i];

                switch (column.Name)
                {
                    case COLUMN_KEY_SYMBOL:
                        {
                            CustomIGrid1.AddColumnWithIcons(column.Name, column.Caption, column.Width, column.NeedNumbersFont, new List<ColumIconDetails> { new ColumIconDetails(GridIconType.AllIcons, 1) }, true);
                            break;
                        }
                    case COLUMN_KEY_STOCK_COMPANY_NAME:
                        {
                            CustomIGrid1.AddColumnWithIcons(column.Name, column.Caption, column.Width, column.NeedNumbersFont, new List<ColumIconDetails> { new ColumIconDetails(GridIconType.AllIcons, 2) }, true);
                            break;
                        }
                    case COLUMN_KEY_PORTFOLIO_NAME:
                        {
                            CustomIGrid1.AddDefaultColumn(column.Name, column.Caption, column.Width, column.NeedNumbersFont, false, true);
                            break;
                        }
                    default:
                        {
                            CustomIGrid1.AddDefaultColumn(column.Name, column.Caption, column.Width, column.NeedNumbersFont, true, false);
                            break;
                        }
                }
            }

            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Rebuilds the picker menu: one item per portfolio, tagged with its number and titled with
        /// its name, then an "#All" item last. When the service has no portfolios, the menu stays
        /// empty, with no "#All" item, and PortfolioId is left unchanged.
        /// </summary>
        private void FillPortfolios()
        {
            this.portfoliosToolbarItem.MenuItems.Clear();

            if (TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.GetPortfoliosCount() == 0)
                return;

            foreach (var item in TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.GetAllPortfolios())
            {
                FlatToolbarSubItem mbi = new FlatToolbarSubItem();
                mbi.AlwaysRenderTextLeftToRight = true;
                mbi.RightToLeft = portfoliosToolbarItem.RightToLeft;
                mbi.ItemText = TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.GetPortfolioName(item.PortfolioNumber);
                mbi.Tag = item.PortfolioNumber;
                mbi.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                mbi.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                mbi.ItemImage = null;
                mbi.Click += Portfolio_MBI_SelectedValueChanged;

                this.portfoliosToolbarItem.MenuItems.Add(mbi);
            }

            FlatToolbarSubItem allPortfoliosItem = new FlatToolbarSubItem();
            allPortfoliosItem.RightToLeft = portfoliosToolbarItem.RightToLeft;
            allPortfoliosItem.ItemText = TcTextTranslation.ArabizingFormText("كل المحافظ", 20);
            allPortfoliosItem.Tag = "#All";
            allPortfoliosItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            allPortfoliosItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            allPortfoliosItem.ItemImage = null;
            allPortfoliosItem.Click += Portfolio_MBI_SelectedValueChanged;

            this.portfoliosToolbarItem.MenuItems.Add(allPortfoliosItem);

            // Only an empty PortfolioId is defaulted; a stored selection is kept even if that
            // portfolio is no longer listed.
            if (string.IsNullOrEmpty(mProperties.PortfolioId))
                mProperties.PortfolioId = Common.ConversionUtils.ToString(allPortfoliosItem.Tag);
        }

        /// <summary>
        /// Switches the grid to one portfolio or to "#All". Rows and buttons are cleared first, so
        /// stale rows never remain. For a single portfolio the id is normalized through
        /// InvalidatePortfolioId, the picker shows its name and sell-all becomes visible. Positions
        /// are fetched only when the application is online; offline the grid is left empty. The
        /// window title is updated even when a step throws.
        /// </summary>
        public void SetPortfolio(string portfolioId)
        {
            try
            {
                CustomIGrid1.Rows.Clear();
                mGridOptionsButtons.Clear();
                mProperties.PortfolioId = portfolioId;
                if (mProperties.PortfolioId == "#All")
                {
                    portfoliosToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("كل المحافظ", 20);
                    this.sellAllToolbarItem.Visible = false;
                    this.sellAllToolbarItemSeparator.Visible = false;
                }
                else
                {
                    // The local variable is reassigned too, so the Tag and GetPositions both use
                    // the normalized id.
                    portfolioId = mProperties.PortfolioId = TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.InvalidatePortfolioId(mProperties.PortfolioId);
                    portfoliosToolbarItem.ItemText = TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.GetPortfolioName(portfolioId);
                    this.sellAllToolbarItem.Visible = true;
                    this.sellAllToolbarItemSeparator.Visible = true;
                }

                // Tagged with the id the service gave (or "#All"). GetProperties reads it back
                // from here.
                this.portfoliosToolbarItem.Tag = portfolioId;
                
                if (ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    // The result replaces mPositions, which the sort-reset rebuild in
                    // Grid_BeforeContentsSorted then replays.
                    this.mPositions = mProperties.PortfolioId != "#All" ? TalsaTroService.Instance.GetPositions(portfolioId) : TalsaTroService.Instance.GetAllPositions();
                    this.PublishBulkRealTimeData(mPositions);

                    // Summary settings are reapplied after the rows are in, and only on the online
                    // path.
                    this.mDockableGridContainer.ColumnsSummary.Properties = this.mProperties.ColumnsSummaryProperties;
                }
            }
            finally
            {
                this.UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Adds one grid row per position. When MarketsInfoService does not know the symbol, the
        /// row is left blank, with no key and no Tag, and every handler skips it. A filled row gets
        /// the key portfolio number + "#" + symbol, for example "12#ABC", and price-derived cells
        /// start at "0" until the first quote. A null list adds nothing, but the grid is still
        /// sorted and the panel hidden.
        /// </summary>
        private void PublishBulkRealTimeData(List<TalsaTroPositionInfo> positions)
        {
            try
            {
                if (positions != null)
                {
                    foreach (var item in positions)
                    {
                        var newRow = CustomIGrid1.Rows.Add();
                        // The company lookup decides whether the row is filled at all.
                        CompanyRowInfo stockCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(item.Symbol);
                        if (stockCompanyInfo != null)
                        {
                            newRow.Key = item.PortfolioNumber + "#" + stockCompanyInfo.Symbol;
                            // Tag holds the position object itself. Sell, double-click, the
                            // context menu and quote matching all read it from here.
                            newRow.Tag = item;
                            newRow.Cells[COLUMN_KEY_SYMBOL].Value = TickerChartLive.Services.Grid.CustomGridSharedMethods.CreateCellWithIconInfo(stockCompanyInfo, stockCompanyInfo.SymbolWithoutAbrv, GridIconType.AllIcons);
                            newRow.Cells[COLUMN_KEY_STOCK_COMPANY_NAME].Value = TickerChartLive.Services.Grid.CustomGridSharedMethods.CreateCellWithIconInfo(stockCompanyInfo, stockCompanyInfo.Name, GridIconType.AllIcons);
                            newRow.Cells[COLUMN_KEY_PORTFOLIO_NAME].Value = TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.GetPortfolioName(item.PortfolioNumber);
                            newRow.Cells[COLUMN_KEY_QUANTITY].Value = Common.ConversionUtils.ToString(item.Quantity, Common.GlobalConstants.FIELD_DECIMAL_FORMAT);
                            newRow.Cells[COLUMN_KEY_COST].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(item.Symbol, item.AverageCostPrice, "0.0000");
                            // Trading price, market value and both gain cells hold "0" until
                            // HandleQuoteMessage writes real values. The first quote for a symbol
                            // therefore always compares as an up move.
                            newRow.Cells[COLUMN_KEY_TRADING_PRICE].Value = "0";
                            newRow.Cells[COLUMN_KEY_OPEN_POSITION_COST_BASE_CURRENCY].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(item.Symbol, item.CostValue, "0.0000");
                            newRow.Cells[COLUMN_KEY_UNSETTLED_SELL_QUANTITY].Value = Common.ConversionUtils.ToString(item.UnSettledSellQuantity, Common.GlobalConstants.FIELD_DECIMAL_FORMAT);
                            newRow.Cells[COLUMN_KEY_MARKET_VALUE].Value = "0";
                            newRow.Cells[COLUMN_KEY_GAIN_OPEN].Value = "0";
                            newRow.Cells[COLUMN_KEY_GAIN_OPEN_PERCENTAGE].Value = "0";

                            var label = newRow.Cells[COLUMN_KEY_SELL_OPTIONS];
                            // A non-empty AuxValue on the sell cell marks the row as sellable;
                            // Grid_CellMouseDown checks it first.
                            label.AuxValue = stockCompanyInfo.Symbol;
                            CustomGridButton btn = new CustomGridButton(newRow.Key);
                            // The key is the row key + "#" + "colSellOptions", for example
                            // "12#ABC#colSellOptions". If two positions share a portfolio number
                            // and symbol, Add throws here, the remaining positions are not added,
                            // and the exception passes out after the finally block.
                            mGridOptionsButtons.Add(label.RowKey + "#" + label.ColKey, btn);
                            btn.DrawBorder = false;
                        }
                    }
                    // Tells the quote service to read QuoteSymbols again now that the rows have
                    // changed. This call is skipped when the loop throws.
                    QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
                }
            }
            finally
            {
                // Reapplies the current sort. It can raise BeforeContentsSorted and
                // AfterContentsSorted.
                CustomIGrid1.Sort();
                mLoadingPanelControl.HideLoadingImage();
            }
        }

        // This should always called from MainForm Thread (not neccessary the same thread that called QuotesTopicService.RegisterSubscriber())
        // Also after calling HandleQuoteMessage() if we dispose during TcMessageBox.ShowDialog() then when we come back to this method 'mCustomGridSorter' can be NULL and may through exception
        private void HandleQuoteMessage(QuoteMessage update)
        {
            // The lock only serializes quote batches; the grid writes inside still need the UI
            // thread, as the note above says. Each row whose position symbol matches is
            // recomputed, so under "#All" one symbol held in several portfolios updates every such
            // row.
            lock (mLockRealTimeUpdate)
            {
                string symbol = update.CompanyInfo.Symbol;

                // Update Grid
                for (int i = 0; i < CustomIGrid1.Rows.Count; i++)
                {
                    iGRow row = CustomIGrid1.Rows[i];
                    string key = row.Key;
                    TalsaTroPositionInfo position = (TalsaTroPositionInfo)row.Tag;

                    if (position == null || position.Symbol != symbol) continue;

                    double quantity = position.Quantity;
                    // Market value = last trade × quantity. For example, 100 shares at 12.5 give
                    // 1250. With CostValue 1000, the open gain is 250 and the gain percentage is
                    // 250 / 1000 × 100 = 25.
                    double marketValueAmount = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue * quantity;
                    double cost = position.CostValue;
                    // The old price is read before the cell is overwritten and is used only to
                    // choose the highlight direction.
                    double oldPrice = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(CustomIGrid1.Rows[key].Cells[COLUMN_KEY_TRADING_PRICE].Value));
                    string currentFormattedPrice = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].FormattedValue;
                    double currentPrice = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(currentFormattedPrice);

                    // ChangeCellValue keeps the sorter informed of each value it replaces.
                    ChangeCellValue(CustomIGrid1.Rows[key].Cells[COLUMN_KEY_TRADING_PRICE], currentFormattedPrice); // COLUMN_KEY_TRADING_PRICE
                    ChangeCellValue(CustomIGrid1.Rows[key].Cells[COLUMN_KEY_MARKET_VALUE], FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, Common.ConversionUtils.ToString(marketValueAmount), symbol)); // COLUMN_KEY_MARKET_VALUE
                    ChangeCellValue(CustomIGrid1.Rows[key].Cells[COLUMN_KEY_GAIN_OPEN], FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, Common.ConversionUtils.ToString(marketValueAmount - cost), symbol));  // COLUMN_KEY_GAIN_OPEN
                    // The percentage is the open gain divided by CostValue, times 100, and is
                    // formatted as a percentage-change field.
                    ChangeCellValue(CustomIGrid1.Rows[key].Cells[COLUMN_KEY_GAIN_OPEN_PERCENTAGE], FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_PERCENTAGE_CHANGE, Common.ConversionUtils.ToString(((marketValueAmount - cost) / cost) * 100), symbol)); // COLUMN_KEY_GAIN_OPEN_PERCENTAGE
                    // A price equal to the old one counts as not up and gets the down highlight.
                    bool isUpTrade = currentPrice > oldPrice;
                    UpdatePriceHighlightColor(key, COLUMN_KEY_TRADING_PRICE, isUpTrade);
                }
            }
        }

        /// <summary>
        /// Writes the new value, then passes the cell and its previous value to the sorter.
        /// </summary>
        private void ChangeCellValue(EvteRio.Windows.iGridLib.Collections.iGCell cell, object newValue)
        {
            object oldValue = cell.Value;
            cell.Value = newValue;
            mCustomGridSorter.CellValueChanged(cell, oldValue);
        }

        #region Highlight
        /// <summary>
        /// Flashes a cell in the up or down highlight colors, but only when highlighting is enabled
        /// and the column exists. OnFadeCell paints the cell straight away. HighlightService then
        /// tracks it under the grid's hash code, as a string, plus the row and column keys, and
        /// calls OnFinishFadeCell when the flash ends.
        /// </summary>
        private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
                return;

            if (!CustomIGrid1.Cols.KeyExists(colKey))
                return;

            Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;

            if (!isUpTrade)
            {
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            OnFadeCell(rowKey, colKey, backColor, foreColor);
            HighlightService.GetInstance.Highlight(Common.ConversionUtils.ToString(CustomIGrid1.GetHashCode()), rowKey, colKey, OnFinishFadeCell);
        }

        /// <summary>
        /// Paints the flash colors directly on the cell. It also marks AuxValue with
        /// ComparingEpsilonStringValue, so that Grid_CellDynamicFormatting leaves these colors
        /// alone until the marker is cleared.
        /// </summary>
        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            iGCell cell = CustomIGrid1.Cells[rowKey, colKey];
            cell.AuxValue = GlobalConstants.ComparingEpsilonStringValue;
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Clears the flash marker on each cell that still exists; rows or columns may have been
        /// removed while the flash ran. Once the marker is cleared, dynamic formatting supplies the
        /// cell colors again.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (var highlight in highlights)
            {
                if (CustomIGrid1.Rows.KeyExists(highlight.RowKey) && CustomIGrid1.Cols.KeyExists(highlight.ColKey))
                    CustomIGrid1.Cells[highlight.RowKey, highlight.ColKey].AuxValue = GlobalConstants.EMPTY_STRING;
            }
        }
        #endregion

        #region iGrid events
        /// <summary>
        /// A press on a sell button opens an order screen for that position. It goes on only for
        /// the sell column within the row range, a non-empty sell-cell AuxValue, a tagged row and a
        /// registered button. Trading authorization is then checked, with a message when it is
        /// refused, before the service builds an order from the position.
        /// </summary>
        private void Grid_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != COLUMN_KEY_SELL_OPTIONS || cell.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            if (string.IsNullOrEmpty(Common.ConversionUtils.ToString(cell.AuxValue)))
                return;

            var position = (TalsaTroPositionInfo)cell.Row.Tag;
            if (position == null)
                return;

            if (!this.mGridOptionsButtons.ContainsKey(cell.RowKey + "#" + cell.ColKey))
                return;

            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            var orderInfo = TalsaTroService.Instance.CreateNewOrderFromPosition(position);
            if (orderInfo == null)
                return;

            TalsaTroService.Instance.OpenBuySellScreen(this, orderInfo.PortfolioNumber, orderInfo, null);
        }

        /// <summary>
        /// Arrow keys move the current row, so the base class is told the row changed.
        /// </summary>
        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                ChangedRow();
        }

        /// <summary>
        /// Clicks outside any cell are ignored. A left click with rows present runs ChangedRow,
        /// first clearing the selection when no row lies at the mouse's Y.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
                return;

            if (e.Button == MouseButtons.Left && CustomIGrid1.Rows.Count > 0)
            {
                if (CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y) == null)
                    CustomIGrid1.PerformAction(iGActions.SelectionClear);
                ChangedRow();
            }
        }

        /// <summary>
        /// A double click on any cell except the sell cell opens the order screen for that row's
        /// position. Here the order is built before the authorization check, and a null order stops
        /// the handler without any message.
        /// </summary>
        private void Grid_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell == null)
                return;

            if (cell.ColKey == COLUMN_KEY_SELL_OPTIONS)
                return;

            var position = (TalsaTroPositionInfo)cell.Row.Tag;
            if (position == null)
                return;

            var orderInfo = TalsaTroService.Instance.CreateNewOrderFromPosition(position);
            if (orderInfo == null)
                return;

            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            TalsaTroService.Instance.OpenBuySellScreen(this, orderInfo.PortfolioNumber, orderInfo, null);
        }

        /// <summary>
        /// Flashing cells keep their flash colors. Other cells are striped by counting rows from
        /// the bottom: rowNumber = Rows.Count − RowIndex. With 5 rows, index 0 gives 5, which is
        /// odd and uses the default color 2, while index 1 gives 4 and uses color 1. The sell
        /// column keeps only this default stripe.
        /// </summary>
        private void Grid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell.AuxValue != null && cell.AuxValue is string && Common.ConversionUtils.ToString(cell.AuxValue) == GlobalConstants.ComparingEpsilonStringValue)
                return;

            var rowNumber = CustomIGrid1.Rows.Count - e.RowIndex;

            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            e.BackColor = (rowNumber % 2 != 0) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

            if (cell.ColKey == COLUMN_KEY_SELL_OPTIONS)
                return;

            // here we will calculate the color for each cell based on decoration settings received in the loader from the server
            clsMarketWatchColumnColor columnColorSettings = mProperties.ColumnsSettings.ColumnDefaults(cell.ColKey);
            if (columnColorSettings == null) // if there was no settings received from the server for this column so use the default settings
            {
                // Falls back to the column's theme color. A theme value outside the four cases
                // leaves the settings null, and the default stripe set above stays.
                ColumnColor defaultColumnColor = TalsaTroAvailableColumns.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;
                switch (defaultColumnColor)
                {
                    case ColumnColor.DefaultColor:
                        columnColorSettings = new clsMarketWatchColumnColor(
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        columnColorSettings = new clsMarketWatchColumnColor(
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        columnColorSettings = new clsMarketWatchColumnColor(
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        columnColorSettings = new clsMarketWatchColumnColor(
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, 
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }

            if (columnColorSettings == null)
                return;

            // set the cell color according to its row number parity
            e.ForeColor = (rowNumber % 2 != 0) ? columnColorSettings.Odd_ForeColor : columnColorSettings.Even_ForeColor;
            e.BackColor = (rowNumber % 2 != 0) ? columnColorSettings.Odd_BackColor : columnColorSettings.Even_BackColor;

            // handling formatting the cell text color
            if (cell.ColKey == COLUMN_KEY_GAIN_OPEN || cell.ColKey == COLUMN_KEY_GAIN_OPEN_PERCENTAGE)
            {
                if (cell.Value == null)
                    return;

                double cellValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(cell.Value));
                if (cellValue > 0)
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                else if (cellValue < 0)
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
            }
        }

        /// <summary>
        /// Leaving a sell cell clears the hover state on every button and repaints the whole grid.
        /// </summary>
        private void Grid_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != COLUMN_KEY_SELL_OPTIONS || cell.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            foreach (var btn in this.mGridOptionsButtons.Values)
            {
                btn.IsMouseHover = false;
            }

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Every button receives the row key. SetMouseHover on each button is then given the
        /// hovered row key, and the whole grid is repainted.
        /// </summary>
        private void Grid_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != COLUMN_KEY_SELL_OPTIONS || cell.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            foreach (var btn in this.mGridOptionsButtons.Values)
            {
                btn.SetMouseHover(cell.RowKey);
            }

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Draws the sell button over each tagged sell cell that has a registered button. The
        /// button's rectangle is reset to the cell bounds on every paint, so its hit area follows
        /// scrolling and resizing. Its label is translated again on each draw.
        /// </summary>
        private void Grid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != COLUMN_KEY_SELL_OPTIONS || cell.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            if ((TalsaTroPositionInfo)cell.Row.Tag == null)
                return;

            if (!mGridOptionsButtons.ContainsKey(cell.RowKey + "#" + cell.ColKey))
                return;

            CustomGridButton button = mGridOptionsButtons[cell.RowKey + "#" + cell.ColKey];
            button.ClientRectangle = e.Bounds;
            button.Text = TcTextTranslation.ArabizingFormText("بيع", 11);
            button.BackColor = ObtaRia.Main.CurrentTheme.TalsaTro_MyPortfolio_Options_BackColor;
            button.BackColorOnMouseHover = ObtaRia.Main.CurrentTheme.TalsaTro_MyPortfolio_Options_MouseOver_BackColor;
            button.ForeColor = ObtaRia.Main.CurrentTheme.TalsaTro_MyPortfolio_Options_MouseOver_ForeColor;
            button.ForeColorOnMouseHover = ObtaRia.Main.CurrentTheme.TalsaTro_MyPortfolio_Options_MouseOver_ForeColor;
            button.BorderColor = ObtaRia.Main.CurrentTheme.TalsaTro_MyPortfolio_Options_BackColor;
            button.BorderColorOnMouseHover = ObtaRia.Main.CurrentTheme.TalsaTro_MyPortfolio_Options_MouseOver_BackColor;
            button.DrawBorder = true;
            button.DrawMe(e.Graphics);
        }

        /// <summary>
        /// Scrolls to the first row after each sort.
        /// </summary>
        private void Grid_AfterContentsSorted(object sender, EventArgs e)
        {
            if (CustomIGrid1.Rows.Count > 0)
                CustomIGrid1.Rows[0].EnsureVisible();
        }

        /// <summary>
        /// Runs before the grid changes its sort. Seeing the clicked column already first and
        /// descending means this click should end sorting, so the flag is raised for
        /// BeforeContentsSorted.
        /// </summary>
        private void Grid_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            if(CustomIGrid1.SortObject.Count > 0 && CustomIGrid1.SortObject[0].ColIndex == e.ColIndex && CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
                this.mSortAfterContentsSorted = true;
        }

        /// <summary>
        /// Consumes the flag. It clears the sort and rebuilds every row from mPositions, so the
        /// rows return to fetch order.
        /// </summary>
        private void Grid_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (!this.mSortAfterContentsSorted)
                return;

            // The flag is reset before the rebuild, because PublishBulkRealTimeData calls Sort
            // again and would otherwise land here a second time.
            this.mSortAfterContentsSorted = false;
            CustomIGrid1.SortObject.Clear();

            CustomIGrid1.Rows.Clear();
            mGridOptionsButtons.Clear();
            this.PublishBulkRealTimeData(this.mPositions);
        }

        /// <summary>
        /// Numeric columns compare as numbers. Symbol, company name and portfolio name fall to the
        /// default branch and compare as text,
        /// ignoring case. Empty values sort after non-empty ones, and the descending branch mirrors
        /// the signs.
        /// </summary>
        private void Grid_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            string colKey = CustomIGrid1.Cols[e.ColIndex].Key;
            iGSortObject sortObject = CustomIGrid1.SortObject;

            // Every column except the three text columns compares as a number.
            ColumnValueType colSortType = ColumnValueType.NumberValue;

            if (colKey == COLUMN_KEY_STOCK_COMPANY_NAME || colKey == COLUMN_KEY_SYMBOL || colKey == COLUMN_KEY_PORTFOLIO_NAME)
                colSortType = ColumnValueType.StringValue;

            switch (colSortType)
            {
                case ColumnValueType.NumberValue:
                    {
                        string valueText1 = Common.ConversionUtils.ToString(e.Value1);
                        string valueText2 = Common.ConversionUtils.ToString(e.Value2);
                        // The Arabic tag is removed from the text first, so the remaining text can
                        // parse as a number.
                        valueText1 = valueText1.Replace(ApplicationStateService.Instance.LanguageSpecificTags.ArabicTag, GlobalConstants.EMPTY_STRING);
                        valueText2 = valueText2.Replace(ApplicationStateService.Instance.LanguageSpecificTags.ArabicTag, GlobalConstants.EMPTY_STRING);

                        double value1 = 0d;
                        double value2 = 0d;
                        if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            // Ascending: a value that is not numeric becomes MaxValue and sorts
                            // last. For "5" against "-", 5 compares with MaxValue, gives −1, and
                            // "5" comes first.
                            value1 = Common.ConversionUtils.IsNumeric(valueText1) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText1) : double.MaxValue;
                            value2 = Common.ConversionUtils.IsNumeric(valueText2) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText2) : double.MaxValue;
                        }
                        else
                        {
                            // Descending uses MinValue instead, so a value that is not numeric
                            // still ends up at the bottom when the order is reversed.
                            value1 = Common.ConversionUtils.IsNumeric(valueText1) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText1) : double.MinValue;
                            value2 = Common.ConversionUtils.IsNumeric(valueText2) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText2) : double.MinValue;
                        }

                        e.Result = value1.CompareTo(value2);
                        break;
                    }
                case ColumnValueType.DateValue:
                    {
                        // Dates parse with TryParseDateTime. A value that fails to parse uses
                        // MaxValue or MinValue, following the same ascending and descending rule
                        // as numbers.
                        DateTime value1;
                        DateTime value2;

                        if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            value1 = DateTime.MaxValue;
                            value2 = DateTime.MaxValue;

                            DateTime d1;
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value1), out d1))
                                value1 = d1;
                            DateTime d2;
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value2), out d2))
                                value2 = d2;

                            e.Result = value1.CompareTo(value2);
                        }
                        else
                        {
                            value1 = DateTime.MinValue;
                            value2 = DateTime.MinValue;

                            DateTime d1;
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value1), out d1))
                                value1 = d1;
                            DateTime d2;
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value2), out d2))
                                value2 = d2;

                            e.Result = value1.CompareTo(value2);
                        }
                        break;
                    }
                default:
                    {
                        if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            if ((e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == GlobalConstants.EMPTY_STRING) && (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == GlobalConstants.EMPTY_STRING))
                            {
                                e.Result = 0;
                                return;
                            }
                            else if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == GlobalConstants.EMPTY_STRING)
                            {
                                e.Result = 1;
                                return;
                            }
                            else if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == GlobalConstants.EMPTY_STRING)
                            {
                                e.Result = -1;
                                return;
                            }
                            else
                                e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                        }
                        else
                        {
                            if ((e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == GlobalConstants.EMPTY_STRING) && (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == GlobalConstants.EMPTY_STRING))
                            {
                                e.Result = 0;
                                return;
                            }
                            else if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == GlobalConstants.EMPTY_STRING)
                            {
                                e.Result = -1;
                                return;
                            }
                            else if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == GlobalConstants.EMPTY_STRING)
                            {
                                e.Result = 1;
                                return;
                            }
                            else
                                e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                        }

                        break;
                    }
            }
        }
        #endregion iGrid events

        #region Events
        /// <summary>
        /// The rows are built here rather than in the constructor: the stored portfolio is loaded,
        /// summary visibility is brought in line with ShowColumnsSummary, and the summary settings
        /// are applied again.
        /// </summary>
        private void TalsaTroMyPortfolioScreen_Load(object sender, EventArgs e)
        {
            this.RefreshPortfolios();

            if (this.mProperties.ShowColumnsSummary != this.mContextMenuSymbol_ColumnsSummary.Checked)
                this.mDockableGridContainer.ChangeColumnsSummaryVisibility();
            this.mDockableGridContainer.ColumnsSummary.Properties = this.mProperties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Saves the current settings as the defaults that the next new screen reads in its
        /// constructor. It also flags them for session serialization.
        /// </summary>
        private void TalsaTroMyPortfolioScreen_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            clsProperties properties = this.GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            mProperties.SetNeedSerializeDefaultProperties(true); // store properties in session in order to dosplay opened screens after restartig the application
        }

        /// <summary>
        /// Removes the quote subscription registered in the constructor, so no updates arrive after
        /// disposal.
        /// </summary>
        private void TalsaTroMyPortfolioScreen_Disposed(object sender, EventArgs e)
        {
            // unregister events
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }
        #endregion

        #region Printing
        /// <summary>
        /// make a Printing for the current grid 
        /// </summary>
        public void PrintScreen() { PrintWindow(); }
        /// <summary>
        /// Prints the grid with cells fitted to the page width.
        /// </summary>
        public override void PrintWindow()
        {
            mPrintManager.PrintingStyle = iGPrintingStyle.FitCellsWidth;
            mPrintManager.Print(CustomIGrid1);
        }

        /// <summary>
        /// make a print preview for the current grid 
        /// </summary>
        public void PrintPreviewScreen() { PrintPreviewWindow(); }
        /// <summary>
        /// Same style as printing, shown in a preview.
        /// </summary>
        public override void PrintPreviewWindow()
        {
            mPrintManager.PrintingStyle = iGPrintingStyle.FitCellsWidth;
            mPrintManager.PrintPreview(CustomIGrid1);
        }

        #endregion

        #region IScreen members
        /// <summary>
        /// Resets only the grid container.
        /// </summary>
        public void Reset() { mDockableGridContainer.Reset(); }
        public void OnMarketOpenReset(string marketAbrv) { }
        public void NotesUpdated(string symbol) { }

        /// <summary>
        /// Returns the symbol of the first selected row. It returns null when there are no rows, no
        /// selection, or the row has no Tag.
        /// </summary>
        public string GetActiveSymbol()
        {
            if (CustomIGrid1.Rows.Count == 0)
                return null;
            if (CustomIGrid1.SelectedRows.Count == 0)
                return null;
            TalsaTroPositionInfo position = (TalsaTroPositionInfo)CustomIGrid1.SelectedRows[0].Tag;
            if (position == null)
                return null;

            return position.Symbol;
        }
        #endregion IScreen memebers

        /// <summary>
        /// Reports a failed refresh only when showMessageToUser is set, and rebuilds regardless of
        /// the outcome. FillPortfolios runs first, so an empty PortfolioId becomes "#All" before
        /// RefreshPortfolios reloads the rows.
        /// </summary>
        public void HandlePositionsRefreshed(TalsaTroResponse response, bool showMessageToUser)
        {
            TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.ValidateResponse(response, this, showMessageToUser);
            this.FillPortfolios();
            this.RefreshPortfolios();
        }

        /// <summary>
        /// Empties the grid, the button map and mPositions, so a later sort-reset rebuild shows
        /// nothing either, and drops any loading panel left up.
        /// </summary>
        public void HandleSessionExpired()
        {
            this.CustomIGrid1.Rows.Clear();
            this.mGridOptionsButtons.Clear();
            this.mPositions = new List<TalsaTroPositionInfo>();
            mLoadingPanelControl.HideLoadingImage(); 
        }

        /// <summary>
        /// Reloads the rows for whichever portfolio is stored in mProperties.
        /// </summary>
        private void RefreshPortfolios()
        {
            this.SetPortfolio(this.mProperties.PortfolioId);
        }

        #region ContextMenuColumn
        /// <summary>
        /// Header menu with these items: auto-resize, edit columns, freeze, grid colors and remove
        /// column. ContextMenuColumn_Opening decides what shows.
        /// </summary>
        private void BuildContextMenuColumn()
        {
            mContextMenu_Columns = new InternalFlatContextMenu();
            mContextMenu_Columns.Opening += ContextMenuColumn_Opening;

            mContextMenuColumns_AutoResize = mContextMenu_Columns.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("توسيع الأعمدة تلقائيا لتناسب البيانات", 66), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ColumnsAutoReSize_Click);
            mContextMenuColumns_Edit = mContextMenu_Columns.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("تعديل الأعمدة", 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            mContextMenuColumns_Separator1 = mContextMenu_Columns.AddSeparator();
            mContextMenuColumns_FrezeColumn = mContextMenu_Columns.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("تجميد العمود", 37), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, FreezeColumnItem_Click);
            mContextMenuColumns_GridColors = mContextMenu_Columns.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ألوان جدول البيانات", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            mContextMenuColumns_Separator2 = mContextMenu_Columns.AddSeparator();
            mContextMenuColumns_Remove = mContextMenu_Columns.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("إزالة العمود", 82), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, RemoveColumnItem_Click);
        }

        /// <summary>
        /// Cancels when no valid current column is set. Remove and its separator are hidden for the
        /// sell column, so that column cannot be hidden from here.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            if (CustomIGrid1.CurColIndex >= CustomIGrid1.Cols.Count)
            {
                e.Cancel = true;
                return;
            }

            string key = CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key;
            if (key == null)
            {
                e.Cancel = true;
            }

            this.mContextMenuColumns_Separator2.Visible = true;
            this.mContextMenuColumns_Remove.Visible = true;

            if (key == COLUMN_KEY_SELL_OPTIONS)
            {
                this.mContextMenuColumns_Separator2.Visible = false;
                this.mContextMenuColumns_Remove.Visible = false;
            }
        }

        private void ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            CustomIGrid1.Cols.AutoWidth();
        }

        private void EditColumns_Click(object sender, EventArgs eventArgs)
        {
            // Opens the properties dialog directly on its columns tab.
            this.OpenPropertiesScreen(clsTalsaTroMyPortfolioProperties.PROPERTIES_SCREEN_COLUMNS_TAB);
        }

        public void GridColorsItem_Click(object sender, EventArgs e)
        {
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        /// <summary>
        /// Freezes every column from the left edge up to and including the clicked one: Order + 1
        /// columns. A column at order 2 gives 3 frozen columns, the sell column among them. The
        /// count is also stored in mProperties.
        /// </summary>
        private void FreezeColumnItem_Click(object sender, EventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCol col = GetContextMenuColumn();
            if (col == null)
                return;

            mProperties.FreezeColumnIndex = col.Order + 1;
            CustomIGrid1.FrozenArea.ColCount = mProperties.FreezeColumnIndex;
        }

        /// <summary>
        /// Finds the column under the mouse. A body cell wins over a header cell when both are
        /// found. It returns null when neither is found or when the key is not a grid column.
        /// </summary>
        private EvteRio.Windows.iGridLib.Collections.iGCol GetContextMenuColumn()
        {
            Point mouse = CustomIGrid1.MouseLocation;
            string key = null;

            if (CustomIGrid1.Header.Cells.FromPoint(mouse.X, mouse.Y) != null)
                key = CustomIGrid1.Header.Cells.FromPoint(mouse.X, mouse.Y).ColKey;

            if (CustomIGrid1.Cells.FromPoint(mouse.X, mouse.Y) != null)
                key = CustomIGrid1.Cells.FromPoint(mouse.X, mouse.Y).ColKey;

            if (key == null)
                return null;

            if (CustomIGrid1.Cols.KeyExists(key))
                return CustomIGrid1.Cols[key];

            return null;
        }

        /// <summary>
        /// Hides the current column and unfreezes every column. The column stays in Cols, so
        /// GetPropertiesVisibleColumns simply leaves it out from then on.
        /// </summary>
        private void RemoveColumnItem_Click(object sender, EventArgs e)
        {
            if (CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key == null)
                return;

            CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Visible = false;
            mProperties.FreezeColumnIndex = 0;
            CustomIGrid1.FrozenArea.ColCount = mProperties.FreezeColumnIndex;
        }
        #endregion ContextMenuColumn

        #region PusblicMethods

        /// <summary>
        /// Refreshes VisibleColumns from the grid, then gives the dialog a clone of mProperties, so
        /// Cancel leaves the screen untouched. For the summary tab it also passes the clicked cell.
        /// On OK only the column, color and summary settings are applied, through LoadDefault.
        /// </summary>
        private void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            this.mProperties.VisibleColumns = this.GetPropertiesVisibleColumns();

            TalsaTroMyPortfolioPropertiesDialog form = new TalsaTroMyPortfolioPropertiesDialog((clsTalsaTroMyPortfolioProperties)clsPropertiesReadWrite.CloneProperties(mProperties));

            if (!string.IsNullOrEmpty(selectedTab))
                form.CurrentTab = selectedTab;

            if (selectedTab == Common.Constants.COLUMNS_SUMMARY)
            {
                form.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                form.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                clsTalsaTroMyPortfolioProperties newProperties = form.Properties;
                this.LoadDefault(newProperties);
            }
        }

        /// <summary>
        /// Returns the keys of the visible columns, without the sell column, in on-screen order.
        /// The first pass counts them to size the array. The second pass walks display orders
        /// through FromOrder. For example, sell at 0, colCost at 1 and colSymbol at 2 give
        /// ["colCost","colSymbol"], the form UpdateVisibleColumns reads back.
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int colCount = 0;
            for (int i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                if (CustomIGrid1.Cols[i].Visible && CustomIGrid1.Cols[i].Key != COLUMN_KEY_SELL_OPTIONS)
                    colCount++;
            }
            string[] visibleColumns = new string[colCount];

            int j = 0;
            for (int i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                EvteRio.Windows.iGridLib.Collections.iGCol col = CustomIGrid1.Cols.FromOrder(i);
                if (col.Visible && col.Key != COLUMN_KEY_SELL_OPTIONS)
                {
                    visibleColumns[j] = col.Key;
                    j++;
                }
            }
            return visibleColumns;
        }
        #endregion PublicMehtods

        #region ContextMenuSymbol
        /// <summary>
        /// Builds the row menu and attaches it as the grid's ContextMenuStrip. Items in order:
        /// company name, sell, a separator, open-in-screen, export, edit columns, grid colors,
        /// columns summary and properties, with separators between groups.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            mContextMenu_Symbol = new ContextMenuSymbolControl(175, this);
            mContextMenu_Symbol.Opening += ContextMenuSymbolOpening;
            CustomIGrid1.ContextMenuStrip = mContextMenu_Symbol;

            mContextMenu_Symbol.AddItem_CompanyNameItem();
            mContextMenuSymbol_Sell = new FlatContextMenuSubItem();
            mContextMenuSymbol_Sell.ItemText = TcTextTranslation.ArabizingFormText("بيع", 11);
            mContextMenuSymbol_Sell.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mContextMenuSymbol_Sell.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            mContextMenuSymbol_Sell.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mContextMenuSymbol_Sell.ItemImage = ObtaRia.Main.CurrentTheme.TalsaTro_Trade_Sell;
            // Tagging the item with the trading feature lets the menu control relate it to that
            // authorization.
            mContextMenuSymbol_Sell.FeatureType = FeatureType.TradingBuySellStock;
            mContextMenuSymbol_Sell.Click += ContextMenuSymbol_Sell_Click;
            mContextMenu_Symbol.MenuItems.Add(mContextMenuSymbol_Sell);

            mContextMenuSymbol_Separator1 = mContextMenu_Symbol.AddSeparator();

            mContextMenu_Symbol.AddItem_OpenInScreenItem();
            mContextMenu_Symbol.AddItem_ExportTo(false, true);

            this.mContextMenuSymbol_ColumnEdit = mContextMenu_Symbol.AddMenuItem(TcTextTranslation.ArabizingFormText("تعديل الأعمدة", 30), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, this.EditColumns_Click);
            mContextMenuSymbol_Separator2 = mContextMenu_Symbol.AddSeparator();

            mContextMenuSymbol_GridColors = mContextMenu_Symbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ألوان جدول البيانات", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);

            mContextMenuSymbol_Separator3 = mContextMenu_Symbol.AddSeparator();
            mContextMenuSymbol_ColumnsSummary = mContextMenu_Symbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("لوحة الخلاصة", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, this.ContextMenuSymbol_ColumnsSummary_Click);

            mContextMenuSymbol_Separator4 = mContextMenu_Symbol.AddSeparator();
            mContextMenuSymbol_Properties = mContextMenu_Symbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("خيارات", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, Properties_Click);
        }

        private void ContextMenuSymbolOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            // first check if mouse pointer located in the column header
            iGHdrRowCollection headerRows = CustomIGrid1.Header.Rows;
            // A right-click on the header swaps this menu for the column menu at the same point.
            if (headerRows.FromY(CustomIGrid1.MouseLocation.Y) != null)
            {
                cancelEventArgs.Cancel = true;
                this.mContextMenu_Columns.Show(CustomIGrid1, CustomIGrid1.MouseLocation);
                return;
            }

            if (CustomIGrid1.Rows.Count == 0)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            // hide all items, then show only the ones that fit the clicked location
            this.mContextMenuSymbol_Sell.Visible = false;
            this.mContextMenuSymbol_Separator1.Visible = false;
            this.mContextMenu_Symbol.ContextMenuSymbol_OpenScreen.Visible = false;
            this.mContextMenu_Symbol.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
            this.mContextMenuSymbol_ColumnEdit.Visible = false;
            this.mContextMenuSymbol_Separator2.Visible = false;
            this.mContextMenu_Symbol.ContextMenuSymbol_ExportTo.Visible = false;
            this.mContextMenu_Symbol.ContextMenuSymbol_ExportTo_Separator.Visible = false;
            this.mContextMenuSymbol_GridColors.Visible = false;
            this.mContextMenuSymbol_Separator3.Visible = false;
            this.mContextMenuSymbol_ColumnsSummary.Visible = false;
            this.mContextMenuSymbol_Separator4.Visible = false;
            this.mContextMenuSymbol_Properties.Visible = false;

            iGCol _col = CustomIGrid1.Cols.FromX(CustomIGrid1.MouseLocation.X);
            iGRow _row = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y);

            // A click outside any row or column offers only the grid-wide settings items.
            if (_col == null || _row == null || CustomIGrid1.Rows.Count == 0)
            {
                this.mContextMenuSymbol_ColumnEdit.Visible = true;
                this.mContextMenuSymbol_GridColors.Visible = true;
                this.mContextMenuSymbol_Separator3.Visible = true;
                this.mContextMenuSymbol_ColumnsSummary.Visible = true;
                this.mContextMenuSymbol_Separator4.Visible = true;
                this.mContextMenuSymbol_Properties.Visible = true;
                return;
            }

            string colKey = _col.Key;

            // No menu over the sell buttons, so a right-click there does nothing.
            if (colKey == COLUMN_KEY_SELL_OPTIONS)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            // With several rows selected, the per-symbol Sell and open-in-screen items stay
            // hidden; export and the settings remain.
            if (CustomIGrid1.SelectedRows != null && CustomIGrid1.SelectedRows.Count > 1)
            {
                this.mContextMenuSymbol_ColumnEdit.Visible = true;
                this.mContextMenuSymbol_Separator2.Visible = true;
                this.mContextMenu_Symbol.ContextMenuSymbol_ExportTo.Visible = true;
                this.mContextMenu_Symbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;

                this.mContextMenuSymbol_GridColors.Visible = true;
                this.mContextMenuSymbol_Separator3.Visible = true;
                this.mContextMenuSymbol_ColumnsSummary.Visible = true;
                this.mContextMenuSymbol_Separator4.Visible = true;
                this.mContextMenuSymbol_Properties.Visible = true;
                return;
            }

            this.mContextMenuSymbol_Sell.Visible = true;
            this.mContextMenuSymbol_Separator1.Visible = true;
            this.mContextMenu_Symbol.ContextMenuSymbol_OpenScreen.Visible = true;
            this.mContextMenu_Symbol.ContextMenuSymbol_OpenScreen_Separator.Visible = true;
            this.mContextMenuSymbol_ColumnEdit.Visible = true;
            this.mContextMenuSymbol_Separator2.Visible = true;
            this.mContextMenu_Symbol.ContextMenuSymbol_ExportTo.Visible = true;
            this.mContextMenu_Symbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;

            this.mContextMenuSymbol_GridColors.Visible = true;
            this.mContextMenuSymbol_Separator3.Visible = true;
            this.mContextMenuSymbol_ColumnsSummary.Visible = true;
            this.mContextMenuSymbol_Separator4.Visible = true;
            this.mContextMenuSymbol_Properties.Visible = true;

            var position = (TalsaTroPositionInfo)_row.Tag;
            if (position == null) //The subscriber is rendering Symbol_Column text, in grid event (CustomDrawCellBackground), but not completly done adding Cell Value yet
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            // A position whose symbol is unknown to MarketsInfoService gets no menu.
            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);
            if (company == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Toggles the summary. The container's visibility event then flips this item's check.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            mDockableGridContainer.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// Sells from the row under the mouse. Authorization is checked first, with a message when
        /// refused, then the login session, then the position. When no row lies under the mouse,
        /// FromY returns null, the Tag access throws, and the catch block logs the exception.
        /// </summary>
        public void ContextMenuSymbol_Sell_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                #region CheckUserSigning
                if (!TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.IsLoggedIn())
                {
                    TickerChartLive.Services.Trading.TalsaTro.TalsaTroService.Instance.Login();
                    return;
                }
                #endregion //End CheckUserSigning

                TalsaTroPositionInfo position = (TalsaTroPositionInfo)CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Tag;
                if (position == null)
                    return;

                if (string.IsNullOrEmpty(position.Symbol))
                    return;

                var orderInfo = TalsaTroService.Instance.CreateNewOrderFromPosition(position);
                if (orderInfo == null)
                    return;

                TalsaTroService.Instance.OpenBuySellScreen(this, orderInfo.PortfolioNumber, orderInfo, null);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Opens the properties dialog at its default tab.
        /// </summary>
        private void Properties_Click(object sender, EventArgs e)
        {
            this.OpenPropertiesScreen();
        }
        #endregion ContextMenuSymbols

        #region IContextMenuInfo
        /// <summary>
        /// Reports no auto-link color to the context menu.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor() { return AutoLinkColor.None; }
        /// <summary>
        /// Returns the symbol of the current row. It returns null with no rows, no row at the
        /// current index, or an untagged row.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (this.CustomIGrid1.Rows.Count < 1)
                return null;

            if (this.CustomIGrid1.Rows[CustomIGrid1.CurRowIndex] == null)
                return null;

            TalsaTroPositionInfo position = (TalsaTroPositionInfo)this.CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Tag;
            if (position == null)
                return null;

            return position.Symbol;
        }

        /// <summary>
        /// Collects the symbols of all selected tagged rows. The same symbol can appear more than
        /// once when it is held in several portfolios under "#All".
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            var symbols = new System.Collections.Generic.List<string>();
            foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.SelectedRows)
            {
                var position = (TalsaTroPositionInfo)row.Tag;
                if (position != null && !string.IsNullOrEmpty(position.Symbol))
                    symbols.Add(position.Symbol);
            }
            return symbols;
        }
        public string GetCompanyPrice() { return null; }
        public string GetWatchListID() { return null; }
        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid() { return this.CustomIGrid1; }
        public void SelectWatchlist(string watchlistID) { }
        #endregion IContextMenuInfo

        #region Quotes Subscriber

        /// <summary>
        /// Symbols to subscribe. The HashSet subscribes a symbol held in several portfolios only
        /// once, and blank rows are skipped.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> symbols = new HashSet<string>();

            foreach (iGRow row in this.CustomIGrid1.Rows)
            {
                TalsaTroPositionInfo position = (TalsaTroPositionInfo)row.Tag;
                if (position != null && !string.IsNullOrEmpty(position.Symbol))
                    symbols.Add(position.Symbol);
            }

            return symbols;
        }

        /// <summary>
        /// Requests every column key except the sell, symbol and company-name columns, and always
        /// adds the last-trade field, because HandleQuoteMessage reads that field for every update.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> columnsIDs = new HashSet<string>();
            foreach (iGCol col in this.CustomIGrid1.Cols)
            {
                if (col.Key == COLUMN_KEY_SELL_OPTIONS || col.Key == COLUMN_KEY_SYMBOL || col.Key == COLUMN_KEY_STOCK_COMPANY_NAME)
                    continue;

                columnsIDs.Add(col.Key);
            }
            columnsIDs.Add(Common.FieldsConstants.FIELD_LAST_TRADE);
            return columnsIDs;
        }

        public string QuoteFilterID()
        {
            // Tells the quote service which filter applies to this screen's subscription.
            return TalsaTroAvailableColumns.QUOTE_FILTER_MY_PORTFOLIO;
        }

        /// <summary>
        /// Drops updates once the screen is disposed or has no handle yet, and skips updates with
        /// no company info. Each remaining update goes to HandleQuoteMessage in the order received.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
                return;

            foreach (var update in updates)
            {
                if (update.CompanyInfo != null)
                    this.HandleQuoteMessage(update);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the components container when disposing and then hands off to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container and sets font-based scaling and the form text; the rest
        /// of the setup is done in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "TalsaTroMyPortfolioScreen";
        }
        #endregion Methods
    }
}
