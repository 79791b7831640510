/*
 * Shows a docked grid of market-scope alarm records for the companies of one chosen watchlist.
 * History is loaded through the async worker, and streamed records are then put on top of the grid
 * as they arrive. SetWatchList is the hub: it clears the rows, subscriptions and filter helper
 * state, stores the watchlist's symbols and market abbreviations, notifies the topic service, and
 * queues LoadHistoricalData, whose callback FillHistoricalData fills the grid. Historical and live
 * records both pass through AddRecordToGrid under _gridLock and are then shown or hidden by the
 * MarketScopeCommonFilter helper. The filter panel, context menu and properties dialog all write
 * into the shared _Properties object, which the paint handlers read and which GetProperties and
 * SetProperties persist and restore.
 */
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.MarketScopeFilter;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dialogs.MarketScope;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using EvteRio.Windows.iGridLib.Printing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace TickerChartLive.Views.Screens.MarketScope
{
	public partial class MarketScopeScreen : TCDockContent, IWatchlistSubscriber, IScreen, IContextMenuInfo, IMarketScopeSubscriber
    {
		#region Variables

		/// <summary>
		/// Settings object shared by every part of the screen. SetProperties replaces it outright,
		/// while LoadDefault, the filter handlers, the auto-fill handlers and SetWatchList change
		/// it in place. Whatever it holds when GetProperties runs is what gets persisted. The paint
		/// handlers read ColorWholeLine, ActionsColor and ColumnsSettings from it on every cell
		/// draw.
		/// </summary>
		public clsMarketScopeProperties _Properties;
        /// <summary>
        /// Created in the constructor after _Properties has been read, and given this screen. It
        /// decides each row's visibility in AddRecordToGrid and applies the show/hide and filter
        /// commands. Its state is reset whenever the rows are cleared, by SetWatchList and
        /// OnMarketOpenReset.
        /// </summary>
        private MarketScopeCommonFilter _helper;
        private CustomAutoHideToolbar _autoHideToolbar;
        private CustomGridContainerControl _gridContainer;
        private CustomLabel _labelLoadingData;
        internal NoteBarControl noteFilter;
        internal MarketScopeFilterControl ucMarketFilter;
        private WatchlistsFlatAutoHideToolbarItemControl _watchlistsToolbarItem;
        private FlatAutoHideToolbarItem _filterToolbarItem;
        public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;
        /// <summary>
        /// Symbols of the current watchlist. SetWatchList clears it and then replaces it with a
        /// fresh list, so references taken earlier keep the old contents.
        /// </summary>
        public List<string> _SubscribedCompaniesList;
        /// <summary>
        /// Market abbreviations of the current watchlist. MarketScopeMarkets hands out a copy to
        /// the topic service, LoadHistoricalData passes a copy to the historical request, and
        /// OnMarketOpenReset uses it to decide whether a market reset concerns this screen.
        /// </summary>
        private List<string> _subscribedMarketsList;
        /// <summary>
        /// Rebuilt on every SetWatchList and queued with the async worker under a key made from
        /// WindowGUID.
        /// </summary>
        private clsRequestInfo _historicalDataRequest;
        private clsRequestInfo _requestInfo;
        /// <summary>
        /// Taken only inside AddRecordToGrid, so two calls of that method cannot interleave their
        /// row inserts and cell writes. Rows.Clear in SetWatchList and OnMarketOpenReset, and the
        /// Rows.Count assignment in FillHistoricalData, run without it.
        /// </summary>
        private object _gridLock;
        /// <summary>
        /// Lazy pattern that matches the shortest run from '&lt;' to the next '&gt;'.
        /// AddRecordToGrid uses it to strip tags from the achieved value before storing that value
        /// as the action cell's second aux value. For example, "&lt;b&gt;12&lt;/b&gt;" becomes
        /// "12".
        /// </summary>
        private System.Text.RegularExpressions.Regex _htmlTagsRegex;
        /// <summary>
        /// Incremented before each row is keyed, so the first row ever added gets the key "1". Only
        /// the constructor sets it to zero, so keys keep rising across watchlist changes and
        /// resets. This keeps every key unique, which _visibleRowsOrder.Add relies on.
        /// </summary>
        private int _rowKeyCounter;
        private FontMapper _normalFont;
        /// <summary>
        /// Maps a row key to its position among the visible rows, counted from the bottom of the
        /// grid. CustomIGrid1_RowVisibilityChanged rebuilds it, and IGrid1_CellDynamicFormatting
        /// reads it to choose the odd or even colours.
        /// </summary>
        private Dictionary<string, int> _visibleRowsOrder;
        /// <summary>
        /// Row index under the mouse at the last move over a row. The date-cell painter compares it
        /// with the row being drawn to choose the hover image.
        /// </summary>
        private int _hoveredRowIndex;
        /// <summary>
        /// Last mouse position in grid coordinates. The date-cell hover test, GetCompanySymbol and
        /// the column check in ContextMenuSymbol_Opening all locate cells and columns from it.
        /// </summary>
        private Point _mouseLocation;
        /// <summary>
        /// Image drawn in date cells. It is reassigned on every date-cell paint to either the
        /// normal or the hover theme image, and its size centres the drawing.
        /// </summary>
        private Image _actionImage;
        private iGPrintManager _printManager;
        private ContextMenuSymbolControl _contextMenuSymbol;
        private FlatContextMenuSubItem _menuShowThisCompany;
        private FlatContextMenuSubItem _menuHideThisCompany;
        private FlatContextMenuSubItem _menuShowAllCompanies;
        private FlatContextMenuSubItem _menuShowThisAction;
        private FlatContextMenuSubItem _menuHideThisAction;
        private FlatContextMenuSubItem _menuShowAllActions;
        private FlatContextMenuSubItem _menuShowAllData;
        private FlatContextMenuSubItem _menuColumnsAutoFill;
        private FlatContextMenuSubItem _menuProperties;
        private FlatMenuStripSeparator _separatorCompanies;
        private FlatMenuStripSeparator _separatorActions;
        private FlatMenuStripSeparator _separatorShowAll;
        private FlatMenuStripSeparator _separatorAutoFill;
        /// <summary>
        /// Symbol and action of the row the context menu was opened for. ContextMenuSymbol_Opening
        /// and GetCompanySymbol set them, and the show/hide menu handlers read them and do nothing
        /// while they are empty.
        /// </summary>
        private string _selectedSymbol;
        private string _selectedAction;
        private IContainer components;
        #endregion

        #region Properties

        /// <summary>
        /// Screen kind reported to the docking services; the authorization check passes it when
        /// asking about the opened-screen limit.
        /// </summary>
        public override ScreenType Type
        {
            get { return ScreenType.MarketScope; }
        }

        /// <summary>
        /// Starting size in pixels. For floating screens, SetProperties later replaces the size
        /// with _Properties.ScreenSize.
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(730, 500);
            }
        }

        /// <summary>
        /// Reads from _Properties, which SetWatchList updates, so after any accepted SetWatchList
        /// this matches the toolbar selection.
        /// </summary>
        public override string GetWatchlistID()
        {
            return _Properties.WatchlistID;
        }

        /// <summary>
        /// Both checks must pass: the MarketScope feature must be authorized, and the number of
        /// opened screens of this Type must not exceed the dock service's maximum. Failing either
        /// check returns false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketScope))
                    return false;
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Builds the docking persist string as the runtime type's full name, a comma and
        /// WindowGUID. Docking uses this string to tie a saved layout entry to this screen
        /// instance.
        /// </summary>
        protected override string GetPersistString()
        {
            Type type = this.GetType();
            string typeName;
            if ((object)type == null)
            {
                typeName = null;
            }
            else
            {
                typeName = type.ToString();
            }
            return typeName + "," + WindowGUID;
        }

        /// <summary>
        /// Title text made of the translated screen name, a colon and space, then the watchlist
        /// picker's current text. Before InitFlatToolbar has created the picker, it returns an
        /// empty string.
        /// </summary>
        private string GetWatchlistName()
        {
            if (this._watchlistsToolbarItem != null)
                return TcTextTranslation.ArabizingFormText("MarketScope", 32) + ": " + _watchlistsToolbarItem.ItemText;
            else
                return "";
        }

        /// <summary>
        /// A custom title set by the user wins. When that title is null or empty, the window title
        /// falls back to GetWatchlistName, so it follows watchlist changes once UpdateWindowTitle
        /// runs.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo windowTitleInfo = new WindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(base.CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
                windowTitleInfo.Title = new WindowTitleTextItem(GetWatchlistName());
            return windowTitleInfo;
        }

        /// <summary>
        /// Accessor used through the screen interfaces. Reading first refreshes _Properties from
        /// the live controls. Writing requires a clsMarketScopeProperties, because the cast throws
        /// InvalidCastException for any other clsProperties subtype.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((clsMarketScopeProperties)value);
            }
        }

        /// <summary>
        /// Copies the live window state into _Properties and returns that same object, not a copy:
        /// GUID, custom title, tab settings, grid layout text, the watchlist ID held in the
        /// picker's Tag, and the auto-link colour. The picker must exist, since its Tag is read
        /// without a null check.
        /// </summary>
        private clsMarketScopeProperties GetProperties()
        {
            _Properties.WindowGUID = WindowGUID;
            _Properties.Title = base.CustomTitle;
            GetTabProperties(_Properties);
            // The grid layout (column order, widths and so on) is stored as the layout object's
            // text and written back to the grid in SetProperties.
            _Properties.IGridLayout = CustomIGrid1.LayoutObject.Text;
            _Properties.WatchlistID = ConversionUtils.ToString(_watchlistsToolbarItem.Tag);
            _Properties.AutoLink = base.AutoLink;
            // Size is captured only when floating, and it is taken from the control two levels up,
            // which SetProperties resizes the same way.
            if (base.IsFloat)
                _Properties.ScreenSize = base.Parent.Parent.Size;
            return _Properties;
        }

        /// <summary>
        /// The order matters. _Properties is swapped first, so SetControlsProperties loads the
        /// panel from the new filter values. LoadDefault then copies fields from the argument into
        /// _Properties, which is the same object here, and makes the helper reapply them. The saved
        /// grid layout is applied after the columns are configured. SetWatchList comes last and
        /// reloads the rows for the restored watchlist.
        /// </summary>
        private void SetProperties(clsMarketScopeProperties lProperties)
        {
            _Properties = lProperties;
            base.CustomTitle = _Properties.Title;
            SetTabProperties(_Properties);
            base.AutoLink = _Properties.AutoLink;
            if (base.IsFloat)
                base.Parent.Parent.Size = _Properties.ScreenSize;
            SetControlsProperties();
            LoadDefault(_Properties);
            CustomIGrid1.LayoutObject.Text = lProperties.IGridLayout;
            // Toolbar filter icon and text colour reflect whether stored filters are in use, not
            // whether the panel is open; the same pair of branches appears in
            // LoadFlatToolbarDefaults and AutoHideToolBar_Filter_Click.
            if (_Properties.IsAutoHideToolbarFilterUsed)
            {
                _filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _filterToolbarItem.TextColor = Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _filterToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }
            SetWatchList(lProperties.WatchlistID);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Construction order: fields, designer controls, the default properties, registration with
        /// the watchlist and topic services, then the filter helper. After that come text, toolbar,
        /// grid columns and context menu, and finally the toolbar defaults, which select a
        /// watchlist and start the first load. SetControlsProperties needs both _Properties and the
        /// controls. LoadFlatToolbarDefaults reaches AddRecordToGrid, which looks columns up by
        /// key, so it must stay after InitGrid.
        /// </summary>
        public MarketScopeScreen()
        {
            _SubscribedCompaniesList = new List<string>();
            _subscribedMarketsList = new List<string>();
            _gridLock = new object();
            _htmlTagsRegex = new System.Text.RegularExpressions.Regex("<.*?>");
            _rowKeyCounter = 0;
            _normalFont = Main.CurrentTheme.NormalFont;
            _visibleRowsOrder = new Dictionary<string, int>();
            _mouseLocation = new Point();
            _actionImage = Main.CurrentTheme.MarketAlarms_ActionsEdit_Image;
            _printManager = new iGPrintManager();
            _selectedSymbol = "";
            _selectedAction = "";
            _normalFont = Main.CurrentTheme.NormalFont;
            InitializeComponent();
            InitDesigner();
            _Properties = ((clsMarketScopeProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMarketScopeProperties)));
            // These registrations are removed in MDI_Child_MarketAlarm_Disposed, which
            // InitializeComponent wires to Disposed.
            TickerChartLive.Services.Watchlist.WatchlistsService.Instance.RegisterSubscriber(this);
            MarketScopeTopicService.Instance.RegisterSubscriber(this);
            _helper = new MarketScopeCommonFilter(this);

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            InitFlatToolbar();
            base.Toolbar = _autoHideToolbar;
            InitGrid();
            BuildContextMenuSymbol();
            LoadFlatToolbarDefaults();
        }

        /// <summary>
        /// The grid lives inside the container control. Every grid access in the screen goes
        /// through this accessor, so the container must exist before any grid work, which
        /// InitDesigner guarantees.
        /// </summary>
        internal CustomGrid CustomIGrid1
        {
            get
            {
                return this._gridContainer.MainGrid;
            }
        }

        /// <summary>
        /// Creates the toolbar, grid container, loading label, note bar and filter panel, wires
        /// their events, and sets their layout. The order of Controls.Add decides docking: WinForms
        /// docks from the last-added control backwards. The loading label therefore takes the
        /// bottom edge and the toolbar the top, the note bar sits above the label, and the
        /// container fills the rest. The undocked filter panel, added first, sits in front of the
        /// grid at (20, 30).
        /// </summary>
        private void InitDesigner()
        {
            this._autoHideToolbar = new CustomAutoHideToolbar();
            this._gridContainer = new CustomGridContainerControl();
            this._labelLoadingData = new CustomLabel();
            this.noteFilter = new NoteBarControl();
            this.noteFilter.PerformAction += new EventHandler(this.NoteFilter_PerformAction);
            this.ucMarketFilter = new MarketScopeFilterControl();
            this.ucMarketFilter.Leave += new EventHandler(this.Ctrl_Filter_OnLeave);
            this.ucMarketFilter.ApplyFilter += new EventHandler(this.Btn_ApplyFilter_Click);
            this.ucMarketFilter.CloseFilter += new EventHandler(this.Btn_CloseFilter_Click);
            this.ucMarketFilter.CancelFilter += new EventHandler(this.Btn_CancelFilter_Click);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            // With BeginInit just above, and EndInit and ResumeLayout(false) at the end, the grid
            // setup and layout changes apply as one batch instead of relaying out after each
            // property.
            this.SuspendLayout();
            this._autoHideToolbar.Dock = DockStyle.Top;
            this._autoHideToolbar.Location = new Point(0, 0);
            this._autoHideToolbar.Name = "CustomAutoHideToolbar1";
            this._autoHideToolbar.Padding = new Padding(5);
            this._autoHideToolbar.Size = new Size(674, 30);
            this._autoHideToolbar.TabIndex = 27;
            this._autoHideToolbar.TabStop = true;
            this._gridContainer.Dock = DockStyle.Fill;
            // Both width-changing events switch auto-fill off. Resize reruns DoResize, so a manual
            // column change stops the twelfths layout until the context menu turns it back on.
            this.CustomIGrid1.ColDividerDoubleClick += new iGColDividerDoubleClickEventHandler(this.CustomIGrid1_ColDividerDoubleClick);
            this.CustomIGrid1.ColWidthChanging += new iGColWidthEventHandler(this.CustomIGrid1_ColWidthChanging);
            this.CustomIGrid1.Resize += new EventHandler(this.CustomIGrid1_Resize);
            // Dynamic formatting picks each cell's colours, and custom foreground drawing paints
            // the date and action columns that InitGrid flags.
            this.CustomIGrid1.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
            this.CustomIGrid1.MouseMove += new MouseEventHandler(this.CustomIGrid1_MouseMove);
            this.CustomIGrid1.CustomDrawCellForeground += new iGCustomDrawCellEventHandler(this.CustomIGrid1_CustomDrawCellForeground);
            this.CustomIGrid1.CellMouseUp += new iGCellMouseUpEventHandler(this.CustomIGrid1_CellMouseUp);
            this.CustomIGrid1.KeyUp += new KeyEventHandler(this.IGrid1_KeyUp);
            this.CustomIGrid1.MouseDown += new MouseEventHandler(this.IGrid1_MouseDown);
            this.CustomIGrid1.BorderStyle = iGBorderStyle.Fixed3D;
            this.CustomIGrid1.Dock = DockStyle.Fill;
            this.CustomIGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.HotTracking = false;
            // Layout flags tell the grid which extra information to carry when its layout text is
            // saved and loaded via LayoutObject.Text.
            this.CustomIGrid1.LayoutObject.Flags = ((EvteRio.Windows.iGridLib.iGLayoutFlags.AutoSetTreeCol | EvteRio.Windows.iGridLib.iGLayoutFlags.AutoSetRowHeaderCol)
            | EvteRio.Windows.iGridLib.iGLayoutFlags.AutoLoadKeys);
            this.CustomIGrid1.Location = new Point(0, 30);
            this.CustomIGrid1.Name = "CustomIGrid1";
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            // Multi-extended selection is what puts GetSelectedSymbols and
            // ContextMenuSymbol_Opening on their multi-selection paths.
            this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new Size(674, 395);
            this.CustomIGrid1.TabIndex = 26;
            this._labelLoadingData.BackColor = Color.Transparent;
            this._labelLoadingData.Dock = DockStyle.Bottom;
            this._labelLoadingData.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            this._labelLoadingData.Name = "labelLoadingData";
            this._labelLoadingData.Size = new Size(674, 18);
            this._labelLoadingData.TabIndex = 25;
            this._labelLoadingData.Text = "CustomLabel1";
            this._labelLoadingData.NonResizableFont = true;
            this.noteFilter.Dock = DockStyle.Bottom;
            this.noteFilter.Location = new Point(0, 425);
            this.noteFilter.Name = "noteFilter";
            this.noteFilter.Size = new Size(674, 20);
            this.noteFilter.TabIndex = 30;
            this.ucMarketFilter.Location = new Point(20, 30);
            this.ucMarketFilter.Name = "ucMarketFilter";
            // Width follows the screen's width at this moment, minus 30 pixels. The Top|Left|Right
            // anchor set in SetControlsProperties then keeps the panel stretching with the screen.
            this.ucMarketFilter.Size = new Size(this.Width - 30, 220);
            this.ucMarketFilter.TabIndex = 22;
            this.Controls.Add(this.ucMarketFilter);
            this.Controls.Add(this._gridContainer);
            this.Controls.Add(this.noteFilter);
            this.Controls.Add(this._autoHideToolbar);
            this.Controls.Add(this._labelLoadingData);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only Arabic mode changes direction. Both drawing routines read RightToLeft to mirror
        /// their rectangles and text.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()

        {
            Text = TcTextTranslation.ArabizingFormText("MarketScope", 32);
            this._labelLoadingData.Text = TcTextTranslation.ArabizingFormText("Loading Data", 7);
            this.noteFilter.NoteMessage = TcTextTranslation.ArabizingFormText("MarketScope", 39);
            this.noteFilter.ActionMessage = TcTextTranslation.ArabizingFormText("MarketScope", 40);
        }

        /// <summary>
        /// Hides the note bar, loading label and filter panel. It then copies the all-filters flag
        /// and the five filter strings from _Properties into the filter panel, numbered 1 to 5 in
        /// the order apply, auction, PB, 1Y and market cap. It only reads _Properties, so it can be
        /// rerun to resync the panel with the stored values, as the cancel handler does.
        /// </summary>
        protected void SetControlsProperties()
        {
            this._labelLoadingData.BackColor = Main.CurrentTheme.Others_LoadingData_BackColor;
            this._labelLoadingData.LabelForeColor = Main.CurrentTheme.Others_LoadingData_TextColor;
            this.noteFilter.Visible = false;
            this._labelLoadingData.Visible = false;
            this.ucMarketFilter.Visible = false;
            this.ucMarketFilter.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.ucMarketFilter.ShowOnlyCompaniesMeetAllFilters = this._Properties.ShowOnlyCompaniesMeetAllFilters;
            this.ucMarketFilter.chkApplyAllFilters.Checked = this.ucMarketFilter.ShowOnlyCompaniesMeetAllFilters;
            this.ucMarketFilter.fltMarketScopeApply.FilterValues = this._Properties.FilterValues1;
            this.ucMarketFilter.fltMarketScopeAuction.FilterValues = this._Properties.FilterValues2;
            this.ucMarketFilter.fltMarketScopePB.FilterValues = this._Properties.FilterValues3;
            this.ucMarketFilter.fltMarketScope1Y.FilterValues = this._Properties.FilterValues4;
            this.ucMarketFilter.fltMarketScopeMarketCap.FilterValues = this._Properties.FilterValues5;
        }

        /// <summary>
        /// Adds the toolbar items left to right: the watchlist picker, a separator, the filter
        /// item, a separator, and the symbol auto-complete box. In Arabic mode the toolbar, the
        /// filter item and the text box are set right-to-left. Picking a watchlist goes to
        /// HandleWatchlistSelected, the filter item's click toggles the panel, and picking a
        /// company goes to TBI_Item_selected.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
                this._autoHideToolbar.RightToLeft = RightToLeft.Yes;
            this._watchlistsToolbarItem = new WatchlistsFlatAutoHideToolbarItemControl(this);
            this._watchlistsToolbarItem.WatchlistSelected += new WatchlistsFlatAutoHideToolbarItemControl.DelegateMarketClicked(this.HandleWatchlistSelected);
            this._autoHideToolbar.Controls.Add(this._watchlistsToolbarItem);
            FlatAutoHideToolbarSeprator autoHideToolbarSeprator1 = new FlatAutoHideToolbarSeprator();
            this._autoHideToolbar.Controls.Add(autoHideToolbarSeprator1);
            this._filterToolbarItem = new FlatAutoHideToolbarItem();
            this._filterToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Loading Data", 8);
            this._filterToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._filterToolbarItem.ItemFont = Main.CurrentTheme.NormalFont;
            this._filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Unselected;
            this._filterToolbarItem.Click += new EventHandler(this.AutoHideToolBar_Filter_Click);
            if (GlobalFlags.IsArabic)
                this._filterToolbarItem.RightToLeft = RightToLeft.Yes;

            this._autoHideToolbar.Controls.Add(this._filterToolbarItem);
            FlatAutoHideToolbarSeprator autoHideToolbarSeprator2 = new FlatAutoHideToolbarSeprator();
            this._autoHideToolbar.Controls.Add(autoHideToolbarSeprator2);
            this.AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.ExcludeActions);
            if (GlobalFlags.IsArabic)
                this.AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
            this.AutoCompleteTextBox.Width = 290;
            this.AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Properties", 46);
            this.AutoCompleteTextBox.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(this.TBI_Item_selected);
            this._autoHideToolbar.Controls.Add(this.AutoCompleteTextBox);
        }

        /// <summary>
        /// Chooses a watchlist only when the picker has menu items. A stored ID the picker does not
        /// recognise falls back to the service's default. With no menu items, SetWatchList is not
        /// called, so no data is requested and the grid stays empty.
        /// </summary>
        private void LoadFlatToolbarDefaults()
        {
            if (this._watchlistsToolbarItem.MenuItems.Count > 0)
            {
                var watchlistID = _Properties.WatchlistID;
                if (!_watchlistsToolbarItem.IsSelectedWatchlistAlreadyExist(watchlistID))
                    watchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
                SetWatchList(watchlistID);
            }
            if (_Properties.IsAutoHideToolbarFilterUsed)
            {
                _filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _filterToolbarItem.TextColor = Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _filterToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }
        }

        /// <summary>
        /// The company view is reset with ShowAllCompanies before narrowing to the chosen symbol,
        /// so each pick starts from the full list.
        /// </summary>
        private void TBI_Item_selected(CompanyRowInfo company)
        {
            _helper.ShowAllCompanies();
            _helper.ShowThisCompany(company.Symbol);
        }

        /// <summary>
        /// Passes the picker's choice to SetWatchList; a null or empty ID is ignored there.
        /// </summary>
        private void HandleWatchlistSelected(string watchlistId)
        {
            this.SetWatchList(watchlistId);
        }

        /// <summary>
        /// Adds five columns by key in a fixed order: date with an empty caption, raw symbol,
        /// symbol, company, and action. The symbol and company columns carry company icons.
        /// Captions, widths and the numbers-font flag come from AvailableColumnsService. The date
        /// and action columns are flagged for custom foreground drawing, and
        /// CustomIGrid1_CustomDrawCellForeground handles both. Gridline and selection colours are
        /// copied once from the application properties.
        /// </summary>
        private void InitGrid()
        {
            this.CustomIGrid1.RowHeader.Visible = false;

            AvailableColumnInfo columnDefinition = AvailableColumnsService.Instance.GetColumnInfo("MarketAlarm_DateTime", true);

            (this.CustomIGrid1.AddDefaultColumn("MarketAlarm_DateTime", "", columnDefinition.Width, columnDefinition.NeedNumbersFont, false, false).CellStyle).CustomDrawFlags = iGCustomDrawFlags.Foreground;

            columnDefinition = AvailableColumnsService.Instance.GetColumnInfo("MarketAlarm_LongTrunRawSymbol", true);

            this.CustomIGrid1.AddDefaultColumn("MarketAlarm_LongTrunRawSymbol", columnDefinition.Caption, columnDefinition.Width, columnDefinition.NeedNumbersFont, false, false);

            columnDefinition = AvailableColumnsService.Instance.GetColumnInfo("MarketAlarm_LongTurnSymbol", true);
            // here column icon type is default company
            this.CustomIGrid1.AddColumnWithIcons("MarketAlarm_LongTurnSymbol", columnDefinition.Caption, columnDefinition.Width, columnDefinition.NeedNumbersFont, new List<ColumIconDetails>()
    {
      new ColumIconDetails(GridIconType.Company, 1)
    }, false, false);

            columnDefinition = AvailableColumnsService.Instance.GetColumnInfo("MarketAlarm_Company", true);
            this.CustomIGrid1.AddColumnWithIcons("MarketAlarm_Company", columnDefinition.Caption, columnDefinition.Width, columnDefinition.NeedNumbersFont, new List<ColumIconDetails>()
    {
      new ColumIconDetails(GridIconType.Company, 2)
    }, false, false);

            columnDefinition = AvailableColumnsService.Instance.GetColumnInfo("MarketAlarm_Action", true);
            iGCol col = this.CustomIGrid1.AddDefaultColumn("MarketAlarm_Action", columnDefinition.Caption, columnDefinition.Width, columnDefinition.NeedNumbersFont, false, false);

            // The action column is left-aligned in both cells and header, because its painter
            // starts text at a fixed offset from the left edge of the cell, or the mirrored edge
            // in right-to-left mode.
            col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            this.CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            this.CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            this.CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Runs only while auto-fill is on and at least one column exists. It splits the width into
        /// twelfths: date gets 1, raw symbol, symbol and company get 2 each, and action takes the
        /// rest, so rounding loss lands in the action column. For example, a width of 730 minus a
        /// 17-pixel scrollbar gives 713. The unit is floor(713/12) = 59, 59 + 3*118 = 413 pixels
        /// are used, and the action column gets 300.
        /// </summary>
        private void DoResize()
        {
            if (_Properties == null || _Properties.ColumnsAutoFill == false)
                return;
            if (this.CustomIGrid1.Cols.Count < 1)
                return;
            int availableWidth = base.Width;
            if (this.CustomIGrid1.VScrollBar.Visible)
                availableWidth = availableWidth - this.CustomIGrid1.VScrollBar.Width;
            int unitWidth = (int)Math.Floor(availableWidth / new Decimal(12));
            int startWidth = 0;
            // Each assignment expression yields the width just set, so these running totals add up
            // the space used so far; startWidth stays 0.
            int usedAfterDate = startWidth + (this.CustomIGrid1.Cols["MarketAlarm_DateTime"].Width = unitWidth);
            int usedAfterRawSymbol = usedAfterDate + (this.CustomIGrid1.Cols["MarketAlarm_LongTrunRawSymbol"].Width = 2 * unitWidth);
            int usedAfterSymbol = usedAfterRawSymbol + (this.CustomIGrid1.Cols["MarketAlarm_LongTurnSymbol"].Width = 2 * unitWidth);
            int usedAfterCompany = usedAfterSymbol + (this.CustomIGrid1.Cols["MarketAlarm_Company"].Width = 2 * unitWidth);
            this.CustomIGrid1.Cols["MarketAlarm_Action"].Width = availableWidth - usedAfterCompany;
        }

        /// <summary>
        /// Copies only the visible actions, action colours, column settings and whole-line flag
        /// into _Properties, leaving filters and the watchlist untouched. It then asks the helper
        /// to reload screen properties and invalidates the screen so the new colours are repainted.
        /// </summary>
        public void LoadDefault(clsMarketScopeProperties properties)
        {
            _Properties.VisibleActions = properties.VisibleActions;
            _Properties.ActionsColor = properties.ActionsColor;
            _Properties.ColumnsSettings = properties.ColumnsSettings;
            _Properties.ColorWholeLine = properties.ColorWholeLine;
            this._helper.LoadScreenProperties();
            base.Invalidate();
        }

        /// <summary>
        /// A null or empty ID is ignored. Otherwise the rows, both subscription lists and the
        /// helper state are cleared before the new lists are read, so the topic service is notified
        /// only after the new market list is in place. The ID is stored both in the picker's Tag,
        /// which GetProperties persists, and in _Properties. The loading label stays visible until
        /// FillHistoricalData hides it.
        /// </summary>
        public void SetWatchList(string watchlistID)
        {
            if (string.IsNullOrEmpty(watchlistID))
                return;
            this.CustomIGrid1.Rows.Clear();
            this._SubscribedCompaniesList.Clear();
            this._subscribedMarketsList.Clear();
            this._helper.Reset();

            List<CompanyRowInfo> currentList = WatchlistsService.Instance.GetWatchlist(watchlistID);

            this._SubscribedCompaniesList = currentList.ToSymbols();
            this._subscribedMarketsList = currentList.ToMarketAbbreviations();

            MarketScopeTopicService.Instance.SubscribedTopicsUpdated(this);

            this._watchlistsToolbarItem.UpdateWatchlistText(watchlistID);

            this._watchlistsToolbarItem.Tag = watchlistID;
            _Properties.WatchlistID = watchlistID;
            // The key is WindowGUID plus a fixed suffix, so each screen builds its own key. The
            // parameters array carries this screen and a null, and LoadHistoricalData does not
            // read it.
            string requestIndex = WindowGUID + "MarketScope_LoadHistoricalData";
            this._historicalDataRequest = new clsRequestInfo(requestIndex);
            this._historicalDataRequest.MethodName = new clsRequestInfo.DelegateMethodName(this.LoadHistoricalData);
            this._historicalDataRequest.Parameters = new object[2]
            {
        this,
        null
            };
            AsyncWorker.GetInstance.AddRequest(requestIndex, _historicalDataRequest);
            this._labelLoadingData.Visible = true;
            UpdateWindowTitle();
        }

        /// <summary>
        /// Returns the symbol stored as the aux value under the symbol column of the first selected
        /// row. It returns null when the grid has no rows or nothing is selected.
        /// </summary>
        public string GetActiveSymbol()
        {

            if (this.CustomIGrid1.Rows.Count == 0)
                return null;

            if (this.CustomIGrid1.SelectedRows.Count == 0)
                return null;

            return ConversionUtils.ToString(this.CustomIGrid1.SelectedRows[0].Cells["MarketAlarm_LongTurnSymbol"].AuxValue);
        }

        /// <summary>
        /// Reloads only when the added watchlist has the ID already stored for this screen.
        /// </summary>
        public void WatchlistAdded(string watchlistID)
        {
            if (this._Properties.WatchlistID == watchlistID)
                this.SetWatchList(this._Properties.WatchlistID);
        }

        /// <summary>
        /// If the deleted watchlist is the one shown, switches to the service's default watchlist;
        /// if the default ID is null or empty, SetWatchList ignores it and the old rows stay.
        /// </summary>
        public void WatchlistDeleted(string watchlistID)
        {
            if (this._Properties.WatchlistID != watchlistID)
                return;
            this.SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
        }

        /// <summary>
        /// Reloads from scratch when the shown watchlist changes, so edits to its companies replace
        /// every row and request history again.
        /// </summary>
        public void WatchlistUpdated(string watchlistID)
        {
            if (!(this._Properties.WatchlistID == watchlistID))
                return;
            this.SetWatchList(this._Properties.WatchlistID);
        }

        /// <summary>
        /// Same as SetWatchList; the two names differ only in the case of the letter L.
        /// </summary>
        public void SetWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }

        /// <summary>
        /// Returns a new set on each call, so callers cannot change the screen's list, and
        /// duplicate abbreviations collapse into one.
        /// </summary>
        public HashSet<string> MarketScopeMarkets()
        {
            return new HashSet<string>(this._subscribedMarketsList);
        }

        /// <summary>
        /// Ignores updates once the window is disposed or has no handle. Each message becomes a
        /// record inserted at the top, shown by a row index of -1. The visible-row order is rebuilt
        /// after every single insert, so the alternating colours are right before the next message.
        /// </summary>
        public void PushMarketScopeRealTime(List<MarketScopeStreamerMessageInfo> updates)
        {
            if (base.IsDisposed || !base.IsHandleCreated)
                return;
            foreach (MarketScopeStreamerMessageInfo scopeStreamerMessageInfo in updates)
            {
                MarketScopeRecordInfo newRecord = new MarketScopeRecordInfo();
                newRecord.Company = scopeStreamerMessageInfo.Company;
                newRecord.Type = scopeStreamerMessageInfo.Type;
                newRecord.Time = scopeStreamerMessageInfo.Time;
                newRecord.AchievedValue = scopeStreamerMessageInfo.AchievedValue;
                this.AddRecordToGrid(-1, newRecord);
                this.CustomIGrid1_RowVisibilityChanged();
            }
        }

        /// <summary>
        /// Runs as the queued async request. It passes a copy of the market list, so a later
        /// SetWatchList clearing the field cannot change the list this request was made with.
        /// FillHistoricalData receives the records.
        /// </summary>
        private void LoadHistoricalData(object[] parameters)
        {
            MarketScopeService.Instance.GetAlarmRecords(
                new List<string>(this._subscribedMarketsList),
                this.FillHistoricalData);
        }

        /// <summary>
        /// Returns without touching the grid once the window is disposed or has no handle.
        /// Otherwise it sizes the grid to the record count up front and writes record i into row i,
        /// keeping the service's order. An empty list leaves no rows, and the loading label is
        /// still hidden.
        /// </summary>
        private void FillHistoricalData(List<MarketScopeRecordInfo> marketScopeRecords)
        {
            if (base.IsDisposed || !base.IsHandleCreated)
                return;
            int rowIndex = 0;
            this.CustomIGrid1.Rows.Count = marketScopeRecords.Count;
            foreach (MarketScopeRecordInfo newRecord in marketScopeRecords)
            {
                this.AddRecordToGrid(rowIndex, newRecord);
                ++rowIndex;
            }
            this.CustomIGrid1_RowVisibilityChanged();
            this._labelLoadingData.Visible = false;
        }

        /// <summary>
        /// A rowIndex of -1 inserts a new row at the top; any other value must name an existing
        /// row. Under _gridLock the row gets the next key, and its symbol and company are written
        /// as icon cells, followed by the time and the action text. The upper-cased type and a
        /// cleaned value are stored as the action cell's aux values. The helper then evaluates the
        /// row's visibility from its symbol and type.
        /// </summary>
        private void AddRecordToGrid(int rowIndex, MarketScopeRecordInfo newRecord)
        {
            object gridLock = this._gridLock;
            bool locked = false;
            try
            {
                // The ref-flag form of Monitor.Enter, together with the check in finally, releases
                // the lock only if it was actually taken, even if Enter itself throws.
                System.Threading.Monitor.Enter(gridLock, ref locked);
                int index = rowIndex;
                if (rowIndex == -1)
                {
                    this.CustomIGrid1.Rows.Insert(0);
                    index = 0;
                }
                ++this._rowKeyCounter;
                string rowKey = ConversionUtils.ToString((object)this._rowKeyCounter);
                this.CustomIGrid1.Rows[index].Key = rowKey;
                string upper = newRecord.Type.ToUpper();
                // Every cell write here passes the named column's Index plus one to the grid's
                // Core/Internal setters. The aux value written next is the symbol that
                // GetActiveSymbol, GetCompanySymbol and GetSelectedSymbols read back under the
                // symbol key.
                this.CustomIGrid1.SetCellValueCore(index, this.CustomIGrid1.Cols["MarketAlarm_LongTurnSymbol"].Index + 1, (object)CustomGridSharedMethods.CreateCellWithIconInfo(newRecord.Company, newRecord.Company.SymbolWithoutAbrv, GridIconType.Company));
                this.CustomIGrid1.SetCellAuxValueInternal(index, this.CustomIGrid1.Cols["MarketAlarm_LongTurnSymbol"].Index + 1, newRecord.Company.Symbol);
                this.CustomIGrid1.SetCellValueCore(index, this.CustomIGrid1.Cols["MarketAlarm_Company"].Index + 1, (object)CustomGridSharedMethods.CreateCellWithIconInfo(newRecord.Company, newRecord.Company.Name, GridIconType.Company));
                this.CustomIGrid1.SetCellValueCore(index, this.CustomIGrid1.Cols["MarketAlarm_LongTrunRawSymbol"].Index + 1, newRecord.Time);
                // Action text is the action caption, a colon and the achieved value, with each
                // double quote replaced by two single quotes. For example, a value of 12.5% gives
                // "caption: 12.5%".
                this.CustomIGrid1.SetCellValueCore(index, this.CustomIGrid1.Cols["MarketAlarm_Action"].Index + 1, AvailableActions.Instance.GetActionCaption(newRecord.Type) + ": " + newRecord.AchievedValue.Replace("\"", "''"));
                // The upper-cased type is the key that ActionsColor.GetColor looks up when
                // painting, and that the context menu copies into _selectedAction.
                this.CustomIGrid1.SetCellAuxValueInternal(index, this.CustomIGrid1.Cols["MarketAlarm_Action"].Index + 1, upper);
                // The second aux value drops percent signs and then tags. For example,
                // "<b>3.5%</b>" becomes "3.5".
                string s = newRecord.AchievedValue.Replace("%", "");
                string aux2Value = this._htmlTagsRegex.Replace(s, "");
                this.CustomIGrid1.SetCellAuxValue2Internal(index, this.CustomIGrid1.Cols["MarketAlarm_Action"].Index + 1, aux2Value);
                this._helper.EvaluateConditions(this.CustomIGrid1.Rows[index], newRecord.Company.Symbol, upper);
                // When the user has scrolled down and the new top row is visible, the scroll
                // position moves down by that row's height, so the rows already on screen stay put
                // while rows are added above them.
                if (this.CustomIGrid1.VScrollBar.Value > 0 && index == 0 && this.CustomIGrid1.Rows[index].Visible)
                {
                    iGScrollBar vScrollBar;
                    (vScrollBar = this.CustomIGrid1.VScrollBar).Value = vScrollBar.Value + this.CustomIGrid1.Rows[index].Height;
                }
            }
            finally
            {
                if (locked)
                    System.Threading.Monitor.Exit(gridLock);
            }
        }

        /// <summary>
        /// Wired to Disposed in InitializeComponent. It unregisters from both services the
        /// constructor registered with, so they stop calling into a disposed screen.
        /// </summary>
        public void MDI_Child_MarketAlarm_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
            MarketScopeTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// Toggles the toolbar item's Checked state and shows and focuses the panel, or hides it,
        /// to match. The icon and colour follow _Properties.IsAutoHideToolbarFilterUsed, not
        /// Checked. The close, apply and leave handlers call this with null arguments to close the
        /// panel.
        /// </summary>
        private void AutoHideToolBar_Filter_Click(object sender, EventArgs eventArgs)
        {
            this._filterToolbarItem.Checked = !this._filterToolbarItem.Checked;
            if (this._filterToolbarItem.Checked)
            {
                this.ucMarketFilter.Show();
                this.ucMarketFilter.Focus();
            }
            else
                this.ucMarketFilter.Hide();
            if (_Properties.IsAutoHideToolbarFilterUsed)
            {
                _filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _filterToolbarItem.TextColor = Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _filterToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }
        }

        /// <summary>
        /// Logs the action, then clears the five stored filters, the all-filters flag and the
        /// in-use flag, resyncs the panel from the cleared values, and has the helper drop the
        /// filter. The panel's open state is not changed.
        /// </summary>
        private void Btn_CancelFilter_Click(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_CancelFilter, "", "");
            this._Properties.IsAutoHideToolbarFilterUsed = false;
            this._Properties.ShowOnlyCompaniesMeetAllFilters = false;
            this._Properties.FilterValues1 = "";
            this._Properties.FilterValues2 = "";
            this._Properties.FilterValues3 = "";
            this._Properties.FilterValues4 = "";
            this._Properties.FilterValues5 = "";
            this.SetControlsProperties();
            this._helper.CancelFilter();
        }

        /// <summary>
        /// Toggling closes the panel only while it is open; the close button lives on the panel, so
        /// it is open when clicked.
        /// </summary>
        private void Btn_CloseFilter_Click(object sender, EventArgs eventArgs)
        {
            this.AutoHideToolBar_Filter_Click(null, null);
        }

        /// <summary>
        /// Copies the panel's values into _Properties and sets the in-use flag when any of the five
        /// strings is non-empty. This flag is set before the toggle closes the panel, because the
        /// toggle reads it to pick the toolbar icon. The helper applies the filter last, after the
        /// stored values are in place.
        /// </summary>
        private void Btn_ApplyFilter_Click(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_ApplyFilter, "", "");
            this._Properties.ShowOnlyCompaniesMeetAllFilters = this.ucMarketFilter.ShowOnlyCompaniesMeetAllFilters;
            this._Properties.FilterValues1 = this.ucMarketFilter.fltMarketScopeApply.FilterValues;
            this._Properties.FilterValues2 = this.ucMarketFilter.fltMarketScopeAuction.FilterValues;
            this._Properties.FilterValues3 = this.ucMarketFilter.fltMarketScopePB.FilterValues;
            this._Properties.FilterValues4 = this.ucMarketFilter.fltMarketScope1Y.FilterValues;
            this._Properties.FilterValues5 = this.ucMarketFilter.fltMarketScopeMarketCap.FilterValues;
            this._Properties.IsAutoHideToolbarFilterUsed = (!string.IsNullOrEmpty(this._Properties.FilterValues1) | !string.IsNullOrEmpty(this._Properties.FilterValues2) || !string.IsNullOrEmpty(this._Properties.FilterValues3) || !string.IsNullOrEmpty(this._Properties.FilterValues4) || !string.IsNullOrEmpty(this._Properties.FilterValues5));
            this.AutoHideToolBar_Filter_Click(null, null);
            this._helper.ApplyFilter();
        }

        /// <summary>
        /// Closes the panel when focus leaves it, but only while it is open, since toggling a
        /// closed panel would open it instead.
        /// </summary>
        private void Ctrl_Filter_OnLeave(object sender, EventArgs eventArgs)
        {
            if (this._filterToolbarItem.Checked == false)
                return;
            this.AutoHideToolBar_Filter_Click(null, null);
        }

        /// <summary>
        /// The note bar's action link does the same as the Show All Data menu item, including its
        /// log entry.
        /// </summary>
        private void NoteFilter_PerformAction(object sender, EventArgs e)
        {
            this.ContextMenuSymbol_ShowAllData_Click(null, null);
        }

        /// <summary>
        /// Any manual width change turns auto-fill off, so later resizes no longer override the
        /// user's widths.
        /// </summary>
        private void CustomIGrid1_ColDividerDoubleClick(
          object sender,
          iGColDividerDoubleClickEventArgs e)
        {
            this._Properties.ColumnsAutoFill = false;
        }

        private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            this._Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Every grid resize reruns the twelfths layout, which returns at once while auto-fill is
        /// off.
        /// </summary>
        protected void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            this.DoResize();
        }

        /// <summary>
        /// Starts from the default colours. Per-column colours come from
        /// _Properties.ColumnsSettings, or, when none are set, from the column's theme colour.
        /// Without whole-line colouring, rows alternate odd and even colours by their position
        /// among visible rows, so hidden rows do not break the stripes; a key missing from
        /// _visibleRowsOrder counts as position 0. With whole-line colouring, the action colour
        /// fills the row, with white text on dark colours and black on light ones.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(
          object sender,
          iGCellDynamicFormattingEventArgs e)
        {
            iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            int visibleRowIndex = 0;
            if (this._visibleRowsOrder.ContainsKey(cell.RowKey))
                visibleRowIndex = this._visibleRowsOrder[cell.RowKey];
            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            // A null result means the user has no override for this column key, so a colour pair
            // is built from the column's theme colour; a theme colour outside the four cases
            // leaves it null.
            clsMarketWatchColumnColor watchColumnColor = this._Properties.ColumnsSettings.ColumnDefaults(cell.ColKey);
            if (watchColumnColor == null)
            {
                switch (AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor)
                {
                    case ColumnColor.DefaultColor:
                        watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }
            if (!this._Properties.ColorWholeLine)
            {
                // No colour pair means the default background and font colours set above stay in
                // effect.
                if (watchColumnColor == null)
                    return;
                e.ForeColor = visibleRowIndex % 2 != 0 ? watchColumnColor.Odd_ForeColor : watchColumnColor.Even_ForeColor;
                e.BackColor = visibleRowIndex % 2 != 0 ? watchColumnColor.Odd_BackColor : watchColumnColor.Even_BackColor;
            }
            else
            {
                // The colour key is read from the row's action cell, not the cell being formatted,
                // so every cell in the row shares one colour.
                System.Drawing.Color color = this._Properties.ActionsColor.GetColor(ConversionUtils.ToString(this.CustomIGrid1.Rows[e.RowIndex].Cells["MarketAlarm_Action"].AuxValue));
                e.BackColor = color;
                e.ForeColor = !DrawingUtils.IsLightColor(color) ? System.Drawing.Color.White : System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Walks the rows from bottom to top and numbers the visible ones from 0. For example, with
        /// rows 0 to 3 and row 2 hidden, row 3 gets 0, row 1 gets 1 and row 0 gets 2. Counting from
        /// the bottom means a row inserted at the top leaves the existing numbers unchanged, so
        /// older rows keep their stripe colour.
        /// </summary>
        public void CustomIGrid1_RowVisibilityChanged()
        {
            this._visibleRowsOrder.Clear();
            int visibleRowIndex = -1;
            for (int index = this.CustomIGrid1.Rows.Count - 1; index > -1; --index)
            {
                if (this.CustomIGrid1.Rows[index].Visible)
                    this._visibleRowsOrder.Add(this.CustomIGrid1.Rows[index].Key, ++visibleRowIndex);
            }
        }

        /// <summary>
        /// Stores the position and the row under it, then refreshes the whole grid on each move
        /// over a row, so the date-cell hover image follows the mouse. A move off all rows updates
        /// only the position.
        /// </summary>
        private void CustomIGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            this._mouseLocation = e.Location;
            iGRow iGrow = this.CustomIGrid1.Rows.FromY(e.Y);
            if (iGrow == null)
                return;
            this._hoveredRowIndex = iGrow.Index;
            this.CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Date cells get the action image centred, switching to the hover image when the mouse is
        /// inside that cell of the hovered row. Action cells draw the text themselves with the
        /// theme's normal font. The colour is the odd or even fore colour by row index, or the
        /// contrast colour under whole-line colouring, and the selected-row font colour when the
        /// row is selected. The original smoothing mode is restored at the end.
        /// </summary>
        private void CustomIGrid1_CustomDrawCellForeground(
          object sender,
          iGCustomDrawCellEventArgs e)
        {
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
            int left = 5;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            iGCell iGcell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (iGcell.ColKey == "MarketAlarm_DateTime")
            {
                // Centres the image in the cell. For example, a cell at X 0 and width 40 with a
                // 16-pixel image gives an image left of 0 + 20 - 8 = 12.
                Rectangle rect = new Rectangle((int)(e.Bounds.X + e.Bounds.Width / 2.0 - this._actionImage.Width / 2.0), (int)(e.Bounds.Y + e.Bounds.Height / 2.0 - this._actionImage.Height / 2.0), this._actionImage.Width, this._actionImage.Height);
                if (this._hoveredRowIndex == e.RowIndex && e.Bounds.Contains(this._mouseLocation))
                    this._actionImage = Main.CurrentTheme.MarketAlarms_ActionsEdit_Hover_Image;
                else
                    this._actionImage = Main.CurrentTheme.MarketAlarms_ActionsEdit_Image;
                e.Graphics.DrawImageUnscaledAndClipped(this._actionImage, rect);
            }
            else if (iGcell.ColKey == "MarketAlarm_Action")
            {
                // Without whole-line colouring, a 15-pixel circle in the action's colour is drawn
                // 5 pixels in and vertically centred, and the text offset grows to 25. For
                // example, a 25-pixel-high cell places the circle at Y + 5.
                if (!this._Properties.ColorWholeLine)
                {
                    System.Drawing.Rectangle rectangle1 = e.Bounds;
                    int x = rectangle1.X + left;
                    rectangle1 = e.Bounds;
                    double y1 = rectangle1.Y;
                    rectangle1 = e.Bounds;
                    System.Drawing.Rectangle rectangle2 = new System.Drawing.Rectangle(x, (int)(y1 + (rectangle1.Height - 15) / 2.0), 15, 15);
                    System.Drawing.Rectangle ellipseRect = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, rectangle2, e.Bounds);
                    using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(this._Properties.ActionsColor.GetColor(ConversionUtils.ToString(iGcell.AuxValue))))
                        e.Graphics.FillEllipse(solidBrush, ellipseRect);
                    left = 25;
                }
                // Same lookup as in IGrid1_CellDynamicFormatting, which must stay in step with it
                // so the drawn text matches the formatted background.
                clsMarketWatchColumnColor watchColumnColor = this._Properties.ColumnsSettings.ColumnDefaults(iGcell.ColKey);
                if (watchColumnColor == null)
                {
                    switch (AvailableColumnsService.Instance.GetColumnInfo(iGcell.ColKey, true).ThemeColor)
                    {
                        case ColumnColor.DefaultColor:
                            watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                            break;
                        case ColumnColor.UpColor:
                            watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                            break;
                        case ColumnColor.DownColor:
                            watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                            break;
                        case ColumnColor.PriceColor:
                            watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                            break;
                    }
                }
                System.Drawing.Color color;
                if (!this._Properties.ColorWholeLine)
                {
                    color = e.RowIndex % 2 != 0 ? watchColumnColor.Odd_ForeColor : watchColumnColor.Even_ForeColor;
                }
                else
                {
                    color = !DrawingUtils.IsLightColor(this._Properties.ActionsColor.GetColor(ConversionUtils.ToString(iGcell.AuxValue))) ? System.Drawing.Color.White : System.Drawing.Color.Black;
                }
                // A selected row always uses the configured selected-row font colour, overriding
                // both the striped and the contrast colours.
                if (this.CustomIGrid1.Rows[e.RowIndex].Selected)
                    color = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                System.Drawing.Rectangle bounds1 = e.Bounds;
                System.Drawing.StringAlignment Alignment = System.Drawing.StringAlignment.Near;
                System.Drawing.StringAlignment LineAlignment = System.Drawing.StringAlignment.Center;
                System.Drawing.StringFormatFlags StringFormatFlags = this.RightToLeft != RightToLeft.Yes ? System.Drawing.StringFormatFlags.NoWrap : System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.DirectionRightToLeft;
                System.Drawing.StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Center, Alignment, LineAlignment, StringFormatFlags);
                // The text rectangle starts at the offset chosen above and keeps the rest of the
                // cell width. With right-to-left layout it goes through DrawingUtils.rtl with the
                // cell bounds, as the circle did.
                System.Drawing.Rectangle rect = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, new System.Drawing.Rectangle(bounds1.X + left, bounds1.Y, bounds1.Width - left, bounds1.Height), e.Bounds);
                using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(color))
                    TextUtils.DrawString(e.Graphics, ConversionUtils.ToString(iGcell.Value), this._normalFont.Font, solidBrush, rect, stringFormat, false);
            }
            e.Graphics.SmoothingMode = smoothingMode;
        }

        /// <summary>
        /// A left-button release on column index 0, where InitGrid places the date column with its
        /// image, opens the symbol context menu at the mouse.
        /// </summary>
        private void CustomIGrid1_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            if (e.ColIndex != 0 || e.Button != MouseButtons.Left)
                return;
            this._contextMenuSymbol.Show(this.CustomIGrid1, e.MousePos);
        }

        /// <summary>
        /// Only Up and Down key releases count as a row change.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up)
                return;
            this.ChangedRow();
        }

        /// <summary>
        /// Left presses outside any cell are ignored.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null || e.Button != MouseButtons.Left)
                return;
            this.ChangedRow();
        }

        /// <summary>
        /// On form closing, the current properties are written as the defaults that the constructor
        /// of every new screen reads, and then flagged with
        /// SetNeedSerializeDefaultProperties(true).
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            clsProperties properties = this.GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            this._Properties.SetNeedSerializeDefaultProperties(true);
        }

        public void UpdateAutoLinkScreen(string symbol)
        {

        }

        /// <summary>
        /// Explicit interface member that routes to the public override below; print calls from
        /// IScreen and from the base type end up in the same place.
        /// </summary>
        void TickerChartLive.Services.Screens.IScreen.PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        /// <summary>
        /// Prints the grid as a plain view through the shared print manager; PrintWindow sets the
        /// same style before printing.
        /// </summary>
        public override void PrintPreviewWindow()
        {
            this._printManager.PrintingStyle = iGPrintingStyle.PlainView;
            this._printManager.PrintPreview(this.CustomIGrid1);
        }

        void TickerChartLive.Services.Screens.IScreen.PrintScreen()
        {
            this.PrintWindow();
        }

        public override void PrintWindow()
        {
            this._printManager.PrintingStyle = iGPrintingStyle.PlainView;
            this._printManager.Print(this.CustomIGrid1);
        }

        /// <summary>
        /// Acts only when the reset market is one this screen subscribed to. Rows and helper state
        /// are cleared but no history is requested, so the grid refills only from live updates or
        /// the next SetWatchList.
        /// </summary>
        void TickerChartLive.Services.Screens.IScreen.OnMarketOpenReset(string marketAbrv)
        {
            if (!this._subscribedMarketsList.Contains(marketAbrv))
                return;
            this.CustomIGrid1.Rows.Clear();
            this._helper.Reset();
        }

        public void NotesUpdated(string symbol)
        {

        }

        /// <summary>
        /// Switches to the service's default watchlist when the stored one no longer exists in the
        /// picker, resets the grid container, then reloads through SetWatchList.
        /// </summary>
        public void Reset()
        {
            if (!_watchlistsToolbarItem.IsSelectedWatchlistAlreadyExist(_Properties.WatchlistID))
                _Properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
            _gridContainer.Reset();
            SetWatchList(_Properties.WatchlistID);
        }

        /// <summary>
        /// Builds the menu once and assigns it as the grid's ContextMenuStrip. The shared symbol
        /// items come first, then show, hide and all for companies, a separator, the same three for
        /// actions, a separator, show all data, a separator, export, auto-fill, a separator, and
        /// properties. ContextMenuSymbol_Opening decides each item's visibility every time the menu
        /// opens.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            this._contextMenuSymbol = new ContextMenuSymbolControl(175, this);
            this._contextMenuSymbol.Opening += new CancelEventHandler(this.ContextMenuSymbol_Opening);
            this.CustomIGrid1.ContextMenuStrip = this._contextMenuSymbol;
            this._contextMenuSymbol.AddItem_CompanyNameItem();
            this._contextMenuSymbol.AddItem_OpenInScreenItem();
            this._contextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);
            this._contextMenuSymbol.AddItem_BrokerBuyAndSellItem();
            this._menuShowThisCompany = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("MarketScope", 33), Main.CurrentTheme.MarketAlarms_ActionsEdit_Image, null, new EventHandler(this.ContextMenuSymbol_ShowThisCompany_Click));
            this._menuHideThisCompany = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("MarketScope", 34), Main.CurrentTheme.MarketAlarms_ActionsDelete_Image, null, new EventHandler(this.ContextMenuSymbol_HideThisCompany_Click));
            this._menuShowAllCompanies = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("MarketScope", 41), null, null, new EventHandler(this.ContextMenuSymbol_ShowAllCompanies_Click));
            this._separatorCompanies = this._contextMenuSymbol.AddSeparator();
            this._menuShowThisAction = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("MarketScope", 35), Main.CurrentTheme.MarketAlarms_ActionsEdit_Image, null, new EventHandler(this.ContextMenuSymbol_ShowThisAction_Click));
            this._menuHideThisAction = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("MarketScope", 36), Main.CurrentTheme.MarketAlarms_ActionsDelete_Image, null, new EventHandler(this.ContextMenuSymbol_HideThisAction_Click));
            this._menuShowAllActions = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("MarketScope", 42), null, null, new EventHandler(this.ContextMenuSymbol_ShowAllActions_Click));
            this._separatorActions = this._contextMenuSymbol.AddSeparator();
            this._menuShowAllData = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("MarketScope", 37), null, null, new EventHandler(this.ContextMenuSymbol_ShowAllData_Click));
            this._separatorShowAll = this._contextMenuSymbol.AddSeparator();
            this._contextMenuSymbol.AddItem_ExportTo(false, true);
            this._menuColumnsAutoFill = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 67), Main.CurrentTheme.ColumnAutoFill, null, new EventHandler(this.ContextMenuSymbol_ColumnsAutoFill_Click));
            this._separatorAutoFill = this._contextMenuSymbol.AddSeparator();
            this._menuProperties = this._contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12), Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, new EventHandler(this.ContextMenuSymbol_Properties_Click));
        }

        /// <summary>
        /// Finds the cell under the last mouse position and, as a side effect, sets _selectedAction
        /// and _selectedSymbol from that cell's row. When the mouse is not over a cell it returns
        /// null and leaves both fields unchanged.
        /// </summary>
        public string GetCompanySymbol()
        {
            iGCell iGcell = this.CustomIGrid1.Cells.FromPoint(this._mouseLocation.X, this._mouseLocation.Y);
            if (iGcell == null)
                return null;
            this._selectedAction = ConversionUtils.ToString(this.CustomIGrid1.Rows[iGcell.RowIndex].Cells["MarketAlarm_Action"].AuxValue);
            this._selectedSymbol = ConversionUtils.ToString(this.CustomIGrid1.Rows[iGcell.RowIndex].Cells["MarketAlarm_LongTurnSymbol"].AuxValue);
            return this._selectedSymbol;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return base.AutoLink;
        }

        /// <summary>
        /// This screen does not supply a price; callers always get null.
        /// </summary>
        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return this._Properties.WatchlistID;
        }

        public CustomGrid GetGrid()
        {
            return this.CustomIGrid1;
        }

        /// <summary>
        /// In single-selection mode, returns only the symbol under the mouse, which may be null. In
        /// multi-selection mode it collects non-empty symbols from the visible rows of the selected
        /// cells and then from the selected rows. The list is built fresh on each call.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            List<string> stringList = new List<string>();
            if (this.CustomIGrid1 == null)
                return stringList;
            if (GetGrid().IsGridInMultiSelectionMode() == false)
            {
                stringList.Add(this.GetCompanySymbol());
                return stringList;
            }
            if (this.CustomIGrid1.SelectedCells != null)
            {
                foreach (iGCell current in this.CustomIGrid1.SelectedCells)
                {
                    if (current.Row.Visible)
                    {
                        string symbol = ConversionUtils.ToString(current.Row.Cells["MarketAlarm_LongTurnSymbol"].AuxValue);
                        if (!string.IsNullOrEmpty(symbol))
                            stringList.Add(symbol);
                    }
                }
            }
            if (this.CustomIGrid1.SelectedRows != null)
            {
                foreach (iGRow current in this.CustomIGrid1.SelectedRows)
                {
                    if (current.Visible)
                    {
                        string symbol = ConversionUtils.ToString(current.Cells["MarketAlarm_LongTurnSymbol"].AuxValue);
                        if (!string.IsNullOrEmpty(symbol))
                            stringList.Add(symbol);
                    }
                }
            }
            return stringList;
        }

        /// <summary>
        /// Another entry point to SetWatchList, with the same null and empty handling.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }

        /// <summary>
        /// Counts the visible rows first. With none, the show/hide, export and separator items are
        /// hidden and the method stops there. Otherwise the symbol and action are taken from the
        /// current row, the row at CurRowIndex. Export, auto-fill, properties and some separators
        /// are then hidden over the date column, and the single-row items are hidden in
        /// multi-selection mode. Later rules override earlier ones, so _separatorShowAll ends up
        /// with whichever rule ran last.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            int visibleRowCount = 0;
            for (int index = 0; index < this.CustomIGrid1.Rows.Count; ++index)
            {
                if (this.CustomIGrid1.Rows[index].Visible)
                    ++visibleRowCount;
            }
            bool hasVisibleRows = visibleRowCount > 0;
            this._menuShowThisCompany.Visible = hasVisibleRows;
            this._menuHideThisCompany.Visible = hasVisibleRows;
            this._menuShowAllCompanies.Visible = hasVisibleRows;
            this._menuShowThisAction.Visible = hasVisibleRows;
            this._menuHideThisAction.Visible = hasVisibleRows;
            this._menuShowAllActions.Visible = hasVisibleRows;
            this._contextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = hasVisibleRows;
            this._separatorCompanies.Visible = hasVisibleRows;
            this._separatorActions.Visible = hasVisibleRows;
            this._separatorShowAll.Visible = hasVisibleRows;
            if (visibleRowCount <= 0)
                return;
            // CurRowIndex decides the row used here; the mouse position is used only for the
            // column check below.
            this._selectedSymbol = ConversionUtils.ToString(this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Cells["MarketAlarm_LongTurnSymbol"].AuxValue);
            this._selectedAction = ConversionUtils.ToString(this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Cells["MarketAlarm_Action"].AuxValue);
            iGCol iGcol = this.CustomIGrid1.Cols.FromX(this._mouseLocation.X);
            if (iGcol == null)
                return;
            bool isDateColumn = iGcol.Key == "MarketAlarm_DateTime";
            this._contextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = !isDateColumn;
            this._contextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = !isDateColumn;
            this._menuProperties.Visible = !isDateColumn;
            this._menuColumnsAutoFill.Visible = !isDateColumn;
            this._separatorShowAll.Visible = !isDateColumn;
            this._separatorAutoFill.Visible = !isDateColumn;
            bool multiSelection = this.GetGrid().IsGridInMultiSelectionMode();
            this._contextMenuSymbol.ContextMenuSymbol_CompanyNameItem.Visible = !multiSelection;
            this._contextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = !multiSelection;
            this._contextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = !multiSelection;
            this._menuShowThisCompany.Visible = !multiSelection;
            this._menuHideThisCompany.Visible = !multiSelection;
            this._menuShowAllCompanies.Visible = !multiSelection;
            this._separatorCompanies.Visible = !multiSelection;
            this._menuShowThisAction.Visible = !multiSelection;
            this._menuHideThisAction.Visible = !multiSelection;
            this._menuShowAllActions.Visible = !multiSelection;
            this._separatorActions.Visible = !multiSelection;
            this._menuShowAllData.Visible = !multiSelection;
            this._separatorShowAll.Visible = !multiSelection;
            this._separatorAutoFill.Visible = !multiSelection;
            this._menuProperties.Visible = !multiSelection;
            // Refreshes the menu's watchlist entries on every opening, after all visibility rules
            // have been applied.
            _contextMenuSymbol.LoadAvailableWatchlists();
        }

        /// <summary>
        /// Logs first, so the log entry is written even when no symbol was captured and nothing
        /// changes.
        /// </summary>
        private void ContextMenuSymbol_ShowThisCompany_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_ShowThisCompany, "", "");
            if (string.IsNullOrEmpty(this._selectedSymbol))
                return;
            this._helper.ShowThisCompany(this._selectedSymbol);
        }

        /// <summary>
        /// Logs, then asks the helper to hide rows of the captured symbol; nothing is hidden when
        /// no symbol was captured.
        /// </summary>
        private void ContextMenuSymbol_HideThisCompany_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_HideThisCompany, "", "");
            if (string.IsNullOrEmpty(this._selectedSymbol))
                return;
            this._helper.HideThisCompany(this._selectedSymbol);
        }

        /// <summary>
        /// Logs and clears any company restriction through the helper; action restrictions are left
        /// as they are.
        /// </summary>
        private void ContextMenuSymbol_ShowAllCompanies_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_ShowAllCompanies, "", "");
            this._helper.ShowAllCompanies();
        }

        /// <summary>
        /// Logs first; an empty captured action makes this a no-op apart from the log entry.
        /// </summary>
        private void ContextMenuSymbol_ShowThisAction_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_ShowThisAction, "", "");
            if (string.IsNullOrEmpty(this._selectedAction))
                return;
            this._helper.ShowThisAction(this._selectedAction);
        }

        /// <summary>
        /// Logs, then hides rows whose stored action type matches the captured upper-cased type.
        /// </summary>
        private void ContextMenuSymbol_HideThisAction_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_HideThisAction, "", "");
            if (string.IsNullOrEmpty(this._selectedAction))
                return;
            this._helper.HideThisAction(this._selectedAction);
        }

        /// <summary>
        /// Logs and clears any action restriction through the helper; company restrictions are left
        /// as they are.
        /// </summary>
        private void ContextMenuSymbol_ShowAllActions_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_ShowAllActions, "", "");
            this._helper.ShowAllActions();
        }

        /// <summary>
        /// Clears both the company and the action restrictions in one helper call; the note bar's
        /// action link routes here too.
        /// </summary>
        private void ContextMenuSymbol_ShowAllData_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketScope_ShowAllData, "", "");
            this._helper.ShowAllCompaniesAndActions();
        }

        /// <summary>
        /// Turns auto-fill back on and applies the twelfths layout at once; the next manual column
        /// change turns it off again.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            this._Properties.ColumnsAutoFill = true;
            this.DoResize();
        }

        /// <summary>
        /// The dialog edits a clone, so cancelling leaves _Properties untouched. On OK, only the
        /// fields LoadDefault copies are taken from the dialog, and the columns are then refitted
        /// if auto-fill is on.
        /// </summary>
        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            MarketScopePropertiesDialog lDialog = new MarketScopePropertiesDialog((clsMarketScopeProperties)clsPropertiesReadWrite.CloneProperties(this._Properties));
            lDialog.StartPosition = FormStartPosition.CenterParent;
            if (lDialog.ShowDialog(this) != DialogResult.OK)
                return;
            this.LoadDefault(lDialog.Properties);
            this.DoResize();
        }

        /// <summary>
        /// Disposes the designer container when there is one, then lets the base class dispose the
        /// controls; the service unsubscription happens in the Disposed handler.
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
        /// Sets the base form attributes and wires Disposed to unsubscribe and FormClosing to save
        /// defaults. It runs before InitDesigner, so the designer controls do not exist yet here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.ClientSize = new System.Drawing.Size(674, 463);
            base.Disposed += new EventHandler(this.MDI_Child_MarketAlarm_Disposed);
            this.Name = "MarketScopeScreen";
            base.ShowInTaskbar = false;
            this.Text = "MarketScope";
            base.FormClosing += new FormClosingEventHandler(this.OnClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
