/*
 * Shows the open positions of one chosen Nordevio portfolio in a docked, single-instance grid
 * window, with a Buy/Sell button in each row and price, NAV and profit/loss cells that follow live
 * quotes. The constructor builds the toolbar, the grid columns and both context menus, loads the
 * saved default properties and registers the window as a quote subscriber. Rows are always rebuilt
 * by FillPositions, either from NordevioService's cached portfolio (Load, SetPortfolio,
 * RefreshData, sort reset) or from a server fetch queued on AsyncWorker and handed back to the UI
 * thread with BeginInvoke. After each rebuild the quotes service is told that the row keys
 * changed, and PushQuoteUpdates then feeds HandleQuoteMessage, which rewrites the price-driven
 * cells and starts highlight fades. The shared _Properties object carries the portfolio ID,
 * columns, layout and summary settings through GetProperties and SetProperties, and it is written
 * back as the defaults when the window closes.
 */
namespace TickerChartLive.Views.Screens.Trading.Nordevio
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Common;
    using Common.AsyncWorker;
    using Common.Market;
    using Common.ServerLogger;

    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using EvteRio.Windows.iGridLib.Printing;

    using FenvoVo.AutoHideToolbar;
    using FenvoVo.CustomControls.CustomGridControl;
    using FenvoVo.CustomGridControl;
    using FenvoVo.Menu;
    using FenvoVo.Menu.ContextMenu;
    using FenvoVo.Menu.FlatMenu;
    using FenvoVo.Menu.Toolbar;

    using TickerChartDocking.Docking;

    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.AvailableColumns;
    using TickerChartLive.Services.Grid;
    using TickerChartLive.Services.Highlight;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Quotes;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Services.Trading;
    using TickerChartLive.Services.Trading.Nordevio;
    using TickerChartLive.Views.Controls.ColumnsSummary;
    using TickerChartLive.Views.Controls.ContextMenu;
    using TickerChartLive.Views.Controls.CustomGridContainer;
    using TickerChartLive.Views.Dialogs.Trading.Nordevio.Properties_Window;
    using TickerChartLive.Views.Screens.TickerChartDockContent;

    using TickerChartLive_Properties;

    using ObtaRia;

    public partial class NordevioMyPortfolioScreen: BrokerDockContent, IScreen, IContextMenuInfo, TickerChartLive.Services.Quotes.IQuotesSubscriber
    {
        /// <summary>
        /// The same value is passed to the open-screens limit check in
        /// IsScreenSpecificFeaturesAreAuthorized.
        /// </summary>
        public override ScreenType Type
        {
            get
            {
                return TickerChartLive.Services.Screens.ScreenType.NordevioMyPortfolio;
            }
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(780, 300);
            }
        }

        /// <summary>
        /// Always null, because this screen is bound to a portfolio and not to a watchlist.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        public override Trader TraderType
        {
            get
            {
                return TickerChartLive_Properties.Trader.Nordevio;
            }
        }

        /// <summary>
        /// This matches the static Instance factory below, which focuses the existing live window
        /// instead of opening a second one.
        /// </summary>
        public override bool IsSingleInstance
        {
            get
            {
                return true;
            }
        }

        #region Protected Properties

        /// <summary>
        /// Both checks must pass. The trading portfolio feature must be authorized, and the number
        /// of open screens of this Type must not exceed the allowed maximum. If either fails the
        /// result is false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingMyPortfolioScreen)) return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type)) return false;

                return true;
            }
        }

        #endregion Protected Properties

        #region Protected Methods

        /// <summary>
        /// The result is the type's full name, a comma and the window GUID. For example, the full
        /// type name of this class followed by ",", then the GUID text.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "," + WindowGUID;
        }

        #endregion Protected Methods

        /// <summary>
        /// The user's CustomTitle takes priority. When it is null or empty, the title falls back to
        /// the translated default text from GetWindowTitle.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo titleInfo = new WindowTitleInfo();

            titleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(titleInfo.Title.Text))
                titleInfo.Title = new WindowTitleTextItem(GetWindowTitle());

            return titleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("My pos", 1);
        }

        /// <summary>
        /// Returns the main grid owned by the container control. It cannot be read before
        /// InitDesigner creates _customGridContainerControl, so the constructor's order of calls
        /// depends on this.
        /// </summary>
        internal CustomGrid CustomIGrid1
        {
            get
            {
                return _customGridContainerControl.MainGrid;
            }
        }

        /// <summary>
        /// The getter first refreshes _Properties from the live window state. The setter casts its
        /// value to clsNordevioMyPortfolioProperties, so a properties object of any other class
        /// throws InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((clsNordevioMyPortfolioProperties) value);
            }
        }

        //* Screens specific Members
        private clsNordevioMyPortfolioProperties _Properties;

        /// <summary>
        /// Holds the single live window. Instance and InternalInstance replace it when it is null
        /// or already disposed.
        /// </summary>
        public static NordevioMyPortfolioScreen _Instance;

        /// <summary>
        /// The sorter is created on the main grid, and ChangeCellValue reports each quote-driven
        /// cell change to it together with the previous value.
        /// </summary>
        private NordevioGridSorter _NordevioGridSorterScreen_Sorter;
        /// <summary>
        /// Wraps the grid so its layout can be read as the CustomGridLayout string on save and
        /// assigned back on restore.
        /// </summary>
        private GridLayoutInfo grd_Positions;

        #region Public Methods

        /// <summary>
        /// Writes the current window state into the existing _Properties object and returns that
        /// same object, not a copy. Callers such as the Properties getter and FormClosing therefore
        /// share the live instance. The portfolio ID is taken from the toolbar item's Tag and
        /// passed through InValidatePortfolioNumber. Visible columns are collected in display
        /// order.
        /// </summary>
        private clsNordevioMyPortfolioProperties GetProperties()
        {
            _Properties.WindowGUID = this.WindowGUID;
            _Properties.Title = base.CustomTitle;
            base.GetTabProperties(_Properties);
            _Properties.CustomGridLayout = grd_Positions.Layout;
            _Properties.AutoLink = base.AutoLink;
            _Properties.VisibleColumns = GetPropertiesVisibleColumns();
            _Properties.PortfolioID = NordevioService.Instance.InValidatePortfolioNumber(ConversionUtils.ToString(_MBIPortfolio.Tag));
            _Properties.ShowColumnsSummary = _ContextMenuSymbol_ToggleColumnSummary.Checked;
            _ContextMenuSymbol_ToggleColumnSummary.Checked = _Properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = _customGridContainerControl.ColumnsSummary.Properties;
            return _Properties;
        }

        /// <summary>
        /// Applies a full properties object in a fixed order: title and tab settings, grid layout,
        /// auto link, then LoadDefault for columns and summary. SetPortfolio comes last because it
        /// clears and refills the rows using the newly stored PortfolioID.
        /// </summary>
        private void SetProperties(clsNordevioMyPortfolioProperties properties)
        {
            _Properties = properties;
            base.CustomTitle = _Properties.Title;

            base.SetTabProperties(_Properties);
            // A non-empty IGridLayout string is pushed straight into the grid's layout object and
            // then emptied, so it is applied once and the next save stores only CustomGridLayout.
            // Otherwise the saved CustomGridLayout is restored through grd_Positions.
            if (!string.IsNullOrEmpty(_Properties.IGridLayout))
            {
                CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
                _Properties.IGridLayout = string.Empty;
            }
            else
            {
                grd_Positions.Layout = _Properties.CustomGridLayout;
            }

            base.AutoLink = _Properties.AutoLink;
            // LoadDefault receives the object that was just stored in _Properties, so its copies
            // assign fields to themselves. What matters here is that it reapplies the layout, the
            // column visibility and the summary settings.
            LoadDefault(_Properties);
            // Clears the grid and fills it from the cached positions of the saved portfolio. The
            // toolbar text and the window title are updated as well.
            SetPortfolio(_Properties.PortfolioID);
            // The summary is toggled only when its shown state (the menu item's check) differs
            // from the saved one.
            if (_Properties.ShowColumnsSummary != _ContextMenuSymbol_ToggleColumnSummary.Checked)
                this._customGridContainerControl.ChangeColumnsSummaryVisibility();
        }

        #endregion Public Methods

        #region Methods

        /// <summary>
        /// Takes only the visible columns, the column settings and the columns-summary fields from
        /// the argument, and leaves every other field of _Properties unchanged.
        /// OpenPropertiesScreen relies on this when it applies the dialog's result, and the
        /// constructor and SetProperties also call it.
        /// </summary>
        public void LoadDefault(clsNordevioMyPortfolioProperties properties)
        {
            _Properties.VisibleColumns = properties.VisibleColumns;
            _Properties.ColumnsSettings = properties.ColumnsSettings;
            // The layout is restored before UpdateVisibleColumns, so the visibility and order set
            // from VisibleColumns override whatever the layout string contained.
            if (!string.IsNullOrEmpty(_Properties.CustomGridLayout))
            {
                grd_Positions.Layout = _Properties.CustomGridLayout;
            }
            // Calling this before the summary fields are copied keeps column visibility
            // independent of the summary settings applied below.
            UpdateVisibleColumns();
            _Properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            // The summary control gets the argument's settings directly, so it shows the new
            // values at once, without waiting for a later save or load.
            _customGridContainerControl.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// First hides every column except the custom button column. Then it shows each key listed
        /// in VisibleColumns at position index + 1, in list order. For example,
        /// {"Symbol","Quantity"} puts Symbol at position 1 and Quantity at 2.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Key != GridColumnsKeys.ICustomColumns_NormalGrid)
                {
                    col.Visible = false;
                }
            }
            // A listed key that the grid does not have is skipped but still uses up its index.
            // With {"Symbol","Unknown","Cost"}, Cost therefore lands at position 3.
            for (int _ColumnIndex = 0; _ColumnIndex <= _Properties.VisibleColumns.Length - 1; _ColumnIndex++)
            {
                string _Key = _Properties.VisibleColumns[_ColumnIndex];
                if (CustomIGrid1.Cols.KeyExists(_Key))
                {
                    CustomIGrid1.Cols[_Key].Visible = true;
                    CustomIGrid1.Cols[_Key].Move(_ColumnIndex + 1);
                    CustomIGrid1.Cols[_Key].Order = _ColumnIndex + 1;
                }
            }
        }

        #endregion Methods

        #region Methods

        /// <summary>
        /// True only while a window has been created and has not yet been disposed.
        /// </summary>
        public static bool IsInitialized
        {
            get
            {
                if (_Instance != null)
                {
                    return !_Instance.IsDisposed;
                }
                return false;
            }
        }

        /// <summary>
        /// Opens the window when there is none or it has been disposed. A new window gets a green
        /// AutoLink, is docked in the given state and is then stored in _Instance. When a live
        /// window already exists, dockSituation is not used and that window is only focused.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                NordevioMyPortfolioScreen dialog = new NordevioMyPortfolioScreen();
                dialog.AutoLink = AutoLinkColor.Green;
                TCDockContent.OpenDockableWindow(dialog, dockSituation);
                // _Instance is assigned only after OpenDockableWindow returns, so IsInitialized
                // stays false while the window is being docked.
                _Instance = dialog;
            }

            _Instance.FocusSingleInstanceWindow();
        }
        /// <summary>
        /// Returns the live window, or constructs a new one without docking or showing it. The
        /// caller decides what to do with the window.
        /// </summary>
        public static NordevioMyPortfolioScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                _Instance = new NordevioMyPortfolioScreen();
            }
            return _Instance;
        }

        #endregion Methods

        #region Constructors

        /// <summary>
        /// The order of calls matters. InitDesigner must run before anything that reads
        /// CustomIGrid1. InitGrid must add the columns before UpdateVisibleColumns and
        /// FillPortfolios run. grd_Positions must exist before LoadDefault, which may assign a
        /// layout through it.
        /// </summary>
        private NordevioMyPortfolioScreen()
        {
            // Created before any grid code runs, because FillPositions and the mouse and drawing
            // handlers all look up buttons in this dictionary.
            _GridButtons = new Dictionary<string, CustomGridButton>();
            _GridPrintManager = new iGPrintManager();
            InitializeComponent();
            // Loads the stored defaults. UpdateVisibleColumns and FillPortfolios read them before
            // any saved window state is applied through SetProperties.
            _Properties = (clsNordevioMyPortfolioProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsNordevioMyPortfolioProperties));
            InitDesigner();
            SetControlsDirection();
            InitFlatToolbar();
            base.Toolbar = this._AutoHideToolbar;
            InitGrid();
            UpdateVisibleColumns();
            BuildContextMenuColumn();
            BuildContextMenuSymbol();            
            // When the defaults have no portfolio ID, this selects the first available portfolio's
            // number but does not load any rows.
            FillPortfolios();

            _NordevioGridSorterScreen_Sorter = new NordevioGridSorter(CustomIGrid1);
            grd_Positions = new GridLayoutInfo(CustomIGrid1);
            // Starts with no sort columns, so the first rows appear in the order FillPositions
            // adds them until the user sorts.
            _NordevioGridSorterScreen_Sorter.SortGrid.SortObject.Clear();
            LoadDefault(_Properties);
            // Paired with UnRegisterSubscriber in Nordevio_MyPortfolio_Disposed. Without that call
            // the quotes service would keep pushing updates to a disposed window.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            // Rows are first loaded from the cache in the Load handler, once the portfolio ID has
            // been normalized.
            this.Load += Nordevio_MyPortfolio_Load;
            this.FormClosing += NordevioMyPortfolioScreen_FormClosing;
            this.Disposed += Nordevio_MyPortfolio_Disposed;
        }

        #endregion Constructors

        #region Designer

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base class
        /// release the rest.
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
        /// Only creates the component container, sets font-based scaling and sets the initial Text.
        /// The real controls are built in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "My pos";
        }

        /// <summary>
        /// Builds the toolbar, the loading panel and the grid container, then sets up the grid
        /// inside BeginInit/EndInit and SuspendLayout/ResumeLayout so the property changes are
        /// applied in one layout pass. All grid mouse, sorting, formatting and drawing events are
        /// hooked here to handlers in this class.
        /// </summary>
        private void InitDesigner()
        {
            // The back color comes from the current theme when the window is built, so a later
            // theme change does not repaint it through this line.
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            //
            // _AutoHideToolbar
            //
            _AutoHideToolbar = new CustomAutoHideToolbar();
            _CustomLoadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();
            // The container has to be created before the next statement, because that statement
            // reads CustomIGrid1 from it.
            _customGridContainerControl = new CustomGridContainerControl();
            ((System.ComponentModel.ISupportInitialize)CustomIGrid1).BeginInit();

            this.SuspendLayout();
            // 
            // _AutoHideToolbar
            // 
            _AutoHideToolbar.Dock = DockStyle.Top;
            _AutoHideToolbar.Location = new Point(0, 0);
            _AutoHideToolbar.Name = "_AutoHideToolbar";
            _AutoHideToolbar.Padding = new System.Windows.Forms.Padding(5);
            _AutoHideToolbar.Size = new Size(866, 30);
            _AutoHideToolbar.TabIndex = 24;
            _AutoHideToolbar.TabStop = true;
            // 
            // _CustomLoadingPanel
            // 
            _CustomLoadingPanel.Location = new Point(0, 0);
            _CustomLoadingPanel.Dock = DockStyle.Fill;
            // 
            // _customGridContainerControl
            // 
            _customGridContainerControl.Dock = DockStyle.Fill;
            // A click on a summary cell's settings opens the properties dialog on the summary tab
            // for that cell's row and column.
            _customGridContainerControl.ColumnsSummary.SummaryCellSettingsOnClick += new ColumnsSummaryControl.SummmayCellSettingsEventHandler(ColumnsSummaryCellSettings_Click);
            // Keeps the Toggle Columns Summary menu check in step with the summary's actual
            // visibility.
            _customGridContainerControl.ColumnsSummaryVisibilityChanged += new CustomGridContainerControl.ColumnsSummaryVisibilityChangedEventHandler(CustomGridContainerColumnsSummaryVisibilityChanged);
            // 
            // CustomIGrid1
            // 
            CustomIGrid1.ColDividerDoubleClick += new iGColDividerDoubleClickEventHandler(CustomIGrid1_ColDividerDoubleClick);
            CustomIGrid1.CellDoubleClick += new iGCellDoubleClickEventHandler(this.CustomIGrid1_CellDoubleClick);
            CustomIGrid1.ColWidthChanging += new iGColWidthEventHandler(this.CustomIGrid1_ColWidthChanging);
            CustomIGrid1.Resize += new System.EventHandler(this.CustomIGrid1_Resize);
            CustomIGrid1.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(IGrid1_CellDynamicFormatting);
            CustomIGrid1.KeyUp += new System.Windows.Forms.KeyEventHandler(IGrid1_KeyUp);
            CustomIGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(IGrid1_MouseDown);
            CustomIGrid1.CustomDrawCellForeground += new iGCustomDrawCellEventHandler(NormalGridOnCustomDrawCellForeground);
            CustomIGrid1.AfterContentsSorted += new System.EventHandler(IGrid1_AfterContentsSorted);
            CustomIGrid1.BeforeContentsSorted += new System.EventHandler(IGrid1_BeforeContentsSorted);
            CustomIGrid1.CustomSort += new iGCustomSortEventHandler(IGrid1_CustomSort);
            CustomIGrid1.CellMouseDown += new iGCellMouseDownEventHandler(NormalGridOnCellMouseDown);
            CustomIGrid1.CellMouseLeave += new iGCellMouseEnterLeaveEventHandler(NormalGridOnCellMouseLeave);
            CustomIGrid1.CellMouseEnter += new iGCellMouseEnterLeaveEventHandler(NormalGridOnCellMouseEnter);
            CustomIGrid1.ColHdrClick += new iGColHdrClickEventHandler(IGrid1_ColHdrClick);
            CustomIGrid1.BorderStyle = iGBorderStyle.Flat;
            CustomIGrid1.Dock = DockStyle.Fill;
            CustomIGrid1.Header.Height = 25;
            CustomIGrid1.HorizontalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            CustomIGrid1.HotTracking = false;
            // Allows sorting, including by clicking column headers, and paints alternate rows.
            // IGrid1_CellDynamicFormatting then supplies the actual stripe colors.
            CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.SortEnabled | iGLayoutFlags.ColHdrSortEnabled | iGLayoutFlags.AlternateRowsPainting;
            CustomIGrid1.Location = new System.Drawing.Point(0, 30);
            CustomIGrid1.Name = "CustomIGrid1";
            CustomIGrid1.PageCapacity = 300;
            CustomIGrid1.SelCellsForeColor = Color.Empty;
            CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
            // With multi-row selection, ContextMenuSymbolOpening can tell a single selection from
            // several selected rows.
            CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            CustomIGrid1.ShowHorizontalGridlines = true;
            CustomIGrid1.ShowVerticalGridlines = true;
            CustomIGrid1.SingleClickEdit = true;
            CustomIGrid1.Size = new System.Drawing.Size(866, 426);
            CustomIGrid1.TabIndex = 23;
            CustomIGrid1.VerticalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            // 
            // Me
            // 
            this.Controls.Add(_customGridContainerControl);
            this.Controls.Add(_AutoHideToolbar);
            this.Controls.Add(_CustomLoadingPanel);
            ((System.ComponentModel.ISupportInitialize)CustomIGrid1).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Mirrors the whole window right-to-left only when the application runs in Arabic.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// The row index and column key pass through OpenPropertiesScreen, so the dialog opens on
        /// the clicked summary cell.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenPropertiesScreen(clsNordevioMyPortfolioProperties._TabKey_ColumnsSummary, rowIndex, colKey);
        }

        /// <summary>
        /// Each reported change flips the check, so the check matches the summary only if both
        /// start in the same state. GetProperties saves this check as ShowColumnsSummary.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            _ContextMenuSymbol_ToggleColumnSummary.Checked = !_ContextMenuSymbol_ToggleColumnSummary.Checked;
        }

        #endregion Designer

        #region VS Members

        //* Screens specific Members
        internal CustomAutoHideToolbar _AutoHideToolbar;
        /// <summary>
        /// Owns the main grid and the columns-summary control. CustomIGrid1 reads the grid from
        /// here.
        /// </summary>
        internal CustomGridContainerControl _customGridContainerControl;
        internal FenvoVo.CustomControls.CustomLoadingPanel _CustomLoadingPanel;
        /// <summary>
        /// Its Tag holds the selected portfolio number, which GetProperties reads back when saving.
        /// </summary>
        private FlatAutoHideToolbarItem _MBIPortfolio;
        private FlatAutoHideToolbarSeprator _TBISep;
        private FlatAutoHideToolbarItem _MBIRefresh;
        /// <summary>
        /// Replaced on each server refresh. Its key combines the window GUID with a fixed operation
        /// name.
        /// </summary>
        private clsRequestInfo _GetPositions_RequestInfo;

        /// <summary>
        /// Maps row key + separator + column key to the Buy/Sell button drawn in that cell. Entries
        /// exist only for rows whose company info was found, and the map is cleared whenever the
        /// rows are cleared.
        /// </summary>
        public Dictionary<string, CustomGridButton> _GridButtons;

        //* Screens specific Members
        private clsRequestInfo _DelayedSort_RequestInfo;

        //* Screens specific Members
        private bool _IsBeforeSort;
        /// <summary>
        /// Reused by PrintWindow and PrintPreviewWindow, which both set page-style printing before
        /// use.
        /// </summary>
        private iGPrintManager _GridPrintManager;
        private InternalFlatContextMenu _ContextMenuColumn;
        private FlatContextMenuSubItem _MIAutoFitColumns;
        private FlatContextMenuSubItem _MIEditColumn;
        private FlatMenuStripSeparator _MBIColumnPropertiesSep;
        private FlatContextMenuSubItem _ToogleOddEvenColorItem;
        private FlatContextMenuSubItem _ToggleFreezeColumnItem;
        private FlatMenuStripSeparator _MBIFreezeColumnSep;
        private FlatContextMenuSubItem _RemoveColumnItem;
        private ContextMenuSymbolControl _ContextMenuSymbol;
        private FlatContextMenuSubItem _ContextMenuSymbol_Sell;
        private FlatMenuStripSeparator _ContextMenuSymbol_Sell_Seprator;
        private FlatContextMenuSubItem _ContextMenuSymbol_EditColumns;
        private FlatMenuStripSeparator _ContextMenuSymbol_EditColumns_Seprator;
        private FlatContextMenuSubItem _ContextMenuSymbol_Properties;
        private FlatMenuStripSeparator _ContextMenuSymbol_Properties_Seprator;
        private FlatContextMenuSubItem _ContextMenuSymbol_ToggleColumnSummary;
        private FlatMenuStripSeparator _ContextMenuSymbol_ToogleColumnsSummarySeprator;
        private FlatContextMenuSubItem _ContextMenuSymbol_Colors;
        #endregion VS Members

        #region InitFlatToolbar

        /// <summary>
        /// Builds the toolbar items in order: the portfolio drop-down, a separator and the Refresh
        /// button. The drop-down starts with empty text, which SetPortfolio, the Load handler and
        /// RefreshData fill with the portfolio name.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
                _AutoHideToolbar.RightToLeft = RightToLeft.Yes;
            //
            // _MBIPortfolio
            //
            _MBIPortfolio = new FlatAutoHideToolbarItem();
            _MBIPortfolio.ItemText = "";
            _MBIPortfolio.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MBIPortfolio.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MBIPortfolio.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            // The portfolio list is rebuilt every time the drop-down is about to open, so it
            // reflects the portfolios NordevioService has at that moment.
            _MBIPortfolio.ItemBeforePopUpShow = new EventHandler(AutoHideToolBarPortfolio_BeforeShow);
            if (GlobalFlags.IsArabic)
                _MBIPortfolio.RightToLeft = RightToLeft.Yes;
            _AutoHideToolbar.Controls.Add(_MBIPortfolio);
            //
            // _TBISep
            //
            _TBISep = new FlatAutoHideToolbarSeprator();
            _AutoHideToolbar.Controls.Add(_TBISep);
            //
            // _MBIRefresh
            //
            _MBIRefresh = new FlatAutoHideToolbarItem();
            _MBIRefresh.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Refresh", 2);
            _MBIRefresh.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MBIRefresh.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MBIRefresh.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            _MBIRefresh.Click += Refresh_Click;
            if (GlobalFlags.IsArabic)
                _MBIRefresh.RightToLeft = RightToLeft.Yes;
            _AutoHideToolbar.Controls.Add(_MBIRefresh);
        }

        /// <summary>
        /// Normalizes the stored portfolio ID, then queues a server fetch. The grid changes later,
        /// when the response comes back through ProcessFetchPositionResponse.
        /// </summary>
        private void Refresh_Click(object sender, System.EventArgs e)
        {
            _Properties.PortfolioID = NordevioService.Instance.InValidatePortfolioNumber(_Properties.PortfolioID);
            UpdatePositionFromServer();
        }

        private void AutoHideToolBarPortfolio_BeforeShow(object sender, EventArgs e)
        {
            FillPortfolios();
        }

        /// <summary>
        /// Rebuilds the drop-down items from NordevioService's portfolio list. When that list is
        /// null the menu stays empty. Each item carries its portfolio number in Tag and selects it
        /// on click.
        /// </summary>
        private void FillPortfolios()
        {
            _MBIPortfolio.MenuItems.Clear();

            if (NordevioService.Instance.Portfolios.Portfolios == null) return;

            foreach (cls_NordevioPortfolioInfo portfolio in NordevioService.Instance.Portfolios.Portfolios)
            {
                FlatToolbarSubItem _Item = new FlatToolbarSubItem();
                _Item.RightToLeft = _MBIPortfolio.RightToLeft;
                _Item.ItemText = NordevioService.Instance.GetPortfolioName(portfolio);
                _Item.Tag = portfolio.PortfolioNumber;
                _Item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                _Item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                _Item.ItemImage = null;
                _Item.Click += new System.EventHandler(Portfolio_MBI_SelectedValueChanged);
                _MBIPortfolio.MenuItems.Add(_Item);
            }

            // Both sides of & are always evaluated, and neither has side effects. A saved
            // portfolio ID is never overwritten here. Only an empty one is defaulted to the first
            // item's number.
            if (string.IsNullOrEmpty(_Properties.PortfolioID) & _MBIPortfolio.MenuItems.Count > 0)
            {
                _Properties.PortfolioID = ConversionUtils.ToString(_MBIPortfolio.MenuItems[0].Tag);
            }
        }

        /// <summary>
        /// An item with an empty Tag is ignored. Otherwise the grid switches to that portfolio's
        /// cached positions.
        /// </summary>
        private void Portfolio_MBI_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string portfolioID = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            if (string.IsNullOrEmpty(portfolioID)) return;
            SetPortfolio(portfolioID);
        }

        #endregion InitFlatToolbar

        #region Grid Region

        /// <summary>
        /// Adds the custom Buy/Sell column first, 80 wide, drawn by
        /// NormalGridOnCustomDrawCellForeground and excluded from sorting. Then it adds one column
        /// per available column info for this screen. Symbol and Description get a frozen-icon
        /// detail; every other column is a default column.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;
            //Custom Col
            iGCol _Col_Custom = CustomIGrid1.AddDefaultColumn(GridColumnsKeys.ICustomColumns_NormalGrid, "", 80);
            _Col_Custom.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            _Col_Custom.MinWidth = 80;
            _Col_Custom.SortType = iGSortType.None;

            AvailableColumnInfo[] _AvailableColumnsInfo = NordevioAvailableCoumns.Instance.GetAllColumnsInfo(ColumnOwner.NordevioMyPortfolio);
            for (int columns = 0; columns < _AvailableColumnsInfo.Length; columns++)
            {
                AvailableColumnInfo columnInfo = _AvailableColumnsInfo[columns];
                if (columnInfo.Name == GridColumnsKeys.Symbol)
                {
                    CustomIGrid1.AddColumnWithIcons(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.Frozen, 1) }, true);
                }
                else if (columnInfo.Name == GridColumnsKeys.Description)
                {
                    CustomIGrid1.AddColumnWithIcons(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.Frozen, 2) }, true);
                }
                else
                {
                    CustomIGrid1.AddDefaultColumn(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont);
                }
            }

            // These application-wide grid colors run after InitDesigner, so they override the
            // gridline settings made there.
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
        /// Handles a press on the Buy/Sell button. FillPositions sets both a position ID in
        /// AuxValue and a registered button for the same cell, so rows without company info never
        /// get this far. The handler then finds the cached position, checks buy/sell authorization
        /// and opens the buy/sell screen with an order built from the position. A null order does
        /// nothing.
        /// </summary>
        private void NormalGridOnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            iGCell Cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            // Only the custom button column of an existing row goes on; presses on other columns
            // keep their normal grid behavior.
            if (Cell.ColKey != GridColumnsKeys.ICustomColumns_NormalGrid || Cell.RowIndex >= CustomIGrid1.Rows.Count) return;

            string positionID = ConversionUtils.ToString(Cell.AuxValue);

            if (string.IsNullOrEmpty(positionID)) return;

            if (!_GridButtons.ContainsKey(Cell.RowKey + GridColumnsKeys.Separator + Cell.ColKey)) return;

            cls_NordevioPositionInfo selectedPositionInfo = GetPositionInfo(positionID);
            if (selectedPositionInfo == null) return;

            UnAuthorizedFeatureReason unAuthedReason;
            // An unauthorized user sees the standard message for the market and no order is built.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            cls_NordevioOrderInfo orderInfo = NordevioService.Instance.CreateNewOrderFromPosition(selectedPositionInfo);
            if (orderInfo == null) return;
            NordevioService.Instance.OpenBuySellScreen(this, orderInfo.PortfolioNumber, orderInfo);
        }

        /// <summary>
        /// Searches the cached portfolio for the position whose Id matches. Returns null for an
        /// empty ID, a portfolio missing from the cache, or no match. If Ids repeat, the first
        /// match wins.
        /// </summary>
        private cls_NordevioPositionInfo GetPositionInfo(string positionID)
        {
            if (string.IsNullOrEmpty(positionID)) return null;

            cls_NordevioPortfolioInfo portfolioInfo = NordevioService.Instance.Portfolios.GetPortfolioInfo(_Properties.PortfolioID);
            if (portfolioInfo == null) return null;

            return portfolioInfo.Positions.Values.ToList().Select(positionInfo => positionInfo).FirstOrDefault(curPositionInfo => curPositionInfo.Id == positionID);
        }

        /// <summary>
        /// Runs only while ColumnsAutoFill is on. The usable width is the window width minus a
        /// visible vertical scrollbar and the button column's minimum width, split into 10 units.
        /// Description gets 2 units, the button column gets its minimum plus the leftover, and
        /// every other column, hidden or not, gets 1 unit.
        /// </summary>
        private void DoResize()
        {
            if (_Properties == null || !_Properties.ColumnsAutoFill)
                return;
            // At least one column must exist, because the next lines look up the button column by
            // key.
            if (!(CustomIGrid1.Cols.Count >= 1))
                return;
            int width = this.Width;
            if (CustomIGrid1.VScrollBar.Visible)
                width -= CustomIGrid1.VScrollBar.Width;
            int minWidth = CustomIGrid1.Cols[GridColumnsKeys.ICustomColumns_NormalGrid].MinWidth;
            // Example: width 805, no scrollbar, minimum 80. unitWidth = floor(725 / 10) = 72,
            // leftover = 805 - (720 + 80) = 5, so the button column becomes 85 wide and
            // Description 144.
            int unitWidth = (int)Math.Floor((double)(width - minWidth) / 10);
            int leftover = width - (unitWidth * 10 + minWidth);
            if (leftover < 0)
                leftover = 0;
            for (int index = 0; index < CustomIGrid1.Cols.Count; ++index)
            {
                if (CustomIGrid1.Cols[index].Key == GridColumnsKeys.Description)
                    CustomIGrid1.Cols[index].Width = unitWidth * 2;
                else if (CustomIGrid1.Cols[index].Key == GridColumnsKeys.ICustomColumns_NormalGrid)
                    CustomIGrid1.Cols[index].Width = minWidth + leftover;
                else
                    CustomIGrid1.Cols[index].Width = unitWidth;
            }
        }

        /// <summary>
        /// Clears the rows and buttons first, so the grid stays empty when the portfolio is not in
        /// the cache. It then shows the portfolio name in the toolbar, stores the ID in both the
        /// item's Tag and _Properties, and fills the rows from cached positions without asking the
        /// server. The window title is refreshed in finally, even if an exception occurs.
        /// </summary>
        private void SetPortfolio(string portfolioID)
        {
            try
            {
                CustomIGrid1.Rows.Clear();
                _GridButtons.Clear();
                _Properties.PortfolioID = NordevioService.Instance.InValidatePortfolioNumber(_Properties.PortfolioID);
                _MBIPortfolio.ItemText = NordevioService.Instance.GetPortfolioName(portfolioID);
                _MBIPortfolio.Tag = portfolioID;
                _Properties.PortfolioID = portfolioID;

                cls_NordevioPortfolioInfo portfolioInfo = NordevioService.Instance.Portfolios.GetPortfolioInfo(_Properties.PortfolioID);
                if (portfolioInfo != null)
                    FillPositions(portfolioInfo.Positions.Values.ToList());

                // Reapplies the stored summary settings after the rows change, so the summary
                // control shows them for the new rows.
                _customGridContainerControl.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
            }
            finally
            {
                base.UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Lets the server response be marshalled back to the UI thread as a single argument.
        /// </summary>
        private delegate void FetchPosition_Delegate(NordevioServiceResponse response);
        #region FetchPositions

        /// <summary>
        /// Runs as the AsyncWorker request queued by UpdatePositionFromServer. It makes the
        /// blocking server call for the stored portfolio ID, then posts the response to the UI
        /// thread with BeginInvoke. If the window handle does not exist yet, the response is
        /// dropped.
        /// </summary>
        private void FetchPositions(object[] parms)
        {
            NordevioServiceResponse serviceResponse = NordevioService.Instance.Portfolios.UpdatePortfolioPositionsFromServer(_Properties.PortfolioID);
            if (this.IsHandleCreated)
            {
                FetchPosition_Delegate updateMessagesDelegate = ProcessFetchPositionResponse;
                BeginInvoke(updateMessagesDelegate, new object[] { serviceResponse });
            }
        }

        /// <summary>
        /// A response that fails validation becomes an empty list. The grid is then cleared instead
        /// of keeping stale rows, and the loading image is still hidden by FillPositions.
        /// </summary>
        private void ProcessFetchPositionResponse(NordevioServiceResponse response)
        {
            List<cls_NordevioPositionInfo> positions = new List<cls_NordevioPositionInfo>();
            if (NordevioService.Instance.ValidateResponse(response))
            {
                positions = (List<cls_NordevioPositionInfo>)response.Result;
            }

            FillPositions(positions);
        }
        #endregion FetchPositions

        #region Position scroll behaviors

        /// <summary>
        /// Gives the vertical scroll position as a fraction of the scroll range. For example,
        /// Minimum 0, Maximum 200 and Value 50 give 0.25. A zero or negative range gives 0.
        /// </summary>
        private float getVScrollPosition
        {
            get
            {
                int range = this.CustomIGrid1.VScrollBar.Maximum - this.CustomIGrid1.VScrollBar.Minimum;
                if (range <= 0)
                    return 0;
                return (float)(this.CustomIGrid1.VScrollBar.Value - this.CustomIGrid1.VScrollBar.Minimum) / range;
            }
        }
        /// <summary>
        /// Reverses getVScrollPosition after the rows change. The fraction is multiplied by Maximum
        /// - Minimum, clamped into [Minimum, Maximum] and truncated. For example, 0.25 with range
        /// 0..400 gives 100.
        /// </summary>
        private void setVScrollPosition(float value)
        {
            float newValue = (value * (this.CustomIGrid1.VScrollBar.Maximum - this.CustomIGrid1.VScrollBar.Minimum));
            newValue = Math.Max(this.CustomIGrid1.VScrollBar.Minimum, newValue);
            newValue = Math.Min(this.CustomIGrid1.VScrollBar.Maximum, newValue);
            this.CustomIGrid1.VScrollBar.Value = (int)newValue;
        }
        #endregion Position scroll behaviors

        /// <summary>
        /// Rebuilds every row from the given positions while keeping the relative scroll position.
        /// Each row key is symbol + market separator + trader market abbreviation, and the row's
        /// Tag holds the position object that the buy/sell handlers read. The finally block sorts,
        /// tells the quotes service that the subscribed rows changed, hides the loading image and
        /// restores scrolling, even if filling stops partway.
        /// </summary>
        private void FillPositions(List<cls_NordevioPositionInfo> positions)
        {
            float VScrollLocation = this.getVScrollPosition;

            try
            {
                CustomIGrid1.Rows.Clear();
                _GridButtons.Clear();
                foreach (cls_NordevioPositionInfo positionInfo in positions)
                {
                    // For example, symbol ABC becomes "ABC", then the separator, then the market
                    // abbreviation. QuoteSymbols and GetActiveSymbol return keys of this form.
                    string Key = positionInfo.Symbol + Services.Trading.BrokersController.MarketAbrvSeparator + BrokersController.TraderAuthorizedMarketAbrv;
                    iGRow Row = CustomIGrid1.Rows.Add();
                    Row.Key = Key;
                    Row.Tag = positionInfo;

                    // When company info is missing, the raw symbol is shown with an empty
                    // description and the row gets no Buy/Sell button.
                    CompanyRowInfo CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(Key);

                    if (CompanyInfo != null)
                    {
                        Row.Cells[GridColumnsKeys.Symbol].Value = CustomGridSharedMethods.CreateCellWithIconInfo(CompanyInfo, CompanyInfo.SymbolWithoutAbrv, FenvoVo.CustomControls.CustomGridControl.GridIconType.Frozen);
                        Row.Cells[GridColumnsKeys.Description].Value = CustomGridSharedMethods.CreateCellWithIconInfo(CompanyInfo, CompanyInfo.Name, FenvoVo.CustomControls.CustomGridControl.GridIconType.Frozen);
                    }
                    else
                    {
                        Row.Cells[GridColumnsKeys.Symbol].Value = CustomGridSharedMethods.CreateCellWithIconInfo(null, positionInfo.Symbol, FenvoVo.CustomControls.CustomGridControl.GridIconType.Frozen);
                        Row.Cells[GridColumnsKeys.Description].Value = CustomGridSharedMethods.CreateCellWithIconInfo(null, "", FenvoVo.CustomControls.CustomGridControl.GridIconType.Frozen);
                    }

                    // Quantity and Cost are stored as formatted text, and HandleQuoteMessage
                    // parses them back into numbers for its NAV and profit/loss calculation.
                    Row.Cells[AvailableColumnKeys.Quantity].Value = ConversionUtils.ToString(positionInfo.Quantity, FormatCode.NC);
                    Row.Cells[AvailableColumnKeys.FreeQty].Value = ConversionUtils.ToString(positionInfo.FreeQuantity, FormatCode.NC);
                    Row.Cells[AvailableColumnKeys.AverageCost].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(positionInfo.Symbol, positionInfo.AverageCost);
                    // These four cells start with fixed text. HandleQuoteMessage replaces them the
                    // first time a last-trade update arrives for the row.
                    Row.Cells[AvailableColumnKeys.AverageCostCurr].Value = string.Empty;
                    Row.Cells[AvailableColumnKeys.Cost].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(positionInfo.Symbol, positionInfo.Cost);
                    Row.Cells[AvailableColumnKeys.Nav].Value = string.Empty;
                    Row.Cells[AvailableColumnKeys.UnrealizedPL].Value = "NAV";
                    Row.Cells[AvailableColumnKeys.TodaysPL_Percent].Value = "CURRENCY";

                    // Registers the Buy/Sell button only for rows whose company info was found.
                    // The mouse-down and drawing handlers look it up under the same row key +
                    // separator + column key.
                    if (CompanyInfo != null)
                    {
                        iGCell cell = Row.Cells[GridColumnsKeys.ICustomColumns_NormalGrid];
                        cell.AuxValue = positionInfo.Id;

                        CustomGridButton button = new CustomGridButton(Row.Key);
                        // Dictionary.Add throws ArgumentException if two positions produce the
                        // same row key, which ends the loop. The finally block still sorts and
                        // hides the loading image.
                        _GridButtons.Add(cell.RowKey + GridColumnsKeys.Separator + cell.ColKey, button);
                        button.DrawBorder = false;
                    }
                }
            }
            finally
            {
                CustomIGrid1.Sort();
                // QuoteSymbols is read again after this notification, so quote subscriptions
                // follow the rebuilt row keys.
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
                this._CustomLoadingPanel.HideLoadingImage();
                setVScrollPosition(VScrollLocation);
            }
        }

        /// <summary>
        /// Queues FetchPositions on AsyncWorker under a key made from the window GUID, then shows
        /// the loading image. FillPositions hides it once the response is processed. The window
        /// title is refreshed in finally.
        /// </summary>
        private void UpdatePositionFromServer()
        {
            try
            {
                string key = string.Concat(this.WindowGUID, "GetPortfolioPositions");
                this._GetPositions_RequestInfo = new clsRequestInfo(key);
                this._GetPositions_RequestInfo.MethodName = new clsRequestInfo.DelegateMethodName(this.FetchPositions);
                this._GetPositions_RequestInfo.Parameters = new object[] { this, true };
                AsyncWorker.GetInstance.AddRequest(key, this._GetPositions_RequestInfo);

                this._CustomLoadingPanel.ShowLoadingImage();

                _customGridContainerControl.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
            }
            finally
            {
                base.UpdateWindowTitle();
            }
        }
        #endregion Grid Region

        #region Quotes

        #region HandleQuoteMessage

        /// <summary>
        /// Acts only when a row with the update's symbol as its key exists and the update changed
        /// the last trade. NAV = last × quantity, unrealized P/L = NAV - cost, and percent = (NAV -
        /// cost) / cost × 100. For example, last 12.5, quantity 100 and cost 1000 give NAV 1250,
        /// P/L 250 and 25. A cost of zero makes the percentage a double division by zero.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            string Symbol = update.CompanyInfo.Symbol;

            if (CustomIGrid1.Rows.KeyExists(Symbol) && update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_LAST_TRADE))
            {
                double lastValue = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].DoubleValue;
                double PosQty = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(CustomIGrid1.Rows[Symbol].Cells[AvailableColumnKeys.Quantity].Value));
                double NAV = lastValue * PosQty;
                double PosCost = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(CustomIGrid1.Rows[Symbol].Cells[AvailableColumnKeys.Cost].Value));
                // The last price already shown in the row is read before the line below overwrites
                // it. The highlight direction is decided from this old value.
                double PreviousLast = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(CustomIGrid1.Rows[Symbol].Cells[AvailableColumnKeys.AverageCostCurr].Value));
                string StringValue = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].FormattedValue;
                double DoubleValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(StringValue);
                // Writes the new last price into the AverageCostCurr cell. The next update
                // compares against this value.
                ChangeCellValue(CustomIGrid1.Rows[Symbol].Cells[AvailableColumnKeys.AverageCostCurr], StringValue);
                ChangeCellValue(CustomIGrid1.Rows[Symbol].Cells[AvailableColumnKeys.Nav], FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, ConversionUtils.ToString(NAV), Symbol));
                ChangeCellValue(CustomIGrid1.Rows[Symbol].Cells[AvailableColumnKeys.UnrealizedPL], FormattingValuesUtilsForLive.Instance.FormatField(Common.FieldsConstants.FIELD_LAST_TRADE, ConversionUtils.ToString(NAV - PosCost), Symbol));
                ChangeCellValue(CustomIGrid1.Rows[Symbol].Cells[AvailableColumnKeys.TodaysPL_Percent], FormattingValuesUtilsForLive.Instance.FormatField(AvailableColumnKeys.TodaysPL_Percent, ConversionUtils.ToString((NAV - PosCost) / PosCost * 100), Symbol));

                // The up or down highlight runs only when the update carries no trade-change
                // field. A new price equal to the previous one counts as down, because the test is
                // a strict greater-than.
                if (!update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_TRADE_CHANGE))
                {
                    bool isUpTrade = DoubleValue > PreviousLast;
                    UpdatePriceHighlightColor(Symbol, AvailableColumnKeys.AverageCostCurr, isUpTrade);
                }
            }
        }
        #endregion HandleQuoteMessage

        /// <summary>
        /// Passes the cell's old value to the sorter before it is lost. All quote-driven cell
        /// writes in HandleQuoteMessage go through here.
        /// </summary>
        private void ChangeCellValue(iGCell cell, object newValue)
        {
            object oldValue = cell.Value;
            cell.Value = newValue;
            _NordevioGridSorterScreen_Sorter.CellValueChanged(cell, oldValue);
        }

        /// <summary>
        /// Does nothing when highlighting is turned off or the column does not exist. Otherwise it
        /// picks the up or down colors, paints and marks the cell through OnFadeCell, and registers
        /// the cell with HighlightService, which later calls OnFinishFadeCell. The highlight is
        /// grouped under the grid's hash code as a string.
        /// </summary>
        private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled) return;
            if (!CustomIGrid1.Cols.KeyExists(colKey)) return;

            Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;

            if (!isUpTrade)
            {
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            OnFadeCell(rowKey, colKey, backColor, foreColor);
            HighlightService.GetInstance.Highlight(CustomIGrid1.GetHashCode().ToString(), rowKey, colKey, OnFinishFadeCell);
        }
        #endregion Quotes

        #region EventHandlers

        //Grid

        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            // Moving the selection with the Up or Down key reports a row change, the same way a
            // left click does in IGrid1_MouseDown.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Presses outside any cell are ignored. A left click on a grid with rows reports a row
        /// change, and when no row lies under the pointer the last row is selected first.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null) return;

            if (e.Button == MouseButtons.Left && CustomIGrid1.Rows.Count > 0)
            {
                if (CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y) == null)
                {
                    CustomIGrid1.PerformAction(iGActions.GoLastRow);
                }
                ChangedRow();
            }
        }

        /// <summary>
        /// Cells marked Fade are skipped, so their highlight colors stay until the fade ends.
        /// Stripe parity counts from the bottom: with 5 rows, row 0 gives 5 (odd, Color2) and row 1
        /// gives 4 (Color1). Adding one row therefore swaps the stripes of every row.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cell.AuxValue != null && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == GridHighlightColors.Fade)
                return;

            int rowIndex = CustomIGrid1.Rows.Count - e.RowIndex;

            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            e.BackColor = rowIndex % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

            // The button column keeps only the base stripe colors, because its content is drawn by
            // NormalGridOnCustomDrawCellForeground.
            if (cell.ColKey == GridColumnsKeys.ICustomColumns_NormalGrid)
            {
                return;
            }

            // A user-defined color setting for the column takes priority. A null result falls back
            // to the theme color declared for the column.
            clsMarketWatchColumnColor ColumnColors = _Properties.ColumnsSettings.ColumnDefaults(cell.ColKey);

            if (ColumnColors == null)
            {
                ColumnColor columnColor = NordevioAvailableCoumns.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;

                // Each theme color maps to its own pair of odd and even back colors with one font
                // color. Any other value leaves ColumnColors null and keeps the base stripe
                // colors.
                switch (columnColor)
                {
                    case ColumnColor.DefaultColor:
                        ColumnColors = new clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;

                    case ColumnColor.UpColor:
                        ColumnColors = new clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
                            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;

                    case ColumnColor.DownColor:
                        ColumnColors = new clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
                            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;

                    case ColumnColor.PriceColor:
                        ColumnColors = new clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
                            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;

                    default:
                        break;
                }
            }

            if (ColumnColors == null) return;

            e.ForeColor = rowIndex % 2 != 0 ? ColumnColors.Odd_ForeColor : ColumnColors.Even_ForeColor;
            e.BackColor = rowIndex % 2 != 0 ? ColumnColors.Odd_BackColor : ColumnColors.Even_BackColor;

            // Profit and loss cells are recolored by sign: above zero uses the price-up color and
            // below zero the price-down color. A value of exactly zero keeps the column color.
            if (cell.ColKey == AvailableColumnKeys.UnrealizedPL || cell.ColKey == AvailableColumnKeys.TodaysPL_Percent)
            {
                if (cell.Value == null) return;
                double _ChangeValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(cell.Value));
                if (_ChangeValue > 0)
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                else if (_ChangeValue < 0)
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
            }
        }

        /// <summary>
        /// Reapplies the column auto-fill widths whenever the grid resizes.
        /// </summary>
        private void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// A double-click on a row whose key has known company info opens the buy/sell screen for
        /// that row's position, after the authorization check. Rows without company info are
        /// ignored. The position comes from the row's Tag, which FillPositions sets.
        /// </summary>
        private void CustomIGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            iGCell iCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (iCell == null) return;

            if (iCell.ColKey == GridColumnsKeys.ICustomColumns_ShowWatchList_NormalGrid) return;

            string Symbol = iCell.RowKey;

            if (MarketsInfoService.Instance.GetCompanyInfo(Symbol) == null)
                return;

            UnAuthorizedFeatureReason unAuthedReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthedReason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            cls_NordevioPositionInfo positionInfo = (cls_NordevioPositionInfo)iCell.Row.Tag;
            cls_NordevioOrderInfo orderInfo = NordevioService.Instance.CreateNewOrderFromPosition(positionInfo);
            NordevioService.Instance.OpenBuySellScreen(this, orderInfo.PortfolioNumber, orderInfo);
        }

        /// <summary>
        /// A double-click on a column divider turns off auto-fill, so DoResize stops overriding the
        /// user's column widths.
        /// </summary>
        private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            this._Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Any manual width change turns off auto-fill, for the same reason as a divider
        /// double-click.
        /// </summary>
        private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            this._Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Stops quote pushes to this window. PushQuoteUpdates also returns early once the window
        /// is disposed.
        /// </summary>
        public void Nordevio_MyPortfolio_Disposed(object sender, EventArgs e)
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// Setting AuxValue to Fade makes IGrid1_CellDynamicFormatting leave this cell alone, so
        /// the explicit back and fore colors set here are the ones shown.
        /// </summary>
        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            iGCell Cell = CustomIGrid1.Cells[rowKey, colKey];
            Cell.AuxValue = GridHighlightColors.Fade;
            Cell.BackColor = backColor;
            Cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Removes the Fade mark only from cells that still exist, since FillPositions may have
        /// rebuilt the rows during the fade. After that, dynamic formatting supplies the cell
        /// colors again.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (HighlightInfo highlight in highlights)
            {
                if (CustomIGrid1.Rows.KeyExists(highlight.RowKey) && CustomIGrid1.Cols.KeyExists(highlight.ColKey))
                {
                    CustomIGrid1.Cells[highlight.RowKey, highlight.ColKey].AuxValue = GridHighlightColors.Normal;
                }
            }
        }

        /// <summary>
        /// Leaving a button cell clears the hover state of every button and repaints the grid.
        /// </summary>
        private void NormalGridOnCellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell iCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (iCell.ColKey != GridColumnsKeys.ICustomColumns_NormalGrid || iCell.RowIndex >= CustomIGrid1.Rows.Count) return;

            foreach (CustomGridButton button in _GridButtons.Values)
            {
                button.IsMouseHover = false;
            }

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Entering a button cell passes that row's key to every button; each button was created
        /// with its own row key. The grid is then repainted so the hover colors show.
        /// </summary>
        private void NormalGridOnCellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell iCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (iCell.ColKey != GridColumnsKeys.ICustomColumns_NormalGrid || iCell.RowIndex >= CustomIGrid1.Rows.Count) return;

            foreach (CustomGridButton button in _GridButtons.Values)
            {
                button.SetMouseHover(iCell.RowKey);
            }

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Draws the Buy/Sell button for a registered cell, sizing it to the cell bounds. The theme
        /// colors and the translated caption are set at each paint, and the border is turned on
        /// here although FillPositions creates the button without one.
        /// </summary>
        private void NormalGridOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            iGCell iCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (iCell.ColKey != GridColumnsKeys.ICustomColumns_NormalGrid || iCell.RowIndex >= CustomIGrid1.Rows.Count) return;

            if (!_GridButtons.ContainsKey(iCell.RowKey + GridColumnsKeys.Separator + iCell.ColKey)) return;

            CustomGridButton button = _GridButtons[iCell.RowKey + GridColumnsKeys.Separator + iCell.ColKey];
            button.ClientRectangle = e.Bounds;
            button.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Buy/Sell", 11);
            button.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_MyPortfolio_Options_BackColor;
            button.BackColorOnMouseHover = ObtaRia.Main.CurrentTheme.Nordevio_MyPortfolio_Options_MouseOver_BackColor;
            button.ForeColor = ObtaRia.Main.CurrentTheme.Nordevio_MyPortfolio_Options_MouseOver_ForeColor;
            button.ForeColorOnMouseHover = ObtaRia.Main.CurrentTheme.Nordevio_MyPortfolio_Options_MouseOver_ForeColor;
            button.BorderColor = ObtaRia.Main.CurrentTheme.Nordevio_MyPortfolio_Options_BackColor;
            button.BorderColorOnMouseHover = ObtaRia.Main.CurrentTheme.Nordevio_MyPortfolio_Options_MouseOver_BackColor;
            button.DrawBorder = true;
            button.DrawMe(e.Graphics);
        }

        /// <summary>
        /// After any sort the grid scrolls back to the first row.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            if (CustomIGrid1.Rows.Count > 0)
            {
                CustomIGrid1.Rows[0].EnsureVisible();
            }
        }

        /// <summary>
        /// A header click on the column already sorted first in descending order sets a one-shot
        /// flag. The sort that follows is then replaced by a reset, giving the cycle ascending,
        /// descending, unsorted.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            if (CustomIGrid1.SortObject.Count > 0)
            {
                if (CustomIGrid1.SortObject[0].ColIndex == e.ColIndex &&
                    CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
                {
                    _IsBeforeSort = true;
                }
            }
        }

        /// <summary>
        /// Runs only after the flag from IGrid1_ColHdrClick is set. It clears all sort columns and
        /// refills the rows from the cache in their natural order. The flag is cleared before
        /// FillPositions, so the Sort call inside it does not repeat the reset.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (!_IsBeforeSort) return;
            _IsBeforeSort = false;
            CustomIGrid1.SortObject.Clear();

            cls_NordevioPortfolioInfo portfolioInfo = NordevioService.Instance.Portfolios.GetPortfolioInfo(_Properties.PortfolioID);
            if (portfolioInfo != null)
                FillPositions(portfolioInfo.Positions.Values.ToList());
        }

        #region InitCustomSort

        /// <summary>
        /// Compares two cells of the column being sorted. Symbol is compared as text and every
        /// other column as a number. The sort direction is read from this column's entry in the
        /// sort object.
        /// </summary>
        private void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            string key = CustomIGrid1.Cols[e.ColIndex].Key;
            iGSortObject Sorting = CustomIGrid1.SortObject;
            ColumnValueType valueType = ColumnValueType.NumberValue;
            if (key == GridColumnsKeys.Symbol)
                valueType = ColumnValueType.StringValue;
            switch (valueType)
            {
                case ColumnValueType.NumberValue:
                    string strValue1 = ConversionUtils.ToString(e.Value1);
                    string strValue2 = ConversionUtils.ToString(e.Value2);
                    // Removing the percent sign lets values such as "12.5%" parse as 12.5.
                    strValue1 = strValue1.Replace(GridColumnsKeys.PercentSign, "");
                    strValue2 = strValue2.Replace(GridColumnsKeys.PercentSign, "");
                    double value1 = 0;
                    double value2 = 0;
                    // Values that are not numbers become double.MaxValue when ascending and
                    // double.MinValue when descending. For example, ascending "5" against "abc"
                    // compares 5 with MaxValue and gives -1. Blanks in the string branch flip
                    // between 1 and -1 the same way.
                    if (Sorting[Sorting.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        value1 = ConversionUtils.IsNumeric(strValue1) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(strValue1) : double.MaxValue;
                        value2 = ConversionUtils.IsNumeric(strValue2) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(strValue2) : double.MaxValue;
                    }
                    else
                    {
                        value1 = ConversionUtils.IsNumeric(strValue1) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(strValue1) : double.MinValue;
                        value2 = ConversionUtils.IsNumeric(strValue2) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(strValue2) : double.MinValue;
                    }

                    e.Result = value1.CompareTo(value2);
                    break;

                case ColumnValueType.StringValue:
                    if (Sorting[Sorting.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        // Two blank values are equal. When only one is blank, it sorts after the
                        // other (ascending).
                        if (e.Value1 == null || ConversionUtils.ToString(e.Value1).Trim() == "")
                        {
                            if (e.Value2 == null || ConversionUtils.ToString(e.Value2).Trim() == "")
                            {
                                e.Result = 0;
                                return;
                            }
                        }
                        if (e.Value1 == null || ConversionUtils.ToString(e.Value1).Trim() == "")
                        {
                            e.Result = 1;
                            return;
                        }
                        else if (e.Value2 == null || ConversionUtils.ToString(e.Value2).Trim() == "")
                        {
                            e.Result = -1;
                            return;
                        }

                        // Non-blank symbols compare case-insensitively with the invariant culture.
                        e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        // The descending branch returns the opposite result for a blank value.
                        if (e.Value1 == null || ConversionUtils.ToString(e.Value1).Trim() == "")
                        {
                            if (e.Value2 == null || ConversionUtils.ToString(e.Value2).Trim() == "")
                            {
                                e.Result = 0;
                                return;
                            }
                        }
                        if (e.Value1 == null || ConversionUtils.ToString(e.Value1).Trim() == "")
                        {
                            e.Result = -1;
                            return;
                        }
                        else if (e.Value2 == null || ConversionUtils.ToString(e.Value2).Trim() == "")
                        {
                            e.Result = 1;
                            return;
                        }

                        e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                    }
                    break;

                case ColumnValueType.DatetimeValue:
                    if (Sorting[Sorting.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        DateTime dateValue1 = DateTime.MaxValue;
                        DateTime dateValue2 = DateTime.MaxValue;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out DateTime dateTmp1))
                            dateValue1 = dateTmp1;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out DateTime dateTmp2))
                            dateValue2 = dateTmp2;

                        e.Result = dateValue1.CompareTo(dateValue2);
                    }
                    else
                    {
                        DateTime dateValue1 = DateTime.MinValue;
                        DateTime dateValue2 = DateTime.MinValue;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out DateTime dateTmp1))
                            dateValue1 = dateTmp1;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out DateTime dateTmp2))
                            dateValue2 = dateTmp2;

                        e.Result = dateValue1.CompareTo(dateValue2);
                    }
                    break;

                default:
                    break;
            }
        }
        #endregion InitCustomSort

        /// <summary>
        /// When the window loads, the saved portfolio ID is normalized, its name is shown in the
        /// toolbar and the rows are filled from the cache. The summary's visibility is then brought
        /// in line with the saved setting, and the saved summary settings are applied.
        /// </summary>
        private void Nordevio_MyPortfolio_Load(object sender, EventArgs e)
        {
            _Properties.PortfolioID = NordevioService.Instance.InValidatePortfolioNumber(_Properties.PortfolioID);
            _MBIPortfolio.ItemText = NordevioService.Instance.GetPortfolioName(_Properties.PortfolioID);
            _MBIPortfolio.Tag = _Properties.PortfolioID;

            cls_NordevioPortfolioInfo portfolioInfo = NordevioService.Instance.Portfolios.GetPortfolioInfo(_Properties.PortfolioID);
            if (portfolioInfo != null)
                FillPositions(portfolioInfo.Positions.Values.ToList());
            if (_Properties.ShowColumnsSummary != _ContextMenuSymbol_ToggleColumnSummary.Checked)
                this._customGridContainerControl.ChangeColumnsSummaryVisibility();
            _customGridContainerControl.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
        }
        #endregion EventHandlers

        #region Commands

        /// <summary>
        /// On closing, the current window state is stored as the default for the next window of
        /// this type, and the properties are flagged so the defaults get serialized.
        /// </summary>
        private void NordevioMyPortfolioScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _Properties.SetNeedSerializeDefaultProperties(true);
        }

        public void PrintScreen()
        {
            this.PrintWindow();
        }

        /// <summary>
        /// Prints the main grid page by page. The print preview below uses the same style.
        /// </summary>
        public override void PrintWindow()
        {
            _GridPrintManager.PrintingStyle = iGPrintingStyle.Pages;
            _GridPrintManager.Print(this.CustomIGrid1);
        }

        public void PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            _GridPrintManager.PrintingStyle = iGPrintingStyle.Pages;
            _GridPrintManager.PrintPreview(this.CustomIGrid1);
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
        }

        /// <summary>
        /// Delegates the whole reset to the grid container.
        /// </summary>
        public void Reset()
        {
            _customGridContainerControl.Reset();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// Returns the key of the first selected row. The result is null when the grid is empty,
        /// nothing is selected, or the key has no company info.
        /// </summary>
        public string GetActiveSymbol()
        {
            if (CustomIGrid1.Rows.Count == 0)
                return null;
            if (this.CustomIGrid1.SelectedRows.Count == 0)
                return null;

            string key = this.CustomIGrid1.SelectedRows[0].Key;
            CompanyRowInfo rowInfo = MarketsInfoService.Instance.GetCompanyInfo(key);
            if (rowInfo == null)
                return null;
            return key;
        }

        /// <summary>
        /// Shows the loading image, rebuilds the portfolio list, normalizes the saved ID and
        /// reloads rows from the cache without a server call. FillPositions hides the loading image
        /// in its finally block.
        /// </summary>
        public void RefreshData()
        {
            this._CustomLoadingPanel.ShowLoadingImage();
            FillPortfolios();
            _Properties.PortfolioID = NordevioService.Instance.InValidatePortfolioNumber(_Properties.PortfolioID);
            _MBIPortfolio.ItemText = NordevioService.Instance.GetPortfolioName(_Properties.PortfolioID);
            _MBIPortfolio.Tag = _Properties.PortfolioID;

            cls_NordevioPortfolioInfo portfolioInfo = NordevioService.Instance.Portfolios.GetPortfolioInfo(_Properties.PortfolioID);
            if (portfolioInfo != null)
                FillPositions(portfolioInfo.Positions.Values.ToList());
        }
        #endregion Commands

        #region Builds Context Menus
        #region BuildColumnContextMenu

        /// <summary>
        /// Builds the column-header menu. ContextMenuSymbolOpening shows it when the right-click
        /// lands on the header row.
        /// </summary>
        void BuildContextMenuColumn()
        {
            _ContextMenuColumn = new InternalFlatContextMenu();
            _ContextMenuColumn.Opening += ContextMenuColumn_Opening;
            //
            // _MIAutoResizeColumns
            //
            _MIAutoFitColumns = _ContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Auto-fit Columns", 66), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ColumnsAutoReSize_Click);
            //
            // _MIEditColumn
            //
            _MIEditColumn = _ContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Edit Columns", 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            //
            // _MBIColumnPropertiesSep
            //
            _MBIColumnPropertiesSep = _ContextMenuColumn.AddSeparator();
            //
            // _ToggleFreezeColumnItem
            //
            _ToggleFreezeColumnItem = _ContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Freeze Column", 37), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, FreezeColumnItem_Click);
            //
            // _ToogleOddEvenColorItem
            //
            _ToogleOddEvenColorItem = _ContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Grid Colors", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            //
            // _MBIFreezeColumnSep
            //
            _MBIFreezeColumnSep = _ContextMenuColumn.AddSeparator();
            //
            // _RemoveColumn
            //
            _RemoveColumnItem = _ContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Remove Column", 82), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, RemoveColumnItem_Click);
        }

        /// <summary>
        /// Cancels the menu when the current column index is out of range. For the custom button
        /// column it hides Remove Column and its separator, so that column cannot be removed.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            if (this.CustomIGrid1.CurColIndex >= CustomIGrid1.Cols.Count)
            {
                e.Cancel = true;
                return;
            }
            string key = this.CustomIGrid1.Cols[this.CustomIGrid1.CurColIndex].Key;
            if (key == null)
                e.Cancel = true;
            this._MBIFreezeColumnSep.Visible = true;
            this._RemoveColumnItem.Visible = true;
            if (key == GridColumnsKeys.ICustomColumns_NormalGrid)
            {
                this._MBIFreezeColumnSep.Visible = false;
                this._RemoveColumnItem.Visible = false;
            }
        }

        /// <summary>
        /// Sizes every column to its content. Auto-fill is left unchanged here.
        /// </summary>
        private void ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            this.CustomIGrid1.Cols.AutoWidth();
        }

        private void EditColumns_Click(object sender, System.EventArgs eventArgs)
        {
            OpenPropertiesScreen(clsNordevioMyPortfolioProperties._TabKey_Columns);
        }

        public void GridColorsItem_Click(object sender, EventArgs e)
        {
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        /// <summary>
        /// FreezeColumnIndex becomes the column's order + 1, so the frozen area includes the
        /// clicked column. For example, a column at order 2 freezes 3 columns.
        /// </summary>
        private void FreezeColumnItem_Click(object sender, EventArgs e)
        {
            iGCol CurrentColumn = this.GetContextMenuColumn();
            if (CurrentColumn == null)
                return;
            _Properties.FreezeColumnIndex = CurrentColumn.Order + 1;
            CustomIGrid1.FrozenArea.ColCount = _Properties.FreezeColumnIndex;
        }

        /// <summary>
        /// Finds the column under the mouse from a header cell or a data cell. The data cell wins
        /// when both match. Returns null when neither matches or the key is unknown.
        /// </summary>
        private iGCol GetContextMenuColumn()
        {
            Point mousePoint = new Point(this.CustomIGrid1.MouseLocation.X, this.CustomIGrid1.MouseLocation.Y);
            string colKey = null;
            if (this.CustomIGrid1.Header.Cells.FromPoint(mousePoint.X, mousePoint.Y) != null)
                colKey = this.CustomIGrid1.Header.Cells.FromPoint(mousePoint.X, mousePoint.Y).ColKey;
            if (this.CustomIGrid1.Cells.FromPoint(mousePoint.X, mousePoint.Y) != null)
                colKey = this.CustomIGrid1.Cells.FromPoint(mousePoint.X, mousePoint.Y).ColKey;
            if (colKey == null)
                return null;
            if (this.CustomIGrid1.Cols.KeyExists(colKey))
                return this.CustomIGrid1.Cols[colKey];
            else
                return null;
        }

        /// <summary>
        /// Hides the current column instead of deleting it and unfreezes all columns.
        /// GetPropertiesVisibleColumns then leaves the hidden column out when properties are saved.
        /// </summary>
        private void RemoveColumnItem_Click(object sender, EventArgs e)
        {
            string key = this.CustomIGrid1.Cols[this.CustomIGrid1.CurColIndex].Key;
            int col_Order = this.CustomIGrid1.Cols[key].Order;
            if (key == null)
                return;
            this.CustomIGrid1.Cols[this.CustomIGrid1.CurColIndex].Visible = false;
            _Properties.FreezeColumnIndex = 0;
            this.CustomIGrid1.FrozenArea.ColCount = _Properties.FreezeColumnIndex;
        }

        /// <summary>
        /// Refreshes VisibleColumns, then opens the properties dialog modally on a clone, so Cancel
        /// leaves _Properties untouched. On OK only the column and summary fields are applied
        /// through LoadDefault. The summary row and column are passed only when the summary tab is
        /// requested.
        /// </summary>
        private void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            _Properties.VisibleColumns = GetPropertiesVisibleColumns();
            NordevioMyPortfolioPropertiesDialog dialog = new NordevioMyPortfolioPropertiesDialog((clsNordevioMyPortfolioProperties)clsPropertiesReadWrite.CloneProperties(_Properties));

            if (!string.IsNullOrEmpty(selectedTab))
                dialog.CurrentTab = selectedTab;

            if (selectedTab == clsNordevioMyPortfolioProperties._TabKey_ColumnsSummary)
            {
                dialog.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                dialog.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            clsNordevioMyPortfolioProperties properties = dialog.Properties;
            LoadDefault(properties);
        }

        /// <summary>
        /// Counts the visible columns in index order, then fills the array in display order through
        /// FromOrder. The button column is left out of both passes. For example, display order
        /// [button, Symbol, hidden Quantity, Cost] gives ["Symbol","Cost"].
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int visibleColumnsCount = 0;
            //'take Visible columns only
            for (int index = 0; index < CustomIGrid1.Cols.Count; ++index)
            {
                if (CustomIGrid1.Cols[index].Visible && CustomIGrid1.Cols[index].Key != GridColumnsKeys.ICustomColumns_NormalGrid)
                    ++visibleColumnsCount;
            }
            //'fill the visible columns again without the ICustomColumns_NormalGrid column
            string[] visibleColumns = new string[visibleColumnsCount];
            int itemIndex = 0;
            for (int index = 0; index < CustomIGrid1.Cols.Count; ++index)
            {
                iGCol iGCol = CustomIGrid1.Cols.FromOrder(index);
                if (iGCol.Visible && iGCol.Key != GridColumnsKeys.ICustomColumns_NormalGrid)
                {
                    visibleColumns[itemIndex] = iGCol.Key;
                    ++itemIndex;
                }
            }

            return visibleColumns;
        }
        #endregion BuildColumnContextMenu
        #region BuildSymbolContextMenu

        /// <summary>
        /// Builds the grid's right-click menu and sets it as the grid's ContextMenuStrip. The items
        /// are added in a fixed order, and ContextMenuSymbolOpening shows or hides them on each
        /// opening.
        /// </summary>
        void BuildContextMenuSymbol()
        {
            _ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            _ContextMenuSymbol.Opening += new CancelEventHandler(ContextMenuSymbolOpening);
            CustomIGrid1.ContextMenuStrip = _ContextMenuSymbol;
            this._ContextMenuSymbol.AddItem_CompanyNameItem();

            this._ContextMenuSymbol_Sell = new FlatContextMenuSubItem();
            this._ContextMenuSymbol_Sell.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Sell", 2);
            this._ContextMenuSymbol_Sell.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._ContextMenuSymbol_Sell.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._ContextMenuSymbol_Sell.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._ContextMenuSymbol_Sell.ItemImage = ObtaRia.Main.CurrentTheme.Nordevio_Trade_Sell;
            this._ContextMenuSymbol_Sell.FeatureType = FeatureType.TradingBuySellStock;
            this._ContextMenuSymbol_Sell.Click += ContextMenuSymbol_Sell_Click;
            this._ContextMenuSymbol.MenuItems.Add(this._ContextMenuSymbol_Sell);
            this._ContextMenuSymbol_Sell_Seprator = this._ContextMenuSymbol.AddSeparator();
            this._ContextMenuSymbol.AddItem_OpenInScreenItem();
            this._ContextMenuSymbol_EditColumns = _ContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Edit Columns", 48), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            this._ContextMenuSymbol_EditColumns_Seprator = this._ContextMenuSymbol.AddSeparator();
            this._ContextMenuSymbol.AddItem_ExportTo();

            this._ContextMenuSymbol_Colors = _ContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Grid Colors", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            this._ContextMenuSymbol_Properties_Seprator = _ContextMenuSymbol.AddSeparator();
            this._ContextMenuSymbol_ToggleColumnSummary = this._ContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Toggle Columns Summary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, new System.EventHandler(ContextMenuSymbol_ColumnsSummary_Click));
            this._ContextMenuSymbol_ToogleColumnsSummarySeprator = this._ContextMenuSymbol.AddSeparator();
            this._ContextMenuSymbol_Properties = this._ContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Properties", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, Properties_Click);

        }

        /// <summary>
        /// Hides every item, then shows a set that depends on where the click landed. A click on
        /// the header cancels this menu and shows the column menu. An empty grid cancels it. Empty
        /// space shows only the general items. The button column cancels it. Several selected rows
        /// show everything except Sell and Open In Screen. One row shows all items, unless its key
        /// has no company info, which cancels the menu.
        /// </summary>
        private void ContextMenuSymbolOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            var iGHdrRow = this.CustomIGrid1.Header.Rows.FromY(CustomIGrid1.MouseLocation.Y);
            iGCol iGCol = this.CustomIGrid1.Cols.FromX(this.CustomIGrid1.MouseLocation.X);
            iGRow iGRow = this.CustomIGrid1.Rows.FromY(this.CustomIGrid1.MouseLocation.Y);

            this._ContextMenuSymbol_Sell.Visible = false;
            this._ContextMenuSymbol_Sell_Seprator.Visible = false;
            this._ContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = false;
            this._ContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
            this._ContextMenuSymbol_EditColumns.Visible = false;
            this._ContextMenuSymbol_EditColumns_Seprator.Visible = false;
            this._ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = false;
            this._ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = false;
            this._ContextMenuSymbol_Colors.Visible = false;
            this._ContextMenuSymbol_Properties_Seprator.Visible = false;
            this._ContextMenuSymbol_ToggleColumnSummary.Visible = false;
            this._ContextMenuSymbol_ToogleColumnsSummarySeprator.Visible = false;
            this._ContextMenuSymbol_Properties.Visible = false;

            // The column menu opens at the mouse position inside the grid, and cancelling here
            // stops both menus from appearing.
            if (iGHdrRow != null)
            {
                cancelEventArgs.Cancel = true;
                this._ContextMenuColumn.Show(this.CustomIGrid1, this.CustomIGrid1.MouseLocation);
                return;
            }

            if (CustomIGrid1.Rows.Count == 0)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            if (iGCol == null || iGRow == null || CustomIGrid1.Rows.Count == 0)
            {
                this._ContextMenuSymbol_EditColumns.Visible = true;
                this._ContextMenuSymbol_Colors.Visible = true;
                this._ContextMenuSymbol_Properties_Seprator.Visible = true;
                this._ContextMenuSymbol_ToggleColumnSummary.Visible = true;
                this._ContextMenuSymbol_ToogleColumnsSummarySeprator.Visible = true;
                this._ContextMenuSymbol_Properties.Visible = true;
                return;
            }

            if (iGCol.Key == GridColumnsKeys.ICustomColumns_NormalGrid)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            if (CustomIGrid1.SelectedRows != null && CustomIGrid1.SelectedRows.Count > 1)
            {
                this._ContextMenuSymbol_EditColumns.Visible = true;
                this._ContextMenuSymbol_EditColumns_Seprator.Visible = true;
                this._ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
                this._ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
                this._ContextMenuSymbol_Colors.Visible = true;
                this._ContextMenuSymbol_Properties_Seprator.Visible = true;
                this._ContextMenuSymbol_ToggleColumnSummary.Visible = true;
                this._ContextMenuSymbol_ToogleColumnsSummarySeprator.Visible = true;
                this._ContextMenuSymbol_Properties.Visible = true;
                return;
            }
            this._ContextMenuSymbol_Sell.Visible = true;
            this._ContextMenuSymbol_Sell_Seprator.Visible = true;
            this._ContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = true;
            this._ContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = true;
            this._ContextMenuSymbol_EditColumns.Visible = true;
            this._ContextMenuSymbol_EditColumns_Seprator.Visible = true;
            this._ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
            this._ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
            this._ContextMenuSymbol_Colors.Visible = true;
            this._ContextMenuSymbol_Properties_Seprator.Visible = true;
            this._ContextMenuSymbol_ToggleColumnSummary.Visible = true;
            this._ContextMenuSymbol_ToogleColumnsSummarySeprator.Visible = true;
            this._ContextMenuSymbol_Properties.Visible = true;

            string symbol = iGRow.Key;
            CompanyRowInfo rowInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (rowInfo == null)
                cancelEventArgs.Cancel = true;
        }

        /// <summary>
        /// Only toggles the summary. The menu check is flipped by the visibility-changed event
        /// handler.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            _customGridContainerControl.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// After the authorization check, takes the row under the mouse, builds an order from the
        /// position in its Tag and opens the buy/sell screen. Any exception is logged instead of
        /// propagating to the menu.
        /// </summary>
        public void ContextMenuSymbol_Sell_Click(object sender, System.EventArgs e)
        {
            try
            {
                UnAuthorizedFeatureReason unAuthedReason;
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthedReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthedReason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                iGRow iGrow = this.CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y);
                if (string.IsNullOrEmpty(iGrow.Key))
                    return;

                cls_NordevioPositionInfo positionInfo = (cls_NordevioPositionInfo)iGrow.Tag;
                cls_NordevioOrderInfo orderInfo = NordevioService.Instance.CreateNewOrderFromPosition(positionInfo);
                NordevioService.Instance.OpenBuySellScreen(this, orderInfo.PortfolioNumber, orderInfo);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void Properties_Click(object sender, System.EventArgs e)
        {
            OpenPropertiesScreen();
        }
        #endregion BuildSymbolContextMenu
        #endregion Builds Context Menus

        #region IScreen Methods

        /// <summary>
        /// Always NoLink.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.NoLink;
        }

        /// <summary>
        /// Returns the current row's key, or null when the grid has no rows.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (this.CustomIGrid1.Rows.Count < 1)
                return null;
            return this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Key;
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
        #endregion IScreen Methods

        #region IQuotesSubscriber Methods

        /// <summary>
        /// The quote subscription set is the row keys built in FillPositions. The quotes service
        /// reads it again after each SubscribedTopicsUpdated call.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> symbols = new HashSet<string>();
            foreach (iGRow row in this.CustomIGrid1.Rows)
            {
                string symbol = row.Key;
                if (!string.IsNullOrEmpty(symbol))
                    symbols.Add(symbol);
            }

            return symbols;
        }

        /// <summary>
        /// Asks for every column key except the button, Symbol and Description columns, hidden
        /// columns included. It always adds last trade and trade change, the two fields
        /// HandleQuoteMessage reads.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> columns = new HashSet<string>();

            foreach (iGCol col in this.CustomIGrid1.Cols)
            {
                if (col.Key != GridColumnsKeys.ICustomColumns_NormalGrid &&
                    col.Key != GridColumnsKeys.Symbol &&
                    col.Key != GridColumnsKeys.Description)
                {
                    columns.Add(col.Key);
                }
            }

            columns.Add(Common.FieldsConstants.FIELD_LAST_TRADE);
            columns.Add(Common.FieldsConstants.FIELD_TRADE_CHANGE);

            return columns;
        }

        /// <summary>
        /// A fixed ID that the quotes service receives as this subscriber's filter ID.
        /// </summary>
        public string QuoteFilterID()
        {
            return "NordevioMyPortfolio";
        }

        /// <summary>
        /// Updates are dropped once the window is disposed or before its handle exists. Messages
        /// without company info are skipped, since HandleQuoteMessage reads their symbol.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
                return;

            foreach (QuoteMessage update in updates)
            {
                if (update.CompanyInfo != null)
                {
                    HandleQuoteMessage(update);
                }
            }
        }

        public List<string> GetSelectedSymbols()
        {
            return null;
        }
        #endregion IQuotesSubscriber Methods
    }
}
