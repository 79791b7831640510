/*
 * Shows a dockable grid of technical-signal events for the companies in one chosen watchlist at
 * one chosen interval. Picking a watchlist or interval goes through UpdateSubscribedWatchList.
 * That method clears the grid, rebuilds the subscribed symbol and market lists and queues an
 * asynchronous historical request, whose results FillTechnicalSignalsHistoricalData writes into
 * rows. Live alert updates from PushNumericalAlertsUpdates are inserted at the top. Each row keeps
 * its TechnicalSignalRecordInfo in Tag, and TechnicalSignalsScreenFilter sets each record's
 * IsPassedCondition, which drives row visibility and the visible-row index map used for striping.
 * All persisted state lives in _Properties, which GetProperties and SetProperties copy to and from
 * the controls.
 */
namespace TickerChartLive.Views.Screens.TechnicalSignals
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Common;
    using Common.AsyncWorker;
    using Common.Market;
    using Common.ServerLogger;
    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using EvteRio.Windows.iGridLib.Printing;
    using FenvoVo.AutoHideToolbar;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.AutoCompleteTextBox;
    using FenvoVo.CustomControls.CustomGridControl;
    using FenvoVo.CustomGridControl;
    using FenvoVo.Menu.ContextMenu;
    using FenvoVo.Menu.FlatMenu;
    using FenvoVo.Menu.Toolbar;
    using TickerChartDocking.Docking;
    using TickerChartLive.Services;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.AvailableColumns;
    using TickerChartLive.Services.Grid;
    using TickerChartLive.Services.MarketScope;
    using TickerChartLive.Services.NumeicalAlerts;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TechnicalSignals;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Services.Watchlist;
    using TickerChartLive.Views.Controls.ContextMenu;
    using TickerChartLive.Views.Controls.CustomGridContainer;
    using TickerChartLive.Views.Controls.Watchlist;
    using TickerChartLive.Views.Dialogs.TechnicalSignals;
    using TickerChartLive.Views.Screens.Chart;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartLive_Properties;
    using ObtaRia;

    public partial class TechnicalSignalsScreen : TCDockContent, IWatchlistSubscriber, IScreen, IContextMenuInfo, INumericalAlertsSubscriber
    {
        /// <summary>
        /// Filter that owns the company and signal show/hide state; it is built with a reference to
        /// this screen and decides each record's IsPassedCondition, which AddRecordToGrid and the
        /// passed-condition callback turn into row visibility.
        /// </summary>
        private TechnicalSignalsScreenFilter FScreenFilter;

        /// <summary>
        /// Live settings object for this screen: watchlist, interval, column colours, auto-fill and
        /// whole-line colouring. Persistence reads it back through GetProperties, which first
        /// refreshes it from the controls.
        /// </summary>
        public clsMarketScopeTechnicalSignalsProperties _Properties;

        /// <summary>
        /// The grid is owned by CustomGridContainer, so this property only works after InitDesigner
        /// has created the container; any earlier access dereferences a null field.
        /// </summary>
        internal CustomGrid CustomIGrid1
        {
            get { return this.CustomGridContainer.MainGrid; }
        }

        private CustomAutoHideToolbar CustomAutoHideToolbar;
        private CustomGridContainerControl CustomGridContainer;
        private CustomLabel CustomLabel1;
        internal NoteBarControl NoteBarControl;
        private WatchlistsFlatAutoHideToolbarItemControl WatchlistsFlatAutoHideToolbarItemControl;

        private FlatAutoHideToolbarItem FlatAutoHideToolbarItem1_Interval;
        private CustomAutoCompleteTextBoxControl CustomAutoCompleteTextBoxControl1;
        /// <summary>
        /// Theme font used when the Signal column text is drawn by hand in
        /// CustomIGrid1_CustomDrawCellForeground, because that column's foreground is custom-drawn
        /// instead of painted by the grid.
        /// </summary>
        private FontMapper fnThisFont = ObtaRia.Main.CurrentTheme.NormalFont;
        /// <summary>
        /// Maps row key to the row's position among visible rows, counted from the bottom.
        /// CellDynamicFormatting uses it for odd/even striping so hidden rows do not break the
        /// alternation; rows missing from the map are treated as position 0.
        /// </summary>
        private Dictionary<string, int> dctRemapedRowIndexes = new Dictionary<string, int>();
        /// <summary>
        /// curRowIndex and mousePos record the last row and point under the mouse; the Actions icon
        /// hover state, the context menu column test and GetCompanySymbol all read them.
        /// </summary>
        private int curRowIndex;
        private System.Drawing.Point mousePos;


        /// <summary>
        /// One cached button per row key for the Chart column, created lazily on first paint of
        /// that row and reused for hover state and drawing.
        /// </summary>
        public Dictionary<string, CustomGridButton> GridButtons = new Dictionary<string, CustomGridButton>();
        /// <summary>
        /// Symbols and market abbreviations of the authorized companies in the current watchlist,
        /// rebuilt by UpdateSubscribedWatchList; the market list feeds the historical request, the
        /// alerts subscription and the market-open reset check.
        /// </summary>
        private List<string> subscribedCompaniesSymbols = new List<string>();
        private List<string> subscribedCompaniesMarkets = new List<string>();

        /// <summary>
        /// Holds the most recently queued async request; each call to UpdateSubscribedWatchList
        /// replaces it under the same WindowGUID-based key.
        /// </summary>
        clsRequestInfo historicalDataRequest = null;
        clsRequestInfo WindowParametersRequest = null;


        /// <summary>
        /// Counter that supplies row keys in AddRecordToGrid; it only grows, so keys stay distinct
        /// across grid clears during the screen's lifetime.
        /// </summary>
        int iRowIndex = 0;

        private ContextMenuSymbolControl ContextMenuSymbol;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowThisCompany;
        private FlatContextMenuSubItem ContextMenuSymbol_HideThisCompany;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllCompanies;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowThisSignal;
        private FlatContextMenuSubItem ContextMenuSymbol_HideThisSignal;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllPositiveSignals;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllNegativeSignals;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllSignals;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllData;
        private FlatContextMenuSubItem ContextMenuSymbol_ColumnsAutoFill;
        private FlatContextMenuSubItem ContextMenuSymbol_Properties;
        private FlatMenuStripSeparator ContextMenuSymbol_ShowAllCompanies_Separator;
        private FlatMenuStripSeparator ContextMenuSymbol_ShowAllSignals_Separator;
        private FlatMenuStripSeparator ContextMenuSymbol_ShowAllData_Separator;
        private FlatMenuStripSeparator ContextMenuSymbol_ColumnsAutoFill_Properties_Separator;

        private iGPrintManager iGPrintManager1 = new iGPrintManager();

        // Context Menu Info
        private string ContextCompanySymbol_ = "";
        /// <summary>
        /// Together with ContextCompanySymbol_ just above, holds the signal and full company symbol
        /// of the row the context menu was opened on; the Opening handler and GetCompanySymbol set
        /// them and the filter menu handlers read them.
        /// </summary>
        private string ContextSignal_ = "";

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Identifies this screen kind to the docking service, which also uses it in the
        /// maximum-open-windows check below.
        /// </summary>
        public override ScreenType Type
        {
            get { return ScreenType.TechnicalSignals; }
        }

        public override Size DefaultSize
        {
            get { return new Size(950, 500); }
        }

        public override string GetWatchlistID()
        {
            return _Properties.WatchlistID;
        }
        

        /// <summary>
        /// The screen's own features are allowed only when the technical-signals feature is
        /// authorized and opening another window of this type would not exceed the limit; either
        /// failure returns false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // Return false if there is no authorization
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketScope_TechnicalSignals))
                {
                    return false;
                }
                // Max number of windows check
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }

                return true;
            }
        }

        protected override string GetPersistString()
        {
            // Persist string is the runtime type name, the shared separator and this window's
            // GUID, so each saved window can be matched back to its instance.
            return $"{GetType()}{Constants.PersistSeparator}{WindowGUID}";
        }

        /// <summary>
        /// Builds the default title from the watchlist pattern, the selected watchlist text and the
        /// current interval text; returns an empty string while the watchlist toolbar item does not
        /// yet exist.
        /// </summary>
        private string GetWatchlistName()
        {
            if (WatchlistsFlatAutoHideToolbarItemControl != null)
                return String.Format(ConfigurationManager.Main.WindowTitle_SelectedWatchlists_PatternText,
                    TcTextTranslation.ArabizingFormText(ConfigurationManager.Main.WindowTitle_Watchlists_PatternText, 0),
                    WatchlistsFlatAutoHideToolbarItemControl.ItemText,
                    FlatAutoHideToolbarItem1_Interval.ItemText);
            else
                return "";
        }

        /// <summary>
        /// Common interface for all docked contents
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            // A non-empty custom title set by the user takes precedence; only when it is null or
            // empty does the watchlist and interval title from GetWatchlistName apply.
            CompanyWindowTitleInfo DefaultWindowTitleInfo = new CompanyWindowTitleInfo();
            DefaultWindowTitleInfo.Title = new WindowTitleTextItem(base.CustomTitle);
            if (string.IsNullOrEmpty(DefaultWindowTitleInfo.Title.Text))
                DefaultWindowTitleInfo.Title = new WindowTitleTextItem(GetWatchlistName());
            return DefaultWindowTitleInfo;
        }


        /// <summary>
        /// Exposes the screen settings as the general properties type; the setter casts, so
        /// assigning any other properties type throws an invalid cast.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }

            set
            {
                SetProperties((clsMarketScopeTechnicalSignalsProperties) value);
            }
        }

        /// <summary>
        /// Refreshes _Properties from live control state before handing it out, so callers always
        /// get the current GUID, title, tab settings, grid layout, watchlist and auto-link colour.
        /// </summary>
        private clsMarketScopeTechnicalSignalsProperties GetProperties()
        {
            _Properties.WindowGUID = WindowGUID;

            _Properties.Title = base.CustomTitle;
            if (IsFloat)
            {
                // A floating window's size belongs to its host form two levels up, so that size is
                // saved rather than the content's own size.
                _Properties.ScreenSize = Parent.Parent.Size;
            }

            base.GetTabProperties(_Properties);

            _Properties.IGridLayout = CustomIGrid1.LayoutObject.Text;
            // The toolbar item's Tag is set to the watchlist ID by UpdateSubscribedWatchList, so
            // this reads back the watchlist that is actually subscribed.
            _Properties.WatchlistID = ConversionUtils.ToString(WatchlistsFlatAutoHideToolbarItemControl.Tag);
            _Properties.AutoLink = base.AutoLink;

            return _Properties;
        }

        /// <summary>
        /// Replaces the live settings object and then reapplies it to the controls in order: title,
        /// float size, tab settings, auto-link, theme colours, filter-related defaults, grid layout
        /// and finally the watchlist subscription.
        /// </summary>
        private void SetProperties(clsMarketScopeTechnicalSignalsProperties properties)
        {
            _Properties = properties;

            base.CustomTitle = _Properties.Title;
            if (IsFloat)
            {
                Parent.Parent.Size = _Properties.ScreenSize;
            }
            base.SetTabProperties(_Properties);

            base.AutoLink = _Properties.AutoLink;

            SetControlsProperties();
            // LoadDefault copies the visible signals, column colours and whole-line flag into
            // _Properties, which here is the same object, and resets the filter.
            LoadDefault(_Properties);

            CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
            // Restoring subscribes with a filter reset; an empty saved watchlist ID makes
            // UpdateSubscribedWatchList return early, so no data request is made.
            UpdateSubscribedWatchList(_Properties.WatchlistID, true);
        }

        /// <summary>
        /// Construction order matters: controls must exist before text and theme are applied, the
        /// toolbar and grid must exist before UpdateSubscribedWatchList touches the interval item,
        /// watchlist item and grid rows.
        /// </summary>
        public TechnicalSignalsScreen()
        {
            InitializeComponent();
            InitDesigner();
            // Starts from the stored default properties for this screen type; SetProperties may
            // later replace this object when a saved layout is restored.
            _Properties = (TickerChartLive_Properties.clsMarketScopeTechnicalSignalsProperties) (clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsMarketScopeTechnicalSignalsProperties)));
            // Registers for watchlist and numerical-alert callbacks; both registrations are
            // removed in MDI_Child_MarketAlarm_Disposed, which InitializeComponent hooks to
            // Disposed.
            WatchlistsService.Instance.RegisterSubscriber(this);
            NumericalAlertsTopicService.Instance.RegisterSubscriber(this);

            // The filter receives this screen, so it must be created after the grid container
            // exists and before any path that calls FScreenFilter.
            FScreenFilter = new TechnicalSignalsScreenFilter(this);

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            InitFlatToolbar();
            // Hands the toolbar built by InitFlatToolbar to the base dock content.
            Toolbar = CustomAutoHideToolbar;
            InitGrid();
            BuildContextMenuSymbol();

            // Select default watchlist
            if (WatchlistsFlatAutoHideToolbarItemControl.MenuItems.Count > 0)
            {
                // Uses the saved watchlist when set, otherwise the service's default; this only
                // runs when the watchlist toolbar item has at least one menu entry.
                string WatchListID = _Properties.WatchlistID;
                if (String.IsNullOrEmpty(WatchListID))
                {
                    WatchListID = WatchlistsService.Instance.GetDefaultWatchlistID();
                }
                UpdateSubscribedWatchList(WatchListID, true);
            }
        }

        private void InitDesigner()
        {
            CustomAutoHideToolbar = new CustomAutoHideToolbar();
            // The container must be created before the BeginInit call and the event hookups below,
            // because CustomIGrid1 reads its MainGrid.
            CustomGridContainer = new CustomGridContainerControl();
            CustomLabel1 = new CustomLabel();
            NoteBarControl = new NoteBarControl();
            this.NoteBarControl.PerformAction += NoteFilter_PerformAction;
            ((ISupportInitialize)CustomIGrid1).BeginInit();
            SuspendLayout();

            // CustomAutoHideToolbar1
            // 
            CustomAutoHideToolbar.Dock = DockStyle.Top;
            CustomAutoHideToolbar.Location = new Point(0, 0);
            CustomAutoHideToolbar.Name = "CustomAutoHideToolbar1";
            CustomAutoHideToolbar.Padding = new Padding(5);
            CustomAutoHideToolbar.Size = new Size(674, 30);
            CustomAutoHideToolbar.TabIndex = 27;
            CustomAutoHideToolbar.TabStop = true;
            // 
            // CustomGridContainer
            // 
            CustomGridContainer.Dock = DockStyle.Fill;
            // Wires every grid event this screen handles; the handlers below rely on these hookups
            // for hover tracking, custom painting, chart opening and auto-fill cancellation.
            CustomIGrid1.ColDividerDoubleClick += CustomIGrid1_ColDividerDoubleClick;
            CustomIGrid1.ColWidthChanging += CustomIGrid1_ColWidthChanging;
            CustomIGrid1.Resize += CustomIGrid1_Resize;
            CustomIGrid1.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;
            CustomIGrid1.MouseMove += CustomIGrid1_MouseMove;
            CustomIGrid1.CustomDrawCellForeground += CustomIGrid1_CustomDrawCellForeground;
            CustomIGrid1.CellMouseUp += CustomIGrid1_CellMouseUp;
            CustomIGrid1.KeyUp += CustomIGrid1_KeyUp;
            CustomIGrid1.MouseDown += CustomIGrid1_MouseDown;
            CustomIGrid1.MouseDoubleClick += CustomIGrid1_MouseDoubleClick;
            CustomIGrid1.MouseClick += CustomIGrid1_MouseClick;
            CustomIGrid1.CellMouseEnter += CustomIGrid1_CellMouseEnter;
            CustomIGrid1.CellMouseLeave += CustomIGrid1_CellMouseLeave;
            CustomIGrid1.BorderStyle = iGBorderStyle.Office2010Input;
            CustomIGrid1.Dock = DockStyle.Fill;
            CustomIGrid1.Grid_Selection_ForeColor = Color.Empty;
            CustomIGrid1.Header.Height = 25;
            CustomIGrid1.HotTracking = false;
            // These flags choose what the layout text saved in IGridLayout carries: hidden
            // columns, fixed row count, header height and custom properties.
            CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.HiddenCols | iGLayoutFlags.CountFixedRows | iGLayoutFlags.HeaderHeight | iGLayoutFlags.CustomProperties;
            CustomIGrid1.Location = new Point(0, 30);
            CustomIGrid1.Name = "CustomIGrid1";
            CustomIGrid1.PageCapacity = 300;
            CustomIGrid1.SelCellsForeColor = Color.Empty;
            CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
            CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            CustomIGrid1.ShowHorizontalGridlines = true;
            CustomIGrid1.ShowVerticalGridlines = true;
            CustomIGrid1.SingleClickEdit = true;
            CustomIGrid1.Size = new Size(674, 395);
            CustomIGrid1.TabIndex = 26;

            // 
            // CustomLabel1
            // 
            CustomLabel1.BackColor = Color.Transparent;
            CustomLabel1.Dock = DockStyle.Bottom;
            CustomLabel1.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            CustomLabel1.Name = "CustomLabel1";
            CustomLabel1.Size = new Size(674, 18);
            CustomLabel1.TabIndex = 25;
            CustomLabel1.Text = "Loading data. Please wait ...";
            CustomLabel1.NonResizableFont = true;
            // 
            // NoteBarControl
            // 
            NoteBarControl.Dock = DockStyle.Bottom;
            NoteBarControl.Location = new Point(0, 425);
            NoteBarControl.Name = "NoteBarControl";
            NoteBarControl.Size = new Size(674, 20);
            NoteBarControl.TabIndex = 30;
            // 
            Controls.Add(CustomGridContainer);
            // With the fill container added first, the note bar, toolbar and loading label dock to
            // the edges and the grid takes the space that remains.
            Controls.Add(NoteBarControl);
            Controls.Add(CustomAutoHideToolbar);
            Controls.Add(CustomLabel1);
            ((ISupportInitialize)CustomIGrid1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Switches the whole screen to right-to-left only when the application runs in Arabic;
        /// otherwise the default direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            CustomLabel1.Text = TcTextTranslation.ArabizingFormText("ToolStripContainer1.LeftToolStripPanel.TSB_MarketsTypes.Text", 7);
            NoteBarControl.NoteMessage = TcTextTranslation.ArabizingFormText("CBFP1_ChkBox_MarketScope_AnnouncementS_filter_onlyShowCompaniesHavingAnnouncements_Text", 39);
            NoteBarControl.ActionMessage = TcTextTranslation.ArabizingFormText("CBFP1_ChkBox_MarketScope_AnnouncementS_filter_onlyShowCompaniesHavingAnnouncements_Text", 40);
        }

        /// <summary>
        /// Applies theme colours to the loading label and keeps the note bar hidden until the
        /// filter decides it should appear.
        /// </summary>
        protected void SetControlsProperties()
        {
            CustomLabel1.BackColor = ObtaRia.Main.CurrentTheme.Others_LoadingData_BackColor;
            CustomLabel1.LabelForeColor = ObtaRia.Main.CurrentTheme.Others_LoadingData_TextColor;

            NoteBarControl.Visible = false;
        }

        /// <summary>
        /// Builds the toolbar from left to right: watchlist picker, separator, interval menu,
        /// separator and the company search box, each mirrored for Arabic.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
            {
                CustomAutoHideToolbar.RightToLeft = RightToLeft.Yes;
            }

            // Watchlists
            WatchlistsFlatAutoHideToolbarItemControl = new WatchlistsFlatAutoHideToolbarItemControl(this);
            WatchlistsFlatAutoHideToolbarItemControl.WatchlistSelected += HandleWatchlistSelected;
            CustomAutoHideToolbar.Controls.Add(WatchlistsFlatAutoHideToolbarItemControl);

            // Seprator
            var FlatAutoHideToolbarSeprator1 = new FlatAutoHideToolbarSeprator();
            CustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarSeprator1);

            // Intervals

            FlatAutoHideToolbarItem1_Interval = new FlatAutoHideToolbarItem();
            FlatAutoHideToolbarItem1_Interval.ItemText = "";
            FlatAutoHideToolbarItem1_Interval.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatAutoHideToolbarItem1_Interval.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            FlatAutoHideToolbarItem1_Interval.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_Interval;
            if (GlobalFlags.IsArabic)
                FlatAutoHideToolbarItem1_Interval.RightToLeft = RightToLeft.Yes;
            CustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarItem1_Interval);
            // Every interval entry stores the interval's Name and shares one handler, which reads
            // that value back from the clicked item's Tag.
            FlatAutoHideToolbarItem1_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 11), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FifteenMinutes.Name, Interval_MBI_SelectedValueChanged);
            FlatAutoHideToolbarItem1_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 12), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.ThirtyMinutes.Name, Interval_MBI_SelectedValueChanged);
            FlatAutoHideToolbarItem1_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 13), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.SixtyMinutes.Name, Interval_MBI_SelectedValueChanged);
            FlatAutoHideToolbarItem1_Interval.AddSeparator();
            FlatAutoHideToolbarItem1_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 14), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneDay.Name, Interval_MBI_SelectedValueChanged);
            FlatAutoHideToolbarItem1_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 36), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneWeek.Name, Interval_MBI_SelectedValueChanged);
            FlatAutoHideToolbarItem1_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 37), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMonth.Name, Interval_MBI_SelectedValueChanged);

            // Seprator
            var FlatAutoHideToolbarSeprator2 = new FlatAutoHideToolbarSeprator();
            CustomAutoHideToolbar.Controls.Add(FlatAutoHideToolbarSeprator2);

            // Search box
            CustomAutoCompleteTextBoxControl1 = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.NoneSymbols);
            if (GlobalFlags.IsArabic)
            {
                CustomAutoCompleteTextBoxControl1.RightToLeft = RightToLeft.Yes;
            }
            // The search box is built with no excluded symbols, and choosing a company raises
            // ItemSelected, which TBI_Item_selected handles.
            CustomAutoCompleteTextBoxControl1.Width = 290;
            CustomAutoCompleteTextBoxControl1.DefaultText = TcTextTranslation.ArabizingFormText("RCPM_MarketScope_Symbol", 46);
            CustomAutoCompleteTextBoxControl1.ItemSelected += TBI_Item_selected;
            CustomAutoHideToolbar.Controls.Add(CustomAutoCompleteTextBoxControl1);
        }

        /// <summary>
        /// Clears any company filter first so that selecting a company from the search box shows
        /// only that company, whatever was filtered before.
        /// </summary>
        private void TBI_Item_selected(CompanyRowInfo company)
        {
            // Reset filters
            FScreenFilter.ShowAllCompanies();
            FScreenFilter.ShowThisCompany(company.Symbol);
        }

        /// <summary>
        /// Re-subscribes the current watchlist with the new interval but without resetting filters,
        /// so chosen company and signal filters survive an interval change.
        /// </summary>
        private void Interval_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string newInterval = ConversionUtils.ToString (((FlatToolbarSubItem)sender).Tag);

            LogSelectedInterval(newInterval);

            UpdateSubscribedWatchList(_Properties.WatchlistID, false, newInterval);
        }

        /// <summary>
        /// Sends one action log entry per known interval name; a name matching none of the six
        /// intervals logs nothing.
        /// </summary>
        private void LogSelectedInterval(string interval)
        {
            var intervals = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance;

            if (interval == intervals.FifteenMinutes.Name)
                ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Interval_ChangedTo_15min, "", "");
            else if (interval == intervals.ThirtyMinutes.Name)
                ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Interval_ChangedTo_30min, "", "");
            else if (interval == intervals.SixtyMinutes.Name)
                ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Interval_ChangedTo_1hr, "", "");
            else if (interval == intervals.OneDay.Name)
                ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Interval_ChangedTo_1Day, "", "");
            else if (interval == intervals.OneWeek.Name)
                ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Interval_ChangedTo_1Week, "", "");
            else if (interval == intervals.OneMonth.Name)
                ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Interval_ChangedTo_1Month, "", "");
        }

        /// <summary>
        /// Selecting a watchlist from the toolbar always resets the company and signal filters.
        /// </summary>
        private void HandleWatchlistSelected(string watchlistId)
        {
            UpdateSubscribedWatchList(watchlistId, true);
        }

        /// <summary>
        /// Any manual column width change turns off auto-fill so that DoResize, triggered by the
        /// next grid resize, does not overwrite the user's widths.
        /// </summary>
        void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            _Properties.ColumnsAutoFill = false;
        }

        void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            _Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Grid resizes recompute column widths, but DoResize does nothing unless auto-fill is on.
        /// </summary>
        protected void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// Colours each cell: application defaults first, then the column's own setting or its
        /// theme colour, striped by the visible-row index; when whole-line colouring is on, the
        /// row's signal colour replaces all of that.
        /// </summary>
        private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            var remapedRowIndex = 0;
            // Rows not yet in the remap dictionary fall back to index 0 and get the even colours.
            if (dctRemapedRowIndexes.ContainsKey(cell.RowKey))
                remapedRowIndex = dctRemapedRowIndexes[cell.RowKey];

            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            // A per-column colour saved in the screen settings wins; only when none exists is the
            // theme colour kind from the available-columns service used.
            clsMarketWatchColumnColor columnColorSelected = _Properties.ColumnsSettings.ColumnDefaults(cell.ColKey);
            if (columnColorSelected == null)
            {
                // Get Col Color From Theme
                ColumnColor themeColor = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey).ThemeColor;
                switch (themeColor)
                {
                    case ColumnColor.DefaultColor:
                        columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2,
                                                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1,
                                                             ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
                                                             ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2,
                                                             ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                    default:
                        break;
                }
            }

            // When the column has no resolvable colour, the default colours assigned above stay in
            // place.
            if (_Properties.ColorWholeLine == false)
            {
                if (columnColorSelected == null)
                {
                    return;
                }

                // Formatt Grid Content
                e.ForeColor = (remapedRowIndex % 2) != 0 ? columnColorSelected.Odd_ForeColor : columnColorSelected.Even_ForeColor;
                // Uses the visible-row index rather than the raw row index; for example, with rows
                // A, B, C, D and C hidden, D maps to 0, B to 1 and A to 2, so A and B still
                // alternate.
                e.BackColor = (remapedRowIndex % 2) != 0 ? columnColorSelected.Odd_BackColor : columnColorSelected.Even_BackColor;
            }
            else
            {
                // Formatt Grid Content
                var signalCell = CustomIGrid1.Rows[e.RowIndex].Cells["Signal"];
                // The Signal cell's AuxValue holds the signal and AuxValue2 the achieved value,
                // both written by AddRecordToGrid; their colour fills the whole row, and the text
                // is black on light colours and white on dark ones.
                var color = AvailableSignals.Instance.GetSignalColor(ConversionUtils.ToString(signalCell.AuxValue), ConversionUtils.ToString(signalCell.AuxValue2));
                e.BackColor = color;
                e.ForeColor = DrawingUtils.IsLightColor(color) ? Color.Black : Color.White;
            }
        }

        /// <summary>
        /// Records the mouse position and row for hover drawing; when the pointer is over no row,
        /// the last row index is kept and no repaint happens.
        /// </summary>
        private void CustomIGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            mousePos = e.Location;
            var row = CustomIGrid1.Rows.FromY(e.Y);
            if (row == null)
                return;
            curRowIndex = row.Index;
            // Repaints the whole grid so the Actions hover icon follows the mouse, since that icon
            // is chosen at paint time from curRowIndex and mousePos.
            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Custom foreground painting for the three columns that InitGrid marks for it: the Actions
        /// icon, the Signal dot and text, and the per-row Chart button.
        /// </summary>
        private void CustomIGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            // Saves the caller's smoothing mode so it can be put back after antialiased drawing.
            SmoothingMode smConst = e.Graphics.SmoothingMode;
            var offsetX = 5;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var gridCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (gridCell.ColKey == "Actions")
            {
                var imageActions = ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image;
                // Centres the icon in the cell; for example, a cell at X=0 and 30 wide with a
                // 16-pixel icon gives X = 0 + 15 - 8 = 7.
                var actionPoint = new Rectangle((int)(e.Bounds.X + (e.Bounds.Width / 2d) - (imageActions.Width / 2d)), (int)(e.Bounds.Y + (e.Bounds.Height / 2d) - (imageActions.Height / 2d)), imageActions.Width, imageActions.Height);
                // The hover image is shown only when the mouse row is this row and the last mouse
                // point lies inside this cell's bounds.
                if (this.curRowIndex == e.RowIndex && e.Bounds.Contains(mousePos))
                    imageActions = ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Hover_Image;
                else
                    imageActions = ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image;

                e.Graphics.DrawImageUnscaledAndClipped(imageActions, actionPoint);
            }
            else if (gridCell.ColKey == "Signal")
            {
                if (_Properties.ColorWholeLine == false)
                {
                    // Places a 15-pixel circle 5 pixels from the cell's leading edge, vertically
                    // centred, and mirrors it for right-to-left layout.
                    var pt = new Rectangle(e.Bounds.X + 5, (int)(e.Bounds.Y + (e.Bounds.Height - 15) / 2.0), 15, 15);
                    //draw the colored in
                    pt = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, pt, e.Bounds);

                    using (var b = new SolidBrush(AvailableSignals.Instance.GetSignalColor(ConversionUtils.ToString(gridCell.AuxValue), ConversionUtils.ToString(gridCell.AuxValue2))))
                    {
                        e.Graphics.FillEllipse(b, pt);
                    }

                    // Moves the text start past the circle: 5 pixels margin, 15 for the circle and
                    // 5 gap make 25.
                    offsetX = 25;
                }

                clsMarketWatchColumnColor columnColorSelected = _Properties.ColumnsSettings.ColumnDefaults(gridCell.ColKey);
                if (columnColorSelected == null)
                {
                    // Get Col Color From Theme
                    ColumnColor themeColor = AvailableColumnsService.Instance.GetColumnInfo(gridCell.ColKey).ThemeColor;
                    switch (themeColor)
                    {
                        case ColumnColor.DefaultColor:
                            columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                            break;
                        case ColumnColor.UpColor:
                            columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                            break;
                        case ColumnColor.DownColor:
                            columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2,
                                                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                            break;
                        case ColumnColor.PriceColor:
                            columnColorSelected = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1,
                                                                 ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
                                                                 ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2,
                                                                 ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                            break;
                        default:
                            break;
                    }
                }

                if (columnColorSelected == null)
                    return;

                // Formatt Grid Content
                Color forecolor = gridCell.ForeColor;
                // Without whole-line colouring, the text colour follows odd/even raw row index;
                // with it, black or white is chosen by the lightness of the signal colour so the
                // text contrasts with the row background.
                if (_Properties.ColorWholeLine == false)
                {
                    if ((e.RowIndex % 2) == 0)
                    {
                        forecolor = columnColorSelected.Even_ForeColor;
                    }
                    else
                    {
                        forecolor = columnColorSelected.Odd_ForeColor;
                    }
                }
                else
                {
                    forecolor = DrawingUtils.IsLightColor(AvailableSignals.Instance.GetSignalColor(ConversionUtils.ToString(gridCell.AuxValue), ConversionUtils.ToString(gridCell.AuxValue2))) ? Color.Black : Color.White;
                }

                // Selected row font color
                if (CustomIGrid1.Rows[e.RowIndex].Selected)
                {
                    // A selected row always uses the selection font colour, overriding both rules
                    // above.
                    forecolor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                }

                // The text rectangle starts after the offset and keeps the right edge, then is
                // mirrored for right-to-left so the text sits beside the circle on either side.
                var rect = new Rectangle(e.Bounds.X + offsetX, e.Bounds.Y, e.Bounds.Width - offsetX, e.Bounds.Height);
                rect = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, rect, e.Bounds);
                var sf = StringFormatUtil.GetStringFormat
                    (StringFormatUtil.StringFormatType.LeftAndCenterAlign, StringAlignment.Near, StringAlignment.Center,
                        this.RightToLeft == RightToLeft.Yes ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
                using (SolidBrush themedBrush = new SolidBrush(forecolor))
                {
                    TextUtils.DrawString(e.Graphics, ConversionUtils.ToString(gridCell.Value), fnThisFont.Font, themedBrush, rect, sf, false);
                }
            }
            else if (gridCell.ColKey == "Chart")
            {
                // Buttons are created once per row key and cached in GridButtons, so hover state
                // set in CellMouseEnter persists between paints.
                CustomGridButton btn = null;
                if (GridButtons.ContainsKey(gridCell.RowKey))
                {
                    btn = GridButtons[gridCell.RowKey];
                }
                else
                {
                    btn = new CustomGridButton(gridCell.RowKey);
                    btn.Text = TcTextTranslation.ArabizingFormText("CellBtn_MarketScope_TechnicalSignals_Chart_Text", 159);
                    btn.DrawBorder = true;
                    GridButtons.Add(gridCell.RowKey, btn);
                }
                // The cell rectangle changes with scrolling and resizing, so the button's bounds
                // are refreshed on every paint before drawing.
                btn.ClientRectangle = e.Bounds;
                btn.DrawMe(e.Graphics);
            }

            // Restores the smoothing mode saved at the start for the grid's later drawing.
            e.Graphics.SmoothingMode = smConst;
        }

        /// <summary>
        /// A left-button release on column index 0 opens the symbol context menu at the mouse;
        /// InitGrid adds Actions as the first column.
        /// </summary>
        private void CustomIGrid1_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            if (e.ColIndex == 0 && e.Button == MouseButtons.Left)
                ContextMenuSymbol.Show(CustomIGrid1, e.MousePos);
        }

        /// <summary>
        /// Up and Down arrow releases count as a row change, matching left mouse presses inside
        /// cells.
        /// </summary>
        private void CustomIGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Presses outside any cell, such as on empty grid area, are ignored; only the left button
        /// inside a cell reports a row change.
        /// </summary>
        private void CustomIGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            var cellIn = CustomIGrid1.Cells.FromPoint(e.X, e.Y);
            if (cellIn == null)
                return;

            if (e.Button == MouseButtons.Left)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Leaving a Chart cell clears the hover flag on every cached button and repaints; other
        /// columns are ignored.
        /// </summary>
        private void CustomIGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cellIn = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cellIn.ColKey != "Chart")
                return;

            foreach (var item in GridButtons.Values)
            {
                item.IsMouseHover = false;
            }
            CustomIGrid1.Refresh();

        }

        /// <summary>
        /// Entering a Chart cell passes that row's key to every cached button, then repaints so the
        /// hover look appears at once.
        /// </summary>
        private void CustomIGrid1_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cellIn = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (cellIn.ColKey != "Chart")
                return;

            foreach (var item in GridButtons.Values)
            {
                item.SetMouseHover(cellIn.RowKey);
            }
            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// A single click on a Chart cell, outside the header, opens the chart for that row.
        /// </summary>
        private void CustomIGrid1_MouseClick(object sender, MouseEventArgs e)
        {
            var headerRow = CustomIGrid1.Header.Rows.FromY(e.Y);
            if (headerRow != null)
                return;

            var cellIn = CustomIGrid1.Cells.FromPoint(e.X, e.Y);
            if (cellIn == null)
                return;
            if (cellIn.ColKey != "Chart")
                return;

            OpenChart(cellIn);
        }

        /// <summary>
        /// A double click on a Signal cell also opens the chart; the header and other columns are
        /// ignored.
        /// </summary>
        private void CustomIGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var headerRow = CustomIGrid1.Header.Rows.FromY(e.Y);
            if (headerRow != null)
                return;

            var cellIn = CustomIGrid1.Cells.FromPoint(e.X, e.Y);
            if (cellIn == null)
                return;

            if (cellIn.ColKey != "Signal")
                return;

            OpenChart(cellIn);
        }

        /// <summary>
        /// Hooked to Disposed, this removes the subscriptions made in the constructor so the
        /// services stop calling back into a disposed screen.
        /// </summary>
        public void MDI_Child_MarketAlarm_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
            NumericalAlertsTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// The note bar's action link does the same as the Show All Data menu item: it clears all
        /// company and signal filters.
        /// </summary>
        public void NoteFilter_PerformAction(object sender, EventArgs e)
        {
            ContextMenuSymbol_ShowAllData_Click(null, null);
        }

        /// <summary>
        /// On closing, the current settings are written as the stored defaults, so the next new
        /// screen of this type starts from them.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _Properties.SetNeedSerializeDefaultProperties(true);
        }

        /// <summary>
        /// Creates the six fixed columns in order: Actions, Time, Symbol, Name, Signal, Chart;
        /// sizes and captions come from the available-columns service, and the grid lines and
        /// selection colours come from the application grid colours.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;

            var cf = AvailableColumnsService.Instance.GetColumnInfo("Actions");
            // Actions has no caption and is custom-drawn, since its content is only the edit icon
            // painted in CustomDrawCellForeground.
            CustomIGrid1.AddDefaultColumn("Actions", "", cf.Width, cf.NeedNumbersFont, false, false).CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            cf = AvailableColumnsService.Instance.GetColumnInfo("Time");
            CustomIGrid1.AddDefaultColumn("Time", cf.Caption, cf.Width, cf.NeedNumbersFont, false, false);

            cf = AvailableColumnsService.Instance.GetColumnInfo("Symbol");
            // Symbol and Name carry an icon slot for the passed-condition indicator, filled by
            // CreateCellWithIconInfo in AddRecordToGrid.
            CustomIGrid1.AddColumnWithIcons("Symbol", cf.Caption, cf.Width, cf.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.PassedTechSignalCondition, 1) });


            cf = AvailableColumnsService.Instance.GetColumnInfo("Name");
            CustomIGrid1.AddColumnWithIcons("Name", cf.Caption, cf.Width, cf.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.PassedTechSignalCondition, 2) });

            cf = AvailableColumnsService.Instance.GetColumnInfo("Signal");
            // Signal is left-aligned and custom-drawn so the colour dot and text can be painted
            // together.
            var c1 = CustomIGrid1.AddDefaultColumn("Signal", cf.Caption, cf.Width, cf.NeedNumbersFont, false, false);
            c1.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            c1.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            c1.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            cf = AvailableColumnsService.Instance.GetColumnInfo("Chart");
            var c2 = CustomIGrid1.AddDefaultColumn("Chart", cf.Caption, cf.Width, cf.NeedNumbersFont, false, false);
            // Sorting is turned off on Chart because its cells hold only a button, not a value
            // worth ordering.
            c2.SortType = iGSortType.None;
            c2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            // Grid Theme Settings
            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            // Selection
            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Auto-fill layout: Actions, Time and Chart get fixed widths totalling 200; the rest is
        /// split so Symbol gets a tenth, Name two tenths and Signal the remainder, each with a
        /// minimum.
        /// </summary>
        private void DoResize()
        {
            if (_Properties == null)
            {
                return;
            }

            if (!_Properties.ColumnsAutoFill)
            {
                return;
            }

            if (CustomIGrid1.Cols.Count < 1)
            {
                return;
            }

            // Uses the screen's width minus the vertical scrollbar when it is shown, then reserves
            // 200 for the three fixed columns.
            int ActualWidth = this.Width;
            if (CustomIGrid1.VScrollBar.Visible)
            {
                ActualWidth -= CustomIGrid1.VScrollBar.Width;
            }

            ActualWidth -= 200;
            // For example, a width of 950 with no scrollbar gives 750 after the reservation and a
            // tenth of 75; the calculation continues below.
            int b = (int)Math.Floor((decimal)ActualWidth / 10);
            int ColsAdded = 0;
            int TmpWidth = 0;

            CustomIGrid1.Cols["Actions"].Width = 30;
            CustomIGrid1.Cols["Time"].Width = 70;
            CustomIGrid1.Cols["Chart"].Width = 100;
            TmpWidth = ColsAdded;
            // Continuing that example, Symbol gets 75 and Name 150 (minimums 50 and 100), and
            // ColsAdded reaches 225.
            CustomIGrid1.Cols["Symbol"].Width = Math.Max(50, b);
            ColsAdded = TmpWidth + Math.Max(50, b);
            TmpWidth = ColsAdded;
            CustomIGrid1.Cols["Name"].Width = Math.Max(100, 2 * b);
            ColsAdded = TmpWidth + Math.Max(100, 2 * b);
            // Signal takes what is left, at least 200: in the example 750 - 225 = 525; at width
            // 600 it would be 400 - 150 = 250.
            CustomIGrid1.Cols["Signal"].Width = Math.Max(200, ActualWidth - ColsAdded);
        }

        /// <summary>
        /// Copies only the visible signals, column colours and whole-line flag into the live
        /// settings, then resets the filter and repaints; the watchlist and interval are not
        /// touched.
        /// </summary>
        public void LoadDefault(clsMarketScopeTechnicalSignalsProperties properties)
        {
            _Properties.VisibleSignals = properties.VisibleSignals;
            _Properties.ColumnsSettings = properties.ColumnsSettings;
            _Properties.ColorWholeLine = properties.ColorWholeLine;

            this.FScreenFilter.Reset();
            this.Invalidate();
        }



        /// <summary>
        /// Opens a floating chart for the row's company showing the row's signal column at the
        /// screen's current interval, with this screen as parent.
        /// </summary>
        private void OpenChart(iGCell curCell)
        {
            // For the Signal and Chart cells that reach here, AuxValue holds the record's signal,
            // not a company symbol; it becomes the chart's indicator column.
            string symbol = ConversionUtils.ToString(curCell.AuxValue);
            string interval = _Properties.Interval;

            // The company comes from the same row's Symbol cell, whose AuxValue is the full
            // symbol; a missing cell or empty symbol opens nothing.
            var actionsCell = CustomIGrid1.Cells[curCell.RowKey, "Symbol"];
            if (actionsCell == null)
                return;

            var companySymbol = ConversionUtils.ToString(actionsCell.AuxValue);
            if (string.IsNullOrEmpty(companySymbol))
                return;

            TickerChartLive.Views.Screens.Chart.ChartScreenParamsWithIndicators Params = new TickerChartLive.Views.Screens.Chart.ChartScreenParamsWithIndicators(companySymbol);
            Params.DockState = DockState.Float;

            Params.Source = TickerChartLive.Views.Screens.Chart.IndicatorsSource.SpecificColumn;
            Params.Columns = new List<string>() { symbol };
            Params.Interval = interval;

            Params.ParentForm = this;

            // Open Screen
            DockableScreensService.Instance.OpenDockableWindow(Params);
        }


        /// <summary>
        /// Central refresh: filters the watchlist to authorized companies, clears the grid, stores
        /// the watchlist and optional interval, updates toolbar text and title, optionally resets
        /// filters, republishes the subscription and queues a historical data request.
        /// </summary>
        private void UpdateSubscribedWatchList(string watchlistID, bool NeedReset_Selected_Symbols_Signals, string newInterval = null)
        {
            // A null or empty ID leaves everything unchanged, including grid rows and the current
            // subscription.
            if (string.IsNullOrEmpty(watchlistID))
            {
                return;
            }

            var companies = new List<CompanyRowInfo>();
            // Only companies whose market is authorized for technical signals are kept, so
            // unauthorized markets are never requested or subscribed.
            WatchlistsService.Instance.GetWatchlist(watchlistID).ForEach(company =>
            {
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketScope_TechnicalSignals, company.Market.Abrv))
                {
                    companies.Add(company);
                }
            });

            // Rows are cleared before the new data arrives; the loading label set below stays
            // visible until FillTechnicalSignalsHistoricalData hides it.
            CustomIGrid1.Rows.Clear();
            subscribedCompaniesSymbols.Clear();
            subscribedCompaniesMarkets.Clear();

            _Properties.WatchlistID = watchlistID;
            if (!string.IsNullOrEmpty(newInterval))
            {
                _Properties.Interval = newInterval;
            }

            // The interval text is read after the optional interval update above, so the toolbar
            // shows the new interval.
            FlatAutoHideToolbarItem1_Interval.ItemText = GetTechnicalReportIntervalText();
            WatchlistsFlatAutoHideToolbarItemControl.UpdateWatchlistText(watchlistID);
            WatchlistsFlatAutoHideToolbarItemControl.Tag = watchlistID;
            UpdateWindowTitle();

            // Callers pass true when the watchlist itself changes and false for refreshes and
            // interval changes, which keep the current filters.
            if (NeedReset_Selected_Symbols_Signals)
            {
                FScreenFilter.Reset();
            }

            subscribedCompaniesSymbols = WatchlistsCompaniesExtensions.ToSymbols(companies);
            subscribedCompaniesMarkets = WatchlistsCompaniesExtensions.ToMarketAbbreviations(companies);

            // Tells the alerts service that the markets and interval have changed; it reads them
            // back through NumericalAlertsMarkets and NumericalAlertsInterval.
            NumericalAlertsTopicService.Instance.SubscribedTopicsUpdated(this);

            // The key is fixed per window, so every refresh queues under the same name.
            var guid = WindowGUID + "-DataRequest";
            historicalDataRequest = new clsRequestInfo(guid);
            historicalDataRequest.MethodName = LoadHistoricalData;
            // The interval is captured at queue time, so LoadHistoricalData can drop the request
            // if the interval has changed before it runs.
            historicalDataRequest.Parameters = new object[] { this, _Properties.Interval };

            AsyncWorker.GetInstance.AddRequest(guid, historicalDataRequest);
            CustomLabel1.Visible = true;
            this.NoteBarControl.Visible = false;
        }

        /// <summary>
        /// Checks against the symbol list built by the last UpdateSubscribedWatchList call.
        /// </summary>
        public bool IsSubscribedCompany(string symbol)
        {
            return subscribedCompaniesSymbols.Contains(symbol);
        }



        /// <summary>
        /// Maps the stored interval name to its toolbar label; any unrecognised or empty interval
        /// falls through to the same label as one day.
        /// </summary>
        private string GetTechnicalReportIntervalText()
        {
            var intervals = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance;
            string interval = _Properties.Interval;

            if (interval == intervals.OneDay.Name)
                return TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 14);

            if (interval == intervals.OneWeek.Name)
                return TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 36);

            if (interval == intervals.OneMonth.Name)
                return TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 37);

            if (interval == intervals.SixtyMinutes.Name)
                return TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 13);

            if (interval == intervals.ThirtyMinutes.Name)
                return TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 12);

            if (interval == intervals.FifteenMinutes.Name)
                return TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 11);

            return TcTextTranslation.ArabizingFormText("btn_MarketScope_TechnicalSignals_Intervals_15Minutes_Text", 14);
        }

        /// <summary>
        /// Rebuilds the visible-row map walking from the last row up, so the bottom visible row
        /// gets 0 and rows inserted at the top do not shift the stripe parity of existing rows.
        /// </summary>
        public void CustomIGrid1_RowVisibilityChanged()
        {
            this.dctRemapedRowIndexes.Clear();
            var si = -1;
            for (int i = CustomIGrid1.Rows.Count - 1; i > -1; i += -1)
            {
                if (CustomIGrid1.Rows[i].Visible)
                {
                    si += 1;
                    this.dctRemapedRowIndexes.Add(CustomIGrid1.Rows[i].Key, si);
                }
            }
        }

        /// <summary>
        /// Re-evaluates every row against the current filter: shows the loading label, lets the
        /// filter update the note bar, and suspends grid updates until the callback ends them.
        /// </summary>
        public void CheckGridRows_IsPassedConditions()
        {
            // Display Load Legend
            CustomLabel1.Visible = true;

            // Check if note filter should be visible
            FScreenFilter.CheckVisibilityOfNoteFilter();

            // Disable Grid Update Feature
            CustomIGrid1.BeginUpdate();

            // The grid stays in update mode across the background work;
            // UpdateSignalsPassedConditionValueCallBack ends it in its finally block.
            UpdateSignalsPassedConditionValue(UpdateSignalsPassedConditionValueCallBack);
        }


        // Updating Signals on new thread
        private void UpdateSignalsPassedConditionValue(DelegateUpdateSignalsPassedConditionValueCallBack callBack)
        {
            // Delegate BeginInvoke runs the evaluation on a thread-pool thread, so the UI stays
            // responsive while records are checked.
            DelegateUpdateSignalsPassedConditionValue ObjSetConsecutiveConditionsValue = UpdateSignalsPassedConditionValueOnNewThread;
            ObjSetConsecutiveConditionsValue.BeginInvoke(callBack, null, null);
        }

        public delegate void DelegateUpdateSignalsPassedConditionValue(DelegateUpdateSignalsPassedConditionValueCallBack callback);
        public delegate void DelegateUpdateSignalsPassedConditionValueCallBack();

        /// <summary>
        /// Runs off the UI thread; the row records are collected on the UI thread first, then
        /// checked here. The result is marshalled back through the main form.
        /// </summary>
        private void UpdateSignalsPassedConditionValueOnNewThread(DelegateUpdateSignalsPassedConditionValueCallBack callBack)
        {
            var records = new List<TechnicalSignalRecordInfo>();
            // Invoke blocks until the UI thread has copied the row records, so the grid is never
            // enumerated from the worker thread.
            TcAppSharedMethods.MainForm.Invoke((MethodInvoker)delegate
            {
                foreach (iGRow itm in CustomIGrid1.Rows)
                {
                    var rowRecord = itm.Tag as TechnicalSignalRecordInfo;
                    if (rowRecord != null)
                        records.Add(rowRecord);
                }
            });

            // Each record's pass/fail result is computed here, off the UI thread; grid rows are
            // not touched until the callback.
            foreach (var record in records)
            {
                FScreenFilter.UpdateSignalPassedConditionValue(record);
            }


            // The callback is posted to the UI thread, where it applies the results to the rows.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack);
        }

        /// <summary>
        /// Applies each record's IsPassedCondition to its row's visibility, rebuilds the stripe map
        /// and hides the loading label, then ends the grid update begun in
        /// CheckGridRows_IsPassedConditions.
        /// </summary>
        private void UpdateSignalsPassedConditionValueCallBack()
        {
            try
            {
                // Remove Rows that Do Not Passed Conditions
                foreach (iGRow irow in CustomIGrid1.Rows)
                {
                    var record = irow.Tag as TechnicalSignalRecordInfo;
                    if (record != null)
                    {
                        irow.Visible = record.IsPassedCondition;
                        irow.Tag = record;
                    }
                }

                // With no rows, the map is not rebuilt and the loading label stays shown.
                if (CustomIGrid1.Rows.Count > 0)
                {
                    CustomIGrid1_RowVisibilityChanged();
                    CustomLabel1.Visible = false;
                }

            }
            finally
            {
                CustomIGrid1.EndUpdate();
            }
        }


        /// <summary>
        /// Writes one record into a row: rowIndex -1 inserts a new top row for live updates, while
        /// other values fill a row that already exists from the bulk load.
        /// </summary>
        private void AddRecordToGrid(int rowIndex, TechnicalSignalRecordInfo record)
        {
            var destIndex = rowIndex;

            if (rowIndex == -1)
            {
                CustomIGrid1.Rows.Insert(0);
                destIndex = 0;
            }

            // Each filled row gets the next counter value as its key; GridButtons and the stripe
            // map both rely on these keys.
            iRowIndex++;
            string Keycode = ConversionUtils.ToString(iRowIndex);
            // Assign Internal Code to the row
            CustomIGrid1.Rows[destIndex].Key = Keycode;


            // The Symbol cell shows the symbol without its market abbreviation, while AuxValue
            // keeps the full symbol that OpenChart, the context menu and the selection methods
            // read.
            CustomIGrid1.SetCellValueCore(destIndex, CustomIGrid1.Cols["Symbol"].Index + 1, CustomGridSharedMethods.CreateCellWithIconInfo(record.Company, record.Company.SymbolWithoutAbrv, GridIconType.PassedTechSignalCondition));
            CustomIGrid1.SetCellAuxValueInternal(destIndex, CustomIGrid1.Cols["Symbol"].Index + 1, record.Company.Symbol);

            CustomIGrid1.SetCellValueCore(destIndex, CustomIGrid1.Cols["Name"].Index + 1, CustomGridSharedMethods.CreateCellWithIconInfo(record.Company, record.Company.Name, GridIconType.PassedTechSignalCondition));

            CustomIGrid1.SetCellValueCore(destIndex, CustomIGrid1.Cols["Time"].Index + 1, ConversionUtils.ToString(ConversionUtils.ParseOADate(record.DTime), "dd/MM/yyyy HH:mm"));
            CustomIGrid1.SetCellValueCore(destIndex, CustomIGrid1.Cols["Signal"].Index + 1, AvailableSignals.Instance.GetSignalDisplayText(record.Signal, record.AchievedValue));


            // Signal and Chart cells both carry the signal and achieved value in their aux values,
            // for colour lookup, the context menu signal filter and OpenChart.
            CustomIGrid1.SetCellAuxValueInternal(destIndex, CustomIGrid1.Cols["Signal"].Index + 1, record.Signal);
            CustomIGrid1.SetCellAuxValue2Internal(destIndex, CustomIGrid1.Cols["Signal"].Index + 1, record.AchievedValue);

            CustomIGrid1.SetCellAuxValueInternal(destIndex, CustomIGrid1.Cols["Chart"].Index + 1, record.Signal);
            CustomIGrid1.SetCellAuxValue2Internal(destIndex, CustomIGrid1.Cols["Chart"].Index + 1, record.AchievedValue);

            // Visibility reflects the filter result computed for this record before it is added.
            CustomIGrid1.Rows[destIndex].Visible = record.IsPassedCondition;
            CustomIGrid1.Rows[destIndex].Tag = record;

            // When the view is scrolled down and a visible row is inserted at the top, the scroll
            // position grows by that row's height so the rows on screen stay put; for example, 250
            // with a 20-pixel row becomes 270.
            if (CustomIGrid1.VScrollBar.Value > 0)
            {
                if (destIndex == 0 && CustomIGrid1.Rows[destIndex].Visible)
                {
                    CustomIGrid1.VScrollBar.Value += CustomIGrid1.Rows[destIndex].Height;
                }
            }
        }

        /// <summary>
        /// Runs from the async worker with the screen and the interval captured when the request
        /// was queued.
        /// </summary>
        private void LoadHistoricalData(object[] parameters)
        {
            // A request whose interval no longer matches the screen is dropped, so a late response
            // for an earlier interval cannot fill the grid.
            if (ConversionUtils.ToString(parameters[1]) != _Properties.Interval)
            {
                return;
            }

            // Passes a copy of the market list so later changes to subscribedCompaniesMarkets do
            // not alter the request; the filter goes along with it.
            TechnicalSignalsRequestInfo requestInfo = new TechnicalSignalsRequestInfo(new List<string>(this.subscribedCompaniesMarkets), _Properties.Interval, this.FScreenFilter);

            TechnicalSignalsService.Instance.GetTechnicalSignalsHistoricalData(requestInfo, FillTechnicalSignalsHistoricalData);
        }

        /// <summary>
        /// Bulk fill for the historical response: sizes the grid to the record count, fills rows in
        /// order, rebuilds the stripe map, updates the note bar and hides the loading label.
        /// </summary>
        private void FillTechnicalSignalsHistoricalData(List<TechnicalSignalRecordInfo> techicalSignalsRecords)
        {
            try
            {
                // A response arriving after the screen is closed, or before its handle exists, is
                // ignored.
                if (base.IsDisposed || !base.IsHandleCreated)
                    return;

                CustomIGrid1.BeginUpdate();

                int rowIndex = 0;
                // Presizing the row collection lets AddRecordToGrid fill rows by index; an empty
                // list leaves the grid with no rows.
                CustomIGrid1.Rows.Count = techicalSignalsRecords.Count;


                foreach (var techicalSignalsRecord in techicalSignalsRecords)
                {
                    AddRecordToGrid(rowIndex, techicalSignalsRecord);
                    rowIndex++;
                }

                // Remap Row Index
                CustomIGrid1_RowVisibilityChanged();

                // Check if note filter should be visible
                FScreenFilter.CheckVisibilityOfNoteFilter();

                // Hide Loading Legend
                CustomLabel1.Visible = false;
            }
            catch (Exception ex)
            {
                // A failure while filling is logged and the grid update is still ended in finally.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                CustomIGrid1.EndUpdate();
            }
        }

        /// <summary>
        /// Returns a new set built from the subscribed markets, so the alerts service cannot change
        /// this screen's list.
        /// </summary>
        public HashSet<string> NumericalAlertsMarkets()
        {
            var hashset = new HashSet<string>(subscribedCompaniesMarkets);
            return hashset;
        }

        public string NumericalAlertsInterval()
        {
            return this._Properties.Interval;
        }

        /// <summary>
        /// Live alert entry point: ignores updates after disposal or for another interval,
        /// evaluates the filter for the new record, inserts it at the top and rebuilds the stripe
        /// map.
        /// </summary>
        public void PushNumericalAlertsUpdates(NumericalAlertsStreamerMessageInfo update)
        {
            // Avoid Adding Messages If window is deleted
            if (base.IsDisposed || !base.IsHandleCreated)
                return;

            if (update.Interval != _Properties.Interval)
                return;

            var record = new TechnicalSignalRecordInfo(update);

            // Render New Signal 
            FScreenFilter.UpdateSignalPassedConditionValue(record);
            // -1 makes AddRecordToGrid insert a new top row instead of filling an existing one.
            AddRecordToGrid(-1, record);
            CustomIGrid1_RowVisibilityChanged();
        }


        /// <summary>
        /// Builds the grid's context menu: shared symbol items first, then company filters, signal
        /// filters, show-all-data, export, column auto-fill and properties, with separators between
        /// groups.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            // The menu is attached to the grid, so right-clicking anywhere on it raises
            // ContextMenuSymbol_Opening.
            this.ContextMenuSymbol = new ContextMenuSymbolControl(175, this);

            // Add opening event 
            this.ContextMenuSymbol.Opening += ContextMenuSymbol_Opening;
            CustomIGrid1.ContextMenuStrip = this.ContextMenuSymbol;

            // Add Menu Items

            ContextMenuSymbol.AddItem_CompanyNameItem();
            ContextMenuSymbol.AddItem_OpenInScreenItem();
            ContextMenuSymbol.AddItem_BrokerBuyAndSellItem();
            ContextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);

            ContextMenuSymbol_ShowThisCompany = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CBFP1_ChkBox_MarketScope_AnnouncementS_filter_onlyShowCompaniesHavingAnnouncements_Text", 33)
                , ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image, null, ContextMenuSymbol_ShowThisCompany_Click);

            ContextMenuSymbol_HideThisCompany = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CBFP1_ChkBox_MarketScope_AnnouncementS_filter_onlyShowCompaniesHavingAnnouncements_Text", 34)
                , ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsDelete_Image, null, ContextMenuSymbol_HideThisCompany_Click);

            ContextMenuSymbol_ShowAllCompanies = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CBFP1_ChkBox_MarketScope_AnnouncementS_filter_onlyShowCompaniesHavingAnnouncements_Text", 41)
                , null, null, ContextMenuSymbol_ShowAllCompanies_Click);

            this.ContextMenuSymbol_ShowAllCompanies_Separator = this.ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_ShowThisSignal = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CellBtn_MarketScope_TechnicalSignals_Chart_Text", 1)
                , ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image, null, ContextMenuSymbol_ShowThisSignal_Click);

            ContextMenuSymbol_HideThisSignal = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CellBtn_MarketScope_TechnicalSignals_Chart_Text", 2)
                , ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsDelete_Image, null, ContextMenuSymbol_HideThisSignal_Click);

            ContextMenuSymbol_ShowAllPositiveSignals = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CellBtn_MarketScope_TechnicalSignals_Chart_Text", 160)
                , ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsGreen_Image, null, ContextMenuSymbol_ShowAllPositiveSignals_Click);

            ContextMenuSymbol_ShowAllNegativeSignals = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CellBtn_MarketScope_TechnicalSignals_Chart_Text", 161)
               , ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsRed_Image, null, ContextMenuSymbol_ShowAllNegativeSignals_Click);

            ContextMenuSymbol_ShowAllSignals = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CellBtn_MarketScope_TechnicalSignals_Chart_Text", 3)
                , null, null, ContextMenuSymbol_ShowAllSignals_Click);

            this.ContextMenuSymbol_ShowAllSignals_Separator = this.ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_ShowAllData = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("CBFP1_ChkBox_MarketScope_AnnouncementS_filter_onlyShowCompaniesHavingAnnouncements_Text", 37)
                , null, null, ContextMenuSymbol_ShowAllData_Click);

            this.ContextMenuSymbol_ShowAllData_Separator = this.ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol.AddItem_ExportTo(false, true);

            ContextMenuSymbol_ColumnsAutoFill = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("RCPM_MarketScope_Symbol", 67)
                , ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, ContextMenuSymbol_ColumnsAutoFill_Click);

            this.ContextMenuSymbol_ColumnsAutoFill_Properties_Separator = this.ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_Properties = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("RCPM_MarketScope_Symbol", 12)
                , ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, ContextMenuSymbol_Properties_Click);
        }

        /// <summary>
        /// Decides which menu items show, in three passes where a later assignment overrides an
        /// earlier one for the same item: whether any row is visible, whether the mouse is over the
        /// Actions column, and whether the grid is in multi-selection mode.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            bool b = false;
            // Any single visible row is enough to enable the filter and export items.
            for (int i = 0; i < CustomIGrid1.Rows.Count; i++)
            {
                if (CustomIGrid1.Rows[i].Visible)
                {
                    b = true;
                    break;
                }
            }

            ContextMenuSymbol_ShowThisCompany.Visible = b;
            ContextMenuSymbol_HideThisCompany.Visible = b;
            ContextMenuSymbol_ShowAllCompanies.Visible = b;
            ContextMenuSymbol_ShowThisSignal.Visible = b;
            ContextMenuSymbol_HideThisSignal.Visible = b;
            ContextMenuSymbol_ShowAllSignals.Visible = b;

            ContextMenuSymbol_ShowAllPositiveSignals.Visible = b;
            ContextMenuSymbol_ShowAllNegativeSignals.Visible = b;
            ContextMenuSymbol_ShowAllSignals.Visible = b;
            // With no visible rows, Show All Data stays available so that filters hiding
            // everything can still be cleared.
            ContextMenuSymbol_ShowAllData.Visible = true;

            ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = b;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = b;

            ContextMenuSymbol_ShowAllCompanies_Separator.Visible = b;
            ContextMenuSymbol_ShowAllSignals_Separator.Visible = b;
            ContextMenuSymbol_ShowAllData_Separator.Visible = b;

            // With nothing visible, no row context is captured and the later passes are skipped.
            if (!b)
                return;


            // Captures the current row's signal and full symbol for the filter handlers to use
            // after the menu closes.
            ContextSignal_ = ConversionUtils.ToString(CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Cells["Signal"].AuxValue);
            ContextCompanySymbol_ = ConversionUtils.ToString(CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Cells["Symbol"].AuxValue);

            // The column is found from the last mouse X recorded by MouseMove; if none lies there,
            // the column and selection passes are skipped.
            iGCol col = CustomIGrid1.Cols.FromX(mousePos.X);
            if (col == null)
                return;

            // Over the Actions column, export, auto-fill, properties and their separators are
            // hidden.
            bool b2 = col.Key == "Actions";
            ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = b && !b2;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = b && !b2;

            ContextMenuSymbol_Properties.Visible = !b2;
            ContextMenuSymbol_ColumnsAutoFill.Visible = !b2;
            ContextMenuSymbol_ColumnsAutoFill_Properties_Separator.Visible = !b2;
            ContextMenuSymbol_ShowAllData_Separator.Visible = !b2;


            // In multi-selection mode, items that act on one row or one signal are hidden, and so
            // are Show All Data and Properties.
            bool multiSelection = GetGrid().IsGridInMultiSelectionMode();

            ContextMenuSymbol.ContextMenuSymbol_CompanyNameItem.Visible = !multiSelection;
            ContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = !multiSelection;
            ContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = !multiSelection;


            ContextMenuSymbol_ShowThisCompany.Visible = !multiSelection;
            ContextMenuSymbol_HideThisCompany.Visible = !multiSelection;
            ContextMenuSymbol_ShowAllCompanies.Visible = !multiSelection;
            ContextMenuSymbol_ShowAllCompanies_Separator.Visible = !multiSelection;

            ContextMenuSymbol_ShowThisSignal.Visible = !multiSelection;
            ContextMenuSymbol_HideThisSignal.Visible = !multiSelection;
            ContextMenuSymbol_ShowAllSignals.Visible = !multiSelection;
            ContextMenuSymbol_ShowAllPositiveSignals.Visible = !multiSelection;
            ContextMenuSymbol_ShowAllNegativeSignals.Visible = !multiSelection;
            ContextMenuSymbol_ShowAllSignals_Separator.Visible = !multiSelection;

            ContextMenuSymbol_ShowAllData.Visible = !multiSelection;
            ContextMenuSymbol_ShowAllData_Separator.Visible = !multiSelection;

            ContextMenuSymbol_ColumnsAutoFill_Properties_Separator.Visible = !multiSelection;
            ContextMenuSymbol_Properties.Visible = !multiSelection;

            // Refreshes the add-to-watchlist submenu each time the menu opens.
            this.ContextMenuSymbol.LoadAvailableWatchlists();
        }

        /// <summary>
        /// Every filter handler logs the action first, then exits on an empty captured symbol or
        /// signal before delegating to the filter.
        /// </summary>
        private void ContextMenuSymbol_ShowThisCompany_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_ShowThisCompany, "", "");

            if (string.IsNullOrEmpty(ContextCompanySymbol_))
                return;

            FScreenFilter.ShowThisCompany(ContextCompanySymbol_);
        }

        private void ContextMenuSymbol_HideThisCompany_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_HideThisCompany, "", "");

            if (string.IsNullOrEmpty(ContextCompanySymbol_))
                return;

            FScreenFilter.HideThisCompany(ContextCompanySymbol_);
        }

        private void ContextMenuSymbol_ShowAllCompanies_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_ShowAllCompany, "", "");

            FScreenFilter.ShowAllCompanies();
        }

        private void ContextMenuSymbol_ShowThisSignal_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_ShowThisSignal, "", "");

            if (string.IsNullOrEmpty(ContextSignal_))
                return;

            FScreenFilter.ShowThisSignal(ContextSignal_);
        }

        private void ContextMenuSymbol_HideThisSignal_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_HideThisSignal, "", "");

            if (string.IsNullOrEmpty(ContextSignal_))
                return;

            FScreenFilter.HideThisSignal(ContextSignal_);
        }

        private void ContextMenuSymbol_ShowAllPositiveSignals_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_ShowAllPositiveSignals, "", "");

            FScreenFilter.ShowAllPositiveSignals();
        }

        private void ContextMenuSymbol_ShowAllNegativeSignals_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_ShowAllNegativeSignals, "", "");

            FScreenFilter.ShowAllNegativeSignals();
        }

        private void ContextMenuSymbol_ShowAllSignals_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_ShowAllSignals, "", "");

            FScreenFilter.ShowAllSignals();
        }

        /// <summary>
        /// Clears both company and signal filters in one call; NoteFilter_PerformAction reaches
        /// this too, with null arguments.
        /// </summary>
        private void ContextMenuSymbol_ShowAllData_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TechnicalSignalsScreen_Filter_ShowAllData, "", "");

            FScreenFilter.ShowAllCompaniesAndSignals();
        }

        /// <summary>
        /// Turns auto-fill back on and applies it at once instead of waiting for the next resize.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            _Properties.ColumnsAutoFill = true;
            DoResize();
        }

        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            // The dialog edits a clone, so cancelling leaves the live settings unchanged.
            var dialog = new TechnicalSignalsPropertiesDialog((clsMarketScopeTechnicalSignalsProperties)clsPropertiesReadWrite.CloneProperties(_Properties));
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                var newProperties = dialog.Properties;

                // Only the fields LoadDefault copies are taken from the dialog's result, followed
                // by a resize in case column settings changed.
                LoadDefault(newProperties);
                DoResize();
            }
        }


        public void UpdateAutoLinkScreen(string symbol)
        {

        }


        // IScreen interface implementation
        void IScreen.PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        /// <summary>
        /// Both print paths set grid printing style before handing the grid to the print manager.
        /// </summary>
        public override void PrintPreviewWindow()
        {
            this.iGPrintManager1.PrintingStyle = iGPrintingStyle.Grid;
            this.iGPrintManager1.PrintPreview(CustomIGrid1);
        }

        void IScreen.PrintScreen()
        {
            this.PrintWindow();
        }

        public override void PrintWindow()
        {
            this.iGPrintManager1.PrintingStyle = iGPrintingStyle.Grid;
            this.iGPrintManager1.Print(CustomIGrid1);
        }

        /// <summary>
        /// When a subscribed market opens, existing rows are cleared and the filter reset; no new
        /// historical request is queued here.
        /// </summary>
        void IScreen.OnMarketOpenReset(string marketAbrv)
        {
            if (subscribedCompaniesMarkets.Contains(marketAbrv))
            {
                CustomIGrid1.Rows.Clear();
                this.FScreenFilter.Reset();
            }
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// Falls back to the default watchlist if the saved one no longer exists, resets the grid
        /// container, then re-subscribes while keeping filters.
        /// </summary>
        public void Reset()
        {
            if (!WatchlistsFlatAutoHideToolbarItemControl.IsSelectedWatchlistAlreadyExist(_Properties.WatchlistID))
            {
                _Properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
            }

            CustomGridContainer.Reset();
            UpdateSubscribedWatchList(_Properties.WatchlistID, false);
        }

        /// <summary>
        /// Returns selected company symbol if company exist else null.
        ///  </summary>
        public string GetActiveSymbol()
        {
            // Returns null when the grid is empty or nothing is selected; otherwise the first
            // selected row's full symbol from its Symbol cell aux value.
            if (CustomIGrid1.Rows.Count < 1)
                return null;

            if (CustomIGrid1.SelectedRows.Count < 1)
                return null;

            return ConversionUtils.ToString(CustomIGrid1.SelectedRows[0].Cells["Symbol"].AuxValue);
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return base.AutoLink;
        }
        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return _Properties.WatchlistID;
        }

        // Grid Header context menu
        public CustomGrid GetGrid()
        {
            return CustomIGrid1;
        }

        /// <summary>
        /// Without multi-selection, the list holds the symbol under the last mouse position, which
        /// is null when the mouse was not over a cell.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            var list = new List<string>();

            if (CustomIGrid1 == null)
            {
                return list;
            }

            if (GetGrid().IsGridInMultiSelectionMode() == false)
            {
                list.Add(GetCompanySymbol());
                return list;
            }

            // Symbols are gathered from selected cells and then selected rows, skipping hidden
            // rows and empty symbols; the list is not de-duplicated.
            if (CustomIGrid1.SelectedCells != null)
            {
                foreach (iGCell item in CustomIGrid1.SelectedCells)
                {
                    if (item.Row.Visible == false)
                        continue;
                    var sym = ConversionUtils.ToString(item.Row.Cells["Symbol"].AuxValue);
                    if (string.IsNullOrEmpty(sym))
                        continue;
                    list.Add(sym);
                }
            }

            if (CustomIGrid1.SelectedRows != null)
            {
                foreach (iGRow item in CustomIGrid1.SelectedRows)
                {
                    if (item.Visible == false)
                        continue;
                    var sym = ConversionUtils.ToString(item.Cells["Symbol"].AuxValue);
                    if (string.IsNullOrEmpty(sym))
                        continue;
                    list.Add(sym);
                }
            }
            return list;
        }
        public void SelectWatchlist(string watchlistID)
        {
            UpdateSubscribedWatchList(watchlistID, false);
        }

        /// <summary>
        /// Looks up the cell under the last recorded mouse point and updates the captured signal
        /// and symbol as a side effect, so later filter menu actions use this row.
        /// </summary>
        public string GetCompanySymbol()
        {
            var curCell = CustomIGrid1.Cells.FromPoint(mousePos.X, mousePos.Y);
            if (curCell == null)
                return null;

            ContextSignal_ = ConversionUtils.ToString(CustomIGrid1.Rows[curCell.RowIndex].Cells["Signal"].AuxValue);
            ContextCompanySymbol_ = ConversionUtils.ToString(CustomIGrid1.Rows[curCell.RowIndex].Cells["Symbol"].AuxValue);
            return ContextCompanySymbol_;
        }

        /// <summary>
        /// Additions and updates only matter for the watchlist this screen shows, which is then
        /// re-subscribed with filters kept.
        /// </summary>
        public void WatchlistAdded(string watchlistID)
        {
            if (_Properties.WatchlistID == watchlistID)
                UpdateSubscribedWatchList(_Properties.WatchlistID, false);
        }

        /// <summary>
        /// If the shown watchlist is deleted, the screen switches to the default watchlist and
        /// resets filters.
        /// </summary>
        public void WatchlistDeleted(string watchlistID)
        {
            if (_Properties.WatchlistID != watchlistID)
                return;

            UpdateSubscribedWatchList(WatchlistsService.Instance.GetDefaultWatchlistID(), true);
        }

        public void WatchlistUpdated(string watchlistID)
        {
            if (_Properties.WatchlistID == watchlistID)
                UpdateSubscribedWatchList(_Properties.WatchlistID, false);
        }
        public void SetWatchlist(string watchlistID)
        {
            UpdateSubscribedWatchList(_Properties.WatchlistID, false);
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then the base dock content.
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
        /// Creates the component container, sets the basic form properties and hooks Disposed and
        /// FormClosing, whose handlers unregister subscriptions and save default properties.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.Text = "TechnicalSignalsScreen";
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(674, 463);
            this.Disposed += MDI_Child_MarketAlarm_Disposed;
            this.FormClosing += OnClosing;
        }
    }
}
