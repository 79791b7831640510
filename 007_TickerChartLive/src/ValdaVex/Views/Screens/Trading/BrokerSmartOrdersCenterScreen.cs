/*
 * Shows the broker's smart orders in a dockable grid, with one row for each smart order whose
 * linked alert exists, passes the symbol and status filters and has company info.
 * PopulateSmartOrders is the one rebuild path. Filter changes from the toolbar, the autocomplete
 * box, the note bar and saved properties all end in it, as do sort resets and screen resets, and
 * it reapplies the current sort at the end. Each row uses the alert ID as its key and keeps raw
 * enum values in AuxValue, which the formatting handler, the context menu and the action methods
 * read back. The constructor must build the controls, toolbar and grid before LoadDefault and
 * before any populate, because the property setters and the sorter use those controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Common;
using Common.ServerLogger;
using Common.Market;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartDocking.Docking;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Forms;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Dialogs.Trading;
using ObtaRia;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.AuthorizedFeatures;

namespace TickerChartLive.Views.Screens.Trading {

    /// <summary>
    /// Single-instance screen that also answers the context menu's info queries and listens for
    /// smart-order events. The constructor registers it with SmartOrdersService and the Disposed
    /// handler unregisters it.
    /// </summary>
    public class BrokerSmartOrdersCenterScreen : BrokerDockContent,
            TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo, TickerChartLive.Services.Screens.IScreen, TickerChartLive.Services.SmartOrder.ISmartOrdersListeners {

        /// <summary>
        /// Saved settings object. GetProperties writes the live state into this same instance and
        /// returns it, and the resize and autofill handlers read and write its ColumnsAutoFill
        /// flag.
        /// </summary>
        public clsSmartOrdersCenterProperties _Properties;
        /// <summary>
        /// Set by a header click on the column that is already sorted descending. The next
        /// BeforeContentsSorted uses it up and clears the sort instead of keeping it.
        /// </summary>
        private bool blnLockCurrentSortChange;
        /// <summary>
        /// Created as a NoRealTimeSort over the main grid after InitMainGrid has run.
        /// PopulateSmartOrders calls its Sort after every rebuild, so rows must not be populated
        /// before it is assigned.
        /// </summary>
        private RealtimeSorter _SortGrid;
        /// <summary>
        /// Symbol filter. Null or empty shows every symbol; otherwise only alerts whose first
        /// symbol equals it exactly are shown.
        /// </summary>
        private string strFilterSymbol;
        /// <summary>
        /// Status filter as text. Null, empty or "ALL" turns it off; any other value must be a
        /// SmartOrderStatus member name, because the setter and IsAlertPassedCondition pass it to
        /// Enum.Parse.
        /// </summary>
        private string strFilterSmartOrderStatus;
        /// <summary>
        /// Shared instance used by Instance and InternalInstance. It is replaced whenever it is
        /// null or disposed.
        /// </summary>
        public static BrokerSmartOrdersCenterScreen _Instance;
        /// <summary>
        /// Set to true only by DialogInstance.
        /// </summary>
        private bool _WindowDialog;
        private CustomGridContainerControl CustomGridContainer2;
        private CustomLoadingPanel CustomLoadingPanel1;
        private NoteBarControl noteFilter;
        /// <summary>
        /// Holds one button per grid row, keyed by the row key, which is the alert ID.
        /// PopulateSmartOrders clears and refills it, and the Button-column drawing and the context
        /// menu look rows up in it.
        /// </summary>
        public Dictionary<string, FenvoVo.CustomGridControl.CustomGridButton> GridButtons;
        private Common.AsyncWorker.clsRequestInfo _SubscriptionRequest;
        private CustomAutoHideToolbar toolbarInfo;
        private FlatAutoHideToolbarItem Toolbar_AddNewItem;
        private FlatAutoHideToolbarItem Toolbar_FilterItem;
        private FlatAutoHideToolbarItem Toolbar_ClearExpiredItme;
        private FlatAutoHideToolbarItem Toolbar_RefreshItem;
        /// <summary>
        /// Created in BuildToolbar. The Symbol setter calls into it, so Symbol cannot be assigned
        /// before BuildToolbar has run.
        /// </summary>
        internal FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl ToolbarAutoComplete;
        private ContextMenuSymbolControl ContextMenuSymbol;
        private FlatContextMenuSubItem ContextMenuSymbol_DetailsItem;
        private FlatContextMenuSubItem ContextMenuSymbol_EditItem;
        private FlatContextMenuSubItem ContextMenuSymbol_DeleteItem;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_SpecialSeparatr;
        private FlatContextMenuSubItem ContextMenuColumn_ColumnsAutoFillItem;
        private System.ComponentModel.IContainer components;

        public override TickerChartLive.Services.Screens.ScreenType Type {
            get {
                return TickerChartLive.Services.Screens.ScreenType.BrokerSmartOrdersCenter;
            }
        }

        public override System.Drawing.Size DefaultSize {
            get {
                return new System.Drawing.Size(785, 300);
            }
        }

        public override string GetWatchlistID() {
            return null;
        }

        /// <summary>
        /// Reports true, which matches the single shared _Instance kept by Instance.
        /// </summary>
        public override bool IsSingleInstance {
            get {
                return true;
            }
        }

        public override Trader TraderType {
            get {
                // Read on every access, so it follows whatever trader BrokersController reports at
                // that moment.
                return TickerChartLive.Services.Trading.BrokersController.GetCurrentTraderType();
            }
        }

        /// <summary>
        /// Both checks must pass: the feature must be authorized, and the count of open screens of
        /// this Type must not exceed the docking service's limit.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized {
            get {
                //Smart order center
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerSmartOrdersCenterScreen) == false) {
                    return false;
                }

                //Multiple instance
                if (TickerChartLive.Services.Screens.DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type)) {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The setter expects a clsSmartOrdersCenterProperties; the cast throws
        /// InvalidCastException for any other clsProperties subtype.
        /// </summary>
        public clsProperties Properties {
            get {
                return GetProperties();
            }
            set {
                SetProperties((clsSmartOrdersCenterProperties)value);
            }
        }

        /// <summary>
        /// Copies the live window state into _Properties and returns that same object rather than a
        /// new one. The state covers the GUID, title, tab settings, grid layout text, auto-link
        /// colour, symbol and status filters.
        /// </summary>
        private clsSmartOrdersCenterProperties GetProperties() {
            _Properties.WindowGUID = WindowGUID;
            _Properties.Title = base.CustomTitle;
            GetTabProperties(_Properties);
            // The grid layout is stored as text and restored by SetProperties and LoadDefault.
            _Properties.IGridLayout = CustomGrid1.LayoutObject.Text;
            _Properties.AutoLink = AutoLink;

            _Properties.Symbol = Symbol;
            _Properties.FilterSmartOrderStatus = FilterSmartOrderStatus;

            return _Properties;
        }

        /// <summary>
        /// Applies saved settings in a fixed order. The grid layout is restored and the symbol goes
        /// through its setter, then LoadDefault routes the saved status filter through its setter.
        /// SetControlsProperties hides the note bar, and PopulateSmartOrders rebuilds the rows and
        /// shows the note bar again if a filter is active.
        /// </summary>
        private void SetProperties(clsSmartOrdersCenterProperties lProperties) {
            _Properties = lProperties;

            base.CustomTitle = _Properties.Title;
            SetTabProperties(_Properties);
            CustomGrid1.LayoutObject.Text = _Properties.IGridLayout;
            AutoLink = _Properties.AutoLink;

            // Goes through the setter, so the autocomplete box also shows the restored symbol.
            Symbol = _Properties.Symbol;

            // The status filter is not assigned in this method. LoadDefault reads it from
            // _Properties, which was replaced just above.
            LoadDefault();

            SetControlsProperties();

            PopulateSmartOrders();
        }

        /// <summary>
        /// The result is the full type name, a semicolon, then the window GUID, so each saved
        /// window carries its own GUID.
        /// </summary>
        protected override string GetPersistString() {
            return this.GetType().ToString() + ";" + WindowGUID;
        }

        public override IWindowTitleInfo GetWindowTitleInfo() {
            WindowTitleInfo WindowTitleInfo = new WindowTitleInfo();
            WindowTitleInfo.Title = new WindowTitleTextItem(base.CustomTitle);

            // An empty custom title falls back to the translated default screen name.
            if (string.IsNullOrEmpty(WindowTitleInfo.Title.Text)) {
                WindowTitleInfo.Title = new WindowTitleTextItem(TcTextTranslation.ArabizingFormText("Smart Orders Center", 0));
            }
            return WindowTitleInfo;
        }

        public string Symbol {
            get {
                return strFilterSymbol;
            }
            // Also moves the autocomplete box to the symbol, so this setter needs
            // ToolbarAutoComplete to exist. ClearFilter and ToolbarAutoComplete_ClearRequested
            // bypass it by writing strFilterSymbol directly.
            set {
                strFilterSymbol = value;
                ToolbarAutoComplete.SetSelectedItem(Symbol);
            }
        }

        public string FilterSmartOrderStatus {
            get {
                return strFilterSmartOrderStatus;
            }
            // Besides storing the value, updates the Filter toolbar item's label. Null, empty or
            // "ALL" shows the translated "All", and a status name shows that status's translation.
            set {
                strFilterSmartOrderStatus = value;
                if (string.IsNullOrEmpty(strFilterSmartOrderStatus) || string.Equals(strFilterSmartOrderStatus, "ALL")) {
                    Toolbar_FilterItem.ItemText = TcTextTranslation.ArabizingFormText("All", 18);
                    return;
                }

                //Status
                SmartOrderStatus SmartOrderStatus = (SmartOrderStatus)Enum.Parse(typeof(SmartOrderStatus), strFilterSmartOrderStatus);
                // The value was parsed just above with Enum.Parse, which is case-sensitive and
                // throws ArgumentException for a name that is not a member. For example,
                // "ACQUIRED" parses and "Acquired" does not. A member not listed in this switch
                // leaves the label unchanged.
                switch (SmartOrderStatus) {
                    case SmartOrderStatus.PENDING:
                        Toolbar_FilterItem.ItemText = TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.PENDING);
                        return;
                    case SmartOrderStatus.ACQUIRED:
                        Toolbar_FilterItem.ItemText = TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.ACQUIRED);
                        return;
                    case SmartOrderStatus.REJECTED:
                        Toolbar_FilterItem.ItemText = TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.REJECTED);
                        return;
                    case SmartOrderStatus.TERMINATED:
                        Toolbar_FilterItem.ItemText = TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.TERMINATED);
                        return;
                }
            }
        }

        internal CustomGrid CustomGrid1 {
            get {
                return CustomGridContainer2.MainGrid;
            }
        }

        /// <summary>
        /// Creates a new screen on every read and flags it as a dialog. It is neither stored in
        /// _Instance nor opened by this property.
        /// </summary>
        public static BrokerSmartOrdersCenterScreen DialogInstance {
            get {
                BrokerSmartOrdersCenterScreen WatchListScreen = new BrokerSmartOrdersCenterScreen();
                WatchListScreen._WindowDialog = true;
                return WatchListScreen;
            }
        }

        /// <summary>
        /// Opens the shared screen docked in the given state, creating it with a red auto-link
        /// colour when none exists or the last one was disposed; an existing screen is reused. In
        /// both cases the filters are cleared and the window is focused, so opening it this way
        /// shows all statuses and symbols.
        /// </summary>
        public static void Instance(DockState dockSituation) {
            if (_Instance == null || _Instance.IsDisposed) {
                BrokerSmartOrdersCenterScreen WatchListWindow = new BrokerSmartOrdersCenterScreen();
                WatchListWindow.AutoLink = AutoLinkColor.Red;
                TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent.OpenDockableWindow(WatchListWindow, dockSituation);
                _Instance = WatchListWindow;
            }
            _Instance.ClearFilter();
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the shared screen, creating it if needed. Unlike Instance, it neither opens,
        /// docks nor focuses the screen, and it keeps the current filters.
        /// </summary>
        public static BrokerSmartOrdersCenterScreen InternalInstance() {
            if (_Instance == null || _Instance.IsDisposed) {
                _Instance = new BrokerSmartOrdersCenterScreen();
            }
            return _Instance;
        }

        /// <summary>
        /// The order of these steps matters. InitDesigner creates the grid container that
        /// CustomGrid1 reads, BuildToolbar must come before LoadDefault because the status setter
        /// writes to Toolbar_FilterItem, and _SortGrid must exist before anything populates. Rows
        /// are first filled by the Load handler, not here.
        /// </summary>
        private BrokerSmartOrdersCenterScreen() {
            ServerLogger.Instance.LogCaller();

            // Starting status filter. LoadDefault below replaces it with the saved value, and a
            // null saved value means all statuses.
            strFilterSmartOrderStatus = "PENDING";
            GridButtons = new System.Collections.Generic.Dictionary<string, FenvoVo.CustomGridControl.CustomGridButton>();

            //Init Controls
            InitializeComponent();

            InitDesigner();

            // Reads the stored default settings, which LoadDefault applies further down.
            _Properties = (clsSmartOrdersCenterProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsSmartOrdersCenterProperties));

            // Paired with the unregister call in the Disposed handler.
            TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.RegisterSmartOrdersListenerScreen(this);

            SetControlsDirection();

            SetControlsText();

            UpdateLayout();

            BuildToolbar();

            //Init Main Grid
            InitMainGrid();

            //Create Context menu for Symbol
            BuildContextMenuSymbol();

            // Passes the built toolbar to the base dock content through its Toolbar property.
            Toolbar = toolbarInfo;
            //Create _SortGrid
            _SortGrid = new TickerChartLive.Services.Grid.NoRealTimeSort(CustomGrid1);

            //Load Default Wanted Mode
            LoadDefault();

            //Update window title
            base.UpdateWindowTitle();

            // Handlers are attached last, once every control exists.
            this.Load += new System.EventHandler(BrokerSmartOrdersCenterScreen_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(BrokerSmartOrdersCenterScreen_FormClosing);
            this.Disposed += new System.EventHandler(BrokerSmartOrdersCenterScreen_Disposed);
        }

        /// <summary>
        /// Creates the grid container, loading panel, note bar and empty toolbar, wires every grid
        /// event handler and adds the four controls. The container must be created first, because
        /// CustomGrid1 is read through CustomGridContainer2.MainGrid. Grid settings are applied
        /// between BeginInit and EndInit and inside SuspendLayout and ResumeLayout.
        /// </summary>
        private void InitDesigner() {

            //contrls
            CustomGridContainer2 = new TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl();
            CustomLoadingPanel1 = new FenvoVo.CustomControls.CustomLoadingPanel();
            noteFilter = new FenvoVo.CustomControls.NoteBarControl();
            // Clicking the note bar's action clears both filters.
            noteFilter.PerformAction += new System.EventHandler(this.noteFilter_PerformAction);
            ((System.ComponentModel.ISupportInitialize)(CustomGrid1)).BeginInit();
            this.SuspendLayout();

            //
            //CustomGridContainer2
            //
            CustomGridContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            //CustomGrid1
            //
            CustomGrid1.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(IGrid1_CellDynamicFormatting);
            CustomGrid1.CustomDrawCellForeground += new EvteRio.Windows.iGridLib.iGCustomDrawCellEventHandler(IGrid1_CustomDrawCellForeground);
            CustomGrid1.CellDoubleClick += new EvteRio.Windows.iGridLib.iGCellDoubleClickEventHandler(IGrid1_MouseDoubleClick);
            CustomGrid1.CellMouseDown += new EvteRio.Windows.iGridLib.iGCellMouseDownEventHandler(IGrid1_CellMouseDown);
            CustomGrid1.CustomSort += new EvteRio.Windows.iGridLib.iGCustomSortEventHandler(IGrid1_CustomSort);
            CustomGrid1.ColHdrClick += new EvteRio.Windows.iGridLib.iGColHdrClickEventHandler(IGrid1_ColHdrClick);
            CustomGrid1.CustomDrawCellGetWidth += new EvteRio.Windows.iGridLib.iGCustomDrawCellGetWidthEventHandler(IGrid1_CustomDrawCellGetWidth);
            CustomGrid1.KeyUp += new KeyEventHandler(IGrid1_KeyUp);
            CustomGrid1.MouseDown += new MouseEventHandler(IGrid1_MouseDown);
            CustomGrid1.BeforeContentsSorted += new System.EventHandler(this.IGrid1_BeforeContentsSorted);
            CustomGrid1.ColDividerDoubleClick += new EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventHandler(IGrid1_ColDividerDoubleClick);
            CustomGrid1.ColWidthChanging += new EvteRio.Windows.iGridLib.iGColWidthEventHandler(IGrid1_ColWidthChanging);
            CustomGrid1.Resize += new System.EventHandler(IGrid1_Resize);
            CustomGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.None;
            CustomGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            CustomGrid1.Header.Height = 25;
            CustomGrid1.HotTracking = false;
            // Column dragging is disabled, so the user cannot move the Button column away from
            // index 0, which IGrid1_CellMouseDown tests.
            CustomGrid1.LayoutObject.Flags = (((EvteRio.Windows.iGridLib.iGLayoutFlags.FlatInPlaceControls | EvteRio.Windows.iGridLib.iGLayoutFlags.DisableDragColumns)
                        | EvteRio.Windows.iGridLib.iGLayoutFlags.DisableArrowsOnActiveCell)
                        | EvteRio.Windows.iGridLib.iGLayoutFlags.AnimatedSorting);
            CustomGrid1.Location = new System.Drawing.Point(0, 30);
            CustomGrid1.Name = "CustomGrid1";
            CustomGrid1.PageCapacity = 300;
            CustomGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            CustomGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            // Multi-range selection lets several rows be selected; the context menu then shows
            // only the autofill item.
            CustomGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiRangeWithClear;
            CustomGrid1.ShowHorizontalGridlines = true;
            CustomGrid1.ShowVerticalGridlines = true;
            CustomGrid1.SingleClickEdit = true;
            CustomGrid1.Size = new System.Drawing.Size(710, 313);
            CustomGrid1.Location = new System.Drawing.Point(5, 63);
            //
            //Toolbar
            //
            toolbarInfo = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
            toolbarInfo.Dock = System.Windows.Forms.DockStyle.Top;
            toolbarInfo.Location = new System.Drawing.Point(0, 0);
            toolbarInfo.Padding = new System.Windows.Forms.Padding(5);
            toolbarInfo.Size = new System.Drawing.Size(627, 30);
            toolbarInfo.TabIndex = 23;
            toolbarInfo.TabStop = true;
            //
            //CustomLoadingPanel1
            //
            CustomLoadingPanel1.Location = new System.Drawing.Point(0, 0);
            CustomLoadingPanel1.Dock = DockStyle.Fill;
            //
            //noteFilter
            //
            noteFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            noteFilter.Location = new System.Drawing.Point(0, 425);
            noteFilter.Name = "noteFilter";
            noteFilter.Size = new System.Drawing.Size(674, 20);
            noteFilter.TabIndex = 30;

            // WinForms docks controls in reverse order of the collection. The Top toolbar and
            // Bottom note bar, added last, take their strips first, and the two Fill controls
            // share the remaining area, overlapping each other.
            this.Controls.Add(CustomGridContainer2);
            this.Controls.Add(CustomLoadingPanel1);
            this.Controls.Add(toolbarInfo);
            this.Controls.Add(noteFilter);
            ((System.ComponentModel.ISupportInitialize)(CustomGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only Arabic mode changes anything: the form and the toolbar switch to right-to-left.
        /// </summary>
        private void SetControlsDirection() {
            if (GlobalFlags.IsArabic == false)
                return;
            this.RightToLeft = RightToLeft.Yes;
            this.toolbarInfo.RightToLeft = RightToLeft;
        }

        /// <summary>
        /// The translated texts replace the plain title set in InitializeComponent.
        /// </summary>
        private void SetControlsText() {
            this.Text = TcTextTranslation.ArabizingFormText("Smart Orders", 0);
            noteFilter.NoteMessage = TcTextTranslation.ArabizingFormText("Filtering results on the trading account", 1);
            noteFilter.ActionMessage = TcTextTranslation.ArabizingFormText("Clear filter", 2);
        }

        /// <summary>
        /// Only hides the note bar. ValidateNoteVisibility, called from PopulateSmartOrders,
        /// decides when it shows again.
        /// </summary>
        private void SetControlsProperties() {
            this.noteFilter.Visible = false;
        }

        /// <summary>
        /// In Arabic mode, mirrors the grid's horizontal position: new X = form width − grid width
        /// − old X. For example, width 800, grid width 710 and X 5 give 800 − 710 − 5 = 85.
        /// </summary>
        private void UpdateLayout() {
            if (GlobalFlags.IsArabic == false)
                return;
            CustomGrid1.Location = new Point((base.Width - CustomGrid1.Size.Width) - CustomGrid1.Location.X, CustomGrid1.Location.Y);
        }

        /// <summary>
        /// Rows are first populated here, once the form loads, and not in the constructor.
        /// </summary>
        private void BrokerSmartOrdersCenterScreen_Load(object sender, System.EventArgs e) {
            SetControlsProperties();

            //Populate smart orders
            PopulateSmartOrders();
        }

        /// <summary>
        /// Saves the current state as the default for the next screen of this type and marks the
        /// defaults for serialization.
        /// </summary>
        private void BrokerSmartOrdersCenterScreen_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            clsProperties Properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref Properties);

            _Properties.SetNeedSerializeDefaultProperties(true);
        }

        /// <summary>
        /// Stops smart-order notifications to a disposed screen.
        /// </summary>
        private void BrokerSmartOrdersCenterScreen_Disposed(object sender, System.EventArgs e) {
            TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.UnRegisterSmartOrdersListenerScreen(this);
        }

        /// <summary>
        /// Colours every cell: alternating row colours by row index, then special fore colours on
        /// the Side and Status columns. These come from the raw enum that PopulateSmartOrders
        /// stores in AuxValue.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e) {
            EvteRio.Windows.iGridLib.Collections.iGCell iGCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];

            int i = e.RowIndex;
            // These first colours are overwritten below by the odd/even pair.
            e.BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            var DefaultColumnColorObj = new clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                                              TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                                              TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                                              TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

            // Row parity picks the colour pair. Row index 3 gives 3 % 2 = 1 and uses the odd
            // colours; row 4 uses the even ones.
            e.BackColor = (i % 2) != 0 ? DefaultColumnColorObj.Odd_BackColor : DefaultColumnColorObj.Even_BackColor;
            e.ForeColor = (i % 2) != 0 ? DefaultColumnColorObj.Odd_ForeColor : DefaultColumnColorObj.Even_ForeColor;

            // The type test leaves cells without a SmartOrderSide AuxValue on the row colour. BUY
            // uses the price-up colour and any other side uses the price-down colour.
            if (iGCell.ColKey == "Side" && iGCell.AuxValue != null && iGCell.AuxValue.GetType() == typeof(SmartOrderSide)) {
                if ((SmartOrderSide)iGCell.AuxValue == SmartOrderSide.BUY) {
                    e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                } else {
                    e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
            }

            // ACQUIRED uses the price-up colour, REJECTED the price-down colour and PENDING a
            // theme colour; any other status keeps the row colour.
            if (iGCell.ColKey == "Status" && iGCell.AuxValue != null && iGCell.AuxValue.GetType() == typeof(SmartOrderStatus)) {
                if ((SmartOrderStatus)iGCell.AuxValue == SmartOrderStatus.ACQUIRED) {
                    e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;

                } else if ((SmartOrderStatus)iGCell.AuxValue == SmartOrderStatus.REJECTED) {
                    e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;

                } else if ((SmartOrderStatus)iGCell.AuxValue == SmartOrderStatus.PENDING) {
                    e.ForeColor = ObtaRia.Main.CurrentTheme.SmartOrder_PendingStatus_ForeColor;
                }
            }
        }

        /// <summary>
        /// Custom-draws cell content. A Button cell draws the row's stored button, labelled with
        /// the translated "Create", in the cell bounds; a cell with no row key or no stored button
        /// draws nothing. The Type branch draws an alert-type icon beside the cell text.
        /// </summary>
        private void IGrid1_CustomDrawCellForeground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e) {
            EvteRio.Windows.iGridLib.Collections.iGCell iGCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];
            var RowKey = iGCell.RowKey;

            // Looked up for every drawn cell before the column test; the Type branch reads its
            // AlertType.
            var AlertCompreInfoObj = TickerChartLive.Services.Alerts.AlertsService.Instance.Alerts.GetAlertInfoById(RowKey);
            string Txt = Common.ConversionUtils.ToString(iGCell.Value);

            if (iGCell.ColKey == "Button") {
                if (iGCell.RowKey == null)
                    return;
                if (GridButtons.ContainsKey(iGCell.RowKey) == false)
                    return;
                FenvoVo.CustomGridControl.CustomGridButton objBtn = GridButtons[iGCell.RowKey];
                objBtn.ClientRectangle = e.Bounds;
                objBtn.MinimumSize = 35;
                objBtn.Text = TcTextTranslation.ArabizingFormText("Create", 16);
                objBtn.DrawMe(e.Graphics);
                return;
            }

            // The icon defaults to the normal alert image, and Manual also maps to it, so an
            // AlertType not listed still gets that icon.
            if (iGCell.ColKey == "Type") {
                var Image = ObtaRia.Main.CurrentTheme.NormalAlert_12;

                switch (AlertCompreInfoObj.AlertType) {
                    case AlertType.Chart_Ralated:
                        Image = ObtaRia.Main.CurrentTheme.ChartAlert_12;
                        break;
                    case AlertType.NORMAL:
                        Image = ObtaRia.Main.CurrentTheme.NormalAlert_12;
                        break;
                    case AlertType.TREND:
                        Image = ObtaRia.Main.CurrentTheme.TrendAlert_12;
                        break;
                    case AlertType.Manual:
                        Image = ObtaRia.Main.CurrentTheme.NormalAlert_12;
                        break;
                    case AlertType.ORDER:
                        Image = ObtaRia.Main.CurrentTheme.SmartOrder_12;
                        break;
                }

                using (SolidBrush Br = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor)) {
                    RectangleF textRect;
                    // In Arabic the icon sits 5 px from the right edge and the text fills the
                    // space to its left; otherwise the icon sits 5 px from the left and the text
                    // starts 10 px past it. The icon is centred vertically: with a 24 px cell and
                    // a 12 px icon, Y + 12 − 6 puts it 6 px down.
                    if (GlobalFlags.IsArabic) {
                        e.Graphics.DrawImage(Image, e.Bounds.X + e.Bounds.Width - Image.Width - 5, e.Bounds.Y + e.Bounds.Height / 2 - Image.Height / 2, Image.Width, Image.Height);
                        textRect = new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 10 - Image.Width, e.Bounds.Height);
                    } else {
                        e.Graphics.DrawImage(Image, e.Bounds.X + 5, e.Bounds.Y + e.Bounds.Height / 2 - Image.Height / 2, Image.Width, Image.Height);
                        textRect = new RectangleF(e.Bounds.X + 10 + Image.Width, e.Bounds.Y, e.Bounds.Width - 5 - Image.Width, e.Bounds.Height);
                    }
                    // Near, vertically centred alignment without wrapping, with right-to-left
                    // direction added in Arabic mode.
                    StringFormat objStringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.DrawCustomGridCell, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
                    e.Graphics.DrawString(Txt, CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false), Br, textRect, objStringFormat);
                }
            }
        }

        /// <summary>
        /// For Type cells, reports the measured text width plus a fixed 26 px, rounded up. For
        /// example, text measuring 74.3 px gives 100.3 and a width of 101.
        /// </summary>
        private void IGrid1_CustomDrawCellGetWidth(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellGetWidthEventArgs e) {
            EvteRio.Windows.iGridLib.Collections.iGCell iGCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];
            if (iGCell.ColKey == "Type") {
                float wid = default(float);
                SizeF stringSize = e.G.MeasureString(iGCell.Text, CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                wid = stringSize.Width + 26;
                e.Width = (int)Math.Ceiling(wid);
            }
        }

        /// <summary>
        /// Up and down arrows move the current row, so the row change is passed to ChangedRow when
        /// the key is released.
        /// </summary>
        private void IGrid1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Down || e.KeyCode == System.Windows.Forms.Keys.Up) {
                ChangedRow();
            }
        }

        /// <summary>
        /// Left clicks on a cell count as a row change. Clicks outside any cell, other buttons and
        /// clicks on an empty grid are ignored.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e) {
            if (CustomGrid1.Cells.FromPoint(e.X, e.Y) == null) {
                return;
            }

            if (e.Button == MouseButtons.Left) {
                if (CustomGrid1.Rows.Count > 0) {
                    ChangedRow();
                }
            }
        }

        /// <summary>
        /// Row keys are the alert IDs set by PopulateSmartOrders. Missing, deleted or paused alerts
        /// do nothing, an IsAchived alert opens the details screen, and any other alert opens the
        /// editor.
        /// </summary>
        private void IGrid1_MouseDoubleClick(object sender, EvteRio.Windows.iGridLib.iGCellDoubleClickEventArgs e) {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TraderAlertsScreen_DoubleClick, "", "");
            var alertId = CustomGrid1.Rows[e.RowIndex].Key;
            if (alertId == null) {
                return;
            }

            var alert = TickerChartLive.Services.Alerts.AlertsService.Instance.Alerts.GetAlertInfoById(alertId);
            if (alert == null || alert.IsDeleted || alert.IsPaused) {
                return;
            }

            if (alert.IsAchived) {
                OpenSmartOrderDetailsScreen(alertId);
            } else {
                EditSmartOrder(alertId);
            }
        }

        #region Main Grid

        /// <summary>
        /// Stores the clicked cell as current, because the context menu and its click handlers read
        /// CurRowIndex and CurColIndex. A left click in column 0, which is the Button column
        /// because InitMainGrid adds it first, opens the same context menu at the mouse position.
        /// </summary>
        private void IGrid1_CellMouseDown(object sender, EvteRio.Windows.iGridLib.iGCellMouseDownEventArgs e) {
            CustomGrid1.CurRowIndex = e.RowIndex;
            CustomGrid1.CurColIndex = e.ColIndex;
            if (e.ColIndex == 0) {
                if (e.Button == MouseButtons.Left) {
                    ContextMenuSymbol.Show(CustomGrid1, e.MousePos);
                }
            }
        }

        /// <summary>
        /// Compares the values' string forms, culture-aware and case-insensitive, and treats null
        /// or whitespace-only values as blank. Two blanks compare equal. In ascending order a blank
        /// first value returns 1 and a blank second value returns -1, so blanks sort after text;
        /// the descending branch flips those signs, while the text comparison is the same. For
        /// example, ascending ("", "ABC") gives 1 and ("abc", "ABC") gives 0.
        /// </summary>
        private void IGrid1_CustomSort(object sender, EvteRio.Windows.iGridLib.iGCustomSortEventArgs e) {
            EvteRio.Windows.iGridLib.iGSortObject SortObject = CustomGrid1.SortObject;

            // The direction is read from the grid's current sort object, using the entry for the
            // column being compared.
            if (SortObject[SortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending) {
                if (e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "") {
                    if (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "") {
                        e.Result = 0;
                        return;
                    }
                }

                if (e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "") {
                    e.Result = 1;
                } else if (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "") {
                    e.Result = -1;
                } else {
                    e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2), StringComparison.CurrentCultureIgnoreCase);
                }

            } else {
                if (e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "") {
                    if (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "") {
                        e.Result = 0;
                        return;
                    }
                }

                if (e.Value1 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "") {
                    e.Result = -1;
                } else if (e.Value2 == null || Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "") {
                    e.Result = 1;
                } else {
                    e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2), StringComparison.CurrentCultureIgnoreCase);
                }
            }
        }

        /// <summary>
        /// When the clicked column is already the first sort key in descending order, flags that
        /// the coming sort should be dropped.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, EvteRio.Windows.iGridLib.iGColHdrClickEventArgs e) {
            if (CustomGrid1.SortObject.Count > 0 && CustomGrid1.SortObject[0].ColIndex == e.ColIndex && CustomGrid1.SortObject[0].SortOrder == iGSortOrder.Descending) {
                blnLockCurrentSortChange = true;
            }
        }

        /// <summary>
        /// Uses the flag once: it clears every sort key and rebuilds the rows through ResetSorting.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, System.EventArgs e) {
            if (blnLockCurrentSortChange == true) {
                blnLockCurrentSortChange = false;
                CustomGrid1.SortObject.Clear();
                ResetSorting();
            }
        }

        #endregion

        /// <summary>
        /// Any manual column sizing switches autofill off; the Columns AutoFill menu item turns it
        /// back on.
        /// </summary>
        private void IGrid1_ColDividerDoubleClick(object sender, EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventArgs e) {
            _Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Dragging a divider also switches autofill off, so DoResize stops overriding the user's
        /// widths.
        /// </summary>
        private void IGrid1_ColWidthChanging(object sender, EvteRio.Windows.iGridLib.iGColWidthEventArgs e) {
            _Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Every grid resize reruns the autofill widths, which DoResize applies only when autofill
        /// is on.
        /// </summary>
        private void IGrid1_Resize(object sender, System.EventArgs e) {
            DoResize();
        }

        public void noteFilter_PerformAction(object sender, System.EventArgs e) {
            ClearFilter();
        }

        /// <summary>
        /// Clears both filters by writing the backing fields, so the setters' side effects do not
        /// run. The autocomplete text is reset by hand and the Filter toolbar label is left as it
        /// was. "ALL" is the value that turns off the status filter.
        /// </summary>
        private void ClearFilter() {
            strFilterSymbol = null;
            strFilterSmartOrderStatus = "ALL";

            ToolbarAutoComplete.Text = ToolbarAutoComplete.DefaultText;
            PopulateSmartOrders();
        }

        /// <summary>
        /// An empty saved layout leaves the current grid layout in place. The status filter is
        /// always assigned, so a null saved value turns off the status filter.
        /// </summary>
        private void LoadDefault() {
            if (string.IsNullOrEmpty(_Properties.IGridLayout) == false)
                CustomGrid1.LayoutObject.Text = _Properties.IGridLayout;

            FilterSmartOrderStatus = _Properties.FilterSmartOrderStatus;
        }

        #region Grid Events

        /// <summary>
        /// Requires a connection, a logged-in broker and a Yes answer. ORDER-type alerts go to
        /// DeleteSmartOrderWithAlertInNewThread; any other alert needs a smart order found by its
        /// alert ID, which is then deleted by its own ID. A missing alert or smart order ends
        /// quietly after the confirmation.
        /// </summary>
        private void DeleteSmartOrder(string rowKey) {
            if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet == false) {
                //Error message
                MessageBoxParams MessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Delete Smart Order", 0), "", TcTextTranslation.ArabizingFormText("Please check your connection to the internet", 130));
                MessageBoxService.ShowMessageBox(MessageInfo, this);
                return;
            }

            if (TickerChartLive.Services.Trading.BrokersController.IsLoggedIn() == false) {
                //Error message
                MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Delete Smart Order", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please login to perform this action", 11));
                MessageBoxService.ShowMessageBox(lMessageInfo, this);
                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Smart Orders Center", 0), "", TcTextTranslation.ArabizingFormText("Do you want to delete this smart order?", 3)), this) == DialogResult.Yes) {
                var alert = TickerChartLive.Services.Alerts.AlertsService.Instance.Alerts.GetAlertInfoById(rowKey);
                if (alert == null) {
                    return;
                }

                if (alert.AlertType == AlertType.ORDER) {
                    TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.DeleteSmartOrderWithAlertInNewThread(alert);
                } else {
                    var smartOrderInfo = TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.GetSmartOrderByAlertId(rowKey);
                    if (smartOrderInfo == null) {
                        return;
                    }

                    // Disables the toolbar while the delete runs; HideLoadingImage enables it
                    // again.
                    ShowLoadingImage();
                    TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.DeleteSmartOrder(smartOrderInfo.ID);
                }
            }
        }

        /// <summary>
        /// Checks the connection, then EditSmartOrderLink authorization, then broker login, each
        /// with its own message on failure. ORDER-type alerts are edited through
        /// EditSmartOrderWithAlert, which receives the CloneObject result rather than the stored
        /// alert. Other alert types open the smart order screen with the stored alert.
        /// </summary>
        private void EditSmartOrder(string rowKey) {

            if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet == false) {
                //Error message
                MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Edit Smart Order", 0), "", TcTextTranslation.ArabizingFormText("Please check your connection to the internet", 130));
                MessageBoxService.ShowMessageBox(lMessageInfo, this);
                return;
            }

            UnAuthorizedFeatureReason Reason = default(UnAuthorizedFeatureReason);
            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.EditSmartOrderLink, out Reason) == false) {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.EditSmartOrderLink, this, Reason);
                return;
            }

            if (TickerChartLive.Services.Trading.BrokersController.IsLoggedIn() == false) {
                //Error message
                MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Edit Smart Order", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please login to perform this action", 14));
                MessageBoxService.ShowMessageBox(lMessageInfo, this);
                return;
            }

            var alert = TickerChartLive.Services.Alerts.AlertsService.Instance.Alerts.GetAlertInfoById(rowKey);

            if (alert == null) {
                return;
            }

            if (alert.AlertType == AlertType.ORDER) {
                var chedkAlert = (clsAlertInfo)Common.ObjectUtils.CloneObject(alert);
                TickerChartLive.Services.Trading.BrokersController.EditSmartOrderWithAlert(this, chedkAlert);
            } else {
                TickerChartLive.Services.Trading.BrokersController.OpenSmartOrderScreen(this, alert);
            }
        }

        /// <summary>
        /// Shows the note bar whenever a status other than "ALL" or a symbol is filtering the rows.
        /// For example, "ALL" with no symbol hides it and "PENDING" shows it.
        /// </summary>
        private void ValidateNoteVisibility() {
            noteFilter.Visible = (strFilterSmartOrderStatus != "ALL" || !string.IsNullOrEmpty(Symbol));
            CustomGrid1.BringToFront();
        }

        /// <summary>
        /// Tests the symbol filter first, then the status filter, which parses the filter name and
        /// compares it with the OrderStatus of the smart order found by this alert's ID. For
        /// example, the filter "REJECTED" keeps only rows whose smart order is REJECTED.
        /// </summary>
        private bool IsAlertPassedCondition(clsAlertInfo tmpAlertInfo) {
            // Only the first of the alert's symbols is compared, and it must match exactly.
            if (!string.IsNullOrEmpty(Symbol) && tmpAlertInfo.Symbols[0] != Symbol) {
                return false;
            }

            if (string.IsNullOrEmpty(FilterSmartOrderStatus) == false && string.Equals(FilterSmartOrderStatus, "ALL") == false) {
                SmartOrderStatus SmartOrderStatus = (SmartOrderStatus)Enum.Parse(typeof(SmartOrderStatus), FilterSmartOrderStatus);
                var smartOrderInfo = TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.GetSmartOrderByAlertId(tmpAlertInfo.ID);
                if (SmartOrderStatus != smartOrderInfo.OrderStatus) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It clears rows and buttons, updates the note bar, then
        /// matches every smart order from SmartOrdersService to its alert by AlertId. Orders with
        /// no alert, orders that fail the filters and orders whose symbol has no company info get
        /// no row. Each row keeps the alert ID as key and the alert as Tag, and the current sort is
        /// reapplied at the end.
        /// </summary>
        public void PopulateSmartOrders() {
            CustomGrid1.Rows.Clear();
            GridButtons.Clear();

            ValidateNoteVisibility();

            var allSmartOrderInfo = TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.GetAllSmartOrders();
            foreach (var item in allSmartOrderInfo) {
                var alert = TickerChartLive.Services.Alerts.AlertsService.Instance.Alerts.GetAlertInfoById(item.AlertId);

                if (alert == null) {
                    continue;
                }

                if (IsAlertPassedCondition(alert) == false) {
                    continue;
                }

                // A row is added only when company info exists, so a symbol without it never
                // appears and never gets a button.
                var tmpCompanyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(alert.Symbols[0]);
                if (tmpCompanyInfo != null) {
                    var iGRow = CustomGrid1.Rows.Add();
                    // The alert ID key links the row to GridButtons, the context menu and the
                    // double-click handler.
                    iGRow.Key = alert.ID;
                    iGRow.Tag = alert;

                    //Symbol
                    iGRow.Cells["Symbol"].Value = TickerChartLive.Services.Grid.CustomGridSharedMethods.CreateCellWithIconInfo(tmpCompanyInfo, tmpCompanyInfo.SymbolWithoutAbrv, GridIconType.RelatedMarket);
                    // AuxValue keeps the plain symbol for GetActiveSymbol, while Value holds the
                    // display cell with its icon.
                    iGRow.Cells["Symbol"].AuxValue = alert.Symbols[0];

                    //Company
                    iGRow.Cells["Company"].Value = TickerChartLive.Services.Grid.CustomGridSharedMethods.CreateCellWithIconInfo(tmpCompanyInfo, tmpCompanyInfo.Name, GridIconType.RelatedMarket);

                    //Condition
                    iGRow.Cells["Alert_Condition"].Value = TickerChartLive.Services.Alerts.AlertsService.GetAlertEquation(alert);

                    //Condition
                    iGRow.Cells["SmartOrder_Condition"].Value = TickerChartLive.Services.SmartOrder.SmartOrdersService.GetSmartOrderEquation(item);

                    //Side
                    iGRow.Cells["Side"].Value = TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderSide(item.OrderSide);
                    // The raw side in AuxValue drives the colouring in
                    // IGrid1_CellDynamicFormatting; Value is only the translated text.
                    iGRow.Cells["Side"].AuxValue = item.OrderSide;

                    //Status
                    iGRow.Cells["Status"].Value = TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(item.OrderStatus);
                    // The raw status drives the Status colour rules in the same way.
                    iGRow.Cells["Status"].AuxValue = item.OrderStatus;

                    //Button
                    var ButtonCell = iGRow.Cells["Button"];
                    FenvoVo.CustomGridControl.CustomGridButton supersBtn = new FenvoVo.CustomGridControl.CustomGridButton(iGRow.Key);
                    // Dictionary.Add throws ArgumentException if two smart orders share an alert
                    // ID, because both rows would have the same key.
                    GridButtons.Add(ButtonCell.RowKey, supersBtn);
                    supersBtn.DrawBorder = true;
                }
            }

            //Apply _Sorting on grid
            _SortGrid.SortGrid.Sort();
        }

        /// <summary>
        /// Part of the smart-orders listener role; it closes the screen.
        /// </summary>
        public void HandleSmartOrdersDisposed() {
            Close();
        }

        /// <summary>
        /// Acts only while the panel is hidden, so repeated calls do not show it again. The toolbar
        /// stays disabled until HideLoadingImage runs.
        /// </summary>
        public void ShowLoadingImage() {
            if (CustomLoadingPanel1.Visible == false) {
                toolbarInfo.Enabled = false;
                CustomLoadingPanel1.ShowLoadingImage();
            }
        }

        /// <summary>
        /// Enables the toolbar again even if the panel was never shown.
        /// </summary>
        public void HideLoadingImage() {
            toolbarInfo.Enabled = true;
            CustomLoadingPanel1.HideLoadingImage();
        }

        #endregion

        #region Init Main Grid

        /// <summary>
        /// Adds the fixed 50 px Button column first, then Symbol and Company with icons, the alert
        /// condition, Side, the smart order condition and Status. These column keys are the strings
        /// that the formatting, drawing, resize and populate code look up, so renaming one means
        /// changing all of them. Gridline and selection colours come from the application's grid
        /// colours.
        /// </summary>
        private void InitMainGrid() {
            EvteRio.Windows.iGridLib.Collections.iGCol iGColumn = CustomGrid1.AddDefaultColumn("Button", "", 50, false, false, false);
            iGColumn.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            iGColumn.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            // Foreground custom drawing sends this column's content through
            // IGrid1_CustomDrawCellForeground.
            iGColumn.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Foreground;
            iGColumn.AllowSizing = false;
            iGColumn.AllowMoving = false;
            iGColumn.MinWidth = 50;

            CustomGrid1.AddColumnWithIcons("Symbol", TcTextTranslation.ArabizingFormText("Symbol", 4), 80, false, new System.Collections.Generic.List<FenvoVo.CustomControls.CustomGridControl.ColumIconDetails> { new ColumIconDetails(GridIconType.RelatedMarket, 1) }, true, false);
            CustomGrid1.AddColumnWithIcons("Company", TcTextTranslation.ArabizingFormText("Company", 5), 180, false, new System.Collections.Generic.List<FenvoVo.CustomControls.CustomGridControl.ColumIconDetails> { new ColumIconDetails(GridIconType.RelatedMarket, 2) }, true, false);
            EvteRio.Windows.iGridLib.Collections.iGCol iGColum_Alert_Condition = CustomGrid1.AddDefaultColumn("Alert_Condition", TcTextTranslation.ArabizingFormText("Alert Condition", 15), 200, false, true, false);
            iGColum_Alert_Condition.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            iGColum_Alert_Condition.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            CustomGrid1.AddDefaultColumn("Side", TcTextTranslation.ArabizingFormText("Side", 11), 50, false, true, false);
            EvteRio.Windows.iGridLib.Collections.iGCol iGColum_SmartOrder_Condition = CustomGrid1.AddDefaultColumn("SmartOrder_Condition", TcTextTranslation.ArabizingFormText("Smart Order Condition", 7), 200, false, true, false);
            iGColum_SmartOrder_Condition.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            iGColum_SmartOrder_Condition.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            EvteRio.Windows.iGridLib.Collections.iGCol iGColumn_Status = CustomGrid1.AddDefaultColumn("Status", TcTextTranslation.ArabizingFormText("Status", 29), 190, false, true, false);
            iGColumn_Status.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            iGColumn_Status.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;

            CustomGrid1.RowHeader.Visible = false;
            CustomGrid1.RowSelectionInCellMode = EvteRio.Windows.iGridLib.iGRowSelectionInCellModeTypes.RowHeaderOnly;
            CustomGrid1.HighlightSelCells = true;
            CustomGrid1.ShowVerticalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomGrid1.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomGrid1.ShowHorizontalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomGrid1.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustomGrid1.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomGrid1.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomGrid1.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomGrid1.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            CustomGrid1.Refresh();
        }

        /// <summary>
        /// Rebuilding the rows is the whole reset; the caller has already cleared the sort object.
        /// </summary>
        private void ResetSorting() {
            PopulateSmartOrders();
        }

        /// <summary>
        /// When autofill is on, splits the width among the columns by fixed shares. This needs at
        /// least one column and a width, after subtracting a visible vertical scrollbar, of at
        /// least 700 px; otherwise the widths stay as they are. Exceptions are logged and not
        /// rethrown.
        /// </summary>
        public void DoResize() {
            try {
                //-Return if not set to autofill
                if (_Properties != null && _Properties.ColumnsAutoFill == true) {
                    //-return if theres no columns
                    if (CustomGrid1.Cols.Count >= 1) {
                        //-1) Determine the effective width to use to calculate the columns size
                        int Width = this.Width;

                        //-Deduct scrollbar size
                        if (CustomGrid1.VScrollBar.Visible == true) {
                            Width -= CustomGrid1.VScrollBar.Width;
                        }

                        //-When the window too narrow it causes autofill problems.
                        // This is done in order to avoid that.
                        if (Width >= 700) {
                            //-Deduct the size of essential columns that has a fixed widths    
                            Width -= 50;
                            //-Divide the space equally among all resizable columns
                            int widthPerCellUnit = Width / (100);
                            // Example: width 1000 with no scrollbar gives 1000 − 50 = 950 and a
                            // unit of 950 / 100 = 9. Symbol gets 72, Company 162, Alert_Condition
                            // 180, Side 45 and SmartOrder_Condition 225, and Status takes 950 −
                            // 684 = 266. The integer division leaves the rounding remainder to
                            // Status.
                            int widthLeft = Width;
                            foreach (EvteRio.Windows.iGridLib.Collections.iGCol col in CustomGrid1.Cols) {
                                switch (col.Key) {
                                    case "Symbol":
                                        col.Width = widthPerCellUnit * 8;
                                        widthLeft -= col.Width;
                                        break;
                                    // Button stays at 50 and is not subtracted from widthLeft,
                                    // because its 50 was already taken from Width.
                                    case "Button":
                                        col.Width = 50;
                                        break;
                                    case "Company":
                                        col.Width = widthPerCellUnit * 18;
                                        widthLeft -= col.Width;
                                        break;
                                    case "Alert_Condition":
                                        col.Width = widthPerCellUnit * 20;
                                        widthLeft -= col.Width;
                                        break;
                                    case "Side":
                                        col.Width = widthPerCellUnit * 5;
                                        widthLeft -= col.Width;
                                        break;
                                    case "SmartOrder_Condition":
                                        col.Width = widthPerCellUnit * 25;
                                        widthLeft -= col.Width;
                                        break;
                                    // Status takes whatever is left. This works because
                                    // InitMainGrid adds it last, so every other share has already
                                    // been subtracted.
                                    case "Status":
                                        col.Width = widthLeft;
                                        break;
                                }
                            }
                        }
                    }
                }

            } catch (Exception ex) {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Init Toolbar

        /// <summary>
        /// Builds the toolbar left to right: Create Order, Filter with its status submenu, Clear
        /// expired, Refresh and the symbol autocomplete, with separators between them.
        /// </summary>
        private void BuildToolbar() {
            this.BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;

            Toolbar_AddNewItem = new FlatAutoHideToolbarItem();
            Toolbar_AddNewItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            Toolbar_AddNewItem.ItemText = TcTextTranslation.ArabizingFormText("Create Order", 12);
            Toolbar_AddNewItem.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            Toolbar_AddNewItem.Click += new System.EventHandler(Toolbar_AddSmartOrder_Click);
            Toolbar_AddNewItem.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Add;
            toolbarInfo.Controls.Add(Toolbar_AddNewItem);

            toolbarInfo.Controls.Add(new FlatAutoHideToolbarSeprator());

            //Toolbar Filter
            Toolbar_FilterItem = new FlatAutoHideToolbarItem();
            Toolbar_FilterItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            Toolbar_FilterItem.ItemText = TcTextTranslation.ArabizingFormText("Filter", 18);
            Toolbar_FilterItem.ItemImage = null;
            Toolbar_FilterItem.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            toolbarInfo.Controls.Add(Toolbar_FilterItem);

            // Each submenu item's tag is "ALL" or a SmartOrderStatus name taken from ToString.
            // Toolbar_SmartOrderStatus_Click passes the tag to the FilterSmartOrderStatus setter,
            // so the tags must stay parseable by Enum.Parse.
            Toolbar_FilterItem.AddSubItem(TcTextTranslation.ArabizingFormText("All", 18), "ALL", new System.EventHandler(Toolbar_SmartOrderStatus_Click));
            Toolbar_FilterItem.AddSeparator();
            Toolbar_FilterItem.AddSubItem(TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.PENDING), SmartOrderStatus.PENDING.ToString(), new System.EventHandler(Toolbar_SmartOrderStatus_Click));
            Toolbar_FilterItem.AddSubItem(TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.ACQUIRED), SmartOrderStatus.ACQUIRED.ToString(), new System.EventHandler(Toolbar_SmartOrderStatus_Click));
            Toolbar_FilterItem.AddSubItem(TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.REJECTED), SmartOrderStatus.REJECTED.ToString(), new System.EventHandler(Toolbar_SmartOrderStatus_Click));
            Toolbar_FilterItem.AddSubItem(TickerChartLive.Services.SmartOrder.SmartOrdersService.TranslateSmartOrderStatus(SmartOrderStatus.TERMINATED), SmartOrderStatus.TERMINATED.ToString(), new System.EventHandler(Toolbar_SmartOrderStatus_Click));

            toolbarInfo.Controls.Add(new FlatAutoHideToolbarSeprator());
            //Toolbar Clear expired
            Toolbar_ClearExpiredItme = new FlatAutoHideToolbarItem();
            Toolbar_ClearExpiredItme.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            Toolbar_ClearExpiredItme.ItemText = TcTextTranslation.ArabizingFormText("Clear expired", 158);
            Toolbar_ClearExpiredItme.ItemImage = ObtaRia.Main.CurrentTheme.DeleteImage;
            Toolbar_ClearExpiredItme.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            Toolbar_ClearExpiredItme.Click += new System.EventHandler(this.Toolbar_DeleteAllExpiredSmartOrders_Click);
            toolbarInfo.Controls.Add(Toolbar_ClearExpiredItme);

            toolbarInfo.Controls.Add(new FlatAutoHideToolbarSeprator());
            //Toolbar Refresh
            Toolbar_RefreshItem = new FlatAutoHideToolbarItem();
            Toolbar_RefreshItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            Toolbar_RefreshItem.ItemText = TcTextTranslation.ArabizingFormText("Refresh", 2);
            Toolbar_RefreshItem.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            Toolbar_RefreshItem.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            Toolbar_RefreshItem.Click += new System.EventHandler(Toolbar_Refresh_Click);
            toolbarInfo.Controls.Add(Toolbar_RefreshItem);

            toolbarInfo.Controls.Add(new FlatAutoHideToolbarSeprator());

            //Toolbar AutoComplete
            ToolbarAutoComplete = new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.OTC);
            ToolbarAutoComplete.Width = 290;
            // Selecting a company sets the symbol filter and clearing the box removes it; both
            // rebuild the rows.
            ToolbarAutoComplete.ItemSelected += new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(ToolbarAutoComplete_ItemSelected);
            ToolbarAutoComplete.ClearRequested += new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl.ClearEventHandler(ToolbarAutoComplete_ClearRequested);
            ToolbarAutoComplete.DefaultText = TcTextTranslation.ArabizingFormText("Type symbol or company", 46);
            toolbarInfo.Controls.Add(ToolbarAutoComplete);
        }

        #endregion

        #region Toolbar Events

        /// <summary>
        /// Requires CreateSmartOrderLink authorization for the trader's authorized market, then a
        /// logged-in broker. It then starts a new smart order, passing null and double.NaN as the
        /// last two arguments.
        /// </summary>
        private void Toolbar_AddSmartOrder_Click(object sender, System.EventArgs e) {
            UnAuthorizedFeatureReason Reason = default(UnAuthorizedFeatureReason);
            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.CreateSmartOrderLink, TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv, out Reason) == false) {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateSmartOrderLink, this, Reason, TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            if (TickerChartLive.Services.Trading.BrokersController.IsLoggedIn() == false) {
                //Error message
                MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Add Smart Order", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please login to perform this action", 11));
                MessageBoxService.ShowMessageBox(lMessageInfo, this);
                return;
            }

            TickerChartLive.Services.Trading.BrokersController.AddSmartOrderWithAlert(this, null, double.NaN);
        }

        /// <summary>
        /// Clears only the symbol filter, keeping the status filter, by writing the backing field
        /// directly.
        /// </summary>
        private void ToolbarAutoComplete_ClearRequested() {
            strFilterSymbol = null;
            PopulateSmartOrders();
        }

        /// <summary>
        /// Uses the Symbol setter, which also selects the company in the autocomplete box.
        /// </summary>
        private void ToolbarAutoComplete_ItemSelected(Common.Market.CompanyRowInfo company) {
            Symbol = company.Symbol;
            PopulateSmartOrders();
        }

        /// <summary>
        /// The clicked sub item's Tag holds the status text. The setter updates the label before
        /// the rows are rebuilt.
        /// </summary>
        private void Toolbar_SmartOrderStatus_Click(object sender, System.EventArgs e) {
            FilterSmartOrderStatus = Common.ConversionUtils.ToString(((FenvoVo.Menu.Toolbar.FlatToolbarSubItem)sender).Tag);
            PopulateSmartOrders();
        }

        /// <summary>
        /// Without a connection the click does nothing and shows no message. Otherwise it shows the
        /// loading panel and refreshes the alerts.
        /// </summary>
        private void Toolbar_Refresh_Click(object sender, System.EventArgs e) {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TraderHeatMap_Calculate_Start, "", "");

            if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet == false) {
                return;
            }

            ShowLoadingImage();
            TickerChartLive.Services.Alerts.AlertsService.Instance.RefreshAlerts(true);
        }

        /// <summary>
        /// Checks login, then DeleteSmartOrderLink authorization, then asks SmartOrdersService for
        /// the expired smart orders; a null or empty list shows a message. After a Yes, the
        /// deletion is handed to the modal DeleteSeveralSmartOrdersDialog with those IDs. Any
        /// exception is logged and not rethrown.
        /// </summary>
        private void Toolbar_DeleteAllExpiredSmartOrders_Click(object sender, System.EventArgs e) {

            try {
                if (TickerChartLive.Services.Trading.BrokersController.IsLoggedIn() == false) {
                    //Error message
                    MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Clear Expired Smart Orders", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please login to perform this action", 11));
                    MessageBoxService.ShowMessageBox(lMessageInfo, this);
                    return;
                }

                UnAuthorizedFeatureReason Reason = default(UnAuthorizedFeatureReason);
                if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.DeleteSmartOrderLink, out Reason) == false) {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.DeleteSmartOrderLink, this, Reason);
                    return;
                }

                var alertIds = TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.GetAllExpiredSmartOrders();
                if (alertIds == null || alertIds.Count == 0) {
                    //Error message
                    MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Smart orders center", 0), "", TcTextTranslation.ArabizingFormText("There are no expired smart orders to be deleted", 27));
                    MessageBoxService.ShowMessageBox(lMessageInfo, this);
                    return;
                }

                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Smart order center", 0), "", TcTextTranslation.ArabizingFormText("Do you really want to delete all the expired smart orders?", 26)), this) == DialogResult.Yes) {
                    var frm = new DeleteSeveralSmartOrdersDialog(alertIds);
                    frm.ShowDialog(this);
                }
            } catch (System.Exception ex) {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Context Menuss

        /// <summary>
        /// The menu is the grid's ContextMenuStrip, so right clicks open it, and
        /// IGrid1_CellMouseDown also opens it on left clicks in column 0. ContextMenuSymbolOpening
        /// decides each time which items show.
        /// </summary>
        private void BuildContextMenuSymbol() {
            ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            ContextMenuSymbol.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuSymbolOpening);
            CustomGrid1.ContextMenuStrip = ContextMenuSymbol;

            // The items are kept in fields so the Opening handler can show or hide them.
            ContextMenuSymbol_DetailsItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Details", 31), ObtaRia.Main.CurrentTheme.SmartOrder_Details, null, new System.EventHandler(ContextMenuSymbol_Details_Click));

            ContextMenuSymbol_EditItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit", 121), ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Edit, null, new System.EventHandler(ContextMenuSymbol_Edit_Click));
            ContextMenuSymbol_DeleteItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete", 122), ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Delete, null, new System.EventHandler(ContextMenuSymbol_Delete_Click));
            ContextMenuSymbol_SpecialSeparatr = ContextMenuSymbol.AddSeparator();

            ContextMenuColumn_ColumnsAutoFillItem = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns AutoFill", 67), ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, new System.EventHandler(this.ContextMenuColumn_ColumnsAutoFill_Click));
        }

        /// <summary>
        /// Decides item visibility from where the mouse is and what is selected. The menu is
        /// cancelled for an empty grid, no row under the mouse, no current row, or a current row
        /// without a Tag.
        /// </summary>
        private void ContextMenuSymbolOpening(object sender, System.ComponentModel.CancelEventArgs e) {
            //if no selected row 
            if (CustomGrid1.Rows.Count < 1) {
                e.Cancel = true;
                return;
            }

            // Over the header row only Columns AutoFill shows.
            if (CustomGrid1.Header.Rows.FromY(CustomGrid1.MouseLocation.Y) != null) {
                ContextMenuSymbol_DetailsItem.Visible = false;
                ContextMenuSymbol_EditItem.Visible = false;
                ContextMenuSymbol_DeleteItem.Visible = false;
                ContextMenuSymbol_SpecialSeparatr.Visible = false;
                ContextMenuColumn_ColumnsAutoFillItem.Visible = true;
                return;
            }

            //if no selected row 
            if (CustomGrid1.Rows.FromY(CustomGrid1.MouseLocation.Y) == null) {
                e.Cancel = true;
                return;
            }

            //if no row in this position
            if (CustomGrid1.Rows[CustomGrid1.CurRowIndex] == null) {
                e.Cancel = true;
                return;
            }

            if (CustomGrid1.Rows[CustomGrid1.CurRowIndex].Tag == null) {
                e.Cancel = true;
                return;
            }

            // Multi-selection means more than one selected row. On the Button column the menu is
            // cancelled when the row has no stored button or when several rows are selected.
            bool blnMultiSelection = ((CustomGrid1.SelectedRows != null && CustomGrid1.SelectedRows.Count > 1));
            bool blnIsButtonColumn = (CustomGrid1.Cols[CustomGrid1.CurColIndex].Key == "Button");
            if (blnIsButtonColumn == true && GridButtons.ContainsKey(CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key) == false) {
                e.Cancel = true;
                return;
            }

            if (blnMultiSelection && blnIsButtonColumn) {
                e.Cancel = true;
                return;
            }

            ContextMenuSymbol_DetailsItem.Visible = true;
            ContextMenuSymbol_EditItem.Visible = true;
            ContextMenuSymbol_DeleteItem.Visible = true;
            ContextMenuSymbol_SpecialSeparatr.Visible = true;
            ContextMenuColumn_ColumnsAutoFillItem.Visible = true;
            // With several rows selected only Columns AutoFill stays, because the row actions work
            // on the single current row.
            if (blnMultiSelection) {
                ContextMenuSymbol_DetailsItem.Visible = false;
                ContextMenuSymbol_EditItem.Visible = false;
                ContextMenuSymbol_DeleteItem.Visible = false;
                ContextMenuSymbol_SpecialSeparatr.Visible = false;
                return;
            }

            var alertId = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            var alert = TickerChartLive.Services.Alerts.AlertsService.Instance.Alerts.GetAlertInfoById(alertId);

            // A missing, archived, deleted or paused alert hides Edit and Delete. Details stays
            // for archived and paused alerts but not for missing or deleted ones. On the Button
            // column the separator and the autofill item are hidden too.
            if (alert == null || alert.IsAchived || alert.IsDeleted || alert.IsPaused) {
                if (alert == null || alert.IsDeleted) {
                    ContextMenuSymbol_DetailsItem.Visible = false;
                }
                ContextMenuSymbol_EditItem.Visible = false;
                ContextMenuSymbol_DeleteItem.Visible = false;
                ContextMenuSymbol_SpecialSeparatr.Visible = !blnIsButtonColumn;
                ContextMenuColumn_ColumnsAutoFillItem.Visible = !blnIsButtonColumn;
                return;
            }

            // For an active alert, Edit shows only when it has not expired and Delete always
            // shows. The separator and autofill item show unless the click was on the Button
            // column.
            ContextMenuSymbol_EditItem.Visible = !alert.IsExpired;
            ContextMenuSymbol_DeleteItem.Visible = true;
            ContextMenuSymbol_SpecialSeparatr.Visible = true;
            ContextMenuColumn_ColumnsAutoFillItem.Visible = true;
            ContextMenuColumn_ColumnsAutoFillItem.Visible = !blnIsButtonColumn;
            ContextMenuSymbol_SpecialSeparatr.Visible = !blnIsButtonColumn;
        }

        /// <summary>
        /// Acts on the current row, which the last cell mouse-down set.
        /// </summary>
        private void ContextMenuSymbol_Details_Click(object sender, System.EventArgs e) {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TraderAlerts_ContextMenuSymbol_Details_Click, "", "");

            var alertId = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (alertId == null) {
                return;
            }

            OpenSmartOrderDetailsScreen(alertId);
        }

        /// <summary>
        /// Requires a connection and login. It opens the details only when a smart order exists for
        /// the alert ID, and otherwise does nothing.
        /// </summary>
        private void OpenSmartOrderDetailsScreen(string rowKey) {
            if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet == false) {
                //Error message
                MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Smart Order Details", 0), "", TcTextTranslation.ArabizingFormText("Please check your connection to the internet", 130));
                MessageBoxService.ShowMessageBox(lMessageInfo, this);
                return;
            }

            if (TickerChartLive.Services.Trading.BrokersController.IsLoggedIn() == false) {
                //Error message
                MessageBoxParams lMessageInfo = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Smart Order Details", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please login to perform this action", 14));
                MessageBoxService.ShowMessageBox(lMessageInfo, this);
                return;
            }

            var smartOrder = TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.GetSmartOrderByAlertId(rowKey);
            if (smartOrder == null) {
                return;
            }

            TickerChartLive.Services.Trading.BrokersController.OpenSmartOrderDetailsScreen(this, smartOrder);
        }

        /// <summary>
        /// Checks EditSmartOrderLink before logging and calling EditSmartOrder, which checks it
        /// again among its own checks.
        /// </summary>
        private void ContextMenuSymbol_Edit_Click(object sender, System.EventArgs e) {
            UnAuthorizedFeatureReason Reason = default(UnAuthorizedFeatureReason);
            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.EditSmartOrderLink, out Reason) == false) {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.EditSmartOrderLink, this, Reason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.TraderAlerts_ContextMenuSymbol_Edit_Click, "", "");

            var alertId = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (alertId == null) {
                return;
            }

            EditSmartOrder(alertId);
        }

        /// <summary>
        /// DeleteSmartOrderLink authorization is checked here; DeleteSmartOrder itself checks only
        /// the connection and login.
        /// </summary>
        private void ContextMenuSymbol_Delete_Click(object sender, System.EventArgs e) {
            UnAuthorizedFeatureReason Reason = default(UnAuthorizedFeatureReason);
            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.DeleteSmartOrderLink, out Reason) == false) {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.DeleteSmartOrderLink, this, Reason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.TraderAlerts_ContextMenuSymbol_Delete_Click, "", "");

            var alertId = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (alertId == null) {
                return;
            }

            DeleteSmartOrder(alertId);
        }

        /// <summary>
        /// Turns autofill back on and applies it at once.
        /// </summary>
        private void ContextMenuColumn_ColumnsAutoFill_Click(object sender, System.EventArgs e) {
            _Properties.ColumnsAutoFill = true;
            DoResize();
        }

        /// <summary>
        /// This member, GetAutoLinkColor and GetCompanyPrice give the context menu no symbol,
        /// auto-link colour or price for this screen.
        /// </summary>
        public string GetCompanySymbol() {
            return null;
        }

        public AutoLinkColor GetAutoLinkColor() {
            return AutoLinkColor.None;
        }

        public string GetCompanyPrice() {
            return null;
        }

        public string GetWatchListID() {
            return null;
        }

        public CustomGrid GetGrid() {
            return CustomGrid1;
        }

        /// <summary>
        /// Like GetCompanySymbol, the screen gives its context menus no symbol.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols() {
            return new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// These empty members make the screen take no action on watchlist selection, printing,
        /// print preview, auto-link updates or note updates.
        /// </summary>
        public void SelectWatchlist(string watchlistID) {
        }

        public void PrintScreen() {
        }

        public void PrintPreviewScreen() {
        }

        public void UpdateAutoLinkScreen(string symbol) {

        }

        /// <summary>
        /// Resets screen   
        /// </summary>
        /// <remarks></remarks>
        public void Reset() {
            PopulateSmartOrders();
            this.CustomGridContainer2.Reset();
        }

        /// <summary>
        /// Every market-open reset rebuilds the whole grid.
        /// </summary>
        public void OnMarketOpenReset(string marketAbrv) {
            PopulateSmartOrders();
        }

        public void NotesUpdated(string symbol) {
        }

        /// <summary>
        /// Returns the raw symbol from the first selected row's Symbol AuxValue, or null when the
        /// grid or the selection is empty.
        /// </summary>
        public string GetActiveSymbol() {
            if (CustomGrid1.Rows.Count < 1) {
                return null;
            }

            if (CustomGrid1.SelectedRows.Count < 1) {
                return null;
            }

            return Common.ConversionUtils.ToString(CustomGrid1.SelectedRows[0].Cells["Symbol"].AuxValue);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here; listener unregistration happens in the
            // Disposed handler.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the base form settings. The real controls come from InitDesigner, and
        /// SetControlsText later replaces this title.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Smart Orders Center";
            this.ClientSize = new System.Drawing.Size(720, 380);
            this.ShowInTaskbar = false;
        }

        #endregion
    }
}
