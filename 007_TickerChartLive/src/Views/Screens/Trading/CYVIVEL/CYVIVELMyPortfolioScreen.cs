/*
 * Lists trading account stock positions in a grid, with a toolbar to pick one portfolio or all of
 * them, sell every available quantity, or refresh. SetPortfolio clears the grid and the per-row
 * Options buttons, fetches positions from CYVIVELService and passes them to
 * PublishBulkRealTimeData. That method adds one row for each position whose company is known, then
 * signals the quote service. PushQuoteUpdates and HandleQuoteMessage then recompute value, change
 * and percent change for each row and start a fading highlight. Settings live in a
 * clsCYVIVELMyPortfolioProperties object: GetProperties fills it from the controls, SetProperties
 * and LoadDefault apply it back, and closing the form saves it as the defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL.Properties_Window;
using ObtaRia;
using Microsoft.VisualBasic;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Highlight;
using TickerChartLive_Properties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ApplicationsSharedMethods;
using Common.ServerLogger;


namespace TickerChartLive.Views.Screens.Trading.CYVIVEL
{
    /// <summary>
    /// Docked, single-instance screen listing the trading account's stock positions for one
    /// portfolio or for all portfolios ("-2"). Rows are keyed "&lt;PortfolioId&gt;_&lt;Symbol&gt;"
    /// and carry their CYVIVELPositionInfo in Tag, which the sell, sort, quote and context-menu
    /// code all cast back without type checks.
    /// </summary>
    public class CYVIVELMyPortfolioScreen : BrokerDockContent, IScreen, IContextMenuInfo, IQuotesSubscriber
    {
        #region Fields

        /// <summary>
        /// Working settings object. The constructor reads it from the stored defaults,
        /// SetProperties replaces it wholesale, and GetProperties refreshes it from the live grid
        /// and toolbar before it is saved or copied for the properties dialog.
        /// </summary>
        private clsCYVIVELMyPortfolioProperties _Properties;
        /// <summary>
        /// The one shared screen. Instance and InternalInstance create a new one only when this is
        /// null or disposed.
        /// </summary>
        public static CYVIVELMyPortfolioScreen _Instance;
        /// <summary>
        /// Receives every live cell change from ChangeCellValue, together with the value the cell
        /// held before.
        /// </summary>
        private CYVIVELGridSorter _CYVIVELGridSorter;
        /// <summary>
        /// Reads and writes the grid layout as the string kept in CustomGridLayout.
        /// </summary>
        private GridLayoutInfo _GridLayoutInfo;
        internal CustomAutoHideToolbar CustomAutoHideToolbar1;
        internal CustomGridContainerControl CustomGridContainerControl1;
        internal FenvoVo.CustomControls.CustomLoadingPanel CustomLoadingPanel;
        private FlatAutoHideToolbarItem AutoHideToolBarPortfolio;
        private FlatAutoHideToolbarSeprator Separator1;
        private FlatAutoHideToolbarItem AutoHideToolBarSellAll;
        private FlatAutoHideToolbarSeprator Separator2;
        private FlatAutoHideToolbarItem AutoHideToolBarRefresh;
        /// <summary>
        /// Positions last fetched by SetPortfolio. IGrid1_BeforeContentsSorted rebuilds the rows
        /// from this list, and HandleSessionExpired replaces it with an empty one.
        /// </summary>
        private List<CYVIVELPositionInfo> _Positions;
        /// <summary>
        /// One Options button per row, keyed by row key plus "_OPTIONS", so row "12_ABC" has the
        /// key "12_ABC_OPTIONS". It must be cleared whenever the rows are, because the draw, hover
        /// and click handlers look buttons up by that key.
        /// </summary>
        public Dictionary<string, CustomGridButton> GridButtons;
        /// <summary>
        /// Held for the whole of each quote message, so row updates from separate
        /// HandleQuoteMessage calls do not interleave.
        /// </summary>
        private object activityLocker;
        private Common.AsyncWorker.clsRequestInfo _PriceChangedUpdateCellsBackColorRequestInfo;
        /// <summary>
        /// Raised by IGrid1_ColHdrClick and consumed by the next IGrid1_BeforeContentsSorted, which
        /// then drops sorting and rebuilds the rows in fetch order.
        /// </summary>
        private bool _IsClickedToSortByCostValueColumn;
        private iGPrintManager _iGPrintManager;
        private InternalFlatContextMenu conmnuColumn;
        private FlatContextMenuSubItem conmnuColumnsAutoResize;
        private FlatContextMenuSubItem ConmnuEditColumns;
        private FlatMenuStripSeparator ConmnuColumnSeparator1;
        private FlatContextMenuSubItem conmnuFreezeColumnItem;
        private FlatContextMenuSubItem conmnuGridColorsItem;
        private FlatMenuStripSeparator ConmnuColumnSeparator2;
        private FlatContextMenuSubItem conmnuRemoveColumnItem;
        private ContextMenuSymbolControl conmnuSymbol;
        private FlatContextMenuSubItem conmnuSymbolSell;
        private FlatMenuStripSeparator Separator3;
        private FlatContextMenuSubItem conmnuSymbolEditColumns;
        private FlatMenuStripSeparator Separator4;
        private FlatContextMenuSubItem conmnuSymbolGridColors;
        private FlatMenuStripSeparator Separator5;
        /// <summary>
        /// Its Checked state stands for whether the columns summary is showing.
        /// CustomGridContainerColumnsSummaryVisibilityChanged flips it, and GetProperties,
        /// SetProperties and the Load handler read it.
        /// </summary>
        private FlatContextMenuSubItem conmnuSymbolShowColumnSummary;
        private FlatMenuStripSeparator Separator6;
        private FlatContextMenuSubItem conmnuSymbolProperties;
        private IContainer components;

        #endregion

        #region Properties

        public override ScreenType Type => ScreenType.CYVIVELMyPortfolio;

        public override Size DefaultSize => new Size(780, 300);

        /// <summary>
        /// No watchlist backs this screen, so no id is given.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        public override Trader TraderType => Trader.CYVIVEL;

        public override bool IsSingleInstance => true;

        /// <summary>
        /// Both checks must pass. The My Portfolio trading feature must be authorized, and
        /// DockableScreensService must not report the open-screen limit for this screen type as
        /// exceeded.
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
        /// The persist string is the runtime type name, a dash and the window GUID.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "-" + WindowGUID;
        }

        /// <summary>
        /// A non-empty CustomTitle wins; otherwise the translated "MyPortfolio" text becomes the
        /// title.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var windowTitleInfo = new WindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(this.CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
                windowTitleInfo.Title = new WindowTitleTextItem(this.GetWindowTitle());
            return windowTitleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("MyPortfolio", 1);
        }

        internal CustomGrid CustomIGrid1 => CustomGridContainerControl1.MainGrid;

        /// <summary>
        /// The getter builds a fresh snapshot through GetProperties. The setter casts its value, so
        /// assigning any other clsProperties subtype throws InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsCYVIVELMyPortfolioProperties) value); }
        }

        /// <summary>
        /// The portfolio id comes from the toolbar item's Tag, which SetPortfolio keeps current,
        /// and not from _Properties. Any id other than the all-portfolios value "-2" goes through
        /// InvalidatePortfolioId before it is stored. Visible columns are recomputed from the
        /// grid's current display order.
        /// </summary>
        private clsCYVIVELMyPortfolioProperties GetProperties()
        {
            _Properties.WindowGUID = WindowGUID;
            _Properties.Title = this.CustomTitle;
            base.GetTabProperties(_Properties);
            _Properties.CustomGridLayout = _GridLayoutInfo.Layout;
            _Properties.AutoLink = AutoLink;
            _Properties.VisibleColumns = GetPropertiesVisibleColumns();
            _Properties.PortfolioId = ConversionUtils.ToString(AutoHideToolBarPortfolio.Tag);
            if (_Properties.PortfolioId != "-2")
                _Properties.PortfolioId = CYVIVELService.Instance.InvalidatePortfolioId(_Properties.PortfolioId);

            _Properties.ShowColumnsSummary = conmnuSymbolShowColumnSummary.Checked;
            conmnuSymbolShowColumnSummary.Checked = _Properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = CustomGridContainerControl1.ColumnsSummary.Properties;
            return _Properties;
        }

        /// <summary>
        /// The order of steps matters. The layout is applied first, so UpdateVisibleColumns inside
        /// LoadDefault then imposes the saved column list and order on top of it. SetPortfolio runs
        /// last, so rows are built against the final columns.
        /// </summary>
        private void SetProperties(clsCYVIVELMyPortfolioProperties properties)
        {
            _Properties = properties;
            this.CustomTitle = _Properties.Title;
            base.SetTabProperties(_Properties);

            // An IGridLayout string, when present, is loaded straight into the grid's layout
            // object and then blanked. It is therefore applied once, and later saves carry only
            // CustomGridLayout.
            if (!string.IsNullOrEmpty(_Properties.IGridLayout))
            {
                CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
                _Properties.IGridLayout = string.Empty;
            }
            else
            {
                _GridLayoutInfo.Layout = _Properties.CustomGridLayout;
            }

            AutoLink = _Properties.AutoLink;
            LoadDefault(_Properties);
            SetPortfolio(_Properties.PortfolioId);

            // The summary is toggled only when its shown state (the menu item's check) differs
            // from the saved one.
            if (_Properties.ShowColumnsSummary != conmnuSymbolShowColumnSummary.Checked)
                CustomGridContainerControl1.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// Copies only the column list, the column settings and the summary settings from the given
        /// object, then applies them; title, portfolio and link settings are left as they are. The
        /// constructor passes _Properties itself, so those copies change nothing there and only the
        /// apply steps have effect.
        /// </summary>
        public void LoadDefault(clsCYVIVELMyPortfolioProperties properties)
        {
            _Properties.VisibleColumns = properties.VisibleColumns;
            _Properties.ColumnsSettings = properties.ColumnsSettings;

            // An empty saved layout leaves the grid's current layout untouched.
            if (!string.IsNullOrEmpty(_Properties.CustomGridLayout))
                _GridLayoutInfo.Layout = _Properties.CustomGridLayout;
            UpdateVisibleColumns();


            _Properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            CustomGridContainerControl1.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Hides every column except OPTIONS, then shows the saved keys in list order starting at
        /// position 1, which keeps OPTIONS ahead of them.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Key == "OPTIONS")
                    continue;

                col.Visible = false;
            }

            // A key the grid lacks is skipped but still uses up its index. For ["COMPANYSYMBOL",
            // "X", "QUANTITY"] with no "X" column, COMPANYSYMBOL gets order 1 and QUANTITY gets
            // order 3.
            for (var index = 0; index <= _Properties.VisibleColumns.Length - 1; index++)
            {
                string colKey = _Properties.VisibleColumns[index];
                if (CustomIGrid1.Cols.KeyExists(colKey))
                {
                    CustomIGrid1.Cols[colKey].Visible = true;
                    CustomIGrid1.Cols[colKey].Move(index + 1);
                    CustomIGrid1.Cols[colKey].Order = index + 1;
                }

            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// True only while an instance exists and has not been disposed.
        /// </summary>
        public static bool IsInitialized
        {
            get
            {
                if (_Instance != null)
                    return !_Instance.IsDisposed;
                return false;
            }
        }

        /// <summary>
        /// Creates, links to the orange auto-link group and docks a new screen only when none is
        /// alive. Either way, the single window is then brought to focus.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                var childForm = new CYVIVELMyPortfolioScreen();
                childForm.AutoLink = AutoLinkColor.Orange;
                OpenDockableWindow(childForm, dockSituation);
                _Instance = childForm;
            }

            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the shared screen, creating it without docking or opening it when none is alive.
        /// </summary>
        public static CYVIVELMyPortfolioScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new CYVIVELMyPortfolioScreen();

            return _Instance;
        }


        /// <summary>
        /// The setup order is load-bearing. Controls must exist before the toolbar and grid are
        /// configured, and grid columns before UpdateVisibleColumns. The context menus must exist
        /// before any GetProperties call reads the summary menu item. The sorter and layout helper
        /// must exist before LoadDefault applies the saved layout. The quote subscription is
        /// registered last and removed in the Disposed handler.
        /// </summary>
        private CYVIVELMyPortfolioScreen()
        {
            GridButtons = new Dictionary<string, CustomGridButton>();
            activityLocker = new object();
            _iGPrintManager = new iGPrintManager();

            InitializeComponent();
            // Defaults are read after InitializeComponent but before the steps that read
            // _Properties, such as UpdateVisibleColumns and FillPortfolios.
            _Properties = (clsCYVIVELMyPortfolioProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsCYVIVELMyPortfolioProperties));


            InitDesigner();
            SetControlsDirection();
            InitFlatToolbar();
            // Hands the auto-hide toolbar to the base class as this screen's toolbar.
            this.Toolbar = CustomAutoHideToolbar1;
            InitGrid();
            UpdateVisibleColumns();

            BuildContextMenuColumn();
            BuildContextMenuSymbol();
            FillPortfolios();

            _CYVIVELGridSorter = new CYVIVELGridSorter(CustomIGrid1);
            _GridLayoutInfo = new GridLayoutInfo(CustomIGrid1);

            // Starts with no sort keys, so rows first appear in the order PublishBulkRealTimeData
            // adds them.
            _CYVIVELGridSorter.SortGrid.SortObject.Clear();


            LoadDefault(_Properties);


            QuotesTopicService.Instance.RegisterSubscriber(this);

            this.Load += CYVIVELMyPortfolioScreen_Load;
            this.FormClosing += CYVIVELMyPortfolioScreen_FormClosing;
            this.Disposed += CYVIVELMyPortfolioScreen_Disposed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "CYVIVELMyPortfolioScreen";
        }

        /// <summary>
        /// Builds the toolbar, loading panel and grid container and sets the grid's fixed
        /// appearance. InitGrid later replaces the gridline and selection colors set here with the
        /// application's grid colors.
        /// </summary>
        private void InitDesigner()
        {
            this.BackColor = Main.CurrentTheme.ChildForm_BackColor;

            CustomAutoHideToolbar1 = new CustomAutoHideToolbar();
            CustomLoadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();
            CustomGridContainerControl1 = new CustomGridContainerControl();
            (CustomIGrid1).BeginInit();
            SuspendLayout();


            CustomAutoHideToolbar1.Dock = DockStyle.Top;
            CustomAutoHideToolbar1.Location = new Point(0, 0);
            CustomAutoHideToolbar1.Name = "CustomAutoHideToolbar1";
            CustomAutoHideToolbar1.Padding = new Padding(5);
            CustomAutoHideToolbar1.Size = new Size(866, 30);
            CustomAutoHideToolbar1.TabIndex = 24;
            CustomAutoHideToolbar1.TabStop = true;

            CustomLoadingPanel.Location = new Point(0, 0);

            CustomLoadingPanel.Dock = DockStyle.Fill;
            CustomGridContainerControl1.Dock = DockStyle.Fill;
            // Clicking the settings of a summary cell opens the properties dialog on its column
            // summary tab, focused on that cell.
            CustomGridContainerControl1.ColumnsSummary.SummaryCellSettingsOnClick +=
                ColumnsSummaryCellSettings_Click;
            CustomGridContainerControl1.ColumnsSummaryVisibilityChanged +=
                CustomGridContainerColumnsSummaryVisibilityChanged;
            // All grid behavior is wired here: formatting, Options button drawing and hover,
            // orders from double-click and mouse-down, and the three sort events that together
            // allow a reset to fetch order.
            CustomIGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            CustomIGrid1.CellDoubleClick += IGrid1_CellDoubleClick;
            CustomIGrid1.KeyUp += IGrid1_KeyUp;
            CustomIGrid1.MouseDown += IGrid1_MouseDown;
            CustomIGrid1.CustomDrawCellForeground += NormalGridOnCustomDrawCellForeground;
            CustomIGrid1.AfterContentsSorted += IGrid1_AfterContentsSorted;
            CustomIGrid1.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            CustomIGrid1.CustomSort += IGrid1_CustomSort;
            CustomIGrid1.CellMouseDown += NormalGridOnCellMouseDown;
            CustomIGrid1.CellMouseLeave += NormalGridOnCellMouseLeave;
            CustomIGrid1.CellMouseEnter += NormalGridOnCellMouseEnter;
            CustomIGrid1.ColHdrClick += IGrid1_ColHdrClick;
            CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.None;


            CustomIGrid1.Dock = DockStyle.Fill;
            CustomIGrid1.Header.Height = 25;

            CustomIGrid1.HorizontalGridlinesColor = SystemColors.ControlDark;


            CustomIGrid1.HotTracking = false;
            // These flags decide what the saved layout string restores: the column set, grid size
            // and indents, with the column sequence kept fixed.
            CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.KeepColsFixedSequence | iGLayoutFlags.RestoreGridSize
                                                                                  | iGLayoutFlags.RestoreCols |
                                                                                  iGLayoutFlags.RestoreIndents
                                                                                  | iGLayoutFlags.AutoAssignCollections;
            CustomIGrid1.Location = new Point(0, 30);
            CustomIGrid1.Name = "CustomIGrid1";
            CustomIGrid1.PageCapacity = 300;
            CustomIGrid1.SelCellsForeColor = Color.Empty;
            CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
            CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            CustomIGrid1.ShowHorizontalGridlines = true;
            CustomIGrid1.ShowVerticalGridlines = true;
            CustomIGrid1.SingleClickEdit = true;
            CustomIGrid1.Size = new Size(866, 426);
            CustomIGrid1.TabIndex = 23;
            CustomIGrid1.VerticalGridlinesColor = SystemColors.ControlDark;


            this.Controls.Add(CustomGridContainerControl1);
            this.Controls.Add(CustomAutoHideToolbar1);
            this.Controls.Add(CustomLoadingPanel);
            (CustomIGrid1).EndInit();

            ResumeLayout(false);

        }

        /// <summary>
        /// In Arabic mode the whole form is mirrored right to left.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenPropertiesScreen("ColumnSummarySettings", rowIndex, colKey);
        }

        /// <summary>
        /// Flips the menu check on each visibility change. The check therefore mirrors the summary
        /// only while the two start out in agreement.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            conmnuSymbolShowColumnSummary.Checked = !conmnuSymbolShowColumnSummary.Checked;
        }

        /// <summary>
        /// Adds, in order, the portfolio picker, a separator, Sell All, a separator and Refresh.
        /// The picker's items are rebuilt each time its popup is about to show.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
                (CustomAutoHideToolbar1).RightToLeft = RightToLeft.Yes;

            AutoHideToolBarPortfolio = new FlatAutoHideToolbarItem();
            // Stays empty until SetPortfolio writes the chosen portfolio's name.
            AutoHideToolBarPortfolio.ItemText = "";
            AutoHideToolBarPortfolio.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideToolBarPortfolio.ItemFont = Main.CurrentTheme.NormalFont;
            AutoHideToolBarPortfolio.ItemImage = Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            AutoHideToolBarPortfolio.ItemBeforePopUpShow = AutoHideToolBarPortfolio_BeforeShow;

            if (GlobalFlags.IsArabic)
                (AutoHideToolBarPortfolio).RightToLeft = RightToLeft.Yes;
            CustomAutoHideToolbar1.Controls.Add(AutoHideToolBarPortfolio);


            Separator1 = new FlatAutoHideToolbarSeprator();
            CustomAutoHideToolbar1.Controls.Add(Separator1);


            AutoHideToolBarSellAll = new FlatAutoHideToolbarItem();
            AutoHideToolBarSellAll.ItemText = TcTextTranslation.ArabizingFormText("Sell All", 17);
            AutoHideToolBarSellAll.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideToolBarSellAll.ItemFont = Main.CurrentTheme.NormalFont;
            AutoHideToolBarSellAll.ItemImage = null;
            AutoHideToolBarSellAll.Click += SellAll_Click;
            if (GlobalFlags.IsArabic)
                (AutoHideToolBarSellAll).RightToLeft = RightToLeft.Yes;
            CustomAutoHideToolbar1.Controls.Add(AutoHideToolBarSellAll);


            Separator2 = new FlatAutoHideToolbarSeprator();
            CustomAutoHideToolbar1.Controls.Add(Separator2);


            AutoHideToolBarRefresh = new FlatAutoHideToolbarItem();
            AutoHideToolBarRefresh.ItemText = TcTextTranslation.ArabizingFormText("Refresh", 2);
            AutoHideToolBarRefresh.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideToolBarRefresh.ItemFont = Main.CurrentTheme.NormalFont;
            AutoHideToolBarRefresh.ItemImage = Main.CurrentTheme.AlertsCenter_Refresh;
            AutoHideToolBarRefresh.Click += Refresh_Click;
            if (GlobalFlags.IsArabic)
                (AutoHideToolBarRefresh).RightToLeft = RightToLeft.Yes;
            CustomAutoHideToolbar1.Controls.Add(AutoHideToolBarRefresh);
        }

        /// <summary>
        /// Authorization for closing positions is checked first, then login. When the user is not
        /// logged in, login is started and the click ends, so the user must click again afterwards.
        /// </summary>
        private void SellAll_Click(object sender, EventArgs e)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingClosingPosition,
                BrokersController.TraderAuthorizedMarketAbrv, out var unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingClosingPosition, this,
                    unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }
            if (!CYVIVELService.Instance.IsLoggedIn())
            {
                CYVIVELService.Instance.Login();
                return;
            }

            var selectedPositions = new List<CYVIVELPositionInfo>();

            // Every row is scanned, not only the selected ones, and only positions with some
            // available quantity are kept. Positions whose company was unknown never got a row, so
            // they are not included.
            for (var rowElement = 0; rowElement < (CustomIGrid1).Rows.Count; rowElement++)
            {
                var position = (CYVIVELPositionInfo)(CustomIGrid1).Rows[rowElement].Tag;

                if (position.AvailableQuantity > 0)
                    selectedPositions.Add(position);
            }

            // With nothing to sell, a warning is shown instead of the confirmation.
            if (selectedPositions.Count == 0)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Warning", 0),
                        "", TcTextTranslation.ArabizingFormText(
                            "There are no available quantities to sell.", 19)), this);
                return;
            }

            var result = MessageBoxService.ShowMessageBox(
                new QuestionMessageBoxParams(
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Question", 0), "",
                    TcTextTranslation.ArabizingFormText(
                        "Do you want to proceed and sell all of the available quantities ?", 18)), this);

            // Any answer other than Yes cancels.
            if (result != DialogResult.Yes)
                return;

            new CYVIVELCloseSeveralPositionsDialog(selectedPositions).ShowDialog();
        }

        /// <summary>
        /// The loading panel is shown before asking the service to refresh; PublishBulkRealTimeData
        /// and HandleSessionExpired hide it again.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            if (!CYVIVELService.Instance.IsLoggedIn())
            {
                CYVIVELService.Instance.Login();
                return;
            }

            CustomLoadingPanel.ShowLoadingImage();
            CYVIVELService.Instance.RefreshMyPositions();
        }

        private void AutoHideToolBarPortfolio_BeforeShow(object sender, EventArgs e)
        {
            FillPortfolios();
        }

        /// <summary>
        /// Rebuilds the picker from the service each time: one item per portfolio, tagged with its
        /// id, then an "All Portfolios" item tagged "-2". With no portfolios the menu stays empty,
        /// without even the all-portfolios item.
        /// </summary>
        private void FillPortfolios()
        {
            AutoHideToolBarPortfolio.MenuItems.Clear();


            if (CYVIVELService.Instance.GetPortfoliosCount() == 0)
                return;
            foreach (var portfolio in CYVIVELService.Instance.GetAllPortfolios())
            {
                var mbiPortfolio = new FlatToolbarSubItem();
                mbiPortfolio.RightToLeft = AutoHideToolBarPortfolio.RightToLeft;
                mbiPortfolio.ItemText = CYVIVELService.Instance.GetPortfolioName(portfolio.PortfolioId);
                mbiPortfolio.Tag = portfolio.PortfolioId;
                mbiPortfolio.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                mbiPortfolio.TextFont = Main.CurrentTheme.NormalFont;
                mbiPortfolio.ItemImage = null;
                mbiPortfolio.Click += Portfolio_MBI_SelectedValueChanged;
                AutoHideToolBarPortfolio.MenuItems.Add(mbiPortfolio);
            }

            var mbiAllPortfolios = new FlatToolbarSubItem();
            mbiAllPortfolios.RightToLeft = AutoHideToolBarPortfolio.RightToLeft;
            mbiAllPortfolios.ItemText = TcTextTranslation.ArabizingFormText("All Portfolios", 20);
            mbiAllPortfolios.Tag = "-2";
            mbiAllPortfolios.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mbiAllPortfolios.TextFont = Main.CurrentTheme.NormalFont;
            mbiAllPortfolios.ItemImage = null;
            mbiAllPortfolios.Click += Portfolio_MBI_SelectedValueChanged;
            AutoHideToolBarPortfolio.MenuItems.Add(mbiAllPortfolios);


            // An unset portfolio id falls back to all portfolios. This runs only when at least one
            // portfolio exists.
            if (string.IsNullOrEmpty(_Properties.PortfolioId))
                _Properties.PortfolioId = ConversionUtils.ToString(mbiAllPortfolios.Tag);
        }

        private void Portfolio_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            // An empty tag is ignored, and the current portfolio stays.
            var portfolioId = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);

            if (!string.IsNullOrEmpty(portfolioId))
                SetPortfolio(portfolioId);
        }

        /// <summary>
        /// OPTIONS is added first, at 80 pixels, and is drawn by
        /// NormalGridOnCustomDrawCellForeground. The remaining columns come from this screen's
        /// column catalog.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;

            var col = CustomIGrid1.AddDefaultColumn("OPTIONS", "", 80, false, true, false);
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col.MinWidth = 80;
            col.SortType = iGSortType.Default;

            var columns = CYVIVELAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.CYVIVELMyPortfolio,
                AvailableColumnCategory.None);
            for (var i = 0; i < columns.Length; i++)
            {
                var info = columns[i];
                switch (info.Name)
                {
                    case "COMPANYSYMBOL":
                        // Symbol and name are icon columns with a Colorize icon;
                        // PublishBulkRealTimeData fills them with matching icon cell values.
                        CustomIGrid1.AddColumnWithIcons(info.Name, info.Caption, info.Width, info.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.Colorize, 1) }, true, false);
                        break;
                    case "COMPANYNAME":
                        CustomIGrid1.AddColumnWithIcons(info.Name, info.Caption, info.Width, info.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.Colorize, 2) }, true, false);
                        break;
                    default:
                        CustomIGrid1.AddDefaultColumn(info.Name, info.Caption, info.Width, info.NeedNumbersFont, true, false);
                        break;
                }
            }


            //Change default columns colors
            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .ShowVerticalGridlines;
            // Gridline and selection settings come from the application's grid colors, replacing
            // the fixed values from InitDesigner.
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .HorizontalGridlinesColor;
            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                .SelectedRow_BorderColor;
        }

        /// <summary>
        /// Clicking an Options cell opens the buy/sell screen for that row's position. The cell
        /// must be in OPTIONS, on a real row, carry the symbol PublishBulkRealTimeData wrote into
        /// AuxValue, and have a registered button. Authorization is checked before the order is
        /// built.
        /// </summary>
        private void NormalGridOnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            var cell = (CustomIGrid1).Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != "OPTIONS")
                return;

            if (cell.RowIndex >= (CustomIGrid1).Rows.Count)
                return;

            if (string.IsNullOrEmpty(ConversionUtils.ToString(cell.AuxValue)))
                return;

            var info = (CYVIVELPositionInfo)cell.Row.Tag;
            if (info == null)
                return;

            if (!GridButtons.ContainsKey(cell.RowKey + "_" + cell.ColKey))
                return;

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock,
                BrokersController.TraderAuthorizedMarketAbrv, out var unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this,
                    unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            // A null order from the service ends the click silently.
            var item = CYVIVELService.Instance.CreateNewOrderFromPosition(info);


            if (item == null)
                return;

            CYVIVELService.Instance.OpenBuySellScreen(this, item.PortfolioId, item);
        }

        /// <summary>
        /// Always starts from an empty grid and button map. "-2" loads every portfolio's positions;
        /// any other id first goes through InvalidatePortfolioId, and the result becomes both the
        /// label source and the toolbar Tag that GetProperties saves. Positions are fetched only
        /// while the application reports an internet connection; otherwise the grid stays empty.
        /// The window title is updated even if a step throws.
        /// </summary>
        public void SetPortfolio(string portfolioId)
        {
            try
            {
                CustomIGrid1.Rows.Clear();
                GridButtons.Clear();
                _Properties.PortfolioId = portfolioId;

                if (_Properties.PortfolioId == "-2")
                    AutoHideToolBarPortfolio.ItemText = TcTextTranslation.ArabizingFormText("All Portfolios", 20);
                else
                {
                    _Properties.PortfolioId = portfolioId = CYVIVELService.Instance.InvalidatePortfolioId(_Properties.PortfolioId);
                    AutoHideToolBarPortfolio.ItemText = CYVIVELService.Instance.GetPortfolioName(portfolioId);
                }

                AutoHideToolBarPortfolio.Tag = portfolioId;


                if (ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    _Positions = _Properties.PortfolioId == "-2" ? CYVIVELService.Instance.GetAllPositions() : CYVIVELService.Instance.GetPositions(portfolioId);
                    PublishBulkRealTimeData(_Positions);
                    CustomGridContainerControl1.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
                }
            }
            finally
            {
                UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Each position becomes one row keyed "&lt;PortfolioId&gt;_&lt;Symbol&gt;" with the
        /// position in Tag. Positions whose symbol has no company info are skipped and get no row,
        /// button or quotes. After the rows are built, the quote service is told that the
        /// subscribed topics changed. Sorting and hiding the loading panel run in finally, so they
        /// happen even when building fails.
        /// </summary>
        private void PublishBulkRealTimeData(List<CYVIVELPositionInfo> positions)
        {
            try
            {
                if (positions != null)
                {
                    foreach (var position in positions)
                    {
                        var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);

                        if (companyInfo == null)
                            continue;

                        var row = CustomIGrid1.Rows.Add();

                        row.Key = position.PortfolioId + "_" + companyInfo.Symbol;
                        row.Tag = position;


                        row.Cells["COMPANYSYMBOL"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo,
                            companyInfo.SymbolWithoutAbrv, GridIconType.Colorize);
                        row.Cells["COMPANYNAME"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo,
                            companyInfo.Name, GridIconType.Colorize);
                        row.Cells["PORTFOLIO"].Value = CYVIVELService.Instance.GetPortfolioName(position.PortfolioId);
                        row.Cells["QUANTITY"].Value = ConversionUtils.ToString(position.Quantity, "#,###");
                        row.Cells["AVAILABLE_QUANTITY"].Value = ConversionUtils.ToString(position.AvailableQuantity, "#,###");
                        row.Cells["BLOCKED_QUANTITY"].Value = ConversionUtils.ToString(position.BlockedQuantityForSellOrders, "#,###");
                        // The format is "N" plus the company's number of decimal places, so a
                        // company with 3 decimals gets "N3".
                        row.Cells["TOTAL_COST"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(position.Symbol, position.AverageCostPrice, "N" + companyInfo.NumberOfDecimalPlaces);
                        row.Cells["CURRENCY"].Value = "JD";
                        row.Cells["CURRENT_VALUE"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(position.Symbol, position.CostValue, "N" + companyInfo.NumberOfDecimalPlaces);
                        row.Cells["FINANCIAL_STATUS"].Value = "Settled";
                        row.Cells["CHANGE"].Value = "JD";
                        row.Cells["PERCENTCHANGE"].Value = "N0";


                        // The OPTIONS cell's AuxValue holds the symbol, which
                        // NormalGridOnCellMouseDown requires to be non-empty. The button is
                        // registered under the same key the draw and click handlers build.
                        // Dictionary.Add throws on a repeated key, so a second position with the
                        // same portfolio and symbol ends the loop, and the positions after it get
                        // no rows.
                        var cellWithContextMenu = row.Cells["OPTIONS"];
                        cellWithContextMenu.AuxValue = companyInfo.Symbol;
                        var btn = new CustomGridButton(row.Key);
                        GridButtons.Add(cellWithContextMenu.RowKey + "_" + cellWithContextMenu.ColKey, btn);
                        btn.DrawBorder = false;
                    }
                }

                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            }
            finally
            {
                CustomIGrid1.Sort();
                CustomLoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// For each row holding the quoted symbol, market value is last trade times held quantity,
        /// divided by 100 for Sukuk-market companies. Change is market value minus cost value, and
        /// percent change is that difference over cost value, times 100. Example: last 2.5,
        /// quantity 1000 and cost 2000 give value 2500, change 500 and 25 percent. A Sukuk last of
        /// 101 on quantity 10 gives a value of 10.1.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (activityLocker)
            {
                var symbol = update.CompanyInfo.Symbol;

                // In all-portfolios mode the same symbol can sit in several rows, one per
                // portfolio, and each of them is updated.
                foreach (var rowKey in GetSymbolRowKeys(symbol))
                {
                    var position = (CYVIVELPositionInfo)(CustomIGrid1).Rows[rowKey].Tag;

                    // The message must carry a last-trade field, because it is read by indexer for
                    // each row.
                    var lastTradeValue = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue;
                    var positionQuantity = position.Quantity;
                    var costValue = position.CostValue;
                    var marketValue = lastTradeValue * positionQuantity;

                    if (MarketsInfoService.Instance.IsCompanyInSukukMarket(symbol))
                        marketValue = marketValue / 100;

                    // The old price is read before the cell is overwritten so highlighting can
                    // compare it with the new one. An unchanged price counts as not up and gets
                    // the down colors.
                    var oldPrice = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString((CustomIGrid1).Rows[rowKey].Cells["LASTTRADE"].Value));
                    var newFormattedPrice =
                        update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].FormattedValue;
                    var newPrice = ConversionUtils.ToDouble_WithHandlingSpecificValues(newFormattedPrice);

                    // Writes go through ChangeCellValue so the sorter learns of each change.
                    ChangeCellValue((CustomIGrid1).Cells[rowKey, "LASTTRADE"], newFormattedPrice);
                    ChangeCellValue((CustomIGrid1).Cells[rowKey, "CURRENTVALUE"], FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, ConversionUtils.ToString(marketValue), symbol));
                    ChangeCellValue((CustomIGrid1).Cells[rowKey, "CHANGE"], FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, ConversionUtils.ToString(marketValue - costValue), symbol));
                    ChangeCellValue((CustomIGrid1).Cells[rowKey, "PERCENTCHANGE"],
                        FormattingValuesUtilsForLive.Instance.FormatField("PERCENTCHANGE", ConversionUtils.ToString((marketValue - costValue) / costValue * 100), symbol));

                    var isUpTrade = newPrice > oldPrice;
                    UpdatePriceHighlightColor(rowKey, "LASTTRADE", isUpTrade);
                }
            }
        }

        /// <summary>
        /// Keys are gathered and returned as a list, so callers work on a snapshot rather than on
        /// the grid's row collection. Every row's Tag is cast to a position.
        /// </summary>
        private List<string> GetSymbolRowKeys(string symbol)
        {
            var rowKeys = new List<string>();

            foreach (iGRow row in (CustomIGrid1).Rows)
            {
                if (!(((CYVIVELPositionInfo)row.Tag).Symbol == symbol))
                    continue;

                rowKeys.Add(row.Key);
            }

            return rowKeys;
        }

        /// <summary>
        /// The old value is captured before assignment because the sorter is given both values.
        /// </summary>
        private void ChangeCellValue(iGCell cell, object newValue)
        {
            var oldValue = cell.Value;
            cell.Value = newValue;

            _CYVIVELGridSorter.CellValueChanged(cell, oldValue);
        }

        /// <summary>
        /// Does nothing when highlighting is off in the grid colors or the column is not in the
        /// grid. OnFadeCell paints the cell at once and marks it "Fade", so dynamic formatting
        /// leaves it alone. HighlightService, keyed by this grid's hash code, is handed
        /// OnFinishFadeCell as its finish callback.
        /// </summary>
        private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
                return;

            if (!CustomIGrid1.Cols.KeyExists(colKey))
                return;

            var backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            var foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;

            if (!isUpTrade)
            {
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            OnFadeCell(rowKey, colKey, backColor, foreColor);

            HighlightService.GetInstance.Highlight(ConversionUtils.ToString(CustomIGrid1.GetHashCode()), rowKey, colKey,
                OnFinishFadeCell);
        }

        #endregion

        #region Grid Events

        /// <summary>
        /// The arrow keys move the current row, so the row change handler runs after them.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up))
                ChangedRow();
        }

        /// <summary>
        /// Left clicks on a cell run the row change handler. When the mouse Y lies past the last
        /// row, the selection is cleared first.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if ((CustomIGrid1).Cells.FromPoint(e.X, e.Y) == null)
                return;

            if (e.Button == MouseButtons.Left)
            {
                if ((CustomIGrid1).Rows.Count > 0)
                {
                    if ((CustomIGrid1).Rows.FromY(CustomIGrid1.MouseLocation.Y) == null)
                        (CustomIGrid1).PerformAction(iGActions.SelectionReset);

                    ChangedRow();
                }
            }
        }

        /// <summary>
        /// Double-clicking any cell outside Options opens the buy/sell screen, prefilled from the
        /// row's position. The order is built first, and authorization is checked only when an
        /// order was produced.
        /// </summary>
        private void IGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            var cell = (CustomIGrid1).Cells[e.RowIndex, e.ColIndex];

            if (cell == null)
                return;

            if (cell.ColKey == "OPTIONS")
                return;

            var info = (CYVIVELPositionInfo)cell.Row.Tag;

            if (info == null)
                return;

            var item = CYVIVELService.Instance.CreateNewOrderFromPosition(info);

            if (item == null)
                return;

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock,
                BrokersController.TraderAuthorizedMarketAbrv, out var unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this,
                    unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }
            CYVIVELService.Instance.OpenBuySellScreen(this, item.PortfolioId, item);
        }

        /// <summary>
        /// Cells marked "Fade" keep the highlight colors that OnFadeCell set. Parity is counted
        /// from the bottom: with 5 rows, row 0 gives 5 (odd, DefaultColumnColor2) and row 1 gives 4
        /// (even, DefaultColumnColor1). OPTIONS keeps these defaults. Other columns take saved
        /// column colors, or else the theme colors of their column type. CHANGE and PERCENTCHANGE
        /// then take the up or down price color by sign, and zero keeps the column color.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var cell = (CustomIGrid1).Cells[e.RowIndex, e.ColIndex];
            if (cell.AuxValue != null && 
                (cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) ==
                 "Fade"))
                return;


            var rowNumber = (CustomIGrid1).Rows.Count - e.RowIndex;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            e.BackColor = rowNumber % 2 != 0 ? 
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : 
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

            if (cell.ColKey == "OPTIONS")
                return;

            // Saved per-column colors win over theme colors. A column type outside the four
            // handled ones keeps the row defaults set above.
            var columnColor = _Properties.ColumnsSettings.ColumnDefaults(cell.ColKey);
            if (columnColor == null)
            {
                var colColorType =
                    CYVIVELAvailableColumns.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;
                switch (colColorType)
                {
                    case ColumnColor.DefaultColor:
                        columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
                            ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }
            if (columnColor == null)
                return;

            e.ForeColor = rowNumber % 2 != 0 ? columnColor.Odd_ForeColor : columnColor.Even_ForeColor;
            e.BackColor = rowNumber % 2 != 0 ? columnColor.Odd_BackColor : columnColor.Even_BackColor;

            if (cell.ColKey == "CHANGE" || cell.ColKey == "PERCENTCHANGE")
            {
                if (cell.Value == null)
                    return;

                var selectValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(cell.Value));

                if (selectValue > 0)
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                else if (selectValue < 0)
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
            }
        }

        /// <summary>
        /// Unregisters from the quote service so no updates reach the disposed screen.
        /// </summary>
        public void CYVIVELMyPortfolioScreen_Disposed(object sender, EventArgs e)
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }

        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            var cell = (CustomIGrid1).Cells[rowKey, colKey];
            cell.AuxValue = "Fade";
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Marks highlighted cells that still exist as "Unfade", so dynamic formatting colors them
        /// again. Rows or columns removed in the meantime are skipped.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (var highlight in highlights)
                if ((CustomIGrid1).Rows.KeyExists(highlight.RowKey) &&
                    (CustomIGrid1).Cols.KeyExists(highlight.ColKey))
                    (CustomIGrid1).Cells[highlight.RowKey, highlight.ColKey].AuxValue = "Unfade";
        }


        /// <summary>
        /// Leaving an Options cell clears hover on every button and repaints the grid.
        /// </summary>
        private void NormalGridOnCellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cell = (CustomIGrid1).Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "OPTIONS")
                return;

            if (cell.RowIndex >= (CustomIGrid1).Rows.Count)
                return;

            foreach (CustomGridButton btnCommodity in GridButtons.Values) btnCommodity.IsMouseHover = false;

            (CustomIGrid1).Refresh();
        }

        /// <summary>
        /// Entering an Options cell passes that row key to every button, then repaints the grid.
        /// </summary>
        private void NormalGridOnCellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cell = (CustomIGrid1).Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "OPTIONS")
                return;

            if (cell.RowIndex >= (CustomIGrid1).Rows.Count)
                return;

            foreach (CustomGridButton btnCommodity in GridButtons.Values) btnCommodity.SetMouseHover(cell.RowKey);
            (CustomIGrid1).Refresh();

        }

        /// <summary>
        /// Each paint of an Options cell re-applies the theme colors and translated caption to that
        /// row's button, sizes it to the cell bounds and draws it. Rows without a registered button
        /// draw nothing.
        /// </summary>
        private void NormalGridOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            var cell = (CustomIGrid1).Cells[e.RowIndex, e.ColIndex];
            if (cell.ColKey != "OPTIONS")
                return;

            if (cell.RowIndex >= (CustomIGrid1).Rows.Count)
                return;

            var info = (CYVIVELPositionInfo)cell.Row.Tag;
            if (info == null)
                return;

            if (!GridButtons.ContainsKey(cell.RowKey + "_" + cell.ColKey))
                return;

            var btn = GridButtons[cell.RowKey + "_" + cell.ColKey];

            btn.ClientRectangle = e.Bounds;
            btn.Text = TcTextTranslation.ArabizingFormText("Options ▼", 11);
            btn.BackColor = Main.CurrentTheme.CYVIVEL_MyPortfolio_Options_BackColor;
            btn.BackColorOnMouseHover = Main.CurrentTheme.CYVIVEL_MyPortfolio_Options_MouseOver_BackColor;
            btn.ForeColor = Main.CurrentTheme.CYVIVEL_MyPortfolio_Options_MouseOver_ForeColor;
            btn.ForeColorOnMouseHover = Main.CurrentTheme.CYVIVEL_MyPortfolio_Options_MouseOver_ForeColor;
            btn.BorderColor = Main.CurrentTheme.CYVIVEL_MyPortfolio_Options_BackColor;
            btn.BorderColorOnMouseHover = Main.CurrentTheme.CYVIVEL_MyPortfolio_Options_MouseOver_BackColor;
            btn.DrawBorder = true;
            btn.DrawMe(e.Graphics);
        }

        /// <summary>
        /// After any sort, the view scrolls back to the first row.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            if ((CustomIGrid1).Rows.Count > 0)
                (CustomIGrid1).Rows[0].EnsureVisible();
        }

        /// <summary>
        /// Sets the reset flag when the clicked header belongs to the column the grid currently
        /// sorts by first and that sort is descending.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            if ((CustomIGrid1).SortObject.Count > 0 &&
                (CustomIGrid1).SortObject[0].ColIndex == e.ColIndex &&
                (CustomIGrid1).SortObject[0].SortOrder == iGSortOrder.Descending)
                _IsClickedToSortByCostValueColumn = true;
        }

        /// <summary>
        /// When the flag is set, the sort keys are cleared and the rows are rebuilt from
        /// _Positions, which returns the grid to fetch order. The buttons must be cleared with the
        /// rows because PublishBulkRealTimeData registers them again.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (!_IsClickedToSortByCostValueColumn)
                return;

            _IsClickedToSortByCostValueColumn = false;

            (CustomIGrid1).SortObject.Clear();
            (CustomIGrid1).Rows.Clear();
            GridButtons.Clear();

            PublishBulkRealTimeData(_Positions);
        }

        /// <summary>
        /// Only COMPANYNAME compares as text; every other column compares as numbers after any "%"
        /// signs are removed. The column's own entry in the sort list supplies the direction that
        /// decides the placeholder values.
        /// </summary>
        private void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            var colKey = (CustomIGrid1).Cols[e.ColIndex].Key;

            var sortObject = (CustomIGrid1).SortObject;

            var colValueType = ColumnValueType.NumberValue;

            if (colKey == "COMPANYNAME")
                colValueType = ColumnValueType.StringValue;

            switch (colValueType)
            {
                case ColumnValueType.NumberValue:
                    var firstValue = ConversionUtils.ToString(e.Value1);
                    var secondValue = ConversionUtils.ToString(e.Value2);


                    firstValue = firstValue.Replace("%", "");
                    secondValue = secondValue.Replace("%", "");

                    double cellDoubleValue1 = 0;
                    double cellDoubleValue2 = 0;

                    // Non-numeric values become double.MaxValue when ascending and double.MinValue
                    // when descending. Example, ascending: "5" against "abc" compares 5 with
                    // MaxValue and gives -1.
                    if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        cellDoubleValue1 = ConversionUtils.IsNumeric(firstValue)
                            ? ConversionUtils.ToDouble_WithHandlingSpecificValues(firstValue)
                            : double.MaxValue;
                        cellDoubleValue2 = ConversionUtils.IsNumeric(secondValue)
                            ? ConversionUtils.ToDouble_WithHandlingSpecificValues(secondValue)
                            : double.MaxValue;
                    }
                    else
                    {
                        cellDoubleValue1 = ConversionUtils.IsNumeric(firstValue)
                            ? ConversionUtils.ToDouble_WithHandlingSpecificValues(firstValue)
                            : double.MinValue;
                        cellDoubleValue2 = ConversionUtils.IsNumeric(secondValue)
                            ? ConversionUtils.ToDouble_WithHandlingSpecificValues(secondValue)
                            : double.MinValue;
                    }

                    e.Result = cellDoubleValue1.CompareTo(cellDoubleValue2);

                    break;
                case ColumnValueType.StringValue:
                    // Two blank or null names compare equal. Ascending ranks a blank first value
                    // above the other (1) and a blank second value below it (-1); descending
                    // reverses those signs. Names that are not blank compare case-insensitively
                    // with the invariant culture.
                    if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                            if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = 0;
                                return;
                            }

                        if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                        {
                            e.Result = 1;
                            return;
                        }

                        if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                        {
                            e.Result = -1;
                            return;
                        }

                        e.Result = string.Compare(ConversionUtils.ToString(e.Value1),
                            ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                            if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = 0;
                                return;
                            }

                        if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                        {
                            e.Result = -1;
                            return;
                        }

                        if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                        {
                            e.Result = 1;
                            return;
                        }

                        e.Result = string.Compare(ConversionUtils.ToString(e.Value1),
                            ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                    }

                    break;
                case ColumnValueType.DateValue:
                    DateTime cellDateValue1, cellDateValue2;

                    if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        cellDateValue1 = DateTime.MaxValue;
                        cellDateValue2 = DateTime.MaxValue;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out var value1))
                            cellDateValue1 = value1;
                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out var value2))
                            cellDateValue2 = value2;

                        e.Result = cellDateValue1.CompareTo(cellDateValue2);
                    }
                    else
                    {
                        cellDateValue1 = DateTime.MinValue;
                        cellDateValue2 = DateTime.MinValue;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out var value3))
                            cellDateValue1 = value3;
                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out var value4))
                            cellDateValue2 = value4;
                        e.Result = cellDateValue1.CompareTo(cellDateValue2);
                    }

                    break;
            }
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Loading reloads the stored portfolio, then brings summary visibility in line with the
        /// saved flag and re-applies the saved summary settings once the rows exist.
        /// </summary>
        private void CYVIVELMyPortfolioScreen_Load(object sender, EventArgs e)
        {
            RefreshPortfolios();

            if (_Properties.ShowColumnsSummary != conmnuSymbolShowColumnSummary.Checked)
                CustomGridContainerControl1.ChangeColumnsSummaryVisibility();
            CustomGridContainerControl1.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Closing stores the current settings as the defaults the next instance reads in its
        /// constructor, and marks them as needing serialization.
        /// </summary>
        private void CYVIVELMyPortfolioScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);

            _Properties.SetNeedSerializeDefaultProperties(true);
        }

        #endregion

        #region MenuItems Events

        public void PrintScreen()
        {
            PrintWindow();
        }

        /// <summary>
        /// Prints the grid with the Condition printing style; PrintPreviewWindow uses the same
        /// style.
        /// </summary>
        public override void PrintWindow()
        {
            _iGPrintManager.PrintingStyle = iGPrintingStyle.Condition;
            _iGPrintManager.Print(CustomIGrid1);
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            _iGPrintManager.PrintingStyle = iGPrintingStyle.Condition;
            _iGPrintManager.PrintPreview(CustomIGrid1);
        }

        #endregion

        #region IScreen Methods

        public void UpdateAutoLinkScreen(string symbol)
        {
        }

        /// <summary>
        /// Reset is delegated entirely to the grid container.
        /// </summary>
        public void Reset()
        {
            CustomGridContainerControl1.Reset();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// Uses the first selected row; no rows or no selection gives null.
        /// </summary>
        public string GetActiveSymbol()
        {
            if ((CustomIGrid1).Rows.Count == 0)
                return null;

            if ((CustomIGrid1).SelectedRows.Count == 0)
                return null;

            var info = (CYVIVELPositionInfo)(CustomIGrid1).SelectedRows[0].Tag;

            if (info == null)
                return null;

            return info.Symbol;
        }

        /// <summary>
        /// The response is validated first, which may show a message to the user. Then the picker
        /// is rebuilt and the current portfolio reloaded, which clears and refills the grid.
        /// </summary>
        public void HandlePositionsRefreshed(CYVIVELResponse response, bool showMessageToUser)
        {
            CYVIVELService.Instance.ValidateResponse(response, this, showMessageToUser);

            FillPortfolios();

            RefreshPortfolios();
        }

        /// <summary>
        /// Clears rows and buttons together and empties _Positions, so a later sort reset rebuilds
        /// nothing. It also hides the loading panel that Refresh_Click showed.
        /// </summary>
        public void HandleSessionExpired()
        {
            (CustomIGrid1).Rows.Clear();
            GridButtons.Clear();

            _Positions = new List<CYVIVELPositionInfo>();

            CustomLoadingPanel.HideLoadingImage();
        }

        /// <summary>
        /// Reloads whichever portfolio id _Properties holds.
        /// </summary>
        private void RefreshPortfolios()
        {
            SetPortfolio(_Properties.PortfolioId);
        }
        #endregion

        #region Context Menu

        /// <summary>
        /// The header menu, with auto resize, edit columns, freeze, grid colors and remove.
        /// ContextMenuSymbolOpening shows it when a right-click lands on the header.
        /// </summary>
        private void BuildContextMenuColumn()
        {
            conmnuColumn = new InternalFlatContextMenu();
            conmnuColumn.Opening += ContextMenuColumn_Opening;
            conmnuColumnsAutoResize = conmnuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Auto reSize", 66), Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ColumnsAutoReSize_Click);

            ConmnuEditColumns = conmnuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Columns …", 35), Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);

            ConmnuColumnSeparator1 = conmnuColumn.AddSeparator();
            conmnuFreezeColumnItem = conmnuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Freeze Columns", 37), Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, FreezeColumnItem_Click);

            conmnuGridColorsItem = conmnuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Grid Colors ...", 60), Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null,
                GridColorsItem_Click);

            ConmnuColumnSeparator2 = conmnuColumn.AddSeparator();
            conmnuRemoveColumnItem = conmnuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Remove", 82), Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null,
                RemoveColumnItem_Click);
        }

        /// <summary>
        /// Cancels when the current column index is past the last column. Remove and its separator
        /// are hidden for OPTIONS, so that column cannot be removed from here.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            if (CustomIGrid1.CurColIndex >= (CustomIGrid1).Cols.Count)
            {
                e.Cancel = true;
                return;
            }

            string colKey = (CustomIGrid1).Cols[CustomIGrid1.CurColIndex].Key;
            if (colKey == null)
                e.Cancel = true;

            ConmnuColumnSeparator2.Visible = true;
            conmnuRemoveColumnItem.Visible = true;
            if (colKey == "OPTIONS")
            {
                ConmnuColumnSeparator2.Visible = false;
                conmnuRemoveColumnItem.Visible = false;
            }
        }

        private void ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            (CustomIGrid1).Cols.AutoWidth();
        }

        private void EditColumns_Click(object sender, EventArgs eventArgs)
        {
            OpenPropertiesScreen("Columns");
        }

        public void GridColorsItem_Click(object sender, EventArgs e)
        {
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        /// <summary>
        /// Freezes up to and including the clicked column: its order plus one becomes the frozen
        /// column count, so a column at order 2 freezes three columns. The count is also stored in
        /// _Properties.
        /// </summary>
        private void FreezeColumnItem_Click(object sender, EventArgs e)
        {
            var clickedCol = GetContextMenuColumn();
            if (clickedCol == null)
                return;

            _Properties.FreezeColumnIndex = clickedCol.Order + 1;
            (CustomIGrid1).FrozenArea.ColCount = _Properties.FreezeColumnIndex;
        }

        /// <summary>
        /// Uses the mouse position. A body cell under the mouse takes precedence over a header
        /// cell, and a key the grid lacks gives null.
        /// </summary>
        private iGCol GetContextMenuColumn()
        {
            var clickPoint = new Point(CustomIGrid1.MouseLocation.X, CustomIGrid1.MouseLocation.Y);
            string key = null;
            if ((CustomIGrid1).Header.Cells.FromPoint(clickPoint.X, clickPoint.Y) != null)
                key = (CustomIGrid1).Header.Cells.FromPoint(clickPoint.X, clickPoint.Y).ColKey;
            if ((CustomIGrid1).Cells.FromPoint(clickPoint.X, clickPoint.Y) != null)
                key = (CustomIGrid1).Cells.FromPoint(clickPoint.X, clickPoint.Y).ColKey;

            if (key == null)
                return null;

            return (CustomIGrid1).Cols.KeyExists(key) ? (CustomIGrid1).Cols[key] : null;
        }

        /// <summary>
        /// Hides the current column rather than deleting it, and clears any frozen columns by
        /// setting the count to zero.
        /// </summary>
        private void RemoveColumnItem_Click(object sender, EventArgs e)
        {
            string key = (CustomIGrid1).Cols[CustomIGrid1.CurColIndex].Key;
            int order = (CustomIGrid1).Cols[key].Order;
            if (key == null)
                return;

            (CustomIGrid1).Cols[CustomIGrid1.CurColIndex].Visible = false;
            _Properties.FreezeColumnIndex = 0;
            (CustomIGrid1).FrozenArea.ColCount = _Properties.FreezeColumnIndex;
        }

        /// <summary>
        /// VisibleColumns is refreshed from the grid first, so the dialog starts from what is on
        /// screen. The dialog edits a clone, so cancelling leaves _Properties untouched. On OK,
        /// only the parts LoadDefault copies are applied.
        /// </summary>
        private void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            _Properties.VisibleColumns = GetPropertiesVisibleColumns();
            var d = new CYVIVELMyPortfolioPropertiesDialog((clsCYVIVELMyPortfolioProperties)clsPropertiesReadWrite.CloneProperties(_Properties));
            if (!string.IsNullOrEmpty(selectedTab))
            {
                d.CurrentTab = selectedTab;
            }

            // Only the column summary tab is given a summary row and column to preselect.
            if (selectedTab == "ColumnSummarySettings")
            {
                d.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                d.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            if (d.ShowDialog(this) != DialogResult.OK)
                return;

            clsCYVIVELMyPortfolioProperties properties = d.Properties;
            LoadDefault(properties);
        }

        /// <summary>
        /// Works in two passes. The first counts visible columns other than OPTIONS to size the
        /// array; the second walks the columns by display order, so keys come out left to right as
        /// shown. This is the inverse of UpdateVisibleColumns.
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int length = 0;
            for (var i = 0; i < (CustomIGrid1).Cols.Count; i++)
                if ((CustomIGrid1).Cols[i].Visible && (CustomIGrid1).Cols[i].Key != "OPTIONS")
                    length++;
            var visibleColumns = new string[length];


            var index = 0;
            for (var i = 0; i < (CustomIGrid1).Cols.Count; i++)
            {
                var orderCol = (CustomIGrid1).Cols.FromOrder(i);
                if (!orderCol.Visible)
                    continue;
                if (orderCol.Key == "OPTIONS")
                    continue;

                visibleColumns[index] = orderCol.Key;

                index++;
            }

            return visibleColumns;
        }

        /// <summary>
        /// The row menu is built once; ContextMenuSymbolOpening decides on each right-click which
        /// items and separators are visible.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            conmnuSymbol = new ContextMenuSymbolControl(175, this);
            conmnuSymbol.Opening += ContextMenuSymbolOpening;
            CustomIGrid1.ContextMenuStrip = conmnuSymbol;

            conmnuSymbol.AddItem_CompanyNameItem();

            conmnuSymbolSell = new FlatContextMenuSubItem();
            conmnuSymbolSell.ItemText = TcTextTranslation.ArabizingFormText("Sell", 11);
            conmnuSymbolSell.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            conmnuSymbolSell.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            conmnuSymbolSell.TextFont = Main.CurrentTheme.NormalFont;
            conmnuSymbolSell.ItemImage = Main.CurrentTheme.CYVIVEL_Trade_Sell;
            conmnuSymbolSell.FeatureType = FeatureType.TradingBuySellStock;
            conmnuSymbolSell.Click += ContextMenuSymbol_Sell_Click;
            conmnuSymbol.MenuItems.Add(conmnuSymbolSell);

            Separator3 = conmnuSymbol.AddSeparator();

            conmnuSymbol.AddItem_OpenInScreenItem();
            conmnuSymbol.AddItem_ExportTo(false, true);

            conmnuSymbolEditColumns = conmnuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Edit Columns …", 30),
                Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);

            Separator4 = conmnuSymbol.AddSeparator();

            conmnuSymbolGridColors = conmnuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Grid Colors ...", 60), Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);

            Separator5 = conmnuSymbol.AddSeparator();

            conmnuSymbolShowColumnSummary = conmnuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Column Summary", 0),
                Main.CurrentTheme.Columns_Summary_Icon, null, ContextMenuSymbol_ColumnsSummary_Click);

            Separator6 = conmnuSymbol.AddSeparator();

            conmnuSymbolProperties = conmnuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12),
                Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null,
                Properties_Click);
        }

        /// <summary>
        /// A right-click on the header cancels this menu and shows the column menu instead, and an
        /// empty grid shows nothing. Everything is hidden first and then shown case by case.
        /// Outside any cell gives only the layout items, and the OPTIONS column gives no menu.
        /// Several selected rows add export but no Sell or open-in-screen, and a single row shows
        /// all items.
        /// </summary>
        private void ContextMenuSymbolOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            var headerRow = (CustomIGrid1).Header.Rows.FromY(CustomIGrid1.MouseLocation.Y);
            if (headerRow != null)
            {
                cancelEventArgs.Cancel = true;
                conmnuColumn.Show(CustomIGrid1, CustomIGrid1.MouseLocation);
                return;
            }

            if ((CustomIGrid1).Rows.Count == 0)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            conmnuSymbolSell.Visible = false;
            Separator3.Visible = false;

            conmnuSymbol.ContextMenuSymbol_OpenScreen.Visible = false;
            conmnuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = false;

            conmnuSymbolEditColumns.Visible = false;

            Separator4.Visible = false;

            
            conmnuSymbol.ContextMenuSymbol_ExportTo.Visible = false;
            conmnuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = false;
            
            conmnuSymbolGridColors.Visible = false;

            Separator5.Visible = false;

            conmnuSymbolShowColumnSummary.Visible = false;

            Separator6.Visible = false;

            conmnuSymbolProperties.Visible = false;

            var col = (CustomIGrid1).Cols.FromX(CustomIGrid1.MouseLocation.X);
            var row = (CustomIGrid1).Rows.FromY(CustomIGrid1.MouseLocation.Y);

            if (col == null || row == null || (CustomIGrid1).Rows.Count == 0)
            {
                conmnuSymbolEditColumns.Visible = true;

                conmnuSymbolGridColors.Visible = true;

                Separator5.Visible = true;

                conmnuSymbolShowColumnSummary.Visible = true;

                Separator6.Visible = true;

                conmnuSymbolProperties.Visible = true;

                return;
            }


            if (col.Key == "OPTIONS")
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            if ((CustomIGrid1).SelectedRows != null && (CustomIGrid1).SelectedRows.Count > 1)
            {
                conmnuSymbolEditColumns.Visible = true;
                Separator4.Visible = true;

                conmnuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
                conmnuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
                
                conmnuSymbolGridColors.Visible = true;

                Separator5.Visible = true;

                conmnuSymbolShowColumnSummary.Visible = true;

                Separator6.Visible = true;

                conmnuSymbolProperties.Visible = true;

                return;
            }


            conmnuSymbolSell.Visible = true;
            Separator3.Visible = true;

            conmnuSymbol.ContextMenuSymbol_OpenScreen.Visible = true;
            conmnuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = true;
            
            conmnuSymbolEditColumns.Visible = true;

            Separator4.Visible = true;

            conmnuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
            conmnuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
            
            conmnuSymbolGridColors.Visible = true;

            Separator5.Visible = true;

            conmnuSymbolShowColumnSummary.Visible = true;

            Separator6.Visible = true;

            conmnuSymbolProperties.Visible = true;

            // The menu is also cancelled when the row's symbol has no company info.
            var info = (CYVIVELPositionInfo)row.Tag;

            if (info == null)
                cancelEventArgs.Cancel = true;

            if (MarketsInfoService.Instance.GetCompanyInfo(info.Symbol) == null)
                cancelEventArgs.Cancel = true;
        }

        /// <summary>
        /// Only visibility is toggled here; the check mark follows through
        /// CustomGridContainerColumnsSummaryVisibilityChanged.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            CustomGridContainerControl1.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// Uses the row under the mouse, not the selection. Authorization is checked before login,
        /// and any exception is logged rather than shown.
        /// </summary>
        public void ContextMenuSymbol_Sell_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock,
                    BrokersController.TraderAuthorizedMarketAbrv, out var unAuthorizedReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this,
                        unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }
                if (!CYVIVELService.Instance.IsLoggedIn())
                {
                    CYVIVELService.Instance.Login();
                    return;
                }

                var info = (CYVIVELPositionInfo)(CustomIGrid1).Rows.FromY(CustomIGrid1.MouseLocation.Y).Tag;

                if (info == null) return;

                if (string.IsNullOrEmpty(info.Symbol))
                    return;

                var item = CYVIVELService.Instance.CreateNewOrderFromPosition(info);
                if (item == null)
                    return;

                CYVIVELService.Instance.OpenBuySellScreen(this, item.PortfolioId, item);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void Properties_Click(object sender, EventArgs e)
        {
            OpenPropertiesScreen();
        }
        #endregion

        #region IContextMenuInfo Methods

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        /// <summary>
        /// Uses the grid's current row rather than the selection.
        /// </summary>
        public string GetCompanySymbol()
        {
            if ((CustomIGrid1).Rows.Count < 1)
                return null;

            if ((CustomIGrid1).Rows[CustomIGrid1.CurRowIndex] == null)
                return null;

            var info = (CYVIVELPositionInfo)(CustomIGrid1).Rows[CustomIGrid1.CurRowIndex].Tag;

            if (info == null)
                return null;

            return info.Symbol;
        }

        /// <summary>
        /// Symbols of all selected rows that carry a position with a symbol. A symbol held in
        /// several portfolios appears once per row.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            var symbols = new System.Collections.Generic.List<string>();
            foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.SelectedRows)
            {
                var position = (CYVIVELPositionInfo)row.Tag;
                if (position != null && !string.IsNullOrEmpty(position.Symbol))
                    symbols.Add(position.Symbol);
            }
            return symbols;
        }

        public string GetCompanyPrice()
        {
            return null;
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

        #endregion

        #region Quote Service

        /// <summary>
        /// Distinct symbols of all rows, so the set follows whatever the last
        /// PublishBulkRealTimeData added.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            var symbols = new HashSet<string>();
            foreach (iGRow row in (CustomIGrid1).Rows)
            {
                var info = (CYVIVELPositionInfo)row.Tag;
                if (info == null || string.IsNullOrEmpty(info.Symbol))
                    continue;

                symbols.Add(info.Symbol);
            }

            return symbols;
        }

        /// <summary>
        /// Every grid column key except OPTIONS, symbol and name, plus the last-trade field, which
        /// HandleQuoteMessage reads even when no column shows it.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            var colKeys = new HashSet<string>();

            foreach (iGCol col in (CustomIGrid1).Cols)
            {
                if (col.Key == "OPTIONS" || col.Key == "COMPANYSYMBOL" || col.Key == "COMPANYNAME")
                    continue;

                colKeys.Add(col.Key);
            }

            colKeys.Add(Common.FieldsConstants.FIELD_LAST_TRADE);
            return colKeys;
        }

        public string QuoteFilterID()
        {
            return "CYVIVEL_My_PORTFOLIO_SCREEN";
        }

        /// <summary>
        /// Updates are dropped while the form is disposed or has no handle. Messages without
        /// company info are skipped because HandleQuoteMessage reads the symbol from it.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
                return;

            foreach (var update in updates)
                if (update.CompanyInfo != null)
                    HandleQuoteMessage(update);
        }
        #endregion
    }
}
