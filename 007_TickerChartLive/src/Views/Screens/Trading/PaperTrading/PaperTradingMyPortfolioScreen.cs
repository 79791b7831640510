/*
 * Shows the positions of one paper-trading account in a grid, one row per position that has
 * company info, and keeps the price, value, cost, profit and profit-percentage cells current from
 * pushed quote updates. A single live instance is kept in a static field. The private constructor
 * builds the toolbar, columns and both context menus, reads the default properties and registers
 * with the paper-trading and quotes services; the Load handler then fills the rows. Each row's
 * order-action cell has a button drawn over it, stored in DicOfButtons under "rowKey,colKey",
 * which the paint and mouse handlers look up. Settings move through GetProperties, SetProperties
 * and LoadDefault and are written back as defaults when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static FenvoVo.Utils;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Services.TextTranslation;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartLive_Properties;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading;
using EvteRio.Windows.iGridLib.Printing;
using Microsoft.VisualBasic;
using TickerChartLive.Services.Quotes;
using Common;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using Common.Market;
using TickerChartLive.Services.ApplicationsSharedMethods;
using Common.ServerLogger;

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    public partial class PaperTradingMyPortfolioScreen : BrokerDockContent, IScreen, IPaperTradingBuyAndSellScreen, IContextMenuInfo, IQuotesSubscriber
    {
        #region Definations & Declarations
        /// <summary>
        /// The screen's live settings object. SetProperties replaces it outright, GetProperties
        /// refreshes it from the UI, and its AccountID decides whose positions every fill, quote
        /// update and order action uses.
        /// </summary>
        private clsPaperTradingMyPortfolioProperties _clsProperties;
        /// <summary>
        /// Single live instance, set by Instance and InternalInstance and cleared in OnClosing.
        /// IsInitialized treats a disposed instance the same as none.
        /// </summary>
        public static PaperTradingMyPortfolioScreen _Instance;
        /// <summary>
        /// Created in the constructor only after the grid exists. ChangeCellValue reports every
        /// cell change to it together with the cell's previous value.
        /// </summary>
        private PaperTradingGridSorter _objSorter;
        /// <summary>
        /// Wraps the grid's layout string. LoadDefault and SetProperties write it, and
        /// GetProperties reads it into CustomGridLayout.
        /// </summary>
        private GridLayoutInfo _objGridLayout;

        internal CustomAutoHideToolbar ToolbarCustomAutoHideToolbar;
        internal CustomGridContainerControl CustomGridContainer;
        internal CustomLoadingPanel CustomLoadingPanel;
        private FlatAutoHideToolbarItem FlatAutoHideToolbarItem_Market;
        private FlatAutoHideToolbarSeprator FlatAutoHideToolbarSeprator_Market;
        private FlatAutoHideToolbarItem FlatAutoHideToolbarItem_ManageCash;
        private FlatAutoHideToolbarItem FlatAutoHideToolbarItem_Refresh;
        private FlatAutoHideToolbarItem FlatAutoHideToolbarItem_SellAll;
        private FlatAutoHideToolbarSeprator FlatAutoHideToolbarItem_SeperatorRefresh;
        /// <summary>
        /// Buttons drawn in the OrderAction column, keyed "FullSymbol,OrderAction". It is cleared
        /// every time the rows are cleared so that its keys match the current rows; a row with no
        /// entry gets no button drawn and ignores clicks.
        /// </summary>
        public Dictionary<string, CustomGridButton> DicOfButtons = new Dictionary<string, CustomGridButton>();
        /// <summary>
        /// Held only by HandleQuoteMessage, so that one quote update at a time rewrites a row's
        /// cells.
        /// </summary>
        private readonly object _objLock = new object();
        private Common.AsyncWorker.clsRequestInfo refreshAccountAndPositionsClientRequestInfo;
        /// <summary>
        /// Set by IGrid1_ColHdrClick and consumed by IGrid1_BeforeContentsSorted, which turns the
        /// next sort into a full refill of the rows.
        /// </summary>
        private bool bIsColumnHeaderClicked_IGrid = false;
        /// <summary>
        /// One print manager is shared by printing and print preview. Both set AutoSizeToFit on it
        /// before each use.
        /// </summary>
        private iGPrintManager designIGridLayout = new iGPrintManager();
        internal InternalFlatContextMenu ContextMenuColumn;
        internal FlatContextMenuSubItem ContextMenuColumn_FlatContextMenuItem_ColumnsAutoResize;
        internal FlatContextMenuSubItem ContextMenuColumn_FlatContextMenuItem_EditColumns;
        internal FlatMenuStripSeparator ContextMenuColumn_FlatMenuStripSeparator_1;
        internal FlatContextMenuSubItem ContextMenuColumn_FlatContextMenuItem_FreezeColumn;
        internal FlatContextMenuSubItem ContextMenuColumn_FlatContextMenuItem_GridColors;
        internal FlatMenuStripSeparator ContextMenuColumn_FlatMenuStripSeparator_2;
        internal FlatContextMenuSubItem ContextMenuColumn_FlatContextMenuItem_RemoveColumn;
        internal ContextMenuSymbolControl ContextMenuRow;
        internal FlatContextMenuSubItem ContextMenuRow_FlatContextMenuItem_Sell;
        internal FlatContextMenuSubItem ContextMenuRow_FlatContextMenuItem_AddStop;
        internal FlatMenuStripSeparator ContextMenuRow_FlatMenuStripSeparator_1;
        internal FlatContextMenuSubItem ContextMenuRow_FlatContextMenuItem_EditColumns;
        internal FlatMenuStripSeparator ContextMenuRow_FlatMenuStripSeparator_5;
        internal FlatContextMenuSubItem ContextMenuRow_FlatContextMenuItem_GridColors;
        internal FlatMenuStripSeparator ContextMenuRow_FlatMenuStripSeparator_6;
        internal FlatContextMenuSubItem ContextMenuRow_FlatContextMenuItem_ColumnsSummary;
        internal FlatMenuStripSeparator ContextMenuRow_FlatMenuStripSeparator_7;
        internal FlatContextMenuSubItem ContextMenuRow_FlatContextMenuItem_Properties;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components;

        #endregion


        #region Initialization

        /// <summary>
        /// Besides identifying the screen, this value is passed to the open-screens limit check in
        /// IsScreenSpecificFeaturesAreAuthorized.
        /// </summary>
        public override ScreenType Type
        {
            get
            {
                return ScreenType.PaperTradingMyPortfolio;
            }
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(910, 300);
            }
        }

        /// <summary>
        /// Returns the watchlist ID stored in the properties. GetWatchListID further down always
        /// returns null instead.
        /// </summary>
        public override string GetWatchlistID()
        {
            return _clsProperties.WatchlistID;
        }

        public override Trader TraderType
        {
            get
            {
                return Trader.None;
            }
        }

        /// <summary>
        /// True, which matches the static _Instance handling: Instance reuses a live screen instead
        /// of opening a second one.
        /// </summary>
        public override bool IsSingleInstance
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Both checks must pass. The Trading feature must be authorized, and the number of opened
        /// screens of this type must not exceed the limit; failing either one gives false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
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
        /// Persist string is the full type name, a comma, then this window's GUID.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + "," + WindowGUID;
        }

        /// <summary>
        /// Uses the user's custom title when it is set. When CustomTitle is null or empty, it falls
        /// back to the translated default title.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var wti = new WindowTitleInfo();
            wti.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(wti.Title.Text))
            {
                wti.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return wti;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("{{PaperTradingMyPortfolioScreen}}");
        }

        /// <summary>
        /// The grid lives inside the container control. Every grid operation in this screen goes
        /// through this property.
        /// </summary>
        internal CustomGrid CustomIGrid1
        {
            get
            {
                return CustomGridContainer.MainGrid;
            }
        }

        /// <summary>
        /// The getter first copies the live UI state into _clsProperties. The setter casts the
        /// value, so passing a properties object of any other type throws InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((clsPaperTradingMyPortfolioProperties)value);
            }
        }

        public static bool IsInitialized
        {
            get
            {
                if (_Instance != null)
                {
                    return !_Instance.IsDisposed;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// When no live instance exists, this creates one, sets AutoLink to Color1, docks it in the
        /// requested state and stores it. In either case the instance is then focused, so a second
        /// call brings the existing window forward.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if ((_Instance == null) || (_Instance.IsDisposed))
            {
                PaperTradingMyPortfolioScreen objDialog = new PaperTradingMyPortfolioScreen();
                objDialog.AutoLink = AutoLinkColor.Color1;
                TCDockContent.OpenDockableWindow(objDialog, dockSituation);
                _Instance = objDialog;
            }
            _Instance.FocusSingleInstanceWindow();
        }
        /// <summary>
        /// Unlike Instance, this only constructs the screen. It neither docks, focuses nor sets
        /// AutoLink; it just returns the existing instance or a new one.
        /// </summary>
        public static PaperTradingMyPortfolioScreen InternalInstance()
        {
            if ((_Instance == null) || (_Instance.IsDisposed))
            {
                _Instance = new PaperTradingMyPortfolioScreen();
            }
            return _Instance;
        }

        /// <summary>
        /// Runs the same path as the toolbar button. The handler ignores its sender and event
        /// arguments, so passing nulls is enough.
        /// </summary>
        public void ShowManualPortfolioControlScreen()
        {
            ManualPortfolioControlClicked(null, null);
        }
        /// <summary>
        /// The order matters. The designer controls must exist before the toolbar and grid setup.
        /// The columns must exist before UpdateVisibleColumns, and the account menu item must exist
        /// before FillAccounts. The sorter and layout helper are created before LoadDefault because
        /// LoadDefault writes the layout through _objGridLayout.
        /// </summary>
        private PaperTradingMyPortfolioScreen()
        {
            ServerLogger.Instance.LogCaller();
            InitializeComponent();
            InitDesigner();

            // Registers with the paper-trading service as a buy-and-sell screen. OnClosing
            // unregisters it.
            PaperTradingService.Instance.RegisterBuyAndSellScreen(this);
            _clsProperties = (clsPaperTradingMyPortfolioProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsPaperTradingMyPortfolioProperties));
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            SetControlsDirection();
            InitFlatToolbar();
            this.Toolbar = ToolbarCustomAutoHideToolbar;
            InitGrid();

            // Applies VisibleColumns from the default properties read just above.
            UpdateVisibleColumns();
            BuildContextMenuColumn();
            BuildContextMenuSymbol();
            FillAccounts();

            _objSorter = new PaperTradingGridSorter(CustomIGrid1);
            _objGridLayout = new GridLayoutInfo(CustomIGrid1);
            // Starts with no sort columns, so the first fill shows rows in the order the service
            // returns them.
            _objSorter.SortGrid.SortObject.Clear();

            // Passes _clsProperties to itself, so the copies inside LoadDefault change nothing.
            // The call still applies the saved layout, column visibility and summary settings.
            LoadDefault(_clsProperties);

            // Starts on the service's last-used account. The ID is checked only later, when
            // FillAccountsAndPositions passes it through InValidateAccountID.
            string openedId = PaperTradingService.Instance.LastUsedAccountID;
            FlatAutoHideToolbarItem_Market.Tag = openedId;
            _clsProperties.AccountID = openedId;

            // From here on, the quotes service can call QuoteSymbols and PushQuoteUpdates. The
            // Disposed handler unregisters the screen.
            QuotesTopicService.Instance.RegisterSubscriber(this);

            // Rows are not filled in the constructor. The Load handler fills them once the form is
            // shown.
            this.Load += PaperTradingMyPortfolioScreen_Load;
            this.FormClosing += PaperTradingMyPortfolioScreen_FormClosing;
            this.Disposed += PaperTradingMyPortfolioScreen_Disposed;

        }

        /// <summary>
        /// Creates the toolbar, grid container and loading panel, then wires the grid's events and
        /// sets its look between BeginInit and EndInit. The grid itself is reached through the
        /// container, so the container must be created before any CustomIGrid1 access.
        /// </summary>
        private void InitDesigner()
        {
            this.ToolbarCustomAutoHideToolbar = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
            this.CustomGridContainer = new Views.Controls.CustomGridContainer.CustomGridContainerControl();
            this.CustomLoadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();
            ((System.ComponentModel.ISupportInitialize)this.CustomIGrid1).BeginInit();
            this.SuspendLayout();

            this.ToolbarCustomAutoHideToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ToolbarCustomAutoHideToolbar.Location = new System.Drawing.Point(0, 0);
            this.ToolbarCustomAutoHideToolbar.Name = "CustomToolbar";
            this.ToolbarCustomAutoHideToolbar.Padding = new System.Windows.Forms.Padding(5);
            this.ToolbarCustomAutoHideToolbar.Size = new System.Drawing.Size(866, 30);
            this.ToolbarCustomAutoHideToolbar.TabIndex = 24;
            this.ToolbarCustomAutoHideToolbar.TabStop = true;

            this.CustomLoadingPanel.Location = new System.Drawing.Point(0, 0);
            this.CustomLoadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomGridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // A click on a summary cell's settings opens the properties dialog on the
            // ColumnsSummary tab, pointed at that row and column.
            this.CustomGridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            this.CustomGridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;

            // Double-clicking a divider and dragging a width both switch off ColumnsAutoFill in
            // the properties.
            this.CustomIGrid1.ColDividerDoubleClick += IGrid1_ColDividerDoubleClick;
            this.CustomIGrid1.CellDoubleClick += IGrid1_CellDoubleClick;
            this.CustomIGrid1.ColWidthChanging += IGrid1_ColWidthChanging;
            this.CustomIGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            this.CustomIGrid1.KeyUp += IGrid1_KeyUp;
            this.CustomIGrid1.MouseDown += IGrid1_MouseDown;
            // Custom foreground drawing is how the OrderAction buttons appear. The grid only calls
            // it for columns whose cell style requests it.
            this.CustomIGrid1.CustomDrawCellForeground += IGrid_DrawCellForeground;
            this.CustomIGrid1.AfterContentsSorted += IGrid1_AfterContentsSorted;
            this.CustomIGrid1.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            // CustomSort supplies every comparison when the grid sorts. Before and After bracket
            // the whole sort.
            this.CustomIGrid1.CustomSort += IGrid1_CustomSort;
            this.CustomIGrid1.CellMouseDown += IGrid1_CellMouseDown;
            this.CustomIGrid1.CellMouseLeave += IGrid1_CellMouseLeave;
            this.CustomIGrid1.CellMouseEnter += IGrid1_CellMouseEnter;
            this.CustomIGrid1.ColHdrClick += IGrid1_ColHdrClick;
            this.CustomIGrid1.BorderStyle = iGBorderStyle.Single;
            this.CustomIGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.HorizontalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            this.CustomIGrid1.HotTracking = false;
            // Allows several filters and several sorted columns at once, centres content
            // vertically and shows a footer.
            this.CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.MultipleFilters | iGLayoutFlags.MultipleSortedCols | iGLayoutFlags.CenterVert | iGLayoutFlags.Footer;
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 30);
            this.CustomIGrid1.Name = "CustomIGrid1";
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelectionMode = iGSelectionMode.One;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new System.Drawing.Size(896, 426);
            this.CustomIGrid1.TabIndex = 23;
            this.CustomIGrid1.VerticalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.CustomGridContainer);
            this.Controls.Add(this.ToolbarCustomAutoHideToolbar);

            // The loading panel is added last and fills the client area. ShowLoadingImage and
            // HideLoadingImage toggle it around background refreshes.
            this.Controls.Add(CustomLoadingPanel);
            ((System.ComponentModel.ISupportInitialize)this.CustomIGrid1).EndInit();
            this.ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            // Only Arabic switches the form to right-to-left. Otherwise the inherited direction is
            // left unchanged.
            if (GlobalFlags.IsArabic == false) return;
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        /// <summary>
        /// Always adds the market-name column "imgCol" first, then one column per available column
        /// for this owner. Later code depends on imgCol: it cannot be moved or sorted, stays
        /// visible, and is left out of the saved visible-column list.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;

            iGCol imgCol = CustomIGrid1.AddDefaultColumn("imgCol", "", 40, false, true, false);
            imgCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            imgCol.AllowMoving = false;
            // MinWidth of 80 stops the market-name column from being made narrower than that.
            imgCol.MinWidth = 80;
            imgCol.SortType = iGSortType.None;

            // The set of columns comes from the shared available-columns list for the portfolio
            // owner. Cell keys used later, such as Qty, Price and OrderAction, must exist in that
            // list, or the row fill fails when it indexes them.
            AvailableColumnInfo[] allColumnsInfo = PaperTradingAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.PaperTradingMyPortfolio, AvailableColumnCategory.None);
            for (int index = 0; index < allColumnsInfo.Length; index++)
            {
                AvailableColumnInfo availableColInfo = allColumnsInfo[index];
                switch (availableColInfo.Name)
                {
                    // Symbol and Company are the only columns created with a flash icon. They
                    // differ only in the second argument to ColumIconDetails.
                    case "Symbol":
                        CustomIGrid1.AddColumnWithIcons(availableColInfo.Name, availableColInfo.Caption, availableColInfo.Width, availableColInfo.NeedNumbersFont, new List<ColumIconDetails>(new ColumIconDetails[] { new ColumIconDetails(GridIconType.Flash, 1) }), true, false);
                        break;
                    case "Company":
                        CustomIGrid1.AddColumnWithIcons(availableColInfo.Name, availableColInfo.Caption, availableColInfo.Width, availableColInfo.NeedNumbersFont, new List<ColumIconDetails>(new ColumIconDetails[] { new ColumIconDetails(GridIconType.Flash, 2) }), true, false);
                        break;
                    default:
                        iGCol clmn = CustomIGrid1.AddDefaultColumn(availableColInfo.Name, availableColInfo.Caption, availableColInfo.Width, availableColInfo.NeedNumbersFont, true, false);
                        // OrderAction holds only the drawn button, so its cell text and header are
                        // centred.
                        if (availableColInfo.Name.Equals("OrderAction"))
                        {
                            clmn.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                            clmn.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        }
                        break;
                }
            }

            // Application-wide grid colours replace the gridline settings made in InitDesigner, so
            // those earlier values only last until this point.
            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenPropertiesScreen("ColumnsSummary", rowIndex, colKey);
        }

        /// <summary>
        /// Flips the menu check on each reported change rather than reading the summary's real
        /// state. The check stays in step with the summary only while every visibility change
        /// raises this event exactly once.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Checked = !ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Checked;
        }

        /// <summary>
        /// Adds, in order: the account picker, a separator, manual portfolio control, a separator,
        /// sell all, a separator and refresh. FillAccounts later hides the account picker and its
        /// separator when there are fewer than two accounts.
        /// </summary>
        private void InitFlatToolbar()
        {
            ToolbarCustomAutoHideToolbar.RightToLeft = GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;

            FlatAutoHideToolbarItem_Market = new FlatAutoHideToolbarItem();
            // Starts with no text. FillAccountsAndPositions sets it to the chosen account's name.
            FlatAutoHideToolbarItem_Market.ItemText = string.Empty;
            FlatAutoHideToolbarItem_Market.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatAutoHideToolbarItem_Market.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            FlatAutoHideToolbarItem_Market.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            if (GlobalFlags.IsArabic) FlatAutoHideToolbarItem_Market.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ToolbarCustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarItem_Market);

            FlatAutoHideToolbarSeprator_Market = new FlatAutoHideToolbarSeprator();
            ToolbarCustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarSeprator_Market);

            FlatAutoHideToolbarItem_ManageCash = new FlatAutoHideToolbarItem();
            FlatAutoHideToolbarItem_ManageCash.ItemText = TcTextTranslation.ArabizingFormText("{{ManualPortfolioControl}}");
            FlatAutoHideToolbarItem_ManageCash.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatAutoHideToolbarItem_ManageCash.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            FlatAutoHideToolbarItem_ManageCash.Click += ManualPortfolioControlClicked;
            FlatAutoHideToolbarItem_ManageCash.RightToLeft = GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            ToolbarCustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarItem_ManageCash);

            FlatAutoHideToolbarSeprator FlatAutoHideToolbarSeprator_ManageCash = new FlatAutoHideToolbarSeprator();
            ToolbarCustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarSeprator_ManageCash);

            FlatAutoHideToolbarItem_SellAll = new FlatAutoHideToolbarItem();
            FlatAutoHideToolbarItem_SellAll.ItemText = TcTextTranslation.ArabizingFormText("{{SellAll}}");
            FlatAutoHideToolbarItem_SellAll.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatAutoHideToolbarItem_SellAll.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            FlatAutoHideToolbarItem_SellAll.ItemImage = null;
            FlatAutoHideToolbarItem_SellAll.Click += SellAll_Click;
            ToolbarCustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarItem_SellAll);

            FlatAutoHideToolbarItem_SeperatorRefresh = new FlatAutoHideToolbarSeprator();
            ToolbarCustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarItem_SeperatorRefresh);

            FlatAutoHideToolbarItem_Refresh = new FlatAutoHideToolbarItem();
            FlatAutoHideToolbarItem_Refresh.ItemText = TcTextTranslation.ArabizingFormText("{{Refresh}}");
            FlatAutoHideToolbarItem_Refresh.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatAutoHideToolbarItem_Refresh.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            FlatAutoHideToolbarItem_Refresh.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            FlatAutoHideToolbarItem_Refresh.Click += RefreshClicked;
            FlatAutoHideToolbarItem_Refresh.RightToLeft = GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            ToolbarCustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarItem_Refresh);
        }

        /// <summary>
        /// When the user is not logged in, this starts a login and stops, so the user has to click
        /// again afterwards. A null position list counts as empty. The checks then run in order: no
        /// positions with free quantity shows an error, missing buy/sell authorization shows the
        /// unauthorized message, and any answer but Yes does nothing.
        /// </summary>
        private void SellAll_Click(object sender, System.EventArgs e)
        {
            if (!PaperTradingService.Instance.IsLoggedIn())
            {
                PaperTradingService.Instance.Login();
                return;
            }

            List<cls_PaperTradingPositionInfo> positions = PaperTradingService.Instance.Accounts.GetSortedPositions(_clsProperties.AccountID) ?? new List<cls_PaperTradingPositionInfo>();
            List<cls_PaperTradingPositionInfo> freeWithinStockNoFemalePositions = new List<cls_PaperTradingPositionInfo>();
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            foreach (cls_PaperTradingPositionInfo pos in positions)
            {
                // Only positions with a FreeQuantity above zero can be sold. A position with
                // quantity 100 and free quantity 0 is skipped.
                if (pos.FreeQuantity > 0)
                {
                    freeWithinStockNoFemalePositions.Add(pos);
                }
            }
            if (freeWithinStockNoFemalePositions.Count == 0)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(PaperTradingMessages.SellAll), string.Empty, TcTextTranslation.ArabizingFormText("{{ErrorComm1}}")), this);
            }
            else if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
            }
            else if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(PaperTradingMessages.SellAll), string.Empty, TcTextTranslation.ArabizingFormText("{{MsgComm1}}")), this) != System.Windows.Forms.DialogResult.Yes)
            {
            }
            else
            {
                // The dialog gets only the positions that passed the free-quantity filter.
                new PaperTradingCloseSeveralPositionsDialog(freeWithinStockNoFemalePositions).ShowDialog();
            }
        }

        /// <summary>
        /// Logs the menu action and checks buy/sell authorization before opening the manual
        /// portfolio dialog for the current account. Only an OK result triggers a background
        /// refresh.
        /// </summary>
        private void ManualPortfolioControlClicked(object sender, System.EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MENU_ITEM, "", "");
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            if (new PaperTradingManualPortfolioControlDialog(_clsProperties.AccountID).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                RefreshClicked(null, null);
            }
        }
        /// <summary>
        /// Checks the current account ID through the service before refreshing, so a stale ID is
        /// replaced before the refresh is requested.
        /// </summary>
        private void RefreshClicked(object sender, System.EventArgs e)
        {
            _clsProperties.AccountID = PaperTradingService.Instance.InValidateAccountID(_clsProperties.AccountID);
            RefreshAccountsAndPositionsOnNewThread();
        }

        private delegate void RefreshDelegate(DelegateCallBack callBack);

        /// <summary>
        /// Shows the loading panel, then runs the refresh on a thread-pool thread through the
        /// delegate's BeginInvoke. If starting the call throws, the error is logged and the panel
        /// hidden at once; otherwise Refresh_CallBack hides it.
        /// </summary>
        private void RefreshAccountsAndPositionsOnNewThread()
        {
            try
            {
                CustomLoadingPanel.ShowLoadingImage();

                new RefreshDelegate(RefreshPaperTradingAccountsAndPositions).BeginInvoke(new DelegateCallBack(Refresh_CallBack), null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                CustomLoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Runs off the UI thread. The service response is handed to the main form's BeginInvoke,
        /// so the callback runs on the UI thread and can touch the loading panel and message boxes.
        /// </summary>
        private void RefreshPaperTradingAccountsAndPositions(DelegateCallBack callBack)
        {
            PaperTradingResponse response = PaperTradingService.Instance.RefreshAccounts(true);
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        public delegate void DelegateCallBack(PaperTradingResponse response);

        /// <summary>
        /// Runs on the UI thread. A failed response shows the service's error message, and the
        /// finally block hides the loading panel whether or not the error display throws. The rows
        /// themselves are not rebuilt here.
        /// </summary>
        private void Refresh_CallBack(PaperTradingResponse response)
        {
            try
            {
                if (response.IsSuccess == false)
                {
                    PaperTradingService.Instance.ShowErrorMessage(this, response);
                }
            }
            finally
            {
                CustomLoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Copies visible columns, column colours and summary settings from the argument onto
        /// _clsProperties. The saved layout comes from _clsProperties, not from the argument. The
        /// layout is applied before UpdateVisibleColumns, so the visibility and order from
        /// VisibleColumns win over the layout string.
        /// </summary>
        public void LoadDefault(clsPaperTradingMyPortfolioProperties properties)
        {
            _clsProperties.VisibleColumns = properties.VisibleColumns;
            _clsProperties.ColumnsSettings = properties.ColumnsSettings;
            if (!string.IsNullOrEmpty(_clsProperties.CustomGridLayout))
            {
                _objGridLayout.Layout = _clsProperties.CustomGridLayout;
            }
            UpdateVisibleColumns();
            _clsProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _clsProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            CustomGridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Hides every column except imgCol, then shows the listed keys in list order from position
        /// 1, leaving position 0 to imgCol. For example, {"Symbol","Qty"} puts Symbol at 1 and Qty
        /// at 2 and hides all the rest. Keys that are not grid columns are skipped.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol clmn in CustomIGrid1.Cols)
            {
                if (clmn.Key != "imgCol") clmn.Visible = false;
            }

            for (int i = 0; i <= _clsProperties.VisibleColumns.Length - 1; i++)
            {
                string key = _clsProperties.VisibleColumns[i];
                if (CustomIGrid1.Cols.KeyExists(key))
                {
                    CustomIGrid1.Cols[key].Visible = true;
                    CustomIGrid1.Cols[key].Move(i + 1);
                    CustomIGrid1.Cols[key].Order = i + 1;
                }
            }
        }

        /// <summary>
        /// Refreshes _clsProperties from the live screen before returning it: GUID, title, tab
        /// settings, visible columns in display order, grid layout, auto-link and summary
        /// visibility and settings. It returns the same object the screen keeps using, not a
        /// separate snapshot.
        /// </summary>
        private clsPaperTradingMyPortfolioProperties GetProperties()
        {
            _clsProperties.WindowGUID = WindowGUID;
            _clsProperties.Title = this.CustomTitle;

            GetTabProperties(_clsProperties);

            _clsProperties.VisibleColumns = GetPropertiesVisibleColumns();
            _clsProperties.CustomGridLayout = _objGridLayout.Layout;
            _clsProperties.AutoLink = this.AutoLink;
            _clsProperties.ShowColumnsSummary = ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Checked;
            ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Checked = _clsProperties.ShowColumnsSummary;
            _clsProperties.ColumnsSummaryProperties = CustomGridContainer.ColumnsSummary.Properties;

            return _clsProperties;
        }

        /// <summary>
        /// Takes the given object as the screen's settings. An IGridLayout string is applied
        /// straight to the grid and then emptied, so later saves carry only CustomGridLayout;
        /// otherwise CustomGridLayout is applied. LoadDefault then reapplies the columns, the rows
        /// are refilled, and the summary is toggled if its menu check differs from the saved flag.
        /// </summary>
        private void SetProperties(clsPaperTradingMyPortfolioProperties properties)
        {
            _clsProperties = properties;
            CustomTitle = _clsProperties.Title;

            SetTabProperties(_clsProperties);

            if (!string.IsNullOrEmpty(_clsProperties.IGridLayout))
            {
                CustomIGrid1.LayoutObject.Text = _clsProperties.IGridLayout;
                _clsProperties.IGridLayout = string.Empty;
            }
            else
            {
                _objGridLayout.Layout = _clsProperties.CustomGridLayout;
            }

            AutoLink = _clsProperties.AutoLink;

            LoadDefault(_clsProperties);
            FillAccountsAndPositions();

            if (_clsProperties.ShowColumnsSummary != ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Checked)
            {
                CustomGridContainer.ChangeColumnsSummaryVisibility();
            }
        }

        /// <summary>
        /// Returns null for a null or empty symbol without calling the service. Otherwise it looks
        /// the symbol up in the current account only.
        /// </summary>
        private cls_PaperTradingPositionInfo GetPositionInfo(string symbol)
        {
            if (string.IsNullOrEmpty(symbol)) return null;
            return PaperTradingService.Instance.Accounts.GetPositionInfoBySymbol(_clsProperties.AccountID, symbol);
        }
        /// <summary>
        /// Closes any open popup before clearing the menu items, then adds one item per account,
        /// with the account ID in its Tag. With zero or one account, the picker and its separator
        /// are hidden; two or more show them.
        /// </summary>
        private void FillAccounts()
        {
            FlatAutoHideToolbarItem_Market.HidePopupMenu();
            FlatAutoHideToolbarItem_Market.MenuItems.Clear();
            foreach (cls_PaperTradingAccountInfo info in PaperTradingService.Instance.Accounts.ListAccounts)
            {
                FlatToolbarSubItem mItem = new FlatToolbarSubItem();
                mItem.RightToLeft = FlatAutoHideToolbarItem_Market.RightToLeft;
                mItem.ItemText = PaperTradingService.Instance.Accounts.GetName(info.ID);
                mItem.Tag = info.ID;
                mItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                mItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                mItem.ItemImage = null;
                mItem.Click += Account_MBI_SelectedValueChanged;

                FlatAutoHideToolbarItem_Market.MenuItems.Add(mItem);
            }

            if (PaperTradingService.Instance.Accounts.Count < 2)
            {
                FlatAutoHideToolbarItem_Market.Visible = false;
                FlatAutoHideToolbarSeprator_Market.Visible = false;
            }
            else
            {
                FlatAutoHideToolbarItem_Market.Visible = true;
                FlatAutoHideToolbarSeprator_Market.Visible = true;
            }
        }

        /// <summary>
        /// The chosen account ID is read from the clicked item's Tag. An empty ID is ignored. A
        /// valid one becomes the current account, updates the picker text, is saved as the
        /// application's last-used account, and the grid is refilled.
        /// </summary>
        private void Account_MBI_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string value = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);

            if (string.IsNullOrEmpty(value) == false)
            {
                _clsProperties.AccountID = value;
                FlatAutoHideToolbarItem_Market.ItemText = PaperTradingService.Instance.Accounts.GetName(_clsProperties.AccountID);
                FlatAutoHideToolbarItem_Market.Tag = _clsProperties.AccountID;
                ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.LastUsedAccountID = value;
                FillAccountsAndPositions();
            }
        }

        /// <summary>
        /// Rebuilds the account menu, clears rows and buttons together, checks the account ID and
        /// labels the picker. It then adds one row per sorted position that has company info.
        /// Price, Value, Profit and ProfitPer start as "0" until the first quote arrives. A null
        /// position list returns early, yet the finally block still sorts.
        /// </summary>
        public void FillAccountsAndPositions()
        {
            try
            {
                FillAccounts();

                CustomIGrid1.Rows.Clear();
                DicOfButtons.Clear();

                // Passes the saved ID through the service before use. Whatever comes back becomes
                // the current account for this fill and for later quote updates.
                _clsProperties.AccountID = PaperTradingService.Instance.InValidateAccountID(_clsProperties.AccountID);
                FlatAutoHideToolbarItem_Market.ItemText = PaperTradingService.Instance.Accounts.GetName(_clsProperties.AccountID);
                FlatAutoHideToolbarItem_Market.Tag = _clsProperties.AccountID;

                List<cls_PaperTradingPositionInfo> positions = PaperTradingService.Instance.Accounts.GetSortedPositions(_clsProperties.AccountID);
                if (positions == null) return;

                foreach (cls_PaperTradingPositionInfo pos in positions)
                {
                    CompanyRowInfo cInfo = MarketsInfoService.Instance.GetCompanyInfo(pos.FullSymbol);
                    // A position whose FullSymbol has no company info gets no row. It therefore
                    // receives no quotes and is not offered for double-click or context-menu
                    // orders.
                    if (cInfo != null)
                    {
                        iGRow row = CustomIGrid1.Rows.Add();
                        // The row key is the position's FullSymbol. Quote matching, button lookup,
                        // context menus and GetActiveSymbol all read symbols back from this key.
                        row.Key = pos.FullSymbol;
                        row.Cells["imgCol"].Value = MarketsInfoService.Instance.GetMarketShortName(pos.MarketAbrv);
                        row.Cells["Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(cInfo, cInfo.SymbolWithoutAbrv, GridIconType.Flash);
                        row.Cells["Company"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(cInfo, cInfo.Name, GridIconType.Flash);
                        // Quantities are stored as text with thousands separators ("N0"); for
                        // example 12500 becomes "12,500".
                        row.Cells["Qty"].Value = ConversionUtils.ToString(pos.Quantity, "N0");
                        row.Cells["FreeQty"].Value = ConversionUtils.ToString(pos.FreeQuantity, "N0");
                        // Average price and cost are formatted by the market's rules for the
                        // symbol. Price, Value, Profit and ProfitPer use the same formatting once
                        // quotes arrive.
                        row.Cells["AvgPrice"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(pos.FullSymbol, pos.AveragePrice, "N");
                        row.Cells["Cost"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(pos.FullSymbol, pos.Cost, "N");
                        row.Cells["Price"].Value = "0";
                        row.Cells["Value"].Value = "0";
                        row.Cells["Profit"].Value = "0";
                        row.Cells["ProfitPer"].Value = "0";
                        row.Cells["OrderAction"].Value = "";
                        iGCell cell = row.Cells["OrderAction"];
                        // The button is created with the row key, and the hover handlers later
                        // pass row keys to every button.
                        CustomGridButton btn = new CustomGridButton(row.Key);
                        btn.BackColor = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_BackColor;
                        btn.BackColorOnMouseHover = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_BackColor;
                        btn.ForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_ForeColor;
                        btn.ForeColorOnMouseHover = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_ForeColor;
                        btn.BorderColor = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_BackColor;
                        btn.BorderColorOnMouseHover = ObtaRia.Main.CurrentTheme.PaperTrading_MyOrders_Options_MouseOver_BackColor;
                        btn.DrawBorder = true;
                        // Dictionary.Add throws ArgumentException on a key that is already there,
                        // so each FullSymbol must occur only once in the position list.
                        DicOfButtons.Add(cell.RowKey + "," + cell.ColKey, btn);
                    }
                }

                CustomGridContainer.ColumnsSummary.Properties = _clsProperties.ColumnsSummaryProperties;

                // required to retrieve prices
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            }
            finally
            {
                // Runs even after an early return or an exception. The flag that turns a sort into
                // a refill is already cleared by then, so this sort does not start another refill.
                CustomIGrid1.Sort();
            }
        }

        /// <summary>
        /// Acts only when the update carries a Price and a row is keyed by the update's symbol.
        /// Because rows are keyed by FullSymbol, the symbol must have that same form to match. It
        /// also needs a position for that symbol in the current account, otherwise the cells stay
        /// unchanged.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_objLock)
            {
                string sr = update.CompanyInfo.Symbol;
                if (update.ChangedData.ContainsKey("Price") && CustomIGrid1.Rows.KeyExists(sr))
                {
                    cls_PaperTradingPositionInfo posInfo = PaperTradingService.Instance.Accounts.GetPositionInfoBySymbol(_clsProperties.AccountID, sr);
                    if (posInfo == null) return;

                    // The old price is parsed from the displayed cell text before it is
                    // overwritten, and the new one from the formatted quote. For example, "10.50"
                    // followed by "10.25" gives a down highlight. An equal price also counts as
                    // down, because only a strictly higher price is treated as up.
                    double oldPrice = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(CustomIGrid1.Rows[sr].Cells["Price"].Value));
                    double newPrice = ConversionUtils.ToDouble_WithHandlingSpecificValues(update.ChangedData["Price"].FormattedValue);
                    // CurrentPrice is set on the position first. Value, Cost, Profit and ProfitPer
                    // are then read back from the same position object, so their cells show what
                    // it reports after the new price.
                    posInfo.CurrentPrice = update.ChangedData["Price"].DoubleValue;
                    ChangeCellValue(CustomIGrid1.Rows[sr].Cells["Price"], FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(posInfo.FullSymbol, posInfo.CurrentPrice, "N"));
                    ChangeCellValue(CustomIGrid1.Rows[sr].Cells["Value"], FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(posInfo.FullSymbol, posInfo.CurrentValue, "N"));
                    ChangeCellValue(CustomIGrid1.Rows[sr].Cells["Cost"], FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(posInfo.FullSymbol, posInfo.Cost, "N"));
                    ChangeCellValue(CustomIGrid1.Rows[sr].Cells["Profit"], FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(posInfo.FullSymbol, posInfo.ProfitValue, "N"));
                    ChangeCellValue(CustomIGrid1.Rows[sr].Cells["ProfitPer"], FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(posInfo.FullSymbol, posInfo.ProfitValuePercentage, "N"));

                    bool isUpTrade = newPrice > oldPrice;
                    UpdatePriceHighlightColor(sr, "Price", isUpTrade);
                }
            }
        }

        /// <summary>
        /// The value is captured before the overwrite so the sorter can compare old and new values
        /// for the changed cell.
        /// </summary>
        private void ChangeCellValue(iGCell cell, object newValue)
        {
            var oldValue = cell.Value;
            cell.Value = newValue;
            _objSorter.CellValueChanged(cell, oldValue);
        }

        /// <summary>
        /// Does nothing when highlighting is off or the column does not exist. Otherwise it paints
        /// the cell in the up or down colours, marks it "+", and registers it with the highlight
        /// service under the grid's hash code, with OnFinishFadeCell as the callback.
        /// </summary>
        private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled) return;
            if (!CustomIGrid1.Cols.KeyExists(colKey)) return;
            Color bColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color fColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;

            if (!isUpTrade)
            {
                bColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                fColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            OnFadeCell(rowKey, colKey, bColor, fColor);
            HighlightService.GetInstance.Highlight(ConversionUtils.ToString(CustomIGrid1.GetHashCode()), rowKey, colKey, OnFinishFadeCell);
        }

        /// <summary>
        /// Reacts only when leaving an OrderAction cell. It clears the hover state of every button,
        /// not just the one left, then repaints the grid.
        /// </summary>
        private void IGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            if (CustomIGrid1.Cells[e.RowIndex, e.ColIndex].ColKey != "OrderAction") return;

            foreach (CustomGridButton btn in DicOfButtons.Values)
            {
                btn.IsMouseHover = false;
            }
            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Reacts only when entering an OrderAction cell. The entered row's key goes to every
        /// button through SetMouseHover, and the grid is repainted to show the change.
        /// </summary>
        private void IGrid1_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "OrderAction") return;

            foreach (CustomGridButton btn in DicOfButtons.Values)
            {
                btn.SetMouseHover(cell.RowKey);
            }
            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Draws the button only for OrderAction cells that have a dictionary entry. The bounds are
        /// set on each paint, so the button follows scrolling and column resizing, and its text is
        /// translated again each time.
        /// </summary>
        private void IGrid_DrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "OrderAction") return;
            if (!DicOfButtons.ContainsKey(cell.RowKey + "," + cell.ColKey)) return;

            CustomGridButton btn = DicOfButtons[cell.RowKey + "," + cell.ColKey];
            btn.ClientRectangle = e.Bounds;
            btn.Text = TcTextTranslation.ArabizingFormText("{{TradeBtn}}");
            btn.DrawMe(e.Graphics);
        }

        /// <summary>
        /// After any sort, the grid scrolls back to the first row when there is one.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            if (CustomIGrid1.Rows.Count > 0) CustomIGrid1.Rows[0].EnsureVisible();
        }

        /// <summary>
        /// Sets the flag only when the clicked column is the first sorted column and is currently
        /// descending, which is the click that would otherwise flip it to ascending.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            if (CustomIGrid1.SortObject.Count > 0 && CustomIGrid1.SortObject[0].ColIndex == e.ColIndex && CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
            {
                bIsColumnHeaderClicked_IGrid = true;
            }
        }

        /// <summary>
        /// Ignores sorts not caused by that header click. Clearing the flag first keeps the Sort
        /// call at the end of FillAccountsAndPositions from coming back here. The sort columns are
        /// cleared, so the refilled rows keep the service's order, and the third click on a header
        /// returns the grid to unsorted.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (!bIsColumnHeaderClicked_IGrid) return;
            bIsColumnHeaderClicked_IGrid = false;
            CustomIGrid1.SortObject.Clear();
            CustomIGrid1.Rows.Clear();
            DicOfButtons.Clear();
            FillAccountsAndPositions();
        }

        /// <summary>
        /// Only the Symbol column is compared as text. Every other column key, Company included, is
        /// compared as a number.
        /// </summary>
        private void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            string colKey = CustomIGrid1.Cols[e.ColIndex].Key;

            iGSortObject sortObject = CustomIGrid1.SortObject;
            ColumnValueType valueType = ColumnValueType.NumberValue;

            // Symbol is compared as text. Every other column is compared as a
            // number.
            if (colKey.Equals("Symbol"))
            {
                valueType = ColumnValueType.StringValue;
            }

            switch (valueType)
            {
                case ColumnValueType.DateValue:
                    if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        DateTime one = DateTime.MaxValue;
                        DateTime two = DateTime.MaxValue;
                        DateTime dt1 = default(DateTime);
                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dt1))
                        {
                            one = dt1;
                        }

                        DateTime dt2 = default(DateTime);
                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dt2))
                        {
                            two = dt2;
                        }
                        e.Result = one.CompareTo(two);
                    }
                    else
                    {
                        DateTime one = DateTime.MinValue;
                        DateTime two = DateTime.MinValue;
                        DateTime dt1 = default(DateTime);
                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dt1))
                        {
                            one = dt1;
                        }

                        DateTime dt2 = default(DateTime);
                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dt2))
                        {
                            two = dt2;
                        }

                        e.Result = one.CompareTo(two);
                    }
                    break;
                case ColumnValueType.NumberValue:
                    {
                        string value1 = ConversionUtils.ToString(e.Value1);
                        string value2 = ConversionUtils.ToString(e.Value2);
                        // Strips the market-waiting marker before parsing, so a marked price still
                        // sorts by its number.
                        value1 = value1.Replace(GlobalFlags.MarketWaitingSymbol, "");
                        value2 = value2.Replace(GlobalFlags.MarketWaitingSymbol, "");
                        double one = 0, two = 0;
                        // Text that is not numeric becomes MaxValue in ascending order and
                        // MinValue in descending order. If the grid reverses results for
                        // descending, such cells end up at the bottom in both directions. For
                        // example, ascending "5" against "abc" compares 5 with MaxValue and gives
                        // -1.
                        if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            one = !ConversionUtils.IsNumeric(value1) ? double.MaxValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(value1);
                            two = !ConversionUtils.IsNumeric(value2) ? double.MaxValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(value2);
                        }
                        else
                        {
                            one = !ConversionUtils.IsNumeric(value1) ? double.MinValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(value1);
                            two = !ConversionUtils.IsNumeric(value2) ? double.MinValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(value2);
                        }

                        e.Result = one.CompareTo(two);
                    }
                    break;
                case ColumnValueType.StringValue:

                    // Null and blank values rank after non-blank ones in ascending order and
                    // before them in descending order; two blanks are equal. Other values are
                    // compared with the invariant culture, ignoring case, so "abc" and "ABC" are
                    // equal.
                    if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        if ((e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "") && (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == ""))
                        {
                            e.Result = 0;
                        }
                        else if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                        {
                            e.Result = 1;
                        }
                        else if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                        {
                            e.Result = -1;
                        }
                        else
                        {
                            e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                    else
                    {
                        if ((e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "") && (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == ""))
                        {
                            e.Result = 0;
                        }
                        else if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                        {
                            e.Result = -1;
                        }
                        else if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                        {
                            e.Result = 1;
                        }
                        else
                        {
                            e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A left click on an OrderAction cell with a button opens the row context menu at the
        /// click point. MouseLocation is set first because the menu's Opening handler and its Sell
        /// and Add Stop actions find the row and column from it.
        /// </summary>
        private void IGrid1_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey == "OrderAction" && e.Button == MouseButtons.Left)
            {
                if (string.IsNullOrEmpty(cell.RowKey)) return;

                if (!DicOfButtons.ContainsKey(cell.RowKey + "," + cell.ColKey)) return;
                CustomIGrid1.MouseLocation = e.MousePos;
                CustomIGrid1.ContextMenuStrip.Show(CustomIGrid1, e.MousePos);
            }
        }


        /// <summary>
        /// Only the Up and Down arrows count as a row change and notify the base class through
        /// ChangedRow.
        /// </summary>
        private void IGrid1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Clicks outside any cell are ignored, and so is an empty grid. If the stored mouse
        /// position is over no row, a drag-select is started before the row change is reported.
        /// </summary>
        private void IGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null) return;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (CustomIGrid1.Rows.Count < 1) return;
                if (CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y) == null)
                {
                    CustomIGrid1.PerformAction(iGActions.DragSelect);
                }
                ChangedRow();
            }
        }

        /// <summary>
        /// A cell marked "+" keeps the colours painted by OnFadeCell until the highlight finishes.
        /// Rows are counted from the bottom: with 5 rows, index 0 gives 5 (odd, colour 2) and index
        /// 1 gives 4 (even, colour 1). The imgCol column keeps only these default colours.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell.AuxValue != null && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == "+") return;

            int rowno = CustomIGrid1.Rows.Count - e.RowIndex;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            e.BackColor = rowno % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

            if (cell.ColKey == "imgCol") return;

            // Per-column colours saved in the settings come first. Without them, the column's
            // theme colour picks the up, down, price or default set; any other theme value leaves
            // the defaults set above.
            clsMarketWatchColumnColor colors = _clsProperties.ColumnsSettings.ColumnDefaults(cell.ColKey);
            if (colors == null)
            {
                AvailableColumnInfo colInfo = PaperTradingAvailableColumns.Instance.GetColumnInfo(cell.ColKey, true);
                switch (colInfo.ThemeColor)
                {
                    case ColumnColor.DefaultColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }

            if (colors == null) return;
            e.ForeColor = rowno % 2 != 0 ? colors.Odd_ForeColor : colors.Even_ForeColor;
            e.BackColor = rowno % 2 != 0 ? colors.Odd_BackColor : colors.Even_BackColor;
            // Price and Profit text colour follows the sign of the value: "-1.25" gets the down
            // colour, a positive value the up colour, and zero keeps the column colour.
            if (cell.ColKey == "Price" || cell.ColKey == "Profit")
            {
                if (cell.Value == null) return;
                double cellValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(cell.Value));
                if (cellValue > 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if (cellValue < 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
            }
        }

        /// <summary>
        /// Double-clicking a position row, but not its order-action cell, opens the buy/sell screen
        /// with an order built from that position. It stops quietly when there is no row key, no
        /// position or no order. The unauthorized message is owned by the main form here, not by
        /// this screen.
        /// </summary>
        private void IGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell == null) return;

            if (cell.ColKey == "OrderAction") return;
            string rows = cell.RowKey;
            if (string.IsNullOrEmpty(rows)) return;

            cls_PaperTradingPositionInfo posInfo = GetPositionInfo(rows);
            if (posInfo == null) return;

            cls_PaperTradingOrderInfo newOrderInfo = PaperTradingService.Instance.CreateNewOrderFromPosition(posInfo);
            if (newOrderInfo == null) return;
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, TcAppSharedMethods.MainForm, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            PaperTradingService.Instance.OpenBuySellScreen(this, _clsProperties.AccountID, newOrderInfo, null);
        }

        /// <summary>
        /// Resizing a column by hand, whether by double-clicking a divider or by dragging, switches
        /// off automatic fill of the column widths.
        /// </summary>
        private void IGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            _clsProperties.ColumnsAutoFill = false;
        }

        private void IGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            _clsProperties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Rows are filled here, once the form loads, rather than in the constructor. The summary
        /// settings are assigned again after the summary state is brought in line.
        /// </summary>
        private void PaperTradingMyPortfolioScreen_Load(object sender, EventArgs e)
        {
            FillAccountsAndPositions();
            // Brings the summary in line with the saved state.
            if (_clsProperties.ShowColumnsSummary != ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Checked)
            {
                CustomGridContainer.ChangeColumnsSummaryVisibility();
            }

            CustomGridContainer.ColumnsSummary.Properties = _clsProperties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Stops quote delivery once the screen is disposed, matching the registration in the
        /// constructor.
        /// </summary>
        public void PaperTradingMyPortfolioScreen_Disposed(object sender, System.EventArgs e)
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// Wired to the Closing event in InitializeComponent. It unregisters from the paper-trading
        /// service and clears the static instance, so the next Instance call builds a new screen.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            PaperTradingService.Instance.UnRegisterBuyAndSellScreen(this);
            _Instance = null;
        }

        /// <summary>
        /// The "+" mark tells CellDynamicFormatting to leave this cell's highlight colours alone.
        /// </summary>
        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            iGCell cell = CustomIGrid1.Cells[rowKey, colKey];
            cell.AuxValue = "+";
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Switches finished highlights to "-" so the cells go back to their normal alternating
        /// colours. Cells whose row or column has gone, for example after a refill, are skipped.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (HighlightInfo highlight in highlights)
            {
                if (CustomIGrid1.Rows.KeyExists(highlight.RowKey) && CustomIGrid1.Cols.KeyExists(highlight.ColKey))
                {
                    CustomIGrid1.Cells[highlight.RowKey, highlight.ColKey].AuxValue = "-";
                }
            }
        }

        /// <summary>
        /// Saves the current live settings as the default properties for new instances and flags
        /// them for serialization.
        /// </summary>
        private void PaperTradingMyPortfolioScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _clsProperties.SetNeedSerializeDefaultProperties(true);
        }
        public void PrintScreen()
        {
            PrintWindow();
        }
        /// <summary>
        /// Prints the grid scaled to fit the page. PrintPreviewWindow below does the same for
        /// preview.
        /// </summary>
        public override void PrintWindow()
        {
            designIGridLayout.PrintingStyle = iGPrintingStyle.AutoSizeToFit;
            designIGridLayout.Print(CustomIGrid1);
        }
        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }
        public override void PrintPreviewWindow()
        {
            designIGridLayout.PrintingStyle = iGPrintingStyle.AutoSizeToFit;
            designIGridLayout.PrintPreview(CustomIGrid1);
        }

        public void UpdateAutoLinkScreen(string symbol)
        {

        }

        /// <summary>
        /// Reset is handed entirely to the grid container.
        /// </summary>
        public void Reset()
        {
            CustomGridContainer.Reset();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {

        }

        /// <summary>
        /// Returns null when the grid is empty or nothing is selected. Otherwise it returns the
        /// FullSymbol key of the first selected row.
        /// </summary>
        public string GetActiveSymbol()
        {
            if (CustomIGrid1.Rows.Count == 0)
            {
                return null;
            }
            if (CustomIGrid1.SelectedRows.Count == 0) return null;
            return CustomIGrid1.SelectedRows[0].Key;
        }

        /// <summary>
        /// Builds the menu for the column header. It is never attached to the grid;
        /// ContextMenuSymbol_Opening shows it when a right-click lands on the header.
        /// </summary>
        private void BuildContextMenuColumn()
        {
            ContextMenuColumn = new InternalFlatContextMenu();
            ContextMenuColumn.Opening += ContextMenuColumn_Opening;
            ContextMenuColumn_FlatContextMenuItem_ColumnsAutoResize = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ColumnsAutoResizeToFit}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ColumnsAutoReSize_Click);
            ContextMenuColumn_FlatContextMenuItem_EditColumns = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ContextMenuEditColumns}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            ContextMenuColumn_FlatMenuStripSeparator_1 = ContextMenuColumn.AddSeparator();
            ContextMenuColumn_FlatContextMenuItem_FreezeColumn = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ContextMenuFreezeColumn}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, FreezeColumnItem_Click);
            ContextMenuColumn_FlatContextMenuItem_GridColors = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ContextMenuGridColors}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            ContextMenuColumn_FlatMenuStripSeparator_2 = ContextMenuColumn.AddSeparator();
            ContextMenuColumn_FlatContextMenuItem_RemoveColumn = ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ContextMenuRemoveColumn}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, RemoveColumnItem_Click);
        }

        /// <summary>
        /// Cancels when the current column index is outside the column list. Remove Column and its
        /// separator are hidden for imgCol, so the market-name column cannot be hidden from here.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            if (CustomIGrid1.CurColIndex >= CustomIGrid1.Cols.Count)
            {
                e.Cancel = true;
                return;
            }

            string curKey = CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key;
            if (curKey == null)
            {
                e.Cancel = true;
            }

            ContextMenuColumn_FlatMenuStripSeparator_2.Visible = true;
            ContextMenuColumn_FlatContextMenuItem_RemoveColumn.Visible = true;
            if (curKey == "imgCol")
            {
                ContextMenuColumn_FlatMenuStripSeparator_2.Visible = false;
                ContextMenuColumn_FlatContextMenuItem_RemoveColumn.Visible = false;
            }
        }

        private void ColumnsAutoReSize_Click(object sender, System.EventArgs e)
        {
            CustomIGrid1.Cols.AutoWidth();
        }

        /// <summary>
        /// Freezes every column up to and including the one under the mouse. A column at Order 2
        /// gives a frozen count of 3. The count is stored in the properties as well as applied to
        /// the grid.
        /// </summary>
        private void FreezeColumnItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CONTEXT_MENU_FREEZE_COLUMN, "", "");
            iGCol column = GetContextMenuColumn();
            if (column == null) return;
            _clsProperties.FreezeColumnIndex = column.Order + 1;
            CustomIGrid1.FrozenArea.ColCount = _clsProperties.FreezeColumnIndex;
        }

        /// <summary>
        /// The column is found from the stored mouse position. A header cell is checked first, and
        /// a body cell at the same point replaces it. Null is returned when neither is found or the
        /// key is not a grid column.
        /// </summary>
        private iGCol GetContextMenuColumn()
        {
            Point mouseLoc = new Point(CustomIGrid1.MouseLocation.X, CustomIGrid1.MouseLocation.Y);
            string colKey = null;

            if (CustomIGrid1.Header.Cells.FromPoint(mouseLoc.X, mouseLoc.Y) != null)
            {
                colKey = CustomIGrid1.Header.Cells.FromPoint(mouseLoc.X, mouseLoc.Y).ColKey;
            }

            if (CustomIGrid1.Cells.FromPoint(mouseLoc.X, mouseLoc.Y) != null)
            {
                colKey = CustomIGrid1.Cells.FromPoint(mouseLoc.X, mouseLoc.Y).ColKey;
            }

            if (colKey == null)
            {
                return null;
            }

            if (CustomIGrid1.Cols.KeyExists(colKey))
            {
                return CustomIGrid1.Cols[colKey];
            }

            return null;
        }

        /// <summary>
        /// Hides the current column, not the one under the mouse, and resets freezing to none. The
        /// hidden column drops out of VisibleColumns the next time the settings are read.
        /// </summary>
        private void RemoveColumnItem_Click(object sender, EventArgs e)
        {
            if (CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key == null)
            {
                return;
            }

            CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Visible = false;
            _clsProperties.FreezeColumnIndex = 0;
            CustomIGrid1.FrozenArea.ColCount = _clsProperties.FreezeColumnIndex;
        }


        /// <summary>
        /// Attached as the grid's context menu, so both right-clicks and the OrderAction button
        /// open it. The Sell and Add Stop items carry their own feature types, separate from the
        /// authorization checks run again when they are clicked.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            ContextMenuRow = new ContextMenuSymbolControl(175, this);
            ContextMenuRow.Opening += ContextMenuSymbol_Opening;
            CustomIGrid1.ContextMenuStrip = ContextMenuRow;
            ContextMenuRow.AddItem_CompanyNameItem();
            ContextMenuRow_FlatContextMenuItem_Sell = new FlatContextMenuSubItem();
            ContextMenuRow_FlatContextMenuItem_Sell.ItemText = TcTextTranslation.ArabizingFormText("{{Sell}}");
            ContextMenuRow_FlatContextMenuItem_Sell.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            ContextMenuRow_FlatContextMenuItem_Sell.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            ContextMenuRow_FlatContextMenuItem_Sell.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            ContextMenuRow_FlatContextMenuItem_Sell.ItemImage = ObtaRia.Main.CurrentTheme.PaperTrading_Trade_Sell;
            ContextMenuRow_FlatContextMenuItem_Sell.FeatureType = Common.FeatureType.TradingBuySellStock;
            ContextMenuRow_FlatContextMenuItem_Sell.Click += ContextMenuSymbol_Sell_Click;
            ContextMenuRow.MenuItems.Add(ContextMenuRow_FlatContextMenuItem_Sell);
            ContextMenuRow_FlatContextMenuItem_AddStop = new FlatContextMenuSubItem();
            ContextMenuRow_FlatContextMenuItem_AddStop.ItemText = TcTextTranslation.ArabizingFormText("{{AddStop}}");
            ContextMenuRow_FlatContextMenuItem_AddStop.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            ContextMenuRow_FlatContextMenuItem_AddStop.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            ContextMenuRow_FlatContextMenuItem_AddStop.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            ContextMenuRow_FlatContextMenuItem_AddStop.ItemImage = ObtaRia.Main.CurrentTheme.PaperTrading_Trade_Stop;
            ContextMenuRow_FlatContextMenuItem_AddStop.FeatureType = Common.FeatureType.TradingStop;
            ContextMenuRow_FlatContextMenuItem_AddStop.Click += ContextMenuSymbol_AddStop_Click;
            ContextMenuRow.MenuItems.Add(ContextMenuRow_FlatContextMenuItem_AddStop);
            ContextMenuRow_FlatMenuStripSeparator_1 = ContextMenuRow.AddSeparator();
            ContextMenuRow.AddItem_OpenInScreenItem();
            ContextMenuRow_FlatContextMenuItem_EditColumns = ContextMenuRow.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ContextMenuEditColumns}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            ContextMenuRow_FlatMenuStripSeparator_5 = ContextMenuRow.AddSeparator();
            ContextMenuRow.AddItem_ExportTo(false, true);
            ContextMenuRow_FlatContextMenuItem_GridColors = ContextMenuRow.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ContextMenuGridColors}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            ContextMenuRow_FlatMenuStripSeparator_6 = ContextMenuRow.AddSeparator();
            ContextMenuRow_FlatContextMenuItem_ColumnsSummary = ContextMenuRow.AddMenuItem(TcTextTranslation.ArabizingFormText("{{ColumnsSummary}}"), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, ContextMenuSymbol_ColumnsSummary_Click);
            ContextMenuRow_FlatMenuStripSeparator_7 = ContextMenuRow.AddSeparator();
            ContextMenuRow_FlatContextMenuItem_Properties = ContextMenuRow.AddMenuItem(TcTextTranslation.ArabizingFormText("{{Properties}}"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, Properties_Click);
        }

        /// <summary>
        /// A right-click on the header cancels this menu and shows the column menu instead.
        /// Otherwise every item is hidden first. Over empty space, or with no rows, only the
        /// grid-wide items return. Over a row, everything returns. Over imgCol, only Sell and Add
        /// Stop stay among the items this handler controls.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs cancelEventArgs)
        {
            iGHdrRowCollection header = CustomIGrid1.Header.Rows;
            bool outside = header.FromY(CustomIGrid1.MouseLocation.Y) != null;
            if (outside)
            {
                cancelEventArgs.Cancel = true;
                ContextMenuColumn.Show(CustomIGrid1, CustomIGrid1.MouseLocation);
                return;
            }

            ContextMenuRow_FlatContextMenuItem_Sell.Visible = false;
            ContextMenuRow_FlatContextMenuItem_AddStop.Visible = false;
            ContextMenuRow_FlatMenuStripSeparator_1.Visible = false;
            ContextMenuRow.ContextMenuSymbol_OpenScreen.Visible = false;
            ContextMenuRow.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
            ContextMenuRow_FlatContextMenuItem_EditColumns.Visible = false;
            ContextMenuRow_FlatMenuStripSeparator_5.Visible = false;
            ContextMenuRow.ContextMenuSymbol_ExportTo.Visible = false;
            ContextMenuRow.ContextMenuSymbol_ExportTo_Separator.Visible = false;
            ContextMenuRow_FlatContextMenuItem_GridColors.Visible = false;
            ContextMenuRow_FlatMenuStripSeparator_6.Visible = false;
            ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Visible = false;
            ContextMenuRow_FlatMenuStripSeparator_7.Visible = false;
            ContextMenuRow_FlatContextMenuItem_Properties.Visible = false;

            iGCol column = CustomIGrid1.Cols.FromX(CustomIGrid1.MouseLocation.X);
            iGRow row = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y);

            if (column == null || row == null || CustomIGrid1.Rows.Count == 0)
            {
                ContextMenuRow_FlatContextMenuItem_EditColumns.Visible = true;
                ContextMenuRow_FlatMenuStripSeparator_5.Visible = true;
                ContextMenuRow_FlatContextMenuItem_GridColors.Visible = true;
                ContextMenuRow_FlatMenuStripSeparator_6.Visible = true;
                ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Visible = true;
                ContextMenuRow_FlatMenuStripSeparator_7.Visible = true;
                ContextMenuRow_FlatContextMenuItem_Properties.Visible = true;
                return;
            }

            ContextMenuRow_FlatContextMenuItem_Sell.Visible = true;
            ContextMenuRow_FlatContextMenuItem_AddStop.Visible = true;
            ContextMenuRow_FlatMenuStripSeparator_1.Visible = true;
            ContextMenuRow.ContextMenuSymbol_OpenScreen.Visible = true;
            ContextMenuRow.ContextMenuSymbol_OpenScreen_Separator.Visible = true;
            ContextMenuRow_FlatContextMenuItem_EditColumns.Visible = true;
            ContextMenuRow_FlatMenuStripSeparator_5.Visible = true;
            ContextMenuRow.ContextMenuSymbol_ExportTo.Visible = true;
            ContextMenuRow.ContextMenuSymbol_ExportTo_Separator.Visible = true;
            ContextMenuRow_FlatContextMenuItem_GridColors.Visible = true;
            ContextMenuRow_FlatMenuStripSeparator_6.Visible = true;
            ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Visible = true;
            ContextMenuRow_FlatMenuStripSeparator_7.Visible = true;
            ContextMenuRow_FlatContextMenuItem_Properties.Visible = true;

            string rows = row.Key;
            // A row whose symbol has no company info keeps the full menu, including the imgCol
            // case.
            if (MarketsInfoService.Instance.GetCompanyInfo(rows) == null) return;

            if (column.Key == "imgCol")
            {
                ContextMenuRow.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
                ContextMenuRow_FlatContextMenuItem_EditColumns.Visible = false;
                ContextMenuRow_FlatMenuStripSeparator_5.Visible = false;
                ContextMenuRow.ContextMenuSymbol_ExportTo.Visible = false;
                ContextMenuRow.ContextMenuSymbol_ExportTo_Separator.Visible = false;
                ContextMenuRow_FlatContextMenuItem_GridColors.Visible = false;
                ContextMenuRow_FlatMenuStripSeparator_7.Visible = false;
                ContextMenuRow_FlatContextMenuItem_Properties.Visible = false;
                ContextMenuRow_FlatMenuStripSeparator_1.Visible = false;
                ContextMenuRow.ContextMenuSymbol_OpenScreen.Visible = false;
                ContextMenuRow_FlatMenuStripSeparator_6.Visible = false;
                ContextMenuRow_FlatContextMenuItem_ColumnsSummary.Visible = false;
            }
        }

        /// <summary>
        /// Checks buy/sell authorization before logging. The row comes from the stored mouse
        /// position, so it depends on MouseLocation still pointing at the row the menu was opened
        /// on. The buy/sell screen opens with an order built from that position in the current
        /// account.
        /// </summary>
        private void ContextMenuSymbol_Sell_Click(object sender, System.EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CONTEXT_MENU_SELL, "", "");
            string rows = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Key;
            if (string.IsNullOrEmpty(rows)) return;

            cls_PaperTradingPositionInfo posInfo = GetPositionInfo(rows);
            if (posInfo == null) return;

            cls_PaperTradingOrderInfo newOrderInfo = PaperTradingService.Instance.CreateNewOrderFromPosition(posInfo);
            if (newOrderInfo == null) return;

            PaperTradingService.Instance.OpenBuySellScreen(this, _clsProperties.AccountID, newOrderInfo, null);
        }

        /// <summary>
        /// Same path as Sell, but authorized against the stop feature. The order type is set to
        /// stop-loss before the buy/sell screen opens.
        /// </summary>
        private void ContextMenuSymbol_AddStop_Click(object sender, System.EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingStop, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingStop, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.CONTEXT_MENU_ADD_STOP, "", "");
            string rows = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Key;
            if (string.IsNullOrEmpty(rows)) return;

            cls_PaperTradingPositionInfo posInfo = GetPositionInfo(rows);
            if (posInfo == null) return;

            cls_PaperTradingOrderInfo newOrderInfo = PaperTradingService.Instance.CreateNewOrderFromPosition(posInfo);
            if (newOrderInfo == null) return;

            newOrderInfo.Type = PaperTradingOrderType.Stop_Loss;
            PaperTradingService.Instance.OpenBuySellScreen(this, _clsProperties.AccountID, newOrderInfo, null);
        }

        private void EditColumns_Click(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CONTEXT_MENU_EDIT_COLUMNS, "", "");
            OpenPropertiesScreen("EditColumns");
        }

        private void Properties_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CONTEXT_MENU_PROPERTIES, "", "");
            OpenPropertiesScreen();
        }


        /// <summary>
        /// Opens the application-wide grid colours screen, not settings for this screen only. The
        /// row and column menus share this handler.
        /// </summary>
        public void GridColorsItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CONTEXT_MENU_GRID_COLORS, "", "");
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        /// <summary>
        /// Only toggles the summary. The menu check follows through the container's
        /// visibility-changed event.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            CustomGridContainer.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// Syncs VisibleColumns from the grid first, so the dialog shows the current column order.
        /// The dialog gets the object returned by CloneProperties, not _clsProperties itself. On
        /// OK, LoadDefault copies back only columns, colours and summary settings.
        /// </summary>
        private void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            _clsProperties.VisibleColumns = GetPropertiesVisibleColumns();
            Dialogs.Trading.PaperTrading.Properties_Window.PaperTradingMyPortfolioPropertiesDialog dlg = new Dialogs.Trading.PaperTrading.Properties_Window.PaperTradingMyPortfolioPropertiesDialog((clsPaperTradingMyPortfolioProperties)clsPropertiesReadWrite.CloneProperties(_clsProperties));
            if (!string.IsNullOrEmpty(selectedTab))
            {
                dlg.CurrentTab = selectedTab;
            }

            // The summary row and column are passed only when the dialog opens on the
            // ColumnsSummary tab.
            if (selectedTab == "ColumnsSummary")
            {
                dlg.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                dlg.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;

            clsPaperTradingMyPortfolioProperties prop = dlg.Properties;
            LoadDefault(prop);
        }

        /// <summary>
        /// Makes two passes: the first counts visible columns other than imgCol to size the array,
        /// and the second fills it in display order through FromOrder. For example, display order
        /// imgCol, Symbol, hidden Qty, Price gives {"Symbol","Price"}, which UpdateVisibleColumns
        /// restores.
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int visibleCounter = 0;
            int i = 0;

            for (i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                if (CustomIGrid1.Cols[i].Visible && CustomIGrid1.Cols[i].Key != "imgCol")
                {
                    visibleCounter += 1;
                }
            }

            string[] visibleColumns = new string[visibleCounter];
            int counter = 0;
            for (i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                iGCol clmn = CustomIGrid1.Cols.FromOrder(i);
                if (clmn.Visible && clmn.Key != "imgCol")
                {
                    visibleColumns[counter] = clmn.Key;
                    counter += 1;
                }
            }
            return visibleColumns;
        }
        #endregion

        #region IPaperTradingBuyAndSellScreen

        public void RefreshPurchasePowerAndPortfolio(string accountID)
        {
        }

        public void CloseScreen()
        {
        }

        /// <summary>
        /// Checks the current ID first, then refills only when the notice is for the shown account.
        /// Changes to other accounts are ignored.
        /// </summary>
        public void RefreshPositions(string accountID)
        {
            _clsProperties.AccountID = PaperTradingService.Instance.InValidateAccountID(_clsProperties.AccountID);
            if (_clsProperties.AccountID == accountID)
            {
                FillAccountsAndPositions();
            }
        }

        public void RefreshOrders(string accountID)
        {
        }

        public void RefreshTransactions(string accountID)
        {
        }

        /// <summary>
        /// Returns the key of the grid's current row, or null when there are no rows.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (CustomIGrid1.Rows.Count < 1) return null;
            return CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Key;
        }

        /// <summary>
        /// Returns the FullSymbol keys of the selected rows, or an empty list when nothing is
        /// selected.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            var symbols = new System.Collections.Generic.List<string>();
            foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.SelectedRows)
                symbols.Add(row.Key);
            return symbols;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            return CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        public string GetCompanyPrice()
        {
            return null;
        }
        #endregion

        #region QuotesSubscriber

        /// <summary>
        /// Gives the quotes service the FullSymbol key of every row, skipping empty keys. The
        /// HashSet drops duplicates.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> symbol = new HashSet<string>();
            foreach (iGRow row in CustomIGrid1.Rows)
            {
                string key = row.Key;
                if (!string.IsNullOrEmpty(key))
                {
                    symbol.Add(key);
                }
            }
            return symbol;
        }

        /// <summary>
        /// Asks for every grid column except the symbol, company and market-name ones, hidden
        /// columns included, plus "Market". HandleQuoteMessage reads only the Price field of what
        /// comes back.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> quoteRealTimeColumns = new HashSet<string>();
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (!col.Key.Equals("symbol") && !col.Key.Equals("imgCol") && !col.Key.Equals("Symbol") && !col.Key.Equals("Company"))
                {
                    quoteRealTimeColumns.Add(col.Key);
                }
            }

            quoteRealTimeColumns.Add("Market");
            return quoteRealTimeColumns;
        }

        public string QuoteFilterID()
        {
            return "DefaultFilter";
        }

        /// <summary>
        /// Drops the whole batch once the screen is disposed or before its window handle exists.
        /// Updates without company info are skipped one by one.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage update in updates)
            {
                if (update.CompanyInfo != null)
                {
                    HandleQuoteMessage(update);
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only for explicit disposal, then lets the base
            // class finish.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form text to the untranslated title key and hooks Closing to OnClosing. The
        /// shown title comes from GetWindowTitleInfo instead.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "{{PaperTradingMyPortfolioScreen}}";
            this.Closing += OnClosing;
        }

    }
}
