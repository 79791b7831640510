/*
 * Shows a dockable screen titled Pre-Opening that lists a watchlist's companies in a grid. The
 * grid can be filtered to all, gaining, losing or unchanged companies by % Change, and the market
 * general index's close and change are shown above it. The constructor builds the controls, reads
 * the saved default settings, registers with the watchlist and quote services and wires the grid
 * and menu events; the watchlist itself is loaded only in the Load handler. SetWatchList rebuilds
 * one hidden row per symbol and notifies the quote service, QuoteSymbols and QuoteRealTimeColumns
 * report what the screen subscribes to, and PushQuoteUpdates feeds HandleQuoteMessage, which
 * writes cells, re-filters the row and rescales the % Change bars. All settings live in one
 * properties object that GetProperties fills from the grid and that SetProperties, LoadDefault and
 * the properties dialog apply back; closing the screen saves it as the default for new screens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Market;
using Newtonsoft.Json;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.Index_Analysis;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dialogs.PreOpen;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive_Properties;
using FenvoVo;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Screens.MarketPreOpen
{
    public partial class MarketPreOpenScreen : TCDockContent, IWatchlistSubscriber, IScreen, IContextMenuInfo, IQuotesSubscriber
    {
        #region Constructor

        public MarketPreOpenScreen()
        {
            InitializeComponent();

            // InitDesign must run first: CustomIGrid resolves through
            // _mCustomGridContainerControl.MainGrid, and every later step that touches the grid or
            // the toolbars needs those controls to exist.
            InitDesign();

            // The saved default settings are read before the toolbars are built, because
            // InitAutoHideToolbar takes the filter item's initial Tag from
            // _mMarketPreOpenProperties.
            _mMarketPreOpenProperties = (clsMarketPreOpenProperties) clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMarketPreOpenProperties));
            CompaniesFilterType = (CompaniesFilterType) _mMarketPreOpenProperties.CompaniesFilterType;

            // Both registrations stay in place until the Disposed handler removes them.
            WatchlistsService.Instance.RegisterSubscriber(this);
            QuotesTopicService.Instance.RegisterSubscriber(this);

            InitAutoHideToolbar();
            InitNoteToolbar();

            Toolbar = _mAutoHideTollbar;

            // Columns must exist before UpdateVisibleColumns can hide them and show the saved ones
            // in order; LoadDefault repeats that step after a saved layout is applied.
            InitGrid();
            UpdateVisibleColumns();

            BuildContextMenuColumn();
            BuildContextMenuSymbol();

            // The sorter and layout helper are created before LoadDefault, which assigns
            // _mGridLayout.Layout when a saved layout string is present.
            _mIGridSorter = new iGridSorter(CustomIGrid);
            _mGridLayout = new GridLayoutInfo(CustomIGrid);

            LoadDefault(_mMarketPreOpenProperties);

            UpdateWindowTitle();

            // The watchlist rows are built in the Load handler rather than here.
            Load += MDI_Child_MarketPreOpen_Load;
            FormClosing += MDI_Child_MarketPreOpen_Closing;
            Disposed += MDI_Child_MarketPreOpen_Disposed;
        }

        /// <summary>
        /// Disposes the component container created in InitializeComponent, then lets the base
        /// class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the initial client size equal to DefaultSize and sets the translated default
        /// caption; GetWindowTitleInfo builds the fuller title later.
        /// </summary>
        private void InitializeComponent()
        {
            _components = new System.ComponentModel.Container();

            AutoScaleMode = AutoScaleMode.Font;

            ClientSize = new Size(1100, 650);
            Text = TcTextTranslation.ArabizingFormText("Pre-Opening", 0);
        }

        #endregion

        #region Properties

        public override ScreenType Type { get { return ScreenType.MarketPreOpen; } }
        public override Size DefaultSize { get { return new Size(1100, 650); } }

        /// <summary>
        /// Reports the watchlist stored in the settings, which SetWatchList rewrites each time it
        /// loads a list.
        /// </summary>
        public override string GetWatchlistID() { return _mMarketPreOpenProperties.WatchlistID; }

        #endregion

        /// <summary>
        /// Screen-specific features need both the pre-open and pre-close authorization and the
        /// count of open screens of this Type staying within the allowed maximum; failing either
        /// check gives false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.PreOpenAndPreClose))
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
        /// Identifies the screen for docking persistence by its full type name, a hyphen and its
        /// window GUID, so several pre-open screens can be told apart.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "-" + WindowGUID;
        }

        /// <summary>
        /// A non-empty custom title is used as is; otherwise the title is the translated
        /// Pre-Opening caption followed by the watchlist text and the filter text in brackets, e.g.
        /// a list shown as My List under Top Gainers gives "Pre-Opening (My List Top Gainers)" in
        /// English.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var titleInfo = new WindowTitleInfo();

            titleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                var title = TcTextTranslation.ArabizingFormText("Pre-Opening", 0);
                // When the watchlist button does not exist yet, only the bare caption is used.
                if (_mMarketWatchListButton != null) title = string.Format("{0} ({1} {2})", title, _mMarketWatchListButton.ItemText, CompaniesFilterTypeText);
                titleInfo.Title = new WindowTitleTextItem(title);
            }

            return titleInfo;
        }

        /// <summary>
        /// Maps the filter to its translated text; AllCompanies and any value not listed fall to
        /// the default branch.
        /// </summary>
        private string CompaniesFilterTypeText
        {
            get
            {
                switch (CompaniesFilterType)
                {
                    case CompaniesFilterType.GainerCompanies:
                        return TcTextTranslation.ArabizingFormText("Top Gainers", 4);
                    case CompaniesFilterType.LoserCompanies:
                        return TcTextTranslation.ArabizingFormText("Top Losers", 5);
                    case CompaniesFilterType.UnChangedCompanies:
                        return TcTextTranslation.ArabizingFormText("Unchanged", 6);
                    default:
                        return TcTextTranslation.ArabizingFormText("All Companies", 3);
                }
            }
        }

        /// <summary>
        /// Picks the theme icon for the filter, the same image FillCompaniesFilter gives the
        /// matching menu entry; AllCompanies and any other value use the market icon.
        /// </summary>
        private Image CompaniesFilterTypeIcon
        {
            get
            {
                switch (CompaniesFilterType)
                {
                    case CompaniesFilterType.GainerCompanies:
                        return CurrentTheme.Market_PreOpen_Gainers;
                    case CompaniesFilterType.LoserCompanies:
                        return CurrentTheme.Market_PreOpen_Losers;
                    case CompaniesFilterType.UnChangedCompanies:
                        return CurrentTheme.Market_PreOpen_Fixed;
                    default:
                        return CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                }
            }
        }

        #region 
        private System.ComponentModel.IContainer _components = null;

        /// <summary>
        /// The active row filter: IsPassCondition reads it for every row, and GetProperties stores
        /// it in the settings as an int.
        /// </summary>
        private CompaniesFilterType CompaniesFilterType { get; set; }
        /// <summary>
        /// The screen's single settings object: SetProperties replaces it, GetProperties fills and
        /// returns it, and LoadDefault overwrites part of it.
        /// </summary>
        private clsMarketPreOpenProperties _mMarketPreOpenProperties;

        /// <summary>
        /// HandleQuoteMessage passes it each changed cell together with the cell's old text.
        /// </summary>
        private RealtimeSorter _mIGridSorter;
        /// <summary>
        /// Holds the grid layout string that GetProperties saves and LoadDefault restores.
        /// </summary>
        private GridLayoutInfo _mGridLayout;

        private CustomAutoHideToolbar _mAutoHideTollbar;
        private Panel _mToolbarColYellow;

        private CustomAutoHideToolbar _mNoteToolBar;
        /// <summary>
        /// Shows the general index close, change and % change above the grid; SetWatchList clears
        /// it and HandleQuoteMessage fills it.
        /// </summary>
        private MarketIndexCloseAndChangeControl _mIndexCloseAndChangeControl;
        /// <summary>
        /// Hosts the main grid that CustomIGrid returns and the columns summary.
        /// </summary>
        private CustomGridContainerControl _mCustomGridContainerControl;

        #region AutoHideToolbar

        private WatchlistsFlatAutoHideToolbarItemControl _mMarketWatchListButton;
        /// <summary>
        /// Drop-down whose Tag, text and icon show the current filter; FillCompaniesFilter adds its
        /// entries.
        /// </summary>
        private FlatAutoHideToolbarItem _mFilter;
        private CustomAutoCompleteTextBoxControl _mAutoCompleteTextBoxItem;
        /// <summary>
        /// _mNoteItem1 to _mNoteItem3 are the alert icon, the note text and the help button of the
        /// note toolbar.
        /// </summary>
        private FlatAutoHideToolbarItem _mNoteItem1;
        private FlatAutoHideToolbarItem _mNoteItem2;
        private FlatAutoHideToolbarItem _mNoteItem3;

        #endregion

        #region ToolbarData

        /// <summary>
        /// Abbreviations of the markets of the listed companies, without duplicates; QuoteSymbols
        /// turns each into that market's general index symbol.
        /// </summary>
        private List<string> _mSelectedMarketAbrv = new List<string>();
        /// <summary>
        /// Symbols shown in the grid in watchlist order; QuoteSymbols also appends the general
        /// index symbols to this list.
        /// </summary>
        private List<string> _mCompanySymbols = new List<string>();

        /// <summary>
        /// Largest absolute % Change over all rows, set by GetMaxValue; bar drawing divides by it
        /// and draws no bar while it is 0.
        /// </summary>
        private double _mMaxValue = 0;

        private Common.AsyncWorker.clsRequestInfo _mRequestBroker = null;

        #endregion

        /// <summary>
        /// Set by the header click handler when the primary sort column is clicked while
        /// descending, and consumed by the next BeforeContentsSorted.
        /// </summary>
        private bool _resetSorting;

        #region Grid ContextMenu

        /// <summary>
        /// Right-click menu for grid rows; for clicks on the header it hands over to the column
        /// menu.
        /// </summary>
        private ContextMenuSymbolControl _mContextMenuSymbol;

        private FlatContextMenuSubItem _mColumnsAutoSizeItem;
        private FlatContextMenuSubItem _mColumnsSummaryItem;
        private FlatContextMenuSubItem _mCompanyPropertiesItem;

        /// <summary>
        /// Column header menu; it is not attached to the grid and is shown from
        /// ContextMenuSymbol_Opening.
        /// </summary>
        private InternalFlatContextMenu _mContextMenuColumn;
        private FlatContextMenuSubItem _mContextMenuColumn_Header;
        private FlatContextMenuSubItem _mContextMenuColumn_ColumnsAutoSizeItem;
        private FlatContextMenuSubItem _mContextMenuColumn_EditColumnsItem;
        private FlatMenuStripSeparator _mContextMenuColumn_Separator;

        private FlatContextMenuSubItem _mContextMenuColumn_FreezeColumnItem;
        private FlatMenuStripSeparator _mContextMenuColumn_Separator1;
        private FlatContextMenuSubItem _mContextMenuColumn_RemoveColumnItem;

        #endregion

        #endregion

        #region PropertyObject

        /// <summary>
        /// Reading fills and returns the screen's own settings object through GetProperties;
        /// writing goes through SetProperties, and the cast throws for any value that is not a
        /// clsMarketPreOpenProperties.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsMarketPreOpenProperties)value); }
        }

        /// <summary>
        /// Copies the live state into _mMarketPreOpenProperties and returns that same object:
        /// identity, title, floating size, tab settings, filter, auto-link, grid layout, visible
        /// columns, summary visibility and summary settings.
        /// </summary>
        private clsMarketPreOpenProperties GetProperties()
        {
            _mMarketPreOpenProperties.WindowGUID = WindowGUID;
            _mMarketPreOpenProperties.Title = CustomTitle;
            // While floating, the size saved is that of the grandparent control Parent.Parent.
            if (IsFloat)
                _mMarketPreOpenProperties.ScreenSize = Parent.Parent.Size;

            GetTabProperties(_mMarketPreOpenProperties);
            _mMarketPreOpenProperties.CompaniesFilterType = (int)CompaniesFilterType;

            _mMarketPreOpenProperties.AutoLink = AutoLink;
            _mMarketPreOpenProperties.IGridLayout = _mGridLayout.Layout;

            _mMarketPreOpenProperties.VisibleColumns = new string[CustomIGrid.Cols.Count];
            for (int i = 0; i < CustomIGrid.Cols.Count; i++)
            {
                _mMarketPreOpenProperties.VisibleColumns[i] = CustomIGrid.Cols[i].Key;
            }

            // The value kept is the ordered list of visible keys from GetPropertiesVisibleColumns,
            // which replaces the full key list written by the loop above.
            _mMarketPreOpenProperties.VisibleColumns = GetPropertiesVisibleColumns(); ;

            // The summary flag comes from the row menu check mark, which
            // CustomGridContainer_ColumnsSummaryVisibilityChanged flips on each visibility change.
            _mMarketPreOpenProperties.ShowColumnsSummary = _mColumnsSummaryItem.Checked;
            _mColumnsSummaryItem.Checked = _mMarketPreOpenProperties.ShowColumnsSummary;
            _mMarketPreOpenProperties.ColumnsSummaryProperties = _mCustomGridContainerControl.ColumnsSummary.Properties;


            return _mMarketPreOpenProperties;
        }

        /// <summary>
        /// Applies a stored settings object, which itself becomes the screen's settings.
        /// </summary>
        private void SetProperties(clsMarketPreOpenProperties properties)
        {
            _mMarketPreOpenProperties = properties;

            CustomTitle = _mMarketPreOpenProperties.Title;
            if (IsFloat)
            {
                Parent.Parent.Size = _mMarketPreOpenProperties.ScreenSize;
            }
            SetTabProperties(_mMarketPreOpenProperties);

            // The stored watchlist ID goes through ValidateWatchlistID and is written back before
            // SetWatchList uses it, so the settings hold the validated ID.
            _mMarketPreOpenProperties.WatchlistID = WatchlistsService.Instance.ValidateWatchlistID(_mMarketPreOpenProperties.WatchlistID);

            // The filter is set before SetWatchList; the rows it adds start hidden and
            // IsPassCondition reads this value when they are next checked.
            CompaniesFilterType = (CompaniesFilterType)_mMarketPreOpenProperties.CompaniesFilterType;

            SetWatchList(_mMarketPreOpenProperties.WatchlistID);

            // Called with the object just assigned, so the field copies in LoadDefault change
            // nothing here; its effect is the layout, the columns, the summary settings and the
            // freeze count.
            LoadDefault(_mMarketPreOpenProperties);

            AutoLink = _mMarketPreOpenProperties.AutoLink;

            // ChangeColumnsSummaryVisibility toggles the summary, so it is called only when the
            // flag is true; the visibility-changed event then flips the menu check mark.
            if (_mMarketPreOpenProperties.ShowColumnsSummary)
            {
                _mCustomGridContainerControl.ChangeColumnsSummaryVisibility();
            }
        }

        /// <summary>
        /// Makes two passes: the first counts visible columns to size the array, and the second
        /// walks display positions with FromOrder so keys come out left to right as shown. E.g.
        /// columns displayed as C, A, B with B hidden give ["C", "A"].
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int countVisibleCols = 0;
            for (int i = 0; i < CustomIGrid.Cols.Count; i++)
            {
                if (CustomIGrid.Cols[i].Visible)
                    countVisibleCols += 1;
            }


            string[] visibeCols = new string[countVisibleCols];
            int index = 0;
            for (int orderIndex = 0; orderIndex < CustomIGrid.Cols.Count; orderIndex++)
            {
                iGCol col = CustomIGrid.Cols.FromOrder(orderIndex);
                if (col.Visible)
                {
                    visibeCols[index] = col.Key;
                    index++;
                }
            }
            return visibeCols;
        }

        #endregion

        /// <summary>
        /// Shortcut to the container's main grid; it can be used only after InitDesign has created
        /// the container.
        /// </summary>
        private CustomGrid CustomIGrid
        {
            get { return _mCustomGridContainerControl.MainGrid; }
        }

        /// <summary>
        /// Applies the column part of a settings object: copies its visible columns and summary
        /// fields into the screen's settings, restores a saved grid layout, then re-applies visible
        /// columns, summary settings and the frozen column count.
        /// </summary>
        private void LoadDefault(clsMarketPreOpenProperties properties)
        {
            // From the properties dialog, properties is the edited clone, so only these three
            // fields are carried into the screen's own settings; the freeze count is read from the
            // clone directly further down.
            _mMarketPreOpenProperties.VisibleColumns = properties.VisibleColumns;
            _mMarketPreOpenProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _mMarketPreOpenProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;

            // An empty layout string leaves the grid's current layout; the layout is restored
            // before UpdateVisibleColumns, so the saved column list has the last say on visibility
            // and order.
            if (!string.IsNullOrEmpty(_mMarketPreOpenProperties.IGridLayout))
            {
                _mGridLayout.Layout = _mMarketPreOpenProperties.IGridLayout;
            }

            UpdateVisibleColumns();

            _mCustomGridContainerControl.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;

            CustomIGrid.FrozenArea.ColCount = properties.FreezeColumnIndex;
        }

        #region AutoHidetoolbar

        /// <summary>
        /// Builds the main toolbar from left to right: watchlist picker, separator, filter
        /// drop-down, separator, company search box.
        /// </summary>
        private void InitAutoHideToolbar()
        {
            _mMarketWatchListButton = new WatchlistsFlatAutoHideToolbarItemControl(this);
            _mMarketWatchListButton.WatchlistSelected += WatchlistAutoHideToolBarItem_WatchlistSelected;
            _mAutoHideTollbar.Controls.Add(_mMarketWatchListButton);

            FlatAutoHideToolbarSeprator autoHideToolbarSeprator2 = new FlatAutoHideToolbarSeprator();
            _mAutoHideTollbar.Controls.Add(autoHideToolbarSeprator2);

            _mFilter = new FlatAutoHideToolbarItem();
            // The filter item starts from the saved filter type, which is why the settings are
            // read before this method runs.
            _mFilter.Tag = (CompaniesFilterType)_mMarketPreOpenProperties.CompaniesFilterType;
            _mFilter.ItemText = CompaniesFilterTypeText;
            _mFilter.ItemImage = CompaniesFilterTypeIcon;
            _mFilter.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            
            _mAutoHideTollbar.Controls.Add(_mFilter);

            // Must run after _mFilter is created, because each entry copies _mFilter.RightToLeft.
            this.FillCompaniesFilter();

            FlatAutoHideToolbarSeprator autoHideToolbarSeprator3 = new FlatAutoHideToolbarSeprator();
            _mAutoHideTollbar.Controls.Add(autoHideToolbarSeprator3);

            // Selecting a company here only jumps to a row already in the grid; see
            // AutoCompleteTextBoxItem_ItemSelected.
            _mAutoCompleteTextBoxItem = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.Indices);
            this._mAutoCompleteTextBoxItem.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this._mAutoCompleteTextBoxItem.Width = 290;
            this._mAutoCompleteTextBoxItem.DefaultText = TcTextTranslation.ArabizingFormText("Search for a Company by Name or Symbol...", 46);
            this._mAutoCompleteTextBoxItem.ItemSelected += AutoCompleteTextBoxItem_ItemSelected;
            _mAutoHideTollbar.Controls.Add(_mAutoCompleteTextBoxItem);

        }

        #endregion

        #region NoteToolbar

        /// <summary>
        /// Builds the note toolbar with three non-selectable items: an alert icon with empty text,
        /// the translated update note, and a help icon that starts the tutorial video and
        /// highlights on hover. In Arabic each item is laid out right-to-left.
        /// </summary>
        private void InitNoteToolbar()
        {
            _mNoteItem1 = new FlatAutoHideToolbarItem();
            _mNoteItem1.ItemText = "";

            _mNoteItem1.TextColor = CurrentTheme.Market_PreOpen_AlertColor;
            _mNoteItem1.ItemFont = CurrentTheme.NormalFont;
            _mNoteItem1.ItemImage = CurrentTheme.Market_PreOpen_alert;

            _mNoteItem1.Selectable = false;

            if (GlobalFlags.IsArabic)
                _mNoteItem1.RightToLeft = RightToLeft.Yes;

            _mNoteToolBar.Controls.Add(_mNoteItem1);

            _mNoteItem2 = new FlatAutoHideToolbarItem();
            _mNoteItem2.ItemText = TcTextTranslation.ArabizingFormText("updated every 15 mins", 1);

            _mNoteItem2.TextColor = CurrentTheme.Market_PreOpen_AlertColor;
            _mNoteItem2.ItemFont = CurrentTheme.NormalFont;
            _mNoteItem2.ContentPadding = new Padding(1, 0, 1, 0);

            _mNoteItem2.ItemImage = null;

            _mNoteItem2.Selectable = false;

            if (GlobalFlags.IsArabic)
                _mNoteItem2.RightToLeft = RightToLeft.Yes;

            _mNoteToolBar.Controls.Add(_mNoteItem2);

            _mNoteItem3 = new FlatAutoHideToolbarItem();
            _mNoteItem3.ItemFont = CurrentTheme.NormalFont;
            _mNoteItem3.ContentPadding = new Padding(1, 0, 1, 0);
            _mNoteItem3.NonResizableFont = true;
            _mNoteItem3.ItemImage = CurrentTheme.Help_Media_Icon;

            _mNoteItem3.Selectable = false;

            _mNoteItem3.Click += AutoHideToolBar_HelpButton_OnClick;
            _mNoteItem3.MouseEnter += AutoHideToolBar_HelpButton_OnMouseEnter;
            _mNoteItem3.MouseLeave += AutoHideToolBar_HelpButton_OnMouseLeave;

            if (GlobalFlags.IsArabic)
                _mNoteItem3.RightToLeft = RightToLeft.Yes;

            _mNoteToolBar.Controls.Add(_mNoteItem3);
        }

        #endregion

        /// <summary>
        /// Adds the four filter entries to the drop-down, with a separator after All Companies.
        /// Each entry's Tag holds its CompaniesFilterType, which the shared Click handler
        /// Filter_SelectedValueChanged casts back.
        /// </summary>
        private void FillCompaniesFilter()
        {

            var companiesListItem1 = new FlatToolbarSubItem();
            companiesListItem1.RightToLeft = _mFilter.RightToLeft;
            companiesListItem1.ItemText = TcTextTranslation.ArabizingFormText("All Companies", 3);
            companiesListItem1.Tag = CompaniesFilterType.AllCompanies;
            companiesListItem1.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            companiesListItem1.TextFont = CurrentTheme.NormalFont;
            companiesListItem1.ItemImage = CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image; 
            companiesListItem1.Click += Filter_SelectedValueChanged;
            companiesListItem1.KeepImageSpace();
            _mFilter.MenuItems.Add(companiesListItem1);

            _mFilter.AddSeparator();

            var companiesListItem2 = new FlatToolbarSubItem();
            companiesListItem2.RightToLeft = _mFilter.RightToLeft;
            companiesListItem2.ItemText = TcTextTranslation.ArabizingFormText("Top Gainers", 4);
            companiesListItem2.Tag = CompaniesFilterType.GainerCompanies;
            companiesListItem2.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            companiesListItem2.TextFont = CurrentTheme.NormalFont;
            companiesListItem2.ItemImage = CurrentTheme.Market_PreOpen_Gainers;
            companiesListItem2.Click += Filter_SelectedValueChanged;
            companiesListItem2.KeepImageSpace();
            _mFilter.MenuItems.Add(companiesListItem2);

            var companiesListItem3 = new FlatToolbarSubItem();
            companiesListItem3.RightToLeft = _mFilter.RightToLeft;
            companiesListItem3.ItemText = TcTextTranslation.ArabizingFormText("Top Losers", 5);
            companiesListItem3.Tag = CompaniesFilterType.LoserCompanies;
            companiesListItem3.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            companiesListItem3.TextFont = CurrentTheme.NormalFont;
            companiesListItem3.ItemImage = CurrentTheme.Market_PreOpen_Losers;
            companiesListItem3.Click += Filter_SelectedValueChanged;
            companiesListItem3.KeepImageSpace();
            _mFilter.MenuItems.Add(companiesListItem3);

            var companiesListItem4 = new FlatToolbarSubItem();
            companiesListItem4.RightToLeft = _mFilter.RightToLeft;
            companiesListItem4.ItemText = TcTextTranslation.ArabizingFormText("Unchanged", 6);
            companiesListItem4.Tag = CompaniesFilterType.UnChangedCompanies;
            companiesListItem4.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            companiesListItem4.TextFont = CurrentTheme.NormalFont;
            companiesListItem4.ItemImage = CurrentTheme.Market_PreOpen_Fixed;
            companiesListItem4.Click += Filter_SelectedValueChanged;
            companiesListItem4.KeepImageSpace();
            _mFilter.MenuItems.Add(companiesListItem4);

        }

        #region Grid

        /// <summary>
        /// Creates one column for each available column registered for the MarketPreOpen owner;
        /// UpdateVisibleColumns sets visibility and order afterwards.
        /// </summary>
        private void InitGrid()
        {
            AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketPreOpen, AvailableColumnCategory.None);

            foreach (AvailableColumnInfo columnInfo in columnsInfo)
            {
                string columnKey = columnInfo.Name;

                // The company name column carries an exchange icon, and the symbol column carries
                // a Sharia-type icon and an exchange icon.
                if (columnKey == GridColumnKey.Company)
                {
                    CustomIGrid.AddColumnWithIcons(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.Exchange, 1) }, true, false);
                }
                else if (columnKey == GridColumnKey.CompanySymbol)
                {
                    CustomIGrid.AddColumnWithIcons(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.ShariaType, 1  ), new ColumIconDetails(GridIconType.Exchange, 2) }, true, false);
                }
                else
                {
                    var column = CustomIGrid.AddDefaultColumn(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);

                    // % Change is centred and flagged for custom foreground drawing, which
                    // CustomIGrid_CustomDrawCellForeground uses to paint its bar and text.
                    if (columnKey.Equals(GridColumnKey.ChangePercent))
                    {
                        column.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        column.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                    }
                }
            }

            // Gridline and selection colours are copied from the application properties at
            // construction.
            CustomIGrid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            CustomIGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Turns a row's pixel position into its on-screen row number, so odd/even striping follows
        /// the displayed order instead of the Rows index. E.g. scroll value 0, row Y 44 and row
        /// height 22 give 44 / 22 - 1 = 1, an odd row. The result relies on integer division and on
        /// every row having DefaultRow.Height.
        /// </summary>
        private int VisibleRowIndexByRowIndex(int rowIndex)
        {
            return (CustomIGrid.VScrollBar.Value + CustomIGrid.Rows[rowIndex].Y) / CustomIGrid.DefaultRow.Height - 1;
        }

        /// <summary>
        /// Rebuilds the grid for a watchlist. It clears the rows, the symbol and market lists and
        /// the index display, adds one hidden row per symbol keyed by that symbol, and fills the
        /// symbol and company cells. Then it notifies the quote service and updates the picker, the
        /// title and the stored ID.
        /// </summary>
        private void SetWatchList(string watchlistID)
        {
            // A null or empty ID leaves the grid and the settings untouched.
            if (string.IsNullOrEmpty(watchlistID))
            {
                return;
            }

            CustomIGrid.Rows.Clear();
            _mCompanySymbols.Clear();
            _mSelectedMarketAbrv.Clear();

            // The index figures are cleared so the previous list's values do not remain until a
            // new index quote arrives.
            _mIndexCloseAndChangeControl.IndexClose = null;
            _mIndexCloseAndChangeControl.IndexChange = null;
            _mIndexCloseAndChangeControl.IndexChangePercent = null;
            _mIndexCloseAndChangeControl.Invalidate();

            // Only the first MaxAllowedCompaniesPerUserWatchlist symbols are shown; e.g. with a
            // limit of 50, a 60-symbol list loses its last 10.
            _mCompanySymbols = WatchlistsService.Instance.GetWatchlist(watchlistID).ToSymbols().Take(WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist).ToList();

            foreach (var symbol in _mCompanySymbols)
            {
                var row = CustomIGrid.Rows.Add();
                // Rows start hidden; UpdateVisibleRows shows them, or CheckRowVisibility does so
                // one row at a time when a quote carries % Change.
                row.Visible = false;
                row.Key = symbol;

                var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

                // A symbol unknown to MarketsInfoService still gets a row, but with empty symbol
                // and company cells and no market recorded.
                if (companyInfo != null)
                {
                    if (!_mSelectedMarketAbrv.Contains(companyInfo.Market.Abrv))
                    {
                        _mSelectedMarketAbrv.Add(companyInfo.Market.Abrv);
                    }

                    row.Cells[GridColumnKey.CompanySymbol].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.Exchange);
                    row.Cells[GridColumnKey.Company].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name, GridIconType.ListingType);
                }
            }

            // Called after _mCompanySymbols and _mSelectedMarketAbrv are rebuilt, since
            // QuoteSymbols reads both.
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

            this._mMarketWatchListButton.UpdateWatchlistText(watchlistID);
            this._mMarketWatchListButton.Tag = watchlistID;
            UpdateWindowTitle();

            _mMarketPreOpenProperties.WatchlistID = watchlistID;

            // With no symbols, the summary settings are not re-applied.
            if (_mCompanySymbols.Count == 0)
            {
                return;
            }

            _mCustomGridContainerControl.ColumnsSummary.Properties = _mMarketPreOpenProperties.ColumnsSummaryProperties;
        }
        
        /// <summary>
        /// Applies one quote. General index values go to the index display. If the symbol has a
        /// row, each changed field that has a grid column updates its cell and the sorter, and then
        /// the filter and the bar scale are refreshed.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            var symbol = update.CompanyInfo.Symbol;

            if (MarketsInfoService.Instance.IsGeneralIndexByCompanySymbol(symbol))
            {
                // Values flagged as special symbols are skipped, so the display keeps the last
                // real figure.
                if (update.ChangedData.ContainsKey(GridColumnKey.Close) && !update.ChangedData[GridColumnKey.Close].OriginalValue.IsValueSpecialSymbol())
                {
                    _mIndexCloseAndChangeControl.IndexClose = update.ChangedData[GridColumnKey.Close];
                }
                if (update.ChangedData.ContainsKey(GridColumnKey.Change) && !update.ChangedData[GridColumnKey.Change].OriginalValue.IsValueSpecialSymbol())
                {
                    _mIndexCloseAndChangeControl.IndexChange = update.ChangedData[GridColumnKey.Change];
                }
                if (update.ChangedData.ContainsKey(GridColumnKey.ChangePercent) && !update.ChangedData[GridColumnKey.ChangePercent].OriginalValue.IsValueSpecialSymbol())
                {
                    _mIndexCloseAndChangeControl.IndexChangePercent = update.ChangedData[GridColumnKey.ChangePercent];
                }

                _mIndexCloseAndChangeControl.Invalidate();
            }

            // A symbol without a row, such as a general index added only by QuoteSymbols, stops
            // here.
            if (!CustomIGrid.Rows.KeyExists(symbol))
            {
                return;
            }

            var gridRow = CustomIGrid.Rows[symbol];

            // The lockTaken form of Monitor.Enter lets the finally block release the row lock only
            // if it was acquired, even when an exception is thrown in between.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(gridRow, ref lockTaken);

                //set updates to the current opened grid
                foreach (String field in update.ChangedData.Keys)
                {
                    // Fields that have no grid column are ignored.
                    if (!CustomIGrid.Cols.KeyExists(field))
                        continue;

                    var cell = CustomIGrid.Cells[symbol, field];
                    // The old text is captured before the write so the sorter receives both the
                    // old and the new value.
                    string oldCellValue = ConversionUtils.ToString(cell.Value);

                    // An empty original value leaves the cell as it was instead of blanking it.
                    if (string.IsNullOrEmpty(update.ChangedData[field].OriginalValue))
                    {
                        continue;
                    }
                    cell.Value = update.ChangedData[field].FormattedValue;
                    _mIGridSorter.CellValueChanged(cell, oldCellValue);
                }

                // Row visibility is checked again only when % Change changes, because
                // IsPassCondition reads only the % Change cell.
                if (update.ChangedData.ContainsKey(GridColumnKey.ChangePercent))
                {
                    CheckRowVisibility(symbol);
                }

                // A change in either field rescans every row for the largest absolute % Change.
                if (update.ChangedData.ContainsKey(GridColumnKey.ChangePercent) || update.ChangedData.ContainsKey(GridColumnKey.ChangeSinceTheOpen))
                {
                    GetMaxValue();
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(gridRow);
                }
            }
        }

        /// <summary>
        /// Re-applies the filter to one row, looked up by its symbol key.
        /// </summary>
        private void CheckRowVisibility(string symbol)
        {
            var rowIndex = CustomIGrid.Rows[symbol].Index;
            CustomIGrid.Rows[rowIndex].Visible = IsPassCondition(rowIndex);
        }

        /// <summary>
        /// Re-applies the filter to every row; it runs after a list is loaded from the Load or
        /// picker handlers and after the filter changes.
        /// </summary>
        private void UpdateVisibleRows()
        {
            foreach (iGRow row in CustomIGrid.Rows)
            {
                CustomIGrid.Rows[row.Index].Visible = IsPassCondition(row.Index);
            }
        }

        /// <summary>
        /// Decides whether a row is shown under the current filter. AllCompanies shows every row;
        /// the other filters parse the % Change cell and compare it with zero. E.g. "-1.5" passes
        /// Top Losers and fails Top Gainers, while "0" passes only Unchanged.
        /// </summary>
        private bool IsPassCondition(int rowIndex)
        {
            if (CompaniesFilterType == CompaniesFilterType.AllCompanies)
            {
                return true;
            }

            var row = CustomIGrid.Rows[rowIndex];

            string value = null;
            double doubleValue = 0;

            value = ConversionUtils.ToString(row.Cells[GridColumnKey.ChangePercent].Value);
            // In the filtered views, rows with no numeric % Change value yet stay hidden.
            if (!value.IsNumeric())
            {
                return false;
            }

            doubleValue = value.ToDouble();

            switch (CompaniesFilterType)
            {
                case CompaniesFilterType.GainerCompanies:
                    return doubleValue > 0;
                case CompaniesFilterType.LoserCompanies:
                    return doubleValue < 0;
                case CompaniesFilterType.UnChangedCompanies:
                    return doubleValue == 0;
            }

            // Reached only for filter values that are not listed in the switch.
            return true;
        }

        #endregion

        #region GridToolbarMethods.

        /// <summary>
        /// Scans every row, hidden ones included, for the largest absolute % Change. E.g. values
        /// 3.2, -4.1 and 0 give 4.1, so a -4.1 cell draws a full-width bar and a 3.2 cell about 78%
        /// of the width.
        /// </summary>
        protected void GetMaxValue()
        {
            _mMaxValue = 0;
            foreach (iGRow row in CustomIGrid.Rows)
            {
                _mMaxValue = Math.Max(_mMaxValue, Math.Abs(ConversionUtils.ToString(row.Cells[GridColumnKey.ChangePercent].Value).ToDouble_WithHandlingSpecificValues()));
            }
        }

        /// <summary>
        /// Returns the up colour for positive values, the down colour for negative ones, and the
        /// default font colour for zero or NaN.
        /// </summary>
        private Color GetCellForeColor(double cellValue)
        {
            if (cellValue > 0)
            {
                return ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
            }

            if (cellValue < 0)
            {
                return ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
            }

            return ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
        }

        /// <summary>
        /// Puts the rows back in watchlist order by moving each listed symbol to its index in the
        /// list, skipping symbols that have no row; it runs when a descending sort is cleared by a
        /// header click.
        /// </summary>
        private void ResetSorting()
        {
            // An empty watchlist leaves the rows untouched.
            var watchlistSymbols = WatchlistsService.Instance.GetWatchlist(_mMarketPreOpenProperties.WatchlistID).ToSymbols();
            if(watchlistSymbols.Count<1)
                return;

            for(int i=0;i< watchlistSymbols.Count;i++)
            {
                if(CustomIGrid.Rows.KeyExists(watchlistSymbols[i]))
                    CustomIGrid.Rows[watchlistSymbols[i]].Move(i);

            }
        }

        /// <summary>
        /// Hides every column, then shows each key of VisibleColumns at the position of its index.
        /// E.g. ["CompanySymbol", "ChangePercent"] leaves those two visible at orders 0 and 1 and
        /// all other columns hidden; keys the grid lacks are passed over.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol column in CustomIGrid.Cols)
            {
                column.Visible = false;
            }

            for (int order = 0; order <= _mMarketPreOpenProperties.VisibleColumns.Length - 1; order++)
            {
                string key = _mMarketPreOpenProperties.VisibleColumns[order];
                if (CustomIGrid.Cols.KeyExists(key))
                {
                    CustomIGrid.Cols[key].Visible = true;
                    CustomIGrid.Cols[key].Move(order);
                    CustomIGrid.Cols[key].Order = order;
                }
            }

        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Opens the properties dialog on a clone of the settings, so cancelling leaves the screen
        /// unchanged; on OK only what LoadDefault applies is taken from the edited copy.
        /// </summary>
        private void OpenMarketPreOpenPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            // Refreshes the column list from the grid first, so the dialog starts from the columns
            // and order currently shown.
            _mMarketPreOpenProperties.VisibleColumns = GetPropertiesVisibleColumns();

            var frmPreOpenPropertiesScreen = new MarketPreOpenPropertiesDialog((clsMarketPreOpenProperties)clsPropertiesReadWrite.CloneProperties(_mMarketPreOpenProperties));

            if (currentTab != null)
            {
                frmPreOpenPropertiesScreen.CurrentTab = currentTab;
            }

            // For the columns summary tab, the dialog is also given the clicked summary row and
            // column.
            if (currentTab == "ColumnsSummary")
            {
                frmPreOpenPropertiesScreen.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                frmPreOpenPropertiesScreen.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            if (frmPreOpenPropertiesScreen.ShowDialog(this) == DialogResult.OK)
            {
                var properties = frmPreOpenPropertiesScreen.Properties;

                LoadDefault(properties);
            }
        }

        #region private handlers

        /// <summary>
        /// If the picker no longer has the saved watchlist, the default list is loaded instead; the
        /// filter is then applied to the freshly hidden rows.
        /// </summary>
        private void MDI_Child_MarketPreOpen_Load(object sender, EventArgs eventArgs)
        {
            if (!_mMarketWatchListButton.IsSelectedWatchlistAlreadyExist(_mMarketPreOpenProperties.WatchlistID))
            {
                SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
            }
            else
            {
                SetWatchList(_mMarketPreOpenProperties.WatchlistID);
            }

            UpdateVisibleRows();
        }

        #region help
        /// <summary>
        /// Shows the highlighted help image while the pointer is over it; OnMouseLeave puts the
        /// normal image back.
        /// </summary>
        private void AutoHideToolBar_HelpButton_OnMouseEnter(object sender, EventArgs eventArgs)
        {
            _mNoteItem3.ItemImage = CurrentTheme.Help_Highlighted_Media_Icon;
        }

        private void AutoHideToolBar_HelpButton_OnMouseLeave(object sender, EventArgs eventArgs)
        {
            _mNoteItem3.ItemImage = CurrentTheme.Help_Media_Icon;
        }

        private void AutoHideToolBar_HelpButton_OnClick(object sender, EventArgs eventArgs)
        {
            // here call the video service.
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID.DATA_MarketPreOpen, true);
        }


        #endregion

        #region AutoHideToolbar

        /// <summary>
        /// Loads the picked list and applies the current filter to its new rows.
        /// </summary>
        private void WatchlistAutoHideToolBarItem_WatchlistSelected(string watchlistID)
        {
            SetWatchList(watchlistID);
            UpdateVisibleRows();
        }

        /// <summary>
        /// Selects the company picked in the search box and scrolls it into view, clearing any
        /// other selection; companies not in the grid are ignored.
        /// </summary>
        private void AutoCompleteTextBoxItem_ItemSelected(CompanyRowInfo company)
        {
            var symbol = company.Symbol;

            if (!CustomIGrid.Rows.KeyExists(symbol))
            {
                return;
            }

            CustomIGrid.PerformAction(iGActions.UnSelectAll);
            CustomIGrid.Rows[symbol].Selected = true;
            CustomIGrid.Rows[symbol].EnsureVisible();
        }

        /// <summary>
        /// Reads the new filter from the clicked entry's Tag, then refreshes the drop-down, the
        /// rows and the title; the choice is written to the settings when GetProperties next runs.
        /// </summary>
        private void Filter_SelectedValueChanged(object sender, EventArgs eventArgs)
        {
            CompaniesFilterType = (CompaniesFilterType)((FlatToolbarSubItem)sender).Tag;
            
            _mFilter.ItemText = CompaniesFilterTypeText;
            _mFilter.ItemImage = CompaniesFilterTypeIcon;
            UpdateVisibleRows();
            UpdateWindowTitle();

        }

        #endregion

        #region Grid Methods

        /// <summary>
        /// Colours each cell. It starts from the default background and font colour and switches to
        /// the column's theme colour pair, with price columns always using the price pair. Index
        /// rows get index colours and other rows odd/even colours by on-screen position, and trade
        /// value and change columns are then coloured by sign.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var cell = CustomIGrid.Cells[e.RowIndex, e.ColIndex];

            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            clsMarketWatchColumnColor columnColor = null;

            var columnInfo = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);

            switch (columnInfo.ThemeColor)
            {
                case ColumnColor.DefaultColor:
                    columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                    break;
                case ColumnColor.UpColor:
                    columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                    break;
                case ColumnColor.DownColor:
                    columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                    break;
            }

            if (columnInfo.Name == GridColumnKey.LastPrice || columnInfo.Name == GridColumnKey.Price)
            {
                columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
            }

            // Columns whose theme colour matches none of the cases keep the defaults set above and
            // get no sign colouring.
            if (columnColor == null)
            {
                return;
            }
            if (MarketsInfoService.Instance.IsIndex(CustomIGrid.Rows[e.RowIndex].Key))
            {
                e.BackColor = CurrentTheme.Grid_Index_BackColor;
                e.ForeColor = CurrentTheme.Grid_Index_ForeColor;
            }
            else
            {
                var visRowIndex = VisibleRowIndexByRowIndex(e.RowIndex);

                // Odd on-screen rows take the pair's Odd_ colours and even rows its Even_ colours.
                e.ForeColor = visRowIndex % 2 != 0 ? columnColor.Odd_ForeColor : columnColor.Even_ForeColor;
                e.BackColor = visRowIndex % 2 != 0 ? columnColor.Odd_BackColor : columnColor.Even_BackColor;
            }

            double doubleCellValue = double.NaN;

            switch (cell.ColKey)
            {
                case GridColumnKey.TotalSaleTradesValue:
                case GridColumnKey.TotalBuyTradesValue:
                    doubleCellValue = ConversionUtils.ToString(cell.Value).ToDouble_WithHandlingSpecificValues();
                    e.ForeColor = GetCellForeColor(doubleCellValue);
                    break;
                case GridColumnKey.ChangePercent:
                case GridColumnKey.ChangeSinceTheOpen:
                    // A null change value counts as "0" and so gets the default font colour.
                    var strVal = cell.Value == null ? "0" : ConversionUtils.ToString(cell.Value);
                    doubleCellValue = strVal.ToDouble_WithHandlingSpecificValues();
                    e.ForeColor = GetCellForeColor(doubleCellValue);
                    break;
            }
        }

        /// <summary>
        /// Arrow up or down moves the current row, so ChangedRow from the base screen is called
        /// when the key is released.
        /// </summary>
        private void CustomIGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Only left clicks on a cell call ChangedRow; clicks outside cells are ignored.
        /// </summary>
        private void CustomIGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomIGrid.Cells.FromPoint(e.X, e.Y) == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Opens the properties dialog on the columns summary tab for the clicked summary cell.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenMarketPreOpenPropertiesScreen("ColumnsSummary", rowIndex, colKey);
        }

        /// <summary>
        /// Flips the menu check mark on every visibility change, so the two match only as long as
        /// they start in the same state.
        /// </summary>
        private void CustomGridContainer_ColumnsSummaryVisibilityChanged()
        {
            _mColumnsSummaryItem.Checked = !_mColumnsSummaryItem.Checked;
        }

        /// <summary>
        /// Clicking the primary sort column while it is sorted descending sets _resetSorting, so
        /// the sort that follows is replaced by the watchlist order.
        /// </summary>
        private void CustomIGrid_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            if (CustomIGrid.SortObject.Count > 0)
            {
                if (CustomIGrid.SortObject[0].ColIndex == e.ColIndex)
                {
                    var sortDirection = CustomIGrid.SortObject[0].SortOrder;
                    if (sortDirection.Equals(iGSortOrder.Descending))
                        _resetSorting = true;
                }

            }
        }

        /// <summary>
        /// Consumes _resetSorting: it clears the sort so no column stays sorted and restores the
        /// watchlist order through ResetSorting.
        /// </summary>
        private void CustomIGrid_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (_resetSorting)
            {
                _resetSorting = false;
                CustomIGrid.SortObject.Clear();
                this.ResetSorting();
            }
        }

        /// <summary>
        /// After any sort the view scrolls back to the first row; an empty grid is left alone.
        /// </summary>
        private void CustomIGrid_AfterContentsSorted(object sender, EventArgs e)
        {
            if (CustomIGrid.Rows.Count < 1)
                return;
            CustomIGrid.Rows[0].EnsureVisible();
        }

        /// <summary>
        /// Draws a cell as a translucent bar scaled against _mMaxValue, with the value text centred
        /// on top. E.g. a maximum of 5.0, a cell of -2.5 and an 80-pixel cell give a 40-pixel bar
        /// in the down colour. The bar is inset one pixel top and bottom, and any exception is
        /// logged.
        /// </summary>
        private void CustomIGrid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                var cell = CustomIGrid.Cells[e.RowIndex, e.ColIndex];
                // The symbol and company columns are drawn by the grid's icon columns' handler.
                if (cell.ColKey.Equals(GridColumnKey.Lock) || cell.ColKey.Equals(GridColumnKey.SingleBrokerGridImage) || cell.ColKey.Equals(GridColumnKey.CompanySymbol) || cell.ColKey.Equals(GridColumnKey.Company))
                    return;

                var font = CustomIGrid.GetColumnFont(e.RowIndex, e.ColIndex, false);

                string realValue = ConversionUtils.ToString(cell.Value);
                var cellVal = realValue.ToDouble_WithHandlingSpecificValues();

                var bounds = new Rectangle(e.Bounds.X, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 2);

                double barWidth = 0;

                // While _mMaxValue is 0 the bar width stays 0 and only the text is drawn.
                if (_mMaxValue != 0)
                    barWidth = (Math.Abs(cellVal) / _mMaxValue * bounds.Width);

                var barRect = new RectangleF(bounds.X, bounds.Y, (float)barWidth, bounds.Height);

                Color drawingColor = Color.Transparent;
                // Zero and negative values both use the down colour, for the bar and the text.
                if (cellVal > 0)
                {
                    drawingColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if (cellVal <= 0)
                {
                    drawingColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }

                // An alpha of 90 out of 255 keeps the bar translucent under the text.
                using (var barBrush = new SolidBrush(Color.FromArgb(90, drawingColor.R, drawingColor.G, drawingColor.B)))
                {
                    e.Graphics.FillRectangle(barBrush, barRect);
                }

                StringFormat strFormat = null;
                // Arabic adds right-to-left text direction; both formats centre the text both
                // ways.
                if (GlobalFlags.IsArabic)
                    strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Symbols, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                else
                    strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Symbols, StringAlignment.Center, StringAlignment.Center);

                using (var numberBrush = new SolidBrush(drawingColor))
                {
                    TextUtils.DrawString(e.Graphics, realValue, font, numberBrush, bounds, strFormat);
                }
            }
            catch(Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        #endregion

        #region SaveSettings

        /// <summary>
        /// Saves the current settings as the defaults, which the constructor reads back for each
        /// new pre-open screen.
        /// </summary>
        private void MDI_Child_MarketPreOpen_Closing(object sender, CancelEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            this._mMarketPreOpenProperties.SetNeedSerializeDefaultProperties(true);
        }

        /// <summary>
        /// Undoes the two subscriber registrations made in the constructor.
        /// </summary>
        private void MDI_Child_MarketPreOpen_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }
        #endregion

        #region ContextMenu

        #region Column

        /// <summary>
        /// Builds the column header menu: a header item that shows the column caption, then
        /// auto-size and edit columns, freeze column and remove column, with separators between the
        /// groups.
        /// </summary>
        public void BuildContextMenuColumn()
        {
            _mContextMenuColumn = new InternalFlatContextMenu();
            _mContextMenuColumn.Opening += ContextMenuColumnOpening;

            _mContextMenuColumn_Header = new FlatContextMenuSubItemHeader();
            _mContextMenuColumn_Header.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _mContextMenuColumn_Header.HoverTextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _mContextMenuColumn_Header.TextFont = CurrentTheme.NormalFont;

            _mContextMenuColumn.MenuItems.Add(_mContextMenuColumn_Header);
            
            _mContextMenuColumn_ColumnsAutoSizeItem = _mContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Auto-Size", 66), CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ContextMenuColumn_ColumnsAutoReSize_Click);
            _mContextMenuColumn_EditColumnsItem = _mContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Columns", 35), CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, ContextMenuSymbol_EditColumnsItem_Click);
            _mContextMenuColumn_Separator = _mContextMenuColumn.AddSeparator();
            _mContextMenuColumn_FreezeColumnItem = _mContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Freeze Column", 37), CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, ContextMenuColumn_FreezeColumnItem_Click);
            _mContextMenuColumn_Separator1 = _mContextMenuColumn.AddSeparator();
            _mContextMenuColumn_RemoveColumnItem = _mContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Remove Column", 82), CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, ContextMenuColumn_RemoveColumnItem_Click);
        }

        #endregion

        #region Symbol

        /// <summary>
        /// Builds the row menu and makes it the grid's context menu: shared company items from
        /// ContextMenuSymbolControl, then auto-size, the columns summary toggle and properties.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            _mContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            _mContextMenuSymbol.SelectTheNewWatchlist = true;
            _mContextMenuSymbol.Opening += ContextMenuSymbol_Opening;
            CustomIGrid.ContextMenuStrip = _mContextMenuSymbol;

            _mContextMenuSymbol.AddItem_CompanyNameItem();
            _mContextMenuSymbol.AddItem_OpenInScreenItem();
            _mContextMenuSymbol.AddItem_BrokerBuyAndSellItem();
            _mContextMenuSymbol.AddItem_DeleteCompanyFromWatchlist(this);
            _mContextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);
            _mContextMenuSymbol.AddItem_ExportTo(false, true);

            _mColumnsAutoSizeItem = _mContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Auto-Size", 67), CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ContextMenuSymbol_ColumnsAutoSizeItem_Click);
            _mContextMenuSymbol.AddSeparator();
            _mColumnsSummaryItem = _mContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Summary", 0), CurrentTheme.Columns_Summary_Icon, null, ContextMenuSymbol_ColumnsSummary_Click);
            _mContextMenuSymbol.AddSeparator();
            _mCompanyPropertiesItem = _mContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12), CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, ContextMenuSymbol_Properties_Click);
        }

        #endregion

        #endregion

        #region ContextMenu event handlers

        #region Symbol
        /// <summary>
        /// A right-click over the header shows the column menu at the mouse and cancels the row
        /// menu; an empty grid cancels the row menu too.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            iGHdrRowCollection columnRw = CustomIGrid.Header.Rows;
            if (columnRw.FromY(CustomIGrid.MouseLocation.Y) != null)
            {
                _mContextMenuColumn.Show(CustomIGrid, CustomIGrid.MouseLocation);
                e.Cancel = true;
            }

            if (CustomIGrid.Rows.Count < 1)
            {
                e.Cancel = true;
            }
        }

        private void ContextMenuSymbol_ColumnsAutoSizeItem_Click(object sender, EventArgs e)
        {
            CustomIGrid.Cols.AutoWidth();
        }

        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            _mCustomGridContainerControl.ChangeColumnsSummaryVisibility();
        }

        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            OpenMarketPreOpenPropertiesScreen();
        }
        #endregion

        #region Column

        /// <summary>
        /// Puts the current column's caption in the header item; the checks cancel the menu when
        /// there are no columns or the current column index is out of range.
        /// </summary>
        private void ContextMenuColumnOpening(object sender, CancelEventArgs e)
        {
            if (CustomIGrid.Cols.Count < 1)
            {
                e.Cancel = true;
            }
            if (CustomIGrid.CurColIndex >= CustomIGrid.Cols.Count)
            {
                e.Cancel = true;
            }

            _mContextMenuColumn_Header.Visible = true;
            _mContextMenuColumn_Header.Text = CustomIGrid.Cols[CustomIGrid.CurColIndex].Text.ToString();
        }

        public void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            CustomIGrid.Cols.AutoWidth();
        }

        private void ContextMenuSymbol_EditColumnsItem_Click(object sender, EventArgs e)
        {
            OpenMarketPreOpenPropertiesScreen();
        }

        /// <summary>
        /// Freezes every column from the left up to and including the one under the mouse, which is
        /// Order + 1 columns; e.g. a column at Order 2 freezes three. The count is stored so
        /// LoadDefault restores it.
        /// </summary>
        private void ContextMenuColumn_FreezeColumnItem_Click(object sender, EventArgs e)
        {
            var col = GetContextMenuColumn();
            if (col == null)
            {
                return;
            }
            this._mMarketPreOpenProperties.FreezeColumnIndex = col.Order + 1;

            CustomIGrid.FrozenArea.ColCount = this._mMarketPreOpenProperties.FreezeColumnIndex;
        }

        /// <summary>
        /// Hides the current column; if its Order equals the stored freeze count, that count drops
        /// to 1, or to 0 when the grid has one column or none. E.g. with 3 frozen columns, removing
        /// the column at Order 3 leaves 1 frozen.
        /// </summary>
        private void ContextMenuColumn_RemoveColumnItem_Click(object sender, EventArgs e)
        {
            string colKey = CustomIGrid.Cols[CustomIGrid.CurColIndex].Key;
            var position = CustomIGrid.Cols[colKey].Order;
            if (colKey == null)
            {
                return;
            }

            CustomIGrid.Cols[colKey].Visible = false;

            if (position == _mMarketPreOpenProperties.FreezeColumnIndex)
            {
                _mMarketPreOpenProperties.FreezeColumnIndex = CustomIGrid.Cols.Count <= 1 ? 0 : 1;

                CustomIGrid.FrozenArea.ColCount = this._mMarketPreOpenProperties.FreezeColumnIndex;
            }
        }

        /// <summary>
        /// Finds the column under the mouse: a header cell gives its key, a body cell at the same
        /// point overrides it, and null comes back when there is neither or the key is not a grid
        /// column.
        /// </summary>
        private iGCol GetContextMenuColumn()
        {
            Point location = new Point(CustomIGrid.MouseLocation.X, CustomIGrid.MouseLocation.Y);
            string colKey = null;
            if (CustomIGrid.Header.Cells.FromPoint(location.X, location.Y) != null)
            {
                colKey = CustomIGrid.Header.Cells.FromPoint(location.X, location.Y).ColKey;
            }

            if (CustomIGrid.Cells.FromPoint(location.X, location.Y) != null)
            {
                colKey = CustomIGrid.Cells.FromPoint(location.X, location.Y).ColKey;
            }

            if (colKey == null)
            {
                return null;
            }
            if (CustomIGrid.Cols.KeyExists(colKey))
            {
                return CustomIGrid.Cols[colKey];
            }

            return null;
        }

        #endregion

        #endregion

        #region GetChartSymbol
        /// <summary>
        /// Returns the current row's symbol key, or null when the grid is empty, several rows are
        /// selected or the row has no key.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (CustomIGrid.Rows.Count < 1)
            {
                return null;
            }

            if (GetGrid().IsGridInMultiSelectionMode() || CustomIGrid.Rows[CustomIGrid.CurRowIndex].Key == null)
            {
                return null;
            }
            
            return CustomIGrid.Rows[CustomIGrid.CurRowIndex].Key;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLink;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        #endregion
        
        #region IContextMenuInfo

        public string GetWatchListID()
        {
            return this._mMarketPreOpenProperties.WatchlistID;
        }

        #endregion

        #region IWatchlistSubscriber inplemintation

        public CustomGrid GetGrid()
        {
            return CustomIGrid;
        }

        public void SelectWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }

        public string GetActiveSymbol()
        {
            return GetCompanySymbol();
        }

        #endregion
        
        public override bool NeedToShowPrintOptions()
        {
            return false;
        }
        #endregion

        #endregion

        #region IScreen implementation

        public void UpdateAutoLinkScreen(string symbol)
        {
            //NOTHING IMPLEMENTED IN THIS SCREEN
        }

        void IScreen.PrintPreviewScreen()
        {
        }

        void IScreen.PrintScreen()
        {
        }
        #endregion

        #region IWatchlistSubscriber

        /// <summary>
        /// Falls back to the default watchlist when the stored one no longer exists, resets the
        /// grid container, then reloads the list.
        /// </summary>
        public void Reset()
        {
            if (!_mMarketWatchListButton.IsSelectedWatchlistAlreadyExist(_mMarketPreOpenProperties.WatchlistID))
            {
                this._mMarketPreOpenProperties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
            }

            _mCustomGridContainerControl.Reset();

            SetWatchList(_mMarketPreOpenProperties.WatchlistID);
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
            // LEAVE IT EMPTY
        }

        public void NotesUpdated(string symbol)
        {
            //NOTHING IMPLEMENTED IN THIS SCREEN
        }

        /// <summary>
        /// Reloads only when the added list is the one on screen.
        /// </summary>
        public void WatchlistAdded(string watchlistID)
        {
            if (_mMarketPreOpenProperties.WatchlistID == watchlistID)
            {
                SetWatchList(_mMarketPreOpenProperties.WatchlistID);
            }
        }

        /// <summary>
        /// Deleting the list on screen switches to the default watchlist; other deletions are
        /// ignored.
        /// </summary>
        public void WatchlistDeleted(string watchlistID)
        {
            if (_mMarketPreOpenProperties.WatchlistID != watchlistID)
            {
                return;
            }

            SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
        }

        /// <summary>
        /// Reloads only when the updated list is the one on screen.
        /// </summary>
        public void WatchlistUpdated(string watchlistID)
        {
            if (_mMarketPreOpenProperties.WatchlistID == watchlistID)
            {
                SetWatchList(_mMarketPreOpenProperties.WatchlistID);
            }
        }

        public void SetWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }

        /// <summary>
        /// Adds each listed market's general index symbol to _mCompanySymbols, skipping any already
        /// present, and returns the whole set. The index symbols stay in _mCompanySymbols until the
        /// next SetWatchList clears it. E.g. two companies from one market give those two symbols
        /// plus that market's index.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            foreach (var market in this._mSelectedMarketAbrv)
            {
                var marketIndexSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(market);
                if (!this._mCompanySymbols.Contains(marketIndexSymbol))
                {
                    this._mCompanySymbols.Add(marketIndexSymbol);
                }
            }

            return new HashSet<string>(_mCompanySymbols);
        }

        /// <summary>
        /// Returns every grid column key, hidden columns included, except the Lock and
        /// SingleBrokerGridImage columns.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            var returnColumns = new HashSet<string>();

            foreach (iGCol col in CustomIGrid.Cols)
            {
                if (col.Key.Equals(GridColumnKey.Lock) || col.Key.Equals(GridColumnKey.SingleBrokerGridImage))
                    continue;

                returnColumns.Add(col.Key);
            }

            return returnColumns;
        }

        public string QuoteFilterID()
        {
            return "MarketPreOpen";
        }

        /// <summary>
        /// Ignores updates once the screen is disposed or while its window handle does not exist
        /// yet; updates without CompanyInfo are skipped because HandleQuoteMessage reads
        /// CompanyInfo.Symbol first.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (this.IsDisposed || !IsHandleCreated)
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

        /// <summary>
        /// Outside multi-selection mode, returns just the current symbol, which may be null.
        /// Otherwise it collects the keys of visible rows, first from the selected cells and then
        /// from the selected rows, skipping empty keys and appending both collections in turn.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            var symbols = new List<string>();

            if (CustomIGrid == null)
            {
                return symbols;
            }

            if (!GetGrid().IsGridInMultiSelectionMode())
            {
                symbols.Add(GetCompanySymbol());
                return symbols;
            }

            if (CustomIGrid.SelectedCells != null)
            {
                foreach (var cell in CustomIGrid.SelectedCells)
                {
                    if (!cell.Row.Visible)
                    {
                        continue;
                    }
                    var symbol = cell.RowKey;
                    if (!string.IsNullOrEmpty(symbol))
                    {

                        symbols.Add(symbol);
                    }
                }
            }

            if (CustomIGrid.SelectedRows != null)
            {
                foreach (iGRow row in CustomIGrid.SelectedRows)
                {
                    if (!row.Visible)
                    {
                        continue;
                    }

                    var symbol = row.Key;
                    if (!string.IsNullOrEmpty(symbol))
                    {
                        symbols.Add(symbol);
                    }
                }
            }

            return symbols;
        }

        #endregion
    
        /// <summary>
        /// Makes the screen's controls: the tool bar on top, the notes bar under it, the index's
        /// close and change under that, and the grid with its columns summary filling the rest.
        /// </summary>
        private void InitDesign()
        {
            _mAutoHideTollbar = new CustomAutoHideToolbar();
            _mNoteToolBar = new CustomAutoHideToolbar();
            _mIndexCloseAndChangeControl = new MarketIndexCloseAndChangeControl();
            _mCustomGridContainerControl = new CustomGridContainerControl();
            // Layout is suspended while docking and sizes are set, and is resumed at the end
            // without forcing an immediate layout.
            SuspendLayout();

            _mAutoHideTollbar.Dock = DockStyle.Top;
            _mAutoHideTollbar.Location = new Point(0, 0);
            _mAutoHideTollbar.Name = "_mAutoHideTollbar";
            _mAutoHideTollbar.Padding = new Padding(5);
            _mAutoHideTollbar.Size = new Size(1100, 30);
            _mAutoHideTollbar.TabIndex = 0;

            _mNoteToolBar.Dock = DockStyle.Top;
            _mNoteToolBar.Location = new Point(0, 30);
            _mNoteToolBar.Name = "_mNoteToolBar";
            _mNoteToolBar.Padding = new Padding(5);
            _mNoteToolBar.Size = new Size(1100, 30);
            _mNoteToolBar.TabIndex = 1;

            _mIndexCloseAndChangeControl.Dock = DockStyle.Top;
            _mIndexCloseAndChangeControl.Location = new Point(0, 60);
            _mIndexCloseAndChangeControl.Name = "_mIndexCloseAndChangeControl";
            _mIndexCloseAndChangeControl.Size = new Size(1100, 40);
            _mIndexCloseAndChangeControl.TabIndex = 2;

            _mCustomGridContainerControl.Dock = DockStyle.Fill;
            _mCustomGridContainerControl.Name = "_mCustomGridContainerControl";
            _mCustomGridContainerControl.Size = new Size(1100, 550);
            _mCustomGridContainerControl.TabIndex = 3;
            // Summary cell settings clicks open the properties dialog, and visibility changes flip
            // the row menu's check mark.
            _mCustomGridContainerControl.ColumnsSummary.SummaryCellSettingsOnClick += new TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryControl.SummmayCellSettingsEventHandler(ColumnsSummaryCellSettings_Click);
            _mCustomGridContainerControl.ColumnsSummaryVisibilityChanged += new CustomGridContainerControl.ColumnsSummaryVisibilityChangedEventHandler(CustomGridContainer_ColumnsSummaryVisibilityChanged);

            // The grid events can be wired here only because the container created above already
            // supplies CustomIGrid.
            CustomIGrid.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(CustomIGrid_CellDynamicFormatting);
            CustomIGrid.KeyUp += new KeyEventHandler(CustomIGrid_KeyUp);
            CustomIGrid.MouseDown += new MouseEventHandler(CustomIGrid_MouseDown);
            CustomIGrid.ColHdrClick += new iGColHdrClickEventHandler(CustomIGrid_ColHdrClick);
            CustomIGrid.BeforeContentsSorted += new System.EventHandler(CustomIGrid_BeforeContentsSorted);
            CustomIGrid.AfterContentsSorted += new System.EventHandler(CustomIGrid_AfterContentsSorted);
            CustomIGrid.CustomDrawCellForeground += new iGCustomDrawCellEventHandler(CustomIGrid_CustomDrawCellForeground);

            // Docked controls are laid out in reverse z-order, so the main toolbar, added last,
            // takes the top edge first, and the Fill container, added first, takes the space that
            // remains.
            Controls.Add(_mCustomGridContainerControl);
            Controls.Add(_mIndexCloseAndChangeControl);
            Controls.Add(_mNoteToolBar);
            Controls.Add(_mAutoHideTollbar);
            ResumeLayout(false);
        }
    }
}
