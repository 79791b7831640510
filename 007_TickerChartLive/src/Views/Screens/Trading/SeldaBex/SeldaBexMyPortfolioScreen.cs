/*
 * Shows the positions of one trading portfolio in a dockable, single-instance grid screen,
 * filtered by market and kept current from live quotes. The constructor builds the toolbar, grid,
 * context menus and the portfolio and market menus, then applies the saved default properties.
 * RefreshPositions and PublishBulkRealTimeData rebuild the rows from SeldaBexService positions and
 * then tell QuotesTopicService that the row set changed. PushQuoteUpdates passes last-trade quotes
 * to HandleQuoteMessage, which derives market value, unrealized profit and its percentage and
 * starts a fade highlight that OnFinishFadeCell ends. The _properties object is the shared state
 * that the handlers read and replace, and it is written as the default when the window closes.
 */
#region Class Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using Microsoft.VisualBasic;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Dialogs.Trading.SeldaBex;
using TickerChartLive.Views.Dialogs.Trading.SeldaBex.Properties_Window;
using ObtaRia;
using TickerChartLive_Properties;
using Strings = Microsoft.VisualBasic.Strings;

#endregion

namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{
    public partial class SeldaBexMyPortfolioScreen : TCDockContent, IScreen, IContextMenuInfo, IQuotesSubscriber
    {
        #region Definitions
        
        /// <summary>
        /// Live settings of this screen: portfolio, market filter, visible columns, layout, summary
        /// and auto-fill flags. GetProperties copies the screen state into this same object and
        /// returns it, and SetProperties and OpenPropertiesScreen replace it. Handlers should
        /// therefore read it each time rather than keep their own reference.
        /// </summary>
        private clsSeldaBexMyPortfolioProperties _properties;
        
        #region DockContent Properties

        /// <summary>
        /// Identifies the screen kind to the docking framework. The open-screen limit check in
        /// IsScreenSpecificFeaturesAreAuthorized is made against this value.
        /// </summary>
        public override ScreenType Type
        {
            get { return ScreenType.SeldaBexMyPortfolio; }
        }

        public override Size DefaultSize
        {
            get { return new Size(850, 300); }
        }

        /// <summary>
        /// The screen is not bound to any watchlist, so it reports null.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Works with the static _Instance: Instance focuses the existing window instead of opening
        /// a second one.
        /// </summary>
        public override bool IsSingleInstance
        {
            get { return true; }
        }

        /// <summary>
        /// Both conditions must hold. The portfolio trading feature must be authorized, and opening
        /// another screen of this Type must not exceed the maximum that DockableScreensService
        /// allows.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingMyPortfolioScreen))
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
        /// The persist key is the runtime type name joined to the window GUID with an underscore,
        /// so each saved docking entry maps back to this class and to one window.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + @"_" + WindowGUID;
        }

        /// <summary>
        /// A non-empty CustomTitle set by the user wins. When it is null or empty, the translated
        /// default from GetWindowTitle is used.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo titleInfo = new WindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return titleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("My Portfolio", 1);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shortcut to the grid owned by customGridContainer. All grid work in this screen goes
        /// through this control, so it can only be used after InitDesigner has created the
        /// container.
        /// </summary>
        internal CustomGrid CustomIGrid1 => customGridContainer.MainGrid;

        /// <summary>
        /// Exposed through the general clsProperties type. The setter casts, so assigning any other
        /// subtype throws InvalidCastException. The getter runs GetProperties, which first writes
        /// the current screen state into _properties.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsSeldaBexMyPortfolioProperties)value); }
        }

        #endregion

        #region Members

        /// <summary>
        /// Singleton reference used by Instance and InternalInstance. A disposed window counts as
        /// absent and is replaced on the next call.
        /// </summary>
        public static SeldaBexMyPortfolioScreen _Instance;

        /// <summary>
        /// Holds the grid layout as a string. GetProperties saves it in CustomGridLayout, and
        /// LoadDefault and SetProperties restore it.
        /// </summary>
        private GridLayoutInfo _gridLayoutInfo;

        internal CustomAutoHideToolbar autoHideToolbar;

        internal CustomGridContainerControl customGridContainer;

        internal CustomLoadingPanel loadingPanel;

        private FlatAutoHideToolbarItem portfolioToolbarItem;

        private FlatAutoHideToolbarSeprator portfolioSeparator;

        private FlatAutoHideToolbarItem accountBalanceToolbarItem;

        private FlatAutoHideToolbarItem marketToolbarItem;

        private FlatAutoHideToolbarItem refreshToolbarItem;

        /// <summary>
        /// Positions of the current portfolio as last read by PublishBulkRealTimeData, and the list
        /// that GetPositionInfo searches. It is null before the first read, or when the service
        /// returns none.
        /// </summary>
        private List<cls_SeldaBexPositionInfo> _positions;

        /// <summary>
        /// One button per row, drawn in the IndicatorsAlert cell. Keys are the row key, an
        /// underscore and the column key, for example "SYM.MKT_IndicatorsAlert". Each place in this
        /// class that clears the rows also clears this dictionary, so buttons do not outlive their
        /// rows.
        /// </summary>
        public Dictionary<string, CustomGridButton> GridButtons = new Dictionary<string, CustomGridButton>();

        /// <summary>
        /// Makes concurrent HandleQuoteMessage calls run one at a time, so two quote batches do not
        /// interleave their cell reads and writes for a row.
        /// </summary>
        private object _quoteLock = new object();

        private clsRequestInfo _requestInfo;

        /// <summary>
        /// Set by IGrid1_ColHdrClick and consumed by IGrid1_BeforeContentsSorted. When set, the
        /// next sort becomes a return to the unsorted position order.
        /// </summary>
        private bool _resetSorting;

        /// <summary>
        /// One print manager serves both PrintWindow and PrintPreviewWindow.
        /// </summary>
        private iGPrintManager _printManager = new iGPrintManager();
        private InternalFlatContextMenu columnContextMenu;
        private FlatContextMenuSubItem columnsAutoFillItem;
        private FlatContextMenuSubItem columnEditColumnsItem;
        private FlatMenuStripSeparator columnEditColumnsSeparator;
        private FlatContextMenuSubItem freezeColumnItem;
        private FlatContextMenuSubItem columnGridColorsItem;
        private FlatMenuStripSeparator removeColumnSeparator;
        private FlatContextMenuSubItem removeColumnItem;
        private ContextMenuSymbolControl symbolContextMenu;
        private FlatContextMenuSubItem sellItem;
        private FlatMenuStripSeparator sellSeparator;
        private FlatContextMenuSubItem editColumnsItem;
        private FlatMenuStripSeparator editColumnsSeparator;
        private FlatContextMenuSubItem gridColorsItem;
        private FlatMenuStripSeparator gridColorsSeparator;
        private FlatContextMenuSubItem columnsSummaryItem;
        private FlatMenuStripSeparator columnsSummarySeparator;
        private FlatContextMenuSubItem propertiesItem;
        private IContainer components;

        #endregion

        #region Singleton Screen

        /// <summary>
        /// True only while a singleton exists and has not been disposed.
        /// </summary>
        public static bool IsInitialized
        {
            get { return _Instance != null && !_Instance.IsDisposed; }
        }

        /// <summary>
        /// Opens the screen if needed. A new window gets the orange auto-link group, is shown
        /// through OpenDockableWindow with the requested dock state, and is then stored. An
        /// existing window is only focused, so dockSituation has no effect on it.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                SeldaBexMyPortfolioScreen window = new SeldaBexMyPortfolioScreen();
                window.AutoLink = AutoLinkColor.Orange;
                OpenDockableWindow(window, dockSituation);
                _Instance = window;
            }
            
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the singleton without docking or showing it. A window created here skips
        /// OpenDockableWindow and does not get the orange auto-link that Instance sets.
        /// </summary>
        public static SeldaBexMyPortfolioScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                _Instance = new SeldaBexMyPortfolioScreen();
            }
            
            return _Instance;
        }

        #endregion

        #endregion
        
        #region Constructors

        /// <summary>
        /// Private, so windows come only from Instance and InternalInstance. The step order
        /// matters. InitDesigner creates the grid and toolbar used by every later step. InitGrid
        /// adds the columns that UpdateVisibleColumns and GridLayoutInfo then read.
        /// BuildContextMenuSymbol creates columnsSummaryItem before anything reads its check state.
        /// The toolbar items must exist before FillMarkets and FillPortfolios fill their menus.
        /// </summary>
        private SeldaBexMyPortfolioScreen()
        {
            //Showed by OpenDockableWindow
            
            InitializeComponent();

            // Starts from the saved default properties for this screen type. SetProperties
            // replaces them when it is called with stored settings.
            _properties = (clsSeldaBexMyPortfolioProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsSeldaBexMyPortfolioProperties));
            
            //Init Designer
            InitDesigner();

            SetControlsDirection();
            
            //Init Flat ToolBar
            InitFlatToolbar();
            // Hands the toolbar to the base class through its Toolbar property.
            Toolbar = autoHideToolbar;

            //Init iGrid
            InitGrid();

            //Update Visible Columns
            UpdateVisibleColumns();

            //Init Layout Info
            _gridLayoutInfo = new GridLayoutInfo(CustomIGrid1);
            
            //Init the context menu for column
            BuildContextMenuColumn();

            //Init the context menu for symbol
            BuildContextMenuSymbol();

            //Fill Markets
            FillMarkets();
            
            //Fill Portfolios
            FillPortfolios();

            //Load Defaults
            LoadDefault(_properties);

            // When the defaults name no portfolio, the last portfolio the user picked is used
            // after InValidatePortfolioId has processed it. Portfolio_MBI_SelectedValueChanged
            // stores that value. The toolbar tag and the properties receive the same value.
            if (string.IsNullOrEmpty(_properties.PortfolioID))
            {
                string portfolioid = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.LastUsedPortfolio;
                portfolioid = SeldaBexService.Instance.InValidatePortfolioId(portfolioid);

                portfolioToolbarItem.Tag = portfolioid;
                _properties.PortfolioID = portfolioid;
            }

            //Register the subscriber to listen for the quote updates..
            QuotesTopicService.Instance.RegisterSubscriber(this);

            //Handle Events
            Load += frm_SeldaBex_MyPortfolio_Load;

            // Closing saves the current settings as defaults. Disposed unregisters from
            // QuotesTopicService, which balances the RegisterSubscriber call above so a closed
            // screen stops receiving quotes.
            FormClosing += SeldaBexMyPortfolioScreen_FormClosing;
            Disposed += frm_SeldaBex_MyPortfolio_Disposed;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the toolbar, loading panel and grid container, and wires every grid event this
        /// screen handles. CustomIGrid1 exists only once customGridContainer has been created, so
        /// BeginInit must come after those constructor calls. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout bracket the setup so the grid and the form apply it together.
        /// </summary>
        private void InitDesigner()
        {
            //Init the main components..
            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            autoHideToolbar = new CustomAutoHideToolbar();
            loadingPanel = new CustomLoadingPanel();
            customGridContainer = new CustomGridContainerControl();

            //Suspend..
            CustomIGrid1.BeginInit();
            SuspendLayout();

            //autoHideToolbar
            autoHideToolbar.Dock = DockStyle.Top;
            autoHideToolbar.Location = new Point(0, 0);
            autoHideToolbar.Name = "autoHideToolbar";
            autoHideToolbar.Padding = new Padding(5);
            autoHideToolbar.Size = new Size(866, 30);
            autoHideToolbar.TabIndex = 24;
            autoHideToolbar.TabStop = true;

            //loadingPanel
            loadingPanel.Location = new Point(0, 0);
            loadingPanel.Dock = DockStyle.Fill;

            //customGridContainer
            customGridContainer.Dock = DockStyle.Fill;
            // A click on a summary cell's settings opens the properties dialog on the summary tab
            // for that cell. Each visibility change keeps columnsSummaryItem's check in step.
            customGridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            customGridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;

            //CustomIGrid1
            CustomIGrid1.ColDividerDoubleClick += IGrid1_ColDividerDoubleClick;
            CustomIGrid1.ColWidthChanging += IGrid1_ColWidthChanging;
            CustomIGrid1.Resize += IGrid1_Resize;
            CustomIGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            CustomIGrid1.KeyUp += IGrid1_KeyUp;
            CustomIGrid1.MouseDown += IGrid1_MouseDown;
            CustomIGrid1.CustomDrawCellForeground += IGrid_DrawCellForeground;

            CustomIGrid1.AfterContentsSorted += IGrid1_AfterContentsSorted;
            CustomIGrid1.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            CustomIGrid1.CustomSort += IGrid1_CustomSort;
            CustomIGrid1.CellMouseDown += IGrid1_CellMouseDown;
            CustomIGrid1.CellMouseLeave += IGrid1_CellMouseLeave;
            CustomIGrid1.CellMouseEnter += IGrid1_CellMouseEnter;
            CustomIGrid1.ColHdrClick += IGrid1_ColHdrClick;
            CustomIGrid1.BorderStyle = iGBorderStyle.None;
            CustomIGrid1.Dock = DockStyle.Fill;
            CustomIGrid1.Header.Height = 25;
            CustomIGrid1.HorizontalGridlinesColor = SystemColors.ControlDark;
            CustomIGrid1.HotTracking = false;
            // Column resizing is allowed. Any user width change raises ColWidthChanging, which
            // turns auto-fill off.
            CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.ColumnResizing | iGLayoutFlags.ColumnMoving | iGLayoutFlags.ColumnMouseWheel | iGLayoutFlags.CellMouseWheel;
            CustomIGrid1.Location = new Point(0, 30);
            CustomIGrid1.Name = "CustomIGrid1";
            CustomIGrid1.PageCapacity = 300;
            CustomIGrid1.SelCellsForeColor = Color.Empty;
            CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
            // Several rows may be selected. The symbol context menu then reduces itself to the
            // export entries.
            CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            CustomIGrid1.ShowHorizontalGridlines = true;
            CustomIGrid1.ShowVerticalGridlines = true;
            CustomIGrid1.SingleClickEdit = true;
            CustomIGrid1.Size = new Size(866, 426);
            CustomIGrid1.TabIndex = 23;
            CustomIGrid1.VerticalGridlinesColor = SystemColors.ControlDark;

            //this
            Controls.Add(customGridContainer);
            Controls.Add(autoHideToolbar);
            Controls.Add(loadingPanel);

            //resume..
            CustomIGrid1.EndInit();
            ResumeLayout(false);
        }
        
        /// <summary>
        /// Only Arabic mode changes the form; otherwise the default direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Adds every column the screen can show; UpdateVisibleColumns later hides those the
        /// properties do not list. The keys set here are the names used everywhere else: row cells,
        /// sorting, colors, the summary and the quote fields in QuoteRealTimeColumns.
        /// </summary>
        private void InitGrid()
        {
            //iGrid1
            CustomIGrid1.RowHeader.Visible = false;

            // IndicatorsAlert holds the per-row button instead of text. It is custom drawn, has no
            // sort type, cannot be moved, and is at least 80 pixels wide, which is the width
            // DoResize reserves for it.
            iGCol col_IndicatorsAlert = CustomIGrid1.AddDefaultColumn("IndicatorsAlert", "", 80, false, true);
            col_IndicatorsAlert.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col_IndicatorsAlert.MinWidth = 80;
            col_IndicatorsAlert.SortType = iGSortType.None;
            col_IndicatorsAlert.AllowMoving = false;

            // Shows the market short name of each position, which PublishBulkRealTimeData fills
            // in. It is centered in both cell and header.
            iGCol col_IsTradable = CustomIGrid1.AddDefaultColumn("IsTradable", TcTextTranslation.ArabizingFormText("", 309), 80, false, true);
            col_IsTradable.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            col_IsTradable.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;

            CustomIGrid1.AddColumnWithIcons("Symbol", TcTextTranslation.ArabizingFormText("My Portfolio", 3), 80, true, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.CompanyAbrv, 1) });

            iGCol col_Description = CustomIGrid1.AddColumnWithIcons("Description", TcTextTranslation.ArabizingFormText("Symbol", 14), 180, false, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.CompanyAbrv, 2) });
            col_Description.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            col_Description.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;

            // HandleQuoteMessage parses OpenQty and COST back from their display text to compute
            // market value and profit. Changing how these cells are formatted therefore changes
            // those calculations.
            CustomIGrid1.AddDefaultColumn("OpenQty", TcTextTranslation.ArabizingFormText("My Portfolio", 4), 80, true);
            CustomIGrid1.AddDefaultColumn("AvailableQty", TcTextTranslation.ArabizingFormText("My Portfolio", 5), 80, true);
            CustomIGrid1.AddDefaultColumn("AVGPRICE", TcTextTranslation.ArabizingFormText("My Portfolio", 6), 80, true);
            CustomIGrid1.AddDefaultColumn("COST", TcTextTranslation.ArabizingFormText("My Portfolio", 8), 80, true);
            CustomIGrid1.AddDefaultColumn("Price", TcTextTranslation.ArabizingFormText("My Portfolio", 7), 80, true);
            CustomIGrid1.AddDefaultColumn("MarketValue", TcTextTranslation.ArabizingFormText("My Portfolio", 9), 80, true);
            CustomIGrid1.AddDefaultColumn("UnrealizedPL", TcTextTranslation.ArabizingFormText("My Portfolio", 10), 80, true);
            // Action receives the unrealized profit as a percent of cost, not a command.
            // CellDynamicFormatting colors it by sign.
            CustomIGrid1.AddDefaultColumn("Action", TcTextTranslation.ArabizingFormText("My Portfolio", 15), 95, true);

            // Gridline and selection settings come from the shared application grid colors. They
            // override the fixed values set in InitDesigner.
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
        /// Opens the properties dialog on the summary settings tab, positioned at the clicked
        /// summary row and column.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenPropertiesScreen("ColumnsSummarySettings", rowIndex, colKey);
        }
        
        /// <summary>
        /// The container raises this on each toggle, so flipping the check keeps it matching the
        /// visible summary. GetProperties saves this check as ShowColumnsSummary.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            columnsSummaryItem.Checked = !columnsSummaryItem.Checked;
        }

        /// <summary>
        /// Builds the toolbar in this order: portfolio picker, separator, account balance,
        /// separator, market picker, separator, refresh. Items follow the Arabic right-to-left
        /// setting. The portfolio separator is kept in a field because FillPortfolios hides it
        /// together with the picker.
        /// </summary>
        private void InitFlatToolbar()
        {
            autoHideToolbar.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

            //Portfolio
            portfolioToolbarItem = new FlatAutoHideToolbarItem();
            // Portfolio and market labels start empty. RefreshPositions sets them to the current
            // names.
            portfolioToolbarItem.ItemText = "";
            portfolioToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            portfolioToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            portfolioToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            // The portfolio popup is rebuilt just before it opens, so it lists the service's
            // current portfolios. The market popup below does the same.
            portfolioToolbarItem.ItemBeforePopUpShow = AutoHideToolBarPortfolio_BeforeShow;
            if (GlobalFlags.IsArabic)
                portfolioToolbarItem.RightToLeft = RightToLeft.Yes;
            autoHideToolbar.Controls.Add(portfolioToolbarItem);

            //Seperator
            portfolioSeparator = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(portfolioSeparator);

            //Account Balance
            accountBalanceToolbarItem = new FlatAutoHideToolbarItem();
            accountBalanceToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("My Portfolio", 14);
            accountBalanceToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            accountBalanceToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            accountBalanceToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.SeldaBex_MyPortfolio_AccountBalance;
            accountBalanceToolbarItem.Click += AccountBalanceClicked;
            accountBalanceToolbarItem.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            autoHideToolbar.Controls.Add(accountBalanceToolbarItem);

            autoHideToolbar.Controls.Add(new FlatAutoHideToolbarSeprator());

            //Markets
            marketToolbarItem = new FlatAutoHideToolbarItem();
            marketToolbarItem.ItemText = "";
            marketToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            marketToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            marketToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            marketToolbarItem.ItemBeforePopUpShow = MBI_MarketWatch_BeforeShow;
            marketToolbarItem.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            autoHideToolbar.Controls.Add(marketToolbarItem);

            //Seperator
            autoHideToolbar.Controls.Add(new FlatAutoHideToolbarSeprator());
            
            refreshToolbarItem = new FlatAutoHideToolbarItem();
            refreshToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("My Portfolio", 2);
            refreshToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            refreshToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            refreshToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            refreshToolbarItem.Click += RefreshClicked;
            refreshToolbarItem.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            autoHideToolbar.Controls.Add(refreshToolbarItem);
        }

        /// <summary>
        /// When offline, an error message box is shown and nothing else happens. With no portfolio
        /// selected the click does nothing. Otherwise the account balance dialog opens modally for
        /// the current portfolio.
        /// </summary>
        private void AccountBalanceClicked(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxParams parameter = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connection has been lost!", 0), "", TcTextTranslation.ArabizingFormText("Buying power", 16));
                MessageBoxService.ShowMessageBox(parameter, this);
                return;
            }

            if (string.IsNullOrEmpty(_properties.PortfolioID))
                return;

            new SeldaBexAccountBalanceDialog(_properties.PortfolioID).ShowDialog(this);
        }

        private void AutoHideToolBarPortfolio_BeforeShow(object sender, EventArgs e)
        {
            FillPortfolios();
        }

        private void MBI_MarketWatch_BeforeShow(object sender, EventArgs e)
        {
            FillMarkets();
        }

        /// <summary>
        /// Clears the grid, updates both toolbar labels, and asks SeldaBexService to reload
        /// portfolios on another thread. Refresh_CallBack rebuilds the rows when the reply arrives.
        /// If an exception occurs first, it is logged and the loading panel is hidden.
        /// </summary>
        private void RefreshClicked(object sender, EventArgs e)
        {
            try
            {
                CustomIGrid1.Rows.Clear();
                GridButtons.Clear();

                //===================================                
                portfolioToolbarItem.ItemText = SeldaBexService.Instance.Portfolios.GetProtfiolioName(_properties.PortfolioID);
                portfolioToolbarItem.Tag = _properties.PortfolioID;
                //===================================

                if (_properties.SelectedMarket == "#All")
                {
                    marketToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("All", 46);
                }
                else
                {
                    marketToolbarItem.ItemText = MarketsInfoService.Instance.GetMarketName(_properties.SelectedMarket);
                }

                SeldaBexService.Instance.RefreshSeldaBexPortfoliosOnNewThread(false, Refresh_CallBack);
                // Refresh_CallBack hides the panel again in its finally block.
                loadingPanel.ShowLoadingImage();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                loadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Rows are rebuilt only when ValidateResponse accepts the response; the true argument is
        /// passed through to it. The loading panel is hidden in every case, including exceptions,
        /// so the screen does not stay covered.
        /// </summary>
        private void Refresh_CallBack(SeldaBexResponse response)
        {
            try
            {
                if (SeldaBexService.Instance.ValidateResponse(response, true))
                {
                    RefreshPositions();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                loadingPanel.HideLoadingImage();
            }
        }
        
        /// <summary>
        /// The clicked item's Tag is either "#All" or a market abbreviation, as set by FillMarkets.
        /// The filter is kept only in _properties, and PublishBulkRealTimeData applies it when it
        /// rebuilds the rows.
        /// </summary>
        private void Market_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string itemTag = (string)(((FlatToolbarSubItem)sender).Tag);

            marketToolbarItem.ItemText = ((FlatToolbarSubItem)sender).ItemText;

            //===================================            
            _properties.SelectedMarket = itemTag;
            //===================================

            PublishBulkRealTimeData();
        }

        /// <summary>
        /// Copies the column, layout and summary parts of properties into _properties and applies
        /// them to the grid. The constructor, SetProperties and OpenPropertiesScreen pass
        /// _properties itself, so the copies change nothing there while the grid updates still run.
        /// An empty CustomGridLayout leaves the current layout in place.
        /// </summary>
        public void LoadDefault(clsSeldaBexMyPortfolioProperties properties)
        {
            _properties.VisibleColumns = properties.VisibleColumns;
            _properties.ColumnsSettings.Defaults = properties.ColumnsSettings.Defaults;

            if (!string.IsNullOrEmpty(properties.CustomGridLayout))
                _gridLayoutInfo.Layout = properties.CustomGridLayout;

            // Runs after the layout string is applied, so the VisibleColumns list decides which
            // columns show and in what order.
            UpdateVisibleColumns();
            
            _properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            // The summary control receives the same settings object that was just stored.
            customGridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Hides every column except IndicatorsAlert, then shows the listed ones with order index
        /// plus one. Example: ["Symbol","Price"] shows Symbol at order 1 and Price at order 2. A
        /// key the grid lacks is skipped but still uses up its index, so ["Symbol","X","Price"]
        /// puts Price at order 3. An empty list leaves only IndicatorsAlert visible.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            //First: Make all Columns Visible=False
            //Sec: Make the VisibleColumns Visible.
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Key != "IndicatorsAlert")
                {
                    col.Visible = false;
                }
            }

            for (int x = 0; x <= _properties.VisibleColumns.Length - 1; x++)
            {
                string colkey = _properties.VisibleColumns[x];

                if (CustomIGrid1.Cols.KeyExists(colkey))
                {
                    CustomIGrid1.Cols[colkey].Visible = true;
                    CustomIGrid1.Cols[colkey].Move(x + 1);
                    CustomIGrid1.Cols[colkey].Order = x + 1;
                }
            }
        }
        
        /// <summary>
        /// Copies the window's current state into _properties and returns that same object, not a
        /// copy, so callers that change the result change this screen's settings. VisibleColumns is
        /// read back from the grid in display order. The summary flag comes from the menu check.
        /// </summary>
        private clsSeldaBexMyPortfolioProperties GetProperties()
        {
            _properties.WindowGUID = WindowGUID;
            _properties.Title = CustomTitle;
            GetTabProperties(_properties);
            _properties.CustomGridLayout = _gridLayoutInfo.Layout;
            _properties.AutoLink = AutoLink;
            
            _properties.VisibleColumns = GetPropertiesVisibleColumns();
            
            _properties.ShowColumnsSummary = columnsSummaryItem.Checked;
            columnsSummaryItem.Checked = _properties.ShowColumnsSummary;
            _properties.ColumnsSummaryProperties = customGridContainer.ColumnsSummary.Properties;

            return _properties;
        }

        /// <summary>
        /// Replaces the settings object, reapplies title, tab settings, layout, auto-link, columns
        /// and summary, and then rebuilds the rows. An IGridLayout value is applied directly to the
        /// grid layout object once and then emptied, so later saves carry only CustomGridLayout.
        /// </summary>
        private void SetProperties(clsSeldaBexMyPortfolioProperties properties)
        {
            _properties = properties;

            CustomTitle = _properties.Title;
            SetTabProperties(_properties);

            if (!string.IsNullOrEmpty(_properties.IGridLayout))
            {
                CustomIGrid1.LayoutObject.Text = _properties.IGridLayout;
                _properties.IGridLayout = string.Empty;
            }
            else
            {
                _gridLayoutInfo.Layout = _properties.CustomGridLayout;
            }

            AutoLink = _properties.AutoLink;

            LoadDefault(_properties);

            // Rebuilds the rows for the restored portfolio and market filter.
            RefreshPositions();
            
            // ChangeColumnsSummaryVisibility toggles the summary. It is called only when the
            // summary's shown state (the menu item's check) differs from the saved one.
            if (_properties.ShowColumnsSummary != columnsSummaryItem.Checked)
            {
                customGridContainer.ChangeColumnsSummaryVisibility();
            }
        }

        /// <summary>
        /// Linear search of _positions using the grid row key format "Symbol.MarketAbrv". It
        /// returns null for an empty key, before positions are loaded, or when nothing matches.
        /// Example: a position with Symbol "ABC" and MarketAbrv "XY" matches only "ABC.XY".
        /// </summary>
        private cls_SeldaBexPositionInfo GetPositionInfo(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
                return null;

            if (_positions == null)
            {
                return null;
            }

            foreach (cls_SeldaBexPositionInfo position in _positions)
            {
                if ($"{position.Symbol}.{position.MarketAbrv}" == symbol)
                {
                    return position;
                }
            }

            return null;
        }

        /// <summary>
        /// Entry point for outside notices that a portfolio changed. It refreshes the portfolio
        /// menu and falls back to the first menu entry when no portfolio is set. It then normalizes
        /// the ID and rebuilds the rows only when the notice is for the portfolio shown here.
        /// Example: a screen showing "P1" and called with "P2" leaves its grid untouched.
        /// </summary>
        public void RefreshPositions(string portfolioId)
        {
            FillPortfolios();

            if (string.IsNullOrEmpty(_properties.PortfolioID) && portfolioToolbarItem.MenuItems.Count > 0)
            {
                // The menu item tags hold portfolio IDs, so the first one becomes the current
                // portfolio, both on the toolbar and in the properties.
                portfolioToolbarItem.Tag = Common.ConversionUtils.ToString(portfolioToolbarItem.MenuItems[0].Tag);
                _properties.PortfolioID = Common.ConversionUtils.ToString(portfolioToolbarItem.MenuItems[0].Tag);
            }

            // Normalized even when nothing changed above, so the ID compared next is the processed
            // one.
            _properties.PortfolioID = SeldaBexService.Instance.InValidatePortfolioId(_properties.PortfolioID);

            if (_properties.PortfolioID != portfolioId)
            {
                return;
            }

            RefreshPositions();
        }
        
        /// <summary>
        /// Full rebuild. It normalizes the portfolio ID, updates both toolbar labels, repopulates
        /// the rows for the current portfolio and market, and reapplies the summary settings to the
        /// container.
        /// </summary>
        private void RefreshPositions()
        {
            CustomIGrid1.Rows.Clear();
            GridButtons.Clear();

            _properties.PortfolioID = SeldaBexService.Instance.InValidatePortfolioId(_properties.PortfolioID);

            //===================================                
            portfolioToolbarItem.ItemText = SeldaBexService.Instance.Portfolios.GetProtfiolioName(_properties.PortfolioID);
            portfolioToolbarItem.Tag = _properties.PortfolioID;
            //===================================

            if (_properties.SelectedMarket == "#All")
            {
                marketToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("All", 46);
            }
            else
            {
                marketToolbarItem.ItemText = MarketsInfoService.Instance.GetMarketName(_properties.SelectedMarket);
            }

            PublishBulkRealTimeData();

            customGridContainer.ColumnsSummary.Properties = _properties.ColumnsSummaryProperties;
        }
        
        /// <summary>
        /// Rebuilds the portfolio menu from the service list, with one item per portfolio tagged
        /// with its ID. An open popup is closed first so its items are not replaced while it is
        /// showing.
        /// </summary>
        private void FillPortfolios()
        {
            portfolioToolbarItem.HidePopupMenu();
            portfolioToolbarItem.MenuItems.Clear();

            foreach (cls_SeldaBexPortfolioInfo ptflInfo in SeldaBexService.Instance.Portfolios.ListPortfolios)
            {
                FlatToolbarSubItem itemMI = new FlatToolbarSubItem
                {
                    RightToLeft = portfolioToolbarItem.RightToLeft,
                    ItemText = SeldaBexService.Instance.GetPortfolioName(ptflInfo.PortfolioID),
                    Tag = ptflInfo.PortfolioID,
                    TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                    TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                    ItemImage = null
                };
                // Every item shares one handler, which reads the portfolio ID from the item's Tag.
                itemMI.Click += Portfolio_MBI_SelectedValueChanged;

                portfolioToolbarItem.MenuItems.Add(itemMI);
            }

            // With fewer than two portfolios there is nothing to choose, so the picker and its
            // separator are hidden. Example: with no portfolio or one portfolio both are hidden;
            // with two or more both are shown.
            if (SeldaBexService.Instance.Portfolios.ListPortfolios.Count < 2)
            {
                portfolioToolbarItem.Visible = false;
                portfolioSeparator.Visible = false;
            }
            else
            {
                portfolioToolbarItem.Visible = true;
                portfolioSeparator.Visible = true;
            }
        }

        /// <summary>
        /// Empty tags are ignored. The chosen ID is stored in _properties and shown on the toolbar.
        /// It is also saved as LastUsedPortfolio, which the constructor reads for new windows that
        /// have no portfolio of their own. The rows are then rebuilt.
        /// </summary>
        private void Portfolio_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string selectedPortfolioID = Common.ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);

            if (!string.IsNullOrEmpty(selectedPortfolioID))
            {
                _properties.PortfolioID = selectedPortfolioID;

                portfolioToolbarItem.ItemText = SeldaBexService.Instance.Portfolios.GetProtfiolioName(_properties.PortfolioID);
                portfolioToolbarItem.Tag = _properties.PortfolioID;

                ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.LastUsedPortfolio = selectedPortfolioID;

                PublishBulkRealTimeData();
            }
        }

        /// <summary>
        /// Rebuilds the market menu: an "All" item tagged "#All", a separator, then one item per
        /// entry in SeldaBexService.AvailableMarkets tagged with its abbreviation. Every item
        /// shares Market_MBI_SelectedValueChanged, which reads the tag.
        /// </summary>
        private void FillMarkets()
        {
            marketToolbarItem.MenuItems.Clear();

            FlatToolbarSubItem itemMI_All = new FlatToolbarSubItem();
            itemMI_All.RightToLeft = marketToolbarItem.RightToLeft;
            itemMI_All.ItemText = TcTextTranslation.ArabizingFormText("All", 46);
            itemMI_All.Tag = "#All";
            itemMI_All.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            itemMI_All.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            itemMI_All.ItemImage = null;
            itemMI_All.Click += Market_MBI_SelectedValueChanged;
            marketToolbarItem.MenuItems.Add(itemMI_All);

            marketToolbarItem.AddSeparator();

            foreach (string marketAbrv in SeldaBexService.AvailableMarkets)
            {
                FlatToolbarSubItem itemMI = new FlatToolbarSubItem();
                itemMI.RightToLeft = marketToolbarItem.RightToLeft;                
                itemMI.ItemText = MarketsInfoService.Instance.GetMarketName(marketAbrv);
                itemMI.Tag = marketAbrv;
                itemMI.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                itemMI.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                itemMI.ItemImage = null;
                itemMI.Click += Market_MBI_SelectedValueChanged;
                marketToolbarItem.MenuItems.Add(itemMI);
            }
        }

        /// <summary>
        /// With auto-fill on, spreads the width over the visible columns. It subtracts the vertical
        /// scrollbar and the IndicatorsAlert minimum, gives Description two shares and other
        /// columns one, and adds the rounding remainder to IndicatorsAlert. Example: width 850,
        /// scrollbar 17 and alert 80 leave 753. Ten visible columns including Description make 11
        /// shares of floor(753/11)=68 with 5 left over, so Description gets 136 and IndicatorsAlert
        /// 85.
        /// </summary>
        private void DoResize()
        {
            if (_properties == null)
                return;

            //auto fit resize
            if (_properties.ColumnsAutoFill)
            {
                if (CustomIGrid1.Cols.Count < 1)
                {
                    return;
                }

                // base.Width is the form's width, not the grid's, so the fill is computed for the
                // whole window.
                int w = base.Width;

                if (CustomIGrid1.VScrollBar.Visible)
                {
                    w -= CustomIGrid1.VScrollBar.Width;
                }

                //Keep the Indicators Alert column at its minimum width
                int alertMinWidth = CustomIGrid1.Cols["IndicatorsAlert"].MinWidth;
                // The alert column's share is taken off first, so the shares below divide only the
                // remaining width.
                w -= alertMinWidth;

                float numCols = 0;

                foreach (iGCol col in CustomIGrid1.Cols)
                {
                    if (col.Key != "IndicatorsAlert" && col.Visible)
                    {
                        numCols += 1;
                    }
                }

                // Description is counted a second time here, and the loop below gives it two
                // shares.
                if (CustomIGrid1.Cols["Description"].Visible)
                    numCols += 1; //Description takes a double share

                int eachCol_width = (int)Math.Floor((w / numCols));

                // Flooring leaves up to one share's worth of pixels over. That remainder is never
                // negative and goes to IndicatorsAlert, so the columns together fill the width
                // exactly.
                int remainingWidth = w - (int)((eachCol_width * numCols));

                if (remainingWidth < 0)
                    remainingWidth = 0;

                // Every column gets a width here, hidden ones included; only the visible ones were
                // counted as shares.
                for (int x = 0; x <= CustomIGrid1.Cols.Count - 1; x++)
                {
                    if (CustomIGrid1.Cols[x].Key == "Description")
                    {
                        CustomIGrid1.Cols[x].Width = eachCol_width * 2;
                    }
                    else if (CustomIGrid1.Cols[x].Key == "IndicatorsAlert")
                    {
                        CustomIGrid1.Cols[x].Width = alertMinWidth + remainingWidth;
                    }
                    else
                    {
                        CustomIGrid1.Cols[x].Width = eachCol_width;
                    }

                }
            }
        }

        #region On Quote Received
        
        /// <summary>
        /// Rebuilds every row from the service's positions for the current portfolio. A position is
        /// skipped when its row key has no company name, when a specific market is selected and the
        /// position's market differs, or when its symbol has no company info. Static cells are
        /// filled now. Price, MarketValue, UnrealizedPL and Action start as a single space until
        /// the first last-trade quote.
        /// </summary>
        private void PublishBulkRealTimeData()
        {
            CustomIGrid1.Rows.Clear();
            GridButtons.Clear();

            _positions = SeldaBexService.Instance.Portfolios.GetPositions(_properties.PortfolioID);
            if (_positions == null)
            {
                return;
            }

            foreach (cls_SeldaBexPositionInfo position in _positions)
            {
                // The row key "Symbol.MarketAbrv" is also the quote symbol reported by
                // QuoteSymbols and the prefix of the button key.
                string _IGROW_KEY = $"{position.Symbol}.{position.MarketAbrv}";

                if (string.IsNullOrEmpty(MarketsInfoService.Instance.GetCompanyName(_IGROW_KEY)))
                {
                    continue;
                }

                // The market comparison ignores case, so "#all" or a differently cased
                // abbreviation still matches.
                if (!string.Equals(_properties.SelectedMarket, "#All", StringComparison.InvariantCultureIgnoreCase)&&
                    !string.Equals(_properties.SelectedMarket, position.MarketAbrv, StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                // Company info is looked up by the bare symbol here, while the name check above
                // used the full row key.
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);
                if (companyInfo == null)
                {
                    continue;
                }

                iGRow igRow = CustomIGrid1.Rows.Add();
                igRow.Key = _IGROW_KEY;
                // The position object is kept in the row Tag, where the Sell context item reads it
                // back.
                igRow.Tag = position;
                igRow.Cells["IsTradable"].Value = MarketsInfoService.Instance.GetMarketShortName(position.MarketAbrv);
                igRow.Cells["Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.CompanyAbrv);
                igRow.Cells["Description"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name, GridIconType.CompanyAbrv);
                // Quantities use the N0 format, and costs are formatted for the symbol's market.
                // HandleQuoteMessage parses both back from this text.
                igRow.Cells["OpenQty"].Value = Common.ConversionUtils.ToString(position.Quantity, "N0");
                igRow.Cells["AvailableQty"].Value = Common.ConversionUtils.ToString(position.AvailableQuantity, "N0");
                igRow.Cells["AVGPRICE"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(position.Symbol, position.AverageCost, "N8");
                igRow.Cells["Price"].Value = @" ";
                igRow.Cells["COST"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(position.Symbol, position.TotalCost, "N8");
                igRow.Cells["MarketValue"].Value = @" ";
                igRow.Cells["UnrealizedPL"].Value = @" ";
                igRow.Cells["Action"].Value = @" ";

                // The button cell carries the row key in AuxValue, which IGrid1_CellMouseDown
                // reads to find the position. GridButtons.Add throws ArgumentException if two
                // positions produce the same row key.
                iGCell cellButton = igRow.Cells["IndicatorsAlert"];
                cellButton.AuxValue = _IGROW_KEY;

                CustomGridButton gridButton = new CustomGridButton(igRow.Key);
                GridButtons.Add(cellButton.RowKey + "_" + cellButton.ColKey, gridButton);
                gridButton.DrawBorder = false;
            }
            
            // Sent after the rows exist, because QuoteSymbols builds its symbol set from the row
            // keys.
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// Only last-trade updates change cells. Market value is last price times open quantity,
        /// unrealized profit is market value minus cost, and Action is that profit as a percent of
        /// cost. Example: last 12.5, quantity 1000 and cost 10000 give 12500, 2500 and 25. Quantity
        /// and cost are parsed back from the row's text cells.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_quoteLock)
            {
                // The quote's symbol is used directly as the row key, matching the keys that
                // QuoteSymbols reported.
                string _IGROW_KEY = update.CompanyInfo.Symbol;

                if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_LAST_TRADE))
                {
                    double _Last_Price = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue;
                    double _Open_Qty = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(CustomIGrid1.Rows[_IGROW_KEY].Cells["OpenQty"].Value));
                    double _MarketValue_Value = _Last_Price * _Open_Qty;
                    double _Cost_Value = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(CustomIGrid1.Rows[_IGROW_KEY].Cells["COST"].Value));
                    // The previous price is read before the Price cell is overwritten below. If
                    // the read came after the overwrite, the new price would be compared with
                    // itself and every trade would count as not up.
                    double _Previous_Price_Value = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(CustomIGrid1.Rows[_IGROW_KEY].Cells["Price"].Value));
                    string _Price_FormattedValue = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].FormattedValue;
                    double _Price_Value = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(_Price_FormattedValue);

                    CustomIGrid1.Rows[_IGROW_KEY].Cells["Price"].Value = _Price_FormattedValue;
                    // Market value and profit are formatted with the last-trade field's format for
                    // this row's symbol, so they show the same precision as the price.
                    CustomIGrid1.Rows[_IGROW_KEY].Cells["MarketValue"].Value = FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, Common.ConversionUtils.ToString(_MarketValue_Value), _IGROW_KEY);
                    CustomIGrid1.Rows[_IGROW_KEY].Cells["UnrealizedPL"].Value = FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, Common.ConversionUtils.ToString(_MarketValue_Value - _Cost_Value), _IGROW_KEY);
                    CustomIGrid1.Rows[_IGROW_KEY].Cells["Action"].Value = FormattingValuesUtilsForLive.Instance.FormatField("Action", Common.ConversionUtils.ToString((_MarketValue_Value - _Cost_Value) / _Cost_Value * 100d), _IGROW_KEY);

                    // Equal prices count as down; only a strictly higher price is an up trade.
                    bool isUpTrade = _Price_Value > _Previous_Price_Value;

                    //isUpTrade update the Highlight
                    UpdatePriceHighlightColor(_IGROW_KEY, "Price", isUpTrade);
                }
            }
        }
        #endregion

        //====================================================
        // Price_HighlightColor()
        //====================================================
        private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
        {
            //Check if The Highlight Feature is Enabled
            //If the Highlight Feature is not Enabled then exit
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
                return;

            //Check If the Column exists
            //If the Column does not exist then exit
            if (!CustomIGrid1.Cols.KeyExists(colKey))
                return;

            // The up colors are the default, and a trade that is not up switches both colors to
            // the down pair.
            Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
            if (!isUpTrade)
            {
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            // The cell gets its colors and the HIGHLIGHT_COLOR marker now. HighlightService later
            // calls OnFinishFadeCell, which swaps the marker so CellDynamicFormatting colors the
            // cell again. The grid's hash code identifies this grid to the service.
            OnFadeCell(rowKey, colKey, backColor, foreColor);
            HighlightService.GetInstance.Highlight(CustomIGrid1.GetHashCode().ToString(), rowKey, colKey, OnFinishFadeCell);
        }


        //===============================================================
        //Custom Cell Button
        private void IGrid1_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            // A click on a row's button turns that position into a new order and opens the
            // buy/sell screen for the current portfolio. Each guard below stops quietly: wrong
            // column, no row, empty AuxValue, no registered button, no matching position, or no
            // order from CreateNewOrderFromPosition.
            iGCell cellButton = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cellButton.ColKey != "IndicatorsAlert")
                return;

            // Cells outside the row range are excluded from all button handling: mouse down, hover and drawing.
            if (cellButton.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            string positionSymbol = Common.ConversionUtils.ToString(cellButton.AuxValue);

            if (string.IsNullOrEmpty(positionSymbol))
                return;

            // The key has the same format used when PublishBulkRealTimeData registered the button.
            if (!GridButtons.ContainsKey(cellButton.RowKey + "_" + cellButton.ColKey))
                return;

            cls_SeldaBexPositionInfo position_Info = GetPositionInfo(positionSymbol);

            if (position_Info == null)
                return;

            cls_SeldaBexOrderInfo order_Info = SeldaBexService.Instance.CreateNewOrderFromPosition(position_Info);

            if (order_Info == null)
                return;

            SeldaBexService.Instance.OpenBuySellScreen(this, _properties.PortfolioID, order_Info, null);
        }

        /// <summary>
        /// Leaving a button cell clears hover on every button and repaints, so no button stays
        /// highlighted.
        /// </summary>
        private void IGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell cellButton = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cellButton.ColKey != "IndicatorsAlert")
                return;

            if (cellButton.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            foreach (CustomGridButton gridButton in GridButtons.Values)
            {
                gridButton.IsMouseHover = false;
            }

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Every button receives the hovered row key through SetMouseHover, then the grid repaints
        /// to show the change.
        /// </summary>
        private void IGrid1_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell cellButton = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cellButton.ColKey != "IndicatorsAlert")
                return;

            if (cellButton.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            foreach (CustomGridButton gridButton in GridButtons.Values)
            {
                gridButton.SetMouseHover(cellButton.RowKey);
            }

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Draws the row's button on each paint. The bounds come from the paint event, so the
        /// button's ClientRectangle follows column moves and resizes. The colors come from the
        /// current theme, and the border is turned on here, although it was off when the button was
        /// created.
        /// </summary>
        private void IGrid_DrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            iGCell cellButton = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cellButton.ColKey != "IndicatorsAlert")
                return;

            if (cellButton.RowIndex >= CustomIGrid1.Rows.Count)
                return;

            if (!GridButtons.ContainsKey(cellButton.RowKey + "_" + cellButton.ColKey))
                return;

            CustomGridButton gridButton = GridButtons[cellButton.RowKey + "_" + cellButton.ColKey];
            // Other handlers use this rectangle, so the button's position is only current after a
            // paint.
            gridButton.ClientRectangle = e.Bounds;
            gridButton.Text = TcTextTranslation.ArabizingFormText("My Portfolio", 11);

            gridButton.BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_MyPortfolio_Options_BackColor;
            gridButton.BackColorOnMouseHover = ObtaRia.Main.CurrentTheme.SeldaBex_MyPortfolio_Options_MouseOver_BackColor;
            gridButton.ForeColor = ObtaRia.Main.CurrentTheme.SeldaBex_MyPortfolio_Options_MouseOver_ForeColor;
            gridButton.ForeColorOnMouseHover = ObtaRia.Main.CurrentTheme.SeldaBex_MyPortfolio_Options_MouseOver_ForeColor;
            gridButton.BorderColor = ObtaRia.Main.CurrentTheme.SeldaBex_MyPortfolio_Options_BackColor;
            gridButton.BorderColorOnMouseHover = ObtaRia.Main.CurrentTheme.SeldaBex_MyPortfolio_Options_MouseOver_BackColor;
            gridButton.DrawBorder = true;
            gridButton.DrawMe(e.Graphics);
        }

        /// <summary>
        /// After any sort the view scrolls back to the first row.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            if (CustomIGrid1.Rows.Count > 0)
                CustomIGrid1.Rows[0].EnsureVisible();
        }

        /// <summary>
        /// Only the first sort key is checked, so a descending secondary sort column does not arm
        /// the reset.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            //If the Coulmn has Been Sorted Descending 
            //changing the flag to rest the sorting until sorted Ascending
            if (CustomIGrid1.SortObject.Count > 0 && (CustomIGrid1.SortObject[0].ColIndex == e.ColIndex) && CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
                //Within IGrid1_BeforeContentsSorted()
                _resetSorting = true;
        }

        /// <summary>
        /// When armed, this clears the sort and rebuilds the rows, so they return to the order in
        /// which the service listed the positions. The flag is cleared first so only one sort
        /// becomes a reset.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (_resetSorting)
            {
                _resetSorting = false;
                CustomIGrid1.SortObject.Clear();
                CustomIGrid1.Rows.Clear();
                GridButtons.Clear();

                PublishBulkRealTimeData();
            }
        }

        private void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            //Because iGrid sorts blanks after any real data
            //it is overriding the normal sort results so we need a custom sort
            string colKey = CustomIGrid1.Cols[e.ColIndex].Key;

            //Determin the sort Type
            iGSortObject sortObj = CustomIGrid1.SortObject;

            // Every column except Symbol, Description and IsTradable sorts as a number.
            ColumnValueType sortType = ColumnValueType.NumberValue;

            if (colKey == "Symbol" ||
                colKey == "Description" ||
                colKey == "IsTradable")
            {
                sortType = ColumnValueType.StringValue;
            }

            switch (sortType)
            {
                case ColumnValueType.NumberValue:
                    {
                        //Get the Data in a string format
                        string strVal1 = Common.ConversionUtils.ToString(e.Value1);
                        string strVal2 = Common.ConversionUtils.ToString(e.Value2);

                        // Percent suffixes are removed so that a value such as "25 %" compares as
                        // 25.
                        strVal1 = strVal1.Replace(" %", "");
                        strVal2 = strVal2.Replace(" %", "");

                        //Convert to a number
                        double dateVal1 = 0;
                        double dateVal2 = 0;

                        // Text that is not numeric becomes double.MaxValue when ascending and
                        // double.MinValue when descending. Example ascending: "5" against a blank
                        // placeholder compares 5 with MaxValue and gives -1.
                        if (sortObj[sortObj.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            dateVal1 = Common.ConversionUtils.IsNumeric(strVal1) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(strVal1) : double.MaxValue;
                            dateVal2 = Common.ConversionUtils.IsNumeric(strVal2) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(strVal2) : double.MaxValue;
                        }
                        else
                        {
                            dateVal1 = Common.ConversionUtils.IsNumeric(strVal1) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(strVal1) : double.MinValue;
                            dateVal2 = Common.ConversionUtils.IsNumeric(strVal2) ? Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(strVal2) : double.MinValue;
                        }

                        e.Result = dateVal1.CompareTo(dateVal2);
                        break;
                    }
                case ColumnValueType.StringValue:
                    {
                        // Blank or null strings: when ascending, a blank Value1 gives 1 and a
                        // blank Value2 gives -1. When descending the signs flip, and two blanks
                        // compare equal. Values that are not blank use string.Compare, which is
                        // culture-sensitive.
                        if (sortObj[sortObj.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            if ((e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "") && (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == ""))
                            {
                                e.Result = 0;
                                return;
                            }
                            else if (e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "")
                            {
                                e.Result = 1;
                                return;
                            }
                            else if (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = -1;
                                return;
                            }
                            else
                            {
                                e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2));
                            }
                        }
                        else
                        {
                            if ((e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "") && (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == ""))
                            {
                                e.Result = 0;
                                return;
                            }
                            else if (e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "")
                            {
                                e.Result = -1;
                            }
                            else if (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = 1;
                            }
                            else
                            {
                                e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2));
                            }
                        }

                        break;
                    }
                // Dates that cannot be parsed map to MaxValue when ascending and to MinValue when
                // descending, the same rule the number branch uses.
                case ColumnValueType.DatetimeValue:
                    {
                        //Convert the data to dates for sorting
                        if (sortObj[sortObj.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            //Determin if the Date is invalid
                            DateTime dateVal1 = DateTime.MaxValue;
                            DateTime response = default(DateTime);
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value1), out response)) //If it is invalid the value will stay at the MaxValue
                            {
                                dateVal1 = response;
                            }

                            //Determin if the Date is invalid
                            DateTime dateVal2 = DateTime.MaxValue;
                            DateTime response2 = default(DateTime);
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value2), out response2)) //If it is invalid the value will stay at the MaxValue
                            {
                                dateVal2 = response2;
                            }

                            //Return results
                            e.Result = dateVal1.CompareTo(dateVal2);
                        }
                        else
                        {
                            //Determin if the Date is invalid
                            DateTime dateVal1 = DateTime.MinValue;
                            DateTime response3 = default(DateTime);
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value1), out response3)) //If it is invalid the value will stay at the MinValue
                            {
                                dateVal1 = response3;
                            }

                            //Determin if the Date is invalid
                            DateTime dateVal2 = DateTime.MinValue;
                            DateTime response4 = default(DateTime);
                            if (Common.ConversionUtils.TryParseDateTime(Common.ConversionUtils.ToString(e.Value2), out response4)) //If it is invalid the value will stay at the MinValue
                            {
                                dateVal2 = response4;
                            }

                            //Return results
                            e.Result = dateVal1.CompareTo(dateVal2);
                        }

                        break;
                    }
            }
        }

        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            //Use Arrow Keys with Row Selection
            //ChangedRow()
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                ChangedRow();
        }

        /// <summary>
        /// Clicks outside any cell and clicks with other buttons are ignored, and an empty grid
        /// does nothing. A left click where no row lies under the mouse focuses the last row before
        /// ChangedRow runs.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (CustomIGrid1.Rows.Count < 1)
                {
                    return;
                }

                if (CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y) == null)
                {
                    //This is on the below the last Row
                    CustomIGrid1.PerformAction(iGActions.FocusLastRow);
                }

                ChangedRow();
            }
        }

        /// <summary>
        /// Supplies colors for each cell as it is painted. Banding is counted from the bottom with
        /// remainingRows = total minus index. With 5 rows, rows 0, 2 and 4 get the odd colors and
        /// rows 1 and 3 the even ones. Cells marked HIGHLIGHT_COLOR are left alone so the fade
        /// colors from OnFadeCell stay visible.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            //Keep format for performance later
            iGCell gicell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (gicell.AuxValue != null && gicell.AuxValue is string &&
                Common.ConversionUtils.ToString(gicell.AuxValue) == "HIGHLIGHT_COLOR")
                return;

            int totalRows = CustomIGrid1.Rows.Count;
            int currentRow = e.RowIndex;
            int remainingRows = totalRows - currentRow;

            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            // Band colors are set first, so every later return still leaves the cell with a
            // defined color.
            e.BackColor = remainingRows % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

            // The button column gets only the band colors.
            if (gicell.ColKey == "IndicatorsAlert")
                return;

            //Check for the colors of the Localization
            clsMarketWatchColumnColor colorSettings = _properties.ColumnsSettings.ColumnDefaults(gicell.ColKey);
            if (colorSettings == null)
            {
                ColumnColor colColor = TickerChartLive.Services.Trading.SeldaBex.SeldaBexAvailableColumns.Instance.GetColumnInfo(gicell.ColKey).ThemeColor;

                switch (colColor)
                {
                    case ColumnColor.DefaultColor:
                        colorSettings = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        colorSettings = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        colorSettings = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        colorSettings = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }

            // A theme color outside the four cases handled above keeps the band colors already
            // set.
            if (colorSettings == null)
                return;

            //Even/Odd
            e.ForeColor = remainingRows % 2 != 0 ? colorSettings.Odd_ForeColor : colorSettings.Even_ForeColor;
            e.BackColor = remainingRows % 2 != 0 ? colorSettings.Odd_BackColor : colorSettings.Even_BackColor;

            // The profit columns change the font color by sign: positive gets the up color and
            // negative the down color. Zero keeps the column color.
            if (gicell.ColKey == "Action" ||
                gicell.ColKey == "UnrealizedPL")
            {
                if (gicell.Value == null)
                    return;

                double v = Common.ConversionUtils.ToDouble(Common.ConversionUtils.ToString(gicell.Value));

                if (v > 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if (v < 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
            }
        }

        private void IGrid1_Resize(object sender, EventArgs e)
        {
            DoResize(); //auto fit resize
        }

        /// <summary>
        /// Any manual width change, from a divider double-click or a drag, turns auto-fill off so
        /// the next resize does not undo it. ColumnsAutoFill_Click turns it back on.
        /// </summary>
        private void IGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            _properties.ColumnsAutoFill = false;
        }

        private void IGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            _properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Rows are built here rather than in the constructor. The summary visibility is then
        /// brought in line with the saved flag, and its settings are applied.
        /// </summary>
        private void frm_SeldaBex_MyPortfolio_Load(object sender, EventArgs e)
        {
            RefreshPositions();
            
            // The summary is toggled on load when its shown state differs from the saved one.
            if (_properties.ShowColumnsSummary != columnsSummaryItem.Checked)
            {
                customGridContainer.ChangeColumnsSummaryVisibility();
            }
            
            customGridContainer.ColumnsSummary.Properties = _properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Balances the constructor's RegisterSubscriber call.
        /// </summary>
        public void frm_SeldaBex_MyPortfolio_Disposed(object sender, EventArgs e)
        {
            //Unregister the subscriber to stop listening..
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// Sets colors directly on the cell and marks it, so that CellDynamicFormatting skips it
        /// until the marker changes.
        /// </summary>
        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            iGCell updatedCell = CustomIGrid1.Cells[rowKey, colKey];
            updatedCell.AuxValue = "HIGHLIGHT_COLOR";
            updatedCell.BackColor = backColor;
            updatedCell.ForeColor = foreColor;
        }

        /// <summary>
        /// The grid may have been rebuilt by a refresh, a filter change or a sort reset before the
        /// fade ends. Each highlight is therefore checked before its marker is switched to
        /// NORMAL_COLOR, after which dynamic formatting supplies the colors again.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (HighlightInfo highlight in highlights)
            {
                if (CustomIGrid1.Rows.KeyExists(highlight.RowKey) &&
                    CustomIGrid1.Cols.KeyExists(highlight.ColKey))
                {
                    CustomIGrid1.Cells[highlight.RowKey, highlight.ColKey].AuxValue = "NORMAL_COLOR";
                }
            }
        }

        /// <summary>
        /// Saves the current settings as the defaults that the constructor reads for the next new
        /// window.
        /// </summary>
        private void SeldaBexMyPortfolioScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _properties.SetNeedSerializeDefaultProperties(true);
        }

        public void PrintScreen()
        {
            PrintWindow();
        }

        /// <summary>
        /// The Scale style fits the grid to the page. Print and preview use the same manager and
        /// style.
        /// </summary>
        public override void PrintWindow()
        {
            _printManager.PrintingStyle = iGPrintingStyle.Scale;
            _printManager.Print(CustomIGrid1);
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            _printManager.PrintingStyle = iGPrintingStyle.Scale;
            _printManager.PrintPreview(CustomIGrid1);
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
            
        }
        
        /// <summary>
        /// Delegates the reset to the grid container.
        /// </summary>
        public void Reset()
        {
            customGridContainer.Reset();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {

        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// Returns the key of the first selected row in "Symbol.MarketAbrv" form, or null when the
        /// grid is empty or nothing is selected.
        /// </summary>
        public string GetActiveSymbol()
        {
            if (CustomIGrid1.Rows.Count == 0)
            {
                return null;
            }

            if (CustomIGrid1.SelectedRows.Count == 0)
            {
                return null;
            }

            return CustomIGrid1.SelectedRows[0].Key;
        }
        #endregion

        #region Context Menu

        #region Columns Context Menu
        
        /// <summary>
        /// Builds the header menu. It is not set as the grid's ContextMenuStrip;
        /// ContextMenuSymbol_Opening shows it when a right click lands on the header.
        /// </summary>
        private void BuildContextMenuColumn()
        {
            columnContextMenu = new InternalFlatContextMenu();
            columnContextMenu.Opening += ContextMenuColumn_Opening;

            columnsAutoFillItem = columnContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Auto-Fill", 67), ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, ColumnsAutoFill_Click);
            columnEditColumnsItem = columnContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Columns...", 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            columnEditColumnsSeparator = columnContextMenu.AddSeparator();
            freezeColumnItem = columnContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Freeze Column", 37), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, FreezeColumnItem_Click);
            columnGridColorsItem = columnContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Grid Colors...", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            removeColumnSeparator = columnContextMenu.AddSeparator();
            removeColumnItem = columnContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete Column...", 82), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, RemoveColumnItem_Click);
        }

        /// <summary>
        /// The menu is cancelled when the current column index is out of range. Delete Column and
        /// its separator are hidden for IndicatorsAlert so the button column cannot be removed.
        /// Both are first reset to visible because the menu objects are reused between openings.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            if (CustomIGrid1.CurColIndex >= CustomIGrid1.Cols.Count)
            {
                e.Cancel = true;
                return;
            }

            string colKey = CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key;
            if (colKey == null)
            {
                e.Cancel = true;
            }

            removeColumnSeparator.Visible = true;
            removeColumnItem.Visible = true;

            if (colKey == "IndicatorsAlert")
            {
                removeColumnSeparator.Visible = false;
                removeColumnItem.Visible = false;
            }
        }

        /// <summary>
        /// Turns auto-fill on and refits the widths at once, without waiting for a resize.
        /// </summary>
        private void ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            _properties.ColumnsAutoFill = true;
            DoResize();
        }

        /// <summary>
        /// Freezes the clicked column and every column before it in display order. The frozen count
        /// is the column's Order plus one, so a column at order 2 freezes 3 columns. The count is
        /// kept in FreezeColumnIndex.
        /// </summary>
        private void FreezeColumnItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UI_Click_SeldaBex_MyPortfolio_FreezeColumn);

            iGCol col = GetContextMenuColumn();

            if (col == null)
                return;

            _properties.FreezeColumnIndex = col.Order + 1;
            CustomIGrid1.FrozenArea.ColCount = _properties.FreezeColumnIndex;
        }

        /// <summary>
        /// Finds the column under the mouse. A hit on a body cell overrides a header hit, and an
        /// unknown key gives null.
        /// </summary>
        private iGCol GetContextMenuColumn()
        {
            System.Drawing.Point mouseLocation = CustomIGrid1.MouseLocation;
            string columnKey = null;

            if (CustomIGrid1.Header.Cells.FromPoint(mouseLocation.X, mouseLocation.Y) != null)
                columnKey = CustomIGrid1.Header.Cells.FromPoint(mouseLocation.X, mouseLocation.Y).ColKey;

            if (CustomIGrid1.Cells.FromPoint(mouseLocation.X, mouseLocation.Y) != null)
                columnKey = CustomIGrid1.Cells.FromPoint(mouseLocation.X, mouseLocation.Y).ColKey;

            if (columnKey == null)
                return null;

            if (CustomIGrid1.Cols.KeyExists(columnKey))
                return CustomIGrid1.Cols[columnKey];

            return null;
        }

        /// <summary>
        /// Hides the current column rather than removing it, so Edit Columns can show it again;
        /// GetPropertiesVisibleColumns then leaves it out of the saved list. Freezing is cleared
        /// because the frozen count may no longer match, and the widths are refitted.
        /// </summary>
        private void RemoveColumnItem_Click(object sender, EventArgs e)
        {
            string colKey = CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key;
            int colIndex = CustomIGrid1.Cols[colKey].Order;

            if (colKey == null)
                return;

            CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Visible = false;
            _properties.FreezeColumnIndex = 0;
            CustomIGrid1.FrozenArea.ColCount = _properties.FreezeColumnIndex;

            DoResize();
        }
        #endregion

        #region Row Symbol Context Menu
        /// <summary>
        /// Builds the grid's right-click menu in display order: company name, Sell, open in screen,
        /// Edit Columns, export, Grid Colors, Columns Summary, Properties. Items and separators are
        /// kept in fields because ContextMenuSymbol_Opening shows and hides them on each click.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            symbolContextMenu = new ContextMenuSymbolControl(175, this);
            symbolContextMenu.Opening += ContextMenuSymbol_Opening;
            CustomIGrid1.ContextMenuStrip = symbolContextMenu;

            symbolContextMenu.AddItem_CompanyNameItem();

            sellItem = new FlatContextMenuSubItem();
            sellItem.ItemText = TcTextTranslation.ArabizingFormText("Sell", 2);
            sellItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            sellItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            sellItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            sellItem.ItemImage = ObtaRia.Main.CurrentTheme.SeldaBex_Trade_Sell;
            sellItem.Click += ContextMenuSymbol_Sell_Click;
            symbolContextMenu.MenuItems.Add(sellItem);

            sellSeparator = symbolContextMenu.AddSeparator();

            symbolContextMenu.AddItem_OpenInScreenItem();

            editColumnsItem = symbolContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Columns...", 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            editColumnsSeparator = symbolContextMenu.AddSeparator();

            symbolContextMenu.AddItem_ExportTo(false, true);

            gridColorsItem = symbolContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Grid Colors...", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            gridColorsSeparator = symbolContextMenu.AddSeparator();

            // This item's check follows the summary visibility, and GetProperties saves it as
            // ShowColumnsSummary.
            columnsSummaryItem = symbolContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Summary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, ContextMenuSymbol_ColumnsSummary_Click);

            columnsSummarySeparator = symbolContextMenu.AddSeparator();

            propertiesItem = symbolContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties...", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, Properties_Click);
        }

        /// <summary>
        /// Decides what the menu offers. A header click swaps in the column menu. An empty grid
        /// offers only layout items, and a click below the last row cancels. Several selected rows
        /// offer export only. A single row offers everything, but the menu is cancelled when its
        /// key is not a known company.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs cancelEventArgs)
        {
            if (CustomIGrid1.Header.Rows.FromY(CustomIGrid1.MouseLocation.Y) != null)
            {
                cancelEventArgs.Cancel = true;
                columnContextMenu.Show(CustomIGrid1, CustomIGrid1.MouseLocation);
                return;
            }

            // Every item is hidden first, so each case below starts from the same state and turns
            // on only its own entries.
            sellItem.Visible = false;
            sellSeparator.Visible = false;

            symbolContextMenu.ContextMenuSymbol_OpenScreen.Visible = false;
            symbolContextMenu.ContextMenuSymbol_OpenScreen_Separator.Visible = false;

            editColumnsItem.Visible = false;
            editColumnsSeparator.Visible = false;

            symbolContextMenu.ContextMenuSymbol_ExportTo.Visible = false;
            symbolContextMenu.ContextMenuSymbol_ExportTo_Separator.Visible = false;

            gridColorsItem.Visible = false;
            gridColorsSeparator.Visible = false;
            columnsSummaryItem.Visible = false;
            columnsSummarySeparator.Visible = false;
            propertiesItem.Visible = false;

            if (CustomIGrid1.Rows.Count == 0)
            {
                editColumnsItem.Visible = true;
                gridColorsItem.Visible = true;
                gridColorsSeparator.Visible = true;
                columnsSummaryItem.Visible = true;
                columnsSummarySeparator.Visible = true;
                propertiesItem.Visible = true;
                return;
            }

            // The row is taken from the mouse position, not from the selection.
            iGRow igRow = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y);
            if (igRow == null)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            symbolContextMenu.ContextMenuSymbol_ExportTo.Visible = true;
            symbolContextMenu.ContextMenuSymbol_ExportTo_Separator.Visible = true;

            // Export stays visible for multi-row selections, and the single-row items stay hidden.
            if (CustomIGrid1.SelectedRows != null && CustomIGrid1.SelectedRows.Count > 1)
            {
                //Multi selections
                return;
            }

            sellItem.Visible = true;
            sellSeparator.Visible = true;

            symbolContextMenu.ContextMenuSymbol_OpenScreen.Visible = true;
            symbolContextMenu.ContextMenuSymbol_OpenScreen_Separator.Visible = true;

            editColumnsItem.Visible = true;
            editColumnsSeparator.Visible = true;

            gridColorsItem.Visible = true;
            gridColorsSeparator.Visible = true;
            columnsSummaryItem.Visible = true;
            columnsSummarySeparator.Visible = true;
            propertiesItem.Visible = true;

            string igRowKey = igRow.Key;

            //Check if the Symbol Exists and found in the Market.
            if (MarketsInfoService.Instance.GetCompanyInfo(igRowKey) == null)
            {
                //Your Right Click is not on a Company or on an invalid Company
                //Changed this out to cancelEventArgs.Cancel rather than Return so if a person
                //Right clicks on a bad company code that it does not error
                cancelEventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Uses the row under the mouse, not the selection, and the position kept in its Tag. It
        /// then opens the buy/sell screen with an order built from that position for the current
        /// portfolio.
        /// </summary>
        private void ContextMenuSymbol_Sell_Click(object sender, EventArgs e)
        {
            iGRow selectedRow = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y);
            if (string.IsNullOrEmpty(selectedRow.Key))
                return;

            cls_SeldaBexPositionInfo position_Info = (cls_SeldaBexPositionInfo)selectedRow.Tag;

            if (position_Info == null)
                return;

            cls_SeldaBexOrderInfo order_Info = SeldaBexService.Instance.CreateNewOrderFromPosition(position_Info);

            if (order_Info == null)
                return;

            SeldaBexService.Instance.OpenBuySellScreen(this, _properties.PortfolioID, order_Info, null);
        }

        private void EditColumns_Click(object sender, EventArgs eventArgs)
        {
            OpenPropertiesScreen("ColumnsTab");
        }

        private void Properties_Click(object sender, EventArgs e)
        {
            OpenPropertiesScreen();
        }

        #region Grid Colors Item
        public void GridColorsItem_Click(object sender, EventArgs e)
        {
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }
        #endregion

        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            customGridContainer.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// The dialog works on a clone, so Cancel leaves the screen untouched. VisibleColumns is
        /// synced from the grid first so the dialog starts from what is shown. On OK the dialog's
        /// object becomes _properties and is applied here, and FutureWindowsOnly also writes it as
        /// the default for new windows. The summary row and column are passed only for the
        /// ColumnsSummarySettings tab.
        /// </summary>
        private void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            _properties.VisibleColumns = GetPropertiesVisibleColumns();
            
            SeldaBexMyPortfolioPropertiesDialog giGridIG = new SeldaBexMyPortfolioPropertiesDialog((clsSeldaBexMyPortfolioProperties)clsPropertiesReadWrite.CloneProperties(_properties));
            
            if (!string.IsNullOrEmpty(selectedTab))
            {
                giGridIG.CurrentTab = selectedTab;
            }

            if (selectedTab == "ColumnsSummarySettings")
            {
                giGridIG.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                giGridIG.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }
            
            // Any result other than OK discards the dialog's clone.
            if (giGridIG.ShowDialog(this) != DialogResult.OK)
                return;

            _properties = giGridIG.Properties;

            if (giGridIG.ApplyProperties == ApplyPropertiesTo.FutureWindowsOnly)
            {
                clsProperties properties = _properties;
                clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            }
            
            LoadDefault(_properties);
            DoResize();
        }
        
        /// <summary>
        /// Counts the visible columns other than IndicatorsAlert, then fills an array of that size
        /// in display order through Cols.FromOrder. Example: visible Symbol at order 1 and Price at
        /// order 2 give ["Symbol","Price"], the same shape UpdateVisibleColumns reads.
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int visibleCols = 0;
            for (int i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                if (CustomIGrid1.Cols[i].Visible && CustomIGrid1.Cols[i].Key != "IndicatorsAlert")
                {
                    visibleCols += 1;
                }
            }

            // visibleCols - 1 + 1 equals visibleCols, so the array has exactly one slot per
            // counted column, and zero slots when none are visible.
            string[] visibleColumns = new string[visibleCols - 1 + 1];
            int x = 0;
            for (int i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                iGCol col = CustomIGrid1.Cols.FromOrder(i);
                if (col.Visible && col.Key != "IndicatorsAlert")
                {
                    visibleColumns[x] = col.Key;
                    x += 1;
                }
            }

            return visibleColumns;
        }
        #endregion

        #endregion
        
        #region IContextMenuInfo

        /// <summary>
        /// The screen takes no part in auto-link symbol sharing through this interface.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        /// <summary>
        /// Returns the key of the current row, which need not be a selected one, or null when there
        /// are no rows.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (CustomIGrid1.Rows.Count < 1)
                return null;

            return CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Key;
        }

        /// <summary>
        /// Returns the keys of all selected rows in selection order; the list is empty when nothing
        /// is selected.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            var symbols = new System.Collections.Generic.List<string>();
            foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.SelectedRows)
                symbols.Add(row.Key);
            return symbols;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        /// <summary>
        /// Returns the market toolbar label, which may be the translated "All", in place of a
        /// watchlist ID.
        /// </summary>
        public string GetWatchListID()
        {
            return marketToolbarItem.ItemText;
        }

        public CustomGrid GetGrid()
        {
            return CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
        }

        #endregion

        #region Quote Subscriber Methods        
        
        /// <summary>
        /// Subscribes to every row key. Only PublishBulkRealTimeData adds rows, so the set matches
        /// the current filtered positions.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> companySymbols = new HashSet<string>();
            foreach (iGRow row in CustomIGrid1.Rows)
            {
                string key = row.Key;
                if (!string.IsNullOrEmpty(key))
                {
                    companySymbols.Add(key);
                }
            }

            return companySymbols;
        }
        
        /// <summary>
        /// Requests every column key except the four static text columns, plus the last-trade
        /// field; the HashSet drops duplicates. HandleQuoteMessage acts only on the last-trade
        /// field.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> multiQuoteFields = new HashSet<string>();
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Key == "IndicatorsAlert" ||
                    col.Key == "IsTradable" ||
                    col.Key == "Symbol" ||
                    col.Key == "Description")
                    continue;

                multiQuoteFields.Add(col.Key);
            }
            
            multiQuoteFields.Add(Common.FieldsConstants.FIELD_LAST_TRADE);
            
            return multiQuoteFields;
        }

        /// <summary>
        /// Fixed filter ID given to the quote service.
        /// </summary>
        public string QuoteFilterID()
        {
            return "SeldaBex";
        }

        /// <summary>
        /// Quotes may arrive after the window is disposed or before its handle exists, and those
        /// batches are dropped. Updates without CompanyInfo are skipped because HandleQuoteMessage
        /// finds its row by that symbol.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage update in updates)
            {
                // Check if this an update from a quote. 
                if (update.CompanyInfo != null)
                {
                    HandleQuoteMessage(update);
                }
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the component container when disposing, then the base form.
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
        /// Minimal setup only; InitDesigner creates the real controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "My Portfolio";
        }

        #endregion
    }
}
